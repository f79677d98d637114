/*
 * A status bar item that joins the program's localization through ILocalizableControl. The lookup
 * key set on it is stored unchanged. Every read resolves it through
 * StringLocalizer.GetLookupString, which is passed this item and the Primary lookup type.
 */
using System.ComponentModel;
using TELRAVIK.Bib.Common;
using DevExpress.XtraBars;

namespace TELRAVIK.Bib.Controls
{
    /// <summary>
    /// Status bar item with a localized caption.
    /// </summary>
    public class BibBarStaticItem : BarStaticItem, ILocalizableControl
    {
        public BibBarStaticItem() { }

        #region Properties

        private string lookupStringForText;

        [DefaultValue("[Default]")] public string ResourceLookupForText
        {
            get
            {
                return StringLocalizer.GetLookupString(lookupStringForText, this, StringLocalizer.LookupStringType.Primary);
            }
            set
            {
                lookupStringForText = value;
            }
        }

        #endregion
    }
}
