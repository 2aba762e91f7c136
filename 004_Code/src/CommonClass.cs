/*
 * Static helpers for the beam drawing view: LiangCalc runs the rebar calculation and then either
 * switches to the test view or re-shows the current list. StartDraw and EndDraw are drawing hooks
 * on a Drawing. StartDraw paints span guide lines behind the entities. EndDraw paints dimension
 * overlays for the single selected entity, with what it draws chosen by LiangGC.ViewType (1 or 2).
 * Deletion, data reset, printing, text-file load and save, help launching and point-segment
 * lookups are also here. Shared state is the static LiangView field plus LiangGC's static lists
 * and ViewType, which most methods read or replace.
 */
using System;
using System.Windows.Forms;
using Bamboo;
using Cherry;
using System.Collections.Generic;
using Seltetix;
using ToCAD;
using System.Net.NetworkInformation;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Linq;
using System.Runtime.CompilerServices;
using OpenGLV;

namespace Code
{
	//公共类，所有人都能调用的
	public static class CommonClass
	{
		/// <summary>
		/// Canvas that LiangCalc, EndDraw, GujinDrawLines, drawDJLen, delend, TextIn and Print
		/// dereference directly, so it must be assigned before any of them runs; only
		/// CeShiXiTongJiSuan checks it for null.
		/// </summary>
		public static Drawing LiangView;

		/// <summary>
		/// 计算
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LiangCalc()
		{
			// 切换工具为默认选择工具
			LiangView.Tool = new LiangTool();
			// 如果测试梁数据列表为空或总数为0，则直接返回
			if (LiangGC.Liang.lzList == null || LiangGC.Liang.lzList.Count == 0) return;
			// 判断所有钢筋计算是否成功
			if (LiangGC.Liang.AllGangJinCalc())
			{
				// 执行测试钢筋计算和其他系统计算
				CeShiXiTongJiSuan();
				// 设置测试的图纸信息
				LiangGC.LiangView.calcLK();
			}
			else
			{
				// 遍历测试梁数据列表，显示每个柱子的测试
				ViewClass.addLZGF(1);
				// Reached when AllGangJinCalc reports failure: the existing ListGJCeShi is shown
				// again in mode 1 instead of building the test view.
				ViewClass.viewUntil(LiangGC.ListGJCeShi, 1);
			}
		}

		/// <summary>
		/// 测试钢筋计算
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void CeShiXiTongJiSuan()
		{
			// 重置
			LiangGC.Liang.MaxUY = 0;
			// Both extremes go back to zero before the test view is rebuilt.
			LiangGC.Liang.MinDY = 0;

			// 如果视图存在，切换为测试视图
			if (LiangView != null) LiangGC.ViewType = 1;

			// 如果视图不为空
			if (LiangView != null)
			{
				// ListFGX entries are appended to ListGJCeShi after CeShiView(true), so they are
				// displayed together with the test entities.
				ViewClass.CeShiView(true);
				foreach (var en in LiangGC.ListFGX) LiangGC.ListGJCeShi.Add(en);
			}
		}

		/// <summary>
		/// 开始绘制
		/// </summary>
		/// <param name="draw"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void StartDraw(Drawing draw)
		{
			// When ShowType is set, no guide lines are drawn and FuShiTu is not called.
			if (draw.ShowType) return;
			// 绘制水平线
			if (LiangGC.Liang.lzList.Count > 0 && LiangGC.setting.isJichuliang)
			{
				// 计算Y坐标
				double y = 2100;

				// 线条颜色
				var TGL = Color3ub.White;

				// 设置颜色，绘制标注文字与线
				OpenGLV.VGL.Color3ub(TGL);
				// The value DrawText returns is used as the right end of the underline, so the
				// line at y + 230 runs from x = -50 to that point.
				var xx = SHX.DrawText("Ｌ" + 0.ToString(), Point2D.Create(0, y + 250), Point2D.Create(500, y + 250), 300, 0, 1 * LiangGC.bili);
				ZAN.DrawLine(TGL, -50, y + 230, xx, y + 230);
			}

			// 竖线终点的Y坐标
			double ReadInputInt = 0;
			// 输出数据时取整图范围的上边界，否则取视图左上角对应的坐标
			if (ZAN.WriteData)
			{
				// This is the far Y end of every vertical guide line. When writing data it is the
				// top of the whole drawing box. Otherwise it is the model point at the view's
				// pixel corner (Width, Height), so lines reach the edge of the visible area.
				ReadInputInt = draw.AllBox.Y1;
			}
			else ReadInputInt = draw.FormModePoint(draw.Width, draw.Height).Y;

			// 初始化x累加器
			double x = 0;
			// Reassigned for each item; a KuaData with columns on both sides switches it to the
			// split-line colours.
			Color4ub TGline;
			TGline = default(Color4ub);
			// 遍历输入梁列表
			foreach (lzCommon item in LiangGC.Liang.lzList)
			{
				// Items that are not ZhuData are treated as KuaData by the cast below.
				var zd = item as ZhuData;

				// 创建线条颜色
				TGline = new Cherry.Color4ub(new Cherry.Color3ub(166, 166, 0), LiangGC.setting.line_light);
				// Column: lines at both edges, drawn only when the end Y lies below the column
				// bottom. Example: x = 0 and Lenght = 600 give lines at 0 and 600, and x then
				// becomes 600.
				if (zd != null)
				{
					// 绘制垂直线
					if (ReadInputInt < zd.Bottom)
					{
						ZAN.DrawLine(TGline, x + zd.Lenght, zd.Bottom, x + zd.Lenght, ReadInputInt);
						ZAN.DrawLine(TGline, x, zd.Bottom, x, ReadInputInt);
					}

					// 更新x坐标为当前x加上当前节点的长度
					x += zd.Lenght;
				}
				else
				{ // 否则，处理跨梁数据
					// Span lines use the span's own X, not the accumulator; the accumulator still
					// advances by Lenght.
					var kd = item as KuaData;
					// 如果右侧柱子为空，绘制垂直线
					if (kd.rZhu == null)
					{
						// A span with no right column gets an edge line at its right end.
						var rx = kd.X + kd.Lenght;
						ZAN.DrawLine(TGline, rx, kd.Bottom, rx, ReadInputInt);

					}
					// 如果左侧柱子为空，绘制垂直线
					if (kd.lZhu == null)
					{
						// A span with no left column gets an edge line at its left end.
						var lx = kd.X;
						ZAN.DrawLine(TGline, lx, kd.Bottom, lx, ReadInputInt);
					}


					// 如果两侧都有柱子，则切分梁并绘制垂直线
					if (kd.r_Zhu != null && kd.lZhu != null)
					{
						// The split lines are drawn between two SuspendData calls.
						ZAN.SuspendData();
						// 计算三等分长度
						var len = kd.Lenght / 3;
						// 起始点
						var err = kd.X;
						// 绘制切分线
						TGline = new Cherry.Color4ub(new Cherry.Color3ub(120, 41, 99), LiangGC.setting.line_light);
						// Thirds at i = 1 and 2, starting 800 below DY. Example: X = 1000 and
						// Lenght = 6000 give lines at 3000 and 5000.
						for (int i = 1; i < 3; i++)
						{
							ZAN.DrawLine(TGline, err + len * i, kd.DY - 800, err + len * i, ReadInputInt);
						}
						if (LiangGC.setting.drawline4)
						{ //如果需要绘制四等分线
							TGline = new Cherry.Color4ub(new Cherry.Color3ub(37, 104, 116), LiangGC.setting.line_light);
							// Quarters reuse len; i = 2 is skipped, so only the 1/4 and 3/4 points
							// are drawn. With the example above, these are 2500 and 5500.
							len = kd.Lenght / 4;
							for (int i = 1; i < 4; i++)
							{
								if (i != 2) ZAN.DrawLine(TGline, err + len * i, kd.DY - 800, err + len * i, ReadInputInt);
							}
						}
						ZAN.SuspendData();

					}
					// 更新x坐标
					x += kd.Lenght;

				}


			}

			// In view type 2 the FuShiTu overlay follows the guide lines.
			if (LiangGC.ViewType == 2) LiangGC.Liang.FuShiTu();
		}

		/// <summary>
		/// 完成绘制
		/// </summary>
		/// <param name="draw"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EndDraw(Drawing draw)
		{
			if (draw.ShowType) return;

			// Only an exact single selection is examined; otherwise returnEntity stays null and no
			// branch below draws anything.
			Entity returnEntity = null;
			if (draw.Selections.Count == 1)
				returnEntity = draw.Selections[0];


			#region 柱子
			// View type 1 handles GangJinC and GujinC selections.
			if (LiangGC.ViewType == 1)
			{
				if (returnEntity is GangJinC)
				{
					//选中柱子
					var gj = returnEntity as GangJinC;
					// 若当前选中点不为空并且选中的柱子拷贝实体不为空且类型为GangJinC，
					// 则更新当前柱子为拷贝中的柱子
					if (draw.SelePinchS.Count == 1 && draw.SelePinchS[0].CopyEntity != null && draw.SelePinchS[0].CopyEntity is GangJinC)
					{
						// While a single pinch carries a GangJinC copy, that copy is measured, so
						// the dimensions follow the shape being edited.
						gj = draw.SelePinchS[0].CopyEntity as GangJinC;
					}

					// 绘制柱子
					endDrawCeShi(gj);


					// Span dimensions use the bar's Y and the diameter of its first FristSJZ.
					drawDJLen(gj.Y, gj.FristSJZ.ZJ);
					//测试选择

					if (LiangView.SelePinchS.Count > 0)
					{
						var Pinch = LiangView.SelePinchS[0];
						if (!string.IsNullOrEmpty(Pinch.N))
						{
							// Pinch.N indexes ListDaJie. An index out of range returns from
							// EndDraw entirely, so the DaJie labels further down are not drawn
							// either.
							var n = (int)EString.Val(Pinch.N);
							if (n < 0 || n > gj.ListDaJie.Count - 1) return;


							DaJie Djlen = gj.ListDaJie[n];
							// Default length is 35 × diameter, for example 20 → 700. Type 5 uses
							// 1.3 × its own length instead, for example 500 → 650.
							int lenght = (int)(Djlen.rsjz.ZJ * 35);
							if (Djlen.type == 5)
							{
								lenght = (int)(1.3 * Djlen.length);
							}
							var x = gj.gjData.getX((int)EString.Val(Pinch.N) + 1);
							// Only bars on the same Layer and CengShu get the length marker. The
							// comparison below is against returnEntity, not against a copy that gj
							// may have become.
							List<Entity> gjc = LiangGC.ListGJCeShi.Where(g => g is GangJinC && (g as GangJinC).Layer == gj.Layer && (g as GangJinC).CengShu == gj.CengShu).ToList();
							foreach (Entity e in gjc)
							{
								var gc = e;
								if (gc == returnEntity) continue;
								(gc as GangJinC).DrawLen(x, lenght);
							}
						}
					}
					//选大街绘制尺寸
					if (gj.gjData.ListDaJie != null && gj.gjData.ListDaJie.Count > 0)
					{
						// xx walks left from EX by each dj.x and marks a gray segment of
						// half-width max(150, length/2). xxx walks right from SX by the same steps
						// and places the label there. Example: length 200 gives a half-width of
						// 150, and 600 gives 300.
						var xx = gj.EX;
						var xxx = gj.SX;
						foreach (var dj in gj.gjData.ListDaJie)
						{
							xx -= dj.x;
							var yy = gj.Y - 100;
							var xxc = Math.Max(150, dj.length * 0.5);

							ZAN.DrawLineS(Color3ub.Gray, new double[] { xx - xxc, yy, xx + xxc, yy }, gj.FristSJZ.ZJ * 4, false);
							xxx += dj.x;
							VGL.Color3ub(Color3ub.SkyBlue);
							// The label is the type name, followed by "■" and the length only when
							// the length is positive.
							SHX.DrawText(LSettingFunc.DjTypeToDjName(dj.type) + (dj.length > 0 ? "■" + dj.length : ""), new Point2D(xxx, yy - (180), 0), new Point2D(xxx, yy - (180), 0), 160, 0, 0.9);
						}
					}

				}
				else if (returnEntity is GujinC)
				{
					var gj = returnEntity as GujinC;
					// A GujinC selection only gets its chain dimensions.
					GujinDrawLines(gj);

				}
			}
			#endregion

			#region 牵引
			else if (LiangGC.ViewType == 2)
			{
				// View type 2 repeats the type 1 flow for GangJinF, using DrawSelect, GJDATA and
				// ListGJFuShi, with no DaJie label pass.
				if (returnEntity is GangJinF)
				{
					//选中钢筋
					var Fgj = returnEntity as GangJinF;
					// 若当前选中点不为空并且选中的拷贝实体不为空且类型为GangJinF，
					// 则更新当前钢筋为拷贝中的钢筋
					if (draw.SelePinchS.Count == 1 && draw.SelePinchS[0].CopyEntity != null && draw.SelePinchS[0].CopyEntity is GangJinF)
					{
						// As in view type 1, the dragged copy replaces the selection while a
						// single pinch holds a GangJinF copy.
						Fgj = draw.SelePinchS[0].CopyEntity as GangJinF;
					}
					//绘制选中状态
					Fgj.DrawSelect();

					drawDJLen(Fgj.Y, Fgj.FristSJZ.ZJ);
					//测试选择
					if (LiangView.SelePinchS.Count > 0)
					{
						var Pinch = LiangView.SelePinchS[0];
						if (!string.IsNullOrEmpty(Pinch.N))
						{
							var n = (int)EString.Val(Pinch.N);
							// An index out of range returns from EndDraw here as well.
							if (n < 0 || n > Fgj.ListDaJie.Count - 1) return;


							DaJie Djlen = Fgj.ListDaJie[n];
							int lenght = (int)(Djlen.rsjz.ZJ * 35);
							if (Djlen.type == 5)
							{
								lenght = (int)(1.3 * Djlen.length);
							}
							// The marker X comes from getX with the next index, the same as in the
							// GangJinC branch.
							var x = Fgj.GJDATA.getX((int)EString.Val(Pinch.N) + 1);
							List<Entity> gjf = LiangGC.ListGJFuShi.Where(g => g is GangJinF && (g as GangJinF).Layer == Fgj.Layer && (g as GangJinF).CengShu == Fgj.CengShu).ToList();
							foreach (Entity e in gjf)
							{
								var gc = e;
								if (gc == returnEntity) continue;
								(gc as GangJinF).DrawLen(x, lenght);
							}
						}
					}

				}

			}
			#endregion
		}



		//绘制钢筋线绘制钢筋尺寸
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GujinDrawLines(GujinC gujinc)
		{
			// The start, end and two end lengths are read from the data. Pinch IDs 1 and 2 replace
			// the start or end with the pinch X. IDs 3 and 4 recompute an end length from the
			// pinch, never below 100. Example: X = 1000 and a pinch at 1050 give jq = max(50, 100)
			// = 100.
			var dataa = gujinc.gujin.DataLis;
			var Y = gujinc.Y;
			var X = gujinc.gujin.SX;
			var EX = gujinc.gujin.EX;
			var jq = gujinc.gujin.JmqLen1;
			var jqz = gujinc.gujin.JmqLen2;

			int y1 = 300;//顶部标注高度
			int flen = 150;//长度标注文字大小


			var TGline = Color3ub.DarkSlateBlue;
			if (LiangView.SelePinchS.Count > 0)
			{
				var p = LiangView.SelePinchS[0];
				if (p.ID == 1) X = p.X;
				else if (p.ID == 2) EX = p.X;
				else if (p.ID == 3) jq = Math.Max(p.X - X, 100);
				else if (p.ID == 4) jqz = Math.Max(EX - p.X, 100);
			}
			// Three data entries give a three-part chain: left jq, right jqz and the middle
			// remainder. Example: X = 0, EX = 5000, jq = 500 and jqz = 800 give a middle of 3700.
			// Any other count gives one overall dimension.
			if (dataa.Count == 3)
			{
				double x1 = X + jq;
				ZAN.DrawLine(TGline, X, Y + y1, x1, Y + y1);//左线
				ZAN.DrawLine(TGline, X, Y + y1 - 80, X, Y + y1 + 50);//开头竖线
				ZAN.DrawLine(TGline, x1, Y + y1 - 80, x1, Y + y1 + 50);//结尾竖线
				SHX.DrawText(LSettingFunc.DelGeWei(jq, 10, 0.01) + "", new Point3D(X + jq / 2, Y + y1 + 20, 0), flen, 0, 0.8, 1);

				double x2 = EX - jqz;
				ZAN.DrawLine(TGline, x2, Y + y1, EX, Y + y1);//右线
				ZAN.DrawLine(TGline, x2, Y + y1 - 80, x2, Y + y1 + 50); //开头竖线
				ZAN.DrawLine(TGline, EX, Y + y1 - 80, EX, Y + y1 + 50);//结尾竖线
				SHX.DrawText(LSettingFunc.DelGeWei(jqz, 10, 0.01) + "", new Point3D(EX - jqz / 2, Y + y1 + 20, 0), flen, 0, 0.8, 1);

				// The middle length is truncated to int before formatting.
				int js = (int)(EX - X - jq - jqz);
				ZAN.DrawLine(TGline, x1, Y + y1, x2, Y + y1);//中线
				SHX.DrawText(LSettingFunc.DelGeWei(js, 10, 0.01) + "", new Point3D((x1 + x2) / 2, Y + y1 + 20, 0), flen, 0, 0.8, 1);
			}
			else
			{
				// Single dimension over the whole start-to-end span.
				ZAN.DrawLine(TGline, X, Y + y1, EX, Y + y1);
				ZAN.DrawLine(TGline, X, Y + y1 - 80, X, Y + y1 + 50);
				ZAN.DrawLine(TGline, EX, Y + y1 - 80, EX, Y + y1 + 50);
				SHX.DrawText(LSettingFunc.DelGeWei(EX - X, 10, 0.01) + "", new Point3D((EX + X) / 2, Y + y1 + 20, 0), flen, 0, 0.8, 1);
			}
		}



		/// <summary>
		/// 绘制尺寸
		/// </summary>
		/// <param name="Y"></param>
		/// <param name="ZJ"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void drawDJLen(double Y, float ZJ)
		{
			// Needs a pinch with a non-empty N. The spans are matched on the half-open range [X,
			// X+Lenght), so a pinch exactly on a shared boundary hits only the right-hand span.
			// Nothing is drawn unless exactly one span matches.
			if (LiangView.SelePinchS.Count > 0)
			{
				var Pinch = LiangView.SelePinchS[0];
				if (!string.IsNullOrEmpty(Pinch.N))
				{
					var li = LiangGC.Liang.LiangList.Where(ll => Pinch.X >= ll.X && Pinch.X < ll.X + ll.Lenght).ToList();

					if (li.Count == 1)
					{
						var TGline = Color3ub.SlateBlue;
						var zy = li[0].X;
						var zyy = zy + li[0].Lenght;
						var yy = Y + 450;
						var y1 = Y + 80;
						var y2 = Y + 350;

						ZAN.DrawLine(TGline, zy, y2, zyy, y2); //横线

						ZAN.DrawLine(TGline, Pinch.X, yy, Pinch.X, y1);//中线

						ZAN.DrawLine(TGline, zy, yy, zy, y1);  //左线
						ZAN.DrawLine(TGline, zyy, yy, zyy, y1);//右线

						// The two labels are the distances from each span end to the pinch.
						// Example: span X = 2000, Lenght = 6000 and pinch = 3500 give 1500 and
						// 4500.
						var len = LSettingFunc.DelGeWei(Math.Abs(zy - Pinch.X));
						SHX.DrawText(len + "", new Point2D(zy, y2), new Point2D(Pinch.X, y2), 150, 0, 0.8);

						len = LSettingFunc.DelGeWei(Math.Abs(zyy - Pinch.X));
						SHX.DrawText(len + "", new Point2D(Pinch.X, y2), new Point2D(zyy, y2), 150, 0, 0.8);
					}
				}

			}
		}

		/// <summary>
		/// 绘制尺寸
		/// </summary>
		/// <param name="gj"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void endDrawCeShi(GangJinC gj)
		{
			// Compares the bar ends gj.SX/gj.EX with the line ends from GetLineSx/GetLineEx. It
			// draws each gap at Y-250 with its length, and at Y-400 with that length divided by
			// the diameter.
			if (gj == null) return;

			var EX = gj.GetLineEx();
			var SX = gj.GetLineSx();

			var line = Color3ub.SlateBlue;

			ZAN.DrawLine(line, gj.EX, gj.Y - 250, EX, gj.Y - 250); //横线

			ZAN.DrawLine(line, gj.EX, gj.Y - 200, gj.EX, gj.Y - (275));  //左线

			ZAN.DrawLine(line, EX, gj.Y - 200, EX, gj.Y - (275)); //右线

			var len = LSettingFunc.DelGeWei(Math.Abs(gj.EX - EX));
			// The text offset becomes -150 when the line end lies left of the bar end.
			SHX.DrawText(len + "", new Point2D(gj.EX, gj.Y - 240), new Point2D(EX, gj.Y - 240), 150, EX < gj.EX ? -150 : 0, 0.8);

			// Example: if DelGeWei yields 700 and ZJ is 20, the second row reads "35 ＃".
			SHX.DrawText(help(len / gj.FristSJZ.ZJ) + "", new Point2D(gj.EX, gj.Y - 400), new Point2D(EX, gj.Y - 400), 150, EX < gj.EX ? -150 : 0, 0.8);

			ZAN.DrawLine(line, SX, gj.Y - 250, gj.SX, gj.Y - 250); //横线

			ZAN.DrawLine(line, gj.SX, gj.Y - 200, gj.SX, gj.Y - (275)); //右线

			ZAN.DrawLine(line, SX, gj.Y - 200, SX, gj.Y - (275));  //左线

			len = LSettingFunc.DelGeWei(Math.Abs(gj.SX - SX));
			SHX.DrawText(len + "", new Point2D(SX, gj.Y - 240), new Point2D(gj.SX, gj.Y - 240), 150, gj.SX > SX ? 0 : -150, 0.8);

			SHX.DrawText((help(len / gj.FristSJZ.ZJ)) + "", new Point2D(SX, gj.Y - 400), new Point2D(gj.SX, gj.Y - 400), 150, gj.SX > SX ? 0 : -150, 0.8);

			// GetDuanBuType(false) is the start end and true is the end end. Absolute values of 3
			// or 4 add that end's last SLen/ELen entry as a label, with alignment 0 at the start
			// and 2 at the end.
			var sx = Math.Abs(gj.gjData.GetDuanBuType(false));
			var ex = Math.Abs(gj.gjData.GetDuanBuType(true));
			if (sx == 3 || sx == 4) SHX.DrawText(gj.SLen[gj.SLen.Length - 1] + LSettingFunc.LiangCun[16], new Point3D(gj.SX, gj.Y - 200, 0), 150, 0, 0.8, 0);
			if (ex == 3 || ex == 4) SHX.DrawText(gj.ELen[gj.ELen.Length - 1] + LSettingFunc.LiangCun[22], new Point3D(gj.EX, gj.Y - 200, 0), 150, 0, 0.8, 2);
		}


		/// <summary>
		/// 撤销单图布置或牵引布置
		/// </summary>
		/// <param name="DelObj"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void delend(Entity DelObj)
		{
			// When IsNoPai is true, nothing is removed and the selection is kept.
			if (LSettingFunc.IsNoPai())
				return;
			if (DelObj is GangJinC)
			{
				// An undo snapshot is taken before the rebar removals. The two line removals
				// further down add none.
				UndoClass.AddUndo();
				// Each GangJin owned by the GangJinC leaves ListGJ before the GangJinC itself
				// leaves the test list.
				foreach (var g in (DelObj as GangJinC).GangJin) LiangGC.ListGJ.Remove(g);
				LiangGC.ListGJCeShi.Remove(DelObj);
			}
			else if (DelObj is GangJinF)
			{
				UndoClass.AddUndo();
				LiangGC.ListGJFuShi.Remove(DelObj);
				LiangGC.ListGJ.Remove((DelObj as GangJinF).GJDATA);
				// After a GangJinF and its GJDATA are removed, ReCeShi is called.
				LiangGC.ReCeShi();
			}
			else if (DelObj is Cherry.Polyline && DelObj.Layer == LSettingFunc.LiangCun[28])
			{
				LiangGC.ListFGX.Remove(DelObj);
			}
			else if (DelObj is LiangLine && DelObj.Layer == LSettingFunc.LiangCun[38])
			{
				LiangGC.ListFGX.Remove(DelObj);
			}

			// Selection and DrawEntity are cleared for every input once IsNoPai has passed,
			// including types that matched no branch.
			LiangView.Selections = null;
			LiangView.DrawEntity = null;

		}

		/// <summary>
		/// 判断实体所在图层是否允许删除
		/// </summary>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool beforedel(Entity e)
		{
			// True when the layer name, framed by entries 100 and 106, appears as a substring of
			// entry 48.
			var lc = LSettingFunc.LiangCun[48];
			return lc.Contains(LSettingFunc.LiangCun[100] + e.Layer + LSettingFunc.LiangCun[106]);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static string help(double len)
		{
			// Rounds half away from zero, so 34.5 becomes "35 ＃".
			return Math.Round(len, MidpointRounding.AwayFromZero) + " ＃";
		}
		/// <summary>
		/// 角度转弧度
		/// </summary>
		/// <param name="jiaodu">角度</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double JiaoDuToHuDu(double jiaodu)
		{
			// Multiplies by π/180; for example 90 gives about 1.5708.
			return 0.01745329251994329500 * jiaodu; // 2pi 弧度 = 360度
		}

		//清空数据
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TextIn()
		{
			// New list objects replace the old ones, so other code still holding the old
			// references keeps the old contents.
			LiangGC.ViewType = 1;
			LiangGC.ListGJ = new List<GangJin>();
			LiangGC.ListGujin = new List<GuJin>();
			LiangGC.List3D = new List<Entity>();
			LiangGC.ListGJFuShi = new List<Entity>();

			LiangGC.ListGJCeShi = new List<Entity>();
			// The test list is reseeded with LiangGC.LiangView and each of its lzList entries,
			// then shown in mode 1 and repainted.
			LiangGC.ListGJCeShi.Add(LiangGC.LiangView);
			foreach (var lz in LiangGC.LiangView.lzList)
				LiangGC.ListGJCeShi.Add(lz);
			LiangGC.ListFGX = new List<Entity>();

			ViewClass.viewUntil(LiangGC.ListGJCeShi, 1);
			LiangView.DPaint();
		}
		/// <summary>
		/// 总解打印
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Print(int pages = 0)
		{
			// The preview opens only when the test list holds at least one GujinC.
			if (LiangGC.ListGJCeShi.Where(g => g is GujinC).ToList().Count == 0) return;
			Lpreview lpreview = new Lpreview(LiangView);
			lpreview.ShowDialog();
		}


		/// <summary>
		///打开文件
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="CTRL"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void openUrl(string Name, TextBox CTRL)
		{
			// Creates the start folder if needed, then loads the dialog's FileName, which is the
			// first chosen file when several are selected.
			string path = Application.StartupPath + LSettingFunc.LiangCun[118];
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = path;
			openFileDialog.Multiselect = true;
			openFileDialog.Title = "选择" + Name + "文件路径";
			openFileDialog.Filter = Name + LSettingFunc.LiangCun[152];
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (openFileDialog.FileNames.Length > 0)
				{
					CTRL.Text = "";
					path = openFileDialog.FileName;
					// Read with the system default ANSI code page. Each line gets CRLF appended so
					// the TextBox shows it on its own line.
					var sr = new StreamReader(path, Encoding.Default);
					string line;
					while ((line = sr.ReadLine()) != null)
					{
						CTRL.AppendText(line + "\r\n");
					}
					sr.Close();
					sr.Dispose();
				}
			}
		}
		/// <summary>
		/// 保存文件
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="CTRL"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void saveUrl(string Name, TextBox CTRL)
		{
			string path = Application.StartupPath + LSettingFunc.LiangCun[198];
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			var filepath = new SaveFileDialog();
			filepath.Filter = LSettingFunc.LiangCun[210];
			filepath.InitialDirectory = path;

			// The suggested name is Name, entry 256 and the current time formatted with entry 262.
			filepath.FileName = Name + LSettingFunc.LiangCun[256] +
								DateTime.Now.ToString(LSettingFunc.LiangCun[262]);

			var r = filepath.ShowDialog();

			string filename = filepath.FileName;

			// Cancel or a blank name returns without writing.
			if (r != DialogResult.OK || filename.Trim() == "") return;
			// FileMode.Create overwrites an existing file; the text is encoded with the default
			// code page.
			var Fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
			byte[] bby = Encoding.Default.GetBytes(CTRL.Text);
			Fs.Write(bby, 0, bby.Length);
			Fs.Flush();
			Fs.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void OpenHelp()
		{
			// Every file in the help folder that contains entry 298 and ends with entry 314 is
			// started. The web fallback runs only when none was started or the folder is missing.
			string path = Application.StartupPath + LSettingFunc.LiangCun[282];
			bool flag = true;
			if (Directory.Exists(path))
			{
				var urls = Directory.GetFiles(path);
				foreach (var url in urls)
				{
					if (url.Contains(LSettingFunc.LiangCun[298]) && url.EndsWith(LSettingFunc.LiangCun[314])) { Process.Start(url); flag = false; };
				}
			}
			if (flag) OpenWebHelp();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void OpenWebHelp()
		{
			// With a network available, it starts the process named by entry 326 with no window
			// and redirected streams. It writes one formatted command and blocks until that
			// process exits. Otherwise a message box is shown.
			if (NetworkInterface.GetIsNetworkAvailable())
			{
				using (Process cmd = new Process())
				{
					cmd.StartInfo.FileName = LSettingFunc.LiangCun[326];
					cmd.StartInfo.UseShellExecute = false;
					cmd.StartInfo.RedirectStandardInput = true;//是否从流中读取   
					cmd.StartInfo.RedirectStandardOutput = true;//是否写入流   
					cmd.StartInfo.RedirectStandardError = true;//重定向错误输出   
					cmd.StartInfo.CreateNoWindow = true;//是否创建窗口   
					cmd.Start();
					string strInput = string.Format(LSettingFunc.LiangCun[344], LSettingFunc.LiangCun[474], LSettingFunc.LiangCun[488]);
					cmd.StandardInput.WriteLine(strInput);
					cmd.StandardInput.AutoFlush = true;
					cmd.WaitForExit();
				}
			}
			else
			{
				MessageBox.Show(LSettingFunc.LiangCun[542]);
			}
		}
		//计算两个点，联接线最近的点是那条线
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Point3D[] FindPt1(List<Point3D> lps, Point3D p)
		{
			// The scan finds the first point whose X is not below p.X, so lps must be sorted by X
			// and hold at least one point. Example: X values 0, 100, 200 and p.X = 150 give n = 2
			// and return (lps[1], lps[2]). Before the first point it returns (p, first), and past
			// the end it returns (last, p).
			Point3D[] pp = new Point3D[2];
			int n;
			for (n = 0; n < lps.Count; n++) if (lps[n].X >= p.X) break;

			if (n == 0)
			{
				pp[0] = p;
				pp[1] = lps[0];
			}
			else if (lps.Count == n)
			{
				pp[0] = lps.Last();
				pp[1] = p;
			}
			else
			{
				var p1 = lps[n - 1];
				var p2 = lps[n];
				pp[0] = p1;
				pp[1] = p2;
			}
			return pp;
		}

		//计算两个点，联接点拐弯的线
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Point3D[] FindPt(List<Point3D> lps, Point3D p)
		{
			// Same search. In the interior case it returns an elbow: (p.X, lps[n].Y) and
			// (lps[n].X, lps[n-1].Y). Example: (0,0), (100,50) and p.X = 40 give (40,50) and
			// (100,0).
			Point3D[] pp = new Point3D[2];
			int n;
			for (n = 0; n < lps.Count; n++) if (lps[n].X >= p.X) break;

			if (n == 0)
			{
				pp[0] = p;
				pp[1] = lps[0];
			}
			else if (lps.Count == n)
			{
				pp[0] = lps.Last();
				pp[1] = p;
			}
			else
			{
				var p1 = lps[n - 1];
				var p2 = lps[n];
				p1.X = p.X;
				p.Y = p1.Y;
				p1.Y = p2.Y;
				p2.Y = p.Y;
				pp[0] = p1;
				pp[1] = p2;
			}
			return pp;
		}
		//计算两个点，联接线最近的点是那条线

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Point2D[] FindPt1(List<Point2D> lps, Point2D p)
		{
			// 2D twin of the 3D FindPt1, with identical cases.
			Point2D[] pp = new Point2D[2];
			int n;
			for (n = 0; n < lps.Count; n++) if (lps[n].X >= p.X) break;



			if (n == 0)
			{
				pp[0] = p;
				pp[1] = lps[0];
			}
			else if (lps.Count == n)
			{
				pp[0] = lps.Last();
				pp[1] = p;
			}
			else
			{
				pp[1] = lps[n];
				pp[0] = lps[n - 1];
			}

			return pp;
		}

		//计算两个点，联接点拐弯的线
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Point2D[] FindPt(List<Point2D> lps, Point2D p)
		{
			// Same elbow as the 3D FindPt: p takes lps[n].Y and a copy of lps[n] takes lps[n-1].Y.
			// Example: (0,0), (100,50) and p = (40,10) give (40,50) and (100,0).
			Point2D[] pp = new Point2D[2];
			int n;
			for (n = 0; n < lps.Count; n++) if (lps[n].X >= p.X) break;

			if (n == 0)
			{
				pp[0] = p;
				pp[1] = lps[0];
			}
			else if (lps.Count == n)
			{
				pp[0] = lps.Last();
				pp[1] = p;
			}
			else
			{
				double p1 = lps[n].Y;
				double p2 = lps[n - 1].Y;

				var p0 = lps[n];

				p0.Y = p2;
				p.Y = p1;
				pp[1] = p0;
				pp[0] = p;
			}

			return pp;
		}

	}
}
