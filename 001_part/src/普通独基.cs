using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using CAD;

namespace 零星构件
{
	/// <summary>
	/// 普通独基: a flat isolated footing, the bottom bars of 放坡独基A and 柱墩 without the slope.
	/// Bars run the size less the cover on both ends, spaced over the other size less 50; with
	/// "减短10%" the two edge bars keep the full length and the middle ones are cut to 0.9 of it.
	/// </summary>
	public class 普通独基 : Form
	{
		internal TextBox TextBox1, TextBox2, TextBox3, TextBox4, TextBox5, TextBox6, TextBox7;
		internal ComboBox ComboBox1;
		internal Button 生成料表;

		public 普通独基()
		{
			string[] 名称 = { "构件名称", "构件数量", "X向边长", "Y向边长", "保护层", "X向底筋", "Y向底筋", "是否减短" };
			string[] 默认 = { "DJ", "1", "2200", "2200", "40", "C12@200", "C12@200" };
			TextBox[] tb = new TextBox[7];
			for (int i = 0; i < 名称.Length; i++)
			{
				Controls.Add(new Label { Text = 名称[i], Location = new Point(12, 15 + 28 * i), AutoSize = true });
				if (i < 7) Controls.Add(tb[i] = new TextBox { Name = "TextBox" + (i + 1), Text = 默认[i], Location = new Point(90, 12 + 28 * i), Width = 110 });
			}
			TextBox1 = tb[0]; TextBox2 = tb[1]; TextBox3 = tb[2]; TextBox4 = tb[3]; TextBox5 = tb[4]; TextBox6 = tb[5]; TextBox7 = tb[6];
			ComboBox1 = new ComboBox { Name = "ComboBox1", Location = new Point(90, 208), Width = 110 };
			ComboBox1.Items.AddRange(new object[] { "不减短", "减短10%" });
			ComboBox1.Text = "不减短";
			生成料表 = new Button { Name = "生成料表", Text = "生成料表", Location = new Point(12, 240), Size = new Size(188, 30) };
			生成料表.Click += 生成料表_Click;
			Controls.Add(ComboBox1);
			Controls.Add(生成料表);
			ClientSize = new Size(215, 285);
			Name = "普通独基";
			Text = "普通独基";
		}

		private void 生成料表_Click(object sender, EventArgs e)
		{
			string[] lx = Acad.钢筋数组(TextBox6.Text);
			string[] ly = Acad.钢筋数组(TextBox7.Text);
			double c = Conversions.ToDouble(TextBox5.Text) * 2.0;
			double lengthX = Conversions.ToDouble(TextBox3.Text) - c;
			double lengthY = Conversions.ToDouble(TextBox4.Text) - c;
			double countX = Math.Round((lengthY - 50.0) / Conversions.ToDouble(lx[3]) + 1.0);
			double countY = Math.Round((lengthX - 50.0) / Conversions.ToDouble(ly[3]) + 1.0);
			添加(TextBox1.Text, "X", lengthX, countX, lx);
			添加("", "Y", lengthY, countY, ly);
			Acad.写入料表();
		}

		private void 添加(string 名称, string 向, double 长度, double 根数, string[] 钢筋)
		{
			string 级别 = 钢筋[1] + 钢筋[2];
			if (ComboBox1.Text == "减短10%")
			{
				Acad.arrL.Add(new[] { 名称, "10000", 长度 + ";", 级别, "2*" + TextBox2.Text, 向 + "向底边筋", "" });
				Acad.arrL.Add(new[] { "", "10000", Math.Round(长度 * 0.9) + ";", 级别, (根数 - 2.0) + "*" + TextBox2.Text, 向 + "向底中筋@" + 钢筋[3], "" });
			}
			else
				Acad.arrL.Add(new[] { 名称, "10000", 长度 + ";", 级别, 根数 + "*" + TextBox2.Text, 向 + "向底筋@" + 钢筋[3], "" });
		}
	}
}
