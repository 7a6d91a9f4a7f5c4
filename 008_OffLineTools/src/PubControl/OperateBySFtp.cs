/*
 * Moves bid files between local folders and one remote directory over SFTP with SharpSsh, using
 * credentials from a stored token or from the constructor arguments. UploadFiles and DownLoadFiles
 * each open their own session through ConnectSftp. Each then changes into the configured remote
 * directory, transfers every dictionary entry, and closes the session in a finally block through
 * DisconnectSftp. Delete and GetFileList use the shared m_sftp field without connecting, so they
 * depend on a session opened beforehand. Upload progress is reported through OnceComplete for each
 * file and AllComplete once at the end, and results go to the debug log or a message box.
 */
using TELDARA.LOG;
using ZENROVIA.CommClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;

namespace Off_Line_Tools.PubControl
{
    /// <summary>
    /// 投标文件传输(sftp服务器)
    /// </summary>
    public class OperateBySFtp
    {
        /// <summary>
        /// Shared factory; every ConnectSftp call creates a new session from it.
        /// </summary>
        Tamir.SharpSsh.jsch.JSch jsch = new Tamir.SharpSsh.jsch.JSch();
        private Tamir.SharpSsh.jsch.Session m_session = null;

        private Tamir.SharpSsh.jsch.Channel m_channel = null;
        private Tamir.SharpSsh.jsch.ChannelSftp m_sftp = null;
        public event EventHandler<TELDARA.ARGS.TArgs<string>> OnceComplete;
        public event EventHandler AllComplete;
        public List<string> msgList = new List<string>();
        string user;
        string ip;
        int port;
        string pwd;
        public bool nameSame;//上传的标书文件名称是否相同（若相同，判断为本公司或联合体）
        public bool mkdirSuccess; //成功上传的文件是否单位自己第一次传的文件并已创建了目录
        public bool mksubdirSuccess; //若mkdirSuccess为false时，本单位是否已创建了子目录
        public int  fileLength;
        /// <summary>
        /// Read once when the object is built; every transfer and Delete change into this directory
        /// first.
        /// </summary>
        private string defRemotePath = SysConfig.GetSystemParamByName("SftpPath");
        DataSet dsShot = new DataSet();
        public bool Connected
        {
            // Depends on m_session, which is only assigned inside ConnectSftp.
            get { return m_session.isConnected(); }
        }

        /// <summary>
        /// The server and login stored for SFTP (config/userTokenSftp), as the other callers read them.
        /// </summary>
        public OperateBySFtp()
        {
            TELDARA.NET.WebRequest.WebRequestUserToken token = new TELDARA.SERIALIZATION.UserTokenSerializationDES().Deserialize("SFTP");
            user = token.UserID;
            ip = token.Ip;
            port = token.Port;
            pwd = token.Password;
        }
        public OperateBySFtp(string _host, string _user, string _pwd, int _port)
        {
            ip = _host;
            user = _user;
            pwd = _pwd;
            port = _port;
        }
        public bool ConnectSftp()
        {
            try
            {
                // Builds a fresh session on each call and replaces whatever m_session held, so the
                // Connected check below is asked of this new session.
                m_session = jsch.getSession(user, ip, port);
                m_session.setHost((Tamir.SharpSsh.java.String)ip);
                // MyUserInfo supplies the password to the library and answers its prompts itself,
                // so no dialog is shown.
                MyUserInfo ui = new MyUserInfo();
                ui.setPassword(pwd);
                m_session.setUserInfo(ui);
                if (!Connected)
                {
                    m_session.connect();
                    // The channel is opened only after the session connects, then cast to
                    // ChannelSftp; m_sftp is what the transfer methods use.
                    m_channel = m_session.openChannel("sftp");
                    m_channel.connect();
                    m_sftp = (Tamir.SharpSsh.jsch.ChannelSftp)m_channel;
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure during setup ends here with false and no detail, so callers only
                // learn that the connection did not open.
                return false;
            }
        }
        public void DisconnectSftp()
        {
            // Closes the channel before the session, and only when the session reports itself
            // connected.
            if (Connected)
            {
                m_channel.disconnect();
                m_session.disconnect();
            }
        }
        /// <summary>
        /// Each key is a file name under localPath and its value is the name it gets in the remote
        /// directory. The method returns true only when the dictionary is non-empty and every put
        /// succeeds.
        /// </summary>
        public bool UploadFiles(string localPath, Dictionary<string, string> _dictionaryfileList)
        {       
            string fileFullPath = string.Empty;
            bool flag =false;
            bool cflag = ConnectSftp();
            if (cflag)
            {
                try
                {
                    m_sftp.cd(defRemotePath);
                    if (_dictionaryfileList.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> item in _dictionaryfileList)
                        {
                            fileFullPath = Path.Combine(localPath, item.Key);
                            Tamir.SharpSsh.java.io.FileInputStream fileInputStream = new Tamir.SharpSsh.java.io.FileInputStream(fileFullPath);
                            m_sftp.put(fileInputStream, item.Value);
                            fileInputStream.Close();//关闭流
                            // Raised after each file with its remote name, before the next file
                            // starts.
                            OnOnceComplete(new TELDARA.ARGS.TArgs<string>(item.Value));
                            TextLog.Instance.WriteDebugLog(string.Format("上传投标文件 {0} 成功", item.Value));
                        }
                        flag = true; 
                        OnAllComplete();
                    }
                    else
                    {
                        // An empty dictionary returns false without raising AllComplete; the
                        // finally block still disconnects.
                        return flag; 
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    TextLog.Instance.WriteDebugLog(string.Format("上传投标文件失败，原因为：{0}", ex.Message));
                    // Files sent before the failing one stay on the server, and their OnceComplete
                    // events have already fired.
                    return flag;
                }
                finally
                {
                    DisconnectSftp();
                }
            }
            
            // Reached only when ConnectSftp returned false.
            System.Windows.Forms.MessageBox.Show("上传文件失败！原因为：打开SFTP失败！");
            return flag;
        }

        //fileInfos是服务器文件名（committime+.tmp）和本地（proj_id+compid+bd_ext）单位组成
        public bool DownLoadFiles(Dictionary<string, string> fileInfos, string localsavePath, ref int totalBidNo, ref int ErrBidNo)
        {
            bool flag = false;
            string curFileInfo = string.Empty;
            // totalBidNo is set even when the connection later fails.
            totalBidNo = fileInfos.Count;
            ErrBidNo = 0;
            if (ConnectSftp())
            {

                m_sftp.cd(defRemotePath);

            try
                {
 
                    foreach (KeyValuePair<string, string> item in fileInfos)
                    {
                        string fileFullPath = string.Empty;
                        curFileInfo = item.Value;
                        // Every "tmp" in the server name is removed to form the local name, so
                        // "abc.tmp" is saved as "abc.".
                        fileFullPath = Path.Combine(localsavePath, item.Value.Replace("tmp", ""));
                        // Files already present locally are skipped and count neither as
                        // downloaded nor as errors.
                        if (!File.Exists(fileFullPath))
                        {
                            Tamir.SharpSsh.java.io.FileOutputStream outputStream = new Tamir.SharpSsh.java.io.FileOutputStream(fileFullPath);
                            try
                            {
                                m_sftp.get(item.Value, outputStream);
                                TextLog.Instance.WriteDebugLog(string.Format("下载文件 {0} 成功",item.Value.Replace("tmp", "")));
                            }
                            catch (Exception ex)
                            {
                                // A failed get adds one to ErrBidNo but does not stop the loop
                                // over the remaining entries.
                                ErrBidNo += 1;

                                TextLog.Instance.WriteDebugLog(string.Format("下载文件 {0} 失败，因为：" + ex.Message,item.Value.Replace("tmp", "")));
                            }
                            finally
                            {
                                outputStream.Close();//关闭流
                            }

                                              
                        }
                    }
 
                    // Set once the loop ends even when ErrBidNo is above zero; callers compare
                    // ErrBidNo with totalBidNo for per-file results.
                    flag=true;//下载成功
                 
                }
                catch (Exception ex)
                {
                   // The logged reason is fixed text whatever the exception was; curFileInfo names
                   // the entry being processed when it was thrown.
                   ZENROVIA.CommClass.LogHelper.Createinstance( "投标文件下载").Error(string.Format( "下载文件{0}出错，原因为：{1}!", curFileInfo, "没有足够的操作权限或者未能找到对应的文件"));
                }
                finally
                {
                    DisconnectSftp();
                }
             
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("下载文件失败！原因为：打开SFTP失败！");
            }
            return flag;
        }

        /// <summary>
        /// 删除远程文件
        /// </summary>
        /// <param name="remoteFileName">远程文件名</param>
        /// <returns>成功返回true,否则返回false</returns>
        public bool Delete(string remoteFileName)
        {
            // Uses m_sftp as left by an earlier connection; no connect happens in this method.
            m_sftp.cd(defRemotePath);
            try
            {
                // 删除远程文件
                m_sftp.rm(remoteFileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <param name="remotePath">远程路径</param>
        /// <returns>成功返回文件列表,否则返回null</returns>
        public ArrayList GetFileList(string remotePath, string fileType)
        {
            // 获取远程文件列表
            try
            {
                Tamir.SharpSsh.java.util.Vector vs = m_sftp.ls(remotePath);
                ArrayList ar = new ArrayList();
                foreach (Tamir.SharpSsh.jsch.ChannelSftp.LsEntry item in vs)
                {
                    string str = (string)item.getFilename();
                    // Keeps names that are longer than the suffix plus one character and end with
                    // fileType, compared case-sensitively. With "tmp", "a.tmp" (length 5 > 4) is
                    // kept and "atmp" (length 4) is not.
                    if (str.Length > fileType.Length + 1 && fileType == str.Substring(str.Length - fileType.Length))
                    {
                        ar.Add(str);
                    }
                }
                return ar;
            }
            catch
            {
                // Any failure returns null rather than an empty list, so callers must check for
                // null.
                return null;
            }
        }
        #region 交互实现
        /// <summary>
        /// Answers the library's questions without user input: the password comes from setPassword,
        /// there is no passphrase, and every password, passphrase and yes/no prompt gets true.
        /// </summary>
        public class MyUserInfo : Tamir.SharpSsh.jsch.UserInfo
        {
            private string passwd;
            public string getPassword() { return passwd; }
            public void setPassword(string passwd)
            {
                this.passwd = passwd;
            }
            public string getPassphrase()
            {
                return null;
            }
            public bool promptPassphrase(string message)
            {
                return true;
            }
            public bool promptPassword(string message)
            {
                return true;
            }
            public bool promptYesNo(string message)
            {
                return true;
            }
            public void showMessage(string message)
            {
            }
        }
        #endregion
        #region 触发事件
        protected virtual void OnOnceComplete(TELDARA.ARGS.TArgs<string> e)
        {
            // The sender is passed as null, so handlers get only the remote file name from the
            // args.
            if (OnceComplete != null)
                OnceComplete(null, e);
        }
        protected virtual void OnAllComplete()
        {
            // Both the sender and the event args are null.
            if (AllComplete != null)
                AllComplete(null, null);
        }
        #endregion
    }
}
