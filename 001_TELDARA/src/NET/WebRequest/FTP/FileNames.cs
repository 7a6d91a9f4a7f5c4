/*
 * Plain data holder that pairs a local file name with a remote one and a free-text remark.
 * ToString returns only the local name, or null if it has not been set.
 */
namespace TELDARA.NET.WebRequest.FTP
{
    public class FileNames
    {
        private string localFileName;

        public string LocalFileName
        {
            get { return localFileName; }
            set { localFileName = value; }
        }

        private string remoteFileName;

        public string RemoteFileName
        {
            get { return remoteFileName; }
            set { remoteFileName = value; }
        }

        private string remark;

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        public override string ToString()
        {
            return localFileName;
        }
    }
}
