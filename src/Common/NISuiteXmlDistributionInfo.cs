/*
 * Builds an installer entry from one distribution in a suite description and decides how it can be
 * selected. The constructor copies the distribution's names, ids and relative root directories,
 * and reads whether it is already in the library, whether it is downloaded, and whether it needs a
 * newer suite builder than the one installed. It uses those flags to set IsEnabled and a fixed
 * CheckType. Equals and GetHashCode identify entries by package GUID, or by distribution id when
 * no package GUID is present. This lets hash sets merge duplicates.
 */
using TELRAVIK.Wia.CommonCode;
using static TELRAVIK.Wia.CommonCode.NISuiteXml;

namespace TELRAVIK.Bib.Common
{
    public class NISuiteXmlDistributionInfo : Installer, ICheckType
    {
        private readonly int suiteVolumeNumber;
        private readonly VolumeToDirectoryDictionary rootDirectoriesRelativePath;
        private readonly string distributionId;
        private readonly bool isInLibrary;
        private readonly bool isDownloaded;
        private readonly bool isHigherVersionOfMetaSuiteBuilderRequired;
        private readonly CheckType checkType;

        public NISuiteXmlDistributionInfo(Distribution distribution, Volume volume)
        {
            Assert.AssertNotNull(distribution);

            // The assert reports the null in debug runs, and the exception still stops
            // construction when asserts do not halt.
            if (distribution == null) throw new System.ArgumentException("distribution cannot be null.", nameof(distribution));

            // Must be initialized before setting IsEnabled, because IsEnabled depends on it
            isInLibrary = Engine.SourceInstallerLibraryCollection.Contains(distribution);

            // Copy the relative file root directories.  Any additional labeling logic will happen later.
            rootDirectoriesRelativePath = new VolumeToDirectoryDictionary(distribution.RelativeRootDirectories);
            // Every entry must point at least one volume to a directory, because later code
            // resolves and checks each root path.
            if (rootDirectoriesRelativePath.Count == 0) throw new System.ArgumentException("Distribution must have at least one root directory.", nameof(distribution));

            InstallerNames = new LanguageTextPairDictionary(distribution.Names);

            distributionId = distribution.Id;
            suiteVolumeNumber = distribution.SuiteVolumeNumber;
            DistributionPackageGuid = distribution.DistributionPackageGuid;

            // An entry counts as device drivers when its distribution GUID matches a fixed GUID,
            // or when it has no distribution GUID and its volume is a device-driver volume with
            // that same id. The second test only runs when a volume is passed in.
            this.IsDeviceDrivers = distribution.DistributionGuid.Equals("{D6FB44F4-CD59-4d6b-856F-66A3D06BCE94}", System.StringComparison.OrdinalIgnoreCase)

                                   // The following clause is also been used to identify device drivers. 
                                   // It is suspicious in that the driverset installers are also stored in the volume
                                   // "{D6FB44F4-CD59-4d6b-856F-66A3D06BCE94}" in NISuite.xml. But, as long as they have a distribution entry
                                   // with an empty DistributionGuid, they get caught by the first clause of this expression,
                                   // never reaching the second clause.
                                   || (volume != null
                                       && distribution.DistributionGuid.Length == 0
                                       && volume.VolumeType == Volume.VolumeTypeOption.DeviceDriver
                                       && volume.Id.Equals("{D6FB44F4-CD59-4d6b-856F-66A3D06BCE94}", System.StringComparison.OrdinalIgnoreCase));

            isDownloaded = distribution.IsDownloaded;
            // The entry needs a newer builder when its required builder version is greater than
            // the version read from the installed suite builder executable.
            isHigherVersionOfMetaSuiteBuilderRequired = distribution.MinimumRequiredVersionOfMetaSuiteBuilder > VersionUtils.MetaSuiteBuilderVersion;

            // Enabled entries can be toggled by the user. Entries already in the library are shown
            // checked and locked. Entries that are not downloaded, need a newer builder, or are
            // device drivers are shown unchecked and locked.
            if (IsEnabled)
            {
                checkType = CheckType.Enabled;
            }
            else if (isInLibrary)
            {
                checkType = CheckType.DisabledAlwaysChecked;
            }
            else if (!isDownloaded || isHigherVersionOfMetaSuiteBuilderRequired || IsDeviceDrivers)
            {
                checkType = CheckType.DisabledAlwaysUnchecked;
            }
            else
            {
                checkType = CheckType.Enabled;
                Assert.AssertMessage("Invalid combination of isDownloaded and isInLibrary");
            }
        }

        public int SuiteVolumeNumber
        {
            get { return suiteVolumeNumber; }
        }

        public VolumeToDirectoryDictionary RootDirectoriesRelativePath
        {
            get { return rootDirectoriesRelativePath; }
        }

        public string DistributionId
        {
            get { return distributionId; }
        }

        public bool IsInLibrary
        {
            get { return isInLibrary; }
        }

        public bool IsDownloaded
        {
            get { return isDownloaded; }
        }

        public bool IsHigherVersionOfMetaSuiteBuilderRequired
        {
            get { return isHigherVersionOfMetaSuiteBuilderRequired; }
        }

        public bool IsEnabled
        {
            // This is true only when the entry is downloaded, not already in the library, usable
            // with the current builder, and not device drivers.
            get { return isDownloaded && !isInLibrary && !IsHigherVersionOfMetaSuiteBuilderRequired && !IsDeviceDrivers; }
        }

        public CheckType CheckType
        {
            get { return checkType; }
        }

        public override bool Equals(object obj)
        {
            NISuiteXmlDistributionInfo distributionInfo = obj as NISuiteXmlDistributionInfo;
            if (distributionInfo == null)
            {
                // An object of another type is compared with the base class's Equals.
                return base.Equals(obj);
            }

            // Ids are compared only when neither entry has a package GUID. If only one entry has a
            // GUID, the two GUIDs are compared, and a GUID "X" never equals an empty one. Both
            // comparisons ignore case.
            if (string.IsNullOrEmpty(this.DistributionPackageGuid) && string.IsNullOrEmpty(distributionInfo.DistributionPackageGuid))
            {
                return string.Equals(this.DistributionId, distributionInfo.DistributionId, System.StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                return string.Equals(this.DistributionPackageGuid, distributionInfo.DistributionPackageGuid, System.StringComparison.OrdinalIgnoreCase);
            }
        }

        public override int GetHashCode()
        {
            // Hashed without regard to case, as Equals compares.
            if (string.IsNullOrEmpty(this.DistributionPackageGuid))
            {
                // This follows Equals: entries without a package GUID hash by id, and entries with
                // one hash by GUID, ignoring case.
                return System.StringComparer.OrdinalIgnoreCase.GetHashCode(this.DistributionId);
            }

            return System.StringComparer.OrdinalIgnoreCase.GetHashCode(this.DistributionPackageGuid);
        }
    }
}
