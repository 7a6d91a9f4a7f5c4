// Stand-in for Tamir.SharpSsh (a port of JSch), with only the members OperateBySFtp calls,
// handing the work on to SSH.NET (Renci.SshNet.SftpClient): a Session logs in with the password
// of its UserInfo, its "sftp" channel is the SFTP client, java.io streams wrap .NET streams.
using System;
using System.Collections;
using Renci.SshNet;

namespace Tamir.SharpSsh.java
{
    public class String
    {
        private readonly string value;
        private String(string value) { this.value = value; }
        public static implicit operator String(string s) { return new String(s); }
        public static implicit operator string(String s) { return s.value; }
        public override string ToString() { return value; }
    }
}

namespace Tamir.SharpSsh.java.io
{
    public class InputStream
    {
        internal System.IO.Stream s;
        public void Close() { s.Close(); }
    }

    public class OutputStream
    {
        internal System.IO.Stream s;
        public void Close() { s.Close(); }
    }

    public class FileInputStream : InputStream
    {
        public FileInputStream(string file) { s = System.IO.File.OpenRead(file); }
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(string file) { s = System.IO.File.Create(file); }
    }
}

namespace Tamir.SharpSsh.java.util
{
    public class Vector : ArrayList { }
}

namespace Tamir.SharpSsh.jsch
{
    public interface UserInfo
    {
        string getPassphrase();
        string getPassword();
        bool promptPassword(string message);
        bool promptPassphrase(string message);
        bool promptYesNo(string message);
        void showMessage(string message);
    }

    public class JSch
    {
        public Session getSession(string user, string host, int port) { return new Session(user, host, port); }
    }

    public class Session
    {
        private readonly string user;
        private string host;
        private readonly int port;
        private UserInfo userInfo;
        private SftpClient client;

        internal Session(string user, string host, int port) { this.user = user; this.host = host; this.port = port; }

        public void setHost(java.String host) { this.host = host; }
        public void setUserInfo(UserInfo userInfo) { this.userInfo = userInfo; }
        public bool isConnected() { return client != null && client.IsConnected; }

        public void connect()
        {
            client = new SftpClient(host, port, user, userInfo.getPassword());
            // Every host key goes to promptYesNo here, whereas JSch first checks its known-hosts
            // list and asks only about keys missing from it.
            client.HostKeyReceived += (s, e) => e.CanTrust = userInfo.promptYesNo("The authenticity of host '" + host + "' can't be established. Continue?");
            client.Connect();
        }

        public Channel openChannel(string type)
        {
            if (type != "sftp") throw new NotSupportedException(type);
            return new ChannelSftp(client);
        }

        public void disconnect() { client.Disconnect(); client.Dispose(); }
    }

    public class Channel
    {
        /// <summary>
        /// Connecting or disconnecting a channel does nothing here because Session.connect already
        /// opened the SFTP client, whereas in JSch these calls open and close the channel.
        /// </summary>
        public void connect() { }
        public void disconnect() { }
    }

    public class ChannelSftp : Channel
    {
        private readonly SftpClient client;
        internal ChannelSftp(SftpClient client) { this.client = client; }

        public void cd(string path) { client.ChangeDirectory(path); }
        public void put(java.io.InputStream src, string dst) { client.UploadFile(src.s, dst); }
        public void get(string src, java.io.OutputStream dst) { client.DownloadFile(src, dst.s); }
        public void rm(string path) { client.DeleteFile(path); }

        public java.util.Vector ls(string path)
        {
            java.util.Vector entries = new java.util.Vector();
            foreach (var file in client.ListDirectory(path)) entries.Add(new LsEntry(file.Name));
            return entries;
        }

        public class LsEntry
        {
            private readonly string filename;
            internal LsEntry(string filename) { this.filename = filename; }
            public java.String getFilename() { return filename; }
        }
    }
}
