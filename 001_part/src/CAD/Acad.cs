using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using ToCAD;

namespace CAD
{
	/// <summary>
	/// The program's helpers over AutoCAD (through ToCAD) and its schedule rows. Each row of arrL is a
	/// string[7] {编号, 类型码, 尺寸 "a;b;c", 级别直径, 根数, 备注, "G"}, as MingXiBiao.ArrayListToDetailTable
	/// reads it; 写入料表 sends them to the main program's detail table.
	/// </summary>
	public static class Acad
	{
		public static ArrayList arrL = new ArrayList();
		public static string[] 设置 = new string[20];

		public static bool 连接CAD()
		{
			if (Apption.Connect(true, true)) return true;
			MessageBox.Show("请先打开CAD");
			return false;
		}

		/// <summary>A pick; a cancelled pick throws, as AutoCAD's does.</summary>
		public static double[] 获取坐标(string 提示)
		{
			return Utility.GetPoint(提示) ?? throw new OperationCanceledException(提示);
		}

		/// <summary>The text of the picked entity ("" when cancelled); a colour above 0 marks it.</summary>
		public static string 拾取文字(string 提示, int 颜色)
		{
			Entity e = Utility.GetEntity(提示);
			if (e == null) return "";
			if (颜色 > 0) e.Color = 颜色;
			return e.TextString;
		}

		/// <summary>The texts crossed by the fence, from index 1 (index 0 and the rest up to 100 are "").</summary>
		public static string[] 栏选文字(int 颜色)
		{
			SelectionSet set = new SelectionSet();
			set.SelectOnScreen(new short[] { 0 }, new object[] { "TEXT,MTEXT" });
			string[] r = new string[Math.Max(101, set.Count + 1)];
			for (int i = 0; i < r.Length; i++) r[i] = "";
			for (int i = 0; i < set.Count; i++)
			{
				r[i + 1] = set[i].TextString;
				if (颜色 > 0) set[i].Color = 颜色;
			}
			return r;
		}

		/// <summary>Distance of each pair of points, until a pick is cancelled.</summary>
		public static int[] 逐一量取(string 提示, bool 正交)
		{
			List<int> r = new List<int>();
			double[] p1, p2;
			while ((p1 = Utility.GetPoint(提示)) != null && (p2 = Utility.GetPoint(p1, 提示)) != null) r.Add(距离(p1, p2, 正交));
			return r.ToArray();
		}

		/// <summary>Distance from each point to the next, until a pick is cancelled.</summary>
		public static int[] 连续量取(string 提示, bool 正交)
		{
			List<int> r = new List<int>();
			double[] p1 = Utility.GetPoint(提示), p2;
			while (p1 != null && (p2 = Utility.GetPoint(p1, 提示)) != null)
			{
				r.Add(距离(p1, p2, 正交));
				p1 = p2;
			}
			return r.ToArray();
		}

		// Orthogonal: the signed run along the longer axis; else the straight distance.
		private static int 距离(double[] p1, double[] p2, bool 正交)
		{
			double dx = p2[0] - p1[0], dy = p2[1] - p1[1];
			return (int)Math.Round(!正交 ? Math.Sqrt(dx * dx + dy * dy) : Math.Abs(dx) >= Math.Abs(dy) ? dx : dy);
		}

		public static object 读取(string 名称)
		{
			return ToCAD.Document.GetVariable(名称);
		}

		public static void 标注文字(string 文字, float 字高, double 角度)
		{
			ToCAD.Document.AddText(文字, 获取坐标("指定文字位置"), 字高).Rotation = 角度;
		}

		public static void 画直线(double[] 起点, double[] 终点, int 颜色)
		{
			ToCAD.Document.AddLine(起点, 终点).Color = 颜色;
		}

		public static void 画多段线(double[] 坐标, float 线宽, int 颜色)
		{
			Entity e = ToCAD.Document.AddLightWeightPolyline(坐标);
			e.ConstantWidth = 线宽;
			e.Color = 颜色;
		}

		public static void 创建图层(string 图层名, int 颜色)
		{
			Layers.Add(图层名).Color = 颜色;
		}

		public static void 窗体小化()
		{
			Apption.MinWindow();
		}

		/// <summary>"[根数]级别直径[@间距1[/*x间距2]]" as {根数, 级别, 直径, 间距1, 间距2}, e.g. "C6@600*600".</summary>
		public static string[] 钢筋数组(string 钢筋)
		{
			Match m = Regex.Match(钢筋 ?? "", @"^\s*(\d*)\s*([A-Za-z]+)\s*(\d+)\s*(?:@\s*(\d+)\s*(?:[/\\|*xX×]\s*(\d+))?)?");
			return new[] { m.Groups[1].Value, m.Groups[2].Value.ToUpper(), m.Groups[3].Value, m.Groups[4].Value, m.Groups[5].Value };
		}

		/// <summary>
		/// 受拉钢筋锚固长度 (mm): the basic lab (per d) of grade A/B/C/D by concrete C20..C60, times 1.15 for
		/// seismic grade 1 or 2 and 1.05 for grade 3, times 1.1 for bars above 25 (C/D at C20 take C25's), e.g. ("2C25", "3", "C30") = 35·1.05·25 = 919.
		/// </summary>
		public static int 锚固长度(string 钢筋, string 抗震等级, string 混凝土)
		{
			string[] g = 钢筋数组(钢筋);
			int[][] lab = { new[] { 39, 34, 30, 28, 25, 24, 23, 22, 21 }, new[] { 38, 33, 29, 27, 25, 23, 22, 21, 21 },
				new[] { 40, 40, 35, 32, 29, 28, 27, 26, 25 }, new[] { 48, 48, 43, 39, 36, 34, 32, 31, 30 } };
			int c = Math.Min(Math.Max((int)Conversion.Val(混凝土.Substring(1)) / 5 - 4, 0), 8);
			double d = Conversion.Val(g[2]);
			double k = 抗震等级 == "1" || 抗震等级 == "2" ? 1.15 : 抗震等级 == "3" ? 1.05 : 1.0;
			return (int)Math.Round(lab["ABCD".IndexOf(g[1])][c] * k * d * (d > 25 ? 1.1 : 1.0));
		}

		public static void 保存设置(string 窗体)
		{
			for (int i = 0; i < 设置.Length; i++) Interaction.SaveSetting("零星构件", 窗体, i.ToString(), 设置[i] ?? "");
		}

		public static void 取出设置(string 窗体)
		{
			for (int i = 0; i < 设置.Length; i++) 设置[i] = Interaction.GetSetting("零星构件", 窗体, i.ToString(), "");
		}

		/// <summary>
		/// Hands the rows to the main program's detail table (its pipe "DetailPipe") and starts a new list.
		/// As Seltetix's Steel.WriteArrayList does, it sends in the background and drops the rows if no
		/// main program answers within five seconds.
		/// </summary>
		public static void 写入料表()
		{
			ArrayList rows = arrL;
			arrL = new ArrayList();
			new Thread(() =>
			{
				try
				{
					using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", "DetailPipe", PipeDirection.Out, PipeOptions.None, System.Security.Principal.TokenImpersonationLevel.Identification))
					{
						pipe.Connect(5000);
						new BinaryFormatter().Serialize(pipe, rows);
						pipe.WaitForPipeDrain();
					}
				}
				catch
				{
				}
			}) { IsBackground = true }.Start();
		}
	}
}
