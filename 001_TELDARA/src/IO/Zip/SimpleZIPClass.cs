using System;
using TELDARA.IO.Zip.Interface;
namespace TELDARA.IO.Zip
{
    /// <summary>
    ///SimpleZipClass
    ///简易压缩
    /// </summary>
    public class SimpleZipClass : ZipClass
    { 
        /// <summary>
        /// 压缩后的名称
        /// </summary>
        static private string m_ZipedFile= string.Format("C:\\{0}.zip",DateTime.Now.ToString("yyyyMMddHHmmss")) ;      
        /// <summary>
        /// 密码
        /// </summary>
        static private string m_PassWord = string.Empty;
        /// <summary>
        /// 压缩品质
        /// </summary>
        static private int m_Level = 6;

        /// <summary>
        /// The defaults are no password and compression level 6.
        /// </summary>
        public SimpleZipClass(string fileToZip):this(fileToZip, m_ZipedFile, m_PassWord, m_Level)
        {
        }
        public SimpleZipClass(string fileToZip, string zipedFile) : this(fileToZip, zipedFile, m_PassWord, m_Level)
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fileToZip">需要压缩的文件路径或者文件夹路径</param>
        /// <param name="zipedFile">压缩后的包路径</param>
        /// <param name="passWord">压缩包密码</param>
        /// <param name="level">压缩品质0-9 数字越大压缩程度越高</param>
        public SimpleZipClass(string fileToZip, string zipedFile,string passWord,int level):base(fileToZip,zipedFile,passWord,level)
        {
        }
    }
}
