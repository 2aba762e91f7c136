namespace Peach.My {
    [Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal sealed class MySettingsProperty {
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::Peach.My.MySettings Settings {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::Peach.My.MySettings.Default;
            }
        }
    }
}
