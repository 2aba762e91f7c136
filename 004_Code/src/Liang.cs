/*
 * Liang models one beam span between optional left and right neighbours (l_Zhu, r_Zhu). Its values
 * live in a KuaData held in LData, and property setters call Created to rebuild after a change.
 * DrawShow paints the outline, two labels, a dimension band above the beam and its openings. On
 * every pass it rebuilds two shared lists: selectList, which GetTextBox uses to find the label
 * under the mouse, and AllPoints, which FindEndCatch uses for snapping. A text box made by
 * GetTextBox stores its target in editP, and textBox_Leave writes the typed text back to that
 * field. AddText and DeleteText apply numbered commands, mapping a CAD point onto the
 * CAD_SP–CAD_EP line, and pass anything they do not handle to the base class.
 */
using Bamboo;
using Cherry;
using Seltetix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ToCAD;
namespace Code
{
	[Serializable]
	public partial class Liang : LZCommon
	{
		/// <summary>
		/// Vertical offset from UY to the dimension band: DrawShow draws the band at UY + 1300, and
		/// DBox extends 100 above it.
		/// </summary>
		private double focusHeight=1300;
		private Point3D txt_p;
		/// <summary>
		/// Clickable text regions rebuilt by each DrawShow. Item1 is the kind (1 Text, 2 UpText, 3
		/// length, 4 opening FSJZ, 5 opening label, 6 opening Sl_fujiagu). Item2 is the opening
		/// index for kinds 4 to 6, Item3 the drawn box, and Item4 the current value, which is empty
		/// when a placeholder was drawn.
		/// </summary>
		private List<Tuple<int, int, Box2D, string>> selectList = new List<Tuple<int, int, Box2D, string>>();
		/// <summary>
		/// Polylines from the last DrawShow. Entry 0 is always the top edge from (X, UY) to (X +
		/// Lenght, UY), and FindEndCatch reads it as the beam's left and right ends.
		/// </summary>
		private List<List<Point2D>> AllPoints = new List<List<Point2D>>();
		public KuaData liangData
		{
			get => LData as KuaData;
			set => LData = value;
		}
		public double DY => liangData.DY;
		public double UY => liangData.UY;
		public double Width => liangData.Width;
		public double MoveZ => liangData.MoveZ;
		/// <summary>
		/// Setting MoveY rebuilds the left neighbour through lZhu?.Created() and then calls
		/// CreatedR rather than Created.
		/// </summary>
		public double MoveY { get => liangData.MoveY; set { liangData.MoveY = value; lZhu?.Created(); CreatedR(); } }
		public double Height => liangData.Height;
		public double Bottom { get => liangData.Bottom; set { liangData.Bottom = value; Created(); } }
		/// <summary>
		/// The trimmed new value is compared with the stored one, so an unchanged edit skips the
		/// rebuild, but the value is stored untrimmed. Both neighbours are rebuilt before this
		/// beam.
		/// </summary>
		public string Text { get => liangData.Text; set { if (value.Trim() == liangData.Text) return; liangData.Text = value; lZhu?.Created(); rZhu?.Created(); Created(); } }
		public string UpText { get => liangData.UpText; set { if (value.Trim() == liangData.UpText) return; liangData.UpText = value; Created(); } }
		public List<LiangKou> LiangKou { get => liangData.LiangKou; set { liangData.LiangKou = value; Created(); } }
		/// <summary>
		/// A neighbour that is not a Zhu reads as null here while l_Zhu itself stays non-null, so
		/// code testing l_Zhu and code testing lZhu can take different branches.
		/// </summary>
		public Zhu lZhu { get => l_Zhu==null? null : l_Zhu as Zhu; }
		public Zhu rZhu { get => r_Zhu == null ? null : r_Zhu as Zhu; }
		public Liang(KuaData liangdata)
		{
			// With null data, LData stays unset and liangData returns null.
			if (liangdata == null) return;
			LData = liangdata;
			Layer = liangdata.Layer;
		}
		/// <summary>
		/// Builds a span of length |len| with empty labels on layer ConForce and links it into the
		/// chain. A negative len makes it zu's left neighbour; otherwise it is inserted after zu,
		/// e.g. for A–B, new Liang(A, 500) gives A–new–B with both back links set.
		/// </summary>
		public Liang(Zhu zu, int len)
		{
			LData = new KuaData(Math.Abs(len), "", "", 0) { Layer = "ConForce"};
			if (len < 0)
			{
				r_Zhu = zu;
				zu.l_Zhu = this;
			}
			else
			{
				LZCommon z = zu.r_Zhu;//原本的右邻
				zu.r_Zhu = this;
				r_Zhu = z;
				l_Zhu=zu;
				if (z != null) z.l_Zhu =this;
			}
			Layer = LData.Layer;
		}
		public Liang()
		{

		}
		public override void DrawShow(bool al = false)
		{
			// Real labels use 80% of the global LiangGC.bili; placeholders use a fixed 0.7 or 1.
			double bili = 0.8 * LiangGC.bili;
			// Both lists are rebuilt from scratch so that hit tests and snaps match what is on
			// screen.
			selectList.Clear();
			AllPoints.Clear();
			double x = X, y = UY;
			double DY = this.DY;
			double x2 = x + Lenght;
			List<Point2D> ps = new List<Point2D>();
			ZAN.DrawLine(Color3ub.White, x, y, x2, y, 0, 0);
			ps.Add(new Point2D(x, y));
			ps.Add(new Point2D(x2, y));
			// A copy is stored because ps is cleared and reused for every later segment.
			AllPoints.Add(ps.ToList());
			// 梁下半部分
			ZAN.DrawLine(Color3ub.White, x2, DY, x, DY, 0, 0);
			ps.Clear();
			ps.Add(new Point2D(x, DY));
			ps.Add(new Point2D(x2, DY));
			AllPoints.Add(ps.ToList());

			//梁右部分的线
			if(rZhu==null)
			{
				ZAN.DrawLine(Color3ub.White, x2, y, x2, DY, 0, 0);
				ps.Clear();
				ps.Add(new Point2D(x2, y));
				ps.Add(new Point2D(x2, DY));
				AllPoints.Add(ps.ToList());
			}
			//梁左部分线
			if(lZhu==null)
			{
				ZAN.DrawLine(Color3ub.White, x, DY, x, y, 0, 0);
				ps.Clear();
				ps.Add(new Point2D(x, DY));
				ps.Add(new Point2D(x, y));
				AllPoints.Add(ps.ToList());
			}
			#region 梁上下文字
			// isJichuliang swaps the label positions: Text goes 50 above UY and UpText Width + 450
			// below it; otherwise Text goes Width + 300 below and UpText 450 above.
			if (LiangGC.setting.isJichuliang)
			{
				txt_p = new Point3D((x + x2) / 2, y + 50, 0);//梁上名字  两柱左右方向中间，梁上下方向+50
				// An empty label draws a placeholder in the Notext colour and records an empty
				// Item4, so GetTextBox offers Text6 when it is clicked.
				if (string.IsNullOrEmpty(Text))
				{
					OpenGLV.VGL.Color3ub(LSettingFunc.Notext);
					ZAN.SuspendData();
					selectList.Add(new Tuple<int, int, Box2D, string>(1, 0, LSettingFunc.drawCenterText(Text1, txt_p, false, 1, 0.7, 250), ""));
					ZAN.SuspendData();
				}
				else
				{
					OpenGLV.VGL.Color3ub(Color3ub.White);
					selectList.Add(new Tuple<int, int, Box2D, string>(1, 0, LSettingFunc.drawCenterText(ZAN.CR(Text), txt_p, true, 1, bili, 250), Text));
				}
			}
			else
			{
				txt_p = new Point3D((x + x2) / 2, y - 300 - Width, 0);//梁上名字
				if (string.IsNullOrEmpty(Text))
				{
					OpenGLV.VGL.Color3ub(LSettingFunc.Notext);
					ZAN.SuspendData();
					selectList.Add(new Tuple<int, int, Box2D, string>(1, 0, LSettingFunc.drawCenterText(Text2, txt_p, false, 1, 0.7, 250), ""));
					ZAN.SuspendData();
				}
				else
				{
					OpenGLV.VGL.Color3ub(Color3ub.White);
					selectList.Add(new Tuple<int, int, Box2D, string>(1, 0, LSettingFunc.drawCenterText(ZAN.CR(Text), txt_p, false, 1, bili, 250), Text));
				}
			}


			if (LiangGC.setting.isJichuliang)
			{
				txt_p = new Point3D((x + x2) / 2, y - 450 - Width, 0);//梁下名字
				if (string.IsNullOrEmpty(UpText))
				{
					OpenGLV.VGL.Color3ub(LSettingFunc.Notext);
					ZAN.SuspendData();
					selectList.Add(new Tuple<int, int, Box2D, string>(2, 0, LSettingFunc.drawCenterText(Text3, txt_p, false, 1, 1, 250), ""));
					ZAN.SuspendData();
				}
				else
				{
					OpenGLV.VGL.Color3ub(Color3ub.White);
					selectList.Add(new Tuple<int, int, Box2D, string>(2, 0, LSettingFunc.drawCenterText(ZAN.CR(UpText), txt_p, false, 1, bili, 250), UpText));
				}
			}
			else
			{
				txt_p = new Point3D((x + x2) / 2, y + 450, 0);//梁下名字
				if (string.IsNullOrEmpty(UpText))
				{
					OpenGLV.VGL.Color3ub(LSettingFunc.Notext);
					ZAN.SuspendData();
					selectList.Add(new Tuple<int, int, Box2D, string>(2, 0, LSettingFunc.drawCenterText(Text4, txt_p, true, 1, 1, 250), ""));
					ZAN.SuspendData();
				}
				else
				{
					OpenGLV.VGL.Color3ub(Color3ub.White);
					selectList.Add(new Tuple<int, int, Box2D, string>(2, 0, LSettingFunc.drawCenterText(ZAN.CR(UpText), txt_p, true, 1, bili, 250), UpText));
				}
			}

			#endregion
			// sx and ex start at the span ends, and sy is the band height UY + focusHeight.
			double sx = x, ex = x2, sy = UY + focusHeight;

			#region 绘制梁钢筋编号
			int dimension = 10; //绘制虚线段的点数

			// KNum is worked out once and cached by the isk flag. It is Num when FistBeam is a Zhu
			// and Num − 1 otherwise, and 0 when there is no right neighbour; the number is drawn
			// in a circle only when it is above 1.
			if (!liangData.isk)
			{
				liangData.KNum = FistBeam is Zhu ? Num : Num - 1;
				if (rZhu == null) liangData.KNum = 0;
				liangData.isk = true;
			}
			if (liangData.KNum > 1)
			{
				OpenGLV.VGL.Color3ub(Color3ub.Fuchsia);
				txt_p = (Point3D)new Point2D(x + Lenght / 2, sy + 300,0);
				// The value DrawText returns is kept in Z and sets the circle radius as max(150,
				// Z)/2 + 50, e.g. Z = 200 gives 150.
				txt_p.Z = SHX.DrawText(liangData.KNum.ToString(), txt_p, 150, 0, 0.7, 1);
				ZAN.DrawArc(Color3ub.Fuchsia, new Point3D(txt_p.X - 10, txt_p.Y + 80, 0), System.Math.Max(150d, txt_p.Z) / 2 + 50);
			}

			// Extension lines run from UY + 600 to 100 past the band at each span end. When MoveY
			// is positive, lines are also drawn at the outer face of the adjoining column.
			Point2D p1 = new Point2D(x, UY + 600, 0), p2 = new Point2D(x, sy + 100, 0);

			ZAN.DrawLine(Color3ub.Green, p1, p2, 0, 0);//左竖线
			ps.Clear();
			ps.Add(p1);
			ps.Add(p2);
			AllPoints.Add(ps.ToList());
			if (lZhu != null && MoveY > 0)
			{
				p1 = new Point2D(x-lZhu.Lenght, UY + 600, 0);
				p2 = new Point2D(x-lZhu.Lenght, sy + 100, 0);
				ZAN.DrawLine(Color3ub.Green, p1, p2, 0, 0);//左竖线
				AllPoints.Add(ps.ToList());
			}
			ps.Clear();
			// Short 45-degree tick crossing the band at the span end, reaching 50 to either side.
			p1 = new Point2D(x-50, sy - 50, 0);
			p2 = new Point2D(x+50, sy + 50, 0);
			ps.Add(p1);
			ps.Add(p2);
			AllPoints.Add(ps.ToList());
			ZAN.DrawLineS(Color3ub.Green, ps, dimension, false);//左45度线

			p1 = new Point2D(x2, UY + 600, 0);
			p2 = new Point2D(x2, UY + 100+focusHeight, 0);
			ZAN.DrawLine(Color3ub.Green, p1, p2, dimension, 0);

			ps.Clear();
			ps.Add(p1);
			ps.Add(p2);
			AllPoints.Add(ps.ToList());
			if (rZhu != null && MoveY > 0)
			{
				p1 = new Point2D(x2 + rZhu.Lenght, UY + 600, 0);
				p2 = new Point2D(x2+ rZhu.Lenght, sy + 100, 0);
				ZAN.DrawLine(Color3ub.Green, p1, p2, dimension, 0);
				AllPoints.Add(ps.ToList());
			}
			ps.Clear();
			p1 = new Point2D(x2-50, sy - 50, 0);
			p2 = new Point2D(x2+50, sy+50, 0);
			ps.Add(p1);
			ps.Add(p2);
			AllPoints.Add(ps.ToList());
			ZAN.DrawLineS(Color3ub.Green, ps, dimension, false);
			#endregion
			#region 绘制梁下横线
			// The band line overruns each end by 100, plus another 100 at an end with no neighbour
			// or whenever MoveY is non-zero; e.g. with x = 0 and no left neighbour it starts at
			// −200.
			if (lZhu == null || MoveY != 0) { sx -= 100; }
			if (rZhu == null || MoveY != 0) { ex += 100; }
			p1 = new Point2D(sx-100, sy, 0);
			p2 = new Point2D(ex + 100, sy, 0);
			ZAN.DrawLine(Color3ub.Green, p1, p2, 0, 0);
			ps.Clear();
			ps.Add(p1);
			ps.Add(p2);
			AllPoints.Add(ps.ToList());
			#endregion

			#region 绘制梁下长度
			// The length is drawn at ratio bili, but its hit box is measured with Text5 appended
			// at 0.7, and kind 3 stores the plain number for editing.
			Point2D pl = new Point2D(x + Lenght / 2, sy, 0);
			SHX.DrawText(Lenght.ToString(), pl, 200, 0, bili, 1);
			selectList.Add(new Tuple<int, int, Box2D, string>(3, 0, SHX.DrawTextBox(Lenght.ToString() + Text5, pl, 200, 0, 0.7, 1), Lenght.ToString()));
			AllPoints.Add(ps.ToList());
			#endregion
			// Openings are drawn last, and DrawLiangKou may remove out-of-range ones from the
			// data.
			DrawLiangKou();//绘制金属波纹管
		}
		/// <summary>
		/// 梁包围盒
		/// </summary>
		public override Box2D DBox()
		{
			// Covers X − 300 to X + Lenght − 300 horizontally, and DY − 100 to 100 above the band
			// vertically; GridPick intersects a selection box with it.
			return new Box2D(X - 300, DY - 100, X + Lenght - 300, UY + focusHeight + 100);
		}
		/// <summary>
		/// 返回自身
		/// </summary>
		/// <returns></returns>
		public override Entity Copy()
		{
			// Returns the same instance rather than a new beam.
			return this;
		}
		public override bool GridPick(Box2D e)
		{
			return e.Intersection(DBox());
		}
		/// <summary>
		/// Takes the first recorded region that contains the mouse point, so where regions overlap,
		/// the one drawn first wins.
		/// </summary>
		public override TextBox GetTextBox()
		{
			Point3D p = Document.MousePoint;
			foreach (Tuple<int, int, Box2D, string> s in selectList)
			{
				if (s.Item3.Intersection(p))
				{
					bool upOrDown = s.Item1 == 1 || s.Item1 == 2;
					// editP is a single field, so the box created last decides what textBox_Leave
					// updates.
					editP = new int[] { s.Item1, s.Item2 };
					string ss = s.Item4;
					// Empty values, for every kind except the length, open showing Text6.
					if (editP[0] != 3) ss = ss.Length > 0 ? ss : Text6;
					TextBox txt = ThisTextBox(s.Item3, 380, ss, upOrDown);
					txt.TextAlign = HorizontalAlignment.Center;
					txt.Leave += textBox_Leave;
					txt.BackColor = System.Drawing.Color.Black;
					txt.ForeColor = System.Drawing.Color.White;
					txt.BorderStyle = BorderStyle.None;
					return txt;
				}
			}

			return null;
		}
		private int[] editP = new int[2];
		private void textBox_Leave(object sender, EventArgs e)
		{
			// Kinds match Item1 of selectList. Cases 1, 2 and 4 record an undo step only when the
			// text differs from the stored value.
			string txt = ((TextBox)sender).Text.Trim();
			switch (editP[0])
			{
				case 1:
					if (txt!=Text)
					{
						UndoClass.AddUndo();
						Text = txt;
					}
					break;
				case 2:
					if (txt != UpText)
					{
						UndoClass.AddUndo();
						UpText = txt;
					}
					break;
				case 3:
					WriteLeng(txt);
					break;
				case 4:
					// editP[1] is the index recorded at the last draw, so it refers to the list as
					// it stood then.
					LiangKou lk =  LiangKou[editP[1]];
					if (txt.Trim() == lk.FSJZ) return;
					UndoClass.AddUndo();
					lk.FSJZ = txt;

					#region 包裹后自动计算锚固长度
					// Clearing FSJZ leaves WanGou unchanged; only a non-empty value recomputes it
					// from lk.SJZ.ZJ.
					if (!string.IsNullOrEmpty(lk.FSJZ))
					{
						lk.WanGou = LSettingFunc.GetLiangKou(lk.SJZ.ZJ, 0);//设置弯钩长度
					}
					#endregion

					// The changed element is written back at the same index before the rebuild.
					LiangKou[editP[1]] = lk;//这句话执行则是已经修改过数据了，就不要判断了
					Created();
					break;
				case 6:
					LiangKou lkk = LiangKou[editP[1]];
					// Only the first number is used. A null result, or a value that is negative or
					// equal to the current Sl_fujiagu, returns without change.
					List<int> nums = EString.ToIntS(txt);
					if (nums == null) return;
					if (lkk.Sl_fujiagu == nums[0]|| nums[0] < 0) return;
					if (nums[0] < 0) return;
					UndoClass.AddUndo();
					// Text starting with Text7, compared in lower case, sets the opening width
					// instead. The width is accepted only from 50 to half the span, e.g. 50 to
					// 3000 for a 6000 span.
					if (txt.ToLower().StartsWith(Text7))
					{
						if (nums[0] < 50 || nums[0] > Lenght / 2) return;
						lkk.Width = nums[0];
					}
					else
						lkk.Sl_fujiagu = nums[0];
					LiangKou[editP[1]] = lkk;
					Created();
					break;
				case 5:
					if (txt == "")
						return;
					LiangKou lkz = LiangKou[editP[1]];
					// Text8 clears FSJZ and WanGou, Text9 deletes the opening, and any other text
					// becomes the new FSJZ.
					if (txt.Trim() == Text8)
					{
						lkz.FSJZ = null;
						lkz.WanGou = 0;
						LiangKou[editP[1]] = lkz;
					}
					else if (txt.Trim() == Text9)
					{
						LiangKou.Remove(lkz);
					}
					else
					{
						lkz.FSJZ = txt;

						#region 设置后重新计算弯曲半径及锚固长度
						if (!string.IsNullOrEmpty(lkz.FSJZ))
						{
							lkz.WanGou = LSettingFunc.GetLiangKou(lkz.SJZ.ZJ, 0);//设置弯钩长度
							// The angle defaults to 45, and Height comes from the beam Height
							// through GetLiangKou mode 1. With bottom_jiaodutype 1 the angle
							// becomes 60 only above 800 (900 gives 60, 700 keeps 45); type 2
							// always gives 60, and any other type keeps 45.
							lkz.JiaoDu = 45;
							lkz.Height = LSettingFunc.GetLiangKou(Height, 1);
							switch (LiangGC.setting.bottom_jiaodutype)
							{
								case 1:
									if (Height > 800) lkz.JiaoDu = 60;
									break;
								case 2:
									lkz.JiaoDu = 60;
									break;
							}
						}
						#endregion

						LiangKou[editP[1]] = lkz;
					}
					Created();
					break;
			}
		}
		/// <summary>
		/// 梁上开口金属波纹管绘制
		/// </summary>
		private void DrawLiangKou()
		{
			if (LiangKou == null || LiangKou.Count == 0) return;
			double x1 = X;
			// ty and by sit 10 inside UY and DY; the marker lines add the 10 back so they reach UY
			// and DY.
			double h = Height-20;
			double ty = UY - 10;//toYu
			double by = DY + 10;
			List<Point2D> ps = new List<Point2D>();
			for (int i = 0; i < LiangKou.Count; i++)
			{
				LiangKou lk = LiangKou[i];
				

				// lk.X is relative to the span start, so x0 is the opening's absolute left edge.
				double x0 = x1 + lk.X;
				// Openings reaching past the span are deleted from the data unless they fall on an
				// adjoining column. On the left, x0 may go back by the left column's length: with
				// X = 1000 and a 400 column, lk.X = −300 is kept and −500 is removed.
				if (x0 < X)
				{
					if (lZhu == null || (lZhu!=null&&x0< x1- lZhu.Lenght))
                    {
						// i-- keeps the loop on the element that moved into this slot. Indices
						// already stored in selectList are lower and so stay valid.
						LiangKou.Remove(lk);
						i--;
						continue;
					}
				}
				else if (x0 + lk.Width > x1 + Lenght)
                {
					// On the right, the opening is kept while x0 is not past the right column's
					// far edge, rZhu.X + rZhu.Lenght.
					if (rZhu == null || (rZhu != null && x0 > rZhu.X+rZhu.Lenght))
					{
						LiangKou.Remove(lk);
						i--;
						continue;
					}
				}
				#region 可调节八点开口
				Color3ub c = lk.IsDajie ? Color3ub.DeepSkyBlue : Color3ub.Red;
				for (int j = 0; j < 3; j++)
				{
					ps = new List<Point2D>();
					ps.Add(new Point2D(x0 - 50 * j, ty + 10));
					ps.Add(new Point2D(x0 - 50 * j, by - 10));
					ZAN.DrawLineS(c, ps, 4);
					AllPoints.Add(ps.ToList()) ;

					ps = new List<Point2D>();
					ps.Add(new Point2D(x0 + lk.Width + 50 * j, ty + 10));
					ps.Add(new Point2D(x0 + lk.Width + 50 * j, by - 10));
					ZAN.DrawLineS(c, ps, 4);
				}

				#endregion
				#region 方形开口
				double k = 100; //垂直线长度
				double w = h * Math.Tan(60);
				if (lk.IsDiao)
				{
					ps = new List<Point2D>();
					ps.Add(new Point2D(x0 - w - k, ty));
					ps.Add(new Point2D(x0 - w, ty));
					ps.Add(new Point2D(x0, by));
					ps.Add(new Point2D(x0 + lk.Width, by));
					ps.Add(new Point2D(x0 + lk.Width + w, ty));
					ps.Add(new Point2D(x0 + lk.Width + w + k, ty));
					ZAN.DrawLineS(Color3ub.Red, ps, 4);
					//绘制引线
					double msg_x = x0 + lk.Width + w + k / 2, msg_y = ty + 200;
					// The leader rises 200 while running 200 × tan 60° ≈ 346 to the right, then
					// runs 500 level, with the FSJZ text 30 above it.
					double msg_t = (msg_y - ty) * Math.Tan(60 * Math.PI / 180);
					ps = new List<Point2D>();
					ps.Add(new Point2D(msg_x, ty));
					ps.Add(new Point2D(msg_x + msg_t, msg_y));
					ps.Add(new Point2D(msg_x + msg_t + 500, msg_y));
					ZAN.DrawLineS(Color3ub.Red, ps, 4);
					AllPoints.Add(ps.ToList());
					SHX.DrawText(ZAN.CR(  lk.FSJZ), new Point2D(msg_x + msg_t, msg_y + 30, 0), 200, 0, 0.7, 0);
					// Kind 4 with index i lets GetTextBox edit this opening's FSJZ.
					selectList.Add(new Tuple<int, int, Box2D, string>(4, i, SHX.DrawTextBox( lk.FSJZ, new Point2D(msg_x + msg_t, msg_y + 30, 0), 200, 0, 0.7, 0), lk.FSJZ));
				}
				else
				{
					// Other openings get a kind 5 label, Text10 or Text12 depending on IsDajie,
					// 120 below mid-depth; editing it runs case 5.
					Point2D pt = new Point2D(x0 + lk.Width / 2, (UY + DY - 240) / 2, 0);
					if (lk.IsDajie)
					{
						selectList.Add(new Tuple<int, int, Box2D, string>(5, i, LSettingFunc.drawCenterText(Text10, pt, true, 1, 1, 160), Text11));
					}
					else
					{
						selectList.Add(new Tuple<int, int, Box2D, string>(5, i, LSettingFunc.drawCenterText(Text12, pt, true, 1, 1, 160), Text13));
					}
				}
				#endregion
				// The Sl_fujiagu label, kind 6, sits 50 below mid-depth for IsDiao openings and 40
				// above it otherwise.
				Point2D ptt = new Point2D(x0 + lk.Width / 2, (UY + DY + (lk.IsDiao ? -100 : 80)) / 2, 0);
				selectList.Add(new Tuple<int, int, Box2D, string>(6, i, LSettingFunc.drawCenterText(lk.Sl_fujiagu + "", ptt, true, 1, 1, 100), lk.Sl_fujiagu + ""));
			}
		}
		/// <summary>
		/// 梁上加开口
		/// </summary>
		/// <param name="lk"></param>
		public void AddLKou(LiangKou lk)
		{
			if (liangData.LiangKou == null) liangData.LiangKou = new List<LiangKou>();
			// Reinforcement is built from lk.FSJZ only for IsDiao openings; other openings get
			// default.
			liangData.AddLK(lk.X, lk.Width, !lk.IsDiao ? default : new SL_JB_ZJ(lk.FSJZ));
			Created();
		}
		public void calcLK()
		{
			liangData.calcLK();
			Created();
		}
		/// <summary>
		/// x is absolute, and the accepted range reaches half of each adjoining column past the
		/// span, e.g. X = 1000, Lenght 6000 and columns of 400 and 500 give the open range 800 to
		/// 7250.
		/// </summary>
		public bool AddLiangKou(double x, double width)
		{
			double x0 = X;
			double x1 = x0, x2 = x1 + Lenght;
			if (l_Zhu != null) x1 -= l_Zhu.Lenght/2;
			if (r_Zhu != null) x2 += r_Zhu.Lenght/2;
			if (x>x1&&x<x2)//悬挑自定义也在开口范围内
			{
				// A point too close to an existing opening adds nothing but still returns true, so
				// the click counts as handled.
				if (!TooClose(liangData.LiangKou, x))
				{
					UndoClass.AddUndo();
					// The new opening is placed relative to the span start and takes the
					// configured bottom_peizhi reinforcement.
					liangData.AddLK(x - x0, width, new SL_JB_ZJ(LiangGC.setting.bottom_peizhi));
					Created();
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// 判断位置是否与已有开口相距过近
		/// </summary>
		/// <param name="lis"></param>
		/// <param name="x0"></param>
		/// <returns></returns>
		public bool TooClose(List<LiangKou> lis, double x0)
		{
			if (lis == null || lis.Count == 0) return false;
			for (int i = 0; i < lis.Count; i++)
			{
				// Each opening blocks from 300 before its left edge to 100 after its right edge,
				// inclusive; e.g. X = 1000, lk.X = 2000 and Width 200 block 2700 to 3300.
				double lx = X + lis[i].X - 300;
				double rx = X + lis[i].X + lis[i].Width+100;
				if (lx <= x0 && x0 <= rx) return true;
			}

			return false;
		}
		private void SetDiaoJingBaoZhu(double x, string s)
		{
			SL_JB_ZJ jj = new SL_JB_ZJ(s);
			// Nothing changes when the parsed SL is 0 or there are no openings.
			if (jj.SL == 0 || liangData.LiangKou.Count == 0) return; 
			List<int[]> ints = new List<int[]>();
			for (int i = 0; i < liangData.LiangKou.Count; i++)
			{
				// Distances between relative positions are truncated to int. OrderBy is stable, so
				// on a tie the earlier opening wins.
				int cha = (int)Math.Abs(liangData.LiangKou[i].X - x);
				ints.Add(new int[] { i,cha });
			}

			ints = ints.OrderBy(h => h[1]).ToList();

			LiangKou lk =   liangData.LiangKou[ints[0][0]];
			 lk.SJZ = jj;
			lk.WanGou = LSettingFunc.GetLiangKou(lk.SJZ.ZJ, 0);//设置弯钩长度
			liangData.LiangKou[ints[0][0]] = lk;
			Created();

		}
		/// <summary>
		/// 检查捕捉点
		/// </summary>
		/// <param name="e"></param>
		/// <param name="p"></param>
		/// <returns></returns>
		public override CatchPt FindEndCatch(Box2D e, Point2D p)
		{
			// Snap points come from the last drawn geometry, so nothing is found before the first
			// DrawShow.
			if (AllPoints == null || AllPoints.Count == 0) return null;
			double x;
			// Only the x must fall inside e; the y is taken from p. With no left neighbour only
			// the left end is offered, and otherwise, with no right neighbour, only the right end.
			if (l_Zhu == null)//取梁的左右点
			{
				x = AllPoints[0][0].X;
				if (x >= e.X1 && x <= e.X2) return new Cherry.CatchLatelyPoint(new Point2D(x, p.Y)) { Name = Text14 };
			}
			else if (r_Zhu == null)
			{
				x = AllPoints[0][1].X;
				if (x >= e.X1 && x <= e.X2) return new Cherry.CatchLatelyPoint(new Point2D(x, p.Y)) { Name = Text15 };
			}
			else
			{
				// Between two neighbours, the third points are tried first (a 6000 span at X = 0
				// gives 2000 and 4000), then, with drawline4, the quarter points 1500 and 4500.
				double cha = Lenght / 3;
				x = AllPoints[0][0].X + cha;
				if (x >= e.X1 && x <= e.X2) return new Cherry.CatchLatelyPoint(new Point2D(x, p.Y)) { Name = Text16 };
				x = AllPoints[0][1].X - cha;
				if (x >= e.X1 && x <= e.X2) return new Cherry.CatchLatelyPoint(new Point2D(x, p.Y)) { Name = Text17 };
				//下面两点是左右支座中间也有下部钢筋的，当支座宽度过大时，无中部捕捉点，所以添加这个。
				if (LiangGC.setting.drawline4)
				{
					cha = Lenght / 4;
					x = AllPoints[0][0].X + cha;
					if (x >= e.X1 && x <= e.X2) return new Cherry.CatchLatelyPoint(new Point2D(x, p.Y)) { Name = Text18 };
					x = AllPoints[0][1].X - cha;
					if (x >= e.X1 && x <= e.X2) return new Cherry.CatchLatelyPoint(new Point2D(x, p.Y)) { Name = Text19 };
				}
			}

			return null;
		}
		public override void DeleteText(int i)
		{
			// Command 1 clears UpText and command 2 clears Text.
			if (i == 1) UpText = "";
			if (i == 2) Text = "";
			if (i == 4)//去掉梁开口
			{
				liangData.LiangKou = new List<LiangKou>();
				Created();
			}
			if (i == 7)//下层钢筋上下位置复位
			{
				// This goes through the MoveY setter and its rebuild calls.
				MoveY = 0;
			}
			if (i == 5)//去掉所有底层金属波纹管
			{
				if (liangData.LiangKou != null && liangData.LiangKou.Count >0)
				{
					liangData.LiangKou.ForEach(lk =>
					{
						if (lk.IsDiao)
							lk.SJZ =default;
					});
					Created();
				}
			}
			// The base class also receives every command, including ones handled here.
			base.DeleteText(i);
		}
		public override void AddText(int i, object s, Point2D pt)
		{
			#region 可以添加梁相关标注的条件
			// For every command except 9, a beam whose CAD start and end points coincide accepts
			// nothing.
			if( i != 9)//可能就创建的单悬梁，悬挑点在中间，所以会把该条件判断掉，单悬梁就相当于柱子的左右线到一起
			if (liangData.CAD_SP.X == liangData.CAD_EP.X && liangData.CAD_SP.Y == liangData.CAD_EP.Y) return;
			#endregion
			Line2D LL;
			if (i == 1 || i == 2)//上部
			{
				if (LData.CAD_SP.X == LData.CAD_EP.X && LData.CAD_SP.Y == LData.CAD_EP.Y) return;
				// Both X values at zero mark a span laid along Y, measured from CAD_SP.Y; both Y
				// values at zero mark a span laid along X.
				if (LData.CAD_SP.X == 0 && LData.CAD_EP.X == 0)//两柱左右到一起场景
				{
					// A point past the right column's start plus half its length belongs to the
					// next span, so it goes to the base class.
					if (rZhu!=null && pt.Y > rZhu.LData.CAD_SP.Y + rZhu.Lenght/2) 
					{
						base.AddText(i, s, pt);
						return;
					}
					// The new text goes in front of the existing label, joined by Text20.
					if (i == 1) UpText = s + Text20 + UpText;
					else Text = s + Text21 + Text;
					return;
				}
					
				else if (LData.CAD_SP.Y == 0 && LData.CAD_EP.Y == 0)//两柱上下到一起场景
				{
					if (rZhu != null && pt.X > rZhu.LData.CAD_SP.X + rZhu.Lenght / 2)
					{
						base.AddText(i, s, pt);
						return;
					}
					if (i == 1) UpText = s + Text22 + UpText;
					else
					{
						Text = s + Text23 + Text;
					}
					return;
				}
					
				else
				{
					LL = new Line2D(LData.CAD_SP, LData.CAD_EP);
					// The point must project onto the CAD line within 10; otherwise the command
					// falls through to base.AddText.
					if (LL.Method && LL.Contains(LL.RecentlyPt(pt), 10))
					{
						if (i == 1) UpText = s + Text24 + UpText;
						else Text = s + Text25 + Text;
						return;
					}
						
				}
			}
			else if (i == 4)//开口
			{
				// With more than two values, the opening width comes from the coordinates;
				// otherwise the axis cases add a 200 wide opening without reinforcement, 100
				// further along.
				double[] sp = (double[])s;
				if (LData.CAD_SP.X == 0 && LData.CAD_EP.X == 0)//两柱左右到一起场景
				{
					if (pt.Y > LData.CAD_EP.Y) { base.AddText(i, s, pt); return; }
					if (pt.Y > LData.CAD_SP.Y)
					{
						if (sp.Length > 2)
							liangData.AddLK( pt.Y - LData.CAD_SP.Y, (int)Math.Abs(sp[3] - sp[1]), new SL_JB_ZJ(LiangGC.setting.bottom_peizhi));
						else
							liangData.AddLK(pt.Y - LData.CAD_SP.Y + 100, 200, default);
						Created();
					}
					return;//返回掉，默认创建时梁里已有一个开口了，不返回会再新加开口
				}
				else if (LData.CAD_SP.Y == 0 && LData.CAD_EP.Y == 0)//两柱上下到一起场景
				{
					if (pt.X > LData.CAD_EP.X) { base.AddText(i, s, pt); return; }
					if (pt.X > LData.CAD_SP.X)
					{
						if (sp.Length > 2)
							liangData.AddLK(pt.X - LData.CAD_SP.X, (int)Math.Abs(sp[2] - sp[0]), new SL_JB_ZJ(LiangGC.setting.bottom_peizhi));
						else
							liangData.AddLK(pt.X + 100 - LData.CAD_SP.X, 200, default);
						Created();
					}
					return;//返回掉，默认创建时梁里已有一个开口了，不返回会再新加开口
				}
				else
				{
					LL = new Line2D(LData.CAD_SP, LData.CAD_EP);
					Point2D p = LL.RecentlyPt(pt);
					if (LL.Contains(p, 10) == true)
					{
						double cha = (p - LData.CAD_SP).Length;
						if (sp.Length >2)//带坐标
						{
							// The width is the length of the segment from (sp[0], sp[1]) to
							// (sp[2], sp[3]), truncated to int.
							double f = new Line2D(sp[0], sp[1], sp[2], sp[3]).Length;
							liangData.AddLK(cha, (int)f, new SL_JB_ZJ(LiangGC.setting.bottom_peizhi));
						}
						else liangData.AddLK(cha, 200, default);
						Created();
						return;//返回掉，默认创建时梁里已有一个开口了，不返回会再新加开口
					}
				}
			}
			else if (i == 9)//开悬
			{
				double[] sp = (double[])s;
				// sp[0] is absolute and must lie in (X, X + Lenght]. A positive sp[1] sets the
				// width and adds reinforcement; otherwise the opening is 200 wide with none.
				if (sp[0] > X && sp[0] <= (X + Lenght))
				{
					double cha = sp[0] - X;
					if (sp[1]>0) liangData.AddLK(cha, (int)sp[1], new SL_JB_ZJ(LiangGC.setting.bottom_peizhi));
					else liangData.AddLK(cha, 200,default);
					Created();
					return;
				}
			}
			else if (i == 5)//调节包柱，碰到开口金属波纹管时
			{
				if (liangData.LiangKou == null || liangData.LiangKou.Count == 0) { base.AddText(i, s, pt); return; }
				if (LData.CAD_SP.X == 0 && LData.CAD_EP.X == 0)//两柱左右到一起场景
				{
					if (pt.Y > LData.CAD_EP.Y) { base.AddText(i, s, pt); return; }
					if (pt.Y > LData.CAD_SP.Y)
					{
						// The offset along the span goes to SetDiaoJingBaoZhu, which updates the
						// nearest opening.
						double cha = pt.Y - LData.CAD_SP.Y ;
						SetDiaoJingBaoZhu(cha, (string)s);
					}
					return;
				}
				else if (LData.CAD_SP.Y == 0 && LData.CAD_EP.Y == 0)//两柱上下到一起场景
				{
					if (pt.X > LData.CAD_EP.X) { base.AddText(i, s, pt); return; }
					if (pt.X > LData.CAD_SP.X)
					{
						double cha = pt.X - LData.CAD_SP.X;
						SetDiaoJingBaoZhu(cha, (string)s);
					}
					return;
				}
				else
				{
					LL = new Line2D(LData.CAD_SP, LData.CAD_EP);
					Point2D p = LL.RecentlyPt(pt);
					if (LL.Contains(p, 10) == true)
					{
						double cha = (p - LData.CAD_SP).Length;
						SetDiaoJingBaoZhu(cha, (string)s);
						return;
					}
				}
			}
			else if (i == 6)//设置悬挑分界带点
			{
				// Spans laid along an axis go straight to the base class.
				if ((LData.CAD_SP.X == 0 && LData.CAD_EP.X == 0) || (LData.CAD_SP.Y == 0 && LData.CAD_EP.Y == 0)) { base.AddText(i, s, pt); return; }
				LL = new Line2D(LData.CAD_SP, LData.CAD_EP);
				Point2D p = LL.RecentlyPt(pt);
				if (LL.Contains(p, 10) == true)
				{
					// v is the distance from pt to the CAD line. A distance above half the span
					// goes to the base class, and one under 50 is ignored.
					double v = new Line2D(pt, p).Length;
					if (v > Lenght / 2) { base.AddText(i, s, pt); return; }
					if (v < 50) return;
					Line2D LL1 = new Line2D(LData.CAD_SP, pt), LL2 = new Line2D(pt, LData.CAD_EP);
					if (LL1.Method &&LL2.Method)
					{
						UndoClass.AddUndo();
						// Both chords are rotated about their midpoints and intersected at t.
						// Lenght becomes the angle between t→CAD_SP and t→CAD_EP times the
						// distance from t to pt, truncated to long.
						LL1 = LL1.Rotation(LL1.MidPoint, 1, 0);
						LL2 = LL2.Rotation(LL2.MidPoint, 1, 0);

						Point2D t = LL1.IntersectPt(LL2);

						Lenght = (long)(((LData.CAD_SP - t).Angle(LData.CAD_EP - t)) * new Line2D(t, pt).Length);
					}
					
					return;
				}
			}
			else if (i == 8)//设置钢筋上下位置
			{
				// The offset accumulates, and the base class then receives the command as well.
				MoveY += (int)s;
			}
			base.AddText(i, s, pt);
		}
	}
}
