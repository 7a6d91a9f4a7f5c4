/*
 * Contracts for file transfer requests. IWebRequest combines upload, download, FTP listing, folder
 * creation and size queries with the shared IWebRequestEvent lifecycle events, and IWebRequest2
 * adds disposal and a FileNames list. Every event carries its data as an object array inside
 * TArgs.
 */
using System;
using System.Collections.Generic;
using TELDARA.ARGS;
using TELDARA.NET.WebRequest.FTP;

namespace TELDARA.NET.WebRequest.Interface
{
    public interface IWebRequest : IWebRequestEvent
    {
        #region v1.0

        void Upload();

        /// <summary>
        /// savePath names where downloaded content goes; Upload takes no arguments, so its source
        /// has to come from the implementation's own state.
        /// </summary>
        void Download(string savePath);

        // 摘要: 获取文件及详细信息
        IList<FtpFileStruct> GetFtpFolder(string filePath);

        // 摘要: 获取文件及详细信息
        IList<FtpFileStruct> GetFtpFile(string filePath);

        // 摘要: 获取文件及详细信息
        IList<FtpFileStruct> GetFtpAll(string filePath);

        // 摘要: 创建文件夹
        void CreateFolder(string folderName);

        // 摘要: 获取文件或文件夹大小
        long GetSizeByName(string name);

        #endregion
    }

    public interface IWebRequestEvent
    {
        event EventHandler<TArgs<object[]>> Ready;

        // 摘要: 传送数据包事件。
        event EventHandler<TArgs<object[]>> Running;

        // 摘要: 通信完成事件。
        event EventHandler<TArgs<object[]>> OnceComplete;

        // 摘要: 传送所有数据包完成后发生的事件
        event EventHandler<TArgs<object[]>> AllComplete;

        // param: sender返回结果是 ERROR 的一些信息；
        // param: e返回列表ERROR结果；
        event EventHandler<TArgs<object[]>> Error;
    }

    public interface IWebRequest2 : IWebRequestEvent,IDisposable
    {
        IList<FileNames> FileNames { get; }

        void Upload();

        void Download(string savePath);
    }
   
}
