namespace PowerPointAddIn.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string CommandBarRowIndex
        {
            get { return ((string)(this["CommandBarRowIndex"])); }
            set { this["CommandBarRowIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string CommandBarTop
        {
            get { return ((string)(this["CommandBarTop"])); }
            set { this["CommandBarTop"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string CommandBarLeft
        {
            get { return ((string)(this["CommandBarLeft"])); }
            set { this["CommandBarLeft"] = value; }
        }
    }
}
