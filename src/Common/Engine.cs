using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using TELRAVIK.Wia.Toolbox;
using TELRAVIK.Wia.CommonCode;


namespace TELRAVIK.Bib.Common
{
    /// <summary>
    /// The Engine class provides static methods for BIB services and static properties holding
    /// global program state data.
    /// </summary>
    public static class Engine
    {
        #region Fields

        // The engine has a lot of programmatic state associated with the program, including
        // the objects below.  This state needs to be saved in between sessions, and
        // this class includes the code to save this state.

        private static readonly SourceInstallerCollection sourceInstallerCollection = new SourceInstallerCollection();
        private static readonly BatchInstallerSpecificationCollection batchInstallerSpecificationCollection = new BatchInstallerSpecificationCollection();

        private static readonly string DataDirectoryFullPath =
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\National Instruments\BIB\";

        // Configuration files.
        private static readonly string PreferencesFileFullPath = DataDirectoryFullPath + PreferencesFileName;
        private static readonly string SourceInstallerLibraryFileFullPath = DataDirectoryFullPath + SourceInstallerLibraryFileName;
        private static readonly string BatchInstallerSpecificationsFileFullPath = DataDirectoryFullPath + BatchInstallerSpecificationsFileName;

        // Directories
        private static readonly string DefaultSourceInstallerLibraryDirectoryFullPath = DataDirectoryFullPath + @"Library\";
        private static readonly string DefaultBuildLogDirectoryFullPath = DataDirectoryFullPath + @"Logs\";

        private const string BackupFileExtension = ".backup";

        // The file prefix used to build unique temporary files in the same location as destinationFile.
        private const string PreferencesFileAtomicFileCopyUniqueFileNamePrefix = "Prf";
        private const string SourceInstallerLibraryFileAtomicFileCopyUniqueFileNamePrefix = "Sil";
        private const string BatchInstallerSpecificationsFileAtomicFileCopyUniqueFileNamePrefix = "Bis";

        // The file names of the persisted configuration files.
        private const string PreferencesFileName = "Preferences.xml";
        private const string SourceInstallerLibraryFileName = "SourceInstallerLibrary.xml";
        private const string BatchInstallerSpecificationsFileName = "BatchInstallerSpecifications.xml";

        // These are variables incremented/decremented via Interlocked functions. The functions
        // ensure they're accessed atomically.
        private static int sourceInstallerLibraryDataBatchUpdateReferenceCount = 0;
        private static int batchInstallerSpecificationsDataBatchUpdateReferenceCount = 0;
        private static int preferencesDataBatchUpdateReferenceCount = 0;

        // Atomic write and recovery helpers for each configuration file.
        private static readonly TELRAVIK.Wia.Toolbox.MetaAtomicFileOperations.MetaAtomicFileWriteAndRecover preferencesAtomicFileWriteAndRecover =
            new TELRAVIK.Wia.Toolbox.MetaAtomicFileOperations.MetaAtomicFileWriteAndRecover(PreferencesFileFullPath, PreferencesFileAtomicFileCopyUniqueFileNamePrefix);
        private static readonly TELRAVIK.Wia.Toolbox.MetaAtomicFileOperations.MetaAtomicFileWriteAndRecover sourceInstallerLibraryAtomicFileWriteAndRecover =
            new TELRAVIK.Wia.Toolbox.MetaAtomicFileOperations.MetaAtomicFileWriteAndRecover(SourceInstallerLibraryFileFullPath, SourceInstallerLibraryFileAtomicFileCopyUniqueFileNamePrefix);
        private static readonly TELRAVIK.Wia.Toolbox.MetaAtomicFileOperations.MetaAtomicFileWriteAndRecover batchInstallerSpecificationsAtomicFileWriteAndRecover =
            new TELRAVIK.Wia.Toolbox.MetaAtomicFileOperations.MetaAtomicFileWriteAndRecover(BatchInstallerSpecificationsFileFullPath, BatchInstallerSpecificationsFileAtomicFileCopyUniqueFileNamePrefix);

        // Used to prevent more than one instance of the BIB being run at a time
        private static System.Threading.Mutex bibMutex;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the SourceInstallerCollection object that is loaded from and saved to disk in XML format.
        ///
        /// Calling member functions on the collection object will automatically write the changes to disk.
        ///
        /// Do NOT create instances of SourceInstallerCollection -- ALWAYS USE THIS PROPERTY to access the
        /// relevant data.
        /// </summary>
        public static SourceInstallerCollection SourceInstallerLibraryCollection
        {
            get { return sourceInstallerCollection; }
        }

        /// <summary>
        /// Gets the BatchInstallerSpecificationCollection object that is loaded from and saved to disk in XML format.
        ///
        /// Calling member functions on the collection object will automatically write the changes to disk.
        ///
        /// Do NOT create instances of BatchInstallerSpecificationCollection -- ALWAYS USE THIS PROPERTY to access the
        /// relevant data.
        /// </summary>
        public static BatchInstallerSpecificationCollection BatchInstallerSpecificationCollection
        {
            get { return batchInstallerSpecificationCollection; }
        }

        /// <summary>
        /// Gets the Preferences object that is loaded from and saved to disk in XML format.
        /// Calling member functions on the preferences object will automatically write the changes to disk.
        /// </summary>
        public static Preferences Preferences
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the fully qualified path to the installed NI-EULA depot.
        /// </summary>
        public static string EulaDepotInstalledPath
        {
            get
            {
                // Any registry failure, or a missing key or value, returns an empty string rather
                // than throwing.
                string eulaDepotPath = string.Empty;

                try
                {
                    // As the registry key is read/write accessible by administrators only, it may not exist or contain a value on all machines.
                    eulaDepotPath = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\National Instruments\Common\Installer\MDF\EULAs", "LegalDir", string.Empty) ?? string.Empty;
                }
                catch (Exception)
                {
                    // We catch all exceptions since the reader is scoped to this assignment only, and no state was modified upon failure anyway.
                }

                return eulaDepotPath;
            }
        }

        /// <summary>
        /// Gets full path of the MetaSuiteBuilder executable.
        /// </summary>
        public static string MetaSuiteBuilderFullPath
        {
            get
            {
                // MetaSuiteBuilder.exe is expected in the application's startup directory.
                return Path.Combine(System.Windows.Forms.Application.StartupPath, "MetaSuiteBuilder.exe");
            }
        }

        #endregion Properties

        #region Enums

        /// <summary>
        /// Holds the result of adding a source installer to the library.
        /// The failed installer name is only returned for results other than Success.
        /// </summary>
        public class AddResultInfo
        {
            /// <summary>
            /// Defines possible results of adding a source installer to the library.
            /// </summary>
            public enum AddResult
            {
                #region Values

                /// <summary>
                /// This occurs when adding the source installer but the volume is incorrect.
                /// </summary>
                WrongVolumeInserted = -8,

                /// <summary>
                /// This tells us that a secondary volume needs to be copied to the library.
                /// Note that secondary volume copying will have already begun at this point.
                /// </summary>
                SecondaryVolumePromptRequired = -7,

                /// <summary>
                /// This occurs when the source installer in question requires a higher version of the BIB.
                /// </summary>
                RequiresHigherVersionOfMetaSuiteBuilder = -6,

                /// <summary>
                /// This occurs when attempting to copy the installer files to the library. This can be caused by
                /// compressed distributions, lack of disk space, read/write errors, etc.
                /// </summary>
                CopyError = -5,

                /// <summary>
                /// This occurs when we encounter an unsupported NI installer.
                /// </summary>
                UnsupportedNIInstaller = -4,

                /// <summary>
                /// This occurs when we can't even read the installer.  Either
                /// it's not an NI installer, or it's corrupted in some fashion.
                /// </summary>
                NonNIInstallerORReadError = -3,

                /// <summary>
                /// This occurs when a secondary volume is added before the first volume of the distribution.
                /// </summary>
                AddingSecondaryVolumeFirst = -2,

                /// <summary>
                /// This occurs when we find a distribution that has auto-incremented its build
                /// numbers, and has essentially already been added to the source library.
                /// </summary>
                Duplicate = -1,

                /// <summary>
                /// This occurs when everything goes smoothly.
                /// </summary>
                Success = 0
                #endregion Values
            }

            private string failedInstallerName;
            private SourceInstaller sourceInstaller;

            /// <summary>
            /// Construct a result, without a string or an InstallerWrapper.
            /// </summary>
            public AddResultInfo(AddResult result)
                : this(result, null, null)
            {
            }

            /// <summary>
            /// Construct a result, the installer name string.
            /// </summary>
            public AddResultInfo(AddResult result, LanguageTextPair failedInstallerName, SourceInstaller sourceInstaller)
            {
                this.Result = result;
                // A null name is stored as an empty string.
                this.FailedInstallerName = failedInstallerName == null ? string.Empty : failedInstallerName.Text;
                this.sourceInstaller = sourceInstaller;
            }

            /// <summary>
            /// A parameterless contructor. Everything's defaulted to nothing.
            /// </summary>
            private AddResultInfo()
            {
            }

            /// <summary>
            /// Get's an Success AddResultInfo structure.
            /// </summary>
            public static AddResultInfo SuccessResult
            {
                get { return new AddResultInfo(AddResult.Success); }
            }

            /// <summary>
            /// The result enum value.
            /// </summary>
            public AddResult Result { get; set; }

            /// <summary>
            /// The name of the failure cause.
            /// </summary>
            public string FailedInstallerName
            {
                get
                {
                    // A successful result never reports a failed name, whatever was stored.
                    if (!this.IsSuccess)
                    {
                        return this.failedInstallerName;
                    }

                    return string.Empty;
                }

                set
                {
                    // Prevent nulls.
                    this.failedInstallerName = value ?? string.Empty;
                }
            }

            /// <summary>
            /// A property which tells us if this structure represents a success or not.
            /// </summary>
            public bool IsSuccess
            {
                get { return this.Result == Engine.AddResultInfo.AddResult.Success; }
            }

            /// <summary>
            /// Gets or sets the SourceInstaller in question.
            /// </summary>
            public SourceInstaller SourceInstaller
            {
                get
                {
                    return this.sourceInstaller;
                }

                set
                {
                    // The setter rejects null by assertion only; the constructors can still store
                    // null.
                    Assert.AssertNotNull(value);
                    this.sourceInstaller = value;
                }
            }
        }

        /// <summary>
        /// Defines different configuration files that support batch updating.
        /// </summary>
        public enum ConfigurationDataType
        {
            /// <summary>
            /// This indicates the the BatchInstallerSpecificationCollection should be batch updated.
            /// </summary>
            BatchInstallerSpecifications,

            /// <summary>
            /// This indicates that the SourceInstallerCollection within SourceInstallerLibraryCollection
            /// should be batch updated.
            /// </summary>
            SourceInstallerLibrary,

            /// <summary>
            /// This indicates the the Preferences file should be batch updated.
            /// </summary>
            Preferences
        }

        #endregion Enums

        #region Methods

        /// <summary>
        /// Loads configuration data from disk on first-time initialization.
        /// </summary>
        public static bool LoadEngine()
        {
            var createdNew = false;
            // The named mutex is held for the life of the process; createdNew is false when
            // another copy already owns the name.
            bibMutex = new System.Threading.Mutex(true, "NATIONAL_INSTRUMENTS_BATCH_INSTALLER_BUILDER_MUTEX_NAME", out createdNew);

            // Returning false tells the caller to stop startup; none of the data below is loaded.
            if (!createdNew)
            {
                // An instance of BIB is alread running, so show a message box and exit.
                TELRAVIK.Bib.Common.BibMessageBox.Show(null, Program.BibStringLocalizer.GetString("Global.ErrorBIBAlreadyRunning"), Program.BibStringLocalizer.GetString("Global.ErrorBIBAlreadyRunningTitle"), BibMessageBox.Buttons.Ok, BibMessageBox.Icon.Error, BibMessageBox.DefaultButton.Ok, null, true);
                return false;
            }

            // Set when an existing configuration file could not be loaded.
            var corruptXmlFileFound = false;

            // Set when the batch installer specifications file was loaded and should also be backed up.
            var shouldBackupSpecificationsFile = false;

            // Load preferences.
            try
            {
                // Loading goes through the atomic write-and-recover helper, so it can use a
                // recovered copy after an interrupted write.
                Engine.Preferences = MetaXmlConfigurationFile.ConstructObjectFromDataContractSerializedXml<Preferences>(preferencesAtomicFileWriteAndRecover);
            }
            catch
            {
                // If there was a preferences file, but the file was corrupt, signal we should backup everything.
                if (File.Exists(PreferencesFileFullPath))
                {
                    corruptXmlFileFound = true;
                }

                Engine.Preferences = new Preferences(DefaultSourceInstallerLibraryDirectoryFullPath, DefaultBuildLogDirectoryFullPath, Preferences.DefaultBuildLanguage);
            } // End try.

            // Now try to load the source installer library, then the batch installer specifications.
            try
            {
                // The library loads before the specifications, which sit in the nested try, so a
                // corrupt library also leaves the specifications unloaded and empty.
                var tempSourceInstallerList = MetaXmlConfigurationFile.ConstructObjectFromDataContractSerializedXml<SourceInstallerCollection>(sourceInstallerLibraryAtomicFileWriteAndRecover);
                // Items are copied into the existing static collection rather than replacing it,
                // because the property hands out that single instance.
                Engine.SourceInstallerLibraryCollection.AddMultiple(tempSourceInstallerList);

                // Now proceed to check for the batchSpecificationsData file.
                try
                {
                    var tempBatchSpecList = MetaXmlConfigurationFile.ConstructObjectFromDataContractSerializedXml<BatchInstallerSpecificationCollection>(batchInstallerSpecificationsAtomicFileWriteAndRecover);
                    Engine.BatchInstallerSpecificationCollection.AddMultiple(tempBatchSpecList);

                    // Success - so we can indicate the BatchInstallerSpecification.xml file should also be backed up.
                    shouldBackupSpecificationsFile = true;
                }
                catch
                {
                    if (File.Exists(BatchInstallerSpecificationsFileFullPath))
                    {
                        corruptXmlFileFound = true;
                    }
                }

                // At this point, okay, either we had a bad file, or we didn't have a file. Therefore, just keep the collection empty.
            }
            catch
            {
                if (File.Exists(SourceInstallerLibraryFileFullPath))
                {
                    corruptXmlFileFound = true;
                }
            }

            // Backups are skipped when any file was corrupt, so a bad file never overwrites the
            // last good .backup copy.
            if (corruptXmlFileFound)
            {
                BibMessageBox.Show(
                    null,
                    Program.BibStringLocalizer.GetString("Global.ErrorCorruptConfigurationFile"),
                    Program.BibStringLocalizer.GetString("Global.ErrorCorruptConfigurationFileTitle"),
                    BibMessageBox.Buttons.Ok,
                    BibMessageBox.Icon.Error,
                    BibMessageBox.DefaultButton.Ok,
                    null,
                    true);
            }
            else
            {
                // Make a backup iff no errors have occurred.
                BackupEngineDataFiles(shouldBackupSpecificationsFile);
            } // End if.

            // Make sure the data, library and log directories exist.
            try
            {
                // The library and log directories come from preferences, so they are created only
                // after preferences are loaded or defaulted.
                Directory.CreateDirectory(DataDirectoryFullPath);
                Directory.CreateDirectory(Engine.Preferences.SourceInstallerLibraryDirectory);
                Directory.CreateDirectory(Engine.Preferences.BuildLogDirectory);
            }
            catch
            {
                DisplayErrorWritingConfigurationFile();
            }

            // We're done loading up data.  Subscribe to PropertyChanged and ListChanged events.
            SourceInstallerLibraryCollection.ListChanged += SourceInstallerLibraryDataChanged;
            BatchInstallerSpecificationCollection.ListChanged += BatchInstallerSpecificationsDataChanged;
            Preferences.PropertyChanged += Preferences_PropertyChanged;

            return true;
        } // End LoadEngine.

        /// <summary>
        /// Stops all processes that are required by the engine.
        /// </summary>
        public static void UnloadEngine()
        {
            // Releases BIB mutex.
            bibMutex.ReleaseMutex();

            // Ensures that all devices are set back to their original AutoPlay settings.
            AutoPlaySuppression.ReleaseAutoPlay();
        }

        /// <summary>
        /// Call this to indicate that multiple changes need to be made to the underlying
        /// data file, but that the underlying file shouldn't be written to until multiple
        /// changes are made.
        ///
        /// This function can optionally be called on any thread - likely from a background thread.
        /// </summary>
        public static void BeginBatchUpdate(ConfigurationDataType configurationDataType)
        {
            Assert.AssertAssumedEnumValueCount(typeof(ConfigurationDataType), 3);

            switch (configurationDataType)
            {
                case ConfigurationDataType.SourceInstallerLibrary:
                    // While this count is above zero, the change handlers skip writing the file.
                    Interlocked.Increment(ref sourceInstallerLibraryDataBatchUpdateReferenceCount);
                    break;

                case ConfigurationDataType.BatchInstallerSpecifications:
                    Interlocked.Increment(ref batchInstallerSpecificationsDataBatchUpdateReferenceCount);
                    break;

                case ConfigurationDataType.Preferences:
                    Interlocked.Increment(ref preferencesDataBatchUpdateReferenceCount);
                    break;

                default:
                    Assert.AssertMessage("Unknown ConfigurationDataType found.");
                    break;  // Just in case we do not assert.
            }
        }

        /// <summary>
        /// Call this function when all multiple changes to the underlying data file are complete.
        /// If there are changes, the file will be written out.
        ///
        /// This function can optionally be called on any thread - likely from a background thread.
        /// </summary>
        public static void EndBatchUpdate(ConfigurationDataType configurationDataType)
        {
            Assert.AssertAssumedEnumValueCount(typeof(ConfigurationDataType), 3);

            switch (configurationDataType)
            {
                case ConfigurationDataType.SourceInstallerLibrary:
                    // The file is written after every decrement, but the write helper skips while
                    // the count is still above zero, so nested batches write only when the
                    // outermost one ends. Begin and End calls must pair, or the count stays above
                    // zero and writes stop, or drops below zero and the zero test fails.
                    Interlocked.Decrement(ref sourceInstallerLibraryDataBatchUpdateReferenceCount);
                    WriteSourceInstallerLibraryConfigurationFile();
                    break;

                case ConfigurationDataType.BatchInstallerSpecifications:
                    Interlocked.Decrement(ref batchInstallerSpecificationsDataBatchUpdateReferenceCount);
                    WriteBatchInstallerSpecificationsConfigurationFile();
                    break;

                case ConfigurationDataType.Preferences:
                    Interlocked.Decrement(ref preferencesDataBatchUpdateReferenceCount);
                    WritePreferencesConfigurationFile();
                    break;

                default:
                    Assert.AssertMessage("Unknown ConfigurationDataType found.");
                    break;  // Just in case we do not assert.
            }
        }

        /// <summary>
        /// Adds a source installer to the library.  The caller must pass the root directory (i.e., "E:" or "c:\windows\")
        /// and a flag indicating the source type (indicating whether this is an installer copied to the library
        /// or a shortcut to a CD/DVD drive.
        /// </summary>
        /// <param name="sourceInstallerRootDirectory">The full path to the root directory of the distribution.</param>
        /// <param name="source">Determines whether this is an on-disk installer, a CD/DVD drive, an unmodified NI web installer, or a Package Builder modified web installer.</param>
        /// <param name="synchronizationContext">SynchronizationContext you can use for this function to safely access the synchronized SourceInstallerLibraryCollection.</param>
        /// <param name="installerName">Optional name to use instead of the name extracted from the distribution.</param>
        /// <returns>A structure of type AddResultInfo is returned with any failure or success information.</returns>
        public static AddResultInfo AddSourceInstallerToLibrary(string sourceInstallerRootDirectory, SourceInstaller.InstallerSource source, SynchronizationContext synchronizationContext, LanguageTextPair installerName = null)
        {
            Assert.AssertAssumedEnumValueCount(typeof(SourceInstaller.InstallerSource), 3);
            var result = new AddResultInfo(AddResultInfo.AddResult.Success, installerName, null);
            SourceInstaller sourceInstaller;

            try
            {
                sourceInstaller = new SourceInstaller(sourceInstallerRootDirectory, source, installerName);
            }
            catch (ArgumentException)
            {
                result.Result = AddResultInfo.AddResult.NonNIInstallerORReadError;
                return result;
            }
            catch (SourceInstaller.SourceInstallerException ex)
            {
                Assert.AssertAssumedEnumValueCount(typeof(SourceInstaller.SourceInstallerException.IssueType), 3);

                // Each constructor issue maps one-to-one onto an AddResult; an unknown issue falls
                // back to NonNIInstallerORReadError after asserting.
                switch (ex.Issue)
                {
                    case SourceInstaller.SourceInstallerException.IssueType.UnsupportedNIInstaller:
                        result.Result = AddResultInfo.AddResult.UnsupportedNIInstaller;
                        break;

                    case SourceInstaller.SourceInstallerException.IssueType.AddingSecondaryVolumeFirst:
                        result.Result = AddResultInfo.AddResult.AddingSecondaryVolumeFirst;
                        break;

                    case SourceInstaller.SourceInstallerException.IssueType.RequiresHigherVersionOfMetaSuiteBuilder:
                        result.Result = AddResultInfo.AddResult.RequiresHigherVersionOfMetaSuiteBuilder;
                        break;

                    default:
                        Assert.AssertMessage("Unknown IssueType enum found.");
                        result.Result = AddResultInfo.AddResult.NonNIInstallerORReadError;
                        break;
                }

                return result;
            }

            // With no caller-supplied name, the extracted display name is reported for every
            // outcome below, including success, although FailedInstallerName reads as empty while
            // the result is Success.
            if (installerName == null)
            {
                result.FailedInstallerName = sourceInstaller.InstallerDisplayName.Text;
            }

            // The duplicate check runs before any copy so an installer already in the library
            // costs no disk work.
            if (SourceInstallerLibraryCollection.Contains(sourceInstaller))
            {
                result.Result = AddResultInfo.AddResult.Duplicate;
                return result;
            }

            // Only installers copied to disk are duplicated into the library; other sources keep
            // pointing at their drive.
            if (source == SourceInstaller.InstallerSource.Copy)
            {
                // Now copy the installer to disk.
                if (!CopyInstallerToDisk(sourceInstaller))
                {
                    result.Result = AddResultInfo.AddResult.CopyError;
                    return result;
                }
            }

            // A multi-volume installer is not added yet. The caller receives it in the result and
            // feeds it back volume by volume through AddSecondaryVolumeToLibrary.
            if (sourceInstaller.IsMultipleVolume)
            {
                result.Result = AddResultInfo.AddResult.SecondaryVolumePromptRequired;
                result.SourceInstaller = sourceInstaller;
                return result;
            }
            else if (result.IsSuccess)
            {
                // Add runs through the synchronization context so the collection, and the
                // ListChanged write it triggers, are touched on the context's thread while this
                // method may run on a background thread.
                SynchronizationUtils.SafeCall(
                    synchronizationContext,
                    true,
                    delegate
                {
                    result.Result = SourceInstallerLibraryCollection.Add(sourceInstaller) ?
                                (AddResultInfo.AddResult.Success) :
                                (AddResultInfo.AddResult.Duplicate);
                });

                Assert.AssertTrue(result.Result != AddResultInfo.AddResult.Duplicate, "The installer should not already be in the library because we checked for duplicates above.");
            }

            return result;
        }

        /// <summary>
        /// Adds a secondary volume to the library.  The first volume or previous secondary volume must have already been added with matching rootDirectoryOfSecondaryVolume.
        /// The caller must pass the root directory (i.e., "E:" or "c:\windows\").
        /// </summary>
        /// <param name="rootDirectoryOfSecondaryVolume">The full path to the root directory of the distribution</param>
        /// <param name="sourceInstaller">The source installer to be appended from.</param>
        /// <param name="volumeToAdd">The volume number to add.</param>
        /// <param name="synchronizationContext">SynchronizationContext you can use for this function to safely access the synchronized SourceInstallerLibraryCollection.</param>
        /// <returns>A structure of type AddResultInfo is returned with any failure or success information.</returns>
        public static AddResultInfo AddSecondaryVolumeToLibrary(string rootDirectoryOfSecondaryVolume, SourceInstaller sourceInstaller, int volumeToAdd, SynchronizationContext synchronizationContext)
        {
            // The result is built with the installer's display name so any failure returned below
            // already names the distribution.
            var result = new AddResultInfo(AddResultInfo.AddResult.Success, sourceInstaller.InstallerDisplayName, sourceInstaller);

            // The guard tests null before reading NumberOfVolumes, so a null installer returns
            // NonNIInstallerORReadError here instead of throwing; volumes are numbered from 1, and
            // volume 1 goes through AddSourceInstallerToLibrary.
            if (sourceInstaller == null || volumeToAdd < 2 || volumeToAdd > sourceInstaller.NumberOfVolumes)
            {
                Assert.AssertNotNull(sourceInstaller, "Developer error");
                Assert.AssertTrue(volumeToAdd > 1, "This function shouldn't be called for the first volume of a distribution");
                Assert.AssertTrue(volumeToAdd <= sourceInstaller.NumberOfVolumes, "This function shouldn't be called for a volume number greater than the number of volumes in the distribution.");

                result.Result = AddResultInfo.AddResult.NonNIInstallerORReadError;
                return result;
            }

            // See if the volume they have typed in is the correct one for this distribution.
            if (!sourceInstaller.IsExpectedVolumeOfDistribution(rootDirectoryOfSecondaryVolume, volumeToAdd))
            {
                result.Result = AddResultInfo.AddResult.WrongVolumeInserted;
                return result;
            }

            // The volume's path is recorded before the copy, because CopyInstallerToDisk reads the
            // source path for a secondary volume from this dictionary and then overwrites the
            // entry with the library path.
            sourceInstaller.SecondaryVolumesRootDirectoriesFullPath[volumeToAdd] = rootDirectoryOfSecondaryVolume;

            // If the source type is on-disk, copy the driver files to the new library location.
            if (sourceInstaller.Source == SourceInstaller.InstallerSource.Copy)
            {
                // Now copy the installer to disk.
                if (!CopyInstallerToDisk(sourceInstaller, volumeToAdd))
                {
                    result.Result = AddResultInfo.AddResult.CopyError;
                    return result;
                }
            }

            // Ok, we didn't have an error, but, we still didn't get the last one.
            if ((sourceInstaller.SecondaryVolumesRootDirectoriesFullPath.Count + 1) < sourceInstaller.NumberOfVolumes)
            {
                // Request another volume.
                result.Result = AddResultInfo.AddResult.SecondaryVolumePromptRequired;
                return result;
            }
            else if (result.IsSuccess)
            {
                // Once the prompt loop ends, the dictionary holds exactly the volumes after the
                // first, so the count plus one equals the total.
                Assert.AssertTrue(sourceInstaller.NumberOfVolumes == sourceInstaller.SecondaryVolumesRootDirectoriesFullPath.Count + 1);

                // The installer is added to the library only after every volume is present, so a
                // partly added distribution never raises ListChanged or gets written to the
                // library file.
                SynchronizationUtils.SafeCall(
                    synchronizationContext,
                    true,
                    delegate
                {
                    result.Result = Engine.SourceInstallerLibraryCollection.Add(sourceInstaller) ?
                                    Engine.AddResultInfo.AddResult.Success :
                                    Engine.AddResultInfo.AddResult.Duplicate;
                });

                Assert.AssertTrue(result.Result != AddResultInfo.AddResult.Duplicate, "The installer should not already be in the library because we checked for duplicates above.");
            }

            return result;
        }

        /// <summary>
        /// Deletes a source installer from the hard drive.
        /// If it's an on-disk installer, the installer library directory on the hard drive is deleted.
        /// If it's not an on-disk installer, nothing is deleted.
        /// </summary>
        /// <param name="sourceInstaller">The actual SourceInstaller being deleted.</param>
        /// <returns>True on success else false.</returns>
        public static bool DeleteInstallerFromDisk(SourceInstaller sourceInstaller)
        {
            if (sourceInstaller == null)
            {
                Assert.AssertNotNull(sourceInstaller);
                return true;
            }

            // Multiple and single volume installer distributions are, by definition, an on-disk installer.
            Assert.AssertAssumedEnumValueCount(typeof(SourceInstaller.InstallerSource), 3);

            if (sourceInstaller.Source != SourceInstaller.InstallerSource.Copy)
            {
                Assert.AssertMessage("DeleteInstallerFromDisk should not be called on a shortcut or Update Service downloaded installer");
                return true;
            }

            try
            {
                string pathToDelete = sourceInstaller.RootDirectoryFullPath;

                if (sourceInstaller.IsMultipleVolume)
                {
                    // A multi-volume installer's root is a VolN folder inside its unique
                    // directory, so the parent is deleted to remove every volume at once.
                    pathToDelete = Path.GetDirectoryName(pathToDelete.RemoveTrailingDirectorySeparatorCharIfPresent());

                    // If that parent resolves to the library directory itself, deletion is refused
                    // so the whole library is not removed.
                    if (string.Equals(pathToDelete, Preferences.SourceInstallerLibraryDirectory.RemoveTrailingDirectorySeparatorCharIfPresent(), StringComparison.OrdinalIgnoreCase))
                    {
                        // We (probably) don't want to delete the entire source library.  There's some kind of bug!
                        Assert.AssertMessage("Developer error. Why are we trying to delete the entire source library?");
                        return false;
                    }
                }

                return MetaToolbox.DirectoryDeleteRecursive(pathToDelete);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes a list of source installers from the library of source installers.
        /// </summary>
        /// <param name="listOfSourceInstallersToDelete">A collection containing source installers to be deleted from the library and the file system.</param>
        /// <param name="synchronizationContext">SynchronizationContext you can use for this function to safely access the synchronized SourceInstallerLibraryCollection.</param>
        /// <returns>Success or not.</returns>
        public static bool DeleteSourceInstallersFromLibrary(Collection<SourceInstaller> listOfSourceInstallersToDelete, SynchronizationContext synchronizationContext)
        {
            bool errorOccurredDeletingFiles = false;

            // Batching keeps each Remove below from rewriting the library file; one write happens
            // at EndBatchUpdate.
            BeginBatchUpdate(ConfigurationDataType.SourceInstallerLibrary);

            foreach (SourceInstaller sourceInstaller in listOfSourceInstallersToDelete)
            {
                // A per-iteration copy is captured by the delegate so each call removes its own
                // installer.
                SourceInstaller toDelete = sourceInstaller;
                SynchronizationUtils.SafeCall(
                    synchronizationContext,
                    true,
                    delegate
                {
                    // Removal happens even when the later disk delete fails, so the library entry
                    // is gone either way and only the return value reports the failure.
                    Engine.SourceInstallerLibraryCollection.Remove(toDelete);
                });

                // Delete the source installer's directory from disk only if that's the way the installer was added.
                if (sourceInstaller.Source == SourceInstaller.InstallerSource.Copy)
                {
                    if (!Engine.DeleteInstallerFromDisk(sourceInstaller))
                    {
                        errorOccurredDeletingFiles = true;
                    }
                } // End if on hard drive.
            }

            Engine.EndBatchUpdate(ConfigurationDataType.SourceInstallerLibrary);

            return !errorOccurredDeletingFiles;
        }

        /// <summary>
        /// Checks if a directory is a valid build directory. The directory is NOT valid if it:
        /// * is the source installer library directory.
        /// * is a sub-directory of the Source Installer Library directory.
        /// * is a source installer directory.
        /// </summary>
        /// <param name="buildOutputDirectory">A directory selected by the user for outputting built installers.</param>
        /// <returns>Whether the directory is valid or not.</returns>
        public static bool IsBuildOutputDirectoryValid(string buildOutputDirectory)
        {
            // A trailing separator is added so that the directory equal to an installer root also
            // matches the prefix test.
            string buildInstallerDirectory = buildOutputDirectory.AppendDirectorySeparatorCharIfNotPresent();

            if (buildInstallerDirectory.StartsWith(Preferences.SourceInstallerLibraryDirectory, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            foreach (var sourceInstaller in Engine.SourceInstallerLibraryCollection)
            {
                if (buildInstallerDirectory.StartsWith(sourceInstaller.RootDirectoryFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Suppress autoplay (if any) for all removable drives. BIB will block in UnloadEngine to ensure AutoPlay is set back to original settings.
        /// </summary>
        public static void BeginAutoPlaySuppression()
        {
            AutoPlaySuppression.SuppressAutoPlay();
        } // End BeginAutoPlaySuppression.

        /// <summary>
        /// Release the suppression of Autorun (if any).
        /// </summary>
        public static void EndAutoPlaySuppression()
        {
            AutoPlaySuppression.UnsuppressAutoPlay();
        } // End EndAutoPlaySuppression.

        /// <summary>
        /// Writes all of Source Installer Collection data.
        /// </summary>
        private static void SourceInstallerLibraryDataChanged(object sender, ListChangedEventArgs e)
        {
            Engine.WriteSourceInstallerLibraryConfigurationFile();
        }

        /// <summary>
        /// Writes all of batch specifications data.
        /// </summary>
        private static void BatchInstallerSpecificationsDataChanged(object sender, ListChangedEventArgs e)
        {
            Engine.WriteBatchInstallerSpecificationsConfigurationFile();
        }

        /// <summary>
        /// Writes all of preferences data.
        /// </summary>
        private static void Preferences_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Engine.WritePreferencesConfigurationFile();
        }

        /// <summary>
        /// Writes a specified volume number (default = 1) of a distribution to library directory.
        /// </summary>
        /// <param name="sourceInstaller">A SourceInstaller object that refers to the distribution to be uniquely copied to disk and change its refence to point to it.</param>
        /// <param name="volumeToCopy">The volume to copy.</param>
        /// <returns>True on success else false.</returns>
        private static bool CopyInstallerToDisk(SourceInstaller sourceInstaller, int volumeToCopy = 1)
        {
            Assert.AssertTrue(volumeToCopy > 0);
            Assert.AssertTrue(sourceInstaller.IsMultipleVolume || volumeToCopy == 1, "This is not a multi-volume distribution and you have asked to copy a secondary volume.");

            // A non-copied source returns true, so callers treat the call as having done nothing
            // and failed nothing.
            if (sourceInstaller.Source != SourceInstaller.InstallerSource.Copy)
            {
                Assert.AssertMessage("Why are you copying a shortcut's files to the library?");
                return true; // no error.
            }

            if (sourceInstaller == null)
            {
                Assert.AssertNotNull(sourceInstaller);
                return false;
            }

            try
            {
                // Volume 1 gets a fresh unique directory under the library. Later volumes reuse
                // the parent of volume 1's VolN folder, so all volumes share one directory.
                string newFilesRootDirectoryFullPath = Engine.Preferences.SourceInstallerLibraryDirectory;

                // Base off of the first volume's root path.
                if (volumeToCopy == 1)
                {
                    newFilesRootDirectoryFullPath = newFilesRootDirectoryFullPath.CreateUniqueDirectory();
                }

                // A multi-volume distribution gets one folder per volume.
                if (sourceInstaller.IsMultipleVolume)
                {
                    // Assign new root.
                    string directoryToCreateNewFolderIn = volumeToCopy == 1 ?
                                                            (newFilesRootDirectoryFullPath) :
                                                            (Path.GetDirectoryName(sourceInstaller.RootDirectoryFullPath.RemoveTrailingDirectorySeparatorCharIfPresent()));

                    // Folders are named VolN by volume number, for example Vol1 and Vol2 under the
                    // same unique directory.
                    newFilesRootDirectoryFullPath = Path.Combine(directoryToCreateNewFolderIn, string.Format(CultureInfo.InvariantCulture, "Vol{0}", volumeToCopy));
                    Directory.CreateDirectory(newFilesRootDirectoryFullPath);
                }

                // The log of the copy operation is written to the temp directory.
                var logFileLocationFullPath = Path.Combine(System.IO.Path.GetTempPath(), @"NI_BATCH_UNDEDUPE_LOG.txt");

                // Set to whichever root directory contains current volume # to be copied. Copy using diff dest.
                int copyDistributionVolumeReturnValue = MetaToolboxUnmanaged.CopyDistributionVolume(volumeToCopy == 1 ? sourceInstaller.RootDirectoryFullPath : sourceInstaller.SecondaryVolumesRootDirectoriesFullPath[volumeToCopy], newFilesRootDirectoryFullPath, logFileLocationFullPath);
                // Any nonzero return from the native copy counts as failure, and the installer's
                // paths are left pointing at the source.
                if (copyDistributionVolumeReturnValue != 0)
                {
                    return false;
                }

                // Update the installer's paths after the copy operation succeeds.
                if (volumeToCopy == 1)
                {
                    sourceInstaller.RootDirectoryFullPath = newFilesRootDirectoryFullPath;
                }
                else
                {
                    sourceInstaller.SecondaryVolumesRootDirectoriesFullPath[volumeToCopy] = newFilesRootDirectoryFullPath;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the preferences config data if not in a batch operation.
        /// </summary>
        private static void WritePreferencesConfigurationFile()
        {
            // If inside of a batch operation, return because we won't write it out yet, however this is still considered no error.
            // A call to EndBatchUpdate will write it if it has been modified.
            if (preferencesDataBatchUpdateReferenceCount == 0)
            {
                if (!MetaXmlConfigurationFile.AtomicWriteToDataContractSerializedXml(Preferences, preferencesAtomicFileWriteAndRecover))
                {
                    DisplayErrorWritingConfigurationFile();
                } // End if error.
            } // End if in batch operation (or not).
        }

        /// <summary>
        /// Write the source installer library config data if not in a batch operation.
        /// </summary>
        private static void WriteSourceInstallerLibraryConfigurationFile()
        {
            // If inside of a batch operation, return because we won't write it out yet, however this is still considered no error.
            // A call to EndBatchUpdate will write it if it has been modified.
            if (sourceInstallerLibraryDataBatchUpdateReferenceCount == 0)
            {
                if (!MetaXmlConfigurationFile.AtomicWriteToDataContractSerializedXml(SourceInstallerLibraryCollection, sourceInstallerLibraryAtomicFileWriteAndRecover))
                {
                    DisplayErrorWritingConfigurationFile();
                } // End if error.
            } // End if in batch operation (or not).
        }

        /// <summary>
        /// Write the batch installer specifications config data if not in a batch operation.
        /// </summary>
        private static void WriteBatchInstallerSpecificationsConfigurationFile()
        {
            // If inside of a batch operation, return because we won't write it out yet, however this is still considered no error.
            // A call to EndBatchUpdate will write it if it has been modified.
            if (batchInstallerSpecificationsDataBatchUpdateReferenceCount == 0)
            {
                if (!MetaXmlConfigurationFile.AtomicWriteToDataContractSerializedXml(BatchInstallerSpecificationCollection, batchInstallerSpecificationsAtomicFileWriteAndRecover))
                {
                    DisplayErrorWritingConfigurationFile();
                } // End if error.
            } // End if in batch operation (or not).
        }

        /// <summary>
        /// Displays a localized message box describing the issue writing the configuration file with a single Ok button, error icon, and title message.
        /// </summary>
        private static void DisplayErrorWritingConfigurationFile()
        {
            BibMessageBox.Show(
                null,
                Program.BibStringLocalizer.GetString("Global.ErrorWritingConfigurationFile"),
                Program.BibStringLocalizer.GetString("Global.ErrorWritingConfigurationFileTitle"),
                BibMessageBox.Buttons.Ok,
                BibMessageBox.Icon.Error,
                BibMessageBox.DefaultButton.Ok,
                null,
                true);
        }

        /// <summary>
        /// Makes a backup of the Preferences.xml, SourceInstallerLibrary.xml, and BatchInstallerSpecifications.xml (iff (shouldBackupSpecificationsFile == true)) configuration files.
        ///
        /// Each backup is written next to its configuration file with the ".backup" extension appended.
        /// </summary>
        /// <param name="shouldBackupSpecificationsFile">Whether to also backup the BatchInstallerSpecifications.xml file.</param>
        private static void BackupEngineDataFiles(bool shouldBackupSpecificationsFile)
        {
            try
            {
                // Variables used to separate file backup atomic temporary operations defined in MetaAtomicFileOperations.
                var bakPreferencesFileAtomicFileCopyUniqueFileNamePrefix = "bak" + Engine.PreferencesFileAtomicFileCopyUniqueFileNamePrefix;
                var bakBatchInstallerSpecificationsFileAtomicFileCopyUniqueFileNamePrefix = "bak" + Engine.BatchInstallerSpecificationsFileAtomicFileCopyUniqueFileNamePrefix;
                var bakSourceInstallerLibraryFileAtomicFileCopyUniqueFileNamePrefix = "bak" + Engine.SourceInstallerLibraryFileAtomicFileCopyUniqueFileNamePrefix;

                // Leftover backup temps from an interrupted earlier run are cleared before new
                // ones are made.
                MetaAtomicFileOperations.CleanupAtomicTempFiles(DataDirectoryFullPath, bakPreferencesFileAtomicFileCopyUniqueFileNamePrefix);
                MetaAtomicFileOperations.CleanupAtomicTempFiles(DataDirectoryFullPath, bakSourceInstallerLibraryFileAtomicFileCopyUniqueFileNamePrefix);
                MetaAtomicFileOperations.CleanupAtomicTempFiles(DataDirectoryFullPath, bakBatchInstallerSpecificationsFileAtomicFileCopyUniqueFileNamePrefix);

                // Copy files into their own temp name, so that backup copying is an atomic operation.
                string preferencesBackupAtomicFullPath = MetaAtomicFileOperations.CopyFileToAtomicTempFile(PreferencesFileFullPath, bakPreferencesFileAtomicFileCopyUniqueFileNamePrefix);
                string sourceInstallerLibraryBackupAtomicFullPath = MetaAtomicFileOperations.CopyFileToAtomicTempFile(SourceInstallerLibraryFileFullPath, bakSourceInstallerLibraryFileAtomicFileCopyUniqueFileNamePrefix);
                // This stays empty and unused unless the specifications file is being backed up.
                string batchInstallerSpecificationsBackupAtomicFullPath = string.Empty;
                if (shouldBackupSpecificationsFile)
                {
                    batchInstallerSpecificationsBackupAtomicFullPath = MetaAtomicFileOperations.CopyFileToAtomicTempFile(BatchInstallerSpecificationsFileFullPath, bakBatchInstallerSpecificationsFileAtomicFileCopyUniqueFileNamePrefix);
                } // End if.

                // Replace backup files atomically. Backup files are named like the configuration files with .backup appended.
                MetaAtomicFileOperations.ReplaceFileAtomic(DataDirectoryFullPath, preferencesBackupAtomicFullPath, PreferencesFileName + Engine.BackupFileExtension, bakPreferencesFileAtomicFileCopyUniqueFileNamePrefix);
                MetaAtomicFileOperations.ReplaceFileAtomic(DataDirectoryFullPath, sourceInstallerLibraryBackupAtomicFullPath, SourceInstallerLibraryFileName + Engine.BackupFileExtension, bakSourceInstallerLibraryFileAtomicFileCopyUniqueFileNamePrefix);
                if (shouldBackupSpecificationsFile)
                {
                    MetaAtomicFileOperations.ReplaceFileAtomic(DataDirectoryFullPath, batchInstallerSpecificationsBackupAtomicFullPath, BatchInstallerSpecificationsFileName + BackupFileExtension, bakBatchInstallerSpecificationsFileAtomicFileCopyUniqueFileNamePrefix);
                } // End if.
            }
            catch
            {
                Assert.AssertMessage("Backup is failing.");
            }
        } // End BackupEngineDataFiles.

        #endregion Methods
    }
}
