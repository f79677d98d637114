/*
 * Imports installers from the update service's download cache. The constructor finds the cache
 * directory from the registry, and a config.ini setting overrides it when that setting names an
 * existing directory. It then reads a suite description from each subdirectory and keeps each
 * distribution whose media directories are all accessible, with duplicates merged. The result goes
 * into the installer list, with enabled entries first. AddSelectedInstallersToLibrary later copies
 * the user's selection from that same cache directory inside one batch update of the library.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using TELRAVIK.Wia.CommonCode;
using static TELRAVIK.Wia.CommonCode.NISuiteXml;
using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Bib.Common
{
    public class UpdateServiceImporter : MultiInstallerImporter
    {
        private const string UpdateServiceRegKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\National Instruments\Update Service\CurrentVersion";
        private const string UpdateServiceInstallerCacheDirRegValueName = "InstallerCacheDir";
        private static readonly string updateServiceFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\National Instruments\Update Service";
        private static readonly string updateServiceConfigPath = updateServiceFolderPath + @"\config.ini";
        
        private readonly string installerCacheDirectory;
        
        public UpdateServiceImporter(SynchronizationContext synchronizationContext)
            : base(SourceInstaller.InstallerSource.NIUpdateService, synchronizationContext)
        {
            // Without the registry value nothing is imported, and installerCacheDirectory stays
            // null.
            if (!IsUpdateServiceInstalled)
                return;

            // Determine installer cache directory from registry
            // This (the detect InstallerCacheDir) is the default, but as of the 2011 release the configuration file may override it.
            try
            {
                string installerCacheDir = (string)Registry.GetValue(UpdateServiceRegKey, UpdateServiceInstallerCacheDirRegValueName, null);
                // A registry path that does not exist is ignored, leaving installerCacheDirectory
                // null unless the config file supplies one.
                if (Directory.Exists(installerCacheDir))
                    installerCacheDirectory = installerCacheDir;
            }
            catch
            {
            }

            // Has the installer cache directory been changed by the net user configuration file?
            // Look for the file, and if it exists, read it; a value that points to a non-existent path is ignored.
            // Also, no exceptions are expected when reading the file and if anything, just use the first location.
            try
            {
                string maybeNetUserInstallerCacheDirectory
                    = new MetaIniFileReader(updateServiceConfigPath).GetStringValue("Options", "UpdateDownloadDir");

                // The config value only replaces the registry path when it names an existing
                // directory. A missing or unreadable file throws ArgumentException, which leaves
                // the registry choice in place.
                if (Directory.Exists(maybeNetUserInstallerCacheDirectory))
                    installerCacheDirectory = maybeNetUserInstallerCacheDirectory;
            }
            catch (ArgumentException)
            {
            }

            if (installerCacheDirectory == null)
                return;

            IEnumerable<DirectoryInfo> dataCacheDirectories;
            try
            {
                dataCacheDirectories = new DirectoryInfo(installerCacheDirectory).EnumerateDirectories();
            }
            catch
            {
                // If the cache directory cannot be enumerated, the importer keeps an empty
                // installer list instead of failing construction.
                return;
            }

            // The set relies on NISuiteXmlDistributionInfo.Equals. When two caches hold the same
            // package, only the first one found is kept, because HashSet.Add ignores later
            // duplicates.
            HashSet<NISuiteXmlDistributionInfo> mutableInstallers = new HashSet<NISuiteXmlDistributionInfo>();
            foreach (DirectoryInfo dataCacheDirectory in dataCacheDirectories)
            {
                try
                {
                    // A subdirectory whose suite description cannot be read throws, and the outer
                    // catch skips that subdirectory.
                    TELRAVIK.Wia.CommonCode.NISuiteXml nisuitexml = new TELRAVIK.Wia.CommonCode.NISuiteXml(dataCacheDirectory.FullName);

                    // Skip the cache if the minimum required version of BIB exceeds this version
                    if (nisuitexml.MinimumRequiredVersionOfBib > VersionUtils.Version)
                        continue;

                    foreach (Distribution distribution in nisuitexml.Distributions)
                    {
                        try
                        {
                            // Passing no volume means only the distribution GUID can mark an entry
                            // as device drivers. The key list is copied first so the dictionary
                            // can be rewritten while it is walked. With cache subdirectory "A" and
                            // root "disk1", the stored root becomes "A\disk1".
                            NISuiteXmlDistributionInfo mutableInstaller = new NISuiteXmlDistributionInfo(distribution, null);

                            // Make the paths relative to the BIBCache root
                            foreach (int key in new List<int>(mutableInstaller.RootDirectoriesRelativePath.Keys))
                                mutableInstaller.RootDirectoriesRelativePath[key] = Path.Combine(dataCacheDirectory.Name, mutableInstaller.RootDirectoriesRelativePath[key]);

                            // Control gets set if all the files are available
                            bool dataCacheAvailable = true;
                            // The entry is dropped if any of its roots is not accessible under the
                            // cache directory. For example, "A\disk1" is checked at
                            // <cache>\A\disk1.
                            foreach (string mediaPath in mutableInstaller.RootDirectoriesRelativePath.Values)
                            {
                                if (dataCacheAvailable && !SourceInstaller.IsSourceInstallerAccessible(Path.Combine(installerCacheDirectory, mediaPath)))
                                {
                                    dataCacheAvailable = false;
                                }
                            }

                            if (dataCacheAvailable)
                                mutableInstallers.Add(mutableInstaller);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
            // OrderBy(!IsEnabled) puts false first, so enabled entries come before locked ones,
            // and each group is sorted by display name.
            MetaTypeUtils.AddMultiple(InstallersMutable, mutableInstallers.OrderBy(i => !i.IsEnabled).ThenBy(i => i.InstallerDisplayName.Text));
        }

        /// <summary>
        /// The service counts as installed when the cache-directory registry value is present and
        /// non-empty. Registry errors count as not installed.
        /// </summary>
        public static bool IsUpdateServiceInstalled
        {
            get
            {
                try
                {
                    return !string.IsNullOrEmpty((string)Registry.GetValue(UpdateServiceRegKey, UpdateServiceInstallerCacheDirRegValueName, null));
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public override Engine.AddResultInfo AddSelectedInstallersToLibrary()
        {
            Engine.AddResultInfo result = Engine.AddResultInfo.SuccessResult;
            // With no cache directory or no selection, this returns success without touching the
            // library.
            if (installerCacheDirectory == null || SelectedInstallers.Count == 0)
                return result;

            // The library changes are grouped into a single batch update.
            Engine.BeginBatchUpdate(Engine.ConfigurationDataType.SourceInstallerLibrary);

            // The copy runs behind a wait dialog, and the result is captured from inside the
            // lambda. EndBatchUpdate follows only after Run returns.
            RunTaskWithWaitDialog.Run(Program.BibStringLocalizer.GetString("Global.AddingInstaller.Update"), Program.BibStringLocalizer.GetString("Global.AddingInstaller.Update.Title"), () =>
            {
                // Add the distributions to the library
                result = AddSelectedInstallersSubsetToLibrary(SelectedInstallers, installerCacheDirectory);
            });

            Engine.EndBatchUpdate(Engine.ConfigurationDataType.SourceInstallerLibrary);

            return result;
        }
    }
}
