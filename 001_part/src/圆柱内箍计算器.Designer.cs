using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace 零星构件
{
	[DesignerGenerated()]
	public partial class 圆柱内箍计算器 : System.Windows.Forms.Form
	{

		// Form 重写 dispose 以清理组件列表。
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private System.ComponentModel.IContainer components;

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(圆柱内箍计算器));
			this.ComboBox1 = new System.Windows.Forms.ComboBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.TextBox1 = new System.Windows.Forms.TextBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.ComboBox2 = new System.Windows.Forms.ComboBox();
			this.ComboBox3 = new System.Windows.Forms.ComboBox();
			this.ComboBox4 = new System.Windows.Forms.ComboBox();
			this.Button1 = new System.Windows.Forms.Button();
			this.Button2 = new System.Windows.Forms.Button();
			this.Label6 = new System.Windows.Forms.Label();
			this.TextBox4 = new System.Windows.Forms.TextBox();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.内箍形状 = new System.Windows.Forms.GroupBox();
			this.TextBox3 = new System.Windows.Forms.TextBox();
			this.TextBox2 = new System.Windows.Forms.TextBox();
			this.内箍形状.SuspendLayout();
			this.SuspendLayout();
			// 
			// ComboBox1
			// 
			this.ComboBox1.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.ComboBox1.ForeColor = System.Drawing.Color.Fuchsia;
			this.ComboBox1.FormattingEnabled = true;
			this.ComboBox1.Items.AddRange(new object[] {
				"400",
				"500",
				"600",
				"700",
				"800",
				"900",
				"1000"
			});
			this.ComboBox1.Location = new System.Drawing.Point(196, 17);
			this.ComboBox1.Name = "ComboBox1";
			this.ComboBox1.Size = new System.Drawing.Size(57, 27);
			this.ComboBox1.TabIndex = 0;
			this.ComboBox1.Text = "600";
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Font = new System.Drawing.Font("宋体", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.Label1.Location = new System.Drawing.Point(80, 17);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(110, 24);
			this.Label1.TabIndex = 1;
			this.Label1.Text = "圆柱直径";
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Font = new System.Drawing.Font("宋体", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.Label2.Location = new System.Drawing.Point(80, 62);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(110, 24);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "钢筋根数";
			// 
			// TextBox1
			// 
			this.TextBox1.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.TextBox1.ForeColor = System.Drawing.Color.Fuchsia;
			this.TextBox1.Location = new System.Drawing.Point(196, 62);
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.Size = new System.Drawing.Size(55, 29);
			this.TextBox1.TabIndex = 3;
			this.TextBox1.Text = "16";
			this.TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Label3
			// 
			this.Label3.AutoSize = true;
			this.Label3.Font = new System.Drawing.Font("宋体", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.Label3.Location = new System.Drawing.Point(80, 110);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(110, 24);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "短边根数";
			// 
			// Label4
			// 
			this.Label4.AutoSize = true;
			this.Label4.Font = new System.Drawing.Font("宋体", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.Label4.Location = new System.Drawing.Point(90, 158);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(85, 24);
			this.Label4.TabIndex = 5;
			this.Label4.Text = "保护层";
			// 
			// Label5
			// 
			this.Label5.AutoSize = true;
			this.Label5.Font = new System.Drawing.Font("宋体", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.Label5.Location = new System.Drawing.Point(80, 205);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(110, 24);
			this.Label5.TabIndex = 6;
			this.Label5.Text = "箍筋直径";
			// 
			// ComboBox2
			// 
			this.ComboBox2.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.ComboBox2.ForeColor = System.Drawing.Color.Fuchsia;
			this.ComboBox2.FormattingEnabled = true;
			this.ComboBox2.Items.AddRange(new object[] {
				"2",
				"3",
				"4"
			});
			this.ComboBox2.Location = new System.Drawing.Point(196, 112);
			this.ComboBox2.Name = "ComboBox2";
			this.ComboBox2.Size = new System.Drawing.Size(55, 27);
			this.ComboBox2.TabIndex = 8;
			this.ComboBox2.Text = "3";
			// 
			// ComboBox3
			// 
			this.ComboBox3.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.ComboBox3.ForeColor = System.Drawing.Color.Fuchsia;
			this.ComboBox3.FormattingEnabled = true;
			this.ComboBox3.Items.AddRange(new object[] {
				"15",
				"20",
				"25",
				"30",
				"35"
			});
			this.ComboBox3.Location = new System.Drawing.Point(196, 158);
			this.ComboBox3.Name = "ComboBox3";
			this.ComboBox3.Size = new System.Drawing.Size(55, 27);
			this.ComboBox3.TabIndex = 9;
			this.ComboBox3.Text = "25";
			// 
			// ComboBox4
			// 
			this.ComboBox4.Font = new System.Drawing.Font("GJFH", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.ComboBox4.ForeColor = System.Drawing.Color.Fuchsia;
			this.ComboBox4.FormattingEnabled = true;
			this.ComboBox4.Items.AddRange(new object[] {
				"A6",
				"A8",
				"A10",
				"C6",
				"C8",
				"C10",
				"C12",
				"C14"
			});
			this.ComboBox4.Location = new System.Drawing.Point(193, 205);
			this.ComboBox4.Name = "ComboBox4";
			this.ComboBox4.Size = new System.Drawing.Size(65, 29);
			this.ComboBox4.TabIndex = 10;
			this.ComboBox4.Text = "C10";
			// 
			// Button1
			// 
			this.Button1.Font = new System.Drawing.Font("楷体", 21.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.Button1.ForeColor = System.Drawing.Color.Red;
			this.Button1.Location = new System.Drawing.Point(323, 144);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(148, 43);
			this.Button1.TabIndex = 11;
			this.Button1.Text = "计 算";
			this.Button1.UseVisualStyleBackColor = true;
			// 
			// Button2
			// 
			this.Button2.Font = new System.Drawing.Font("楷体", 21.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.Button2.ForeColor = System.Drawing.Color.Blue;
			this.Button2.Location = new System.Drawing.Point(323, 186);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(148, 49);
			this.Button2.TabIndex = 12;
			this.Button2.Text = "写入料表";
			this.Button2.UseVisualStyleBackColor = true;
			// 
			// Label6
			// 
			this.Label6.AutoSize = true;
			this.Label6.Font = new System.Drawing.Font("宋体", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.Label6.Location = new System.Drawing.Point(90, 250);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(86, 24);
			this.Label6.TabIndex = 14;
			this.Label6.Text = "备  注";
			// 
			// TextBox4
			// 
			this.TextBox4.BackColor = System.Drawing.Color.White;
			this.TextBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TextBox4.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.TextBox4.Location = new System.Drawing.Point(196, 250);
			this.TextBox4.Name = "TextBox4";
			this.TextBox4.Size = new System.Drawing.Size(275, 29);
			this.TextBox4.TabIndex = 15;
			this.TextBox4.Text = "往窄调就增长，往宽调就减短";
			// 
			// Panel1
			// 
			this.Panel1.BackgroundImage = (System.Drawing.Image)resources.GetObject("Panel1.BackgroundImage");
			this.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Panel1.Location = new System.Drawing.Point(322, 9);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(148, 131);
			this.Panel1.TabIndex = 16;
			// 
			// 内箍形状
			// 
			this.内箍形状.BackgroundImage = (System.Drawing.Image)resources.GetObject("内箍形状.BackgroundImage");
			this.内箍形状.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.内箍形状.Controls.Add(this.TextBox3);
			this.内箍形状.Controls.Add(this.TextBox2);
			this.内箍形状.Location = new System.Drawing.Point(0, 307);
			this.内箍形状.Name = "内箍形状";
			this.内箍形状.Size = new System.Drawing.Size(537, 241);
			this.内箍形状.TabIndex = 13;
			this.内箍形状.TabStop = false;
			this.内箍形状.Text = "内箍形状";
			// 
			// TextBox3
			// 
			this.TextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TextBox3.Font = new System.Drawing.Font("宋体", 18f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.TextBox3.Location = new System.Drawing.Point(248, 153);
			this.TextBox3.Name = "TextBox3";
			this.TextBox3.Size = new System.Drawing.Size(65, 28);
			this.TextBox3.TabIndex = 1;
			this.TextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBox2
			// 
			this.TextBox2.BackColor = System.Drawing.Color.White;
			this.TextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TextBox2.Font = new System.Drawing.Font("宋体", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(134));
			this.TextBox2.Location = new System.Drawing.Point(74, 102);
			this.TextBox2.Name = "TextBox2";
			this.TextBox2.Size = new System.Drawing.Size(65, 28);
			this.TextBox2.TabIndex = 0;
			this.TextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// 圆柱内箍计算器
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(534, 545);
			this.Controls.Add(this.Panel1);
			this.Controls.Add(this.TextBox4);
			this.Controls.Add(this.Label6);
			this.Controls.Add(this.内箍形状);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.ComboBox4);
			this.Controls.Add(this.ComboBox3);
			this.Controls.Add(this.ComboBox2);
			this.Controls.Add(this.Label5);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.TextBox1);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.ComboBox1);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.Name = "圆柱内箍计算器";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = " ";
			this.内箍形状.ResumeLayout(false);
			this.内箍形状.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private ComboBox _ComboBox1;

		internal virtual ComboBox ComboBox1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _ComboBox1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_ComboBox1 = value;
			}
		}

		private Label _Label1;

		internal virtual Label Label1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label1 = value;
			}
		}

		private Label _Label2;

		internal virtual Label Label2
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label2;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label2 = value;
			}
		}

		private TextBox _TextBox1;

		internal virtual TextBox TextBox1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox1 = value;
			}
		}

		private Label _Label3;

		internal virtual Label Label3
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label3;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label3 = value;
			}
		}

		private Label _Label4;

		internal virtual Label Label4
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label4;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label4 = value;
			}
		}

		private Label _Label5;

		internal virtual Label Label5
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label5;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label5 = value;
			}
		}

		private ComboBox _ComboBox2;

		internal virtual ComboBox ComboBox2
		{
			[DebuggerNonUserCode()]
			get
			{
				return _ComboBox2;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_ComboBox2 = value;
			}
		}

		private ComboBox _ComboBox3;

		internal virtual ComboBox ComboBox3
		{
			[DebuggerNonUserCode()]
			get
			{
				return _ComboBox3;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_ComboBox3 = value;
			}
		}

		private ComboBox _ComboBox4;

		internal virtual ComboBox ComboBox4
		{
			[DebuggerNonUserCode()]
			get
			{
				return _ComboBox4;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_ComboBox4 = value;
			}
		}

		private Button _Button1;

		internal virtual Button Button1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Button1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler value_EventHandler = new EventHandler(Button1_Click);
				if (_Button1 != null)
				{
					_Button1.Click -= value_EventHandler;
				}

				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += value_EventHandler;
				}
			}
		}

		private Button _Button2;

		internal virtual Button Button2
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Button2;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler value_EventHandler = new EventHandler(Button2_Click);
				if (_Button2 != null)
				{
					_Button2.Click -= value_EventHandler;
				}

				_Button2 = value;
				if (_Button2 != null)
				{
					_Button2.Click += value_EventHandler;
				}
			}
		}

		private GroupBox _内箍形状;

		internal virtual GroupBox 内箍形状
		{
			[DebuggerNonUserCode()]
			get
			{
				return _内箍形状;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_内箍形状 = value;
			}
		}

		private TextBox _TextBox3;

		internal virtual TextBox TextBox3
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox3;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox3 = value;
			}
		}

		private TextBox _TextBox2;

		internal virtual TextBox TextBox2
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox2;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox2 = value;
			}
		}

		private Label _Label6;

		internal virtual Label Label6
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label6;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label6 = value;
			}
		}

		private TextBox _TextBox4;

		internal virtual TextBox TextBox4
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox4;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox4 = value;
			}
		}

		private Panel _Panel1;

		internal virtual Panel Panel1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Panel1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Panel1 = value;
			}
		}
	}
}
