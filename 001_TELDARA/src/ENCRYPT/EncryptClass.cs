using TELDARA.ENCRYPT.Interface;

namespace TELDARA.ENCRYPT
{
    /// <summary>
    /// 类名：EncryptClass
    /// 功能：加密解密的抽象基类
    /// </summary>
    public abstract class EncryptClass : IEncrypt
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="encryptBytes">要加密的byte数组</param>
        /// <returns>加密后的字符串</returns>
        public abstract string Encrypt(byte[] encryptBytes);

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="decryptStr">要解密的字符串</param>
        /// <returns>解密后的byte数组</returns>
        public abstract byte[] Decrypt(string decryptStr);
    }
}
