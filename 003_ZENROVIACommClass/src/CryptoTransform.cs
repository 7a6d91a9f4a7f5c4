/*
 * Encrypts or decrypts whole files with DES, using one byte array as both key and IV. Encrypt and
 * Decrypt open the input, create or truncate the output, then hand both streams to
 * DESCryptoTransform, which rewinds them and passes the data through the cipher in 4096-byte
 * chunks before a final padded block.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZENROVIA.CommClass
{
    public class CryptoTransform
    {
        /// <summary>
        /// DES加密偏移量，密钥
        /// </summary>
        public byte[] DESKey { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CryptoTransform()
        {
            // The key must be 8 bytes, since DES keys and IVs are 64 bits; any other length makes
            // the assignments in DESCryptoTransform throw.
            DESKey = System.Text.Encoding.UTF8.GetBytes("CHANGEME");
        }
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="inputFile">需加密文件完整路径</param>
        /// <param name="outputFile">加密后文件输出完整路径</param>
        public void Encrypt(string inputFile, string outputFile)
        {
            using (FileStream inputStream = File.OpenRead(inputFile))
            {
                using (FileStream outputStream = CreateFile(outputFile))
                {
                    DESCryptoTransform(inputStream, outputStream, CryptoTransformType.Encrypt);
                }
            }
        }

        /// <summary>
        /// 创建加密文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public FileStream CreateFile(string path)
        {
            FileStream outputStream = new FileStream(path, FileMode.Create, FileAccess.Write);
            return outputStream;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="inputFile">需解密文件完整路径</param>
        /// <param name="outputFile">解密后文件输出完整路径</param>
        public void Decrypt(string inputFile, string outputFile)
        {
            using (FileStream inputStream = File.OpenRead(inputFile))
            {
                using (FileStream outputStream = File.Create(outputFile))
                {
                    DESCryptoTransform(inputStream, outputStream, CryptoTransformType.Decrypt);
                }
            }
        }

        /// <summary>
        /// 加密解密
        /// </summary>
        /// <param name="inputStream"></param>
        /// <param name="outputStream"></param>
        /// <param name="transformType"></param>
        private void DESCryptoTransform(Stream inputStream, Stream outputStream, CryptoTransformType transformType)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            des.IV = DESKey;
            des.Key = DESKey;
            // In ECB mode each 8-byte block is enciphered on its own and the IV plays no part.
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;

            ICryptoTransform transformer;

            if (transformType == CryptoTransformType.Decrypt)
            {
                transformer = des.CreateDecryptor(DESKey, DESKey);
            }
            else
            {
                transformer = des.CreateEncryptor(DESKey, DESKey);
            }

            // Both streams are rewound, so they must be seekable and the whole input is processed
            // whatever its current position.
            inputStream.Seek(0, SeekOrigin.Begin);
            outputStream.Seek(0, SeekOrigin.Begin);

            int bufferLength = 4096;
            int length;

            byte[] operationBuffer = new byte[bufferLength];
            byte[] finalBuffer;

            // Full 4096-byte chunks go through TransformBlock; the remainder, 0 to 4095 bytes, is
            // left for TransformFinalBlock so padding is added or removed only once.
            while ((inputStream.Length - inputStream.Position) >= bufferLength)
            {
                length = inputStream.Read(operationBuffer, 0, bufferLength);

                finalBuffer = new byte[length];

                // k can be less than length when decrypting, because the decryptor holds back the
                // last block until it knows whether it carries padding.
                int k = transformer.TransformBlock(operationBuffer, 0, length, finalBuffer, 0);

                outputStream.Write(finalBuffer, 0, k);
            }
            length = inputStream.Read(operationBuffer, 0, (int)(inputStream.Length - inputStream.Position));
            // Example: encrypting 10000 bytes writes two 4096-byte chunks, then 1808 bytes reach
            // here; being a multiple of 8, PKCS7 adds a full 8-byte block, giving 10008 bytes in
            // all.
            finalBuffer = transformer.TransformFinalBlock(operationBuffer, 0, length);

            outputStream.Write(finalBuffer, 0, finalBuffer.Length);
        }
    }

    public enum CryptoTransformType { Encrypt, Decrypt }
}
