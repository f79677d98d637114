using TELRAVIK.Bib.Controls;

namespace TELRAVIK.Bib.MainUI
{
    partial class FrmBuildBatchInstallerSuccess
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.linkOutputDirectory = new TELRAVIK.Bib.Controls.BibHyperlinkControl();
            this.pnlBottom = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.btnDone = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.lblSuccessful = new TELRAVIK.Bib.Controls.BibLabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkOutputDirectory
            // 
            this.linkOutputDirectory.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.linkOutputDirectory.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.linkOutputDirectory.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.linkOutputDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkOutputDirectory.Location = new System.Drawing.Point(10, 23);
            this.linkOutputDirectory.Name = "linkOutputDirectory";
            this.linkOutputDirectory.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.linkOutputDirectory.ResourceLookupForText = "Global.EmptyString";
            this.linkOutputDirectory.Size = new System.Drawing.Size(436, 25);
            this.linkOutputDirectory.TabIndex = 1;
            this.linkOutputDirectory.TabStop = true;
            this.linkOutputDirectory.Text = "linkOutputDirectory";
            this.linkOutputDirectory.ClickHyperlink += new System.EventHandler(this.LinkOutputDirectory_Clicked);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottom.Controls.Add(this.btnDone);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(10, 116);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(436, 25);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDone.Location = new System.Drawing.Point(178, 1);
            this.btnDone.Name = "btnDone";
            this.btnDone.ResourceLookupForText = "Global.Done";
            this.btnDone.Size = new System.Drawing.Size(80, 23);
            this.btnDone.TabIndex = 0;
            this.btnDone.Text = "btnDone";
            // 
            // lblSuccessful
            // 
            this.lblSuccessful.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblSuccessful.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblSuccessful.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSuccessful.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSuccessful.Location = new System.Drawing.Point(10, 10);
            this.lblSuccessful.Name = "lblSuccessful";
            this.lblSuccessful.Size = new System.Drawing.Size(436, 13);
            this.lblSuccessful.TabIndex = 2;
            this.lblSuccessful.Text = "lblSuccessful";
            // 
            // FrmBuildBatchInstallerSuccess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 151);
            this.ControlBox = false;
            this.Controls.Add(this.linkOutputDirectory);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.lblSuccessful);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBuildBatchInstallerSuccess";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmBuildBatchInstallerSuccess";
            this.Load += new System.EventHandler(this.FrmBuildBatchInstallerSuccess_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private BibSimpleButton btnDone;
        private BibPanelControl pnlBottom;
        private BibHyperlinkControl linkOutputDirectory;
        private BibLabelControl lblSuccessful;
    }
}
