using System;
using System.IO;

namespace RalvoNo.Utils
{
    /// <summary>
    /// 读取ini配置文件。Read in managed code, without kernel32, so that it also runs under Mono.
    /// Section and key names are matched without regard to case; a missing file, section or key
    /// gives the default.
    /// </summary>
    public class IniFiles
    {
        private string fileName;

        public IniFiles(string AFileName)
        {
            this.fileName = AFileName;
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            if (!File.Exists(fileName))
            {
                return defaultValue;
            }
            string current = null;
            foreach (string rawLine in File.ReadAllLines(fileName))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int pos = line.IndexOf('=');
                if (pos > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(pos + 1).Trim();
                }
            }
            return defaultValue;
        }
    }
}
