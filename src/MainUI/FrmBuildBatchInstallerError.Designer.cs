using TELRAVIK.Bib.Controls;

namespace TELRAVIK.Bib.MainUI
{
    partial class FrmBuildBatchInstallerError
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
            this.chkOpenLogDirectory = new TELRAVIK.Bib.Controls.BibCheckEdit();
            this.pnlButton = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.btnOk = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.lblUnexpectedError = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.pnlIcon = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.imgIcon = new TELRAVIK.Bib.Controls.BibPictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenLogDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).BeginInit();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlIcon)).BeginInit();
            this.pnlIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkOpenLogDirectory
            // 
            this.chkOpenLogDirectory.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkOpenLogDirectory.Location = new System.Drawing.Point(55, 70);
            this.chkOpenLogDirectory.Name = "chkOpenLogDirectory";
            this.chkOpenLogDirectory.Properties.Caption = "chkOpenLogDirectory";
            this.chkOpenLogDirectory.Size = new System.Drawing.Size(389, 19);
            this.chkOpenLogDirectory.TabIndex = 1;
            // 
            // pnlButton
            // 
            this.pnlButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButton.Controls.Add(this.btnOk);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(55, 89);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(389, 37);
            this.pnlButton.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(132, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.ResourceLookupForText = "Global.OK";
            this.btnOk.Size = new System.Drawing.Size(80, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // lblUnexpectedError
            // 
            this.lblUnexpectedError.AllowHtmlString = true;
            this.lblUnexpectedError.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblUnexpectedError.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblUnexpectedError.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblUnexpectedError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnexpectedError.Location = new System.Drawing.Point(55, 10);
            this.lblUnexpectedError.Name = "lblUnexpectedError";
            this.lblUnexpectedError.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.lblUnexpectedError.ResourceLookupForText = "Global.EmptyString";
            this.lblUnexpectedError.Size = new System.Drawing.Size(389, 13);
            this.lblUnexpectedError.TabIndex = 2;
            this.lblUnexpectedError.Text = "lblUnexpectedError";
            // 
            // pnlIcon
            // 
            this.pnlIcon.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlIcon.Controls.Add(this.imgIcon);
            this.pnlIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlIcon.Location = new System.Drawing.Point(10, 10);
            this.pnlIcon.Name = "pnlIcon";
            this.pnlIcon.Size = new System.Drawing.Size(45, 116);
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
            // FrmBuildBatchInstallerError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 136);
            this.ControlBox = false;
            this.Controls.Add(this.chkOpenLogDirectory);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.lblUnexpectedError);
            this.Controls.Add(this.pnlIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBuildBatchInstallerError";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmBuildBatchInstallerError";
            this.Load += new System.EventHandler(this.FrmBuildBatchInstallerError_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenLogDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).EndInit();
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlIcon)).EndInit();
            this.pnlIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BibCheckEdit chkOpenLogDirectory;
        private BibSimpleButton btnOk;
        private BibPictureEdit imgIcon;
        private BibLabelControl lblUnexpectedError;
        private BibPanelControl pnlIcon;
        private BibPanelControl pnlButton;
    }
}
