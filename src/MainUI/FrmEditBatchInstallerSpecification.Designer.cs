using System.ComponentModel;

namespace TELRAVIK.Bib.MainUI
{
    partial class FrmEditBatchInstallerSpecification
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditBatchInstallerSpecification));
            this.icboBatchInstallerLanguage = new TELRAVIK.Bib.Controls.BibImageComboBoxEdit();
            this.btnAdd = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.btnRemove = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.btnSave = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.btnCancel = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.gridSourceInstallers = new TELRAVIK.Bib.Controls.BibGridControl();
            this.viewSourceInstallers = new TELRAVIK.Bib.Controls.BibGridView();
            this.lblBatchInstallerName = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.lblBuildOutputDirectory = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.lblBatchInstallerLanguage = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.pnlBatchInstallerLanguage = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.pnlSourceInstallers = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.grpSourceInstallers = new TELRAVIK.Bib.Controls.BibGroupControl();
            this.pnlBottom = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.pnlMain = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.pnlBatchInstallerExecutableName = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.icboBatchInstallerExecutableName = new TELRAVIK.Bib.Controls.BibImageComboBoxEdit();
            this.lblBatchInstallerExecutableName = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.bedtBuildOutputDirectory = new TELRAVIK.Bib.Controls.BibButtonEdit();
            this.tedtBatchInstallerSubtitle = new TELRAVIK.Bib.Controls.BibTextEdit();
            this.lblBatchInstallerSubtitle = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.tedtBatchInstallerName = new TELRAVIK.Bib.Controls.BibTextEdit();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.icboBatchInstallerLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSourceInstallers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSourceInstallers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBatchInstallerLanguage)).BeginInit();
            this.pnlBatchInstallerLanguage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceInstallers)).BeginInit();
            this.pnlSourceInstallers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSourceInstallers)).BeginInit();
            this.grpSourceInstallers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBatchInstallerExecutableName)).BeginInit();
            this.pnlBatchInstallerExecutableName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.icboBatchInstallerExecutableName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedtBuildOutputDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedtBatchInstallerSubtitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedtBatchInstallerName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // icboBatchInstallerLanguage
            // 
            this.icboBatchInstallerLanguage.Location = new System.Drawing.Point(0, 0);
            this.icboBatchInstallerLanguage.Name = "icboBatchInstallerLanguage";
            this.icboBatchInstallerLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icboBatchInstallerLanguage.Properties.Sorted = true;
            this.icboBatchInstallerLanguage.Size = new System.Drawing.Size(155, 20);
            this.icboBatchInstallerLanguage.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(535, 9);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ResourceLookupForText = "Global.Add";
            this.btnAdd.Size = new System.Drawing.Size(80, 27);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(535, 42);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.ResourceLookupForText = "Global.Remove";
            this.btnRemove.Size = new System.Drawing.Size(80, 27);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.BtnRemove_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(471, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.ResourceLookupForText = "Global.Save";
            this.btnSave.Size = new System.Drawing.Size(80, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "btnSave";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(557, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ResourceLookupForText = "Global.Cancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "btnCancel";
            // 
            // gridSourceInstallers
            // 
            this.gridSourceInstallers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSourceInstallers.Location = new System.Drawing.Point(2, 20);
            this.gridSourceInstallers.MainView = this.viewSourceInstallers;
            this.gridSourceInstallers.Name = "gridSourceInstallers";
            this.gridSourceInstallers.Size = new System.Drawing.Size(521, 301);
            this.gridSourceInstallers.TabIndex = 0;
            this.gridSourceInstallers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSourceInstallers});
            // 
            // viewSourceInstallers
            // 
            this.viewSourceInstallers.GridControl = this.gridSourceInstallers;
            this.viewSourceInstallers.Name = "viewSourceInstallers";
            // 
            // lblBatchInstallerName
            // 
            this.lblBatchInstallerName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblBatchInstallerName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBatchInstallerName.Location = new System.Drawing.Point(14, 14);
            this.lblBatchInstallerName.Name = "lblBatchInstallerName";
            this.lblBatchInstallerName.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.lblBatchInstallerName.Size = new System.Drawing.Size(615, 16);
            this.lblBatchInstallerName.TabIndex = 0;
            this.lblBatchInstallerName.Text = "lblBatchInstallerName";
            // 
            // lblBuildOutputDirectory
            // 
            this.lblBuildOutputDirectory.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblBuildOutputDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBuildOutputDirectory.Location = new System.Drawing.Point(14, 89);
            this.lblBuildOutputDirectory.Name = "lblBuildOutputDirectory";
            this.lblBuildOutputDirectory.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblBuildOutputDirectory.Size = new System.Drawing.Size(615, 19);
            this.lblBuildOutputDirectory.TabIndex = 4;
            this.lblBuildOutputDirectory.Text = "lblBuildOutputDirectory";
            // 
            // lblBatchInstallerLanguage
            // 
            this.lblBatchInstallerLanguage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblBatchInstallerLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBatchInstallerLanguage.Location = new System.Drawing.Point(14, 128);
            this.lblBatchInstallerLanguage.Name = "lblBatchInstallerLanguage";
            this.lblBatchInstallerLanguage.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblBatchInstallerLanguage.Size = new System.Drawing.Size(615, 19);
            this.lblBatchInstallerLanguage.TabIndex = 6;
            this.lblBatchInstallerLanguage.Text = "lblBatchInstallerLanguage";
            // 
            // pnlBatchInstallerLanguage
            // 
            this.pnlBatchInstallerLanguage.AutoSize = true;
            this.pnlBatchInstallerLanguage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBatchInstallerLanguage.Controls.Add(this.icboBatchInstallerLanguage);
            this.pnlBatchInstallerLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBatchInstallerLanguage.Location = new System.Drawing.Point(14, 147);
            this.pnlBatchInstallerLanguage.Name = "pnlBatchInstallerLanguage";
            this.pnlBatchInstallerLanguage.Size = new System.Drawing.Size(615, 23);
            this.pnlBatchInstallerLanguage.TabIndex = 7;
            // 
            // pnlSourceInstallers
            // 
            this.pnlSourceInstallers.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSourceInstallers.Controls.Add(this.btnRemove);
            this.pnlSourceInstallers.Controls.Add(this.grpSourceInstallers);
            this.pnlSourceInstallers.Controls.Add(this.btnAdd);
            this.pnlSourceInstallers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSourceInstallers.Location = new System.Drawing.Point(14, 212);
            this.pnlSourceInstallers.Name = "pnlSourceInstallers";
            this.pnlSourceInstallers.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.pnlSourceInstallers.Size = new System.Drawing.Size(615, 335);
            this.pnlSourceInstallers.TabIndex = 6;
            // 
            // grpSourceInstallers
            // 
            this.grpSourceInstallers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSourceInstallers.Controls.Add(this.gridSourceInstallers);
            this.grpSourceInstallers.Location = new System.Drawing.Point(0, 9);
            this.grpSourceInstallers.Name = "grpSourceInstallers";
            this.grpSourceInstallers.ResourceLookupForText = "Global.SourceInstallers";
            this.grpSourceInstallers.Size = new System.Drawing.Size(525, 323);
            this.grpSourceInstallers.TabIndex = 2;
            this.grpSourceInstallers.Text = "grpSourceInstallers";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 561);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(643, 35);
            this.pnlBottom.TabIndex = 1;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = true;
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.pnlSourceInstallers);
            this.pnlMain.Controls.Add(this.pnlBatchInstallerExecutableName);
            this.pnlMain.Controls.Add(this.lblBatchInstallerExecutableName);
            this.pnlMain.Controls.Add(this.pnlBatchInstallerLanguage);
            this.pnlMain.Controls.Add(this.lblBatchInstallerLanguage);
            this.pnlMain.Controls.Add(this.bedtBuildOutputDirectory);
            this.pnlMain.Controls.Add(this.lblBuildOutputDirectory);
            this.pnlMain.Controls.Add(this.tedtBatchInstallerSubtitle);
            this.pnlMain.Controls.Add(this.lblBatchInstallerSubtitle);
            this.pnlMain.Controls.Add(this.tedtBatchInstallerName);
            this.pnlMain.Controls.Add(this.lblBatchInstallerName);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(14);
            this.pnlMain.Size = new System.Drawing.Size(643, 561);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlBatchInstallerExecutableName
            // 
            this.pnlBatchInstallerExecutableName.AutoSize = true;
            this.pnlBatchInstallerExecutableName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBatchInstallerExecutableName.Controls.Add(this.icboBatchInstallerExecutableName);
            this.pnlBatchInstallerExecutableName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBatchInstallerExecutableName.Location = new System.Drawing.Point(14, 189);
            this.pnlBatchInstallerExecutableName.Name = "pnlBatchInstallerExecutableName";
            this.pnlBatchInstallerExecutableName.Size = new System.Drawing.Size(615, 23);
            this.pnlBatchInstallerExecutableName.TabIndex = 9;
            // 
            // icboBatchInstallerExecutableName
            // 
            this.icboBatchInstallerExecutableName.Location = new System.Drawing.Point(0, 0);
            this.icboBatchInstallerExecutableName.Name = "icboBatchInstallerExecutableName";
            this.icboBatchInstallerExecutableName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icboBatchInstallerExecutableName.Properties.Sorted = true;
            this.icboBatchInstallerExecutableName.Size = new System.Drawing.Size(155, 20);
            this.icboBatchInstallerExecutableName.TabIndex = 0;
            // 
            // lblBatchInstallerExecutableName
            // 
            this.lblBatchInstallerExecutableName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblBatchInstallerExecutableName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBatchInstallerExecutableName.Location = new System.Drawing.Point(14, 170);
            this.lblBatchInstallerExecutableName.Name = "lblBatchInstallerExecutableName";
            this.lblBatchInstallerExecutableName.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblBatchInstallerExecutableName.Size = new System.Drawing.Size(615, 19);
            this.lblBatchInstallerExecutableName.TabIndex = 8;
            this.lblBatchInstallerExecutableName.Text = "lblBatchInstallerExecutableName";
            // 
            // bedtBuildOutputDirectory
            // 
            this.bedtBuildOutputDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.bedtBuildOutputDirectory.Location = new System.Drawing.Point(14, 108);
            this.bedtBuildOutputDirectory.Name = "bedtBuildOutputDirectory";
            this.bedtBuildOutputDirectory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bedtBuildOutputDirectory.Size = new System.Drawing.Size(615, 20);
            this.bedtBuildOutputDirectory.TabIndex = 5;
            this.bedtBuildOutputDirectory.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.BedtBuildOutputDirectory_ButtonClick);
            // 
            // tedtBatchInstallerSubtitle
            // 
            this.tedtBatchInstallerSubtitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.tedtBatchInstallerSubtitle.EditValue = " ";
            this.tedtBatchInstallerSubtitle.Location = new System.Drawing.Point(14, 69);
            this.tedtBatchInstallerSubtitle.Name = "tedtBatchInstallerSubtitle";
            this.tedtBatchInstallerSubtitle.Size = new System.Drawing.Size(615, 20);
            this.tedtBatchInstallerSubtitle.TabIndex = 3;
            // 
            // lblBatchInstallerSubtitle
            // 
            this.lblBatchInstallerSubtitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblBatchInstallerSubtitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBatchInstallerSubtitle.Location = new System.Drawing.Point(14, 50);
            this.lblBatchInstallerSubtitle.Name = "lblBatchInstallerSubtitle";
            this.lblBatchInstallerSubtitle.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblBatchInstallerSubtitle.Size = new System.Drawing.Size(615, 19);
            this.lblBatchInstallerSubtitle.TabIndex = 2;
            this.lblBatchInstallerSubtitle.Text = "lblBatchInstallerSubtitle";
            // 
            // tedtBatchInstallerName
            // 
            this.tedtBatchInstallerName.Dock = System.Windows.Forms.DockStyle.Top;
            this.tedtBatchInstallerName.EditValue = " ";
            this.tedtBatchInstallerName.Location = new System.Drawing.Point(14, 30);
            this.tedtBatchInstallerName.Name = "tedtBatchInstallerName";
            this.tedtBatchInstallerName.Size = new System.Drawing.Size(615, 20);
            this.tedtBatchInstallerName.TabIndex = 1;
            // 
            // FrmEditBatchInstallerSpecification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 596);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "FrmEditBatchInstallerSpecification";
            this.ResourceLookupForText = "Global.EmptyString";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmEditBatchInstallerSpecification";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEditBatchInstallerSpecification_FormClosing);
            this.Load += new System.EventHandler(this.FrmEditBatchInstallerSpecification_Load);
            ((System.ComponentModel.ISupportInitialize)(this.icboBatchInstallerLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSourceInstallers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSourceInstallers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBatchInstallerLanguage)).EndInit();
            this.pnlBatchInstallerLanguage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceInstallers)).EndInit();
            this.pnlSourceInstallers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSourceInstallers)).EndInit();
            this.grpSourceInstallers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBatchInstallerExecutableName)).EndInit();
            this.pnlBatchInstallerExecutableName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.icboBatchInstallerExecutableName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedtBuildOutputDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedtBatchInstallerSubtitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedtBatchInstallerName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.BibLabelControl lblBatchInstallerName;
        private Controls.BibImageComboBoxEdit icboBatchInstallerLanguage;
        private Controls.BibSimpleButton btnRemove;
        private Controls.BibSimpleButton btnSave;
        private Controls.BibSimpleButton btnCancel;
        private Controls.BibSimpleButton btnAdd;
        private Controls.BibGridControl gridSourceInstallers;
        private Controls.BibGridView viewSourceInstallers;
        private Controls.BibLabelControl lblBuildOutputDirectory;
        private Controls.BibLabelControl lblBatchInstallerLanguage;
        private Controls.BibPanelControl pnlBatchInstallerLanguage;
        private Controls.BibPanelControl pnlSourceInstallers;
        private Controls.BibPanelControl pnlBottom;
        private Controls.BibGroupControl grpSourceInstallers;
        private Controls.BibPanelControl pnlMain;
        private Controls.BibTextEdit tedtBatchInstallerName;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private Controls.BibButtonEdit bedtBuildOutputDirectory;
        private Controls.BibTextEdit tedtBatchInstallerSubtitle;
        private Controls.BibLabelControl lblBatchInstallerSubtitle;
        private Controls.BibPanelControl pnlBatchInstallerExecutableName;
        private Controls.BibImageComboBoxEdit icboBatchInstallerExecutableName;
        private Controls.BibLabelControl lblBatchInstallerExecutableName;
    }
}
