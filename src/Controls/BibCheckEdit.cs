/*
 * A check box that is localized through ILocalizableControl. Its ResourceLookupForText setter only
 * records the raw key. The getter resolves that key on every call with
 * StringLocalizer.GetLookupString, for this control, as a Primary lookup.
 */
using System.ComponentModel;
using TELRAVIK.Bib.Common;
using DevExpress.XtraEditors;

namespace TELRAVIK.Bib.Controls
{
    /// <summary>
    /// Check box whose caption is resolved through the string localizer.
    /// </summary>
    public class BibCheckEdit : CheckEdit, ILocalizableControl
    {
        public BibCheckEdit() { }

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
