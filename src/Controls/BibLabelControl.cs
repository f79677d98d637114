/*
 * A label whose ResourceLookupForText keeps the key exactly as it was set. On read, it resolves
 * that key through StringLocalizer using the Primary lookup type and the control itself.
 */
using System.ComponentModel;
using TELRAVIK.Bib.Common;
using DevExpress.XtraEditors;


namespace TELRAVIK.Bib.Controls
{
    public class BibLabelControl : LabelControl, ILocalizableControl
    {
        public BibLabelControl() { }
        
        #region Properties

        private string lookupStringForText;

        [DefaultValue("[Default]")] public string ResourceLookupForText
        {
            get
            {
                // The getter always goes through the localizer, so reading the property may not
                // return the same value that was assigned.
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
