/*
 * A label that looks and behaves like a hyperlink. It is underlined and blue, and the cursor turns
 * into a hand over its text. A left click inside the text rectangle either opens the set HelpTopic
 * through BibHelp or raises ClickHyperlink, never both. The cursor is recomputed on each mouse
 * move and mouse down, so it tracks the text bounds as the pointer moves.
 */
using DevExpress.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TELRAVIK.Bib.Common;

namespace TELRAVIK.Bib.Controls
{
    public class BibHyperlinkControl : BibLabelControl
    {
        public BibHyperlinkControl()
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.Font = new Font(appearance.Font, FontStyle.Underline);
            appearance.ForeColor = Color.Blue;
            // Through reflection, this stores the underlined blue appearance in the private
            // parentAppearance field of Appearance. GetField returns null when no such field
            // exists, and SetValue would then throw.
            typeof(AppearanceObject).GetField("parentAppearance",
                BindingFlags.NonPublic | BindingFlags.Instance).SetValue(
                Appearance, appearance);
        }

        #region Properties
        /// <summary>
        /// The help topic that should be automatically displayed when the hyperlink is clicked.
        /// </summary>
        [DefaultValue(null)]
        [Description("The help topic that should be automatically displayed when the hyperlink is clicked.")]
        public BibHelp.HelpTopic? HelpTopic { get; set; }
        #endregion

        #region Events
        [Category("Action")]
        [Description("Occurs when the hyperlink is clicked.")]
        public event EventHandler ClickHyperlink;
        #endregion

        #region Event Methods
        protected virtual void OnClickHyperlink(EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot leave a null to invoke.
            EventHandler clickHyperlink = ClickHyperlink;
            if (clickHyperlink != null)
                clickHyperlink(this, e);
        }
        #endregion

        #region Methods
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
            {
                // Clicks on the padding outside the drawn text are ignored, the same region that
                // shows the hand cursor.
                if (ViewInfo.TextRect.Contains(e.Location))
                {
                    if (HelpTopic != null)
                    {
                        // With a HelpTopic set, any attached ClickHyperlink handlers are never
                        // raised. The assert only reports that case, and the help is shown either
                        // way.
                        Assert.AssertTrue(ClickHyperlink == null, "You should not attach an event to a hyperlink control that has a HelpTopic specified");
                        BibHelp.ShowHelp(HelpTopic);
                    }
                    else
                        OnClickHyperlink(e);
                }
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            UpdateCurrentCursor(e.Location);
            base.OnMouseMove(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            UpdateCurrentCursor(e.Location);
            base.OnMouseDown(e);
        }
        private void UpdateCurrentCursor(Point location)
        {
            // Cursor.Current is set directly on every mouse move or mouse down. Over the text it
            // becomes a hand; elsewhere the control's DefaultCursor is restored.
            Cursor.Current = ViewInfo.TextRect.Contains(location) ? Cursors.Hand : DefaultCursor;
        }
        #endregion
    }
}
