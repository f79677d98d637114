using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TELRAVIK.Wia.CommonCode
{
    /// <summary>
    /// The installer languages and the choice of the best one among those available.
    /// </summary>
    public static class MetaLanguage
    {
        /// <summary>
        /// Installer languages; each value is the language's LCID.
        /// </summary>
        public enum Language
        {
            English = 1033,
            French = 1036,
            German = 1031,
            Japanese = 1041,
            Korean = 1042,
            SimplifiedChinese = 2052
        }

        /// <summary>
        /// Picks from <paramref name="available"/> the exact LCID of <paramref name="culture"/>, else the same
        /// two-letter language, else English, else the lowest value. Throws InvalidOperationException when empty.
        /// </summary>
        public static Language GetBestInstallerLanguage(IEnumerable<Language> available, CultureInfo culture)
        {
            List<Language> languages = GetNonEmptyList(available);
            if (culture != null)
            {
                if (languages.Contains((Language)culture.LCID))
                {
                    return (Language)culture.LCID;
                }

                foreach (Language language in languages.OrderBy(l => l))
                {
                    if (new CultureInfo((int)language).TwoLetterISOLanguageName == culture.TwoLetterISOLanguageName)
                    {
                        return language;
                    }
                }
            }

            return languages.Contains(Language.English) ? Language.English : languages.Min();
        }

        /// <summary>
        /// Picks <paramref name="preferred"/>, else <paramref name="fallback"/>, else the lowest value of
        /// <paramref name="available"/>. Throws InvalidOperationException when empty.
        /// </summary>
        public static Language GetBestInstallerLanguage(IEnumerable<Language> available, Language preferred, Language fallback)
        {
            List<Language> languages = GetNonEmptyList(available);
            if (languages.Contains(preferred))
            {
                return preferred;
            }

            return languages.Contains(fallback) ? fallback : languages.Min();
        }

        /// <summary>
        /// The LCID as four decimal digits, e.g. "1033".
        /// </summary>
        public static string GetLanguageCodeFourDigitString(Language language)
        {
            return ((int)language).ToString("D4", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses a decimal LCID ("1033") or four hex digits ("0409"); false for unknown languages.
        /// </summary>
        internal static bool TryParseLanguageCode(string code, out Language language)
        {
            code = (code ?? string.Empty).Trim();
            int value;
            if ((int.TryParse(code, NumberStyles.None, CultureInfo.InvariantCulture, out value) && Enum.IsDefined(typeof(Language), value))
                || (code.Length == 4 && int.TryParse(code, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value) && Enum.IsDefined(typeof(Language), value)))
            {
                language = (Language)value;
                return true;
            }

            language = Language.English;
            return false;
        }

        private static List<Language> GetNonEmptyList(IEnumerable<Language> available)
        {
            List<Language> languages = available.ToList();
            if (languages.Count == 0)
            {
                throw new InvalidOperationException("No languages are available.");
            }

            return languages;
        }
    }
}
