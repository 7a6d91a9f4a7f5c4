namespace TELDARA.ENCRYPT.Interface
{
    /// <summary>
    /// Turns bytes into an encrypted string and back.
    /// </summary>
    public interface IEncrypt
    {
        /// <summary>
        /// 加密字节数组
        /// </summary>
        /// <param name="encryptBytes">需要加密的字节数组</param>
        /// <returns>string</returns>
        string Encrypt(byte[] encryptBytes);

        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="decryptStr">要解密的字符串</param>
        /// <returns>解密过后的数组</returns>
        byte[] Decrypt(string decryptStr);
    }
}
