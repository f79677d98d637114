using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TELRAVIK.Wia.CommonCode;
using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Bib.Common
{
    /// <summary>
    /// Lists the distributions of a suite folder, as its nisuite.xml describes them, for import
    /// into the library.
    /// </summary>
    public class SuiteImporter : MultiInstallerImporter
    {
        private readonly string suiteRootDirectory;

        /// <summary>
        /// Throws ArgumentException (from NISuiteXml) when the folder cannot be read as a suite,
        /// so the caller adds it as one installer, and MultiInstallerImporterException for a
        /// secondary suite volume or a suite that needs a newer BIB.
        /// </summary>
        public SuiteImporter(string suiteRootDirectory, SourceInstaller.InstallerSource source, Form owner, SynchronizationContext synchronizationContext)
            : base(source, synchronizationContext)
        {
            NISuiteXml nisuitexml = new NISuiteXml(suiteRootDirectory);

            if (nisuitexml.CurrentVolumeIndex > 1)
                throw new MultiInstallerImporterException(MultiInstallerImporterException.IssueType.SecondaryVolume);

            if (nisuitexml.MinimumRequiredVersionOfBib > VersionUtils.Version)
                throw new MultiInstallerImporterException(MultiInstallerImporterException.IssueType.RequiresHigherVersionOfBib);

            this.suiteRootDirectory = suiteRootDirectory;
            this.SuiteName = new DirectoryInfo(suiteRootDirectory).Name;

            // Each distribution gets the suite volume it lives on (null when the suite lists none);
            // enabled entries come first, then each group is sorted by display name.
            MetaTypeUtils.AddMultiple(InstallersMutable, nisuitexml.Distributions
                .Select(distribution => new NISuiteXmlDistributionInfo(distribution, nisuitexml.Volumes.FirstOrDefault(volume => volume.Index == distribution.SuiteVolumeNumber)))
                .OrderBy(i => !i.IsEnabled).ThenBy(i => i.InstallerDisplayName.Text));
        }

        /// <summary>
        /// The name of the suite folder.
        /// </summary>
        public string SuiteName { get; }

        public override Engine.AddResultInfo AddSelectedInstallersToLibrary()
        {
            Engine.AddResultInfo result = Engine.AddResultInfo.SuccessResult;
            if (SelectedInstallers.Count == 0)
                return result;

            // The library file is written once, after all the selected installers are added.
            Engine.BeginBatchUpdate(Engine.ConfigurationDataType.SourceInstallerLibrary);

            RunTaskWithWaitDialog.Run(Program.BibStringLocalizer.GetString("Global.AddingInstaller." + Source), Program.BibStringLocalizer.GetString("Global.AddingInstaller." + Source + ".Title"), () =>
            {
                result = AddSelectedInstallersSubsetToLibrary(SelectedInstallers, this.suiteRootDirectory);
            });

            Engine.EndBatchUpdate(Engine.ConfigurationDataType.SourceInstallerLibrary);

            return result;
        }
    }
}
