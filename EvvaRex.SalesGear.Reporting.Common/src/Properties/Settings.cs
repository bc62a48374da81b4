namespace EvvaRex.SalesGear.Reporting.Common.Properties {
    
    
    // Mono's settings provider ignores SettingsGroupNameAttribute and reads the section named after this class:
    // hand it the group the attribute names, as .NET Framework does.
    internal sealed partial class Settings {
        
        public Settings() {
            Context["GroupName"] = ((global::System.Configuration.SettingsGroupNameAttribute)global::System.Attribute.GetCustomAttribute(GetType(), typeof(global::System.Configuration.SettingsGroupNameAttribute))).GroupName;
        }
    }
}
