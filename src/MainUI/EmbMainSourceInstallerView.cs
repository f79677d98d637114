/*
 * Shows the library of source installers in a grid bound to
 * Engine.SourceInstallerLibraryCollection and carries out the add, update and delete actions for
 * it. ActionAddSourceInstaller runs a prompt loop: it locates an installer root with
 * FindInstallerRoot, hands suites to AddMultipleInstallers, otherwise adds a single installer
 * through Engine inside a wait dialog, and then asks the user for any further volumes.
 * ActionAddUpdate reuses AddMultipleInstallers with an update-service importer. UpdateButtons
 * records whether rows are selected in canDelete, which gates both ActionDeleteSourceInstaller and
 * the Delete key.
 */
namespace TELRAVIK.Bib.MainUI
{
    using DevExpress.XtraGrid.Views.Base;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using TELRAVIK.Bib.Common;
    using static TELRAVIK.Bib.Common.Repository;
    using TELRAVIK.Bib.Controls;
    using TELRAVIK.Bib.Properties;
    using InstallerSource = TELRAVIK.Bib.Common.SourceInstaller.InstallerSource;

    /// <summary>
    /// ToolboxItem(false) keeps this view out of the designer toolbox; it is created in code and
    /// given its parent control.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class EmbMainSourceInstallerView : FrmMainView
    {
        #region Fields

        /// <summary>
        /// Captured once in the constructor and handed to the Engine add and delete-from-library
        /// calls and to both importers, including calls made from inside RunTaskWithWaitDialog
        /// lambdas.
        /// </summary>
        private SynchronizationContext synchronizationContext;
        /// <summary>
        /// True when at least one grid row is selected. It is assigned only in UpdateButtons, so
        /// the delete action and the Delete-key handler act on the state from the last refresh.
        /// </summary>
        private bool canDelete;
        private System.ComponentModel.IContainer components;
        private BibGridControl gridSourceInstallers;
        private BibGridView viewSourceInstallers;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Builds the controls, registers the grid with FrmMainView, applies and configures the
        /// view layout, and attaches the data source as the final step.
        /// </summary>
        public EmbMainSourceInstallerView(Control parent)
            : base(parent)
        {
            this.InitializeComponent();

            // Read while still on the constructing thread. The lambdas that pass it on run inside
            // RunTaskWithWaitDialog, so they use this stored value and do not read Current
            // themselves.
            this.synchronizationContext = SynchronizationContext.Current;
            // Set the "main" datagrid to use in the base FrmMainView.
            this.SetGridControl(this.gridSourceInstallers);
            this.viewSourceInstallers.Assign(Views.SourceInstallerView, true);

            // The grid is forced to initialise and the view is configured between BeginDataUpdate
            // and EndDataUpdate, all before any data source is attached below.
            this.gridSourceInstallers.ForceInitialize();
            this.viewSourceInstallers.BeginDataUpdate();
            this.viewSourceInstallers.ConfigureGridView(BibGridView.GridConfigurationType.MainViewMode);
            this.viewSourceInstallers.EndDataUpdate();

            // The rows shown, and the selection read by UpdateButtons and
            // ActionDeleteSourceInstaller, come from this engine collection.
            this.gridSourceInstallers.DataSource = Engine.SourceInstallerLibraryCollection;
        }

        #endregion Constructors

        #region Function - ActionAddSourceInstaller

        /// <summary>
        /// Adds a Copy or Shortcut installer from a folder the user types into FrmPrompt;
        /// NIUpdateService and unknown values only raise an assertion and return. The outer loop
        /// ends when the prompt is cancelled, when a suite import is attempted and not rejected,
        /// when the device-driver warning is declined, when a multi-volume add finishes or stops,
        /// or when the add result is anything other than the two re-prompting cases.
        /// </summary>
        public void ActionAddSourceInstaller(InstallerSource source)
        {
            // Checks that InstallerSource still has exactly 3 values, the count the switch below
            // handles.
            Assert.AssertAssumedEnumValueCount(typeof(InstallerSource), 3);

            // Find the appropriate localized strings to display in the InstallerDirectoryPrompt.
            string dialogTitle = null;
            string dialogInstruction = null;
            string dialogNote = null;
            string initialDefaultText = null;

            // Only Copy and Shortcut get prompt strings, and only Shortcut shows a note. The last
            // folder chosen for each source is kept in its own setting and offered as the initial
            // text.
            switch (source)
            {
                case InstallerSource.Copy:
                    dialogTitle = Program.BibStringLocalizer.GetString("Global.AddInstallerDirectoryPrompt.Copy.Title");
                    dialogInstruction = Program.BibStringLocalizer.GetString("Global.AddInstallerDirectoryPrompt.Copy");
                    initialDefaultText = Settings.Default.AddInstallerCopyFolderChosen;
                    break;
                case InstallerSource.Shortcut:
                    dialogTitle = Program.BibStringLocalizer.GetString("Global.AddInstallerDirectoryPrompt.Shortcut.Title");
                    dialogInstruction = Program.BibStringLocalizer.GetString("Global.AddInstallerDirectoryPrompt.Shortcut");
                    dialogNote = Program.BibStringLocalizer.GetString("Global.AddInstallerDirectoryPrompt.Shortcut.Note");
                    initialDefaultText = Settings.Default.AddShortcutFolderChosen;
                    break;
                case InstallerSource.NIUpdateService:
                    Assert.AssertMessage("Use ActionAddUpdate to add from Update Service.");
                    return;
                default:
                    Assert.AssertMessage("Unknown InstallerSource enum");
                    return;
            }

            // Passed to FrmPrompt on every showing. It becomes true after a secondary-volume suite
            // error or a re-prompting add result, and it is never reset within this call.
            bool isAddingSecondaryVolume = false;
            // Loop is required when secondary volume insertion has failed.
            while (FrmPrompt.ShowPrompt(FindForm(), dialogTitle, dialogInstruction, dialogNote, ref initialDefaultText, isAddingSecondaryVolume))
            {
                // The prompt writes the edited folder back through the ref argument. The value is
                // trimmed before it is stored or searched, and the same variable becomes the
                // initial text if the loop prompts again.
                initialDefaultText = initialDefaultText.Trim();

                // User's chosen directory. Any values already stored in settings are being over-written.
                if (!string.IsNullOrWhiteSpace(initialDefaultText))
                {
                    // Only Copy and Shortcut reach this point, so any source that is not Copy is
                    // Shortcut.
                    if (source == InstallerSource.Copy)
                    {
                        Settings.Default.AddInstallerCopyFolderChosen = initialDefaultText;
                    }
                    else
                    {
                        Settings.Default.AddShortcutFolderChosen = initialDefaultText;
                    }
                }

                string detectedInstallerRootDirectory;
                bool isSuite;

                // When no root is found, detectedInstallerRootDirectory still holds the typed
                // folder. The add below is then attempted with that folder, and the suite and
                // device-driver checks are skipped.
                if (FindInstallerRoot(initialDefaultText, out detectedInstallerRootDirectory, out isSuite))
                {
                    // Try to add multiple installers if applicable.
                    if (isSuite)
                    {
                        bool isSuiteImportRejected = false;

                        try
                        {
                            // AddMultipleInstallers catches ArgumentException from its own dialog
                            // and add step, so the ArgumentException catch below serves mainly the
                            // SuiteImporter constructor. MultiInstallerImporterException is not
                            // caught there and can come from either call.
                            SuiteImporter suiteImporter = new SuiteImporter(detectedInstallerRootDirectory, source, FindForm(), this.synchronizationContext);

                            this.AddMultipleInstallers(suiteImporter);
                        }
                        catch (MultiInstallerImporter.MultiInstallerImporterException ex)
                        {
                            // Maps each importer issue to a title and a message. After its
                            // assertion, an unknown issue falls back to the higher-version text.
                            Assert.AssertAssumedEnumValueCount(typeof(MultiInstallerImporter.MultiInstallerImporterException.IssueType), 3);
                            string messageBoxTitle = null;
                            string messageBoxMessage = null;

                            switch (ex.Issue)
                            {
                                case MultiInstallerImporter.MultiInstallerImporterException.IssueType.SecondaryVolume:
                                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.SecondarySuiteVolume.Title");
                                    messageBoxMessage = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.SecondarySuiteVolume");
                                    break;
                                case MultiInstallerImporter.MultiInstallerImporterException.IssueType.RequiresHigherVersionOfBib:
                                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.Title");
                                    messageBoxMessage = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.RequiresHigherVersionOfBib");
                                    break;
                                case MultiInstallerImporter.MultiInstallerImporterException.IssueType.SelectiveDownloadDllFailure:
                                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.Title");
                                    messageBoxMessage = Program.BibStringLocalizer.GetString("Global.InstallerNotDownloaded");
                                    break;
                                default:
                                    Assert.AssertMessage("Unknown IssueType enum found.");
                                    messageBoxTitle = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.Title");
                                    messageBoxMessage = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.RequiresHigherVersionOfBib");
                                    break;
                            }

                            // Both strings come from the switch above, so the box is skipped only
                            // if a lookup returns blank text.
                            if (!string.IsNullOrWhiteSpace(messageBoxTitle) && !string.IsNullOrWhiteSpace(messageBoxMessage))
                            {
                                BibMessageBox.Show(FindForm(), messageBoxMessage, messageBoxTitle, BibMessageBox.Buttons.Ok, BibMessageBox.Icon.Error);
                            }

                            // Only a secondary-volume error re-prompts, now with
                            // isAddingSecondaryVolume set. Other issues fall through after their
                            // message and end the loop at the break below.
                            if (ex.Issue == MultiInstallerImporter.MultiInstallerImporterException.IssueType.SecondaryVolume)
                            {
                                isAddingSecondaryVolume = true;
                                continue;
                            }
                        }
                        catch (ArgumentException)
                        {
                            // Not importable as a suite; continue as a single installer.
                            isSuiteImportRejected = true;
                        }

                        // A suite that was imported, or that failed for a reason other than a
                        // secondary volume, ends the action. Only a rejected suite goes on to be
                        // added as a single installer.
                        if (!isSuiteImportRejected)
                        {
                            break;
                        }
                    }

                    // Builds a throwaway SourceInstaller only to read IsDeviceDrivers. Any
                    // exception from it is swallowed and the add goes ahead.
                    try
                    {
                        // One-off creation to check if it is a device driver installer
                        SourceInstaller testInstaller = new SourceInstaller(detectedInstallerRootDirectory, source, null);

                        // Device Driver installers cannot be installed so do not allow adding multiple ones
                        if (testInstaller.IsDeviceDrivers && !Engine.SourceInstallerLibraryCollection.Contains(testInstaller))
                        {
                            // Shown only for a device-driver installer that is not already in the
                            // library, as decided by Contains. No ends the action without adding
                            // anything; Yes falls through to the add.
                            if (DialogResult.No == BibMessageBox.Show(
                                null,
                                Program.BibStringLocalizer.GetString("Global.AddInstallerDeviceDriversWarning"),
                                Program.BibStringLocalizer.GetString("Global.ConfirmOperation"),
                                BibMessageBox.Buttons.YesNo,
                                BibMessageBox.Icon.Question,
                                BibMessageBox.DefaultButton.No,
                                null,
                                false))
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                        // do nothing.
                    }
                }

                // Pre-set to success so the variable is definitely assigned when it is read after
                // the lambda, which overwrites it with the Engine result.
                Engine.AddResultInfo addResult = Engine.AddResultInfo.SuccessResult;

                // Localizer keys are built from the enum name. For example, InstallerSource.Copy
                // gives "Global.AddingInstaller.Copy" for the text and
                // "Global.AddingInstaller.Copy.Title" for the title.
                RunTaskWithWaitDialog.Run(Program.BibStringLocalizer.GetString("Global.AddingInstaller." + source), Program.BibStringLocalizer.GetString("Global.AddingInstaller." + source + ".Title"), () =>
                {
                    addResult = Engine.AddSourceInstallerToLibrary(detectedInstallerRootDirectory, source, this.synchronizationContext, null);
                });

                // SecondaryVolumePromptRequired and WrongVolumeInserted produce no message here;
                // they are handled below. A read error or a secondary volume offered first shows
                // the prompt again; any other result, success included, ends the loop.
                this.ShowErrorMessageIfNeeded(addResult, false);

                // Multi-volume case: Engine has taken the first volume and needs the next one. The
                // user is prompted for each volume's folder, starting at volume 2, and each
                // AddSecondaryVolumeToLibrary result decides whether to ask for the next volume,
                // ask again for the same one, or stop.
                if (addResult.Result == Engine.AddResultInfo.AddResult.SecondaryVolumePromptRequired)
                {
                    // Without the partly added installer no further volume can be attached, so the
                    // action stops after the assertion.
                    if (addResult.SourceInstaller == null)
                    {
                        Assert.AssertNotNull(addResult.SourceInstaller);
                        return;
                    }

                    int volumeToAdd = 2;

                    // The instruction is formatted with the volume number and FailedInstallerName.
                    // The prompt edits detectedInstallerRootDirectory in place, so each attempt
                    // uses the folder just entered.
                    dialogInstruction = Program.BibStringLocalizer.GetFormattedString("Global.AddInstallerDirectoryPrompt.AddSecondaryVolume", volumeToAdd, addResult.FailedInstallerName);

                    bool promptAgain = FrmPrompt.ShowPrompt(FindForm(), dialogTitle, dialogInstruction, dialogNote, ref detectedInstallerRootDirectory, true);

                    while (promptAgain)
                    {
                        RunTaskWithWaitDialog.Run(Program.BibStringLocalizer.GetString("Global.AddingInstaller." + source), Program.BibStringLocalizer.GetString("Global.AddingInstaller." + source + ".Title"), () =>
                        {
                            // Reads the installer from the current addResult, then replaces
                            // addResult with the new result. The SourceInstaller of that new
                            // result is used on the next pass and by the delete below.
                            addResult = Engine.AddSecondaryVolumeToLibrary(detectedInstallerRootDirectory, addResult.SourceInstaller, volumeToAdd, this.synchronizationContext);
                        });

                        // A successful volume completes the whole action, and returning here skips
                        // the cleanup below.
                        if (addResult.IsSuccess)
                        {
                            return;
                        }

                        if (addResult.Result == Engine.AddResultInfo.AddResult.SecondaryVolumePromptRequired)
                        {
                            // Another volume is still needed. The counter is advanced before
                            // formatting, so after volume 2 the prompt asks for volume 3.
                            dialogInstruction = Program.BibStringLocalizer.GetFormattedString("Global.AddInstallerDirectoryPrompt.AddSecondaryVolume", ++volumeToAdd, addResult.FailedInstallerName);
                            promptAgain = FrmPrompt.ShowPrompt(FindForm(), dialogTitle, dialogInstruction, dialogNote, ref detectedInstallerRootDirectory, true);
                        }
                        else if (addResult.Result == Engine.AddResultInfo.AddResult.WrongVolumeInserted)
                        {
                            // The wrong-volume error text is prefixed to the same request, and
                            // volumeToAdd is not advanced, so the same volume is requested again.
                            dialogInstruction = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.WrongVolumeInserted") + Program.BibStringLocalizer.GetFormattedString("Global.AddInstallerDirectoryPrompt.AddSecondaryVolume", volumeToAdd, addResult.FailedInstallerName);
                            promptAgain = FrmPrompt.ShowPrompt(FindForm(), dialogTitle, dialogInstruction, dialogNote, ref detectedInstallerRootDirectory, true);
                        }
                        else
                        {
                            // Any other result is reported and stops the volume loop, which leads
                            // to the cleanup below.
                            this.ShowErrorMessageIfNeeded(addResult, false);
                            break;
                        }
                    }

                    // Reached only after a cancelled prompt or a failed volume, because success
                    // returned above. For Copy, the installer in the latest addResult is deleted
                    // from disk; Shortcut sources are left as they are. The outer loop then ends.
                    if (!promptAgain || !addResult.IsSuccess)
                    {
                        //// No secondary volume was added, so delete the installer that has been copied over
                        if (source == InstallerSource.Copy)
                        {
                            bool deleteResult = false;

                            RunTaskWithWaitDialog.Run(Program.BibStringLocalizer.GetString("Global.DeletingText"), Program.BibStringLocalizer.GetString("Global.DeletingTitle"), () =>
                                {
                                    deleteResult = Engine.DeleteInstallerFromDisk(addResult.SourceInstaller);
                                });

                            if (!deleteResult)
                            {
                                BibMessageBox.Show(FindForm(), Program.BibStringLocalizer.GetString("Global.DeleteSourceInstallerVolumeFailure"), Program.BibStringLocalizer.GetString("Global.DeleteSourceInstallerFailureTitle"), BibMessageBox.Buttons.Ok, BibMessageBox.Icon.Error);
                            }
                        }

                        break;
                    }
                }

                //// Add secondary volume first, then the original one.
                if (addResult.Result == Engine.AddResultInfo.AddResult.NonNIInstallerORReadError || addResult.Result == Engine.AddResultInfo.AddResult.AddingSecondaryVolumeFirst)
                {
                    isAddingSecondaryVolume = true;
                }
                else
                {
                    break;
                }
            }
        }

        #endregion Function - ActionAddSourceInstaller

        #region Function - ActionAddUpdate

        /// <summary>
        /// Imports from the update service through the same selection dialog and error reporting as
        /// a suite, with ShowErrorMessageIfNeeded in suite mode.
        /// </summary>
        public void ActionAddUpdate()
        {
            AddMultipleInstallers(new UpdateServiceImporter(synchronizationContext));
        }

        #endregion Function - ActionAddUpdate

        #region Function - ActionDeleteSourceInstaller

        /// <summary>
        /// Deletes the installer of every selected row after a Yes/No confirmation that defaults to
        /// No. It acts only while canDelete is set and otherwise just asserts. A single bool from
        /// Engine covers the whole batch, so one failure message is shown at most.
        /// </summary>
        public void ActionDeleteSourceInstaller()
        {
            if (this.canDelete)
            {
                if (BibMessageBox.Show(
                    FindForm(),
                    Program.BibStringLocalizer.GetFormattedString("Global.DeleteSourceInstallersConfirmOperation"),
                    Program.BibStringLocalizer.GetString("Global.ConfirmOperation"),
                    BibMessageBox.Buttons.YesNo,
                    BibMessageBox.Icon.Question,
                    BibMessageBox.DefaultButton.No) == DialogResult.Yes)
                {
                    Collection<SourceInstaller> deleteCollection = new Collection<SourceInstaller>();

                    // Each selected row is turned into its bound object with GetRow and cast with
                    // as, so a row that is not a SourceInstaller adds null.
                    foreach (int selectedRow in this.viewSourceInstallers.GetSelectedDataRows())
                    {
                        deleteCollection.Add(this.viewSourceInstallers.GetRow(selectedRow) as SourceInstaller);
                    }

                    bool deleteResult = false;

                    // The selection is copied into deleteCollection before the task starts, so the
                    // delete works on a fixed list instead of the live grid selection.
                    RunTaskWithWaitDialog.Run(Program.BibStringLocalizer.GetString("Global.DeletingText"), Program.BibStringLocalizer.GetString("Global.DeletingTitle"), () =>
                    {
                        deleteResult = Engine.DeleteSourceInstallersFromLibrary(deleteCollection, this.synchronizationContext);
                    });

                    if (!deleteResult)
                    {
                        BibMessageBox.Show(FindForm(), Program.BibStringLocalizer.GetString("Global.DeleteSourceInstallerFailure"), Program.BibStringLocalizer.GetString("Global.DeleteSourceInstallerFailureTitle"), BibMessageBox.Buttons.Ok, BibMessageBox.Icon.Error);
                        return;
                    }
                }
            }
            else
            {
                Assert.AssertMessage("The delete source installer action is invalid at this time.");
            }
        }

        #endregion

        #region Function - UpdateButtons

        /// <summary>
        /// Sets canDelete when one or more rows are selected and passes the flag and the selection
        /// count to the hosting form. The cast assumes that form is an FrmMain.
        /// </summary>
        protected override void UpdateButtons()
        {
            int selectionCount = this.viewSourceInstallers.GetSelectedDataRows().Length;

            if (selectionCount >= 1)
            {
                this.canDelete = true;
            }
            else
            {
                this.canDelete = false;
            }

            (this.FindForm() as FrmMain).UpdateSourceInstallerViewButtons(this.canDelete, selectionCount);
        }

        #endregion Function - UpdateButtons

        #region Function - AddMultipleInstallers

        /// <summary>
        /// Shows the selection dialog for the importer and adds the chosen installers. Both caught
        /// exceptions leave addResult at SuccessResult, so they show no message and return true.
        /// Any error result is reported in suite mode, which names the failed installer.
        /// </summary>
        private bool AddMultipleInstallers(MultiInstallerImporter importer)
        {
            Engine.AddResultInfo addResult = Engine.AddResultInfo.SuccessResult;
            Assert.AssertAssumedEnumValueCount(typeof(InstallerSource), 3);

            try
            {
                FrmSelectFromSuite.ShowSelectionDialog(importer);

                addResult = importer.AddSelectedInstallersToLibrary();
            }
            catch (ArgumentException)
            {
                //// The user clicked cancel. Installers are added even if one or more fail.
            }
            catch (InvalidOperationException)
            {
                //// There were no selected SoftwareModules.
            }

            this.ShowErrorMessageIfNeeded(addResult, true);

            return addResult.IsSuccess;
        }

        /// <summary>
        /// Shows one error box for a failed add; a null or successful result shows nothing. In
        /// suite mode the title and message keys get a ".Suite" suffix and the message is formatted
        /// with FailedInstallerName. For example, CopyError from a suite uses
        /// "Global.AddSourceInstallerError.CopyError.Suite"; outside suite mode the plain key is
        /// looked up without formatting.
        /// </summary>
        private void ShowErrorMessageIfNeeded(Engine.AddResultInfo addResult, bool addingFromSuite)
        {
            if (addResult == null || addResult.IsSuccess)
            {
                return;
            }

            string messageBoxTitle = Program.BibStringLocalizer.GetString("Global.AddSourceInstallerError.Title" + (addingFromSuite ? ".Suite" : string.Empty));
            string append = addingFromSuite ? ".Suite" : string.Empty;
            string stringID = null;

            // Checks that AddResult still has the 9 values this switch lists.
            Assert.AssertAssumedEnumValueCount(typeof(Engine.AddResultInfo.AddResult), 9);

            switch (addResult.Result)
            {
                case Engine.AddResultInfo.AddResult.CopyError:
                    stringID = "Global.AddSourceInstallerError.CopyError" + append;
                    break;

                case Engine.AddResultInfo.AddResult.UnsupportedNIInstaller:
                    stringID = "Global.AddSourceInstallerError.UnsupportedNIInstaller" + append;
                    break;

                case Engine.AddResultInfo.AddResult.NonNIInstallerORReadError:
                    stringID = "Global.AddSourceInstallerError.NonNIInstaller" + append;
                    break;

                // This key takes no ".Suite" suffix, so in suite mode the plain text is still
                // formatted with the failed installer's name.
                case Engine.AddResultInfo.AddResult.AddingSecondaryVolumeFirst:
                    //// This has been handled in the main AddSourceInstaller function. There is additional logic required.
                    stringID = "Global.AddSourceInstallerError.AddingSecondaryVolumeFirst";
                    break;

                case Engine.AddResultInfo.AddResult.Duplicate:
                    stringID = "Global.AddSourceInstallerError.Duplicate" + append;
                    break;

                case Engine.AddResultInfo.AddResult.RequiresHigherVersionOfMetaSuiteBuilder:
                    stringID = "Global.AddSourceInstallerError.RequiresHigherVersionOfBib" + append;
                    break;

                // These three cases leave stringID null, so no box appears;
                // ActionAddSourceInstaller handles the two volume results itself.
                case Engine.AddResultInfo.AddResult.WrongVolumeInserted:
                    break;
                case Engine.AddResultInfo.AddResult.SecondaryVolumePromptRequired:
                    break;
                case Engine.AddResultInfo.AddResult.Success:
                    break;

                default:
                    Assert.AssertMessage("Undefined enum for SourceInstallerLibrary.AddResultInfo.AddResult.");
                    break;
            }

            if (stringID != null)
            {
                string failure = null;

                if (addingFromSuite)
                {
                    Assert.AssertNotNull(addResult.FailedInstallerName);
                    failure = Program.BibStringLocalizer.GetFormattedString(stringID, addResult.FailedInstallerName);
                }
                else
                {
                    failure = Program.BibStringLocalizer.GetString(stringID);
                }

                BibMessageBox.Show(FindForm(), failure, messageBoxTitle, BibMessageBox.Buttons.Ok, BibMessageBox.Icon.Error);
            }
        }

        #endregion Function - AddMultipleInstallers

        #region Function - ViewSourceInstallers_KeyDown

        /// <summary>
        /// The Delete key goes through the same confirmed delete path as the action, and only while
        /// canDelete is set.
        /// </summary>
        private void ViewSourceInstallers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && this.canDelete)
            {
                ActionDeleteSourceInstaller();
            }
        }

        #endregion Function - ViewSourceInstallers_KeyDown

        #region Function - FindInstallerRoot
        /// <summary>
        /// Decides which folder to add and whether it is a suite. It first checks the folder itself
        /// for nisuite.xml (a suite), then for nidist.id (a single installer). If both are missing,
        /// it searches one level of subfolders, but only when the folder is a local drive root that
        /// holds autorun.exe. On false, detectedInstallerRootDirectory keeps the input folder. Any
        /// exception, such as new Uri rejecting a relative path, is swallowed and gives false.
        /// </summary>
        private bool FindInstallerRoot(string rootDirectory, out string detectedInstallerRootDirectory, out bool isSuite)
        {
            detectedInstallerRootDirectory = rootDirectory;
            isSuite = false;

            try
            {
                // check if root directory has ni suite file
                if (System.IO.File.Exists(System.IO.Path.Combine(rootDirectory, "nisuite.xml")))
                {
                    isSuite = true;
                    return true;
                }
                // check if root directory has TELRAVIK installer file
                else if (System.IO.File.Exists(System.IO.Path.Combine(rootDirectory, "nidist.id")))
                {
                    return true;
                }
                else
                {
                    Uri rootDirectoryUri = new Uri(rootDirectory);
                    bool isUncPath = rootDirectoryUri.IsUnc;
                    // check if directory is disk root
                    bool isDirectoryDiskRoot = (System.IO.Path.GetPathRoot(rootDirectory) == rootDirectory); //is the directory a drive root

                    bool rootDirectoryHasAutorunFile = System.IO.File.Exists(System.IO.Path.Combine(rootDirectory, "autorun.exe"));

                    // Found autorun.exe file in the root directory; we require nisuite.xml or nidist.id files found to proceed
                    // to further processing.
                    if (isUncPath || !isDirectoryDiskRoot || !rootDirectoryHasAutorunFile)
                    {
                        return false;
                    }

                    // is it's a CD drive
                    string installerSubDirectory = "";
                    bool isMultipleInstallersFound = false;

                    // check if sub directories have these files
                    System.IO.DirectoryInfo rootDir = new System.IO.DirectoryInfo(rootDirectory);

                    // Subfolders are visited in the order GetDirectories returns them. The first
                    // one holding nisuite.xml wins at once, even if nidist.id subfolders were seen
                    // earlier.
                    foreach (System.IO.DirectoryInfo dirInfo in rootDir.GetDirectories())
                    {
                        string subDir = System.IO.Path.Combine(rootDirectory, dirInfo.ToString());

                        // check if there is a suite
                        if (System.IO.File.Exists(System.IO.Path.Combine(subDir, "nisuite.xml")))
                        {
                            detectedInstallerRootDirectory = subDir;
                            isSuite = true;
                            return true;
                        }
                        else if (System.IO.File.Exists(System.IO.Path.Combine(subDir, "nidist.id")))
                        {
                            // found an installer
                            if (!string.IsNullOrEmpty(installerSubDirectory))
                            {
                                // we found more than one installer
                                isMultipleInstallersFound = true;
                            }

                            // keep track of installer subdirectory
                            installerSubDirectory = subDir;
                        }
                    }

                    // if we can't distinguish which installer should be selected, return false
                    if (isMultipleInstallersFound)
                    {
                        // Two or more nidist.id subfolders are ambiguous, so no root is chosen.
                        return false;
                    }

                    // if we found one (and only one) installer, return true
                    if (!string.IsNullOrEmpty(installerSubDirectory))
                    {
                        detectedInstallerRootDirectory = installerSubDirectory;
                        return true;
                    }
                }
            }
            catch
            {
            }

            // found nothing
            return false;
        }
        #endregion

        #region Function - Dispose
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not from a finalizer, then
        /// lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Function - Dispose

        #region Function - InitializeComponent

        /// <summary>
        /// Designer-generated setup. Both grid parts are wrapped in BeginInit/EndInit and layout is
        /// suspended so the properties apply together; the view's KeyDown is wired to the Delete
        /// handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridSourceInstallers = new BibGridControl();
            this.viewSourceInstallers = new BibGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridSourceInstallers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSourceInstallers)).BeginInit();
            this.SuspendLayout();
            //
            // gridSourceInstallers
            //
            this.gridSourceInstallers.Dock = DockStyle.Fill;
            this.gridSourceInstallers.Location = new Point(0, 0);
            this.gridSourceInstallers.MainView = this.viewSourceInstallers;
            this.gridSourceInstallers.Name = "gridSourceInstallers";
            this.gridSourceInstallers.Size = new Size(1096, 623);
            this.gridSourceInstallers.TabIndex = 1;
            this.gridSourceInstallers.ViewCollection.AddRange(new BaseView[] { this.viewSourceInstallers });
            //
            // viewSourceInstallers
            //
            this.viewSourceInstallers.GridControl = this.gridSourceInstallers;
            this.viewSourceInstallers.Name = "viewSourceInstallers";
            this.viewSourceInstallers.KeyDown += new KeyEventHandler(this.ViewSourceInstallers_KeyDown);
            //
            // EmbMainSourceInstallerView
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridSourceInstallers);
            this.Name = "EmbMainSourceInstallerView";
            this.Size = new Size(1096, 623);
            ((System.ComponentModel.ISupportInitialize)(this.gridSourceInstallers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSourceInstallers)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Function - InitializeComponent
    }
}
