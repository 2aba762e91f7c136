using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;

namespace Peach.My
{

	[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
	[GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed class MySettings : System.Configuration.ApplicationSettingsBase
	{

		private static MySettings defaultInstance = ((MySettings)(SettingsBase.Synchronized(new MySettings())));

		public static MySettings Default
		{
			get
			{
				return defaultInstance;
			}
		}
	}
}
