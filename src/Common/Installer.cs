/*
 * Abstract base for a source installer that is identified by its distribution package GUID and
 * serialized through a data contract along with its names in each language. The display name is
 * chosen lazily, as the name whose language best matches Program.Locale, and is then cached;
 * ToString returns its text. Equality and hashing use only the GUID, compared without regard to
 * case, and an installer also equals a Distribution that has the same GUID.
 */
using System;
using TELRAVIK.Wia.CommonCode;
using static TELRAVIK.Wia.CommonCode.NISuiteXml;
using System.Runtime.Serialization;

namespace TELRAVIK.Bib.Common
{
    [DataContract(Namespace = "")]
    public abstract class Installer
    {
        LanguageTextPairDictionary installerNames;
        LanguageTextPair installerDisplayName;

        /// <summary>
        /// Gets the Distribution Package Guid from nidist.id that uniquely identifies this Source Installer.
        /// </summary>
        [DataMember]
        public string DistributionPackageGuid
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets the installer names by language.
        /// </summary>
        [DataMember]
        public LanguageTextPairDictionary InstallerNames
        {
            get { return this.installerNames; }
            protected set
            {
                Assert.AssertTrue(value.Count > 0, "InstallerNames must have at least one installer name to be a valid source installer.");
                this.installerNames = value;
            }
        }

        public bool IsDeviceDrivers
        {
            get;
            protected set;
        }

        public LanguageTextPair InstallerDisplayName
        {
            get
            {
                // Computed on first read and then kept, so later changes to InstallerNames or the
                // locale do not refresh it unless the protected setter replaces it.
                if (this.installerDisplayName == null)
                {
                    this.installerDisplayName = this.GetInstallerDisplayName();
                }

                return this.installerDisplayName;
            }

            protected set
            {
                this.installerDisplayName = value;
            }
        }

        public override string ToString()
        {
            return this.InstallerDisplayName.Text;
        }
        
        public override bool Equals(object obj)
        {
            // A Distribution is matched by GUID before the Installer check, which lets
            // SourceInstallerCollection.Contains find an installer from nidist.id data.
            Distribution distribution = obj as Distribution;
            if (distribution != null)
            {
                return string.Equals(this.DistributionPackageGuid, distribution.DistributionPackageGuid, StringComparison.OrdinalIgnoreCase);
            }

            Installer installer = obj as Installer;
            if (installer == null)
            {
                return false;
            }

            return string.Equals(this.DistributionPackageGuid, installer.DistributionPackageGuid, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Uses the same case-insensitive comparer as Equals, so GUIDs that differ only in
            // letter case hash alike.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(this.DistributionPackageGuid);
        }

        /// <summary>
        /// Gets the best installer name to display given the current UI lookup.
        /// </summary>
        /// <returns>The installer name regional pair to show.</returns>
        LanguageTextPair GetInstallerDisplayName()
        {
            // Any exception from choosing the language or reading its name falls through to the
            // catch.
            try
            {
                MetaLanguage.Language bestInstallerName = MetaLanguage.GetBestInstallerLanguage(this.InstallerNames.Keys, Program.Locale);
                string bestInstallerNameText = this.InstallerNames[bestInstallerName];
                return new LanguageTextPair(bestInstallerName, bestInstallerNameText);
            }
            catch
            {
                Assert.AssertMessage("Installer with distribution package guid {0} has no installer names to choose from for display.", this.DistributionPackageGuid);
                // The fallback is English, with the localized Global.NoData text followed by " : "
                // and the GUID; for GUID ABC the text ends in " : ABC".
                return new LanguageTextPair(MetaLanguage.Language.English, string.Concat(Program.BibStringLocalizer.GetFormattedString("Global.NoData"), " : ", this.DistributionPackageGuid));
            }
        }
    }
}
