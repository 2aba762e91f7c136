using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace 零星构件
{
	[DesignerGenerated()]
	public class FormMain : Form
	{

		[DebuggerNonUserCode()]
		public FormMain()
		{
			FormClosing += 圆柱内箍计算器_FormClosing;
			Load += FormMain_Load;
			InitializeComponent();
		}

		//Form 重写 dispose 以清理组件列表。
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components is object)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		//Windows 窗体设计器所必需的
		private System.ComponentModel.IContainer components;

		//注意: 以下过程是 Windows 窗体设计器所必需的
		//可以使用 Windows 窗体设计器修改它。
		//不要使用代码编辑器修改它。
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(FormMain));
			this.两桩承台ToolStripMenuItem = new ToolStripMenuItem();
			this.两桩承台ToolStripMenuItem1 = new ToolStripMenuItem();
			this.放坡独基AToolStripMenuItem = new ToolStripMenuItem();
			this.普通独基ToolStripMenuItem1 = new ToolStripMenuItem();
			this.桩芯ToolStripMenuItem1 = new ToolStripMenuItem();
			this.滑动楼梯ToolStripMenuItem1 = new ToolStripMenuItem();
			this.柱帽ToolStripMenuItem = new ToolStripMenuItem();
			this.柱墩ToolStripMenuItem = new ToolStripMenuItem();
			this.圆柱内箍计算器ToolStripMenuItem = new ToolStripMenuItem();
			this.拉钩马櫈ToolStripMenuItem = new ToolStripMenuItem();
			this.MenuStrip1 = new MenuStrip();
			this._MenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// 两桩承台ToolStripMenuItem
			// 
			this._两桩承台ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this._两桩承台ToolStripMenuItem1, this._放坡独基AToolStripMenuItem, this._普通独基ToolStripMenuItem1, this._桩芯ToolStripMenuItem1, this._滑动楼梯ToolStripMenuItem1, this._柱帽ToolStripMenuItem, this._柱墩ToolStripMenuItem, this._圆柱内箍计算器ToolStripMenuItem, this._拉钩马櫈ToolStripMenuItem });
			this._两桩承台ToolStripMenuItem.Name = "两桩承台ToolStripMenuItem";
			this._两桩承台ToolStripMenuItem.Size = new Size(68, 21);
			this._两桩承台ToolStripMenuItem.Text = "构件选择";
			// 
			// 两桩承台ToolStripMenuItem1
			// 
			this._两桩承台ToolStripMenuItem1.Name = "两桩承台ToolStripMenuItem1";
			this._两桩承台ToolStripMenuItem1.Size = new Size(160, 22);
			this._两桩承台ToolStripMenuItem1.Text = "两桩承台";
			// 
			// 放坡独基AToolStripMenuItem
			// 
			this._放坡独基AToolStripMenuItem.Name = "放坡独基AToolStripMenuItem";
			this._放坡独基AToolStripMenuItem.Size = new Size(160, 22);
			this._放坡独基AToolStripMenuItem.Text = "放坡独基A";
			// 
			// 普通独基ToolStripMenuItem1
			// 
			this._普通独基ToolStripMenuItem1.Name = "普通独基ToolStripMenuItem1";
			this._普通独基ToolStripMenuItem1.Size = new Size(160, 22);
			this._普通独基ToolStripMenuItem1.Text = "普通独基";
			// 
			// 桩芯ToolStripMenuItem1
			// 
			this._桩芯ToolStripMenuItem1.Name = "桩芯ToolStripMenuItem1";
			this._桩芯ToolStripMenuItem1.Size = new Size(160, 22);
			this._桩芯ToolStripMenuItem1.Text = "桩芯";
			// 
			// 滑动楼梯ToolStripMenuItem1
			// 
			this._滑动楼梯ToolStripMenuItem1.Name = "滑动楼梯ToolStripMenuItem1";
			this._滑动楼梯ToolStripMenuItem1.Size = new Size(160, 22);
			this._滑动楼梯ToolStripMenuItem1.Text = "滑动楼梯";
			// 
			// 柱帽ToolStripMenuItem
			// 
			this._柱帽ToolStripMenuItem.Name = "柱帽ToolStripMenuItem";
			this._柱帽ToolStripMenuItem.Size = new Size(160, 22);
			this._柱帽ToolStripMenuItem.Text = "柱帽";
			// 
			// 柱墩ToolStripMenuItem
			// 
			this._柱墩ToolStripMenuItem.Name = "柱墩ToolStripMenuItem";
			this._柱墩ToolStripMenuItem.Size = new Size(160, 22);
			this._柱墩ToolStripMenuItem.Text = "柱墩";
			// 
			// 圆柱内箍计算器ToolStripMenuItem
			// 
			this._圆柱内箍计算器ToolStripMenuItem.Name = "圆柱内箍计算器ToolStripMenuItem";
			this._圆柱内箍计算器ToolStripMenuItem.Size = new Size(160, 22);
			this._圆柱内箍计算器ToolStripMenuItem.Text = "圆柱内箍计算器";
			// 
			// 拉钩马櫈ToolStripMenuItem
			// 
			this._拉钩马櫈ToolStripMenuItem.Name = "拉钩马櫈ToolStripMenuItem";
			this._拉钩马櫈ToolStripMenuItem.Size = new Size(160, 22);
			this._拉钩马櫈ToolStripMenuItem.Text = "拉钩马櫈";
			// 
			// MenuStrip1
			// 
			this._MenuStrip1.AccessibleRole = AccessibleRole.Window;
			this._MenuStrip1.BackgroundImageLayout = ImageLayout.None;
			this._MenuStrip1.Items.AddRange(new ToolStripItem[] { this._两桩承台ToolStripMenuItem });
			this._MenuStrip1.Location = new Point(0, 0);
			this._MenuStrip1.Name = "MenuStrip1";
			this._MenuStrip1.Size = new Size(716, 25);
			this._MenuStrip1.TabIndex = 1;
			this._MenuStrip1.Text = "MenuStrip1";
			this._MenuStrip1.UseWaitCursor = true;
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new SizeF(6.0f, 12.0f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(192, 255, 255);
			this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.ClientSize = new Size(716, 759);
			this.Controls.Add(this._MenuStrip1);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.IsMdiContainer = true;
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "零星构件";
			this.TopMost = true;
			this.TransparencyKey = Color.White;
			this._MenuStrip1.ResumeLayout(false);
			this._MenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private ToolStripMenuItem _两桩承台ToolStripMenuItem;

		internal virtual ToolStripMenuItem 两桩承台ToolStripMenuItem
		{
			[DebuggerNonUserCode()]
			get
			{
				return _两桩承台ToolStripMenuItem;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_两桩承台ToolStripMenuItem = value;
			}
		}

		private ToolStripMenuItem _两桩承台ToolStripMenuItem1;

		internal virtual ToolStripMenuItem 两桩承台ToolStripMenuItem1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _两桩承台ToolStripMenuItem1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler handler = this.两桩承台ToolStripMenuItem1_Click;
				if (_两桩承台ToolStripMenuItem1 != null)
				{
					_两桩承台ToolStripMenuItem1.Click -= handler;
				}

				_两桩承台ToolStripMenuItem1 = value;
				if (_两桩承台ToolStripMenuItem1 != null)
				{
					_两桩承台ToolStripMenuItem1.Click += handler;
				}
			}
		}

		private ToolStripMenuItem _放坡独基AToolStripMenuItem;

		internal virtual ToolStripMenuItem 放坡独基AToolStripMenuItem
		{
			[DebuggerNonUserCode()]
			get
			{
				return _放坡独基AToolStripMenuItem;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler handler = this.放坡独基AToolStripMenuItem_Click;
				if (_放坡独基AToolStripMenuItem != null)
				{
					_放坡独基AToolStripMenuItem.Click -= handler;
				}

				_放坡独基AToolStripMenuItem = value;
				if (_放坡独基AToolStripMenuItem != null)
				{
					_放坡独基AToolStripMenuItem.Click += handler;
				}
			}
		}

		private ToolStripMenuItem _普通独基ToolStripMenuItem1;

		internal virtual ToolStripMenuItem 普通独基ToolStripMenuItem1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _普通独基ToolStripMenuItem1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler handler = this.普通独基ToolStripMenuItem1_Click;
				if (_普通独基ToolStripMenuItem1 != null)
				{
					_普通独基ToolStripMenuItem1.Click -= handler;
				}

				_普通独基ToolStripMenuItem1 = value;
				if (_普通独基ToolStripMenuItem1 != null)
				{
					_普通独基ToolStripMenuItem1.Click += handler;
				}
			}
		}

		private ToolStripMenuItem _桩芯ToolStripMenuItem1;

		internal virtual ToolStripMenuItem 桩芯ToolStripMenuItem1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _桩芯ToolStripMenuItem1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler handler = this.桩芯ToolStripMenuItem1_Click;
				if (_桩芯ToolStripMenuItem1 != null)
				{
					_桩芯ToolStripMenuItem1.Click -= handler;
				}

				_桩芯ToolStripMenuItem1 = value;
				if (_桩芯ToolStripMenuItem1 != null)
				{
					_桩芯ToolStripMenuItem1.Click += handler;
				}
			}
		}

		private ToolStripMenuItem _滑动楼梯ToolStripMenuItem1;

		internal virtual ToolStripMenuItem 滑动楼梯ToolStripMenuItem1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _滑动楼梯ToolStripMenuItem1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler handler = this.滑动楼梯ToolStripMenuItem1_Click;
				if (_滑动楼梯ToolStripMenuItem1 != null)
				{
					_滑动楼梯ToolStripMenuItem1.Click -= handler;
				}

				_滑动楼梯ToolStripMenuItem1 = value;
				if (_滑动楼梯ToolStripMenuItem1 != null)
				{
					_滑动楼梯ToolStripMenuItem1.Click += handler;
				}
			}
		}

		private ToolStripMenuItem _柱帽ToolStripMenuItem;

		internal virtual ToolStripMenuItem 柱帽ToolStripMenuItem
		{
			[DebuggerNonUserCode()]
			get
			{
				return _柱帽ToolStripMenuItem;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler handler = this.柱帽ToolStripMenuItem_Click;
				if (_柱帽ToolStripMenuItem != null)
				{
					_柱帽ToolStripMenuItem.Click -= handler;
				}

				_柱帽ToolStripMenuItem = value;
				if (_柱帽ToolStripMenuItem != null)
				{
					_柱帽ToolStripMenuItem.Click += handler;
				}
			}
		}

		private ToolStripMenuItem _柱墩ToolStripMenuItem;

		internal virtual ToolStripMenuItem 柱墩ToolStripMenuItem
		{
			[DebuggerNonUserCode()]
			get
			{
				return _柱墩ToolStripMenuItem;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler handler = this.柱墩ToolStripMenuItem_Click;
				if (_柱墩ToolStripMenuItem != null)
				{
					_柱墩ToolStripMenuItem.Click -= handler;
				}

				_柱墩ToolStripMenuItem = value;
				if (_柱墩ToolStripMenuItem != null)
				{
					_柱墩ToolStripMenuItem.Click += handler;
				}
			}
		}

		private ToolStripMenuItem _圆柱内箍计算器ToolStripMenuItem;

		internal virtual ToolStripMenuItem 圆柱内箍计算器ToolStripMenuItem
		{
			[DebuggerNonUserCode()]
			get
			{
				return _圆柱内箍计算器ToolStripMenuItem;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler handler = this.圆柱内箍计算器ToolStripMenuItem_Click;
				if (_圆柱内箍计算器ToolStripMenuItem != null)
				{
					_圆柱内箍计算器ToolStripMenuItem.Click -= handler;
				}

				_圆柱内箍计算器ToolStripMenuItem = value;
				if (_圆柱内箍计算器ToolStripMenuItem != null)
				{
					_圆柱内箍计算器ToolStripMenuItem.Click += handler;
				}
			}
		}

		private MenuStrip _MenuStrip1;

		public virtual MenuStrip MenuStrip1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _MenuStrip1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_MenuStrip1 = value;
			}
		}

		private ToolStripMenuItem _拉钩马櫈ToolStripMenuItem;

		internal virtual ToolStripMenuItem 拉钩马櫈ToolStripMenuItem
		{
			[DebuggerNonUserCode()]
			get
			{
				return _拉钩马櫈ToolStripMenuItem;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler handler = this.拉钩马櫈ToolStripMenuItem_Click;
				if (_拉钩马櫈ToolStripMenuItem != null)
				{
					_拉钩马櫈ToolStripMenuItem.Click -= handler;
				}

				_拉钩马櫈ToolStripMenuItem = value;
				if (_拉钩马櫈ToolStripMenuItem != null)
				{
					_拉钩马櫈ToolStripMenuItem.Click += handler;
				}
			}
		}

		private void 两桩承台ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			var zjr = new 两桩承台();
			zjr.MdiParent = this;
			zjr.Show();
		}

		private void 放坡独基AToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var zjr = new 放坡独基A();
			zjr.MdiParent = this;
			zjr.Show();
		}

		private void 普通独基ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			var zjr = new 普通独基();
			zjr.Show();
			this.WindowState = FormWindowState.Minimized;
		}

		private void 桩芯ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			var zjr = new 桩芯();
			zjr.MdiParent = this;
			zjr.Show();
		}

		private void 滑动楼梯ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			var zjr = new 滑动楼梯();
			My.MyProject.Forms.滑动楼梯.Show();
			WindowState = FormWindowState.Minimized;
		}

		private void 柱帽ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var zjr = new 柱帽();
			zjr.MdiParent = this;
			zjr.Show();
		}

		private void 圆柱内箍计算器ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var zjr = new 圆柱内箍计算器();
			My.MyProject.Forms.圆柱内箍计算器.Show();
			WindowState = FormWindowState.Minimized;
		}
		private void 圆柱内箍计算器_FormClosing(object sender, FormClosingEventArgs e)
		{
			WindowState = FormWindowState.Normal;
		}
		private void FormMain_Load(object sender, EventArgs e)
		{
			string yz;
			yz = DateAndTime.DateDiff("d", DateAndTime.Now.Date, "2016/5/25").ToString();
			if (Conversions.ToDouble(yz) >= 1 | Conversions.ToDouble(yz) < -365)
			{
				MessageBox.Show("你的零星构件以过期，请联系李明更新 QQ群:12345678 ");
				Application.Exit();
			}
			else
			{
			}
		}
		private void 柱墩ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var zjr = new 柱墩();
			zjr.MdiParent = this;
			zjr.Show();
		}

		private void Button1_Click(object sender, EventArgs e)
		{
			if (!CAD.Acad.连接CAD())
				return;

			WindowState = FormWindowState.Minimized;

			string[] strArray;
			strArray = CAD.Acad.栏选文字(0);
			string str;
			str = "";
			int i;
			for (i = 1; i <= 100; i++)
			{
				string j;
				j = strArray[i];
				int k;
				k = j.Length;
				int l;
				string m;
				for (l = 1; l <= k; l++)
				{
					m = Strings.Mid(j, l, 1);
					if (Versioned.IsNumeric(m))
					{
						str = str + m;
					}
				}
			}

			string result;
			result = str;
			MessageBox.Show(result);
		}

		private void 梯形柱ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var zjr = new 梯形柱();
			My.MyProject.Forms.梯形柱.Show();
			WindowState = FormWindowState.Minimized;
		}

		private void 拉钩马櫈ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var zjr = new 拉钩马櫈();
			My.MyProject.Forms.拉钩马櫈.Show();
			WindowState = FormWindowState.Minimized;
		}
	}
}
