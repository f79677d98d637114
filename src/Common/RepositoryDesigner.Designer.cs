using System.ComponentModel;

namespace TELRAVIK.Bib.Common
{
    public partial class RepositoryDesigner
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.gridRepository = new TELRAVIK.Bib.Controls.BibGridControl();
            this.viewBatchInstallerSpecificationsDefault = new TELRAVIK.Bib.Controls.BibGridView();
            this.colBatchInstallerName = new TELRAVIK.Bib.Controls.BibGridColumn();
            this.colBatchInstallerLanguage = new TELRAVIK.Bib.Controls.BibGridColumn();
            this.viewSourceInstallersDefault = new TELRAVIK.Bib.Controls.BibGridView();
            this.colInstallerName = new TELRAVIK.Bib.Controls.BibGridColumn();
            this.colInstallerLanguage = new TELRAVIK.Bib.Controls.BibGridColumn();
            this.colInstallerSource = new TELRAVIK.Bib.Controls.BibGridColumn();
            this.colInstallerPath = new TELRAVIK.Bib.Controls.BibGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBatchInstallerSpecificationsDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSourceInstallersDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // gridRepository
            // 
            this.gridRepository.Location = new System.Drawing.Point(31, 78);
            this.gridRepository.MainView = this.viewBatchInstallerSpecificationsDefault;
            this.gridRepository.Name = "gridRepository";
            this.gridRepository.Size = new System.Drawing.Size(891, 413);
            this.gridRepository.TabIndex = 0;
            this.gridRepository.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewBatchInstallerSpecificationsDefault,
            this.viewSourceInstallersDefault});
            // 
            // viewBatchInstallerSpecificationsDefault
            // 
            this.viewBatchInstallerSpecificationsDefault.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBatchInstallerName,
            this.colBatchInstallerLanguage});
            this.viewBatchInstallerSpecificationsDefault.GridControl = this.gridRepository;
            this.viewBatchInstallerSpecificationsDefault.Name = "viewBatchInstallerSpecificationsDefault";
            this.viewBatchInstallerSpecificationsDefault.OptionsDetail.EnableMasterViewMode = false;
            this.viewBatchInstallerSpecificationsDefault.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBatchInstallerName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBatchInstallerLanguage, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colBatchInstallerName
            // 
            this.colBatchInstallerName.Caption = "colBatchInstallerName";
            this.colBatchInstallerName.FieldName = "Name";
            this.colBatchInstallerName.Name = "colBatchInstallerName";
            this.colBatchInstallerName.OptionsColumn.AllowShowHide = false;
            this.colBatchInstallerName.Visible = true;
            this.colBatchInstallerName.VisibleIndex = 0;
            // 
            // colBatchInstallerLanguage
            // 
            this.colBatchInstallerLanguage.AppearanceCell.Options.UseTextOptions = true;
            this.colBatchInstallerLanguage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBatchInstallerLanguage.Caption = "colBatchInstallerLanguage";
            this.colBatchInstallerLanguage.FieldName = "LanguageLocalizedString";
            this.colBatchInstallerLanguage.Name = "colBatchInstallerLanguage";
            this.colBatchInstallerLanguage.Visible = true;
            this.colBatchInstallerLanguage.VisibleIndex = 1;
            // 
            // viewSourceInstallersDefault
            // 
            this.viewSourceInstallersDefault.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colInstallerName,
            this.colInstallerLanguage,
            this.colInstallerSource,
            this.colInstallerPath});
            this.viewSourceInstallersDefault.GridControl = this.gridRepository;
            this.viewSourceInstallersDefault.Name = "viewSourceInstallersDefault";
            this.viewSourceInstallersDefault.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colInstallerName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colInstallerLanguage, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colInstallerName
            // 
            this.colInstallerName.Caption = "colInstallerName";
            this.colInstallerName.FieldName = "InstallerDisplayName.Text";
            this.colInstallerName.Name = "colInstallerName";
            this.colInstallerName.OptionsColumn.AllowShowHide = false;
            this.colInstallerName.Visible = true;
            this.colInstallerName.VisibleIndex = 0;
            // 
            // colInstallerLanguage
            // 
            this.colInstallerLanguage.Caption = "colInstallerLanguage";
            this.colInstallerLanguage.FieldName = "LanguagesLocalizedString";
            this.colInstallerLanguage.Name = "colInstallerLanguage";
            this.colInstallerLanguage.Visible = true;
            this.colInstallerLanguage.VisibleIndex = 1;
            // 
            // colInstallerSource
            // 
            this.colInstallerSource.Caption = "colInstallerSource";
            this.colInstallerSource.FieldName = "SourceLocalizedString";
            this.colInstallerSource.Name = "colInstallerSource";
            // 
            // colInstallerPath
            // 
            this.colInstallerPath.Caption = "colInstallerPath";
            this.colInstallerPath.FieldName = "PathString";
            this.colInstallerPath.Name = "colInstallerPath";
            // 
            // RepositoryDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridRepository);
            this.Name = "RepositoryDesigner";
            this.Size = new System.Drawing.Size(962, 519);
            ((System.ComponentModel.ISupportInitialize)(this.gridRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBatchInstallerSpecificationsDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSourceInstallersDefault)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Bib.Controls.BibGridControl gridRepository;
        public Bib.Controls.BibGridView viewSourceInstallersDefault;
        public Bib.Controls.BibGridView viewBatchInstallerSpecificationsDefault;
        public Bib.Controls.BibGridColumn colBatchInstallerName;
        public Bib.Controls.BibGridColumn colInstallerName;
        public Bib.Controls.BibGridColumn colInstallerLanguage;
        private Bib.Controls.BibGridColumn colInstallerSource;
        private Bib.Controls.BibGridColumn colInstallerPath;
        public Bib.Controls.BibGridColumn colBatchInstallerLanguage;
    }
}
