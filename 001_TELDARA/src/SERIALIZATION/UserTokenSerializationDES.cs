/*
 * Stores a WebRequestUserToken encrypted on disk, in one file for FTP and one for SFTP, both under
 * config in the application directory. Serialize turns the token into bytes through the base
 * class, encrypts them with EncryptClassForDES into a string, and writes that string with
 * BinaryWriter. Deserialize reads the string back, decrypts it and rebuilds the token. Both sides
 * use Encoding.Default, so the written string reads back the same.
 */
using System;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using TELDARA.NET.WebRequest;
using TELDARA.ENCRYPT;
using TELDARA.IO;
using TELDARA.COMMONSTRING;
using TELDARA.NET.WebRequest.FTP;

namespace TELDARA.SERIALIZATION
{
    public class UserTokenSerializationDES: SerializationClass<WebRequestUserToken>
    {
        private string pathFtp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "userTokenFtp");
        private string pathSftp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "userTokenSftp");

        private string path = string.Empty;

        private EncryptClassForDES encrypt = null;

        public UserTokenSerializationDES()
    	{
    	} 

        /// <param name="mode">FTP或SFTP</param>
        public void Serialize(WebRequestUserToken userToken, string mode)
        {
            // The mode is compared to FTP without regard to case; any other value, not just SFTP,
            // selects the SFTP file.
            if (mode.ToUpper().Equals("FTP"))
                path = pathFtp;
            else
                path = pathSftp;
            Byte[] bytes = Serialize(userToken);
            encrypt = new EncryptClassForDES();
            string encryptString = encrypt.Encrypt(bytes);
            //判断文件是否存在
            if (File.Exists(path))
                File.Delete(path);
            // FileMode.Create needs the config folder to exist already, because it does not create
            // directories.
            Stream fStream1 = new FileStream(path, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(fStream1, Encoding.Default);
            writer.Write(encryptString);
            writer.Close();
            fStream1.Close();
        }

        /// <param name="mode">FTP或SFTP</param>
        public WebRequestUserToken Deserialize(string mode)
        {
            if (mode.ToUpper().Equals("FTP"))
                path = pathFtp;
            else
                path = pathSftp;
            if (File.Exists(path))
            {
                Stream fStream2 = new FileStream(path, FileMode.Open);
                BinaryReader reader = new BinaryReader(fStream2, Encoding.Default);
                string newinfo = reader.ReadString();
                reader.Close();
                encrypt = new EncryptClassForDES();
                byte[] bytes = encrypt.Decrypt(newinfo);
                WebRequestUserToken webRequestUserToken = Deserialize(bytes);
                return webRequestUserToken;
            }
            else
                return new WebRequestUserToken("", 21, "", "");
        }
    }
}
