using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELRAVIK.Wia.CommonCode
{
    /// <summary>
    /// An immutable text in one language.
    /// </summary>
    [DataContract(Namespace = "")]
    public sealed class LanguageTextPair
    {
        public LanguageTextPair(MetaLanguage.Language language, string text)
        {
            this.Language = language;
            this.Text = text;
        }

        [DataMember]
        public MetaLanguage.Language Language { get; private set; }

        [DataMember]
        public string Text { get; private set; }
    }

    /// <summary>
    /// Texts by language, e.g. an installer's names.
    /// </summary>
    [CollectionDataContract(Namespace = "", ItemName = "Name", KeyName = "Language", ValueName = "Text")]
    public class LanguageTextPairDictionary : Dictionary<MetaLanguage.Language, string>
    {
        public LanguageTextPairDictionary()
        {
        }

        /// <summary>
        /// A dictionary with one entry.
        /// </summary>
        public LanguageTextPairDictionary(MetaLanguage.Language language, string text)
        {
            this.Add(language, text);
        }

        /// <summary>
        /// A copy of <paramref name="other"/>.
        /// </summary>
        public LanguageTextPairDictionary(IDictionary<MetaLanguage.Language, string> other)
            : base(other)
        {
        }
    }

    /// <summary>
    /// Root directories by volume number (1 = primary volume).
    /// </summary>
    [CollectionDataContract(Namespace = "", ItemName = "Volume", KeyName = "Number", ValueName = "Directory")]
    public class VolumeToDirectoryDictionary : Dictionary<int, string>
    {
        public VolumeToDirectoryDictionary()
        {
        }

        /// <summary>
        /// A copy of <paramref name="other"/>.
        /// </summary>
        public VolumeToDirectoryDictionary(IDictionary<int, string> other)
            : base(other)
        {
        }
    }
}
