using System;
using System.Collections.Generic;
using System.IO;
using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Wia.CommonCode
{
    /// <summary>
    /// Reads a distribution volume's <c>nidist.id</c>, an INI file whose <c>[Distribution]</c> keys are the property names.
    /// </summary>
    public class DistributionVolumeIdFile
    {
        private const string FileName = "nidist.id";
        private const string SectionName = "Distribution";

        /// <summary>
        /// Reads nidist.id in <paramref name="distributionRootDirectory"/>. Throws ArgumentException when it is
        /// missing, unreadable or malformed, or lacks DistributionPackageGuid or VolumeNumber.
        /// </summary>
        public DistributionVolumeIdFile(string distributionRootDirectory)
        {
            ReaderHelpers.ReadOrThrowArgumentException(FileName, () =>
            {
                var ini = new MetaIniFileReader(MetaToolbox.FindFileIgnoringCase(distributionRootDirectory, FileName));
                Func<string, string> get = key => ini.GetStringValue(SectionName, key);

                this.DistributionPackageGuid = get("DistributionPackageGuid");
                string volumeNumber = get("VolumeNumber");
                if (string.IsNullOrEmpty(this.DistributionPackageGuid) || string.IsNullOrEmpty(volumeNumber))
                {
                    throw new ArgumentException(FileName + " lacks DistributionPackageGuid or VolumeNumber.");
                }

                this.DistributionGuid = get("DistributionGuid") ?? string.Empty;
                this.VolumeNumber = ReaderHelpers.ParseInt(volumeNumber, 0);
                this.TotalNumberOfVolumesInDistribution = ReaderHelpers.ParseInt(get("TotalNumberOfVolumesInDistribution"), -1);
                this.SetupExeRelativePathFromRoot = MetaToolbox.ResolveRelativePathIgnoringCase(distributionRootDirectory, get("SetupExeRelativePathFromRoot") ?? "setup.exe");
                this.UpdateInfoXmlRelativePathFromRoot = MetaToolbox.ResolveRelativePathIgnoringCase(distributionRootDirectory, get("UpdateInfoXmlRelativePathFromRoot") ?? "UpdateInfo.xml");

                this.languages = new List<MetaLanguage.Language>();
                foreach (string code in (get("DistributionLanguages") ?? string.Empty).Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    MetaLanguage.Language language;
                    if (MetaLanguage.TryParseLanguageCode(code, out language))
                    {
                        this.languages.Add(language);
                    }
                }
            });
        }

        private List<MetaLanguage.Language> languages;

        /// <summary>
        /// True if the folder holds nidist.id (name compared ignoring case). Never throws.
        /// </summary>
        public static bool DistributionVolumeIdFileExists(string distributionRootDirectory)
        {
            try
            {
                return File.Exists(MetaToolbox.FindFileIgnoringCase(distributionRootDirectory, FileName));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string DistributionPackageGuid { get; private set; }

        /// <summary>
        /// The distribution GUID, "" when absent.
        /// </summary>
        public string DistributionGuid { get; private set; }

        /// <summary>
        /// This volume's number, 1 = primary.
        /// </summary>
        public int VolumeNumber { get; private set; }

        /// <summary>
        /// The distribution's volume count, -1 when absent (legacy).
        /// </summary>
        public int TotalNumberOfVolumesInDistribution { get; private set; }

        /// <summary>
        /// setup.exe's path relative to the root (default "setup.exe").
        /// </summary>
        public string SetupExeRelativePathFromRoot { get; private set; }

        /// <summary>
        /// UpdateInfo.xml's path relative to the root (default "UpdateInfo.xml").
        /// </summary>
        public string UpdateInfoXmlRelativePathFromRoot { get; private set; }

        /// <summary>
        /// The distribution's languages, as a new set; unknown codes are skipped.
        /// </summary>
        public HashSet<MetaLanguage.Language> DistributionLanguages
        {
            get { return new HashSet<MetaLanguage.Language>(this.languages); }
        }
    }
}
