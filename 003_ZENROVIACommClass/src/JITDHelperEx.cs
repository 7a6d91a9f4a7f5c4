/*
 * Wraps one JITVCTKClass instance: the constructor configures it, and each method makes one call
 * on it and then reads GetErrorCode to choose between result and error. Failure is reported three
 * ways: GetCertInfo throws, EncryptEnvelopStr returns an empty string, and
 * CreateEnvelopeFromFile_BigData returns false with the message in errorMessage.
 */
using JITComVCTKLib;

namespace ZENROVIA.CommClass
{
    /// <summary>
    /// 安全数字信封工具（证书信息、大文件信封）
    /// </summary>
    public class JITDHelperEx
    {
        private JITVCTKClass cls = new JITVCTKClass();

        private static string CaDn = "CN=Certificate Authority Of MOF, O=MOF, C=CN";

        /// <summary>
        /// type 1 selects the certificate of the store, type and key; other values prepare for decryption.
        /// </summary>
        public JITDHelperEx(string bstrCertstoreType, string certType, string certKey, int type)
        {
            // Only type 1 sets up certificate selection; UTF-8 file names are turned on for every
            // type.
            if (type == 1)
            {
                cls.SetCertChooseType(1);
                cls.SetCertEx(bstrCertstoreType, certType, "", "", "", CaDn, certKey);
            }
            cls.SetFileNameUseUTF8(1);
        }

        /// <summary>
        /// 得到证书信息（9 企业名称，2 证书编号）；未插入Ukey时抛出异常
        /// </summary>
        public string GetCertInfo(string certType, int type, string reserved)
        {
            string info = cls.GetCertInfo(certType, type, reserved);
            if (cls.GetErrorCode() != 0)
                throw new System.Exception(cls.GetErrorMessage(cls.GetErrorCode()));
            return info;
        }

        /// <summary>
        /// 加密字符串，失败返回空字符串
        /// </summary>
        public string EncryptEnvelopStr(string str)
        {
            string signedStr = cls.EncryptEnvelopStr("", str);
            return cls.GetErrorCode() != 0 ? "" : signedStr;
        }

        /// <summary>
        /// 加密大文件，生成数字信封文件
        /// </summary>
        public bool CreateEnvelopeFromFile_BigData(string srcFile, string dstFile, ref string errorMessage)
        {
            cls.EncryptEnvelopEx("", srcFile, dstFile);
            errorMessage = cls.GetErrorCode() != 0 ? cls.GetErrorMessage(cls.GetErrorCode()) : string.Empty;
            return cls.GetErrorCode() == 0;
        }
    }
}
