/*
 * A nav bar group whose caption and hover-help keys resolve through StringLocalizer. Its Hint is
 * always computed from the hover-help key and cannot be set. The group also filters
 * SelectedLinkIndex through its own AllowSelectedLink switch, so a group can refuse a selected
 * link. New groups come from the nested collection, which BibNavBarControl installs.
 */
using System.ComponentModel;
using TELRAVIK.Bib.Common;
using DevExpress.XtraNavBar;

// ReSharper disable UseStringInterpolation

namespace TELRAVIK.Bib.Controls
{
    public class BibNavBarGroup : NavBarGroup, IHoverHelpControl
    {
        public BibNavBarGroup()
        {
        }
        public BibNavBarGroup(string caption) : base(caption) { }

        #region Properties
        [DefaultValue(false)]
        public bool AllowSelectedLink { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Hint
        {
            // The hint is looked up again on every read and has no setter. Browsable(false) and
            // Hidden keep it out of the property grid and out of designer code.
            get { return Program.BibStringLocalizer.GetString(ResourceLookupForHoverHelp); }
        }
        private string lookupStringForCaption;

        [DefaultValue("[Default]")] public string ResourceLookupForCaption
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

        public override int SelectedLinkIndex
        {
            get { return base.SelectedLinkIndex; }
            // AllowSelectedLink defaults to false. Until it is set, every assignment stores -1:
            // setting 2 leaves the index at -1, while with the flag on, 2 is stored.
            set { base.SelectedLinkIndex = AllowSelectedLink ? value : -1; }
        }
        #endregion
        
        public class BibNavGroupCollection : NavGroupCollection
        {
            public BibNavGroupCollection(BibNavBarControl control) : base(control)
            {
            }
            protected override ICollectionItem CreateItem()
            {
                // CreateItem returns the Bib subtype, so groups the collection adds get the
                // behavior above instead of plain NavBarGroup behavior.
                return new BibNavBarGroup();
            }
        }
    }
}
