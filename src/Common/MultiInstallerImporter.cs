/*
 * Base class for importers that take a suite's list of distributions, let the caller pick some of
 * them, and add the picked ones to the installer library. Subclasses fill the installer list
 * through InstallersMutable, callers fill SelectedInstallers, and each subclass implements
 * AddSelectedInstallersToLibrary, which can pass a subset and the suite's root directory to the
 * shared helper. The helper adds each distribution's first volume, then its remaining volumes in
 * order, and stops at the first failure, returning the last engine result. The installer source
 * and synchronization context given at construction go unchanged to every engine call.
 */
using TELRAVIK.Wia.CommonCode;
using static TELRAVIK.Wia.CommonCode.NISuiteXml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace TELRAVIK.Bib.Common
{
    public abstract class MultiInstallerImporter
    {
        // per instance
        private readonly SourceInstaller.InstallerSource source;
        /// <summary>
        /// Handed to each Engine add call along with the source.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;

        private List<NISuiteXmlDistributionInfo> installers;
        private List<NISuiteXmlDistributionInfo> selectedInstallers;

        #region constructors

        protected MultiInstallerImporter(SourceInstaller.InstallerSource source, SynchronizationContext synchronizationContext)
        {
            // Flags any change in the member count of the source enum.
            Assert.AssertAssumedEnumValueCount(typeof(SourceInstaller.InstallerSource), 3);
            this.source = source;
            this.synchronizationContext = synchronizationContext;
            this.installers = new List<NISuiteXmlDistributionInfo>();
            this.selectedInstallers = new List<NISuiteXmlDistributionInfo>();
        }

        #endregion

        #region properties

        /// <summary>
        /// Exposed as IEnumerable; this is the same list that subclasses fill through
        /// InstallersMutable.
        /// </summary>
        public IEnumerable<NISuiteXmlDistributionInfo> Installers
        {
            get { return this.installers; }
        }

        /// <summary>
        /// Callers add and remove their picks directly on this list.
        /// </summary>
        public ICollection<NISuiteXmlDistributionInfo> SelectedInstallers
        {
            get { return this.selectedInstallers; }
        }

        public SourceInstaller.InstallerSource Source
        {
            get { return this.source; }
        }

        protected ICollection<NISuiteXmlDistributionInfo> InstallersMutable
        {
            get { return this.installers; }
        }

        #endregion

        /// <summary>
        /// Carries an IssueType so callers can tell which import problem occurred; ToString puts a
        /// fixed description of that issue before the base text.
        /// </summary>
        public class MultiInstallerImporterException : Exception
        {
            public enum IssueType
            {
                SecondaryVolume,   // user has tried to add a secondary volume directly instead of what they should do
                RequiresHigherVersionOfBib, // tells the user they must upgrade/install a new version of BIB to read the nisuite.xml
                SelectiveDownloadDllFailure //error/exception while loading Selective Download Dll or opening its interface   
            }

            public MultiInstallerImporterException(IssueType issue) 
            {
                this.Issue = issue;
            }

            public MultiInstallerImporterException(IssueType issue, string message) : base(message)
            {
                this.Issue = issue;
            }

            private MultiInstallerImporterException()
            {
            }

            public IssueType Issue
            {
                get; private set;
            }

            public override string ToString()
            {
                Assert.AssertAssumedEnumValueCount(typeof(IssueType), 3);
                switch (this.Issue)
                {
                    case IssueType.SecondaryVolume:
                        return "This is a secondary volume of a suite. " + base.ToString();
                        
                    case IssueType.RequiresHigherVersionOfBib:
                        return "nisuite.xml requires a higher version of BIB to be read." + base.ToString();

                    case IssueType.SelectiveDownloadDllFailure:
                        return "This is an error/exception while loading Selective Download Dll or opening its interface." + base.ToString();

                    default:
                        Assert.AssertMessage("Unknown IssueType enum found.");
                        return base.ToString();
                }
            }
        }

        #region functions

        /// <summary>
        /// Adds the currently selected installers to the installer library.
        /// </summary>
        public abstract Engine.AddResultInfo AddSelectedInstallersToLibrary();
        
        protected Engine.AddResultInfo AddSelectedInstallersSubsetToLibrary(IEnumerable<Installer> installersSubset,
                                                    string rootDirectoryFullPath)
        {
            // Because the result starts as success, an empty subset, or null arguments after the
            // asserts, yields a success result.
            Engine.AddResultInfo result = Engine.AddResultInfo.SuccessResult;

            if (installersSubset == null || rootDirectoryFullPath == null)
            {
                Assert.AssertNotNull(installersSubset);
                Assert.AssertNotNull(rootDirectoryFullPath);
                return result;
            }

            // Each element is read as NISuiteXmlDistributionInfo, whose
            // RootDirectoriesRelativePath is indexed by volume number, from 1 for the first volume
            // through Count for the last.
            foreach (NISuiteXmlDistributionInfo installerInfo in installersSubset)
            {
                try
                {
                    // Adds volume 1 from the root directory joined with its relative path, under
                    // the suite's display name.
                    result = Engine.AddSourceInstallerToLibrary(Path.Combine(rootDirectoryFullPath, installerInfo.RootDirectoriesRelativePath[1]),
                                            this.source,
                                            this.synchronizationContext,
                                            installerInfo.InstallerDisplayName);

                    // This result means the installer spans more than one volume, and the rest
                    // must be added as secondary volumes.
                    if (result.Result == Engine.AddResultInfo.AddResult.SecondaryVolumePromptRequired)
                    {
                        if (result.SourceInstaller == null)
                        {
                            Assert.AssertNotNull(result.SourceInstaller);
                            // Continuing here, and at the count mismatch below, skips the failure
                            // check at the end of the loop, so the next installer is still
                            // processed.
                            continue;
                        }

                        // Compare the number of installers nidist.id says are available with the number of volume directory entries in nisuite.xml
                        if (result.SourceInstaller.NumberOfVolumes != installerInfo.RootDirectoriesRelativePath.Count)
                        {
                            // For example, if nidist.id says 3 volumes while nisuite.xml lists 2
                            // directories, the remaining volumes of this installer are skipped.
                            Assert.AssertMessage("Skipping add of installer {0}. nidist.id says the following number of installers are available: {1}, but nisuite.xml lists the following number of volume directories: {2}",
                                                 result.FailedInstallerName,
                                                 result.SourceInstaller.NumberOfVolumes,
                                                 installerInfo.RootDirectoriesRelativePath.Count);

                            // We are done processing this installer
                            continue;
                        }

                        // Volume numbers start at 2 because volume 1 was added above; with 3
                        // volumes, the loop adds volumes 2 and 3.
                        for (int volumeIndex = 2;
                            volumeIndex <= installerInfo.RootDirectoriesRelativePath.Count;
                            volumeIndex++)
                        {
                            result = Engine.AddSecondaryVolumeToLibrary(
                                Path.Combine(rootDirectoryFullPath, installerInfo.RootDirectoriesRelativePath[volumeIndex]),
                                result.SourceInstaller,
                                volumeIndex,
                                this.synchronizationContext);

                            // The engine keeps asking for volumes until it has the last one; any
                            // other result ends the loop, either as a success or as a failure
                            // handled below.
                            if (result.Result != Engine.AddResultInfo.AddResult.SecondaryVolumePromptRequired)
                            {
                                if (result.IsSuccess)
                                {
                                    break;
                                }

                                // Cannot have partially installed drivers so just remove the drivers and try to continue ok.
                                if (result.SourceInstaller.IsDeviceDrivers)
                                {
                                    // A device-driver installer with a volume that could not be
                                    // added is removed from disk instead of being left partly
                                    // added.
                                    if (!Engine.DeleteInstallerFromDisk(result.SourceInstaller))
                                    {
                                        Assert.AssertMessage("Deleting a multi-volume distribution unexpectedly failed");
                                    }
                                }

                                switch (result.Result)
                                {
                                    case Engine.AddResultInfo.AddResult.WrongVolumeInserted:
                                        Assert.AssertMessage("Nisuite.xml input root volume numbers are out of sync with the paths.");
                                        // A wrong-volume result here means the nisuite.xml paths
                                        // do not match the volume numbers, so it is reported as a
                                        // read error instead.
                                        result.Result = Engine.AddResultInfo.AddResult.NonNIInstallerORReadError;
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            }
                        }
                    }
                }
                catch (ArgumentException)
                {
                    // An ArgumentException skips just this installer, and the result left by the
                    // previous step is kept.
                    Assert.AssertNotNull(installerInfo, "A null installer was found in the list given to AddSelectedInstallersSubsetToLibrary.");
                    continue;
                }

                // Something bad happened so we are done processing installers.
                if (!result.IsSuccess)
                {
                    // Stops the whole import at the first failed installer, leaving that failure
                    // as the returned result.
                    break;
                }
            }

            return result;
        }

        #endregion
    }
}
