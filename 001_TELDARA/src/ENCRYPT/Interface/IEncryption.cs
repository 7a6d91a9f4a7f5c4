namespace TELDARA.ENCRYPT.Interface
{
    /// <summary>
    /// 对字符串加密的接口
    /// </summary>
    public interface IEncryption
    {
        /// <summary>
        /// 对数据进行加密
        /// </summary>
        /// <param name="encryptBytes">要进行加密的byte数组</param>
        /// <returns>加密后的字符串</returns>
        string Encrypt(byte[] encryptBytes);
    }
}
