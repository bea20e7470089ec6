/*
 * Reads and writes string values in one INI file through the Win32 private-profile functions in
 * kernel32; the file path is set once in the constructor and kept in the public path field that
 * every call uses.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace Common
{
    public class IniFile
    {
        #region ==== ini-API调用 ====
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
            string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key,
            string def, StringBuilder retVal, int size, string filePath);
        #endregion

        public string path;

        #region ==== 构造 ====
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="INIPath"></param>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }
        #endregion

        #region ==== 写ini文件 ====
        /// <summary>
        /// 写String
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Win32 creates the file, section and key when they are missing and overwrites an
            // existing value; a path without a directory is resolved in the Windows directory.
            WritePrivateProfileString(Section, Key, Value, this.path);
        }
        #endregion

        #region ==== 读ini文件 ====
        /// <summary>
        /// 读String
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string IniReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(255);
            // The buffer holds 255 characters, so longer values come back cut short; a missing
            // file, section or key gives "" from the default argument.
            GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
        }
        #endregion
    }
}
