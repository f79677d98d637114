/*
 * Shows the engine's batch installer specifications in a grid and carries out the create, edit,
 * copy, delete and build actions on them. UpdateButtons turns the number of selected rows into
 * four permission flags and passes them to the main form. Each action, whether reached from the
 * main form, a double-click or a key, checks its flag first and asserts when the action is not
 * allowed. Edit and build act on the first selected row; copy and delete act on every selected row
 * between paired BeginBatchUpdate and EndBatchUpdate calls. Build checks the specification, asks
 * for confirmation, runs inside a wait dialog and then reports the result.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using TELRAVIK.Bib.Common;

namespace TELRAVIK.Bib.MainUI
{
    /// <summary>
    /// Displays information about the batch installer specification.
    /// </summary>
    /// <remarks>
    /// Any control that is contained by an EmbMainBatchInstallerSpecificationView must be BibSkinned.
    /// </remarks>
    [System.ComponentModel.ToolboxItem(false)]
    public partial class EmbMainBatchInstallerSpecificationView : Controls.FrmMainView
    {
        #region data

        /// <summary>
        /// Taken in the constructor from the thread that creates the view and handed to
        /// BuildBatchInstaller, so the build code has that thread's context.
        /// </summary>
        SynchronizationContext synchronizationContext;

        /// <summary>
        /// These flags are set only by UpdateButtons and start as false until it first runs; every
        /// action method checks its flag before it does anything.
        /// </summary>
        bool canEdit;
        bool canBuild;
        bool canCopy;
        bool canDelete;

        #endregion

        #region event handlers

        /// <summary>
        /// canEdit is true only when exactly one row is selected, so a double-click opens the
        /// editor for a single specification and otherwise does nothing.
        /// </summary>
        private void ViewBatchInstallerSpecifications_DoubleClickDataRow(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            if (canEdit)
            {
                ActionEditBatchInstallerSpecification();
            }
        }

        /// <summary>
        /// Enter edits and Delete deletes, each only when its flag allows it; all other keys are
        /// ignored here.
        /// </summary>
        private void ViewBatchInstallerSpecifications_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                if (canEdit)
                {
                    ActionEditBatchInstallerSpecification();
                }
            }
            else if (Keys.Delete == e.KeyCode)
            {
                if (canDelete)
                {
                    ActionDeleteBatchInstallerSpecification();
                }
            }
        }

        #endregion

        #region Action Methods

        /// <summary>
        /// No flag guards this action, so it works with any selection; the editor is opened without
        /// a specification.
        /// </summary>
        public void ActionCreateBatchInstallerSpecification()
        {
            using (FrmEditBatchInstallerSpecification frmEditBatchInstallerSpecification = new FrmEditBatchInstallerSpecification())
            {
                frmEditBatchInstallerSpecification.ShowDialog();
            }
        }

        public void ActionEditBatchInstallerSpecification()
        {
            if (canEdit)
            {
                // Indexing [0] is safe only because canEdit means exactly one selected row; the
                // "as" cast gives null if the row object is not a BatchInstallerSpecification.
                using (FrmEditBatchInstallerSpecification frmEditBatchInstallerSpecification = new FrmEditBatchInstallerSpecification(viewBatchInstallerSpecifications.GetRow(viewBatchInstallerSpecifications.GetSelectedDataRows()[0]) as BatchInstallerSpecification))
                {
                    frmEditBatchInstallerSpecification.ShowDialog();
                }
            }
            else
            {
                Assert.AssertMessage("The edit batch installer specification action is invalid at this time.");
            }
        }

        public void ActionDeleteBatchInstallerSpecification()
        {
            if (canDelete)
            {
                // The confirmation defaults to No, so pressing Enter at the prompt deletes
                // nothing.
                if (DialogResult.Yes == BibMessageBox.Show(this.FindForm(), Program.BibStringLocalizer.GetString("Global.DeleteBatchInstallerSpecificationsConfirmOperation"),
                    Program.BibStringLocalizer.GetString("Global.ConfirmOperation"), BibMessageBox.Buttons.YesNo, BibMessageBox.Icon.Question, BibMessageBox.DefaultButton.No))
                {
                    // Every removal sits between BeginBatchUpdate and EndBatchUpdate for the same
                    // data type; any new change to the collection here must stay inside that pair.
                    Engine.BeginBatchUpdate(Engine.ConfigurationDataType.BatchInstallerSpecifications);
                    foreach (BatchInstallerSpecification batchInstallerSpecification in viewBatchInstallerSpecifications.GetSelectedRowObjects())
                    {
                        Engine.BatchInstallerSpecificationCollection.Remove(batchInstallerSpecification);
                    }
                    Engine.EndBatchUpdate(Engine.ConfigurationDataType.BatchInstallerSpecifications);
                }
            }
            else
            {
                Assert.AssertMessage("The delete batch installer specification action is invalid at this time.");
            }
        }

        public void ActionCopyBatchInstallerSpecification()
        {
            if (canCopy)
            {
                Engine.BeginBatchUpdate(Engine.ConfigurationDataType.BatchInstallerSpecifications);
                foreach (BatchInstallerSpecification batchInstallerSpecification in viewBatchInstallerSpecifications.GetSelectedRowObjects())
                {
                    // Add returns false when the copy is refused; this asserts but keeps copying
                    // the remaining selected rows.
                    if (!Engine.BatchInstallerSpecificationCollection.Add(batchInstallerSpecification.Copy()))
                    {
                        Assert.AssertMessage("We should not get a failure to add the batch installer specification because the CreateBatchInstallerSpecificationCopyName(string name) method should be creating unique names");
                    }
                }
                Engine.EndBatchUpdate(Engine.ConfigurationDataType.BatchInstallerSpecifications);
            }
            else
            {
                Assert.AssertMessage("The copy batch installer specification action is invalid at this time.");
            }
        }

        public void ActionBuildBatchInstallerSpecification()
        {
            if (canBuild)
            {
                // canBuild means exactly one selected row, so the first selected row is the
                // specification to build.
                BatchInstallerSpecification batchInstallerSpecification = viewBatchInstallerSpecifications.GetRow(viewBatchInstallerSpecifications.GetSelectedDataRows()[0]) as BatchInstallerSpecification;

                string messageBoxTitle = null;
                string messageBoxMessage = null;

                // A non-empty string lists source installers that cannot be found, and it is
                // placed into the error message.
                string namesOfSourceInstallersMissingFromLibraryConfigurationFile = batchInstallerSpecification.NamesOfSourceInstallersMissingFromLibraryConfigurationFile;

                // Verify there are no missing source installers.
                if (!String.IsNullOrEmpty(namesOfSourceInstallersMissingFromLibraryConfigurationFile))
                {
                    messageBoxMessage = Program.BibStringLocalizer.GetFormattedString("Global.BuildBatchInstallerMissingSourceInstallersError", namesOfSourceInstallersMissingFromLibraryConfigurationFile);
                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.BuildBatchInstallerMissingSourceInstallersErrorTitle");
                }
                else if (batchInstallerSpecification.WouldBuildExceedMaxPath(batchInstallerSpecification.BuildOutputDirectory, batchInstallerSpecification.Name))
                {
                    messageBoxMessage = Program.BibStringLocalizer.GetFormattedString("Global.BatchInstallerBuildPathExceedsMaxPath");
                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.BatchInstallerBuildPathExceedsMaxPathTitle");
                }

                // Both strings are set only by the two checks above, so a non-blank pair means a
                // check failed and the build stops before any confirmation.
                if (!String.IsNullOrWhiteSpace(messageBoxTitle) && !String.IsNullOrWhiteSpace(messageBoxMessage))
                {
                    BibMessageBox.Show(this.FindForm(), messageBoxMessage, messageBoxTitle, BibMessageBox.Buttons.Ok, BibMessageBox.Icon.Error, BibMessageBox.DefaultButton.Ok);
                    return;  // We cannot continue given the error(s) we have.
                }

                // Pop a confirmation dialog for the build.
                long totalSizeKB = 0;
                // Sizes are summed for the estimate, but the loop stops at the first zero size,
                // because the total is then incomplete; the size line is left out and an
                // underestimate note is added instead.
                bool containsZeroSizedFile = false;
                foreach (SourceInstaller si in batchInstallerSpecification.SourceInstallers)
                {
                    totalSizeKB += si.Size;
                    if (0 == si.Size)
                    {
                        containsZeroSizedFile = true;
                        break;
                    }
                }

                // Starts as true and becomes false only when constructing the suite object on the
                // output directory throws ArgumentException; any other exception goes to the
                // caller.
                bool doesSuiteAlreadyExist = true;
                try
                {
                    new Wia.CommonCode.NISuiteXml(batchInstallerSpecification.SuiteOutputDirectoryNoTrailingSlash);
                }
                catch (ArgumentException)
                {
                    doesSuiteAlreadyExist = false;
                }

                // The confirmation text is built in order: the base message, then the size, then
                // the previous-build note, then the underestimate note.
                string confirmBuildMessage = Program.BibStringLocalizer.GetFormattedString("Global.ConfirmBatchInstallerBuildMessage",
                    batchInstallerSpecification.Name, batchInstallerSpecification.SuiteOutputDirectoryNoTrailingSlash);
                if (!containsZeroSizedFile)
                {
                    // The division is done in double and Math.Round rounds to even, so a total of
                    // 2621440 gives 2.5, which is shown as 2.
                    confirmBuildMessage += Program.BibStringLocalizer.GetFormattedString("Global.ConfirmBatchInstallerBuildMessageApproximateSize", Math.Round((double)totalSizeKB / 1048576.0f, 0));
                }
                if (doesSuiteAlreadyExist)
                {
                    confirmBuildMessage += Program.BibStringLocalizer.GetString("Global.ConfirmBatchInstallerBuildNotePreviousBuildExists");
                }
                if (containsZeroSizedFile)
                {
                    confirmBuildMessage += Program.BibStringLocalizer.GetString("Global.ConfirmBatchInstallerBuildNoteSizeUnderestimated");
                }

                // The build runs only on an explicit Yes; the default button is No.
                if (DialogResult.Yes == BibMessageBox.Show(this.FindForm(), confirmBuildMessage, Program.BibStringLocalizer.GetString("Global.ConfirmBatchInstallerBuildTitle"),
                    BibMessageBox.Buttons.YesNo, BibMessageBox.Icon.Question, BibMessageBox.DefaultButton.No))
                {
                    // OK.  The build is confirmed. Build the batch installer.
                    BatchInstallerSpecification.BuildResultInfo buildResult = null;
                    // Fields are not zero-padded and the clock is read once, so a build at 9:05:07
                    // on 3 March 2024 logs to "2024_3_3_9_5_7.txt".
                    DateTime now = DateTime.Now;
                    string name = now.Year + "_" + now.Month + "_" + now.Day + "_" + now.Hour + "_" + now.Minute + "_" + now.Second + ".txt";
                    // The log path is fixed before the build so the same path can be shown by the
                    // error form afterwards.
                    string logFullPath = System.IO.Path.Combine(Engine.Preferences.BuildLogDirectory, name);
                    // buildResult is read right after Run returns, so this code relies on Run
                    // having finished the delegate by then; if not, buildResult would still be
                    // null at the switch.
                    Common.RunTaskWithWaitDialog.Run(Program.BibStringLocalizer.GetFormattedString("Global.BuildProgress.Message", batchInstallerSpecification.Name),
                        Program.BibStringLocalizer.GetString("Global.BuildProgress.Title"),
                        delegate
                    {
                        buildResult = batchInstallerSpecification.BuildBatchInstaller(doesSuiteAlreadyExist, logFullPath, synchronizationContext);
                    });

                    // Determine if there was a build failure and react accordingly.
                    Assert.AssertAssumedEnumValueCount(typeof(BatchInstallerSpecification.BuildResultInfo.BuildResult), 4);
                    // Success and builder failure each show their own form; the two
                    // inaccessible-installer results only fill the message strings, which are
                    // reported after the switch.
                    switch (buildResult.Result)
                    {
                    case BatchInstallerSpecification.BuildResultInfo.BuildResult.Success:
                        // The success form is given the suite output directory.
                        using (FrmBuildBatchInstallerSuccess frmBuildBatchInstallerSuccess = new FrmBuildBatchInstallerSuccess(batchInstallerSpecification.SuiteOutputDirectoryNoTrailingSlash))
                        {
                            frmBuildBatchInstallerSuccess.ShowDialog();
                        }
                        break;
            case BatchInstallerSpecification.BuildResultInfo.BuildResult.MetaSuiteBuilderFailure:
                        // The error form is given the specification name and the log path written
                        // during the build.
                        using (FrmBuildBatchInstallerError frmBuildBatchInstallerError = new FrmBuildBatchInstallerError(batchInstallerSpecification.Name, logFullPath))
                        {
                            frmBuildBatchInstallerError.ShowDialog();
                        }
                        break;
            case BatchInstallerSpecification.BuildResultInfo.BuildResult.SourceInstallersAddedFromUpdateServiceNowInaccessible:
                        // FailureString from the result is put into the message.
                        messageBoxMessage = Program.BibStringLocalizer.GetFormattedString("Global.BuildBatchInstallerSourceInstallersAddedFromUpdateServiceNowInaccessible", buildResult.FailureString);
                        messageBoxTitle = Program.BibStringLocalizer.GetString("Global.BuildBatchInstallerMissingSourceInstallersErrorTitle");
                        break;
            case BatchInstallerSpecification.BuildResultInfo.BuildResult.SourceInstallersAddedByShortcutOrCopyNowInaccessible:
                        messageBoxMessage = Program.BibStringLocalizer.GetFormattedString("Global.BuildBatchInstallerSourceInstallersAddedFromShortcutOrCopyNowInaccessible", buildResult.FailureString);
                        messageBoxTitle = Program.BibStringLocalizer.GetString("Global.BuildBatchInstallerMissingSourceInstallersErrorTitle");
                        break;
            default:
                        // We might have built successfully, but somehow there is an unexpected return value.
                        Assert.AssertMessage("Undefined enum for BatchInstallerSpecification.BuildResultInfo.BuildResult.");
                        break;
                    }

                    // Report user-driven errors.
                    if (!String.IsNullOrWhiteSpace(messageBoxTitle) && !String.IsNullOrWhiteSpace(messageBoxMessage))
                    {
                        // The message strings are still null here unless one of the
                        // inaccessible-installer cases set them, because the earlier error path
                        // returned before the build.
                        BibMessageBox.Show(this.FindForm(), messageBoxMessage, messageBoxTitle, BibMessageBox.Buttons.Ok, BibMessageBox.Icon.Error, BibMessageBox.DefaultButton.Ok, null, false);
                        return;
                    }
                }
            }
            else
            {
                Assert.AssertMessage("The build batch installer specification action is invalid at this time.");
            }
        }

        #endregion

        #region Overidden methods

        /// <summary>
        /// Permissions follow the selection count: one row allows all four actions; two or more
        /// allow only copy and delete, for example three rows give copy and delete; none allows
        /// nothing.
        /// </summary>
        protected override void UpdateButtons()
        {
            int count = viewBatchInstallerSpecifications.GetSelectedDataRows().Length;
            // Editing and building need a single specification because both act on the first
            // selected row.
            if (1 == count)
            {
                canEdit = true;
                canCopy = true;
                canDelete = true;
                canBuild = true;
            }
            else if (1 < count)
            {
                canEdit = false;
                canCopy = true;
                canDelete = true;
                canBuild = false;
            }
            else
            {
                canEdit = false;
                canCopy = false;
                canDelete = false;
                canBuild = false;
            }

            (this.FindForm() as FrmMain).UpdateBatchInstallerSpecificationViewButtons(canEdit, canCopy, canDelete, canBuild, count);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The order matters: InitializeComponent creates the grid fields used below, and the data
        /// source is set last, after the view has its layout and configuration.
        /// </summary>
        public EmbMainBatchInstallerSpecificationView(Control parent)
            : base(parent)
        {
            InitializeComponent();

            // SynchronizationContext.Current belongs to the thread running the constructor, so the
            // view should be built on the UI thread.
            synchronizationContext = SynchronizationContext.Current;

            SetGridControl(gridBatchInstallerSpecifications);
            // The shared repository layout is copied onto this view before the grid is forced to
            // initialize and configured.
            viewBatchInstallerSpecifications.Assign(Common.Repository.Views.BatchInstallerSpecificationView, true);
            gridBatchInstallerSpecifications.ForceInitialize();
            // Configuration happens between BeginDataUpdate and EndDataUpdate, which must stay
            // paired.
            viewBatchInstallerSpecifications.BeginDataUpdate();
            viewBatchInstallerSpecifications.ConfigureGridView(TELRAVIK.Bib.Controls.BibGridView.GridConfigurationType.MainViewMode);
            viewBatchInstallerSpecifications.EndDataUpdate();
            // The grid is bound directly to the engine's collection, so the removals and additions
            // in the action methods change what it shows.
            gridBatchInstallerSpecifications.DataSource = Engine.BatchInstallerSpecificationCollection;
        }
        #endregion
    }
}
