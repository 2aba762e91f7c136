/*
 * Lays out a fixed, maximized tool window of labels, text boxes, two combo boxes, a check box and
 * one button, and turns the values typed there into bill-of-materials rows when the button is
 * clicked. The designer section creates every control and assigns each one through its property,
 * and three of those property setters attach event handlers as they store the control. The click
 * handler reads sizes from the numbered text boxes and splits four bar descriptions with
 * CAD.Acad.钢筋数组. It derives lengths and counts from them, appends string rows to the shared list
 * CAD.Acad.arrL, and then calls CAD.Acad.写入料表.
 */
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
	public class 柱墩 : Form
	{
		/// <summary>
		/// Each control lives in a private field behind a matching property, and code should assign
		/// controls through the properties, since the setters for ComboBox1, TextBox5 and 生成料表 are
		/// what hook up their handlers.
		/// </summary>
		[AccessedThroughProperty("ComboBox1")]
		private ComboBox _ComboBox1;
		[AccessedThroughProperty("Label8")]
		private Label _Label8;
		[AccessedThroughProperty("Label9")]
		private Label _Label9;
		[AccessedThroughProperty("Label10")]
		private Label _Label10;
		[AccessedThroughProperty("Label11")]
		private Label _Label11;
		[AccessedThroughProperty("Label12")]
		private Label _Label12;
		[AccessedThroughProperty("Label13")]
		private Label _Label13;
		[AccessedThroughProperty("TextBox1")]
		private TextBox _TextBox1;
		[AccessedThroughProperty("TextBox2")]
		private TextBox _TextBox2;
		[AccessedThroughProperty("TextBox3")]
		private TextBox _TextBox3;
		[AccessedThroughProperty("TextBox4")]
		private TextBox _TextBox4;
		[AccessedThroughProperty("TextBox5")]
		private TextBox _TextBox5;
		[AccessedThroughProperty("TextBox6")]
		private TextBox _TextBox6;
		[AccessedThroughProperty("ComboBox2")]
		private ComboBox _ComboBox2;
		[AccessedThroughProperty("生成料表")]
		private Button _生成料表;
		[AccessedThroughProperty("TextBox7")]
		private TextBox _TextBox7;
		[AccessedThroughProperty("Label14")]
		private Label _Label14;
		[AccessedThroughProperty("Label15")]
		private Label _Label15;
		[AccessedThroughProperty("Label16")]
		private Label _Label16;
		[AccessedThroughProperty("TextBox8")]
		private TextBox _TextBox8;
		[AccessedThroughProperty("TextBox9")]
		private TextBox _TextBox9;
		[AccessedThroughProperty("TextBox10")]
		private TextBox _TextBox10;
		[AccessedThroughProperty("TextBox11")]
		private TextBox _TextBox11;
		[AccessedThroughProperty("TextBox12")]
		private TextBox _TextBox12;
		[AccessedThroughProperty("TextBox13")]
		private TextBox _TextBox13;
		[AccessedThroughProperty("TextBox14")]
		private TextBox _TextBox14;
		[AccessedThroughProperty("TextBox15")]
		private TextBox _TextBox15;
		[AccessedThroughProperty("Label1")]
		private Label _Label1;
		[AccessedThroughProperty("CheckBox1")]
		private CheckBox _CheckBox1;
		[AccessedThroughProperty("TextBox16")]
		private TextBox _TextBox16;
		[AccessedThroughProperty("TextBox17")]
		private TextBox _TextBox17;
		[AccessedThroughProperty("TextBox18")]
		private TextBox _TextBox18;

		[DebuggerNonUserCode()]
		public 柱墩()
		{
			// Must run before the form is used: the click handler reads the controls without null
			// checks, and the property assignments inside InitializeComponent attach the handlers.
			InitializeComponent();
		}

		//Form 重写 Dispose，以清理组件列表。
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				// The child controls are not held in components; base.Dispose disposes them
				// through the form's Controls collection.
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				// Placed in finally so the base form is still disposed if disposing components
				// throws.
				base.Dispose(disposing);
			}
		}

		//Windows 窗体设计器所必需的
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Positions, sizes and captions come from the form's resource file through ApplyResources,
		/// so layout changes belong there, and only colours, border styles and names are set
		/// inline. The property changes sit between SuspendLayout and ResumeLayout, so they cause
		/// one layout pass.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(柱墩));
			ComboBox1 = new ComboBox();
			Label8 = new Label();
			Label9 = new Label();
			Label10 = new Label();
			Label11 = new Label();
			Label12 = new Label();
			Label13 = new Label();
			TextBox1 = new TextBox();
			TextBox2 = new TextBox();
			TextBox3 = new TextBox();
			TextBox4 = new TextBox();
			TextBox5 = new TextBox();
			TextBox6 = new TextBox();
			ComboBox2 = new ComboBox();
			生成料表 = new Button();
			TextBox7 = new TextBox();
			Label14 = new Label();
			Label15 = new Label();
			Label16 = new Label();
			TextBox8 = new TextBox();
			TextBox9 = new TextBox();
			TextBox10 = new TextBox();
			TextBox11 = new TextBox();
			TextBox12 = new TextBox();
			TextBox13 = new TextBox();
			TextBox14 = new TextBox();
			TextBox15 = new TextBox();
			Label1 = new Label();
			CheckBox1 = new CheckBox();
			TextBox16 = new TextBox();
			TextBox17 = new TextBox();
			TextBox18 = new TextBox();
			SuspendLayout();
			// 
			// ComboBox1
			// 
			ComboBox1.BackColor = Color.Black;
			ComboBox1.DropDownWidth = 50;
			resources.ApplyResources(ComboBox1, "ComboBox1");
			ComboBox1.ForeColor = Color.White;
			ComboBox1.FormattingEnabled = true;
			ComboBox1.Items.AddRange(new object[] { resources.GetString("ComboBox1.Items"), resources.GetString("ComboBox1.Items1"), resources.GetString("ComboBox1.Items2") });
			ComboBox1.Name = "ComboBox1";
			// 
			// Label8
			// 
			resources.ApplyResources(Label8, "Label8");
			Label8.ForeColor = Color.White;
			Label8.Name = "Label8";
			// 
			// Label9
			// 
			resources.ApplyResources(Label9, "Label9");
			Label9.ForeColor = Color.White;
			Label9.Name = "Label9";
			// 
			// Label10
			// 
			resources.ApplyResources(Label10, "Label10");
			Label10.ForeColor = Color.White;
			Label10.Name = "Label10";
			// 
			// Label11
			// 
			resources.ApplyResources(Label11, "Label11");
			Label11.ForeColor = Color.White;
			Label11.Name = "Label11";
			// 
			// Label12
			// 
			resources.ApplyResources(Label12, "Label12");
			Label12.ForeColor = Color.White;
			Label12.Name = "Label12";
			// 
			// Label13
			// 
			resources.ApplyResources(Label13, "Label13");
			Label13.ForeColor = Color.White;
			Label13.Name = "Label13";
			// 
			// TextBox1
			// 
			TextBox1.BackColor = SystemColors.MenuText;
			resources.ApplyResources(TextBox1, "TextBox1");
			TextBox1.ForeColor = Color.Fuchsia;
			TextBox1.Name = "TextBox1";
			// 
			// TextBox2
			// 
			TextBox2.BackColor = SystemColors.MenuText;
			TextBox2.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(TextBox2, "TextBox2");
			TextBox2.ForeColor = Color.Fuchsia;
			TextBox2.Name = "TextBox2";
			// 
			// TextBox3
			// 
			TextBox3.BackColor = SystemColors.MenuText;
			TextBox3.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(TextBox3, "TextBox3");
			TextBox3.ForeColor = Color.Fuchsia;
			TextBox3.Name = "TextBox3";
			// 
			// TextBox4
			// 
			TextBox4.BackColor = SystemColors.MenuText;
			TextBox4.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(TextBox4, "TextBox4");
			TextBox4.ForeColor = Color.Fuchsia;
			TextBox4.Name = "TextBox4";
			// 
			// TextBox5
			// 
			TextBox5.BackColor = SystemColors.MenuText;
			TextBox5.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(TextBox5, "TextBox5");
			TextBox5.ForeColor = Color.Fuchsia;
			TextBox5.Name = "TextBox5";
			// 
			// TextBox6
			// 
			TextBox6.BackColor = SystemColors.MenuText;
			TextBox6.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(TextBox6, "TextBox6");
			TextBox6.ForeColor = Color.Fuchsia;
			TextBox6.Name = "TextBox6";
			// 
			// ComboBox2
			// 
			ComboBox2.BackColor = Color.Black;
			ComboBox2.DropDownWidth = 50;
			resources.ApplyResources(ComboBox2, "ComboBox2");
			ComboBox2.ForeColor = Color.Fuchsia;
			ComboBox2.FormattingEnabled = true;
			ComboBox2.Items.AddRange(new object[] { resources.GetString("ComboBox2.Items"), resources.GetString("ComboBox2.Items1") });
			ComboBox2.Name = "ComboBox2";
			// 
			// 生成料表
			// 
			生成料表.BackColor = Color.Black;
			resources.ApplyResources(生成料表, "生成料表");
			生成料表.ForeColor = Color.White;
			生成料表.Name = "生成料表";
			生成料表.UseVisualStyleBackColor = false;
			// 
			// TextBox7
			// 
			TextBox7.BackColor = SystemColors.MenuText;
			TextBox7.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(TextBox7, "TextBox7");
			TextBox7.ForeColor = Color.Fuchsia;
			TextBox7.Name = "TextBox7";
			// 
			// Label14
			// 
			resources.ApplyResources(Label14, "Label14");
			Label14.ForeColor = Color.White;
			Label14.Name = "Label14";
			// 
			// Label15
			// 
			resources.ApplyResources(Label15, "Label15");
			Label15.BackColor = Color.Black;
			Label15.ForeColor = Color.White;
			Label15.Name = "Label15";
			// 
			// Label16
			// 
			resources.ApplyResources(Label16, "Label16");
			Label16.BackColor = Color.Black;
			Label16.ForeColor = Color.White;
			Label16.Name = "Label16";
			// 
			// TextBox8
			// 
			TextBox8.BackColor = SystemColors.MenuText;
			TextBox8.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox8, "TextBox8");
			TextBox8.ForeColor = Color.Fuchsia;
			TextBox8.Name = "TextBox8";
			// 
			// TextBox9
			// 
			TextBox9.BackColor = SystemColors.MenuText;
			TextBox9.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox9, "TextBox9");
			TextBox9.ForeColor = Color.Fuchsia;
			TextBox9.Name = "TextBox9";
			// 
			// TextBox10
			// 
			TextBox10.BackColor = SystemColors.MenuText;
			TextBox10.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox10, "TextBox10");
			TextBox10.ForeColor = Color.Fuchsia;
			TextBox10.Name = "TextBox10";
			// 
			// TextBox11
			// 
			TextBox11.BackColor = SystemColors.MenuText;
			TextBox11.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox11, "TextBox11");
			TextBox11.ForeColor = Color.Lime;
			TextBox11.Name = "TextBox11";
			// 
			// TextBox12
			// 
			TextBox12.BackColor = SystemColors.MenuText;
			TextBox12.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox12, "TextBox12");
			TextBox12.ForeColor = Color.Lime;
			TextBox12.Name = "TextBox12";
			// 
			// TextBox13
			// 
			TextBox13.BackColor = SystemColors.MenuText;
			TextBox13.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox13, "TextBox13");
			TextBox13.ForeColor = Color.Lime;
			TextBox13.Name = "TextBox13";
			// 
			// TextBox14
			// 
			TextBox14.BackColor = SystemColors.MenuText;
			TextBox14.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox14, "TextBox14");
			TextBox14.ForeColor = Color.Lime;
			TextBox14.Name = "TextBox14";
			// 
			// TextBox15
			// 
			TextBox15.BackColor = SystemColors.MenuText;
			TextBox15.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox15, "TextBox15");
			TextBox15.ForeColor = Color.Lime;
			TextBox15.Name = "TextBox15";
			// 
			// Label1
			// 
			resources.ApplyResources(Label1, "Label1");
			Label1.ForeColor = Color.White;
			Label1.Name = "Label1";
			// 
			// CheckBox1
			// 
			resources.ApplyResources(CheckBox1, "CheckBox1");
			CheckBox1.Name = "CheckBox1";
			CheckBox1.UseVisualStyleBackColor = true;
			// 
			// TextBox16
			// 
			TextBox16.BackColor = SystemColors.MenuText;
			TextBox16.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox16, "TextBox16");
			TextBox16.ForeColor = Color.Fuchsia;
			TextBox16.Name = "TextBox16";
			// 
			// TextBox17
			// 
			TextBox17.BackColor = SystemColors.MenuText;
			TextBox17.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox17, "TextBox17");
			TextBox17.ForeColor = Color.Lime;
			TextBox17.Name = "TextBox17";
			// 
			// TextBox18
			// 
			TextBox18.BackColor = SystemColors.MenuText;
			TextBox18.BorderStyle = BorderStyle.None;
			resources.ApplyResources(TextBox18, "TextBox18");
			TextBox18.ForeColor = Color.White;
			TextBox18.Name = "TextBox18";
			// 
			// 柱墩
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Black;
			Controls.Add(TextBox18);
			Controls.Add(TextBox17);
			Controls.Add(TextBox16);
			Controls.Add(CheckBox1);
			Controls.Add(Label1);
			Controls.Add(TextBox15);
			Controls.Add(TextBox14);
			Controls.Add(TextBox13);
			Controls.Add(TextBox12);
			Controls.Add(TextBox11);
			Controls.Add(TextBox10);
			Controls.Add(TextBox9);
			Controls.Add(TextBox8);
			Controls.Add(Label16);
			Controls.Add(Label15);
			Controls.Add(TextBox7);
			Controls.Add(Label14);
			Controls.Add(生成料表);
			Controls.Add(ComboBox2);
			Controls.Add(TextBox6);
			Controls.Add(TextBox5);
			Controls.Add(TextBox4);
			Controls.Add(TextBox3);
			Controls.Add(TextBox2);
			Controls.Add(TextBox1);
			Controls.Add(Label13);
			Controls.Add(Label12);
			Controls.Add(Label11);
			Controls.Add(Label10);
			Controls.Add(Label9);
			Controls.Add(Label8);
			Controls.Add(ComboBox1);
			ForeColor = Color.White;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "柱墩";
			WindowState = FormWindowState.Maximized;
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// The click handler compares this text with the literal strings "45°", "60°" and "90°", so
		/// the resource item texts must match them exactly; any other text takes the computed-ratio
		/// branches.
		/// </summary>
		public virtual ComboBox ComboBox1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _ComboBox1;
			}

			// Synchronized locks on the form instance for each assignment; the getter takes no
			// lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// A freshly built delegate can still remove the earlier subscription, because
				// delegates compare equal by target and method.
				EventHandler obj = new EventHandler(ComboBox1_SelectedIndexChanged);

				// Unhooks the old control before it is replaced, so a discarded combo box no
				// longer calls into this form.
				if (_ComboBox1 != null)
				{
					_ComboBox1.SelectedIndexChanged -= obj;
				}

				_ComboBox1 = value;
				// Assigning null leaves no handler attached.
				if (_ComboBox1 != null)
				{
					_ComboBox1.SelectedIndexChanged += obj;
				}
			}
		}

		internal virtual Label Label8
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label8;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label8 = value;
			}
		}

		internal virtual Label Label9
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label9;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label9 = value;
			}
		}

		internal virtual Label Label10
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label10;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label10 = value;
			}
		}

		internal virtual Label Label11
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label11;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label11 = value;
			}
		}

		internal virtual Label Label12
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label12;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label12 = value;
			}
		}

		internal virtual Label Label13
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label13;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label13 = value;
			}
		}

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

		internal virtual TextBox TextBox5
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox5;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// Same wiring pattern as ComboBox1: only the TextBox5 currently assigned has
				// TextChanged connected.
				EventHandler obj = new EventHandler(TextBox5_TextChanged);

				if (_TextBox5 != null)
				{
					_TextBox5.TextChanged -= obj;
				}

				_TextBox5 = value;
				if (_TextBox5 != null)
				{
					_TextBox5.TextChanged += obj;
				}
			}
		}

		internal virtual TextBox TextBox6
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox6;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox6 = value;
			}
		}

		private void TextBox5_TextChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Its text is either "不减短" or a value whose characters two to five the click handler
		/// parses as a number; it has no handler of its own.
		/// </summary>
		public virtual ComboBox ComboBox2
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

		private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		internal virtual Button 生成料表
		{
			[DebuggerNonUserCode()]
			get
			{
				return _生成料表;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// Clicking this button is the only path into the calculation; reassigning the
				// property moves the Click wiring to the new button.
				EventHandler obj = new EventHandler(生成料表_Click);

				if (_生成料表 != null)
				{
					_生成料表.Click -= obj;
				}

				_生成料表 = value;
				if (_生成料表 != null)
				{
					_生成料表.Click += obj;
				}
			}
		}

		internal virtual TextBox TextBox7
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox7;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox7 = value;
			}
		}

		internal virtual Label Label14
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label14;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label14 = value;
			}
		}

		internal virtual Label Label15
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label15;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label15 = value;
			}
		}

		internal virtual Label Label16
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label16;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label16 = value;
			}
		}

		internal virtual TextBox TextBox8
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox8;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox8 = value;
			}
		}

		internal virtual TextBox TextBox9
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox9;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox9 = value;
			}
		}

		internal virtual TextBox TextBox10
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox10;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox10 = value;
			}
		}

		internal virtual TextBox TextBox11
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox11;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox11 = value;
			}
		}

		internal virtual TextBox TextBox12
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox12;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox12 = value;
			}
		}

		internal virtual TextBox TextBox13
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox13;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox13 = value;
			}
		}

		internal virtual TextBox TextBox14
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox14;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox14 = value;
			}
		}

		internal virtual TextBox TextBox15
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox15;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox15 = value;
			}
		}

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

		internal virtual CheckBox CheckBox1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _CheckBox1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_CheckBox1 = value;
			}
		}

		internal virtual TextBox TextBox16
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox16;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox16 = value;
			}
		}

		internal virtual TextBox TextBox17
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox17;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox17 = value;
			}
		}

		internal virtual TextBox TextBox18
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TextBox18;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_TextBox18 = value;
			}
		}

		/// <summary>
		/// Each appended row is a seven-element string array: TextBox1 text on the first row only,
		/// a fixed code string picked by branch, lengths joined with ';', the bar text from
		/// elements 1 and 2 of the split description, a "count*TextBox2" quantity, a label and an
		/// empty field. The handler only appends, so rows already in arrL stay.
		/// </summary>
		private void 生成料表_Click(object sender, EventArgs e)
		{
			// r stays 0 when ComboBox2 is "不减短", and af stays 0 unless DA exceeds A4.
			int r = 0;
			double af = 0.0;

			// In each split description, element 0 is an explicit count when non-empty, elements 1
			// and 2 joined form the bar text, element 2 also multiplies small TextBox4, TextBox5
			// and TextBox17 values, and element 3 is the spacing divisor. l1 and l2 feed the X and
			// Y base bars, l3 the slope bars and l4 the horizontal bars.
			string[] l1 = CAD.Acad.钢筋数组(TextBox8.Text);
			string[] l2 = CAD.Acad.钢筋数组(TextBox9.Text);
			string[] l3 = CAD.Acad.钢筋数组(TextBox10.Text);
			string[] l4 = CAD.Acad.钢筋数组(TextBox16.Text);

			int tt;
			double A1;
			int A11, B;
			double A2;
			int A22, C;
			double A3;
			int A33, tx, ty;
			double A4;
			double DA, WR, a1, N1, N2;
			double kb, db, df, d1, d2, d3, d4, DZB, C1, C2, C31, C32;
			double H1, H2;

			if ((TextBox3.Text ?? "") == "")
			{
				TextBox3.Text = Conversions.ToString(0);
			}

			if ((TextBox7.Text ?? "") == "")
			{
				TextBox7.Text = Conversions.ToString(0);
			}

			// Example: TextBox11 = 300 and TextBox15 = 400 give df = 500 and kb = 500/300 ≈ 1.667.
			df = Math.Sqrt(Math.Pow(Conversions.ToDouble(TextBox11.Text), 2.0) + Math.Pow(Conversions.ToDouble(TextBox15.Text), 2.0));
			db = Math.Sqrt(Math.Pow(Conversions.ToDouble(TextBox11.Text), 2.0) + Math.Pow(df, 2.0));
			kb = df / Conversions.ToDouble(TextBox11.Text);
			// This d4 is replaced in every angle branch further down before it is used.
			d4 = df / Conversions.ToDouble(TextBox15.Text);
			// DZB is the factor applied to TextBox11-based lengths: a fixed 1.4142 for "45°", 2.0
			// for "60°", and otherwise sqrt(TextBox11² + TextBox15²)/TextBox11, which is about
			// 1.667 in the example above.
			if ((ComboBox1.Text ?? "") == "45°")
			{
				DZB = 1.4142;
			}
			else if ((ComboBox1.Text ?? "") == "60°")
			{
				DZB = 2.0;
			}
			else
				DZB = Math.Sqrt(Math.Pow(Conversions.ToDouble(TextBox11.Text), 2.0) + Math.Pow(Conversions.ToDouble(TextBox15.Text), 2.0)) / Conversions.ToDouble(TextBox11.Text);
			if ((ComboBox2.Text ?? "") != "不减短")
			{
				// Strings.Mid is 1-based: it skips the first character and reads up to four more
				// as the number r, which is later compared with TextBox12 and TextBox13.
				r = Convert.ToInt32(Math.Round(Conversions.ToDouble(Strings.Mid(ComboBox2.Text, 2, 4)) * 1.0));
			}

			// tt is twice TextBox6 and is subtracted once from each of TextBox12 and TextBox13;
			// for example, 50 gives tt = 100, so 1200 becomes 1100.
			if ((TextBox6.Text ?? "") == "")
			{
				tt = 0;
			}
			else
				tt = Convert.ToInt32(Math.Round(Conversions.ToDouble(TextBox6.Text) * 2.0));
			// Example for 45°: TextBox14 = 800 and TextBox3 = 50 give round(750 × 1.4142) = 1061.
			// At 90° no factor applies, and TextBox6 is subtracted once instead.
			if ((ComboBox1.Text ?? "") != "90°")
			{
				A4 = Math.Round((Conversions.ToDouble(TextBox14.Text) - Conversions.ToDouble(TextBox3.Text)) * DZB);
			}
			else
				A4 = Math.Round(Conversions.ToDouble(TextBox14.Text) - Conversions.ToDouble(TextBox3.Text) - (((TextBox6.Text ?? "") == "") ? 0.0 : Conversions.ToDouble(TextBox6.Text)));
			// TextBox4 values up to 300 are taken as multiples of l3[2], and larger values as
			// lengths; for example, 35 with l3[2] = 20 gives DA = 700.
			if (Conversions.ToDouble(TextBox4.Text) <= 300.0)
			{
				DA = Conversions.ToDouble(TextBox4.Text) * Conversions.ToDouble(l3[2]);
			}
			else
				DA = Conversions.ToDouble(TextBox4.Text);
			// N2 follows the same rule with a threshold of 60, and the literal "La" reuses DA; any
			// other non-numeric text throws. TextBox18 echoes TextBox17 in every branch.
			if ((TextBox17.Text ?? "") == "La")
			{
				N2 = DA;
				TextBox18.Text = TextBox17.Text;
			}
			else if (Conversions.ToDouble(TextBox17.Text) < 60.0)
			{
				N2 = Math.Round(Conversions.ToDouble(TextBox17.Text) * Conversions.ToDouble(l3[2]));
				TextBox18.Text = TextBox17.Text;
			}
			else
			{
				N2 = Conversions.ToDouble(TextBox17.Text);
				TextBox18.Text = TextBox17.Text;
			}
			// d2 is the smaller of DA and A4, so whenever DA exceeds A4 it equals A4.
			if (DA < A4)
			{
				d2 = DA;
			}
			else
				d2 = A4;
			// Without an explicit count, the count is the number of spacing intervals plus one,
			// and Math.Round rounds halves to even. Example: (1200 − 100)/200 = 5.5 rounds to 6,
			// so d3 = 7.
			if ((l1[0] ?? "") != "")
			{
				d3 = Conversions.ToDouble(l1[0]);
			}
			else
				d3 = Math.Round((Conversions.ToDouble(TextBox13.Text) - tt) / Conversions.ToDouble(l1[3])) + 1.0;
			if ((l2[0] ?? "") != "")
			{
				d1 = Conversions.ToDouble(l2[0]);
			}
			else
				d1 = Math.Round((Conversions.ToDouble(TextBox12.Text) - tt) / Conversions.ToDouble(l2[3])) + 1.0;
			// Slope-bar counts along both sizes use l3's spacing and are doubled; their sum C31 +
			// C32 is the count written on the slope row.
			C31 = (Math.Round((Conversions.ToDouble(TextBox13.Text) - tt) / Conversions.ToDouble(l3[3])) + 1.0) * 2.0;
			C32 = (Math.Round((Conversions.ToDouble(TextBox12.Text) - tt) / Conversions.ToDouble(l3[3])) + 1.0) * 2.0;
			// a1 and N1 are computed the same way and bound the X and Y horizontal-bar loops, and
			// an explicit l4 count overrides both. Math.Floor drops a partial spacing. Example for
			// 45°: TextBox11 = 300, TextBox7 = 0 and spacing 100 give floor(424.26/100) = 4.
			if ((l4[0] ?? "") != "")
			{
				a1 = Conversions.ToDouble(l4[0]);
			}
			else
				a1 = ((ComboBox1.Text ?? "") != "90°") ? Math.Floor((Conversions.ToDouble(TextBox11.Text) * DZB - Conversions.ToDouble(TextBox7.Text) * DZB) / Conversions.ToDouble(l4[3])) : Math.Floor((Conversions.ToDouble(TextBox11.Text) - Conversions.ToDouble(TextBox7.Text)) / Conversions.ToDouble(l4[3]));
			if ((l4[0] ?? "") != "")
			{
				N1 = Conversions.ToDouble(l4[0]);
			}
			else
				N1 = ((ComboBox1.Text ?? "") != "90°") ? Math.Floor((Conversions.ToDouble(TextBox11.Text) * DZB - Conversions.ToDouble(TextBox7.Text) * DZB) / Conversions.ToDouble(l4[3])) : Math.Floor((Conversions.ToDouble(TextBox11.Text) - Conversions.ToDouble(TextBox7.Text)) / Conversions.ToDouble(l4[3]));
			// A11 and B are the sizes reduced by tt; A22 and A33 are 90% of them and are used for
			// the middle bars when ComboBox2 shortens.
			A11 = Convert.ToInt32(Math.Round(Conversions.ToDouble(TextBox12.Text) - tt));
			A22 = Convert.ToInt32(Math.Round(Math.Round((Conversions.ToDouble(TextBox12.Text) - tt) * 0.9)));
			B = Convert.ToInt32(Math.Round(Conversions.ToDouble(TextBox13.Text) - tt));
			A33 = Convert.ToInt32(Math.Round(Math.Round((Conversions.ToDouble(TextBox13.Text) - tt) * 0.9)));
			// af is set only when DA > A4. A TextBox5 value of 55 or more is a length, a smaller
			// one is a multiple of l3[2], and a blank box gives DA − A4 with a floor of 100.
			// Example: DA 700 and A4 500 give 200; DA 550 gives 100.
			if (DA > A4)
			{
				if ((TextBox5.Text ?? "") != "")
				{
					af = Conversions.ToDouble(TextBox5.Text) >= 55.0 ? Conversions.ToDouble(TextBox5.Text) : Conversions.ToDouble(TextBox5.Text) * Conversions.ToDouble(l3[2]);
				}
				else
				{
					af = Math.Max(DA - d2, 100.0);
				}
			}

			// C1 − C is the 90° slope length: (TextBox15 + TextBox14) − (TextBox3 + TextBox7).
			C1 = Convert.ToInt32(Math.Round(Math.Round(Conversions.ToDouble(TextBox15.Text) * 1.0 + Conversions.ToDouble(TextBox14.Text))));
			C = Convert.ToInt32(Math.Round(Math.Round(Conversions.ToDouble(TextBox3.Text) * 1.0 + Conversions.ToDouble(TextBox7.Text))));
			if ((ComboBox1.Text ?? "") != "90°")
			{
				// For sloped angles, A1 is the factored TextBox11 − TextBox7 plus d2. A2 uses this
				// formula for every angle and is the starting length of the Y loop.
				A1 = Math.Round(Conversions.ToDouble(TextBox11.Text) * DZB - Conversions.ToDouble(TextBox7.Text) * DZB + d2);
			}
			else
				A1 = Convert.ToDouble(Math.Round(C1 - C));
			A2 = Math.Round(Conversions.ToDouble(TextBox11.Text) * DZB - Conversions.ToDouble(TextBox7.Text) * DZB + d2);
			// d4 becomes the step added to tx and ty in the loops, and WR the step taken off A1
			// and A2. Example with spacing 100: 45° gives d4 = 141, 60° gives 100, and kb = 1.667
			// gives 120.
			if ((ComboBox1.Text ?? "") == "45°")
			{
				d4 = Math.Round(Conversions.ToDouble(l4[3]) * DZB);
				WR = Conversions.ToDouble(l4[3]);
			}
			else if ((ComboBox1.Text ?? "") == "60°")
			{
				d4 = Conversions.ToDouble(l4[3]);
				WR = Conversions.ToDouble(l4[3]);
			}
			else
			{
				WR = Conversions.ToDouble(l4[3]);
				d4 = Conversions.ToDouble(l4[3]) / kb * 2.0;
			}
			// tx and ty start at the reduced sizes A11 and B and grow on each loop step.
			tx = Convert.ToInt32(Math.Round(Conversions.ToDouble(TextBox12.Text) - tt));
			ty = Convert.ToInt32(Math.Round(Conversions.ToDouble(TextBox13.Text) - tt));
			// Example: l4[2] = 10 and TextBox4 = 35 give C2 = 490, H1 = round(563.5) = 564 and A3
			// = A11 − round(73.5) = A11 − 74, with halves rounding to even.
			C2 = Math.Round(Conversions.ToDouble(l4[2]) * Conversions.ToDouble(TextBox4.Text) * 1.4);
			H1 = Math.Round(C2 * 1.15);
			A3 = A11 - Math.Round(C2 * 0.15);
			H2 = B - Math.Round(C2 * 0.15);
			// When ComboBox2 shortens and r is below the relevant size, each direction gets two
			// full-length edge bars plus count − 2 middle bars at 90% length; otherwise each
			// direction gets one group of all its bars at full length.
			if ((ComboBox2.Text ?? "") != "不减短")
			{
				if (r < Conversions.ToDouble(TextBox12.Text))
				{
					CAD.Acad.arrL.Add(new[] { TextBox1.Text, "10000", Conversions.ToString(A11) + ";", l1[1] + l1[2], "2*" + TextBox2.Text, "X向底边筋", "" });
					CAD.Acad.arrL.Add(new[] { "", "10000", Conversions.ToString(A22) + ";", l1[1] + l1[2], Conversions.ToString(d3 - 2.0) + "*" + TextBox2.Text, "X向中筋@" + l1[3], "" });
				}
				else
				{
					CAD.Acad.arrL.Add(new[] { TextBox1.Text, "10000", Conversions.ToString(A11) + ";", l1[1] + l1[2], Conversions.ToString(d3) + "*" + TextBox2.Text, "X向底筋@" + l1[3], "" });
				}

				if (r < Conversions.ToDouble(TextBox13.Text))
				{
					CAD.Acad.arrL.Add(new[] { "", "10000", Conversions.ToString(B) + ";", l2[1] + l2[2], "2*" + TextBox2.Text, "Y向边筋", "" });
					CAD.Acad.arrL.Add(new[] { "", "10000", Conversions.ToString(A33) + ";", l2[1] + l2[2], Conversions.ToString(d1 - 2.0) + "*" + TextBox2.Text, "Y向中筋@" + l2[3], "" });
				}
				else
				{
					CAD.Acad.arrL.Add(new[] { "", "10000", Conversions.ToString(B) + ";", l2[1] + l2[2], Conversions.ToString(d1) + "*" + TextBox2.Text, "Y向底筋@" + l2[3], "" });
				}
			}
			else
			{
				CAD.Acad.arrL.Add(new[] { TextBox1.Text, "10000", Conversions.ToString(A11) + ";", l1[1] + l1[2], Conversions.ToString(d3) + "*" + TextBox2.Text, "X向底筋@" + l1[3], "" });
				CAD.Acad.arrL.Add(new[] { "", "10000", Conversions.ToString(B) + ";", l2[1] + l2[2], Conversions.ToString(d1) + "*" + TextBox2.Text, "Y向底筋@" + l2[3], "" });
			}

			// Slope bars take one of four forms, chosen by angle and by whether DA < A4. The forms
			// used when DA is not below A4 add af as a third length, so when DA equals A4 that
			// form is written with af still 0.
			if ((ComboBox1.Text ?? "") != "90°")
			{
				if (DA < A4)
				{
					CAD.Acad.arrL.Add(new[] { "", "72007", Conversions.ToString(N2) + ";" + Conversions.ToString(A1), l3[1] + l3[2], Conversions.ToString(C31 + C32) + "*" + TextBox2.Text, "斜坡筋@" + l3[3], "" });
				}
				else
				{
					CAD.Acad.arrL.Add(new[] { "", "73017", Conversions.ToString(N2) + ";" + Conversions.ToString(A1) + ";" + Conversions.ToString(af), l3[1] + l3[2], Conversions.ToString(C31 + C32) + "*" + TextBox2.Text, "斜坡筋@" + l3[3], "" });
				}
			}
			else if (DA < A4)
			{
				CAD.Acad.arrL.Add(new[] { "", "20200", Conversions.ToString(N2) + ";" + Conversions.ToString(A1), l3[1] + l3[2], Conversions.ToString(C31 + C32) + "*" + TextBox2.Text, "斜坡筋@" + l3[3], "" });
			}
			else
			{
				CAD.Acad.arrL.Add(new[] { "", "30201", Conversions.ToString(N2) + ";" + Conversions.ToString(A1) + ";" + Conversions.ToString(af), l3[1] + l3[2], Conversions.ToString(C31 + C32) + "*" + TextBox2.Text, "斜坡筋@" + l3[3], "" });
			}
			// At sloped angles each step writes one row of two bars. tx grows by d4 and A1 falls
			// by WR before the row is added, so even the first row uses stepped values. Example:
			// A1 1761, WR 100, tx 1100 and d4 141 give a first row of 1661 and 1241. Only DA > A4
			// adds af at both ends.
			if ((ComboBox1.Text ?? "") != "90°")
			{
				for (double i = 1.0; i <= a1; i++)
				{
					tx = Convert.ToInt32(Math.Round(tx + d4));
					A1 = A1 - WR;
					if (DA > A4)
					{
						CAD.Acad.arrL.Add(new[] { "", "50606", Conversions.ToString(af) + ";" + Conversions.ToString(A1) + ";" + Conversions.ToString(tx) + ";" + Conversions.ToString(A1) + ";" + Conversions.ToString(af), l4[1] + l4[2], "2*" + TextBox2.Text, "X向水平筋@" + l4[3], "" });
					}
					else
					{
						CAD.Acad.arrL.Add(new[] { "", "30404", Conversions.ToString(A1) + ";" + Conversions.ToString(tx) + ";" + Conversions.ToString(A1), l4[1] + l4[2], "2*" + TextBox2.Text, "X向水平筋@" + l4[3], "" });
					}
				}
			}
			else if (CheckBox1.Checked)
			{
				// At 90° a checked CheckBox1 writes one combined row of a1 × 2 bars with lengths
				// H1 and A3; when it is unchecked, no X-direction horizontal row is written.
				CAD.Acad.arrL.Add(new[] { "", "20200", Conversions.ToString(H1) + ";" + Conversions.ToString(A3), l4[1] + l4[2], Conversions.ToString(a1 * 2.0) + "*" + TextBox2.Text, "水平筋@" + l4[3], "" });
			}

			// The Y loop mirrors the X loop, using ty, A2 and N1.
			if ((ComboBox1.Text ?? "") != "90°")
			{
				for (double i = 1.0; i <= N1; i++)
				{
					ty = Convert.ToInt32(Math.Round(ty + d4));
					A2 = A2 - WR;
					if (DA > A4)
					{
						CAD.Acad.arrL.Add(new[] { "", "50606", Conversions.ToString(af) + ";" + Conversions.ToString(A2) + ";" + Conversions.ToString(ty) + ";" + Conversions.ToString(A2) + ";" + Conversions.ToString(af), l4[1] + l4[2], "2*" + TextBox2.Text, "y向水平筋@" + l4[3], "" });
					}
					else
					{
						CAD.Acad.arrL.Add(new[] { "", "30404", Conversions.ToString(A2) + ";" + Conversions.ToString(ty) + ";" + Conversions.ToString(A2), l4[1] + l4[2], "2*" + TextBox2.Text, "Y向水平筋@" + l4[3], "" });
					}
				}
			}
			else if (CheckBox1.Checked)
			{
				// At 90°, a checked box writes H1 and H2 with N1 × 2 bars, and an unchecked box
				// writes one row of N1 bars using A11 and B.
				CAD.Acad.arrL.Add(new[] { "", "20200", Conversions.ToString(H1) + ";" + Conversions.ToString(H2), l4[1] + l4[2], Conversions.ToString(N1 * 2.0) + "*" + TextBox2.Text, "水平筋@" + l4[3], "" });
			}
			else
			{
				CAD.Acad.arrL.Add(new[] { "", "74201", Conversions.ToString(A11) + ";" + Conversions.ToString(B), l4[1] + l4[2], Conversions.ToString(N1) + "*" + TextBox2.Text, "水平筋@" + l4[3], "" });
			}

			// Called once, after every row for this input has been appended to CAD.Acad.arrL.
			CAD.Acad.写入料表();
		}
	}
}
