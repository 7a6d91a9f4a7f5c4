/*
 * Declares P/Invoke entry points into kernel32 for Windows INI-style profile files: reading a
 * whole section into a byte buffer, reading one key into a StringBuilder, and writing one key.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace TELDARA.APIPACKAGE
{
    public sealed class IO
    {
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileSection(string section, byte[] buffer, int size, string fileName);

        [System.Runtime.InteropServices.DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string fileName);

        [System.Runtime.InteropServices.DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string fileName);
    }
}
