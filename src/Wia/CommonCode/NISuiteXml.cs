using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Wia.CommonCode
{
    /// <summary>
    /// Reads a suite's nisuite.xml: its distributions and volumes.
    /// </summary>
    public class NISuiteXml
    {
        private const string FileName = "nisuite.xml";

        /// <summary>
        /// Reads nisuite.xml in <paramref name="suiteRootDirectory"/> (name compared ignoring case). Throws
        /// ArgumentException when the folder or file is missing or unreadable, or the XML is bad.
        /// </summary>
        public NISuiteXml(string suiteRootDirectory)
        {
            ReaderHelpers.ReadOrThrowArgumentException(FileName, () =>
            {
                XElement root = XDocument.Load(MetaToolbox.FindFileIgnoringCase(suiteRootDirectory, FileName)).Root;
                this.MinimumRequiredVersionOfBib = ReaderHelpers.ParseVersion((string)root.Attribute("minimumBibVersion"));
                this.Distributions = root.Elements("distribution")
                    .Where(d => !string.IsNullOrWhiteSpace((string)d.Attribute("id")) && d.Elements("inputRoot").Any())
                    .Select(d => new Distribution(d, suiteRootDirectory)).ToList();

                XElement volumeInfo = root.Element("volumeInfo") ?? new XElement("volumeInfo");
                this.CurrentVolumeIndex = ReaderHelpers.ParseInt((string)volumeInfo.Attribute("currentIndex"), 1);
                this.Volumes = volumeInfo.Elements("volume").Select((v, i) => new Volume(v, i + 1)).ToList();
            });
        }

        /// <summary>
        /// 0.0 when absent.
        /// </summary>
        public Version MinimumRequiredVersionOfBib { get; private set; }

        /// <summary>
        /// The distributions, in file order.
        /// </summary>
        public IList<Distribution> Distributions { get; private set; }

        public IList<Volume> Volumes { get; private set; }

        /// <summary>
        /// The index of the volume this file belongs to; 1 when absent.
        /// </summary>
        public int CurrentVolumeIndex { get; private set; }

        /// <summary>
        /// One distribution of the suite.
        /// </summary>
        public class Distribution
        {
            internal Distribution(XElement element, string suiteRootDirectory)
            {
                this.Id = ((string)element.Attribute("id")).Trim();
                this.DistributionPackageGuid = (string)element.Attribute("packageGuid") ?? this.Id;
                this.DistributionGuid = (string)element.Attribute("distGuid") ?? string.Empty;
                this.SuiteVolumeNumber = ReaderHelpers.ParseInt((string)element.Attribute("suiteVolume"), 1);
                this.IsDownloaded = bool.Parse((string)element.Attribute("downloaded") ?? "true");
                this.MinimumRequiredVersionOfMetaSuiteBuilder = ReaderHelpers.ParseVersion((string)element.Attribute("minimumMetaSuiteBuilderVersion"));
                this.Names = ReaderHelpers.ReadNames(element);
                this.RelativeRootDirectories = new VolumeToDirectoryDictionary();
                foreach (XElement inputRoot in element.Elements("inputRoot"))
                {
                    this.RelativeRootDirectories[ReaderHelpers.ParseInt((string)inputRoot.Attribute("distVolume"), 1)] =
                        MetaToolbox.ResolveRelativePathIgnoringCase(suiteRootDirectory, inputRoot.Value.Trim());
                }
            }

            public string Id { get; private set; }

            /// <summary>
            /// Equals <see cref="Id"/> when absent.
            /// </summary>
            public string DistributionPackageGuid { get; private set; }

            /// <summary>
            /// "" when absent.
            /// </summary>
            public string DistributionGuid { get; private set; }

            public LanguageTextPairDictionary Names { get; private set; }

            /// <summary>
            /// Volume number to root directory, relative to nisuite.xml's folder.
            /// </summary>
            public VolumeToDirectoryDictionary RelativeRootDirectories { get; private set; }

            /// <summary>
            /// The suite volume holding the distribution; 1 when absent.
            /// </summary>
            public int SuiteVolumeNumber { get; private set; }

            /// <summary>
            /// False when listed but not downloaded; true when absent.
            /// </summary>
            public bool IsDownloaded { get; private set; }

            /// <summary>
            /// 0.0 when absent.
            /// </summary>
            public Version MinimumRequiredVersionOfMetaSuiteBuilder { get; private set; }
        }

        /// <summary>
        /// One volume of the suite.
        /// </summary>
        public class Volume
        {
            public enum VolumeTypeOption
            {
                Normal,
                DeviceDriver
            }

            internal Volume(XElement element, int position)
            {
                this.Id = ((string)element.Attribute("id") ?? string.Empty).Trim();
                this.Index = ReaderHelpers.ParseInt((string)element.Attribute("index"), position);
                this.VolumeType = (VolumeTypeOption)Enum.Parse(typeof(VolumeTypeOption), (string)element.Attribute("type") ?? "Normal", true);
            }

            public string Id { get; private set; }

            /// <summary>
            /// The volume's index; its position in the file when absent.
            /// </summary>
            public int Index { get; private set; }

            public VolumeTypeOption VolumeType { get; private set; }
        }
    }
}
