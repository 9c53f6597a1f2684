/*
 * Wraps the Windows kernel32 profile-string calls so callers can read and write section/key values
 * in one INI file whose path is set at construction. The class keeps no state besides that path.
 * Each read or write hands the path to the OS call, which opens the file itself.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace MCDB.Util
{
    public class ReadWriteINIfile
    {
        /// <summary>
        /// Passed to every API call, so reassigning it points later reads and writes at another
        /// file.
        /// </summary>
        public string path;

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern uint WritePrivateProfileString(string lpAppName, string lpKeyName, StringBuilder lpString, string lpFileName);
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        public ReadWriteINIfile(string inipath)
        {
            this.path = inipath;
        }
        public void WriteINI(string name, string key, string value)
        {
            StringBuilder Value = new StringBuilder(value);
            WritePrivateProfileString(name, key, Value, this.path);
        }

        public string ReadINI(string name, string key)
        {
            // Capacity 510 bounds the read, so longer stored values come back cut to fit the
            // buffer.
            StringBuilder Temp = new StringBuilder(510);
            // Reads up to the buffer's capacity; a missing key yields the empty default.
            GetPrivateProfileString(name, key, "", Temp, (uint)Temp.Capacity, this.path);
            return Temp.ToString();
        }
    }
}
