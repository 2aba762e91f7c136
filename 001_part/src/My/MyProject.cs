/*
 * Provides lazily built shared objects: one MyApplication, made on first use, and one instance per
 * calculator form. Each form property returns the stored form, or builds a new one when none
 * exists yet or the stored one has been disposed, for example after it was closed.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;

namespace 零星构件.My
{
	// VB's My.MyProject: the application object and the default instance of each form.
	internal static class MyProject
	{
		private static MyApplication m_App;
		internal static MyApplication Application => m_App ?? (m_App = new MyApplication());
		internal static readonly MyForms Forms = new MyForms();

		internal sealed class MyForms
		{
			private 滑动楼梯 m滑动楼梯;
			private 圆柱内箍计算器 m圆柱内箍计算器;
			private 梯形柱 m梯形柱;
			private 拉钩马櫈 m拉钩马櫈;

			private static T Create<T>(ref T f) where T : Form, new() => f == null || f.IsDisposed ? f = new T() : f;

			public 滑动楼梯 滑动楼梯 => Create(ref m滑动楼梯);
			public 圆柱内箍计算器 圆柱内箍计算器 => Create(ref m圆柱内箍计算器);
			public 梯形柱 梯形柱 => Create(ref m梯形柱);
			public 拉钩马櫈 拉钩马櫈 => Create(ref m拉钩马櫈);
		}
	}

	internal sealed class MyApplication : WindowsFormsApplicationBase
	{
	}
}
