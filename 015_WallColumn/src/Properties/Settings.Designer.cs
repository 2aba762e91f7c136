namespace WallColumn.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        public static Settings Default { get { return defaultInstance; } }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EVForm_V1 { get { return ((string)(this["EVForm_V1"])); } set { this["EVForm_V1"] = value; } }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EVForm_V2 { get { return ((bool)(this["EVForm_V2"])); } set { this["EVForm_V2"] = value; } }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("900")]
        public int EVForm_V3 { get { return ((int)(this["EVForm_V3"])); } set { this["EVForm_V3"] = value; } }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("650")]
        public int EVForm_V4 { get { return ((int)(this["EVForm_V4"])); } set { this["EVForm_V4"] = value; } }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-50")]
        public int UPWAGO { get { return ((int)(this["UPWAGO"])); } set { this["UPWAGO"] = value; } }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string YANSHEN { get { return ((string)(this["YANSHEN"])); } set { this["YANSHEN"] = value; } }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YINGYONG { get { return ((bool)(this["YINGYONG"])); } set { this["YINGYONG"] = value; } }
    }
}
