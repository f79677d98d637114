/*
 * User preferences serialized through a data contract: the installer library directory, the build
 * log directory and the default batch installer language. Each setter raises PropertyChanged only
 * when the stored value actually changes, so bound UI refreshes once per real edit. The two
 * directory setters first append a directory separator, so paths stored through them end with one.
 */
using TELRAVIK.Wia.CommonCode;
using TELRAVIK.Wia.Toolbox;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace TELRAVIK.Bib.Common
{
    [DataContract(Namespace = "")]
    public class Preferences : INotifyPropertyChanged
    {
        string sourceInstallerLibraryDirectory;
        string buildLogDirectory;
        MetaLanguage.Language defaultBatchInstallerLanguage;

        public Preferences(
            string sourceInstallerLibraryDirectory,
            string buildLogDirectory,
            MetaLanguage.Language defaultBatchInstallerLanguage)
        {
            // The constructor stores the values as given: no trailing separator is added and no
            // event is raised.
            this.sourceInstallerLibraryDirectory = sourceInstallerLibraryDirectory;
            this.buildLogDirectory = buildLogDirectory;
            this.defaultBatchInstallerLanguage = defaultBatchInstallerLanguage;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The batch installer language used when no preferences file can be read.
        /// </summary>
        public static MetaLanguage.Language DefaultBuildLanguage
        {
            get
            {
                // A fixed fallback that does not depend on any instance.
                return MetaLanguage.Language.English;
            }
        }

        /// <summary>
        /// The fully qualified path to the directory containing all the installed installers. E.g., C:\EntireCatalogDownloads.
        /// </summary>
        [DataMember]
        public string SourceInstallerLibraryDirectory
        {
            get
            {
                return this.sourceInstallerLibraryDirectory;
            }

            set
            {
                // Normalizing before the comparison means that C:\Lib and C:\Lib\ count as the
                // same value and raise no event.
                string newValue = MetaToolbox.AppendDirectorySeparatorCharIfNotPresent(value);
                if (this.sourceInstallerLibraryDirectory != newValue)
                {
                    this.sourceInstallerLibraryDirectory = newValue;
                    // The name string must match the property name for bindings to pick up the
                    // change.
                    this.OnPropertyChanged(new PropertyChangedEventArgs("SourceInstallerLibraryDirectory"));
                }
            }
        }

        /// <summary>
        /// The fully qualified path to the directory containing all build logs. E.g., C:\BatchInstallerBuilderLogs
        /// </summary>
        [DataMember]
        public string BuildLogDirectory
        {
            get
            {
                return this.buildLogDirectory;
            }

            set
            {
                // Uses the same normalization as the library directory, so setting C:\Logs stores
                // C:\Logs\.
                string newValue = MetaToolbox.AppendDirectorySeparatorCharIfNotPresent(value);
                if (this.buildLogDirectory != newValue)
                {
                    this.buildLogDirectory = newValue;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("BuildLogDirectory"));
                }
            }
        }

        /// <summary>
        /// The default language to show in the batch installer properties UI and to pass to an external BIMEdit.exe.
        /// </summary>
        [DataMember]
        public MetaLanguage.Language DefaultBatchInstallerLanguage
        {
            get
            {
                return this.defaultBatchInstallerLanguage;
            }

            set
            {
                // Assigning the current language raises no event.
                if (this.defaultBatchInstallerLanguage != value)
                {
                    this.defaultBatchInstallerLanguage = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("DefaultBatchInstallerLanguage"));
                }
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // With no subscribers the event is null, and the change goes unannounced.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }
    }
}
