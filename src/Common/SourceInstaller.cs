using TELRAVIK.Wia.CommonCode;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Bib.Common
{

    [DataContract(Namespace = "")]
    public class SourceInstaller : Installer
    {
        /// <summary>
        /// Ensures primaryVolumeRootDirectoryFullPath manipulations go through the RootDirectoryFullPath property which takes care
        /// of the directory separator char.
        /// </summary>
        private string primaryVolumeRootDirectoryFullPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceInstaller"/> class.
        /// </summary>
        /// <param name="sourceInstallerRootDirectoryFullPath">Source installer root directory (in <see cref="DistributionVolumeIdFile"/> format) exists.</param>
        /// <param name="source">The source.</param>
        /// <param name="installerName">Name of the installer.</param>
        /// <exception cref="ArgumentException">
        /// Source installer root directory cannot be null.;sourceInstallerRootDirectoryFullPath
        /// or
        /// This is not a valid source installer. Distribution Package GUID is empty.;sourceInstallerRootDirectoryFullPath
        /// or
        /// This is not a valid source installer. Volume number is less than 1.
        /// or
        /// This is not a valid source installer. Total number of volumes in the distribution is 0.
        /// or
        /// This is not a valid source installer. Setup.ini is missing or cannot be read.;sourceInstallerRootDirectoryFullPath
        /// or
        /// No installer name found.
        /// or
        /// No installer languages found.
        /// </exception>
        /// <exception cref="SourceInstallerException">
        /// User is trying to add the second volume of a multi-volume distribution before adding the first volume.
        /// or
        /// This is an old, unsupported installer. The installer is pre MIF 3.3 and it is multi-volume.
        /// or
        /// This is an old, unsupported installer. Installer Name field in UpdateInfo.xml is empty.
        /// </exception>
        public SourceInstaller(string sourceInstallerRootDirectoryFullPath, InstallerSource source, LanguageTextPair installerName = null)
        {
            if (sourceInstallerRootDirectoryFullPath == null)
                throw new ArgumentException("Source installer root directory cannot be null.", "sourceInstallerRootDirectoryFullPath");

            Source = source;
            // Set before any validation, so the path is normalised with a trailing separator even
            // for the checks that follow.
            RootDirectoryFullPath = sourceInstallerRootDirectoryFullPath;

            DistributionVolumeIdFile distributionVolumeIdFile = new DistributionVolumeIdFile(sourceInstallerRootDirectoryFullPath);

            DistributionPackageGuid = distributionVolumeIdFile.DistributionPackageGuid;
            if (String.IsNullOrEmpty(DistributionPackageGuid))
                throw new ArgumentException("This is not a valid source installer. Distribution Package GUID is empty.", "sourceInstallerRootDirectoryFullPath");

            // Device-driver distributions are recognised solely by this distribution GUID,
            // compared without regard to case.
            IsDeviceDrivers = distributionVolumeIdFile.DistributionGuid.Equals("{D6FB44F4-CD59-4d6b-856F-66A3D06BCE94}", StringComparison.OrdinalIgnoreCase);

            // Created before the volume checks so the dictionary is never null on a constructed
            // instance, even though the primary constructor never fills it.
            SecondaryVolumesRootDirectoriesFullPath = new VolumeToDirectoryDictionary();

            // Only volume 1 can start a source installer; later volumes are attached afterwards as
            // secondary volumes, so adding one first raises a dedicated issue type the caller can
            // report.
            if (distributionVolumeIdFile.VolumeNumber < 1)
            {
                throw new ArgumentException("This is not a valid source installer. Volume number is less than 1.");
            }
            else if (distributionVolumeIdFile.VolumeNumber >= 2)
            {
                throw new SourceInstallerException(SourceInstallerException.IssueType.AddingSecondaryVolumeFirst, "User is trying to add the second volume of a multi-volume distribution before adding the first volume.");
            }

            NumberOfVolumes = distributionVolumeIdFile.TotalNumberOfVolumesInDistribution;
            // -1 is the only accepted non-positive value; it marks a VOLUMEID.TXT without a volume
            // total and is resolved below. Zero and values below -1 are rejected.
            if (NumberOfVolumes == 0 || NumberOfVolumes < -1)
                throw new ArgumentException("This is not a valid source installer. Total number of volumes in the distribution is 0.");

            // It is possible to have VOLUMEID.TXT already existing in a -1 format for a build from source installer. 
            // Distribution pipeline is not required to generate VOLUMEID.TXT.
            if (NumberOfVolumes == -1)
            {
                // It's not possible to have two volumes because this is early MIF. If multiple-volume, check for volume 2 setup.exe
                bool isVolumeTwoPresent;
                try
                {
                    // Setup.ini sits next to setup.exe at the same relative path; only an exact
                    // "Volume=2" line, ignoring case, marks a multi-volume pre-MIF 3.3 installer.
                    isVolumeTwoPresent = File.ReadLines(Path.Combine(sourceInstallerRootDirectoryFullPath, Path.ChangeExtension(distributionVolumeIdFile.SetupExeRelativePathFromRoot, "ini"))).Any(line => line.Equals("Volume=2", StringComparison.OrdinalIgnoreCase));
                }
                catch
                {
                    throw new ArgumentException("This is not a valid source installer. Setup.ini is missing or cannot be read.", "sourceInstallerRootDirectoryFullPath");
                }

                if (isVolumeTwoPresent)
                    throw new SourceInstallerException(SourceInstallerException.IssueType.UnsupportedNIInstaller, "This is an old, unsupported installer. The installer is pre MIF 3.3 and it is multi-volume.");

                // A -1 installer with no volume 2 line is treated as single volume, so
                // NumberOfVolumes is always at least 1 once construction succeeds.
                NumberOfVolumes = 1;
            }

            UpdateInfoXml updateInfoXml = new UpdateInfoXml(Path.Combine(sourceInstallerRootDirectoryFullPath, distributionVolumeIdFile.UpdateInfoXmlRelativePathFromRoot));
            // Titles from UpdateInfo.xml win over the passed name; the passed name is used only
            // when the file has no titles, and an empty or whitespace name counts as absent.
            if (updateInfoXml.DistributionTitles.Count > 0)
            {
                InstallerNames = updateInfoXml.DistributionTitles;
            }
            else if (installerName != null && !String.IsNullOrWhiteSpace(installerName.Text))
            {
                //For upgrading the repository from 3.0.2 and earlier versions - 'installerName' is the EDD Name in that case.
                InstallerNames = new LanguageTextPairDictionary(installerName.Language, installerName.Text);
            }
            else
            {
                throw new SourceInstallerException(SourceInstallerException.IssueType.UnsupportedNIInstaller, "This is an old, unsupported installer. Installer Name field in UpdateInfo.xml is empty.");
            }

            // Checked after the name so an installer without a name is reported as unsupported
            // before any version mismatch.
            if (updateInfoXml.MinimumRequiredVersionOfMetaSuiteBuilder > VersionUtils.MetaSuiteBuilderVersion)
            {
                throw new SourceInstallerException(SourceInstallerException.IssueType.RequiresHigherVersionOfMetaSuiteBuilder, "This source installer requires a higher version of MetaSuiteBuilder than this version of BIB supports.");
            }

            Languages = distributionVolumeIdFile.DistributionLanguages;
            if (Languages.Count == 0)
            {
                throw new ArgumentException("No installer languages found.");
            }

            DistributionType = updateInfoXml.DistributionType;
            EULADepotRelativePathToZip = updateInfoXml.EULADepotRelativePathToZip;
            EULADepotVersion = updateInfoXml.EULADepotVersion;
            LongestPath = updateInfoXml.LongestPath;
            Size = updateInfoXml.DistributionSize;
        }

        /// <summary>
        /// Constructor used in the cloning operations.
        /// </summary>
        /// <param name="distributionPackageGuid">The distribution package unique identifier.</param>
        /// <param name="distributionType">Type of the distribution.</param>
        /// <param name="eulaDepotRelativePathToZip">The EULA depot relative path to zip.</param>
        /// <param name="eulaDepotVersion">The EULA depot version.</param>
        /// <param name="installerDisplayName">Display name of the installer.</param>
        /// <param name="installerNames">Name of the installer.</param>
        /// <param name="isDeviceDrivers">if set to <c>true</c> [is device drivers].</param>
        /// <param name="languages">The languages.</param>
        /// <param name="longestPath">The longest path.</param>
        /// <param name="numberOfVolumes">The number of volumes.</param>
        /// <param name="rootDirectoryFullPath">The root directory full path.</param>
        /// <param name="secondaryVolumesRootDirectoriesFullPath">The secondary volumes root directories full path.</param>
        /// <param name="size">The size.</param>
        /// <param name="source">The source.</param>
        private SourceInstaller(string distributionPackageGuid, string distributionType, string eulaDepotRelativePathToZip, string eulaDepotVersion, LanguageTextPair installerDisplayName, LanguageTextPairDictionary installerNames,
            bool isDeviceDrivers, IEnumerable<TELRAVIK.Wia.CommonCode.MetaLanguage.Language> languages, int longestPath, int numberOfVolumes, string rootDirectoryFullPath,
            VolumeToDirectoryDictionary secondaryVolumesRootDirectoriesFullPath, long size, InstallerSource source)
        {
            DistributionPackageGuid = distributionPackageGuid;
            DistributionType = distributionType;
            EULADepotRelativePathToZip = eulaDepotRelativePathToZip;
            EULADepotVersion = eulaDepotVersion;
            InstallerDisplayName = installerDisplayName;
            // The collections are copied so a clone shares no mutable dictionary or set with the
            // instance it came from.
            InstallerNames = new LanguageTextPairDictionary(installerNames);
            IsDeviceDrivers = isDeviceDrivers;
            Languages = new HashSet<TELRAVIK.Wia.CommonCode.MetaLanguage.Language>(languages);
            LongestPath = longestPath;
            NumberOfVolumes = numberOfVolumes;
            RootDirectoryFullPath = rootDirectoryFullPath;
            SecondaryVolumesRootDirectoriesFullPath = new VolumeToDirectoryDictionary(secondaryVolumesRootDirectoriesFullPath);
            Size = size;
            Source = source;
        }

        public enum InstallerSource
        {
            Copy,
            Shortcut,
            NIUpdateService,
        }

        [DataMember]
        public string EULADepotRelativePathToZip { get; private set; }

        [DataMember]
        public string EULADepotVersion { get; private set; }

        [DataMember]
        public string DistributionType { get; private set; }

        [DataMember]
        public int LongestPath { get; private set; }

        /// <summary>
        /// Gets the number of volumes in the distribution.
        /// Values will be greater than 0.
        /// </summary>
        [DataMember(Order = 2)]
        public int NumberOfVolumes { get; private set; }

        /// <summary>
        /// Gets or sets the installer root directory full path. The path has a trailing directory separator char.
        /// </summary>
        [DataMember]
        public string RootDirectoryFullPath
        {
            get
            {
                return primaryVolumeRootDirectoryFullPath;
            }
            set
            {
                // Throws if given null, since the extension is called on the value; the
                // constructor checks for null before reaching here.
                primaryVolumeRootDirectoryFullPath = value.AppendDirectorySeparatorCharIfNotPresent();
            }
        }

        /// <summary>
        /// Gets a dictionary of non-primary volume numbers and their directory full paths (without the trailing directory separator char).
        /// The Key is the volume number, the Value is the directory full path.
        /// </summary>
        [DataMember(Order = 2)]
        public VolumeToDirectoryDictionary SecondaryVolumesRootDirectoriesFullPath { get; private set; }

        [DataMember]
        public long Size { get; private set; }

        [DataMember]
        public InstallerSource Source { get; private set; }

        /// <summary>
        /// Private, yet serialized so the language set survives a round trip; exposed only through
        /// the localized string.
        /// </summary>
        [DataMember]
        private HashSet<TELRAVIK.Wia.CommonCode.MetaLanguage.Language> Languages { get; set; }

        /// <summary>
        /// Determines whether [is multiple volume].
        /// </summary>
        public bool IsMultipleVolume
        {
            get { return NumberOfVolumes > 1; }
        }

        /// <summary>
        /// Determines whether [is source installer accessible] [the specified root directory full path].
        /// </summary>
        /// <param name="rootDirectoryFullPath">The root directory full path.</param>
        /// <returns>
        ///   <c>true</c> if [is source installer accessible] [the specified root directory full path]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSourceInstallerAccessible(string rootDirectoryFullPath)
        {
            return DistributionVolumeIdFile.DistributionVolumeIdFileExists(rootDirectoryFullPath);
        }

        /// <summary>
        /// Gets the languages localized string.
        /// </summary>
        public string LanguagesLocalizedString
        {
            get { return MetaLanguageLocalizer.GetLocalizedStringMultiple(Languages); }
        }

        /// <summary>
        /// Gets the path string.
        /// </summary>
        public string PathString
        {
            // Strips the trailing separator that the setter always adds, for display in the path
            // column.
            get { return RootDirectoryFullPath.RemoveTrailingDirectorySeparatorCharIfPresent(); }
        }

        /// <summary>
        /// Gets the source localized string.
        /// </summary>
        public string SourceLocalizedString
        {
            // The resource key is "Global." plus the enum name, for example "Global.Shortcut";
            // renaming an enum member breaks the lookup.
            get { return Program.BibStringLocalizer.GetString("Global." + Source.ToString()); }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        public SourceInstaller Clone()
        {
            return new SourceInstaller(DistributionPackageGuid, DistributionType, EULADepotRelativePathToZip, EULADepotVersion, InstallerDisplayName, InstallerNames,
                IsDeviceDrivers, Languages, LongestPath, NumberOfVolumes, RootDirectoryFullPath, SecondaryVolumesRootDirectoriesFullPath, Size, Source);
        }

        /// <summary>
        /// Checks whether the volume that user begin building from specified in ExpectedVolume value is expected or not.
        /// </summary>
        /// <param name="rootDirectoryFullPathOfSecondaryVolume">The root directory full path of secondary volume.</param>
        /// <param name="expectedVolume">The expected volume.</param>
        public bool IsExpectedVolumeOfDistribution(string rootDirectoryFullPathOfSecondaryVolume, int expectedVolume)
        {
            try
            {
                if (DistributionVolumeIdFile.DistributionVolumeIdFileExists(rootDirectoryFullPathOfSecondaryVolume))
                {
                    DistributionVolumeIdFile distributionVolumeIdFile = new DistributionVolumeIdFile(rootDirectoryFullPathOfSecondaryVolume);
                    // A secondary volume matches only when it carries the same package GUID,
                    // ignoring case, and exactly the expected volume number.
                    if (DistributionPackageGuid.Equals(distributionVolumeIdFile.DistributionPackageGuid, StringComparison.OrdinalIgnoreCase) && distributionVolumeIdFile.VolumeNumber == expectedVolume)
                        return true;
                }

                return false;
            }
            catch (ArgumentException)
            {
                // DistributionVolumeIdFile constructor throws ArgumentException if the mandatory property could not be found in the file.
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance is source installer accessible.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is source installer accessible; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSourceInstallerAccessible()
        {
            // The installer counts as accessible only if the primary volume and every recorded
            // secondary volume still have their volume file; an empty secondary dictionary leaves
            // just the primary check.
            if (!DistributionVolumeIdFile.DistributionVolumeIdFileExists(RootDirectoryFullPath))
            {
                return false;
            }

            foreach (var volumeDir in SecondaryVolumesRootDirectoriesFullPath.Values)
            {
                if (!DistributionVolumeIdFile.DistributionVolumeIdFileExists(volumeDir))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The serializer skips constructors, so these defaults cover data written before these
        /// members existed; members present in the stream overwrite them afterwards.
        /// </summary>
        [OnDeserializing]
        private void SetDefaultValuesForPropertiesMissingOnDeserialization(StreamingContext c)
        {
            NumberOfVolumes = 1;
            SecondaryVolumesRootDirectoriesFullPath = new VolumeToDirectoryDictionary();
        }

        /// <summary>
        /// SourceInstaller exception.
        /// </summary>
        public class SourceInstallerException : Exception
        {
            public enum IssueType
            {
                AddingSecondaryVolumeFirst,
                UnsupportedNIInstaller,
                RequiresHigherVersionOfMetaSuiteBuilder,
            }

            public SourceInstallerException(IssueType issue) : base()
            {
                Issue = issue;
            }

            public SourceInstallerException(IssueType issue, string message) : base(message)
            {
                Issue = issue;
            }

            private SourceInstallerException()
            {
            }

            public IssueType Issue { get; private set; }

            public override string ToString()
            {
                // Fails if IssueType gains or loses members, so this switch is kept in step with
                // the enum.
                Assert.AssertAssumedEnumValueCount(typeof (IssueType), 3);

                string issueText;
                switch (Issue)
                {
                    case IssueType.AddingSecondaryVolumeFirst:
                        issueText = "User is directly adding the second volume of a multi-volume distribution.";
                        break;
                    case IssueType.UnsupportedNIInstaller:
                        issueText = "The name of the installer is missing.";
                        break;
                    case IssueType.RequiresHigherVersionOfMetaSuiteBuilder:
                        issueText = "This installer requires a higher version of MetaSuiteBuilder than this version of BIB supports.";
                        break;
                    default:
                        Assert.AssertMessage("Unknown IssueType enum found.");
                        issueText = String.Empty;
                        break;
                }
                // Prefixes the issue description to the standard exception text, which carries the
                // message and stack trace.
                return issueText + base.ToString();
            }
        }
    }
}
