using System.IO;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_FileHelper (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_FileHelper
    {
        FileStream GetFileStreamFromRatingControlServer(string filePathOnServer, FileMode fileMode);
        byte[] GetFileFromRatingControlServer(string filePathOnServer);
        bool CopyFileToCS(byte[] file, string partialDirServer, string onlyFileName);
    }
}
