using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace UI.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        public static Settings Default {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("0")]
        public float maxTime {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (float)this["maxTime"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this["maxTime"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        [DebuggerNonUserCode]
        public int num {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (int)this["num"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this["num"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("36363636373737373434343435353535,39393939393939393939393939393939,23262638393837253635392435243934,22262024171720343535251836342237,24263725372418183735201926182121")]
        [DebuggerNonUserCode]
        public string number {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (string)this["number"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this["number"] = value;
            }
        }

        [DebuggerNonUserCode]
        [UserScopedSetting]
        [DefaultSettingValue("H4sIAAAAAAACAwMAAAAAAAAAAAA=")]
        public string u {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (string)this["u"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this["u"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("H4sIAAAAAAACAwMAAAAAAAAAAAA=")]
        public string p {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (string)this["p"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this["p"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("C:\\WINDOWS\\system32\\drivers\\etc\\hosts;.vendor.example;203.0.113.10;203.0.113.20")]
        public string fp {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (string)this["fp"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this["fp"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("0")]
        public int IntegerOption {
            get {
                return (int)this["IntegerOption"];
            }
            set {
                this["IntegerOption"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string ToolNames {
            get {
                return (string)this["ToolNames"];
            }
            set {
                this["ToolNames"] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingChangingEventHandler(object sender, SettingChangingEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Settings()
        {
            defaultInstance = (Settings)Synchronized(new Settings());
        }
    }
}
