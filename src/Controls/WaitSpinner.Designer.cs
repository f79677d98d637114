namespace TELRAVIK.Bib.Controls
{
    partial class WaitSpinner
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.imgSpinner = new TELRAVIK.Bib.Controls.BibPictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSpinner.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.imgSpinner);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(100, 100);
            this.pnlMain.TabIndex = 0;
            // 
            // imgSpinner
            // 
            this.imgSpinner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgSpinner.Location = new System.Drawing.Point(0, 0);
            this.imgSpinner.Name = "imgSpinner";
            this.imgSpinner.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.imgSpinner.Properties.Appearance.Options.UseBackColor = true;
            this.imgSpinner.Size = new System.Drawing.Size(100, 100);
            this.imgSpinner.TabIndex = 0;
            // 
            // WaitSpinner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.Name = "WaitSpinner";
            this.Size = new System.Drawing.Size(100, 100);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgSpinner.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BibPanelControl pnlMain;
        private BibPictureEdit imgSpinner;
    }
}
