/*
 * Computes the two leg lengths of an inner hoop for a round column from the form's inputs and
 * shows them in the two boxes over the shape picture. The second button also appends the lengths
 * as a row to Acad.arrL and calls Acad.写入料表. Both button handlers parse the same inputs and repeat
 * the same formula, so a change to one must be copied to the other. The constructor records the
 * instance in a weak-reference list before building the controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using CAD;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace 零星构件
{
	public partial class 圆柱内箍计算器 : System.Windows.Forms.Form
	{

		[DebuggerNonUserCode()]
		public 圆柱内箍计算器()
		{
			__ENCAddToList(this);
			InitializeComponent();
		}

		private static List<WeakReference> __ENCList = new List<WeakReference>();

		[DebuggerNonUserCode()]
		private static void __ENCAddToList(object value)
		{
			int i;
			// When the list is full, live references are packed to the front, dead ones are cut
			// off and the capacity is shrunk to the count, so the list grows only with live
			// instances.
			lock (__ENCList)
			{
				if (__ENCList.Count == __ENCList.Capacity)
				{
					int j = 0;
					int loopTo = __ENCList.Count - 1;
					for (i = j; i <= loopTo; i++)
					{
						WeakReference wr = __ENCList[i];
						if (wr.IsAlive)
						{
							if (i != j)
								__ENCList[j] = __ENCList[i];
							j += 1;
						}
					}

					__ENCList.RemoveRange(j, __ENCList.Count - j);
					__ENCList.Capacity = __ENCList.Count;
				}

				__ENCList.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
			}
		}

		private void 操作CAD_Click(object sender, System.EventArgs e)
		{
			// Returns at once if no CAD connection is made. Otherwise the form is minimized while
			// picking in CAD and restored before the message box.
			if (!(CAD.Acad.连接CAD()))
			{
				return;
			}

			WindowState = FormWindowState.Minimized;
			string 单行文字 = Acad.拾取文字("", 0);
			string[] 范围文字 = Acad.栏选文字(0);
			int[] 逐一量取距离 = Acad.逐一量取("", true);
			int[] 连续量取距离 = Acad.连续量取("", true);
			var 选取坐标点 = Acad.获取坐标("选取坐标点"); //'选取坐标点。【0】为X轴坐标，【1】为Y轴坐标，【2】为Z轴坐标;
			var 写入 = Acad.读取("标注尺寸");
			string 标注 = Conversions.ToString(写入);
			Acad.标注文字("文字", 300f, 0d);
			Acad.画直线(new double[] { 100, 100, 0 }, new double[] { 10000, 10000, 0 }, 2);
			Acad.画多段线(new double[] { 0, 0, 1000, 1000, 2000, 0 }, 30f, 1);
			Acad.创建图层("", 1);
			Acad.窗体小化();
			WindowState = FormWindowState.Normal;
			var 钢筋基本信息 = Acad.钢筋数组("");
			MessageBox.Show("根数 " + 钢筋基本信息[0] + " 级别 " + 钢筋基本信息[1] + " 直径 " + 钢筋基本信息[2] + " 间距1 " + 钢筋基本信息[3] + " 间距2 " + 钢筋基本信息[4]);
			var 锚固长度 = Acad.锚固长度("2C25", "3", "C30");
			Acad.设置[0] = TextBox1.Text;
			Acad.保存设置(Text);
			Acad.取出设置(Text);
			TextBox1.Text = Acad.设置[0];
			Acad.arrL.Add(new[] { "KL1", "10101", "300;6000;500", "C20", "4*2", "面筋", "" });
			Acad.arrL.Add(new[] { "", "4202", "200;600", "C10", "20", "@100/200", "" });
			Acad.写入料表();
			string 文字 = String.Empty;
			int 字符长度 = Strings.Len(文字);
			int 循环变量 = 0;
			string 字符 = String.Empty;
			string 单字符 = String.Empty;
			int loopTo = 字符长度;
			// Strings.Mid is 1-based, so the index runs from 1 to the length, and only the numeric
			// characters are kept.
			for (循环变量 = 1; 循环变量 <= loopTo; 循环变量++)
			{
				字符 = Strings.Mid(文字, 循环变量, 1);
				if (Information.IsNumeric(字符))
					单字符 = 单字符 + 字符;
			}
		}

		private void Button1_Click(object sender, EventArgs e)
		{
			// Conversions.ToInteger throws on text that is not numeric, so bad input in any box
			// stops the handler.
			int 圆柱直径 = Conversions.ToInteger(ComboBox1.Text);
			int 钢筋根数;
			钢筋根数 = Conversions.ToInteger(TextBox1.Text);
			int 箍筋根数 = Conversions.ToInteger(ComboBox2.Text);
			int 保护层 = Conversions.ToInteger(ComboBox3.Text);
			var 钢筋直径 = Acad.钢筋数组(ComboBox4.Text);
			double 阴影长度;
			// The angle in degrees is (箍筋根数-1)/钢筋根数*180. With the defaults 600, 16, 3 and 25 and a
			// diameter of 10: sin 22.5° × 550 + 20 = 230.48, then /10 + 0.1 rounds to 23, giving
			// 230.
			阴影长度 = Math.Round((Math.Sin((箍筋根数 - 1) / (double)钢筋根数 * 180 * 3.1415926 / 180) * (圆柱直径 - 保护层 * 2) + Conversions.ToDouble(钢筋直径[2]) * 2) / 10 + 0.1, 0) * 10;
			double 实体长度;
			// Uses the complementary angle and adds one diameter: sin 67.5° × 550 + 10 = 518.1,
			// which gives 520. A 钢筋根数 of 0 yields NaN rather than an exception.
			实体长度 = Math.Round((Math.Sin((90 - (箍筋根数 - 1) / (double)钢筋根数 * 180) * 3.1415926 / 180) * (圆柱直径 - 保护层 * 2) + Conversions.ToDouble(钢筋直径[2])) / 10 + 0.1, 0) * 10;
			TextBox2.Text = Conversions.ToString(阴影长度);
			TextBox3.Text = Conversions.ToString(实体长度);
		}

		private void Button2_Click(object sender, EventArgs e)
		{
			int 圆柱直径 = Conversions.ToInteger(ComboBox1.Text);
			int 钢筋根数;
			钢筋根数 = Conversions.ToInteger(TextBox1.Text);
			int 箍筋根数 = Conversions.ToInteger(ComboBox2.Text);
			int 保护层 = Conversions.ToInteger(ComboBox3.Text);
			var 钢筋直径 = Acad.钢筋数组(ComboBox4.Text);
			double 阴影长度;
			阴影长度 = Math.Round((Math.Sin((箍筋根数 - 1) / (double)钢筋根数 * 180 * 3.1415926 / 180) * (圆柱直径 - 保护层 * 2) + Conversions.ToDouble(钢筋直径[2]) * 2) / 10 + 0.1, 0) * 10;
			double 实体长度;
			实体长度 = Math.Round((Math.Sin((90 - (箍筋根数 - 1) / (double)钢筋根数 * 180) * 3.1415926 / 180) * (圆柱直径 - 保护层 * 2) + Conversions.ToDouble(钢筋直径[2])) / 10 + 0.1, 0) * 10;
			TextBox2.Text = Conversions.ToString(阴影长度);
			TextBox3.Text = Conversions.ToString(实体长度);
			//'料表添加内容
			Acad.arrL.Add(new[] { "", "74203", Conversions.ToString(阴影长度) + ";" + Conversions.ToString(实体长度), 钢筋直径[1] + 钢筋直径[2] + "", "", TextBox4.Text, "G" });
			Acad.写入料表();
			MessageBox.Show("注意：填入箍筋数量");
		}
	}
}
