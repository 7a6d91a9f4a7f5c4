/*
 * Maps a download code to the DownloadData subclass that handles it. Each call returns a fresh
 * instance, so state cached inside an instance, such as DownloadData04's connections, is not
 * shared between calls. Any unmatched name, including null, falls to the default case, so the
 * method never returns null.
 */
using Off_Line_Tools.PubControl.Download;

namespace Off_Line_Tools.PubControl.Download
{
    public class DownloadFactory
    {
        public static DownloadData CreateDownloadClass(string name)
        {
            DownloadData down = null;
            switch (name)
            { 
                //采购下载
                case "gs5g01":
                    down = new DownloadData01();
                    break;
                //开标
                case "gs5g02":
                    down = new DownloadData02();
                    break;
                //专家下载
                case "gs5g03":
                    down = new DownloadData03();
                    break;
                //供应商下载
                case "gs5g04":
                    down = new DownloadData04();
                    break;
                //专家同步
                case "SyncDr":
                    down = new DownloadDataExpert();
                    break;
                //Mysql服务器与外网服务器同步
                case "MysqlOnline":
                    down = new DownloadDataMysqlOnline();
                    break;
                // Unrecognised codes get the basic downloader instead of an error.
                default:
                    down = new DownloadDataBasic();
                    break;
            }
            return down;
        }
    }
}
