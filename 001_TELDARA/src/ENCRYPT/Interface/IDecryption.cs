namespace TELDARA.ENCRYPT.Interface
{
    /// <summary>
    /// 对字符串进行解密的接口
    /// </summary>
    public interface IDecryption
    {
        /// <summary>
        /// 对字符串进行解密
        /// </summary>
        /// <param name="decryptStr">要解密的字符串</param>
        /// <returns>解密后的byte数组</returns>
        byte[] Decrypt(string decryptStr);
    }
}
