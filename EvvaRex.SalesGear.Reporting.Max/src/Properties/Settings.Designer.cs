namespace EvvaRex.SalesGear.Reporting.Max.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsGroupNameAttribute("EvvaRex.SalesGear.Windows.Main.Properties.Settings")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::EvvaRex.SalesGear.Core.GroupSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string ApplicationName {
            get {
                return ((string)(this["ApplicationName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string Release {
            get {
                return ((string)(this["Release"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string BuildVersion {
            get {
                return ((string)(this["BuildVersion"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string ReleaseYear {
            get {
                return ((string)(this["ReleaseYear"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string Stage {
            get {
                return ((string)(this["Stage"]));
            }
        }
    }
}
