using System.Configuration;
using System.IO;

using TELRAVIK.Bib.Common;

namespace TELRAVIK.Bib.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Runs for every new Settings instance, including the synchronized default instance
        /// created when the class is first used.
        /// </summary>
        public Settings()
        {
            // Grid layouts are stored as streams.
            foreach (SettingsProperty property in this.Properties)
            {
                // Stream-typed settings hold saved grid layouts and have no string form, so they
                // are stored as binary.
                if (property.PropertyType == typeof(MemoryStream))
                {
                    property.SerializeAs = SettingsSerializeAs.Binary;
                }
            }

            // Carry the user's settings over from a previous version.
            if (SettingsVersion != VersionUtils.FullVersionString)
            {
                // Must come before SettingsVersion is written, or the upgrade would not run for
                // this version.
                Upgrade();
                SettingsVersion = VersionUtils.FullVersionString;
                // Saved at once so the upgrade runs only once per version string.
                this.Save();
            }
        }
    }
}
