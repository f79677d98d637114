using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace TELRAVIK.Wia.Toolbox
{
    /// <summary>
    /// Reads an INI file: [Section] headers and key=value lines; names ignore case; ';' and '#' start comments
    /// (at the start of a line or after a blank); surrounding double quotes are stripped; the first key wins.
    /// </summary>
    public class MetaIniFileReader
    {
        private static readonly Regex CommentPattern = new Regex(@"(^|\s)[;#].*$");
        private readonly Dictionary<string, Dictionary<string, string>> sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Reads the whole file (UTF-8, or UTF-16 by its BOM). Throws ArgumentException when it is missing or unreadable.
        /// </summary>
        public MetaIniFileReader(string iniFileFullPath)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(iniFileFullPath, Encoding.UTF8);
            }
            catch (Exception e)
            {
                throw new ArgumentException("Cannot read the INI file '" + iniFileFullPath + "': " + e.Message, nameof(iniFileFullPath), e);
            }

            Dictionary<string, string> section = this.GetOrAddSection(string.Empty);
            foreach (string rawLine in lines)
            {
                string line = CommentPattern.Replace(rawLine, string.Empty).Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("[", StringComparison.Ordinal) && line.EndsWith("]", StringComparison.Ordinal))
                {
                    section = this.GetOrAddSection(line.Substring(1, line.Length - 2).Trim());
                }
                else if (equals > 0)
                {
                    string key = line.Substring(0, equals).Trim();
                    string value = line.Substring(equals + 1).Trim();
                    if (value.Length >= 2 && value.StartsWith("\"", StringComparison.Ordinal) && value.EndsWith("\"", StringComparison.Ordinal))
                    {
                        value = value.Substring(1, value.Length - 2);
                    }

                    if (!section.ContainsKey(key))
                    {
                        section.Add(key, value);
                    }
                }
            }
        }

        /// <summary>
        /// The value of <paramref name="key"/> in <paramref name="section"/>, or null when either is missing.
        /// </summary>
        public string GetStringValue(string section, string key)
        {
            Dictionary<string, string> values;
            string value;
            return section != null && key != null && this.sections.TryGetValue(section, out values) && values.TryGetValue(key, out value) ? value : null;
        }

        private Dictionary<string, string> GetOrAddSection(string name)
        {
            Dictionary<string, string> section;
            if (!this.sections.TryGetValue(name, out section))
            {
                section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                this.sections.Add(name, section);
            }

            return section;
        }
    }
}
