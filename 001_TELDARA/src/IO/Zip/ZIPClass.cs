/*
 * Compresses one file or a whole folder into a zip archive with SharpZipLib. The constructor
 * stores the source, target, password and level, and Zip() checks whether the source is a folder
 * or a file and runs the matching private routine. The folder routine opens one ZipOutputStream
 * and passes it down a recursion. At each level it adds a directory entry and that folder's files,
 * with entry paths built from the parent folder names. Errors inside the routines are caught and
 * reported as false.
 */
using System;
using ICSharpCode.SharpZipLib;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using TELDARA.IO.FileDirectory;
using TELDARA.IO.Zip.Interface;

namespace TELDARA.IO.Zip
{
	/// <summary>
	/// 封装了SharpZipLib的压缩类，可以压缩文件或目录。
	/// 如果指定压缩的原文件不存在则抛出异常
	/// </summary>
	public class ZipClass : IZip
	{	
		/// <summary>
		/// 需要压缩的文件夹
		/// </summary>
		private string m_FileToZip=String.Empty;
		/// <summary>
		/// 压缩后的文件名
		/// </summary>
		private string m_ZipedFile = string.Empty;
		/// <summary>
		/// 压缩包密码
		/// </summary>
		private string m_PassWord = String.Empty;	
		/// <summary>
		/// 压缩品质0-9 数字越大压缩程度越高
		/// </summary>
		private int m_Level = -1;
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="fileToZip">需要压缩的文件路径或者文件夹路径</param>
		/// <param name="zipedFile">压缩后的包路径</param>
		/// <param name="passWord">压缩包密码</param>
		/// <param name="level">压缩品质0-9 数字越大压缩程度越高</param>
		public ZipClass(string fileToZip,string zipedFile,string passWord,int level)
		{
            // Only the source path is checked; zipedFile, password and level are stored as given.
            if (String.IsNullOrEmpty(fileToZip)) throw new Exception("not found File or Folder");
			m_FileToZip=fileToZip;			
			m_ZipedFile=zipedFile;			
			m_PassWord=passWord;
			m_Level=level;			
		}
        #region 压缩文件夹
        /// <summary>
        /// 压缩文件夹
        /// </summary>
        /// <param name="folderToZip">要压缩的文件路径</param>
        /// <param name="zipedFile">压缩后的文件名</param>
        /// <param name="password">压缩密码</param>
        /// <param name="level">压缩品质</param>
        /// <returns>bool</returns>
        private bool ZipFileDictory(string folderToZip,string zipedFile, string password, int level)
        {
            // A missing folder returns false before any output file is created.
            if (!DirectoryInstance.Exists(folderToZip))	return false;

            //创建文件流
            ZipOutputStream s = new ZipOutputStream(File.Create(zipedFile));
            s.SetLevel(level);
            // A null, empty or whitespace password leaves the archive unencrypted; otherwise the
            // password is trimmed first.
            if (!String.IsNullOrWhiteSpace(password))	s.Password = password.Trim();
            // parentFolderName starts empty, so the top folder's own name becomes the first path
            // segment in the archive.
            bool result=ZipFileDictory(folderToZip, s, String.Empty);
            // Finish writes the archive's closing directory before Close releases the file.
            s.Finish();
            s.Close();
            return result;
        }
        /// <summary>
        /// 压缩文件夹（私有方法）
        /// </summary>
        /// <param name="folderToZip">要压缩的文件路径</param>
        /// <param name="s">压缩输出流</param>
        /// <param name="parentFolderName"></param>
        /// <returns></returns>
        private bool ZipFileDictory(string folderToZip,ZipOutputStream s,string parentFolderName)
        {
            bool result = true;
            string[] folders,filenames;
            ZipEntry entry=null;
            FileStream fs = null;
            Crc32 crc = new Crc32();
            try{
                // Zip entry names use '/', so Windows separators are replaced. Example: zipping
                // C:\data with a subfolder img holding a.png gives the entry data/ here. The
                // recursive call, with parentFolderName data, then adds data/img/ and
                // data/img/a.png.
                entry = new ZipEntry(Path.Combine(parentFolderName, Path.GetFileName(folderToZip) + "/").Replace(Path.DirectorySeparatorChar, '/'));
                s.PutNextEntry(entry);
                s.Flush();

                filenames = Directory.GetFiles(folderToZip);
                foreach (string filename in filenames)
                {
                    // The test runs on the full path, so any path containing .zip is skipped,
                    // including an archive written inside the folder being zipped.
                    if(filename.IndexOf(".zip")>-1)continue;
                    fs = File.OpenRead(filename);
                    // Each file is read whole into memory so its CRC and size can be set on the
                    // entry before PutNextEntry.
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    string tempfile = String.Empty;

                    // tempfile prefixes the folder's own name; it stays empty when GetFileName
                    // gives no name, as for a drive root.
                    if (!String.IsNullOrEmpty(Path.GetFileName(folderToZip)))
                        tempfile = Path.GetFileName(folderToZip) + "/";
                    entry = new ZipEntry(Path.Combine(parentFolderName, tempfile + Path.GetFileName(filename)).Replace(Path.DirectorySeparatorChar, '/'));

                    entry.DateTime = DateTime.Now;
                    entry.Size = fs.Length;
                    fs.Close();
                    //计算文件的CRC检验和
                    crc.Reset();
                    crc.Update(buffer);
                    entry.Crc = crc.Value;
                    s.PutNextEntry(entry);

                    s.Write(buffer, 0, buffer.Length);

                }
            }catch{
                // An error only marks result false; the subfolder loop below still runs.
                result = false;
            }finally{
                // Closes the file left open when the exception came between OpenRead and Close.
                if (fs != null){
                    fs.Close();
                    fs = null;
                }
                if(entry!=null)	entry=null;
                GC.Collect();
                GC.Collect(1);
            }

            folders = Directory.GetDirectories(folderToZip);
            foreach (string folder in folders){
                string parentString = Path.GetFileName(folderToZip);
                // A false from any subfolder stops the walk at once and is passed up.
                if(!ZipFileDictory(folder, s, Path.Combine(parentFolderName,parentString)))	return false;
            }
            return result;
        }      
        #endregion
        #region 压缩文件
        /// <summary>
        /// 压缩单个文件
        /// </summary>		
        private bool ZipFile(string fileToZip,string zipedFile,string password,int level)
        {
            // Unlike the folder routine, a missing file raises an exception instead of returning
            // false.
            if (!File.Exists(fileToZip))
                throw new FileNotFoundException(string.Format("指定要压缩的文件:{0}不存在", fileToZip));
            //创建文件流
            FileStream streamToZip = null;
            ZipOutputStream zipStream = null;
            ZipEntry entry = null;
            bool result = true;
            try
            {
               //需要压缩的源文件流
                streamToZip = File.OpenRead(FileToZip);
                byte[] buffer = new byte[streamToZip.Length];
                //读取文件到字节数组
                streamToZip.Read(buffer,0,buffer.Length);
                //关闭文件
                streamToZip.Close();

                //已经压缩的文件流
                streamToZip = File.Create(ZipedFile);
                //已经压缩的输出流
                zipStream = new ZipOutputStream(streamToZip);

                if (!String.IsNullOrWhiteSpace(password)) zipStream.Password = password.Trim();
                //对已经压缩的文件进行实例化
                entry = new ZipEntry(Path.GetFileName(FileToZip));
                zipStream.PutNextEntry(entry);
                zipStream.SetLevel(level);
                zipStream.Write(buffer, 0, buffer.Length);
            }
            catch
            {
                result = false;
            }
            finally
            {
                if (entry != null) entry = null;
                // Finish and Close run after a failure too, so the output stream is released
                // either way.
                if (zipStream != null){zipStream.Finish();zipStream.Close();}
                if (streamToZip != null) { streamToZip.Close(); streamToZip = null; }
                GC.Collect();
                GC.Collect(1);
            }
            return result;
        }
        #endregion

		#region IZip 成员

		/// <summary>
		/// 压缩文件 
		/// </summary>
		/// <returns>布尔</returns>
		public bool Zip()
        {
            // Folder is tested before file; a path that is neither returns false without creating
            // an archive.
            if (DirectoryInstance.Exists(m_FileToZip))
                return ZipFileDictory(m_FileToZip, m_ZipedFile, m_PassWord, m_Level);
            else if (File.Exists(m_FileToZip))//->files                      	
                return ZipFile(FileToZip, ZipedFile, m_PassWord, m_Level);            
            return false;
        }
		#endregion

		#region IZip 成员
        /// <summary>
        /// 需要压缩的文件夹
        /// </summary>
        public string FileToZip
        {
            get
            {
                return m_FileToZip;
            }
        }
        /// <summary>
        /// 压缩后的文件名
        /// </summary>
        public string ZipedFile
        {
            get
            {
                return m_ZipedFile;
            }
        }
        /// <summary>
        /// 压缩品质0-9 数字越大压缩程度越高
        /// </summary>
        public int Level
        {
            get
            {
                return m_Level;
            }
        }
        /// <summary>
        /// 压缩包密码
        /// </summary>
        public string PassWord
        {
            get
            {
                return m_PassWord;
            }
        }
		#endregion
	}
}
