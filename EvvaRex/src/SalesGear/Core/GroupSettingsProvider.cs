using System;
using System.Configuration;
using System.Reflection;
using System.Xml;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// The provider of the Settings classes that share the program's settings group (SettingsGroupNameAttribute), which
    /// .NET Framework's provider reads and saves. Mono's ignores the attribute: it reads the section the context's
    /// GroupName names, which this provider sets to the group, but saves under the class's own name, so what one part
    /// saves no other part reads. Under Mono this one saves the user's values in the group's section of the same file.
    /// Mono's provider ignores the SettingsKey too, which .NET Framework's adds to the section's name (group.key) so that
    /// instances of one class (the codes' CodeSettings) keep their own values: under Mono this one adds it.
    /// Mono's provider saves a value never set as empty, which is then read instead of its default: this one saves only the
    /// values set, as .NET Framework's does, and 035's Settings name it for that.
    /// </summary>
    public sealed class GroupSettingsProvider : LocalFileSettingsProvider
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
        {
            context["GroupName"] = GroupName(context, MonoFiles() != null);
            return base.GetPropertyValues(context, properties);
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
        {
            var map = MonoFiles();
            context["GroupName"] = GroupName(context, map != null);
            if (map == null)
            {
                base.SetPropertyValues(context, values);
                return;
            }
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.PerUserRoamingAndLocal);
            var userSettings = configuration.GetSectionGroup("userSettings");
            if (userSettings == null)
                configuration.SectionGroups.Add("userSettings", userSettings = new UserSettingsGroup());
            var section = (ClientSettingsSection)userSettings.Sections[(string)context["GroupName"]];
            if (section == null)
                userSettings.Sections.Add((string)context["GroupName"], section = new ClientSettingsSection());
            foreach (SettingsPropertyValue value in values)
            {
                // A value never set keeps its default.
                if (!value.Property.Attributes.ContainsKey(typeof(UserScopedSettingAttribute)) || value.UsingDefaultValue)
                    continue;
                var element = section.Settings.Get(value.Name);
                if (element == null)
                    section.Settings.Add(element = new SettingElement(value.Name, SettingsSerializeAs.String));
                element.Value.ValueXml = new XmlDocument().CreateElement("value");
                element.Value.ValueXml.InnerText = (string)value.SerializedValue;
            }
            configuration.Save();
        }

        private static string GroupName(SettingsContext context, bool mono)
        {
            var type = (Type)context["SettingsClassType"];
            var attribute = (SettingsGroupNameAttribute)Attribute.GetCustomAttribute(type, typeof(SettingsGroupNameAttribute));
            var group = attribute != null ? attribute.GroupName : type.FullName;
            var key = (string)context["SettingsKey"];
            return mono && !String.IsNullOrEmpty(key) ? group + "." + key : group;
        }

        /// <summary>
        /// Mono's map of the files its provider reads, null elsewhere. Mono keeps it in private fields and makes it from
        /// the entry assembly, which a hosted domain (a test host's) lacks; the program's configuration file is the
        /// domain's, as .NET Framework reads it.
        /// </summary>
        private ExeConfigurationFileMap MonoFiles()
        {
            var field = typeof(LocalFileSettingsProvider).GetField("impl", Private);
            if (field == null)
                return null;
            var files = field.GetValue(this);
            files.GetType().GetMethod("CreateExeMap", Private).Invoke(files, null);
            var map = (ExeConfigurationFileMap)files.GetType().GetField("exeMapCurrent", Private).GetValue(files);
            map.ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            return map;
        }
    }
}
