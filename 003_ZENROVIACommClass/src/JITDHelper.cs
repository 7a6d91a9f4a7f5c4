/*
 * Wraps one JITVCTKClass COM instance for digital-envelope work: encrypting files and strings with
 * a selected certificate, decrypting them, and reading certificate details and names from the MY
 * store. After each COM call the code checks cls.GetErrorCode(), where zero means success, and
 * otherwise logs or returns a fallback value. Decryption takes two steps on the same instance:
 * DecryptEnvelopEx or DecryptEnvelop loads the envelope, then GetFile or GetData reads its content
 * from state held in cls. The constructor's type argument decides whether a certificate is bound
 * for encryption.
 */
using JITComVCTKLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TELDARA.LOG;

namespace ZENROVIA.CommClass
{
    /// <summary>
    /// 安全数字信封工具
    /// </summary>
    public class JITDHelper
    {
        private JITVCTKClass cls;

        private static string CaDn = "CN=Certificate Authority Of MOF, O=MOF, C=CN";

        /// <summary>
        /// Type 1 binds the certificate through DoValidateCerEx for later encryption; any other
        /// value only turns on UTF-8 file names.
        /// </summary>
        public JITDHelper(string bstrCertstoreType, string certType, string certKey,int type)
        {
            cls = new JITVCTKClass();
            //type 1 加密   0 解密 
            if (type == 1)
            {
                if (DoValidateCerEx(bstrCertstoreType, certType, certKey) == false)
                {
                }
            }
            else
            {
                this.cls.SetFileNameUseUTF8(1);
            }
        }

        #region 加密签名

        /// <summary>
        /// 验证证书【带密匙 分开验证证书和密匙】
        /// 不弹窗 
        /// </summary>
        /// <param name="certStoreType"></param>
        /// <param name="cerType"></param>
        ///<param name="key">密匙</param>
        /// <returns></returns>
        private bool DoValidateCerEx(string certStoreType, string cerType, string key)
        {
            // The choose type is set before SetCertEx, the same order GetCertInfo uses.
            cls.SetCertChooseType(1);
            cls.SetCertEx(certStoreType, cerType, "", "", "", CaDn, key);
            // Only an error code of 0 counts as a valid certificate.
            if (cls.GetErrorCode() != 0)
            {
                return false;
            }
            return true; 
        }

        /// <summary>
        /// 加密文件
        /// </summary>
        /// <param name="filePath">源文件路径名</param>
        /// <param name="newFile">用于保存加密后生成的安全数字信封的路径名</param>
        /// <param name="errorMessage">得到的错误信息</param>
        /// <returns></returns>
        public bool EncryptEnvelopEx(string filePath, string newFile, ref string errorMessage)
        {
            // UTF-8 file names are set on every call because the type-1 constructor path does not
            // set them.
            this.cls.SetFileNameUseUTF8(1);
            cls.EncryptEnvelopEx("", filePath, newFile);
            if (cls.GetErrorCode() != 0)
            {
                // errorMessage receives the text for the failing code; on success it is cleared to
                // an empty string.
                errorMessage = cls.GetErrorMessage(cls.GetErrorCode());
                return false;
            }
            else {
                errorMessage = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="str">转加密的字符串</param>
        /// <returns>加密后的结果字符串</returns>
        public string EncryptEnvelopStr(string str)
        {
             // An empty string is returned on any error, so callers must treat an empty result as
             // failure.
             string signedStr = cls.EncryptEnvelopStr("", str);
            if (cls.GetErrorCode() != 0)
            {
                return "";
            } 
            return signedStr;
        }

        /// <summary>验证数字信封</summary>
        /// <param name="fileNameDetached">源文件路径名</param>
        /// <param name="fileSavePath">保存路径</param>
        /// <returns>如果成功，返回true；如果失败，返回false</returns>
        public bool DecryptEnvelopEx(string fileNameDetached, string fileSavePath)
        {
            // A return of 0 means the envelope was opened; GetFile then writes its content under
            // fileSavePath.
            int type = (int)this.cls.DecryptEnvelopEx(fileNameDetached);
            if (type == 0)
            {
                return GetFile(fileSavePath);
            }
            TextLog.Instance.WriteDebugLog("解密投标文件失败，错误码："+this.cls.GetErrorCode()+
                " 错误信息："+this.cls.GetErrorMessage(cls.GetErrorCode()));
            return false;
        }

        /// <summary>
        /// 验证加密后的数字信封字符串
        /// </summary>
        /// <param name="signedStr">需要验证的数字信封字符串</param>
        /// <returns>验证后的结果</returns>
        public bool DecryptEnvelopStr(string signedStr, out string unSignedStr)
        {
            // A result of 0 means the envelope string was opened and GetData can read the plain
            // text.
            int type = (int)this.cls.DecryptEnvelop(signedStr);
            if (type == 0)
            {
                unSignedStr = GetData();
                return true;
            }
            TextLog.Instance.WriteDebugLog("解密投标优惠率失败，错误码：" + this.cls.GetErrorCode() +
                                " 错误信息：" + this.cls.GetErrorMessage(cls.GetErrorCode()));
          
            // On failure the out value is "0" rather than null, so a caller that parses it as a
            // number gets zero.
            unSignedStr =  "0";
            return false;
        }

        /// <summary>
        /// 得到证书信息
        /// </summary>
        /// <param name="certType">由指定的证书类型获取证书的信息</param>
        /// <param name="Dn">证书DN</param>
        /// <param name="type">证书编码类型：1：BASE64编码。2：DER编码。3：通用格式编码</param>
        /// <param name="certKey">证书密码</param>
        /// <returns>返回指定类型的证书编码后的字符串：如果参数 CertInfoType 取值0，得到证书序列号（10进制）</returns>
        /// <returns>1、如果参数 CertInfoType 取值3，得到 BestSign 硬件密钥序列号（16进制）</returns>
        /// <returns>4、如果参数 CertInfoType 取值4，得到 BESTOne 硬件密钥序列号（16进制）</returns>
        public string GetCertInfo(string certType, string Dn, int type, string certKey)
        {
            cls.SetCertChooseType(1);
            // Selects a certificate from the MY store by certType, Dn and certKey before querying
            // it; the type argument picks which information is returned.
            cls.SetCertEx("MY", certType, Dn, "", "", "", certKey);
            return cls.GetCertInfo(certType, type, "");
        }

        /// <summary>
        /// 得到证书的名称列表 之前的
        /// </summary>
        /// <returns></returns>
        public List<string> GetCertListEx()
        {
             List<string> certNameList = new List<string>();
           
            // The first name comes from GetCertListEx; the loop then feeds each returned name back
            // into GetCertList and stops when an empty string comes back, skipping empty and
            // repeated names, so returns of A, then B, then "" give [A, B].
            string name = cls.GetCertListEx("MY", "", "", "", "", "",-1);
            if (!string.IsNullOrEmpty(name) && !certNameList.Contains(name))
            {
                certNameList.Add(name);
            }
            while (name != "")
            {
                name = cls.GetCertList("MY", name, "", "", "", -1);
                if (!string.IsNullOrEmpty(name) && !certNameList.Contains(name))
                {
                    certNameList.Add(name);
                }
            }
            
            return certNameList;
        }
        #endregion

        /// <summary>
        /// 得到保存在被解密的数字信封中的文件
        /// </summary>
        /// <param name="fileSavePath">解密后保存文件的路径名</param>
        /// <returns>如果成功，返回true；如果失败，返回false</returns>
        private bool GetFile(string fileSavePath)
        {
            //dll在部分操作系统下必须创建目标文件路径
            if (!Directory.Exists(fileSavePath))
            {
                Directory.CreateDirectory(fileSavePath);
            }
            // Success needs both a zero error code and a non-empty string from cls.GetFile.
            string str = cls.GetFile(fileSavePath);
            if (this.cls.GetErrorCode() != 0)
            {
                TextLog.Instance.WriteDebugLog("解密投标文件失败，错误码：" + this.cls.GetErrorCode() +
               " 错误信息：" + this.cls.GetErrorMessage(cls.GetErrorCode()));
                return false;
            }
            return !string.IsNullOrEmpty(str);
        }
        /// <summary>
        /// 得到数字信封中签名的原文
        /// </summary>
        /// <returns></returns>
        private string GetData()
        {
            // An empty string is returned when the COM object reports an error after reading.
            string str = this.cls.GetData();
            if (this.cls.GetErrorCode() != 0)
            {
                return "";
            }
            return str;
        }



    }
}
