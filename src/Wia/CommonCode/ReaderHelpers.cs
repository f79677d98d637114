using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace TELRAVIK.Wia.CommonCode
{
    /// <summary>
    /// Parsing helpers shared by the readers of distribution and suite files.
    /// </summary>
    internal static class ReaderHelpers
    {
        /// <summary>
        /// Runs <paramref name="read"/>, turning any failure into an ArgumentException about <paramref name="fileDescription"/>.
        /// </summary>
        internal static void ReadOrThrowArgumentException(string fileDescription, Action read)
        {
            try
            {
                read();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ArgumentException("Cannot read " + fileDescription + ": " + e.Message, e);
            }
        }

        internal static int ParseInt(string value, int defaultValue)
        {
            return value == null ? defaultValue : int.Parse(value.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        internal static long ParseLong(string value, long defaultValue)
        {
            return value == null ? defaultValue : long.Parse(value.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses a version; 0.0 when <paramref name="value"/> is null.
        /// </summary>
        internal static Version ParseVersion(string value)
        {
            return value == null ? new Version(0, 0) : new Version(value.Trim());
        }

        /// <summary>
        /// Reads the <c>&lt;name language="1033"&gt;text&lt;/name&gt;</c> children of <paramref name="parent"/>; unknown languages are skipped.
        /// </summary>
        internal static LanguageTextPairDictionary ReadNames(XElement parent)
        {
            var names = new LanguageTextPairDictionary();
            foreach (XElement name in parent.Elements("name"))
            {
                MetaLanguage.Language language;
                if (MetaLanguage.TryParseLanguageCode((string)name.Attribute("language"), out language) && !names.ContainsKey(language))
                {
                    names.Add(language, name.Value.Trim());
                }
            }

            return names;
        }

        internal static string ElementValue(XElement parent, string name)
        {
            XElement element = parent.Elements(name).FirstOrDefault();
            return element == null ? null : element.Value.Trim();
        }
    }
}
