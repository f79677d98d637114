namespace TELRAVIK.Bib.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FrmMainMaximized {
            get {
                return ((bool)(this["FrmMainMaximized"]));
            }
            set {
                this["FrmMainMaximized"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.IO.MemoryStream FrmMainviewSourceInstallersLayout {
            get {
                return ((global::System.IO.MemoryStream)(this["FrmMainviewSourceInstallersLayout"]));
            }
            set {
                this["FrmMainviewSourceInstallersLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SettingsVersion {
            get {
                return ((string)(this["SettingsVersion"]));
            }
            set {
                this["SettingsVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.IO.MemoryStream FrmMainviewBatchInstallerSpecificationsLayout {
            get {
                return ((global::System.IO.MemoryStream)(this["FrmMainviewBatchInstallerSpecificationsLayout"]));
            }
            set {
                this["FrmMainviewBatchInstallerSpecificationsLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AddShortcutFolderChosen {
            get {
                return ((string)(this["AddShortcutFolderChosen"]));
            }
            set {
                this["AddShortcutFolderChosen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CachedBuildOutputDirectory {
            get {
                return ((string)(this["CachedBuildOutputDirectory"]));
            }
            set {
                this["CachedBuildOutputDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AddInstallerCopyFolderChosen {
            get {
                return ((string)(this["AddInstallerCopyFolderChosen"]));
            }
            set {
                this["AddInstallerCopyFolderChosen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 10, 975, 675")]
        public global::System.Drawing.Rectangle FrmMainBounds {
            get {
                return ((global::System.Drawing.Rectangle)(this["FrmMainBounds"]));
            }
            set {
                this["FrmMainBounds"] = value;
            }
        }
    }
}
