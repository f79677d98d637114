/*
 * Lets the user create a new batch installer specification or edit an existing one. Both
 * constructors fill a working copy and call Init, which binds the grid to that copy's source
 * installers; the Load handler then copies its scalar fields into the editors. Add and Remove
 * change the bound collection directly. When the dialog closes with OK, FormClosing runs the
 * checks in order, shows the first failure and keeps the dialog open. If every check passes, it
 * writes the editor values into the working copy and then either adds that copy to the engine's
 * collection or assigns it into the caller's specification.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using TELRAVIK.Bib.Common;
using TELRAVIK.Bib.Controls;
using TELRAVIK.Bib.Properties;
using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Bib.MainUI
{
    public partial class FrmEditBatchInstallerSpecification : BibForm
    {
        /// <summary>
        /// Selects the title bar resource key and how a saved result is committed in FormClosing;
        /// the assert there expects exactly two values.
        /// </summary>
        public enum DialogMode
        {
            Create,
            Edit
        }

        private readonly DialogMode mode;
        /// <summary>
        /// Working copy that the dialog edits. The grid is bound to its SourceInstallers, so Add
        /// and Remove change only this copy until a successful save.
        /// </summary>
        private BatchInstallerSpecification batchInstallerSpecification;
        /// <summary>
        /// Null in Create mode. In Edit mode it is the caller's instance, used for the rename
        /// comparison and changed only through Assign after validation passes.
        /// </summary>
        private BatchInstallerSpecification originalBatchInstallerSpecification;

        public FrmEditBatchInstallerSpecification()
        {
            // InitializeComponent must run before Init, because Init configures controls that it
            // creates, and the working copy must be set before Init binds the grid.
            this.InitializeComponent();
            this.mode = DialogMode.Create;
            this.batchInstallerSpecification = new BatchInstallerSpecification();
            this.Init();
        }

        public FrmEditBatchInstallerSpecification(BatchInstallerSpecification batchInstallerSpecification)
        {
            this.InitializeComponent();
            this.mode = DialogMode.Edit;
            this.originalBatchInstallerSpecification = batchInstallerSpecification;
            // Editing a clone means that cancelling, including removing source installers and then
            // cancelling, leaves the caller's specification unchanged.
            this.batchInstallerSpecification = this.originalBatchInstallerSpecification.Clone();
            this.Init();
        }

        DialogMode Mode
        {
            get { return this.mode; }
        }

        string TitleBarLookupString
        {
            get
            {
                if (this.Mode == DialogMode.Create)
                {
                    return "Global.CreateBatchInstallerSpecification";
                }
                else if (this.Mode == DialogMode.Edit)
                {
                    return "Global.EditBatchInstallerSpecification";
                }
                else
                {
                    // Only reachable if DialogMode gains a value; the empty key then gives an
                    // unlocalized title.
                    Assert.AssertMessage("Unknown DialogMode [{0}]", this.Mode);
                    return string.Empty;
                }
            }
        }

        private void Init()
        {
            // Init languages
            this.icboBatchInstallerLanguage.Properties.Items.AddEnum<Wia.CommonCode.MetaLanguage.Language>(Common.MetaLanguageLocalizer.GetLocalizedString);

            // Init install executable names
            this.icboBatchInstallerExecutableName.Properties.Items.Add(new ImageComboBoxItem(BatchInstallerSpecification.InstallExe));
            this.icboBatchInstallerExecutableName.Properties.Items.Add(new ImageComboBoxItem(BatchInstallerSpecification.SetupExe));

            // Init source installer view
            this.viewSourceInstallers.Assign(Repository.Views.SourceInstallerView, true);
            // Forces the grid to initialize so the view settings copied by Assign are in place
            // before the view is configured inside one data-update batch.
            this.gridSourceInstallers.ForceInitialize();
            this.viewSourceInstallers.BeginDataUpdate();
            this.viewSourceInstallers.ConfigureGridView(BibGridView.GridConfigurationType.NormalMode);
            this.viewSourceInstallers.OptionsMenu.EnableColumnMenu = false;
            this.viewSourceInstallers.EndDataUpdate();

            // Bind source installer collection
            this.gridSourceInstallers.DataSource = this.batchInstallerSpecification.SourceInstallers;
            // Starts with no row selected, so pressing Remove before selecting anything removes
            // nothing.
            this.viewSourceInstallers.ClearSelection();
        }

        private void FrmEditBatchInstallerSpecification_Load(object sender, EventArgs e)
        {
            // The title is set here, not in the constructor, so it reflects the mode already fixed
            // at construction.
            this.Text = Program.BibStringLocalizer.GetString(this.TitleBarLookupString);
            this.folderBrowserDialog.Description = Program.BibStringLocalizer.GetString("Global.BuildOutputDirectoryBrowseDescription");
            this.tedtBatchInstallerName.Text = this.batchInstallerSpecification.Name;
            this.tedtBatchInstallerSubtitle.Text = this.batchInstallerSpecification.Subtitle;
            this.bedtBuildOutputDirectory.Text = this.batchInstallerSpecification.BuildOutputDirectory;
            // The combo values set here are cast back to Language and string when saving in
            // FormClosing.
            this.icboBatchInstallerLanguage.EditValue = this.batchInstallerSpecification.Language;
            this.icboBatchInstallerExecutableName.EditValue = this.batchInstallerSpecification.BatchInstallerExecutableName;
        }

        private void BedtBuildOutputDirectory_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Opens at the typed directory, or at the directory cached by the last successful save
            // when the box is blank or whitespace.
            this.folderBrowserDialog.SelectedPath = string.IsNullOrWhiteSpace(this.bedtBuildOutputDirectory.Text) ? Settings.Default.CachedBuildOutputDirectory : this.bedtBuildOutputDirectory.Text;
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.bedtBuildOutputDirectory.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // Passes the working copy and the current, unsaved name text, so added connections go
            // into the working copy only.
            using (FrmAddSourceInstallerConnections frm = new FrmAddSourceInstallerConnections(this.batchInstallerSpecification, this.tedtBatchInstallerName.Text))
                frm.ShowDialog();
        }

        private void BtnRemove_Click(object sender, EventArgs e)
        {
            // Removes each selected row's SourceInstaller from the working copy; the bound grid
            // drops the matching rows.
            foreach (SourceInstaller sourceInstaller in this.viewSourceInstallers.GetSelectedRowObjects())
                this.batchInstallerSpecification.SourceInstallers.Remove(sourceInstaller);
        }

        private void FrmEditBatchInstallerSpecification_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Validation runs only for OK, which the Save button sets. Cancel or closing the
            // window skips it, so a Create-mode specification is discarded and an Edit-mode
            // original is left untouched.
            if (this.DialogResult == DialogResult.OK)
            {
                string messageBoxMessage = null;
                string messageBoxTitle = null;

                // In Create mode any existing name counts as a duplicate. In Edit mode, keeping
                // the original name passes because the collection holds the specification itself.
                // For example, editing "Base" and keeping "Base" passes, but renaming it to an
                // existing "Other" fails.
                if (Engine.BatchInstallerSpecificationCollection.Contains(this.tedtBatchInstallerName.Text)
                    && ((this.mode == DialogMode.Create) || (this.tedtBatchInstallerName.Text != this.originalBatchInstallerSpecification.Name)))
                {
                    messageBoxMessage = Program.BibStringLocalizer.GetString("Global.DuplicateBatchInstallerName");
                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.DuplicateBatchInstallerNameTitle");
                }
                else if (!MetaToolbox.IsFileNameValid(this.tedtBatchInstallerName.Text))
                {
                    messageBoxMessage = Program.BibStringLocalizer.GetString("Global.InvalidBatchInstallerName");
                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.InvalidBatchInstallerNameTitle");
                }
                else if (!Directory.Exists(this.bedtBuildOutputDirectory.Text))
                {
                    messageBoxMessage = Program.BibStringLocalizer.GetFormattedString("Global.BuildOutputDirectoryDoesNotExist", this.bedtBuildOutputDirectory.Text);
                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.DirectoryDoesNotExistTitle");
                }
                else if (!Engine.IsBuildOutputDirectoryValid(this.bedtBuildOutputDirectory.Text))
                {
                    messageBoxMessage = Program.BibStringLocalizer.GetString("Global.InvalidBuildOutputDirectory");
                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.InvalidBuildOutputDirectoryTitle");
                }
                else if (this.batchInstallerSpecification.SourceInstallers.Count == 0)
                {
                    messageBoxMessage = Program.BibStringLocalizer.GetString("Global.InvalidBatchInstaller");
                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.InvalidBatchInstallerTitle");
                }
                else if (this.batchInstallerSpecification.WouldBuildExceedMaxPath(this.bedtBuildOutputDirectory.Text, this.tedtBatchInstallerName.Text))
                {
                    messageBoxMessage = Program.BibStringLocalizer.GetString("Global.BatchInstallerBuildPathExceedsMaxPath");
                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.BatchInstallerBuildPathExceedsMaxPathTitle");
                }

                // Cancelling the close keeps the dialog open with the user's edits intact so the
                // problem can be corrected.
                if (messageBoxMessage != null && messageBoxTitle != null)
                {
                    BibMessageBox.Show(this, messageBoxMessage, messageBoxTitle, BibMessageBox.Buttons.Ok, BibMessageBox.Icon.Error, BibMessageBox.DefaultButton.Ok, null, true);
                    e.Cancel = true;
                    return;
                }

                // The directory is cached only after every check passes, so an invalid path is
                // never remembered.
                Settings.Default.CachedBuildOutputDirectory = this.bedtBuildOutputDirectory.Text;
                this.batchInstallerSpecification.Name = this.tedtBatchInstallerName.Text;
                this.batchInstallerSpecification.Subtitle = this.tedtBatchInstallerSubtitle.Text;
                this.batchInstallerSpecification.BuildOutputDirectory = this.bedtBuildOutputDirectory.Text;
                this.batchInstallerSpecification.Language = (Wia.CommonCode.MetaLanguage.Language)this.icboBatchInstallerLanguage.EditValue;
                this.batchInstallerSpecification.BatchInstallerExecutableName = (string)this.icboBatchInstallerExecutableName.EditValue;
                Assert.AssertAssumedEnumValueCount(typeof(DialogMode), 2);
                switch (this.Mode)
                {
                    case DialogMode.Create:
                        // Add is not expected to fail, because the name was checked for uniqueness
                        // above; a failure only triggers the assert.
                        if (!Engine.BatchInstallerSpecificationCollection.Add(this.batchInstallerSpecification))
                            Assert.AssertMessage("We should not get a failure to add the batch installer specification because we've already verified that the one we are creating is unique.");
                        break;

                    case DialogMode.Edit:
                        // Copies the working values into the caller's instance, so existing
                        // references to it see the edits.
                        this.originalBatchInstallerSpecification.Assign(this.batchInstallerSpecification);
                        break;

                    default:
                        Assert.AssertMessage("Unknown DialogMode [{0}]", this.Mode);
                        break;
                }
            }
        }
    }
}
