/*
 * Extends the group control so its text lookup key is resolved through StringLocalizer, and so its
 * caption can keep extra room on the right. When a skin style is active, CreatePainter returns a
 * nested painter holding a reference to its owner. That painter reads CaptionTextRightPadding from
 * the owner on every layout call rather than keeping its own copy. It adds the padding to the
 * caption margins before the base layout runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using TELRAVIK.Bib.Common;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;

namespace TELRAVIK.Bib.Controls
{
    public class BibGroupControl : GroupControl, ILocalizableControl
    {
        public BibGroupControl() { }

        
        [DefaultValue("[Default]")] public string ResourceLookupForText
        {
            get
            {
                // The stored key is not returned as is. It is passed, with this control and the
                // Primary type, to StringLocalizer, which decides the result, including when
                // nothing was set.
                return StringLocalizer.GetLookupString(lookupStringForText, this, StringLocalizer.LookupStringType.Primary);
            }
            set
            {
                lookupStringForText = value;
            }
        }

        public Rectangle CaptionImageBounds
        {
            get { return ViewInfo.CaptionImageBounds; }
        }

        [DefaultValue(0)]
        [Description("Sets the amount of padding that should appear on the right side of the caption text.")]
        public int CaptionTextRightPadding
        {
            get;
            set;
        }

        private string lookupStringForText;

        protected override ObjectPainter CreatePainter()
        {
            // Only skinned styles get the custom painter. Flat and other styles use the base
            // painter, where CaptionTextRightPadding has no effect.
            if (LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin)
            {
                return new BibSkinGroupObjectPainter(this, LookAndFeel.ActiveLookAndFeel);
            }

            return base.CreatePainter();
        }

        private class BibSkinGroupObjectPainter : SkinGroupObjectPainter
        {
            private readonly BibGroupControl groupControl;

            public BibSkinGroupObjectPainter(BibGroupControl owner, ISkinProvider provider) : base (owner, provider)
            {
                groupControl = owner;
            }

            protected override void UpdateRectanglesByConstraints(GroupObjectInfoArgs info, Size caption, Size margins)
            {
                // Only the width grows. Margins of 4x2 with a padding of 10 become 14x2, and the
                // caption height is untouched.
                var customMargins = new Size(margins.Width + groupControl.CaptionTextRightPadding, margins.Height);

                base.UpdateRectanglesByConstraints(info, caption, customMargins);
            }
        }
    }
}
