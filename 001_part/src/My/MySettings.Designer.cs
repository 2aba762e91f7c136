using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace 零星构件.My
{

	[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
	[GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed class MySettings : System.Configuration.ApplicationSettingsBase
	{

		private static MySettings defaultInstance = ((MySettings)(SettingsBase.Synchronized(new MySettings())));
		private static bool addedHandler;

		private static object addedHandlerLockObject = RuntimeHelpers.GetObjectValue(new object());

		[DebuggerNonUserCodeAttribute()]
		public MySettings()
		{
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DebuggerNonUserCodeAttribute()]
		private static void AutoSaveSettings(object sender, System.EventArgs e)
		{
			if (MyProject.Application.SaveMySettingsOnExit)
			{
				MySettingsProperty.Settings.Save();
			}
		}

		public static MySettings Default
		{
			get
			{
				if (!addedHandler)
				{
					object objectValue = RuntimeHelpers.GetObjectValue(addedHandlerLockObject);
					ObjectFlowControl.CheckForSyncLockOnValueType(objectValue);
					lock (objectValue)
					{
						if (!addedHandler)
						{
							MyProject.Application.Shutdown += new Microsoft.VisualBasic.ApplicationServices.ShutdownEventHandler(MySettings.AutoSaveSettings);
							addedHandler = true;
						}
					}
				}
				return defaultInstance;
			}
		}
	}
}
