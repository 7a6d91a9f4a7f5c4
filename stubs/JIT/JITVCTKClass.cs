// Stand-in for JITComVCTKLib.JITVCTKClass, the COM client of the USB-key certificate device
// (JITDHelper, JITDHelperEx). The inserted key is the file config/jitkey.ini beside the program:
// one certificate, lines "item=value" where item is the number GetCertInfo is asked for
// (2 certificate number, 9 company name, ...); no file means no key inserted.
// Envelopes are AES-256-CBC with a key hashed (SHA-256) from the certificate's lines; the encrypted
// content starts with a marker, so an envelope made with another certificate fails to open.
// A file envelope holds the file name and the content; a string envelope is Base64 text.
// Errors are reported as GetErrorCode()/GetErrorMessage(code): 0 none, 1 no key, 2 envelope
// not opened, 3 file error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace JITComVCTKLib
{
    public class JITVCTKClass
    {
        private static readonly byte[] Marker = Encoding.ASCII.GetBytes("JITENV1");
        private static readonly string[] Messages = { "成功", "未找到证书，请确认Ukey已插入", "数字信封解密失败", "文件读写失败" };
        private Dictionary<int, string> cert;
        private int error;
        private Encoding nameEncoding = Encoding.Default;
        private byte[] opened;

        private static readonly string KeyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "jitkey.ini");

        public void SetFileNameUseUTF8(int use) { nameEncoding = use == 1 ? Encoding.UTF8 : Encoding.Default; }

        public void SetCertChooseType(int type) { }

        public void SetCertEx(string storeType, string certType, string dn, string sn, string email, string issuerDn, string key)
        {
            cert = !File.Exists(KeyFile) ? null : File.ReadAllLines(KeyFile, Encoding.UTF8)
                .Where(l => l.Contains("=") && !l.TrimStart().StartsWith(";"))
                .ToDictionary(l => int.Parse(l.Substring(0, l.IndexOf('='))), l => l.Substring(l.IndexOf('=') + 1).Trim());
            error = cert == null ? 1 : 0;
        }

        public int GetErrorCode() { return error; }

        public string GetErrorMessage(int code) { return Messages[code]; }

        public string GetCertInfo(string certType, int item, string reserved)
        {
            if (Selected() == null) return "";
            string value;
            return cert.TryGetValue(item, out value) ? value : "";
        }

        public string GetCertListEx(string storeType, string certType, string dn, string sn, string email, string issuerDn, int flag)
        {
            return Selected() == null ? "" : GetCertInfo("", 9, "");
        }

        public string GetCertList(string storeType, string previous, string dn, string sn, string email, int flag) { return ""; }

        public string EncryptEnvelopStr(string reserved, string text)
        {
            byte[] sealedData = Seal(Encoding.UTF8.GetBytes(text));
            return sealedData == null ? "" : Convert.ToBase64String(sealedData);
        }

        public void EncryptEnvelopEx(string reserved, string srcFile, string dstFile)
        {
            if (Selected() == null) return;
            try
            {
                byte[] name = nameEncoding.GetBytes(Path.GetFileName(srcFile));
                byte[] content = File.ReadAllBytes(srcFile);
                File.WriteAllBytes(dstFile, Seal(BitConverter.GetBytes(name.Length).Concat(name).Concat(content).ToArray()));
            }
            catch (IOException) { error = 3; }
            catch (UnauthorizedAccessException) { error = 3; }
        }

        public int DecryptEnvelop(string envelope)
        {
            try { return Open(Convert.FromBase64String(envelope)); }
            catch (FormatException) { return error = 2; }
        }

        public int DecryptEnvelopEx(string envelopeFile)
        {
            try { return Open(File.ReadAllBytes(envelopeFile)); }
            catch (IOException) { return error = 3; }
        }

        public string GetData()
        {
            error = opened == null ? 2 : 0;
            return opened == null ? "" : Encoding.UTF8.GetString(opened);
        }

        public string GetFile(string dir)
        {
            error = opened == null ? 2 : 0;
            if (opened == null) return "";
            int nameLength = BitConverter.ToInt32(opened, 0);
            string path = Path.Combine(dir, nameEncoding.GetString(opened, 4, nameLength));
            try { File.WriteAllBytes(path, opened.Skip(4 + nameLength).ToArray()); }
            catch (IOException) { error = 3; return ""; }
            return path;
        }

        private Dictionary<int, string> Selected()
        {
            if (cert == null) SetCertEx("MY", "", "", "", "", "", "");
            else error = 0;
            return cert;
        }

        private Aes CreateAes()
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join("\n", cert.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value))));
            return aes;
        }

        private byte[] Seal(byte[] data)
        {
            if (Selected() == null) return null;
            using (Aes aes = CreateAes())
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] plain = Marker.Concat(data).ToArray();
                return aes.IV.Concat(enc.TransformFinalBlock(plain, 0, plain.Length)).ToArray();
            }
        }

        private int Open(byte[] envelope)
        {
            opened = null;
            if (Selected() == null) return error;
            try
            {
                using (Aes aes = CreateAes())
                {
                    aes.IV = envelope.Take(16).ToArray();
                    using (ICryptoTransform dec = aes.CreateDecryptor())
                    {
                        byte[] plain = dec.TransformFinalBlock(envelope, 16, envelope.Length - 16);
                        if (plain.Take(Marker.Length).SequenceEqual(Marker)) opened = plain.Skip(Marker.Length).ToArray();
                    }
                }
            }
            catch (CryptographicException) { }
            catch (ArgumentException) { }
            return error = opened == null ? 2 : 0;
        }
    }
}
