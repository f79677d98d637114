/*
 * A button whose text lookup key resolves through StringLocalizer. When AutoSizeLarger is on, the
 * button widens to fit new text but never shrinks.
 */
using System;
using System.ComponentModel;
using TELRAVIK.Bib.Common;
using DevExpress.XtraEditors;
namespace TELRAVIK.Bib.Controls
{

    public class BibSimpleButton : SimpleButton, ILocalizableControl
    {
        public BibSimpleButton() { }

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


        [DefaultValue(false)]
        public bool AutoSizeLarger { get; set; }

        #endregion

        protected override void OnTextChanged(EventArgs e)
        {
            // The width only grows. With a best width of 120 and a current width of 80, the result
            // is 120; with a best width of 60 and a current width of 80, it stays 80. Sizing
            // happens before base.OnTextChanged.
            if (AutoSizeLarger)
            {
                System.Drawing.Size bestSize = CalcBestSize(); 
                Width = Math.Max(bestSize.Width, Width);
            }

            base.OnTextChanged(e);
        }
    }
}
