/*
 * Borderless about box that shows a localized splash image as its background, writes the version
 * text over it, and closes on any mouse click or on Escape.
 */
namespace TELRAVIK.Bib.MainUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using TELRAVIK.Bib.Common;
    using TELRAVIK.Bib.Controls;

    public class FrmAbout : BibForm
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private BibLabelControl lblVersion;
        private BibLabelControl lblCopyright;

        #endregion

        #region Constructors

        public FrmAbout()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event - FrmAbout_Load
        private void FrmAbout_Load(object sender, EventArgs e)
        {
            // The assertion checks that the image matches the fixed 578 by 383 client size set in
            // InitializeComponent.
            this.BackgroundImage = Program.BibImageLocalizer.GetImage("BIBSplashScreen");

            Assert.AssertTrue(this.BackgroundImage.Size == this.ClientSize);

            // The full version string is formatted into the localized Global.Version text.
            this.lblVersion.Text = Program.BibStringLocalizer.GetFormattedString("Global.Version", VersionUtils.FullVersionString);
        }

        #endregion

        #region Event - FrmAbout_MouseClick
        private void FrmAbout_MouseClick(object sender, MouseEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Event - FrmAbout_KeyDown
        private void FrmAbout_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion

        #region Function - Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Function - InitializeComponent

        /// <summary>
        /// Designer-generated: places two transparent labels over the background, sets the fixed
        /// borderless size, and wires Load, KeyDown and MouseClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVersion = new BibLabelControl();
            this.lblCopyright = new BibLabelControl();
            this.SuspendLayout();
            //
            // lblVersion
            //
            this.lblVersion.Appearance.BackColor = Color.Transparent;
            this.lblVersion.Appearance.Font = new Font("Tahoma", 7F);
            this.lblVersion.Appearance.ForeColor = Color.DimGray;
            this.lblVersion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblVersion.Location = new Point(4, 368);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.ResourceLookupForText = "Global.EmptyString";
            this.lblVersion.Size = new Size(40, 11);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "lblVersion";
            //
            // lblCopyright
            //
            this.lblCopyright.Appearance.BackColor = Color.Transparent;
            this.lblCopyright.Appearance.Font = new Font("Tahoma", 8F);
            this.lblCopyright.Appearance.ForeColor = Color.DimGray;
            this.lblCopyright.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lblCopyright.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCopyright.Location = new Point(20, 349);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.ResourceLookupForText = "Global.EmptyString";
            this.lblCopyright.Size = new Size(350, 13);
            this.lblCopyright.TabIndex = 0;
            this.lblCopyright.Text = "lblCopyright";
            //
            // FrmAbout
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(578, 383);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmAbout";
            this.ResourceLookupForText = "Global.EmptyString";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmAbout";
            this.Load += new EventHandler(this.FrmAbout_Load);
            this.KeyDown += new KeyEventHandler(this.FrmAbout_KeyDown);
            this.MouseClick += new MouseEventHandler(this.FrmAbout_MouseClick);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
