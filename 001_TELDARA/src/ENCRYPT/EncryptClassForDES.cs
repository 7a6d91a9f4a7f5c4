/*
 * Encrypts bytes with DES and returns lowercase hex, and decrypts such hex back to bytes. Both
 * methods build the same key and IV from one string, write through a CryptoStream into a
 * MemoryStream, and call FlushFinalBlock before reading the result. Text produced by Encrypt can
 * only be decrypted by Decrypt while those key bytes stay the same.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace TELDARA.ENCRYPT
{
    /// <summary>
    /// 类名：EncryptClassForDES
    /// 功能：该项目用于DES加密解密功能
    /// </summary>
    public class EncryptClassForDES : EncryptClass
    {
        /// <summary>   
        /// DES加密   
        /// </summary>   
        /// <param name="encryptBytes">加密的byte数组</param>   
        /// <returns>加密后的十六进制字符串</returns>   
        public override string Encrypt(byte[] encryptBytes)
        {
            MemoryStream mStream = null;
            CryptoStream cStream = null;
            DESCryptoServiceProvider desProvider = null;

            try
            {
                // An empty array is rejected; a null array throws NullReferenceException here,
                // which is then rethrown by the catch.
                if (encryptBytes.Length < 1)
                    throw new Exception("加密数据不能为空");

                //把字符串放到byte数组中 
                byte[] rgbKey = System.Text.Encoding.Default.GetBytes("KEY_HERE");
                // Key and IV are the same bytes. DES needs exactly eight key bytes, so the string
                // must encode to eight bytes under Encoding.Default, or CreateEncryptor throws.
                byte[] rgbIV = System.Text.Encoding.Default.GetBytes("KEY_HERE");

                //实例化加密类
                desProvider = new DESCryptoServiceProvider();

                //mStream将用于加密，这里建立一个空的mStream
                mStream = new MemoryStream();

                //实例化密码流对象
                cStream = new CryptoStream(mStream, desProvider.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);

                //向密码流对象和写入内存流对象中写入之前获取到的byte数组
                cStream.Write(encryptBytes, 0, encryptBytes.Length);

                //更新基础数据源并清除缓冲区
                if (null != cStream)
                    cStream.FlushFinalBlock();

                StringBuilder encryptStrBuilder = new StringBuilder();
                foreach (byte b in mStream.ToArray())
                {
                    // Two lowercase hex digits per byte, so 8 cipher bytes give a 16-character
                    // string.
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
                // Runs on success and on failure; Clear releases the provider's key material.
                if (null != desProvider)
                    desProvider.Clear();

                if (null != cStream)
                    cStream.Close();

                if (null != mStream)
                    mStream.Close();
            }
        }

        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="decryptStr">要解密的DES字符串</param>
        /// <returns>解密后的byte数组</returns>
        public override byte[] Decrypt(string decryptStr)
        {
            MemoryStream mStream = null;
            CryptoStream cStream = null;
            DESCryptoServiceProvider desProvider = null;

            try
            {
                // Null and empty are rejected together before any parsing.
                if (string.IsNullOrEmpty(decryptStr))
                    throw new Exception("解密字符串不能为空");

                // Pads an odd-length string with a space so the length divides by two; the last
                // pair then holds that space.
                if (decryptStr.Length % 2 != 0)
                    decryptStr += " ";

                // One byte for each two hex characters: "a1b2" gives {0xa1, 0xb2}.
                byte[] decryptBytes = new byte[decryptStr.Length / 2];
                for (int i = 0; i < decryptStr.Length / 2; i++)
                {
                    // Each two-character slice is read as base-16; anything other than a hex digit
                    // raises FormatException.
                    decryptBytes[i] = Convert.ToByte(decryptStr.Substring(i * 2, 2), 16);
                }

                // 把字符串流进行初始化 
                byte[] rgbKey = System.Text.Encoding.Default.GetBytes("KEY_HERE");
                // Must equal the key and IV used in Encrypt, otherwise the output is wrong or
                // unpadding fails.
                byte[] rgbIV = System.Text.Encoding.Default.GetBytes("KEY_HERE");

                //实例化解密类
                desProvider = new DESCryptoServiceProvider();

                //mStream将用于解密，这里建立一个空的mStream
                mStream = new MemoryStream();

                //实例化字符串流对象
                cStream = new CryptoStream(mStream, desProvider.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);

                //向字符串流对象和写入内存流对象中写入解密的byte数组
                cStream.Write(decryptBytes, 0, decryptBytes.Length);

                //更新基础数据源并清除缓冲区
                if (null != cStream)
                    cStream.FlushFinalBlock();

                //把解密后的byte数组返回
                byte[] returnBytes = mStream.ToArray();
                return returnBytes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (null != desProvider)
                    desProvider.Clear();

                if (null != cStream)
                    cStream.Close();

                if (null != mStream)
                    mStream.Close();
            }
        }
    }
}
