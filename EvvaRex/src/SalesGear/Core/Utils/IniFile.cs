/*
 * Reads and writes a Windows INI file at a fixed path through the kernel32 private-profile
 * functions. Typed reads and writes go through text: values are written with ToString and read
 * back with Convert.ChangeType, using the given default when the key is missing. Null section, key
 * or value arguments select the listing, delete and flush modes of the same two functions.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Core.Utils
{
    public class IniFile
    {
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        static extern long WriteIni(string section, string key, string val, string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int ReadIni(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int ReadIni(string section, string key, string def, [In, Out] char[] retVal, int size, string filePath);

        string _filePath;

        /// <summary>
        /// A value longer than ValueBufSize minus one characters is cut off, and section and key
        /// listings are limited to SectionsBufSize characters.
        /// </summary>
        const int ValueBufSize = 2047;
        const int SectionsBufSize = 16384;

        public string FilePath { get { return _filePath; } }

        public IniFile(string filePath)
        {
            _filePath = filePath;
        }
        
        public T ReadValue<T>(string section, string key, T def)
        {
            // Example: ReadValue("Main", "Port", 8080) with no Port key reads "8080" and converts
            // it to 8080; text that cannot convert to T throws.
            var value = ReadString(section, key, def.ToString());
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public string ReadString(string section, string key, string def)
        {
            var sb = new StringBuilder(ValueBufSize);
            ReadIni(section, key, def, sb, ValueBufSize, _filePath);

            return sb.ToString();
        }

        public void WriteValue<T>(string section, string key, T value)
        {
            WriteString(section, key, value.ToString());
        }

        public void WriteString(string section, string key, string value)
        {
            WriteIni(section, key, value, _filePath);
        }

        public string[] ReadSections()
        {
            var ch = new char[SectionsBufSize];
            ReadIni(null, null, null, ch, SectionsBufSize, _filePath);

            var sections = new string(ch);
            // The listing is names separated by null characters and ended by two; trimming and
            // splitting turns A, null, B, null, null into A and B, while an empty listing gives
            // one empty string.
            return sections.TrimEnd('\0').Split('\0');
        }

        public string[] ReadSection(string section)
        {
            var ch = new char[SectionsBufSize];
            ReadIni(section, null, null, ch, SectionsBufSize, _filePath);

            var sections = new string(ch);
            return sections.TrimEnd('\0').Split('\0');
        }

        public void EraseSection(string section)
        {
            WriteIni(section, null, null, _filePath);
        }

        public void DeleteKey(string section, string key)
        {
            WriteIni(section, key, null, _filePath);
        }

        /// <summary>
        /// Persist settings on the file.
        /// </summary>
        public void UpdateFile()
        {
            WriteIni(null, null, null, _filePath);
        }
    }
}
