/*
 * Turns MetaLanguage.Language values into localized display names through
 * Program.BibStringLocalizer, either one at a time or as a sorted list joined with a separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELRAVIK.Wia.CommonCode;

namespace TELRAVIK.Bib.Common
{
    public static class MetaLanguageLocalizer
    {
        public static string GetLocalizedString(this MetaLanguage.Language language)
        {
            // Flags any change in the enum's member count, so that a new language is not silently
            // sent to the default case.
            Assert.AssertAssumedEnumValueCount(typeof(MetaLanguage.Language), 6);
            switch (language)
            {
                case MetaLanguage.Language.English:
                    return Program.BibStringLocalizer.GetString("Global.English");

                case MetaLanguage.Language.French:
                    return Program.BibStringLocalizer.GetString("Global.French");

                case MetaLanguage.Language.German:
                    return Program.BibStringLocalizer.GetString("Global.German");

                case MetaLanguage.Language.Japanese:
                    return Program.BibStringLocalizer.GetString("Global.Japanese");

                case MetaLanguage.Language.Korean:
                    return Program.BibStringLocalizer.GetString("Global.Korean");

                case MetaLanguage.Language.SimplifiedChinese:
                    return Program.BibStringLocalizer.GetString("Global.SimplifiedChinese");

                // An unknown value is reported and shown as English.
                default:
                    Assert.AssertMessage("Unknown MetaLanguage.Language[{0}]", language);
                    return Program.BibStringLocalizer.GetString("Global.English");
            }
        }

        public static string GetLocalizedStringMultiple(this IEnumerable<MetaLanguage.Language> languages)
        {
            // Names are sorted after they are localized, by ordinal comparison that ignores case,
            // then joined with the localized list separator; an empty sequence gives an empty
            // string, and duplicates are kept.
            return string.Join(Program.BibStringLocalizer.GetString("Global.ListSeparator"), 
                      (from language in languages
                       select language.GetLocalizedString()).OrderBy(languageString => languageString, StringComparer.OrdinalIgnoreCase));
        }
    }
}
