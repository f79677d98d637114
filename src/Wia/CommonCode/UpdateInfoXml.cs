using System;
using System.IO;
using System.Xml.Linq;
using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Wia.CommonCode
{
    /// <summary>
    /// Reads a distribution's UpdateInfo.xml.
    /// </summary>
    public class UpdateInfoXml
    {
        /// <summary>
        /// Reads the file (its name compared ignoring case). Throws ArgumentException when it is missing or
        /// malformed, or holds a bad number or version.
        /// </summary>
        public UpdateInfoXml(string updateInfoXmlFullPath)
        {
            ReaderHelpers.ReadOrThrowArgumentException("UpdateInfo.xml", () =>
            {
                string path = MetaToolbox.NormalizeSeparators(updateInfoXmlFullPath);
                XElement root = XDocument.Load(MetaToolbox.FindFileIgnoringCase(Path.GetDirectoryName(path), Path.GetFileName(path))).Root;

                this.DistributionTitles = ReaderHelpers.ReadNames(root);
                this.MinimumRequiredVersionOfMetaSuiteBuilder = ReaderHelpers.ParseVersion(ReaderHelpers.ElementValue(root, "minimumMetaSuiteBuilderVersion"));
                this.DistributionType = ReaderHelpers.ElementValue(root, "distributionType");
                this.EULADepotRelativePathToZip = MetaToolbox.NormalizeSeparators(ReaderHelpers.ElementValue(root, "eulaDepot") ?? string.Empty);
                XElement eulaDepot = root.Element("eulaDepot");
                this.EULADepotVersion = eulaDepot == null ? string.Empty : ((string)eulaDepot.Attribute("version") ?? string.Empty).Trim();
                this.LongestPath = ReaderHelpers.ParseInt(ReaderHelpers.ElementValue(root, "longestPath"), 0);
                this.DistributionSize = ReaderHelpers.ParseLong(ReaderHelpers.ElementValue(root, "size"), 0);
            });
        }

        /// <summary>
        /// The distribution's titles by language; may be empty.
        /// </summary>
        public LanguageTextPairDictionary DistributionTitles { get; private set; }

        /// <summary>
        /// 0.0 when absent.
        /// </summary>
        public Version MinimumRequiredVersionOfMetaSuiteBuilder { get; private set; }

        /// <summary>
        /// Null when absent.
        /// </summary>
        public string DistributionType { get; private set; }

        /// <summary>
        /// The EULA depot zip, relative to setup.exe's folder; "" when absent.
        /// </summary>
        public string EULADepotRelativePathToZip { get; private set; }

        /// <summary>
        /// The EULA depot version; "" when absent.
        /// </summary>
        public string EULADepotVersion { get; private set; }

        /// <summary>
        /// Characters in the longest path below the root; 0 when absent.
        /// </summary>
        public int LongestPath { get; private set; }

        /// <summary>
        /// The distribution's size in KB; 0 when unknown.
        /// </summary>
        public long DistributionSize { get; private set; }
    }
}
