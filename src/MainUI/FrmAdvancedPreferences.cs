/*
 * Lets the user edit two directory preferences from Engine.Preferences. The constructor copies
 * them into two button-edit boxes. Either box's button opens one shared folder browser, seeded
 * with that box's text. Closing writes both boxes back only when DialogResult is OK, so any other
 * way of closing leaves the stored values unchanged.
 */
using System.Windows.Forms;

using TELRAVIK.Bib.Common;

namespace TELRAVIK.Bib.MainUI
{
    /// <summary>
    /// Form to display the advanced preferences: the library and build log directories.
    /// </summary>
    public class FrmAdvancedPreferences : TELRAVIK.Bib.Controls.BibForm
    {
        #region private member fields / properties

        private Controls.BibLabelControl lblSourceInstallerLibraryDirectory;
        private Controls.BibButtonEdit bedtSourceInstallerLibraryDirectory;
        private Controls.BibLabelControl lblBuildLogDirectory;
        private Controls.BibButtonEdit bedtBuildLogDirectory;
        private Controls.BibHyperlinkControl linkHelp;
        private Controls.BibSimpleButton btnOk;
        private Controls.BibSimpleButton btnCancel;
        private Controls.BibPanelControl pnlBottom;
        private Controls.BibPanelControl pnlMain;
        private FolderBrowserDialog folderBrowserDialog;

        #endregion

        #region constructor

        /// <summary>
        /// Primary constructor.
        /// </summary>
        public FrmAdvancedPreferences()
        {
            // Must run first, since it creates the boxes filled below.
            InitializeComponent();

            bedtSourceInstallerLibraryDirectory.Text = Engine.Preferences.SourceInstallerLibraryDirectory;
            bedtBuildLogDirectory.Text = Engine.Preferences.BuildLogDirectory;
        }

        #endregion

        #region formEvents

        /// <summary>
        /// Serves both boxes; the sender tells which one to read and update.
        /// </summary>
        private void BedtDirectory_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var bedtDirectory = (Controls.BibButtonEdit)sender;

            // The label above the box describes the folder being chosen.
            folderBrowserDialog.Description = (bedtDirectory == bedtBuildLogDirectory ? lblBuildLogDirectory : lblSourceInstallerLibraryDirectory).Text;
            folderBrowserDialog.SelectedPath = bedtDirectory.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // On Cancel the box keeps its text.
                bedtDirectory.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// btnOk sets DialogResult to OK, either directly or through Enter as the AcceptButton.
        /// </summary>
        private void FrmAdvancedPreferences_FormClosing(object sender, FormClosingEventArgs e)
        {
            // As in FrmPreferences, only the OK button stores the values.
            if (DialogResult == DialogResult.OK)
            {
                Engine.Preferences.SourceInstallerLibraryDirectory = bedtSourceInstallerLibraryDirectory.Text;
                Engine.Preferences.BuildLogDirectory = bedtBuildLogDirectory.Text;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// pnlMain adds its controls bottom-up because docking is laid out from the end of the
        /// Controls collection, so the last-added label ends up topmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSourceInstallerLibraryDirectory = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.bedtSourceInstallerLibraryDirectory = new TELRAVIK.Bib.Controls.BibButtonEdit();
            this.lblBuildLogDirectory = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.bedtBuildLogDirectory = new TELRAVIK.Bib.Controls.BibButtonEdit();
            this.linkHelp = new TELRAVIK.Bib.Controls.BibHyperlinkControl();
            this.btnOk = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.btnCancel = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.pnlBottom = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.pnlMain = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.folderBrowserDialog = new FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bedtSourceInstallerLibraryDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedtBuildLogDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            //
            // lblSourceInstallerLibraryDirectory
            //
            this.lblSourceInstallerLibraryDirectory.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSourceInstallerLibraryDirectory.Dock = DockStyle.Top;
            this.lblSourceInstallerLibraryDirectory.Location = new System.Drawing.Point(8, 8);
            this.lblSourceInstallerLibraryDirectory.Name = "lblSourceInstallerLibraryDirectory";
            this.lblSourceInstallerLibraryDirectory.Padding = new Padding(0, 0, 0, 3);
            this.lblSourceInstallerLibraryDirectory.Size = new System.Drawing.Size(446, 16);
            this.lblSourceInstallerLibraryDirectory.TabIndex = 0;
            this.lblSourceInstallerLibraryDirectory.Text = "lblSourceInstallerLibraryDirectory";
            //
            // bedtSourceInstallerLibraryDirectory
            //
            this.bedtSourceInstallerLibraryDirectory.Dock = DockStyle.Top;
            this.bedtSourceInstallerLibraryDirectory.Location = new System.Drawing.Point(8, 24);
            this.bedtSourceInstallerLibraryDirectory.Name = "bedtSourceInstallerLibraryDirectory";
            this.bedtSourceInstallerLibraryDirectory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bedtSourceInstallerLibraryDirectory.Size = new System.Drawing.Size(446, 20);
            this.bedtSourceInstallerLibraryDirectory.TabIndex = 1;
            this.bedtSourceInstallerLibraryDirectory.ButtonClick += this.BedtDirectory_ButtonClick;
            //
            // lblBuildLogDirectory
            //
            this.lblBuildLogDirectory.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblBuildLogDirectory.Dock = DockStyle.Top;
            this.lblBuildLogDirectory.Location = new System.Drawing.Point(8, 44);
            this.lblBuildLogDirectory.Name = "lblBuildLogDirectory";
            this.lblBuildLogDirectory.Padding = new Padding(0, 8, 0, 3);
            this.lblBuildLogDirectory.Size = new System.Drawing.Size(446, 24);
            this.lblBuildLogDirectory.TabIndex = 2;
            this.lblBuildLogDirectory.Text = "lblBuildLogDirectory";
            //
            // bedtBuildLogDirectory
            //
            this.bedtBuildLogDirectory.Dock = DockStyle.Top;
            this.bedtBuildLogDirectory.Location = new System.Drawing.Point(8, 68);
            this.bedtBuildLogDirectory.Name = "bedtBuildLogDirectory";
            this.bedtBuildLogDirectory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bedtBuildLogDirectory.Size = new System.Drawing.Size(446, 20);
            this.bedtBuildLogDirectory.TabIndex = 3;
            this.bedtBuildLogDirectory.ButtonClick += this.BedtDirectory_ButtonClick;
            //
            // linkHelp
            //
            this.linkHelp.HelpTopic = BibHelp.HelpTopic.AdvancedPreferences;
            this.linkHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.linkHelp.Location = new System.Drawing.Point(8, 13);
            this.linkHelp.Name = "linkHelp";
            this.linkHelp.Size = new System.Drawing.Size(120, 13);
            this.linkHelp.TabIndex = 0;
            this.linkHelp.Text = "linkHelp";
            //
            // btnOk
            //
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(288, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.ResourceLookupForText = "Global.OK";
            this.btnOk.Size = new System.Drawing.Size(80, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "btnOk";
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(374, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ResourceLookupForText = "Global.Cancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            //
            // pnlBottom
            //
            this.pnlBottom.Controls.Add(this.linkHelp);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 98);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(462, 38);
            this.pnlBottom.TabIndex = 1;
            //
            // pnlMain
            //
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.bedtBuildLogDirectory);
            this.pnlMain.Controls.Add(this.lblBuildLogDirectory);
            this.pnlMain.Controls.Add(this.bedtSourceInstallerLibraryDirectory);
            this.pnlMain.Controls.Add(this.lblSourceInstallerLibraryDirectory);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new Padding(8);
            this.pnlMain.Size = new System.Drawing.Size(462, 98);
            this.pnlMain.TabIndex = 0;
            // 
            // FrmAdvancedPreferences
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(462, 136);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAdvancedPreferences";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmAdvancedPreferences";
            this.FormClosing += this.FrmAdvancedPreferences_FormClosing;
            ((System.ComponentModel.ISupportInitialize)(this.bedtSourceInstallerLibraryDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedtBuildLogDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
