/*
 * A menu button whose caption and hover hint come from lookup strings. Each getter hands the
 * stored string, the item itself and a lookup type to StringLocalizer.GetLookupString. The Hint
 * getter then resolves the hover-help lookup through the program's localizer.
 */
using System.ComponentModel;
using TELRAVIK.Bib.Common;
using DevExpress.XtraBars;

namespace TELRAVIK.Bib.Controls
{
    /// <summary>
    /// Menu button with a localized caption and hover help.
    /// </summary>
    public class BibBarButtonItem : BarButtonItem, ILocalizableControl, IHoverHelpControl
    {
        public BibBarButtonItem() { }

        #region Properties

        /// <summary>
        /// The hint always comes from the localized hover-help string and is never serialized by
        /// the designer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Hint
        {
            // The hint is resolved again on every read, so it follows any later change to
            // ResourceLookupForHoverHelp.
            get { return Program.BibStringLocalizer.GetString(ResourceLookupForHoverHelp); }
        }

        private string lookupStringForText;

        [DefaultValue("[Default]")] public string ResourceLookupForText
        {
            get
            {
                // The raw field, null until set, is passed with the Primary type; the hover-help
                // lookup uses HoverHelp.
                return StringLocalizer.GetLookupString(lookupStringForText, this, StringLocalizer.LookupStringType.Primary);
            }
            set
            {
                lookupStringForText = value;
            }
        }

        private string lookupStringForHoverHelp;

        [DefaultValue("[Default]")] public string ResourceLookupForHoverHelp
        {
            get
            {
                return StringLocalizer.GetLookupString(lookupStringForHoverHelp, this, StringLocalizer.LookupStringType.HoverHelp);
            }
            set
            {
                lookupStringForHoverHelp = value;
            }
        }

        #endregion
    }
}
