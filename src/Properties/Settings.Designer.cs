namespace DataGatherer.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[MyDocuments]\\DataGatherer\\Templates")]
        public string xmlTemplateFolder {
            get {
                return ((string)(this["xmlTemplateFolder"]));
            }
            set {
                this["xmlTemplateFolder"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[MyDocuments]\\DataGatherer\\Data Files")]
        public string xmlDataFolder {
            get {
                return ((string)(this["xmlDataFolder"]));
            }
            set {
                this["xmlDataFolder"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[MyDocuments]\\DataGatherer\\PDASyncFolder")]
        public string PDASyncFolder {
            get {
                return ((string)(this["PDASyncFolder"]));
            }
            set {
                this["PDASyncFolder"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=[MyDocuments]\\DataGatherer\\Datab" +
            "ase\\DataGatherer.mdb;")]
        public string MSAccessConnectionString {
            get {
                return ((string)(this["MSAccessConnectionString"]));
            }
            set {
                this["MSAccessConnectionString"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=[MyDocuments]\\DataGatherer\\Database\\DataGatherer.sdf;")]
        public string SQLCompactConnectionString {
            get {
                return ((string)(this["SQLCompactConnectionString"]));
            }
            set {
                this["SQLCompactConnectionString"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=[IPAddress]; Initial Catalog=[DatabaseName]; User ID=[Username]; Passw" +
            "ord=[Password];")]
        public string MicrosoftSQLServerConnectionString {
            get {
                return ((string)(this["MicrosoftSQLServerConnectionString"]));
            }
            set {
                this["MicrosoftSQLServerConnectionString"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DatabaseToUse {
            get {
                return ((int)(this["DatabaseToUse"]));
            }
            set {
                this["DatabaseToUse"] = value;
            }
        }
    }
}
