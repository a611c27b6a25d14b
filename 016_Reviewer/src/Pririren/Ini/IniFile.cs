using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace Pririren.Ini
{
    public class IniFile
    {
        public string iniFile;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// INIFile Constructor.
        /// </summary>
        /// <param name="path">Path of an existing INI file.</param>
        public IniFile(string path)
        {
            // The file must already exist; the path is stored only after that check.
            if (File.Exists(path))
            {
                iniFile = path;
                return;
            }
            throw new Exception("INI File: " + path + " does not exist");

        }

        /// <summary>
        /// Read Key Value from INI file.
        /// </summary>
        /// <param name="section">Section name.</param>
        /// <param name="key">Key name.</param>
        /// <returns>The value stored under the key.</returns>
        public string Read(string section, string key)
        {
            // Values longer than 254 characters are cut off, because the buffer holds 255
            // characters including the terminator.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(section, key, "", temp, 255, iniFile);
            // An empty value cannot be told apart from a missing key, so both throw.
            if (temp.Length == 0)
            {
                throw new IniKeyNotFoundException("Key not found");
            }

            return temp.ToString();
        }
        /// <summary>
        ///  Write value to INI file
        /// </summary>
        /// <param name="section">Section name.</param>
        /// <param name="key">Key name.</param>
        /// <param name="data">Value to write.</param>
        public void Write(string section, string key, string data)
        {
            // The Windows profile API creates the file or section if it is missing.
            WritePrivateProfileString(section, key, data, iniFile);
        }

    }
}
