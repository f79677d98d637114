namespace TELRAVIK.Bib.Common
{
    partial class WaitDialogDesigner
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
            this.components = new System.ComponentModel.Container();
            this.lblText = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.tmrCloseQuery = new System.Windows.Forms.Timer(this.components);
            this.mrqBar = new TELRAVIK.Bib.Controls.BibMarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.mrqBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AllowHtmlString = true;
            this.lblText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblText.Location = new System.Drawing.Point(12, 12);
            this.lblText.Name = "lblText";
            this.lblText.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.lblText.ResourceLookupForText = "Global.EmptyString";
            this.lblText.Size = new System.Drawing.Size(370, 21);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "lblText";
            // 
            // tmrCloseQuery
            // 
            this.tmrCloseQuery.Tick += new System.EventHandler(this.TmrCloseQuery_Tick);
            // 
            // mrqBar
            // 
            this.mrqBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.mrqBar.EditValue = 0;
            this.mrqBar.Location = new System.Drawing.Point(12, 33);
            this.mrqBar.Name = "mrqBar";
            this.mrqBar.Size = new System.Drawing.Size(370, 18);
            this.mrqBar.TabIndex = 1;
            // 
            // WaitDialogDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(394, 63);
            this.ControlBox = false;
            this.Controls.Add(this.mrqBar);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitDialogDesigner";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.ResourceLookupForText = "Global.NIBatchInstallerBuilderFullName";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "WaitDialogDesigner";
            this.Load += new System.EventHandler(this.WaitDialogDesigner_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WaitDialogDesigner_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.mrqBar.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private TELRAVIK.Bib.Controls.BibLabelControl lblText;
        private System.Windows.Forms.Timer tmrCloseQuery;
        private TELRAVIK.Bib.Controls.BibMarqueeProgressBarControl mrqBar;
    }
}
