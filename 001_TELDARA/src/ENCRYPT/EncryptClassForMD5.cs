/*
 * Hashes bytes with MD5 into a 32-character lowercase hex string. Checking a hash is done by
 * hashing again and comparing strings, because a hash cannot be decrypted; the base Decrypt
 * override returns null.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace TELDARA.ENCRYPT
{
    /// <summary>
    /// 类名：EncryptClassForMD5
    /// 功能：该项目用于MD5加密及验证
    /// </summary>
    public class EncryptClassForMD5 : EncryptClass
    {
        #region 加密
        public override string Encrypt(byte[] encryptBytes)
        {
            MD5 _create = null;

            try
            {
                // An empty array is rejected, even though MD5 could hash it.
                if (encryptBytes.Length < 1)
                    throw new Exception("加密数据不能为空");

                _create = MD5.Create();
                // MD5 always produces 16 bytes, which become 32 hex characters.
                byte[] hash = _create.ComputeHash(encryptBytes);
                StringBuilder encryptStrBuilder = new StringBuilder();
                foreach (byte b in hash)
                {
                    encryptStrBuilder.AppendFormat("{0:x2}", b);
                }

                return encryptStrBuilder.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (null != _create)
                    _create.Clear();
            }
        }
        #endregion

        #region 验证
        public byte[] Decrypt(string decryptStr, byte[] encryptBytes)
        {
            string encryptStr = Encrypt(encryptBytes);
            // The comparison is case-sensitive, and Encrypt emits lowercase, so an uppercase hex
            // string will not match.
            int compareResult = string.Compare(decryptStr, encryptStr);

            if (compareResult.Equals(0))
            {
                // On a match the input bytes are returned unchanged as a sign of success.
                return encryptBytes;
            }
            else
            {
                // A mismatch throws instead of returning null.
                throw new Exception("MD5 Decrypt fail");
            }
        }
        #endregion

        #region 不做任何操作
        /// <summary>
        /// 不做任何操作
        /// </summary>
        /// <param name="decryptStr">要解密的字符串</param>
        /// <returns>始终返回null</returns>
        public override byte[] Decrypt(string decryptStr)
        {
            // Always returns null; use the two-argument overload to check a hash.
            return null;
        }
        #endregion
    }
}
