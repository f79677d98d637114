namespace TELRAVIK.Bib.MainUI
{
    partial class EmbMainBatchInstallerSpecificationView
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
            this.gridBatchInstallerSpecifications = new Controls.BibGridControl();
            this.viewBatchInstallerSpecifications = new Controls.BibGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridBatchInstallerSpecifications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBatchInstallerSpecifications)).BeginInit();
            this.SuspendLayout();
            // 
            // gridBatchInstallerSpecifications
            // 
            this.gridBatchInstallerSpecifications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBatchInstallerSpecifications.Location = new System.Drawing.Point(0, 0);
            this.gridBatchInstallerSpecifications.MainView = this.viewBatchInstallerSpecifications;
            this.gridBatchInstallerSpecifications.Name = "gridBatchInstallerSpecifications";
            this.gridBatchInstallerSpecifications.Size = new System.Drawing.Size(1096, 623);
            this.gridBatchInstallerSpecifications.TabIndex = 1;
            this.gridBatchInstallerSpecifications.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewBatchInstallerSpecifications});
            // 
            // viewBatchInstallerSpecifications
            // 
            this.viewBatchInstallerSpecifications.GridControl = this.gridBatchInstallerSpecifications;
            this.viewBatchInstallerSpecifications.Name = "viewBatchInstallerSpecifications";
            this.viewBatchInstallerSpecifications.DoubleClickDataRow += new Controls.BibGridView.DoubleClickDataRowEventHandler(this.ViewBatchInstallerSpecifications_DoubleClickDataRow);
            this.viewBatchInstallerSpecifications.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ViewBatchInstallerSpecifications_KeyDown);
            // 
            // EmbMainBatchInstallerSpecificationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridBatchInstallerSpecifications);
            this.Name = "EmbMainBatchInstallerSpecificationView";
            this.Size = new System.Drawing.Size(1096, 623);
            ((System.ComponentModel.ISupportInitialize)(this.gridBatchInstallerSpecifications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBatchInstallerSpecifications)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.BibGridControl gridBatchInstallerSpecifications;
        private Controls.BibGridView viewBatchInstallerSpecifications;
    }
}
