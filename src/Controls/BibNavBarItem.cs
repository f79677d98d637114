/*
 * A nav bar item with three lookup keys, each resolved through StringLocalizer: a primary caption,
 * a multiple-selection caption and hover help. Its Hint is read-only and always computed from the
 * hover-help key. UpdateButtonState sets the enabled state and picks a caption from the selection
 * count. The nested collection makes the control create this type for new items.
 */
using System.ComponentModel;
using TELRAVIK.Bib.Common;
using DevExpress.XtraNavBar;

// ReSharper disable UseStringInterpolation

namespace TELRAVIK.Bib.Controls
{
    public class BibNavBarItem : NavBarItem, IHoverHelpControl
    {
        public BibNavBarItem()
        {
        }

        public BibNavBarItem(string caption) : base(caption)
        {
        }

        #region Properties

        private string lookupStringForCaption;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Hint
        {
            // Computed on each read from the hover-help key and kept out of the designer. The
            // tooltip controller reads this value when it builds an item's super tip.
            get { return Program.BibStringLocalizer.GetString(ResourceLookupForHoverHelp); }
        }


        [DefaultValue("[Default]")]
        public string ResourceLookupForCaption
        {
            get
            {
                return StringLocalizer.GetLookupString(lookupStringForCaption, this, StringLocalizer.LookupStringType.Primary);
            }
            set
            {
                lookupStringForCaption = value;
            }
        }

        private string lookupStringForCaptionMultiple;

        /// <summary>
        /// This key is resolved with the Multiple lookup type, unlike the caption key, which uses
        /// Primary.
        /// </summary>
        [DefaultValue("[Default]")] public string ResourceLookupForCaptionMultiple
        {
            get
            {
                return StringLocalizer.GetLookupString(lookupStringForCaptionMultiple, this, StringLocalizer.LookupStringType.Multiple);
            }
            set
            {
                lookupStringForCaptionMultiple = value;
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

        /// <summary>
        /// Updates the enabled state of the button and its caption. 
        /// 
        /// If x items are selected and the buttonEnabled is true, then the caption is changed to the "all selected" state
        /// Otherwise, the caption is left alone
        /// </summary>
        /// <param name="buttonEnabled"></param>
        /// <param name="selectionCount"></param>
        public void UpdateButtonState(bool buttonEnabled, int selectionCount)
        {
            // The multiple-selection caption is used only when the item is enabled and the count
            // is above one. For example, (true, 3) formats that caption with 3, while (true, 1),
            // (true, 0) and (false, 5) all reset to the primary caption.
            Enabled = buttonEnabled;

            // Update the caption
            if (buttonEnabled && selectionCount > 1)
                Caption = Program.BibStringLocalizer.GetFormattedString(ResourceLookupForCaptionMultiple, selectionCount);
            else
                Caption = Program.BibStringLocalizer.GetString(ResourceLookupForCaption);
        }
        
        public class BibNavItemCollection : NavItemCollection
        {
            public BibNavItemCollection(BibNavBarControl control) : base(control)
            {
            }
            protected override ICollectionItem CreateItem()
            {
                // CreateItem returns the Bib subtype, so items added through the collection carry
                // the localized caption and hint keys.
                return new BibNavBarItem();
            }
        }
    }
}
