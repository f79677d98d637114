/*
 * Builds the message dialog in two stages. The constructor picks which of the four designed
 * buttons are visible, which of them answer Escape and Enter, and which system icon is drawn. The
 * Load handler then puts in the caption and text and sizes the window around them. The text has to
 * wait for Load because the base form's localization, which runs just before Load, sets the title
 * and label to empty resource strings. The shownButtons order sets both the width kept for the
 * buttons and their placement from left to right.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TELRAVIK.Bib.Controls;

namespace TELRAVIK.Bib.Common
{
    /// <summary>
    /// The dialog BibMessageBox.Show shows: an icon, the text, the requested buttons and, when a
    /// setting name is given, a "do not show again" check box.
    /// </summary>
    public class BibMessageBoxDesigner : BibForm
    {
        /// <summary>
        /// Longer lines wrap at this width; the dialog is sized to the wrapped text.
        /// </summary>
        private const int MaxTextWidth = 450;
        /// <summary>
        /// Gap in pixels between neighbouring buttons. It is also added once per button when width
        /// is reserved, so three 80-pixel buttons reserve 3 × 86 = 258.
        /// </summary>
        private const int ButtonSpacing = 6;

        private readonly string text;
        private readonly string caption;
        /// <summary>
        /// Holds the visible buttons in display order. The constructor sets it once, and Load uses
        /// it for sizing and placement.
        /// </summary>
        private readonly BibSimpleButton[] shownButtons;

        private BibPanelControl pnlIcon;
        private BibPictureEdit imgIcon;
        private BibLabelControl lblText;
        private BibCheckEdit chkDoNotShowAgain;
        private BibPanelControl pnlButtons;
        private BibSimpleButton btnOk;
        private BibSimpleButton btnCancel;
        private BibSimpleButton btnYes;
        private BibSimpleButton btnNo;

        public BibMessageBoxDesigner(Form owner, string text, string caption, BibMessageBox.Buttons buttons, BibMessageBox.Icon icon, BibMessageBox.DefaultButton defaultButton, string doNotShowAgainSettingName, bool allowHtmlString)
        {
            this.InitializeComponent();
            this.text = text;
            this.caption = caption;
            this.lblText.AllowHtmlString = allowHtmlString;
            // The check box is shown only when a setting name is given. This dialog does not store
            // the name itself.
            this.chkDoNotShowAgain.Visible = !string.IsNullOrEmpty(doNotShowAgainSettingName);

            // Without an owner (e.g. errors at start-up) the box stands alone on the screen and in
            // the taskbar.
            this.Owner = owner;
            this.StartPosition = (owner != null) ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            this.ShowInTaskbar = (owner == null);

            switch (buttons)
            {
                case BibMessageBox.Buttons.Ok:
                    this.shownButtons = new[] { this.btnOk };
                    break;
                case BibMessageBox.Buttons.OkCancel:
                    this.shownButtons = new[] { this.btnOk, this.btnCancel };
                    break;
                case BibMessageBox.Buttons.YesNo:
                    this.shownButtons = new[] { this.btnYes, this.btnNo };
                    break;
                default:
                    // Any other value lands here and is checked by the assertion before Yes, No
                    // and Cancel are chosen.
                    Assert.AssertTrue(buttons == BibMessageBox.Buttons.YesNoCancel, "Unknown Buttons value");
                    this.shownButtons = new[] { this.btnYes, this.btnNo, this.btnCancel };
                    break;
            }

            // All four buttons are designed into the panel, so each one not in shownButtons has to
            // be hidden here.
            foreach (BibSimpleButton button in new[] { this.btnOk, this.btnCancel, this.btnYes, this.btnNo })
            {
                button.Visible = this.shownButtons.Contains(button);
            }

            // Escape answers Cancel, or No when there is no Cancel button.
            if (this.shownButtons.Contains(this.btnCancel))
                this.CancelButton = this.btnCancel;
            else if (this.shownButtons.Contains(this.btnNo))
                this.CancelButton = this.btnNo;

            // Enter presses the chosen default. Any value other than Yes, No or Cancel falls back
            // to OK.
            switch (defaultButton)
            {
                case BibMessageBox.DefaultButton.Yes:
                    this.AcceptButton = this.btnYes;
                    break;
                case BibMessageBox.DefaultButton.No:
                    this.AcceptButton = this.btnNo;
                    break;
                case BibMessageBox.DefaultButton.Cancel:
                    this.AcceptButton = this.btnCancel;
                    break;
                default:
                    this.AcceptButton = this.btnOk;
                    break;
            }

            // Question is also the fallback for any icon value not listed. The system icon is
            // turned into a bitmap for the picture editor.
            switch (icon)
            {
                case BibMessageBox.Icon.Error:
                    this.imgIcon.Image = SystemIcons.Error.ToBitmap();
                    break;
                case BibMessageBox.Icon.Warning:
                    this.imgIcon.Image = SystemIcons.Warning.ToBitmap();
                    break;
                case BibMessageBox.Icon.Information:
                    this.imgIcon.Image = SystemIcons.Information.ToBitmap();
                    break;
                default:
                    this.imgIcon.Image = SystemIcons.Question.ToBitmap();
                    break;
            }
        }

        /// <summary>
        /// True when the check box is shown and ticked.
        /// </summary>
        public bool DoNotShowAgain
        {
            get { return this.chkDoNotShowAgain.Visible && this.chkDoNotShowAgain.Checked; }
        }

        /// <summary>
        /// Texts are set here because the localization before Load gives the title and the text
        /// label their empty resource strings.
        /// </summary>
        private void BibMessageBoxDesigner_Load(object sender, EventArgs e)
        {
            this.Text = this.caption;
            this.lblText.Text = this.text;

            // Size the dialog to the wrapped text (markup removed), but wide enough for the
            // buttons and tall enough for the icon.
            string plainText = this.lblText.AllowHtmlString ? StringUtils.ConvertHtmlToPlainText(this.text) : this.text;
            // A height of 0 in the proposed size leaves the height open. WordBreak then wraps at
            // 450 pixels and returns the height the wrapped lines need.
            Size textSize = TextRenderer.MeasureText(plainText, this.lblText.Font, new Size(MaxTextWidth, 0), TextFormatFlags.WordBreak);
            // Each shown button counts its width plus one gap. For example, two 80-pixel buttons
            // give 2 × 86 = 172.
            int buttonsWidth = this.shownButtons.Sum(button => button.Width + ButtonSpacing);
            // Width is the larger of icon panel + label padding + text + 10 and the buttons'
            // width. Height is the larger of text + 10 and the icon, plus the check box when shown
            // and the button panel. The form's padding is added to both. At design sizes, a 200×30
            // text with two buttons gives 20 + max(45+4+200+10, 172) = 279 wide and 20 + 40 + 37 =
            // 97 high.
            this.ClientSize = new Size(
                this.Padding.Horizontal + Math.Max(this.pnlIcon.Width + this.lblText.Padding.Horizontal + textSize.Width + 10, buttonsWidth),
                this.Padding.Vertical + Math.Max(textSize.Height + 10, this.imgIcon.Height) + (this.chkDoNotShowAgain.Visible ? this.chkDoNotShowAgain.Height : 0) + this.pnlButtons.Height);
            // Lays out the docked panels at the new size now, so that pnlButtons.ClientSize.Width
            // below is the new width.
            this.PerformLayout();

            // The shown buttons line up from the right edge, in order.
            int x = this.pnlButtons.ClientSize.Width;
            for (int i = this.shownButtons.Length - 1; i >= 0; i--)
            {
                x -= this.shownButtons[i].Width;
                this.shownButtons[i].Location = new Point(x, 8);
                x -= ButtonSpacing;
            }

            // Focus starts on the default button, so Enter and the focused button point to the
            // same answer.
            this.ActiveControl = (Control)this.AcceptButton;
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the controls at their design sizes, and Load resizes the form afterwards. The
        /// placeholder texts are replaced, by the Global keys for the check box and buttons and by
        /// Load for the title and label.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlIcon = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.imgIcon = new TELRAVIK.Bib.Controls.BibPictureEdit();
            this.lblText = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.chkDoNotShowAgain = new TELRAVIK.Bib.Controls.BibCheckEdit();
            this.pnlButtons = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.btnOk = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.btnCancel = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.btnYes = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.btnNo = new TELRAVIK.Bib.Controls.BibSimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlIcon)).BeginInit();
            this.pnlIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDoNotShowAgain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlIcon
            // 
            this.pnlIcon.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlIcon.Controls.Add(this.imgIcon);
            this.pnlIcon.Dock = DockStyle.Left;
            this.pnlIcon.Location = new System.Drawing.Point(10, 10);
            this.pnlIcon.Name = "pnlIcon";
            this.pnlIcon.Size = new System.Drawing.Size(45, 50);
            this.pnlIcon.TabIndex = 3;
            // 
            // imgIcon
            // 
            this.imgIcon.Location = new System.Drawing.Point(1, 0);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.imgIcon.Properties.Appearance.Options.UseBackColor = true;
            this.imgIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.imgIcon.Size = new System.Drawing.Size(34, 34);
            this.imgIcon.TabIndex = 0;
            // 
            // lblText
            // 
            this.lblText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblText.Dock = DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(55, 10);
            this.lblText.Name = "lblText";
            this.lblText.Padding = new Padding(4, 0, 0, 0);
            this.lblText.ResourceLookupForText = "Global.EmptyString";
            this.lblText.Size = new System.Drawing.Size(285, 50);
            this.lblText.TabIndex = 2;
            this.lblText.Text = "lblText";
            // 
            // chkDoNotShowAgain
            // 
            this.chkDoNotShowAgain.Dock = DockStyle.Bottom;
            this.chkDoNotShowAgain.Location = new System.Drawing.Point(10, 60);
            this.chkDoNotShowAgain.Name = "chkDoNotShowAgain";
            this.chkDoNotShowAgain.ResourceLookupForText = "Global.DoNotShowAgain";
            this.chkDoNotShowAgain.Size = new System.Drawing.Size(330, 19);
            this.chkDoNotShowAgain.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnYes);
            this.pnlButtons.Controls.Add(this.btnNo);
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(10, 79);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(330, 37);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Name = "btnYes";
            this.btnYes.ResourceLookupForText = "Global.Yes";
            this.btnYes.Size = new System.Drawing.Size(80, 23);
            this.btnYes.TabIndex = 0;
            this.btnYes.Text = "btnYes";
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Name = "btnNo";
            this.btnNo.ResourceLookupForText = "Global.No";
            this.btnNo.Size = new System.Drawing.Size(80, 23);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "btnNo";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.ResourceLookupForText = "Global.OK";
            this.btnOk.Size = new System.Drawing.Size(80, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "btnOk";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ResourceLookupForText = "Global.Cancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "btnCancel";
            // 
            // BibMessageBoxDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 126);
            // The fill label is added first so that it is docked last, into the space the others leave.
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.pnlIcon);
            this.Controls.Add(this.chkDoNotShowAgain);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BibMessageBoxDesigner";
            this.Padding = new Padding(10);
            this.ResourceLookupForText = "Global.EmptyString";
            this.ShowIcon = false;
            this.Text = "BibMessageBoxDesigner";
            this.Load += this.BibMessageBoxDesigner_Load;
            ((System.ComponentModel.ISupportInitialize)(this.pnlIcon)).EndInit();
            this.pnlIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDoNotShowAgain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
