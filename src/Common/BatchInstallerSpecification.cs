/*
 * Holds the settings of one batch installer suite (name, subtitle, output folder, language,
 * executable name and source installer list), stores them as a data contract and reports changes
 * through INotifyPropertyChanged. Each setter assigns only on a real change and stays silent while
 * a batch update is open. BeginBatchUpdate and EndBatchUpdate must be paired, and the last
 * EndBatchUpdate raises one event for all properties. BuildBatchInstaller re-points the installer
 * list at the library and returns early if any installer is inaccessible. It then writes a suite
 * definition file plus one distribution locator per installer into a temporary directory, runs
 * MetaSuiteBuilder on it and deletes that directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TELRAVIK.Wia.CommonCode;
using TELRAVIK.Wia.Toolbox;
using Language = TELRAVIK.Wia.CommonCode.MetaLanguage.Language;

namespace TELRAVIK.Bib.Common
{
    /// <summary>
    /// An empty Namespace writes the members without an XML namespace. Only DataMember properties
    /// are stored; computed ones such as SuiteOutputDirectoryNoTrailingSlash are rebuilt on read.
    /// </summary>
    [DataContract(Namespace = "")]
    public class BatchInstallerSpecification : INotifyPropertyChanged
    {
        /// <summary>
        /// 20 is the length of "\Distributions\d000\": the relative inputRoot CreateSDF writes for
        /// indices below 1000, with a separator on each side.
        /// </summary>
        private const int PathLengthFromRootOfSuiteToDistributions = 20; // includes the trailing slashes

        /// <summary>
        /// New specifications get InstallExe from the constructor. A deserialized one whose data
        /// lacks the member keeps SetupExe from SetDefaultBatchInstallerExecutableName.
        /// </summary>
        public const string InstallExe = "install.exe";
        public const string SetupExe = "setup.exe"; // MetaSuiteBuilder supports both, but we set the default to SetupExe.

        private string name;
        private string subtitle;
        private string buildOutputDirectory;
        private SourceInstallerCollection sourceInstallers;
        private Language language;
        private string batchInstallerExecutableName;

        /// <summary>
        /// Depth of nested batch updates, changed only through Interlocked in BeginBatchUpdate and
        /// EndBatchUpdate. It is not serialized, so a deserialized instance starts at zero.
        /// </summary>
        private int batchUpdateReferenceCount;

        /// <summary>
        /// Gives every field a non-null value. Language is read from Engine.Preferences, so even a
        /// throwaway instance, such as the one BatchInstallerSpecificationCollection.Contains
        /// builds, reads the preferences. No handler is attached yet, so these assignments raise
        /// nothing.
        /// </summary>
        public BatchInstallerSpecification()
        {
            Name = string.Empty;
            Subtitle = string.Empty;
            BuildOutputDirectory = string.Empty;
            SourceInstallers = new SourceInstallerCollection();
            Language = Engine.Preferences.DefaultBatchInstallerLanguage;
            BatchInstallerExecutableName = BatchInstallerSpecification.InstallExe;
        }

        /// <summary>
        /// Raised with the property name for a single change, and with a null name after a batch
        /// update, which binding listeners take to mean every property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        [DataMember]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // String != is an ordinal, case-sensitive comparison, so renaming "suite" to
                // "Suite" counts as a change even though Equals treats the two names as equal.
                if (name != value)
                {
                    name = value;

                    // During a batch update the value is stored but the event is held back.
                    // EndBatchUpdate later raises one event covering all properties.
                    if (!BatchUpdateInProgress)
                    {
                        OnPropertyChanged(new PropertyChangedEventArgs("Name"));
                    }
                }
            }
        }

        [DataMember]
        public string Subtitle
        {
            get
            {
                return subtitle;
            }
            set
            {
                if (subtitle != value)
                {
                    subtitle = value;

                    if (!BatchUpdateInProgress)
                    {
                        OnPropertyChanged(new PropertyChangedEventArgs("Subtitle"));
                    }
                }
            }
        }

        [DataMember]
        public string BuildOutputDirectory
        {
            get
            {
                return buildOutputDirectory;
            }
            set
            {
                // The value is normalized by MetaToolbox before comparing, so assigning a path
                // that normalizes to the stored one raises no event.
                string computedBuildOutputDirectory = MetaToolbox.AppendDirectorySeparatorCharIfNotPresent(value);

                if (buildOutputDirectory != computedBuildOutputDirectory)
                {
                    buildOutputDirectory = computedBuildOutputDirectory;

                    if (!BatchUpdateInProgress)
                    {
                        OnPropertyChanged(new PropertyChangedEventArgs("BuildOutputDirectory"));
                    }
                }
            }
        }

        /// <summary>
        /// Computed on each read, e.g. "C:\Out\" and "Suite" give "C:\Out\Suite". This is the
        /// folder BuildBatchInstaller deletes before a rebuild.
        /// </summary>
        public string SuiteOutputDirectoryNoTrailingSlash
        {
            get
            {
                return SuiteOutputDirectoryNoTrailingSlashInternal(BuildOutputDirectory, Name);
            }
        }

        [DataMember]
        public Language Language
        {
            get
            {
                return language;
            }
            set
            {
                // Enum values compare by value, so reassigning the current language raises
                // nothing.
                if (language != value)
                {
                    language = value;

                    if (!BatchUpdateInProgress)
                    {
                        OnPropertyChanged(new PropertyChangedEventArgs("Language"));
                    }
                }
            }
        }

        /// <summary>
        /// Recomputed from Language on every read. Listeners get only the "Language" event when it
        /// changes.
        /// </summary>
        public string LanguageLocalizedString
        {
            get
            {
                return MetaLanguageLocalizer.GetLocalizedString(Language);
            }
        }

        /// <summary>
        /// Order = 2 places this member after the unordered DataMembers in the serialized form.
        /// Data written without it still loads, leaving SetupExe.
        /// </summary>
        [DataMember(Order = 2)]
        public string BatchInstallerExecutableName
        {
            get
            {
                return batchInstallerExecutableName;
            }
            set
            {
                if (batchInstallerExecutableName != value)
                {
                    batchInstallerExecutableName = value;

                    if (!BatchUpdateInProgress)
                    {
                        OnPropertyChanged(new PropertyChangedEventArgs("BatchInstallerExecutableName"));
                    }
                }
            }
        }

        /// <summary>
        /// The setter is private: outside code edits the collection's contents, while Assign, Clone
        /// and RefreshSourceInstallerPointers swap the whole instance.
        /// </summary>
        [DataMember]
        public SourceInstallerCollection SourceInstallers
        {
            get
            {
                return sourceInstallers;
            }
            private set
            {
                // Compares the instances, so a different collection with the same contents still
                // counts as a change.
                if (sourceInstallers != value)
                {
                    sourceInstallers = value;

                    if (!BatchUpdateInProgress)
                    {
                        OnPropertyChanged(new PropertyChangedEventArgs("SourceInstallers"));
                    }
                }
            }
        }

        /// <summary>
        /// Lists this specification's installers that Engine.SourceInstallerLibraryCollection
        /// lacks, by the installers' own equality; Except also drops duplicates. At most 25 names
        /// are shown. BuildBatchInstaller otherwise silently removes such installers, so this is
        /// the place to warn the user first.
        /// </summary>
        public string NamesOfSourceInstallersMissingFromLibraryConfigurationFile
        {
            get
            {
                return ConvertFirstNInstallersToNewlineDelimitedString(SourceInstallers.Except(Engine.SourceInstallerLibraryCollection).ToList(), 25);
            }
        }

        /// <summary>
        /// True between a BeginBatchUpdate and its matching EndBatchUpdate, nested pairs included.
        /// </summary>
        protected bool BatchUpdateInProgress
        {
            get
            {
                return batchUpdateReferenceCount > 0;
            }
        }

        /// <summary>
        /// DataContractSerializer does not run constructors, so this runs before members are read
        /// and supplies SetupExe for data with no BatchInstallerExecutableName. A stored value then
        /// overwrites it. No handler is attached at this point.
        /// </summary>
        [OnDeserializing]
        internal void SetDefaultBatchInstallerExecutableName(StreamingContext context)
        {
            this.BatchInstallerExecutableName = BatchInstallerSpecification.SetupExe;
        }

        /// <summary>
        /// Returns a clone whose name is unused in Engine.BatchInstallerSpecificationCollection.
        /// The clone is not added to that collection.
        /// </summary>
        public BatchInstallerSpecification Copy()
        {
            string suiteName;
            BatchInstallerSpecification batchInstallerSpecification;

            // Copy current specification
            batchInstallerSpecification = this.Clone();
            suiteName = batchInstallerSpecification.Name;

            // Add "Copy" naming to include in tail of suite name
            string copyNamingSuffix = Program.BibStringLocalizer.GetString("Global.CopySuffix");

            // While the suite name already exists in the collection, keep adding the suffix
            do
            {
                // The suffix is appended at least once, then again on each clash. With suffix S,
                // "Suite" becomes "SuiteS", then "SuiteSS" if that is taken. Contains matches
                // names ignoring case.
                suiteName += copyNamingSuffix;
            }
            while (Engine.BatchInstallerSpecificationCollection.Contains(suiteName));

            // The clone has no handlers yet, so renaming it raises no event.
            batchInstallerSpecification.Name = suiteName;

            return batchInstallerSpecification;
        }

        /// <summary>
        /// Works from the given folder and name rather than the current properties, so a candidate
        /// can be tested before it is assigned. Max throws InvalidOperationException when
        /// SourceInstallers is empty.
        /// </summary>
        public bool WouldBuildExceedMaxPath(string buildOutputDirectory, string batchInstallerName)
        {
            int maxLengthFromRootOfDistributionToFarthestLeaf = SourceInstallers.Max(installer => installer.LongestPath);
            // Example: "C:\Out\" with "Suite" gives "C:\Out\Suite" (12 characters); 12 + 20 + a
            // longest installer path of 230 = 262.
            int cachedLongestSuitePathLength = SuiteOutputDirectoryNoTrailingSlashInternal(buildOutputDirectory, batchInstallerName).Length
                                                + PathLengthFromRootOfSuiteToDistributions
                                                + maxLengthFromRootOfDistributionToFarthestLeaf;
            // Strictly greater, so a total of exactly 256 passes; the 262 above returns true.
            return cachedLongestSuitePathLength > 256;
        }

        /// <summary>
        /// Runs synchronously until MetaSuiteBuilder exits. synchronizationContext is passed only
        /// to RefreshSourceInstallerPointers.
        /// </summary>
        public BuildResultInfo BuildBatchInstaller(bool doesSuiteAlreadyExist, string logFullPath, SynchronizationContext synchronizationContext)
        {
            // Runs first, so the checks and CreateSDF work on the library's installer objects. Any
            // installer not in the library is dropped here.
            RefreshSourceInstallerPointers(synchronizationContext);

            // Check for inaccessible 3rd party Installers NOT added from shortcut to inform the user prior to beginning the long-running build process
            string namesOfInaccessibleSourceInstallersAddedFromUpdateService = GetNamesOfInaccessibleSourceInstallersAddedFromUpdateService();

            // Update service installers are checked before shortcut and copied ones. Only the
            // first failing group is returned, with up to 22 names, and nothing on disk has been
            // touched yet.
            if (!string.IsNullOrEmpty(namesOfInaccessibleSourceInstallersAddedFromUpdateService))
            {
                return new BuildResultInfo(BuildResultInfo.BuildResult.SourceInstallersAddedFromUpdateServiceNowInaccessible, namesOfInaccessibleSourceInstallersAddedFromUpdateService);
            }

            // Shortcut and copied installers share one result code.
            string namesOfInaccessibleSourceInstallersAddedByShortcutOrCopy = GetNamesOfInaccessibleSourceInstallersAddedByShortcutOrCopy();

            if (!string.IsNullOrEmpty(namesOfInaccessibleSourceInstallersAddedByShortcutOrCopy))
            {
                return new BuildResultInfo(BuildResultInfo.BuildResult.SourceInstallersAddedByShortcutOrCopyNowInaccessible, namesOfInaccessibleSourceInstallersAddedByShortcutOrCopy);
            }

            // Deletion happens only after both checks pass, so a rejected build leaves the
            // previous output in place.
            if (doesSuiteAlreadyExist)
            {
                // Delete the directory.
                // If there are any file/directory locks still on it, remove up to the point of the locks and finish.
                // The next build attempt will remove what it can of the directory, and throw an error if the directory still can't be removed.
                // What we really need is something akin to a File.Move delete on reboot for directories, but that doesn't exist in c#.
                MetaToolbox.DirectoryDeleteRecursive(SuiteOutputDirectoryNoTrailingSlash);
            }

            // Write the SDF to a temp working dir along with any other related files
            string tempWorkingDirectory = MetaToolbox.CreateUniqueDirectory(Path.GetTempPath());
            // CreateSDF also writes the distribution locators and may unzip a EULA depot into this
            // same directory; all of it is removed below.
            string batchInstallerSdf = CreateSDF(tempWorkingDirectory);

            // Spin up MetaSuiteBuilder.exe (with the SDF)
            BuildResultInfo buildResultInfo;
            // Created outside the try so the finally block can always Close it. Close frees the
            // handle without ending the process.
            Process proc = new Process();

            try
            {
                proc.StartInfo.FileName = Engine.MetaSuiteBuilderFullPath;
                // Paths are wrapped in quotes so ones containing spaces stay single arguments.
                proc.StartInfo.Arguments = @"/file """ + batchInstallerSdf + @""" /log """ + logFullPath + @""" -skipLegacyDotNetDepDetection -AllowMultiVolumeDistributions";
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc.Start();
                // Blocks the calling thread until the builder exits, with no timeout.
                proc.WaitForExit();

                // Only exit code 0 counts as success. Every other code, including ones with no
                // enum member, maps to MetaSuiteBuilderFailure.
                buildResultInfo = new BuildResultInfo(proc.ExitCode == (int)BuildResultInfo.BuildResult.Success ? BuildResultInfo.BuildResult.Success : BuildResultInfo.BuildResult.MetaSuiteBuilderFailure);
            }
            catch
            {
                // Any exception from starting or waiting, such as a missing builder executable,
                // becomes a failure result instead of propagating.
                buildResultInfo = new BuildResultInfo(BuildResultInfo.BuildResult.MetaSuiteBuilderFailure);
            }
            finally
            {
                proc.Close();
            }

            // Reached after either outcome because the catch does not rethrow, so the temporary
            // files are removed after failures too.
            MetaToolbox.DirectoryDeleteRecursive(tempWorkingDirectory);

            return buildResultInfo;
        }

        /// <summary>
        /// Copies every stored property inside one batch update, so listeners get one
        /// all-properties event instead of up to six. SourceInstallers is taken by reference, so
        /// both specifications then share one collection, unlike Clone.
        /// </summary>
        public void Assign(BatchInstallerSpecification batchInstallerSpecification)
        {
            BeginBatchUpdate();

            Name = batchInstallerSpecification.Name;
            Subtitle = batchInstallerSpecification.Subtitle;
            BuildOutputDirectory = batchInstallerSpecification.BuildOutputDirectory;
            Language = batchInstallerSpecification.Language;
            SourceInstallers = batchInstallerSpecification.SourceInstallers; // see note below
            BatchInstallerExecutableName = batchInstallerSpecification.BatchInstallerExecutableName;

            EndBatchUpdate();
        }

        /// <summary>
        /// The constructor runs first (reading the default language from preferences), then the
        /// initializer overwrites every stored property. The new instance has no handlers.
        /// </summary>
        public BatchInstallerSpecification Clone()
        {
            // Note cloning(1) copies the list of installer pointers, not the installers they point to
            // Note cloning(2) also does not copy the batchUpdate flags, the user of this class should intiialize if they care
            return new BatchInstallerSpecification
            {
                Name = Name,
                Subtitle = Subtitle,
                BuildOutputDirectory = BuildOutputDirectory,
                SourceInstallers = SourceInstallers.Clone(),
                Language = Language,
                BatchInstallerExecutableName = BatchInstallerExecutableName
            };
        }

        /// <summary>
        /// Only Name matters, ignoring case: "Lab Suite" equals "LAB SUITE" whatever the other
        /// properties hold. BatchInstallerSpecificationCollection relies on this for duplicate
        /// checks.
        /// </summary>
        public override bool Equals(object obj)
        {
            BatchInstallerSpecification other = obj as BatchInstallerSpecification;

            if (other == null)
            {
                return false;
            }

            // All we care about is that the names are the same
            return Name.Equals(other.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Hashes the name without regard to case, as Equals compares it.
        /// </summary>
        public override int GetHashCode()
        {
            // All we care about is that names are unique
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
        }

        /// <summary>
        /// Display text is the suite name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Interlocked makes the count change atomic. Every call needs a matching EndBatchUpdate,
        /// or all later notifications stay suppressed.
        /// </summary>
        protected virtual void BeginBatchUpdate()
        {
            Interlocked.Increment(ref batchUpdateReferenceCount);
        }

        /// <summary>
        /// Decrement returns the new count, so only the call that brings it to zero raises the
        /// event. Begin, Begin, End leaves a count of 1 and stays silent; the next End reaches 0
        /// and raises one event.
        /// </summary>
        protected virtual void EndBatchUpdate()
        {
            // Pass in a null PropertyChangedEventArgs when calling OnPropertyChanged to signal a global change
            if (Interlocked.Decrement(ref batchUpdateReferenceCount) == 0)
            {
                OnPropertyChanged(new PropertyChangedEventArgs(null));
            }
        }

        private static string SuiteOutputDirectoryNoTrailingSlashInternal(string buildOutputDirectory, string batchInstallerName)
        {
            // We shouldn't get into the situation of computing an illegal directory, because the UI validates the buildOutputDirectory.
            // But in this case it's not the end of the world because no illegal file or directory operations will get executed. However, some
            // other SuiteOutputDirectory string will be used that hopefully will get end up doing the right thing anyway.
            try
            {
                // Path.Combine adds a separator only when needed: "C:\Out\" or "C:\Out" with
                // "Suite" both give "C:\Out\Suite". It throws on null or, on .NET Framework, on
                // invalid path characters.
                return Path.Combine(buildOutputDirectory, batchInstallerName);
            }
            catch
            {
                Assert.AssertMessage("Illegal suite output directory. The UI should not have allowed us to get to this point.");
                // For the name "Suite" the fallback is the relative path "Suite\Suite", resolved
                // against the current directory.
                return batchInstallerName + Path.DirectorySeparatorChar + batchInstallerName;
            }
        }

        /// <summary>
        /// Callers treat an empty result as no installers listed. Past the limit only the first
        /// entries are joined, then a localized ellipsis line: 30 installers with limit 25 give 25
        /// names plus the ellipsis, while exactly 25 give all 25 and no ellipsis.
        /// </summary>
        private static string ConvertFirstNInstallersToNewlineDelimitedString(IList<SourceInstaller> sourceInstallers, int maxNumberOfInstallersToDisplay)
        {
            if (sourceInstallers.Count() > maxNumberOfInstallersToDisplay)
            {
                return MetaStringUtils.ToString(sourceInstallers.Take(maxNumberOfInstallersToDisplay), Environment.NewLine) + Environment.NewLine + Program.BibStringLocalizer.GetString("Global.Ellipsis");
            }
            else
            {
                return MetaStringUtils.ToString(sourceInstallers, Environment.NewLine);
            }
        }

        /// <summary>
        /// Writes one XML locator named after the installer's DistributionPackageGuid in the temp
        /// directory and returns its path for the distribution element's path attribute. It lists
        /// the primary root first, then one Volume per secondary root in the order of its Values.
        /// The other attributes are fixed.
        /// </summary>
        private static string CreateDistributionLocator(SourceInstaller installer, string tempWorkingDirectory)
        {
            string distLocatorFile = string.Empty;

            try
            {
                // If writing throws, the exception is caught and this path is still returned; it
                // is an empty string only when Path.Combine itself threw.
                distLocatorFile = Path.Combine(tempWorkingDirectory, installer.DistributionPackageGuid + ".xml");
                using (XmlWriter xmlWriter = XmlWriter.Create(distLocatorFile))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteComment("This distribution locator was auto-generated by TELRAVIK Batch Installer Builder");

                    xmlWriter.WriteStartElement("DistributionLocator");
                    xmlWriter.WriteAttributeString("contact", string.Empty);
                    xmlWriter.WriteAttributeString("approver", string.Empty);
                    xmlWriter.WriteAttributeString("name", installer.InstallerDisplayName.Text);
                    xmlWriter.WriteAttributeString("version", "0.0.0");

                    xmlWriter.WriteStartElement("Distribution");
                    xmlWriter.WriteAttributeString("phase", "prerelease");
                    xmlWriter.WriteAttributeString("verified", "yes");

                    // Primary Volume
                    xmlWriter.WriteStartElement("Volume");
                    xmlWriter.WriteElementString("InputRoot", installer.RootDirectoryFullPath);
                    xmlWriter.WriteEndElement();

                    // Secondary Volumes
                    foreach (string directory in installer.SecondaryVolumesRootDirectoriesFullPath.Values)
                    {
                        xmlWriter.WriteStartElement("Volume");
                        xmlWriter.WriteElementString("InputRoot", directory);
                        xmlWriter.WriteEndElement();
                    }

                    // Closes Distribution; NPI follows as its sibling under DistributionLocator.
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("NPI");
                    xmlWriter.WriteAttributeString("projectNum", "0");
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndDocument();
                }
            }
            catch
            {
            }

            return distLocatorFile;
        }

        /// <summary>
        /// Update service installers that now fail IsSourceInstallerAccessible, listing at most 22
        /// names.
        /// </summary>
        private string GetNamesOfInaccessibleSourceInstallersAddedFromUpdateService()
        {
            return ConvertFirstNInstallersToNewlineDelimitedString(SourceInstallers.Where(sourceInstaller => (sourceInstaller.Source == SourceInstaller.InstallerSource.NIUpdateService) && (!sourceInstaller.IsSourceInstallerAccessible())).ToList(), 22);
        }

        private string GetNamesOfInaccessibleSourceInstallersAddedByShortcutOrCopy()
        {
            // Note we return the inaccessible installers pointed to by shortcuts AND those copied into the library
            return ConvertFirstNInstallersToNewlineDelimitedString(SourceInstallers.Where(sourceInstaller => ((sourceInstaller.Source == SourceInstaller.InstallerSource.Shortcut) || (sourceInstaller.Source == SourceInstaller.InstallerSource.Copy)) && (!sourceInstaller.IsSourceInstallerAccessible())).ToList(), 22);
        }

        /// <summary>
        /// Writes BatchInstallerSDF.xml into the temp directory and returns its path, which
        /// BuildBatchInstaller passes to MetaSuiteBuilder. The sections cover suite ID, output
        /// folder, one distribution per installer, legal depot, suite and build options, input
        /// files and the nisuiteXml block.
        /// </summary>
        private string CreateSDF(string tempWorkingDirectory)
        {
            // Exceptions while writing are caught below and this path is still returned.
            string batchInstallerSdf = string.Empty;

            try
            {
                batchInstallerSdf = Path.Combine(tempWorkingDirectory, "BatchInstallerSDF.xml");
                using (XmlWriter xmlWriter = XmlWriter.Create(batchInstallerSdf))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteComment("This suite definition file was auto-generated by TELRAVIK Batch Installer Builder");

                    xmlWriter.WriteStartElement("suiteBuilderDefinition");
                    xmlWriter.WriteStartElement("suiteId");
                    // A fresh upper-case GUID in braces is made on every call, so each build of
                    // the same specification gets a new suite ID.
                    xmlWriter.WriteAttributeString("GUID", @"{" + Guid.NewGuid().ToString().ToUpper() + @"}");
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteElementString("outputFolder", BuildOutputDirectory);

                    // Each installer's locator file is created here, just before its distribution
                    // element.
                    foreach (SourceInstaller sourceInstaller in SourceInstallers)
                    {
                        string path = CreateDistributionLocator(sourceInstaller, tempWorkingDirectory);
                        xmlWriter.WriteStartElement("distribution");
                        // distId and distName both use the package GUID, the same value that names
                        // the locator file and the id in nisuiteXml.
                        xmlWriter.WriteAttributeString("distId", sourceInstaller.DistributionPackageGuid);
                        xmlWriter.WriteAttributeString("distName", sourceInstaller.DistributionPackageGuid);
                        xmlWriter.WriteAttributeString("path", path);
                        xmlWriter.WriteEndElement();
                    }

                    // FindEulaDepot runs during writing and may unzip into a new folder inside the
                    // temp directory.
                    xmlWriter.WriteElementString("legalDepot", FindEulaDepot(tempWorkingDirectory));

                    xmlWriter.WriteStartElement("suiteOptions");
                    xmlWriter.WriteStartElement("multithreadedPerformance");
                    xmlWriter.WriteAttributeString("numDistroCopies", "1");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteElementString("executableName", BatchInstallerExecutableName);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("buildStepOptions");
                    xmlWriter.WriteStartElement("createCATReport");
                    xmlWriter.WriteAttributeString("enable", "false");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("copyAutorunInf");
                    xmlWriter.WriteAttributeString("enable", "false");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("createChecksumFile");
                    xmlWriter.WriteAttributeString("enable", "false");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("exposeonlyNIDIRs");
                    xmlWriter.WriteAttributeString("enable", "true");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("doNotPingNI");
                    xmlWriter.WriteAttributeString("enable", "true");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("inputFiles");
                    xmlWriter.WriteStartElement("metaUtils");
                    xmlWriter.WriteElementString("sourcePath", Path.Combine(Application.StartupPath, "niMetaUtils.msm"));
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("additionalFile");
                    // Path.GetFileName(@"Bin\resource.dll") is "resource.dll" and GetDirectoryName
                    // gives "Bin". The file is taken from the application folder and placed under
                    // Bin, the relative path the customResFile element names below.
                    xmlWriter.WriteElementString("sourcePath", Path.Combine(Application.StartupPath, Path.GetFileName(@"Bin\resource.dll")));
                    xmlWriter.WriteElementString("destination", Path.GetDirectoryName(@"Bin\resource.dll"));
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("nisuiteXml");
                    // Both loops walk SourceInstallers in the same order, so entry N here matches
                    // the Nth distribution element above.
                    int index = 0;

                    foreach (SourceInstaller sourceInstaller in SourceInstallers)
                    {
                        xmlWriter.WriteStartElement("distribution");
                        xmlWriter.WriteAttributeString("id", sourceInstaller.DistributionPackageGuid);
                        // "d{0,3:d3}" pads to three digits: 0 gives "Distributions\d000" and 7
                        // gives "d007", while 1000 gives "d1000", one character longer than
                        // PathLengthFromRootOfSuiteToDistributions assumes.
                        string inputRoot = Path.Combine("Distributions", string.Format(CultureInfo.InvariantCulture, "d{0,3:d3}", index));
                        xmlWriter.WriteElementString("inputRoot", inputRoot);

                        // Each secondary volume gets its own inputRoot, tagged with its volume
                        // number but holding the primary's relative root.
                        foreach (int distVolume in sourceInstaller.SecondaryVolumesRootDirectoriesFullPath.Keys)
                        {
                            xmlWriter.WriteStartElement("inputRoot");
                            xmlWriter.WriteAttributeString("distVolume", distVolume.ToString(CultureInfo.InvariantCulture));
                            xmlWriter.WriteString(inputRoot);
                            xmlWriter.WriteEndElement();
                        }

                        // Optional distype for hardware common driver installers
                        if (!string.IsNullOrWhiteSpace(sourceInstaller.DistributionType))
                        {
                            // Written only when DistributionType has non-whitespace text.
                            xmlWriter.WriteElementString("distributionType", sourceInstaller.DistributionType);
                        }

                        xmlWriter.WriteStartElement("name");

                        // Use the best language available in the source installer to represent the installer name and displayed to the users.
                        Language bestInstallerLanguage = MetaLanguage.GetBestInstallerLanguage(sourceInstaller.InstallerNames.Keys, Language, Language.English);
                        // The attribute carries the chosen language's code, which need not be the
                        // suite's Language. The name text below is looked up under that same
                        // language.
                        xmlWriter.WriteAttributeString("language", MetaLanguage.GetLanguageCodeFourDigitString(bestInstallerLanguage));
                        xmlWriter.WriteString(sourceInstaller.InstallerNames[bestInstallerLanguage]);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteEndElement();
                        index++;
                    }

                    // A single volume, index 1, whose label and disk prompt are the suite name.
                    // Its GUID is new on each build.
                    xmlWriter.WriteStartElement("volumeInfo");
                    xmlWriter.WriteAttributeString("currentIndex", "1");
                    xmlWriter.WriteStartElement("volume");
                    xmlWriter.WriteAttributeString("id", @"{" + Guid.NewGuid().ToString().ToUpper() + @"}");
                    xmlWriter.WriteAttributeString("index", "1");
                    xmlWriter.WriteElementString("volumeLabel", Name);
                    xmlWriter.WriteStartElement("diskPrompt");
                    xmlWriter.WriteAttributeString("language", MetaLanguage.GetLanguageCodeFourDigitString(Language));
                    xmlWriter.WriteString(Name);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("directory");
                    xmlWriter.WriteAttributeString("id", "NIDIR");
                    xmlWriter.WriteStartElement("description");
                    xmlWriter.WriteAttributeString("language", MetaLanguage.GetLanguageCodeFourDigitString(Language));
                    // (int)language is used as a culture identifier, so the description is fetched
                    // for the suite's language, not the running UI culture. NIDIR64 below does the
                    // same.
                    xmlWriter.WriteValue(Program.BibStringLocalizer.GetStringForCulture(@"Global.NIDIRDescription", new CultureInfo((int)language)));
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("directory");
                    xmlWriter.WriteAttributeString("id", "NIDIR64");
                    xmlWriter.WriteStartElement("description");
                    xmlWriter.WriteAttributeString("language", MetaLanguage.GetLanguageCodeFourDigitString(Language));
                    xmlWriter.WriteValue(Program.BibStringLocalizer.GetStringForCulture(@"Global.NIDIR64Description", new CultureInfo((int)language)));
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                    // The suite language is the only supported language and is forced. Its strings
                    // come from Bin\resource.dll, copied in by the additionalFile entry above.
                    xmlWriter.WriteStartElement("localization");
                    xmlWriter.WriteElementString("supportedLanguage", MetaLanguage.GetLanguageCodeFourDigitString(Language));
                    xmlWriter.WriteElementString("forceLanguage", MetaLanguage.GetLanguageCodeFourDigitString(Language));
                    xmlWriter.WriteStartElement("customResFile");
                    xmlWriter.WriteAttributeString("language", MetaLanguage.GetLanguageCodeFourDigitString(Language));
                    xmlWriter.WriteValue(@"Bin\resource.dll");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("customGraphic");
                    xmlWriter.WriteAttributeString("item", "TopBar");
                    xmlWriter.WriteElementString("bitmap", "IDB_TOPSTRIP");
                    xmlWriter.WriteElementString("bitmap", "IDB_TOPSTRIP_LARGE");
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("customGraphic");
                    xmlWriter.WriteAttributeString("item", "FullScreen");
                    xmlWriter.WriteElementString("bitmap", "IDB_FULLSCREEN");
                    xmlWriter.WriteElementString("bitmap", "IDB_FULLSCREEN_LARGE");
                    xmlWriter.WriteEndElement();

                    // Window title and welcome text show Name, and the welcome subtitle shows
                    // Subtitle, all under the suite language.
                    xmlWriter.WriteStartElement("customText");
                    xmlWriter.WriteAttributeString("language", MetaLanguage.GetLanguageCodeFourDigitString(Language));

                    xmlWriter.WriteStartElement("string");
                    xmlWriter.WriteAttributeString("item", "STR_GLOBAL_WINDOWTITLE");
                    xmlWriter.WriteString(Name);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("string");
                    xmlWriter.WriteAttributeString("item", "STR_INIT_WELCOME");
                    xmlWriter.WriteString(Name);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("string");
                    xmlWriter.WriteAttributeString("item", "STR_INIT_WELCOME_SUBTITLE");
                    xmlWriter.WriteString(Subtitle);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                    // Closes nisuiteXml, then the next line closes suiteBuilderDefinition.
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndDocument();
                }
            }
            catch
            {
            }

            return batchInstallerSdf;
        }

        /// <summary>
        /// Looks among installers whose EULADepotVersion parses as a Version and picks the highest
        /// one whose zip exists on disk. That zip is unzipped into a new folder under the temp
        /// directory. With no such installer, or when unzipping fails,
        /// Engine.EulaDepotInstalledPath is returned.
        /// </summary>
        private string FindEulaDepot(string tempWorkingDirectory)
        {
            // Find the highest version of the installer's internal eula depot, if it exists
            Version latestEulaVersion = new Version(0, 0, 0, 0);
            // Empty means no usable depot has been found yet.
            string latestEulaFileName = string.Empty;

            foreach (SourceInstaller installer in SourceInstallers)
            {
                if (!string.IsNullOrEmpty(installer.EULADepotVersion))
                {
                    Version eulaVersion;

                    try
                    {
                        // Version needs at least major.minor, so values such as "3" or "abc" throw
                        // and that installer is skipped.
                        eulaVersion = new Version(installer.EULADepotVersion);
                    }
                    catch
                    {
                        continue;
                    }

                    if (eulaVersion > latestEulaVersion)
                    {
                        var volIdFile = new DistributionVolumeIdFile(installer.RootDirectoryFullPath);
                        // The zip is found relative to the folder of the installer's setup
                        // executable. Root "D:\Inst", setup path "Setup\setup.exe" and zip path
                        // "Legal\eula.zip" give "D:\Inst\Setup\Legal\eula.zip".
                        string fullPathForEula = Path.Combine(Path.GetDirectoryName(Path.Combine(installer.RootDirectoryFullPath, volIdFile.SetupExeRelativePathFromRoot)), installer.EULADepotRelativePathToZip);
                        // A version whose zip is missing is ignored, so a lower version with an
                        // existing zip can still win.
                        if (File.Exists(fullPathForEula))
                        {
                            latestEulaVersion = eulaVersion;
                            latestEulaFileName = fullPathForEula;
                        }
                    }
                }
            }

            // If one has yet to be loaded select the client machine's eula depot
            if (string.IsNullOrEmpty(latestEulaFileName))
            {
                return Engine.EulaDepotInstalledPath;
            }
            else
            {
                // Unzip the eula into a legal folder for builder to use
                string legalDirectory = MetaToolbox.CreateUniqueDirectory(tempWorkingDirectory);
                // The unzipped folder sits inside the temp directory, so BuildBatchInstaller
                // deletes it with the rest.
                if (MetaZipFileCompression.Uncompress(latestEulaFileName, legalDirectory))
                {
                    return legalDirectory;
                }
                else
                {
                    return Engine.EulaDepotInstalledPath;
                }
            }
        }

        /// <summary>
        /// Replaces SourceInstallers with the matching library installers. Intersect yields the
        /// library's objects, in library order and without duplicates. Entries the library lacks
        /// are dropped after a message is logged.
        /// </summary>
        private void RefreshSourceInstallerPointers(SynchronizationContext synchronizationContext)
        {
            IEnumerable<SourceInstaller> installersFoundInBoth = Engine.SourceInstallerLibraryCollection.Intersect(SourceInstallers);

            // The counts also differ when SourceInstallers holds duplicates, since Intersect
            // returns each match once.
            if (installersFoundInBoth.Count() != SourceInstallers.Count)
            {
                Assert.AssertMessage("Programmer Error: You should have called GetNamesOfSourceInstallersMissingFromLibrary() and provided an error message to the user if there were any missing installers. Now installers referenced in the specification but missing from the library will be deleted from the specification.");
            }

            // The replacement is passed with the caller's context to SynchronizationUtils. It is
            // wrapped in a batch update, so listeners see one all-properties event.
            SynchronizationUtils.SafeCall(synchronizationContext, true, () =>
                {
                    BeginBatchUpdate();
                    // installersFoundInBoth is a deferred query, so it is evaluated again here
                    // after the Count above.
                    SourceInstallers = new SourceInstallerCollection(installersFoundInBoth);
                    EndBatchUpdate();
                }
                                            );
        }

        /// <summary>
        /// Outcome of BuildBatchInstaller: a result code plus, for the inaccessibility results, the
        /// installer names to show.
        /// </summary>
        public class BuildResultInfo
        {
            private string failureString;

            public BuildResultInfo(BuildResult result)
                : this(result, string.Empty)
            {
            }

            public BuildResultInfo(BuildResult result, string failureString)
            {
                Result = result;
                FailureString = failureString;
            }

            private BuildResultInfo()
            {
            }

            public BuildResult Result
            {
                get;
                set;
            }

            /// <summary>
            /// Reads as empty whenever Result is Success, whatever was stored. A null value is
            /// stored as empty, so the getter never returns null.
            /// </summary>
            public string FailureString
            {
                get
                {
                    return IsSuccess ? string.Empty : failureString;
                }

                set
                {
                    failureString = value ?? string.Empty;
                }
            }

            public bool IsSuccess
            {
                get
                {
                    return Result == BuildResult.Success;
                }
            }

            public enum BuildResult
            {
                // MetaSuiteBuilderFailure is -1 so that -1 can be passed as the exitCode from MetaSuiteBuilder and the build result will still be a failure. In the future, if MetaSuiteBuilder has specific codes to represent failures, feel free to list those here as well.
                SourceInstallersAddedByShortcutOrCopyNowInaccessible = -3,
                /// <summary>
                /// -2 and -3 come only from the accessibility checks. A builder exit code equal to
                /// either still maps to MetaSuiteBuilderFailure, because only 0 is compared.
                /// </summary>
                SourceInstallersAddedFromUpdateServiceNowInaccessible = -2,
                MetaSuiteBuilderFailure = -1,
                Success = 0
            }
        }
    }
}
