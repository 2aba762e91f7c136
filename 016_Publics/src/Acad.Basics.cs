using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Media;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ToCAD;

namespace Publics
{
    /// <summary>
    /// The CAD connection, drawing, measuring and pick helpers over the AutoCAD COM wrapper ToCAD.
    /// Every pick answers null, "" or an empty list when the user cancels.
    /// </summary>
    public partial class Acad : Methods
    {
        /// <summary>The program settings; MainForm sets it at start.</summary>
        public static GlobalSetup g_setup = new GlobalSetup();
        static SoundPlayer player;

        /// <summary>The text, line and polyline being read.</summary>
        public Entity c_Text, c_Line, c_PLine;
        /// <summary>箍筋肢数标志, 尺寸连接符 and 连梁表行类别 of the tie-beam pick.</summary>
        public string gjbz = "N", zbz = "*", szxylb = "连梁";

        #region 连接、语音
        /// <summary>Attaches to AutoCAD (and takes over the settings when given). False when no AutoCAD runs.</summary>
        public bool ConnectCAD(GlobalSetup gs = null)
        {
            if (gs != null) g_setup = gs;
            if (!Apption.Connect(true, true)) return false;
            SetWindow(0);
            return true;
        }

        /// <summary>1 puts AutoCAD behind the program (minimised), 0 brings it to the front.</summary>
        public void SetWindow(int i = 0)
        {
            if (i == 1) Apption.MinWindow();
            else Apption.Visible = true;
        }

        /// <summary>Creates the voice prompt player.</summary>
        public static void NewBoFang()
        {
            player = new SoundPlayer();
        }

        /// <summary>
        /// Plays the voice prompt 语音\txt.wav when voice prompts are on. False when nothing was
        /// played.
        /// </summary>
        public static bool BoFang(string txt)
        {
            string wj = Application.StartupPath + @"\语音\" + txt + ".wav";
            if (player == null || !g_setup.xtyyts || !File.Exists(wj)) return false;
            player.SoundLocation = wj;
            player.Play();
            return true;
        }
        #endregion

        #region 文字
        /// <summary>
        /// Replaces the CAD grade codes (%%130..%%133, or the font characters \u0082..\u0085) with
        /// the first symbol of each grade's list (grade 1 to 4).
        /// </summary>
        public string thgjfh(string s, string yjgfh, string ejgfh, string sjgfh, string sijgfh)
        {
            string[] fh = { yjgfh, ejgfh, sjgfh, sijgfh };
            for (int i = 0; i < 4; i++)
            {
                string f = (fh[i] ?? "").Split(',')[0];
                s = s.Replace("%%13" + i, f).Replace(((char)(0x82 + i)).ToString(), f);
            }
            return s;
        }

        /// <summary>The count, spec and spacing part of a label ("底筋4C25" gives "4C25"); the text
        /// itself when it has none.</summary>
        public string gs_gg_jj(string s)
        {
            Match m = Regex.Match(s, @"\d*[A-Za-z]\d+([@&]\d+(/\d+)?)?");
            return m.Success ? m.Value : s;
        }

        /// <summary>The text of an entity with the grade codes replaced.</summary>
        string wz(Entity e)
        {
            return thgjfh((e.TextString ?? "").Trim(), g_setup.yjgfh, g_setup.ejgfh, g_setup.sjgfh, g_setup.sijgfh);
        }

        /// <summary>The texts the user selects, recoloured to color when color is not -1.</summary>
        List<Entity> xzwz(int color)
        {
            List<Entity> l = new List<Entity>();
            SelectionSet set = mySelectionSets("T,MT", "");
            for (int i = 0; i < set.Count; i++)
            {
                if (color != -1) set[i].Color = color;
                l.Add(set[i]);
            }
            return l;
        }

        /// <summary>Asks for a whole number; Enter ("") takes dflt, a cancel gives 0.</summary>
        public int PromptInputNumber(string prompt, int dflt)
        {
            double? v = Utility.GetReal(prompt + "<" + dflt + ">");
            if (v != null) return (int)v.Value;
            return Utility.GetString("") == "" ? dflt : 0;
        }
        #endregion

        #region 点、测量
        public double[] ClickSelectPoint(string prompt)
        {
            return Utility.GetPoint(prompt);
        }

        public double[] ClickSelectPoint(double[] basePt, string prompt = "")
        {
            return Utility.GetPoint(basePt, prompt);
        }

        /// <summary>Direction from p1 to p2, 0..2π.</summary>
        public double PointToRadian(double[] p1, double[] p2)
        {
            return Utility.AngleFromXAxis(p1, p2);
        }

        /// <summary>
        /// Two picked points give [length, angle, start x, start y]. Orthogonal: the longer of the
        /// X and Y runs, at angle 0 or π/2; otherwise the true length and direction. Null when a
        /// pick is cancelled.
        /// </summary>
        public double[] MeasuringLength(string prompt, bool xfx)
        {
            double[] p1 = ClickSelectPoint(prompt);
            double[] p2 = p1 == null ? null : ClickSelectPoint(p1, prompt);
            if (p2 == null) return null;
            double dx = Math.Abs(p2[0] - p1[0]), dy = Math.Abs(p2[1] - p1[1]);
            if (xfx) return new double[] { Math.Sqrt(dx * dx + dy * dy), Math.Atan2(dy, dx), p1[0], p1[1] };
            return new double[] { Math.Max(dx, dy), dy > dx ? Math.PI / 2 : 0, p1[0], p1[1] };
        }

        /// <summary>The length of one picked line or polyline: its true length when xfx, else its
        /// longer X or Y run. 0 when nothing is picked.</summary>
        public int MeasuringLength1(string prompt, bool xfx)
        {
            Entity e = Utility.GetEntity(prompt);
            if (e == null) return 0;
            double[] b = e.GetBoundingBox();
            return ceiling(xfx ? e.Length : Math.Max(b[2] - b[0], b[3] - b[1]), 1);
        }

        /// <summary>大样比例: the typed true length over the distance of two picked points.</summary>
        public double GetScale()
        {
            double[] l = MeasuringLength("选择大样上的一段尺寸", true);
            if (l == null || l[0] == 0) return 1;
            return Math.Round(PromptInputNumber("请输入该段的实际尺寸", (int)l[0]) / l[0], 3);
        }
        #endregion

        #region 绘图
        public void AddLayer(string name, int color)
        {
            Layers.Add(name).Color = color;
        }

        /// <summary>Sets layer (when not "") and color (when not -1) of what was drawn.</summary>
        Entity sz(Entity e, string layer, int color)
        {
            if (layer != "") { e.Layer = layer; Layers.Add(layer); }
            if (color != -1) e.Color = color;
            return e;
        }

        public void DrawLine(string layer, double[] sp, double[] ep, int color = -1)
        {
            sz(Document.AddLine(sp, ep), layer, color);
        }

        public void DrawLine(double[] sp, double[] ep, int color)
        {
            DrawLine("", sp, ep, color);
        }

        /// <summary>A polyline through x0,y0,x1,y1...; a thickness other than -1 is set too.</summary>
        public void DrawPolyLine(string layer, double[] pts, float width, int color = -1, float thickness = -1)
        {
            Entity e = sz(Document.AddLightWeightPolyline(pts), layer, color);
            e.ConstantWidth = width;
            if (thickness != -1) e.Thickness = thickness;
        }

        /// <summary>A bar polyline that carries its data (six texts) as XData "Lucky", read back by
        /// PickReinforcingBarsData.</summary>
        public void DrawPolyLine(double[] pts, int zdkj, string layer, float width, string[] sj)
        {
            Entity e = sz(Document.AddLightWeightPolyline(pts), layer, -1);
            e.ConstantWidth = width;
            e.SetXData("Lucky", new List<object>(sj));
        }

        /// <summary>A text at pt, height h, turned by rot (radians).</summary>
        public void DimensionText(string layer, string text, double[] pt, float h, double rot = 0)
        {
            sz(Document.AddText(text, pt, h), layer, -1).Rotation = rot;
        }

        public void DimensionText(string text, double[] pt, float h, int color)
        {
            sz(Document.AddText(text, pt, h), "", color);
        }
        #endregion

        #region 图层
        /// <summary>The layers of the entities the user selects (dflt split at ',' when none).</summary>
        public string[] GetLayerName(string prompt = "", string dflt = "")
        {
            SelectionSet set = mySelectionSets("", "");
            List<string> l = new List<string>();
            for (int i = 0; i < set.Count; i++)
                if (!l.Contains(set[i].Layer)) l.Add(set[i].Layer);
            return l.Count > 0 || dflt == "" ? l.ToArray() : dflt.Split(',');
        }

        public void ShowOrOffAllLayer(bool on)
        {
            foreach (Layer l in Layers.Items) l.LayerOn = on;
        }

        public void ShowOrOffLayer(string[] names, bool on)
        {
            foreach (string n in names) if (n != "") Layers.Add(n).LayerOn = on;
        }

        /// <summary>Every layer not named is set to on; the named ones to the opposite.</summary>
        public void CloseOtherLayer(string[] names, bool on)
        {
            foreach (Layer l in Layers.Items) l.LayerOn = Array.IndexOf(names, l.Name) >= 0 ? !on : on;
        }

        /// <summary>梁标注分层: selected beam labels go to 梁集中标注 (names such as "KL1(2)") or 梁原位标注.</summary>
        public void LayerSplit()
        {
            foreach (Entity e in xzwz(-1))
                e.Layer = Regex.IsMatch(wz(e), @"^[A-Z]*L\d") ? "梁集中标注" : "梁原位标注";
            Layers.Add("梁集中标注"); Layers.Add("梁原位标注");
        }
        #endregion

        #region 统计、编号
        /// <summary>数量统计: the selected texts grouped; columns 名称, 类型, 图层, 颜色, 高度, 数量.</summary>
        public DataTable QuantityStatistics()
        {
            DataTable dt = new DataTable();
            foreach (string c in new string[] { "名称", "类型", "图层", "颜色", "高度", "数量" }) dt.Columns.Add(c);
            foreach (var g in xzwz(g_setup.sqhwzys).GroupBy(e => wz(e)))
            {
                Entity e = g.First();
                dt.Rows.Add(g.Key, e.ObjectName, e.Layer, e.Color, e.Height, g.Count());
            }
            return dt;
        }

        /// <summary>拾取编号: the distinct selected texts, column 名称.</summary>
        public DataTable PickNumber()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("名称");
            foreach (string s in xzwz(g_setup.sqhwzys).Select(e => wz(e)).Distinct()) dt.Rows.Add(s);
            return dt;
        }

        /// <summary>删除重叠文字: deletes selected texts equal to an earlier one at the same place
        /// (within one unit); returns how many.</summary>
        public int ShanChuChongDieWenZi()
        {
            List<Entity> l = xzwz(-1), bl = new List<Entity>();
            int n = 0;
            foreach (Entity e in l)
            {
                if (bl.Any(b => b.TextString == e.TextString && Math.Abs(b.InsertionPoint[0] - e.InsertionPoint[0]) < 1 && Math.Abs(b.InsertionPoint[1] - e.InsertionPoint[1]) < 1))
                {
                    e.Delete(); n++;
                }
                else bl.Add(e);
            }
            return n;
        }

        /// <summary>柱编号: the selected column outlines are numbered prefix1, prefix2 ... from top
        /// left, the text at each outline's centre on layer 柱编号.</summary>
        public void Zhubianhao()
        {
            string qz = PromptInputString("请输入柱编号前缀", "KZ");
            int n = PromptInputNumber("请输入起始编号", 1);
            SelectionSet set = mySelectionSets("LW", "");
            List<double[]> bs = new List<double[]>();
            for (int i = 0; i < set.Count; i++) bs.Add(set[i].GetBoundingBox());
            foreach (double[] b in bs.OrderByDescending(b => Math.Round(b[3])).ThenBy(b => b[0]))
                DimensionText("柱编号", qz + n++, new double[] { (b[0] + b[2]) / 2, (b[1] + b[3]) / 2, 0 }, g_setup.bzzg);
        }

        /// <summary>拾取数据综合: the selected texts as rows (texts less than bzzg apart in Y),
        /// top to bottom, each row's texts left to right joined by a tab.</summary>
        public List<string> PickTool(float hxxk, float bzzg)
        {
            List<string> r = new List<string>();
            double y = double.NaN;
            foreach (Entity e in xzwz(g_setup.sqhwzys).OrderByDescending(e => e.InsertionPoint[1]).ThenBy(e => e.InsertionPoint[0]))
            {
                if (r.Count > 0 && y - e.InsertionPoint[1] < bzzg) r[r.Count - 1] += "\t" + wz(e);
                else { r.Add(wz(e)); y = e.InsertionPoint[1]; }
            }
            return r;
        }

        /// <summary>柱筋根数核对: the bars (circles) selected with a column are counted against the
        /// counts of its bar labels; a label set that disagrees turns red (1) and is reported.</summary>
        public void heduizhujingenshu()
        {
            SelectionSet set = mySelectionSets("", "");
            int qs = 0, bz = 0;
            List<Entity> l = new List<Entity>();
            for (int i = 0; i < set.Count; i++)
            {
                if (set[i].ObjectName == "AcDbCircle") qs++;
                else if (set[i].TextString != null && gjjb(wz(set[i])) != "")
                {
                    l.Add(set[i]);
                    foreach (string s in wz(set[i]).Split('+')) bz += gjgs(s);
                }
            }
            if (qs == bz) return;
            foreach (Entity e in l) e.Color = 1;
            MessageBox.Show("标注根数" + bz + "，图中根数" + qs, "柱筋根数核对");
        }

        /// <summary>
        /// 梁支座布筋: the user picks the supports along a beam (Enter ends) and the bar label; at
        /// each inner support a bar is drawn reaching ln/3 of the longer next span to both sides,
        /// with the label above it.
        /// </summary>
        public void LingZhiZuoBuJin()
        {
            List<double[]> zz = new List<double[]>();
            for (double[] p = ClickSelectPoint("点击第1个支座"); p != null; p = ClickSelectPoint(p, "点击第" + (zz.Count + 1) + "个支座"))
                zz.Add(p);
            string pj = PickText("选取支座钢筋标注", g_setup.sqhwzys);
            AddLayer("支座钢筋", 2);
            for (int i = 1; i < zz.Count - 1; i++)
            {
                double ln = Math.Max(Math.Abs(zz[i][0] - zz[i - 1][0]), Math.Abs(zz[i + 1][0] - zz[i][0])) / 3;
                DrawPolyLine("支座钢筋", new double[] { zz[i][0] - ln, zz[i][1], zz[i][0] + ln, zz[i][1] }, g_setup.hxxk);
                DimensionText("支座钢筋", pj, new double[] { zz[i][0] - ln, zz[i][1] + g_setup.bzzg, 0 }, g_setup.bzzg);
            }
        }
        #endregion

        #region 板
        /// <summary>The bar label text the user picks (grade codes replaced), or dflt when none.</summary>
        public string PickReinforcingBars(string prompt, string dflt)
        {
            string s = PickText(prompt, g_setup.sqhwzys);
            return s == "" ? dflt : thgjfh(s, g_setup.yjgfh, g_setup.ejgfh, g_setup.sjgfh, g_setup.sijgfh);
        }

        /// <summary>Writes each selected bar's length (rounded to 5) above its middle.</summary>
        public void DimensionReinforcingBarsLength1(float h)
        {
            SelectionSet set = mySelectionSets("LINE,LW", "");
            for (int i = 0; i < set.Count; i++)
            {
                double[] b = set[i].GetBoundingBox();
                DimensionText("钢筋长度", ceiling(set[i].Length, 5) + "", new double[] { (b[0] + b[2]) / 2, (b[1] + b[3]) / 2 + h / 2, 0 }, h);
            }
        }

        /// <summary>A slab spec text: the grade codes replaced and a short name looked up in has_zdybh.</summary>
        string bjwz(Entity e, Hashtable has)
        {
            string s = wz(e);
            return s.Length < 6 && has != null && has.ContainsKey(s) ? has[s].ToString() : s;
        }

        /// <summary>
        /// 拾取板: the selected outlines on the given layers give [X edges, Y edges] (min and max of
        /// each outline, so two per outline) and the horizontal and vertical spec labels (""
        /// when none); labels used are deleted when del. Empty when no outline is selected.
        /// </summary>
        public ArrayList PickFloorData(string layers, string pj, Hashtable has, int gldydx, bool del)
        {
            ArrayList r = new ArrayList();
            List<double> x = new List<double>(), y = new List<double>();
            string[] bz = { "", "" };
            SelectionSet set = mySelectionSets("", "");
            for (int i = 0; i < set.Count; i++)
            {
                Entity e = set[i];
                if (e.TextString != null && bjjj(bjwz(e, has)) > 0)
                {
                    bz[Math.Abs(Math.Sin(e.Rotation)) > 0.7 ? 1 : 0] = bjwz(e, has);
                    if (del) e.Delete();
                }
                else if (e.Coordinates != null && Array.IndexOf(layers.Split(','), e.Layer) >= 0)
                {
                    double[] b = e.GetBoundingBox();
                    x.Add(b[0]); x.Add(b[2]); y.Add(b[1]); y.Add(b[3]);
                }
            }
            if (x.Count == 0) return r;
            r.Add(x); r.Add(y); r.Add(bz[0]); r.Add(bz[1]);
            return r;
        }

        /// <summary>
        /// 负筋: the selection holds the bar (a line or polyline off the given layers), the support
        /// edges (lines on them), the spec label and length labels. Gives [position 0 horizontal /
        /// 1 vertical / 2 no supports, support edge positions along the bar, bar start point,
        /// support width, spec, lengths]. Missing spec or lengths take the unmarked ones; labels
        /// used are deleted when del. Empty when no bar is selected.
        /// </summary>
        public ArrayList GetFloorTopTteelData(int wbcd, int color, bool del, string wbpj, Hashtable has, string layers)
        {
            ArrayList r = new ArrayList();
            SelectionSet set = mySelectionSets("", "");
            List<Entity> l = set.Items;
            string[] tc = layers.Split(',');
            Entity gj = l.FirstOrDefault(e => e.TextString == null && Array.IndexOf(tc, e.Layer) < 0);
            if (gj == null) return r;
            gj.Color = color;
            double[] b = gj.GetBoundingBox();
            int fx = b[3] - b[1] > b[2] - b[0] ? 1 : 0;
            List<double> zz = new List<double>();
            foreach (Entity e in l.Where(e => e.StartPoint != null && Array.IndexOf(tc, e.Layer) >= 0))
                if (Math.Abs(e.StartPoint[fx] - e.EndPoint[fx]) < 1) zz.Add(e.StartPoint[fx]);
            zz.Sort();
            r.Add(zz.Count < 2 ? 2 : fx);
            if (zz.Count < 2) return r;
            string pj = wbpj;
            List<int> cd = new List<int>();
            foreach (Entity e in l.Where(e => e.TextString != null))
            {
                string s = bjwz(e, has);
                if (bjjj(s) > 0) pj = s;
                else if (IsNumeric(s) > 0) cd.Add(IsNumeric(s));
                else continue;
                if (del) e.Delete();
            }
            if (cd.Count == 0) cd.Add(wbcd);
            r.Add(zz); r.Add(new double[] { b[0], b[1], 0 }); r.Add(ceiling(zz[zz.Count - 1] - zz[0], 1)); r.Add(pj); r.Add(cd.ToArray());
            return r;
        }

        /// <summary>
        /// 拖选线: the user drags a line across lines on the given layers. Gives [direction (1
        /// when the drag runs along Y), the drag start along it, the crossings along it in order];
        /// crossings closer than gldydx count once. Empty when cancelled.
        /// </summary>
        public List<double> DragSelectLine_OneWay(string layers, int gldydx)
        {
            List<double> r = new List<double>();
            double[] p1 = ClickSelectPoint("拖选线起点");
            double[] p2 = p1 == null ? null : ClickSelectPoint(p1, "拖选线终点");
            if (p2 == null) return r;
            int fx = Math.Abs(p2[1] - p1[1]) > Math.Abs(p2[0] - p1[0]) ? 1 : 0;
            List<double> jd = new List<double>();
            foreach (Entity e in Document.ModelSpace.Where(e => e.StartPoint != null && Array.IndexOf(layers.Split(','), e.Layer) >= 0))
            {
                double[] q = jiaodian(p1, p2, e.StartPoint, e.EndPoint);
                if (q != null) jd.Add(q[fx]);
            }
            jd.Sort();
            r.Add(fx); r.Add(p1[fx]);
            foreach (double d in jd) if (r.Count == 2 || d - r[r.Count - 1] >= gldydx) r.Add(d);
            return r;
        }

        /// <summary>The crossing of segments a1-a2 and b1-b2, null when they do not cross.</summary>
        static double[] jiaodian(double[] a1, double[] a2, double[] b1, double[] b2)
        {
            double dx = a2[0] - a1[0], dy = a2[1] - a1[1], ex = b2[0] - b1[0], ey = b2[1] - b1[1];
            double d = dx * ey - dy * ex;
            if (Math.Abs(d) < 1e-9) return null;
            double t = ((b1[0] - a1[0]) * ey - (b1[1] - a1[1]) * ex) / d, u = ((b1[0] - a1[0]) * dy - (b1[1] - a1[1]) * dx) / d;
            return t < 0 || t > 1 || u < 0 || u > 1 ? null : new double[] { a1[0] + t * dx, a1[1] + t * dy };
        }

        /// <summary>
        /// 多线段 (straight edge): the user picks the base edge line and the far edge line; bars run
        /// square from the base edge every step; each length is the distance to the far edge less
        /// zwz and ywz. The picked edges are recoloured.
        /// </summary>
        public List<int> PickLineLength(int zwz, int ywz, int color, int step, string qz, int qh)
        {
            return bjcd(zwz, ywz, color, step, false);
        }

        /// <summary>多线段 (arc edge): as PickLineLength, the far edge being an arc.</summary>
        public List<int> PickArcLength(int zwz, int ywz, int color, int step, string qz, int qh)
        {
            return bjcd(zwz, ywz, color, step, true);
        }

        List<int> bjcd(int zwz, int ywz, int color, int step, bool hx)
        {
            List<int> r = new List<int>();
            Entity a = Utility.GetEntity("选择基准边线"), b = a == null ? null : Utility.GetEntity("选择对边");
            if (b == null || a.StartPoint == null || step <= 0) return r;
            a.Color = color; b.Color = color;
            double[] s = a.StartPoint, e = a.EndPoint;
            double l = Math.Sqrt((e[0] - s[0]) * (e[0] - s[0]) + (e[1] - s[1]) * (e[1] - s[1]));
            double ux = (e[0] - s[0]) / l, uy = (e[1] - s[1]) / l;
            for (double t = step / 2.0; t < l; t += step)
            {
                double px = s[0] + ux * t, py = s[1] + uy * t, d = double.NaN;
                if (hx)
                {
                    // The ray (px,py)+k(-uy,ux) meets the circle of the arc.
                    double cx = px - b.Center[0], cy = py - b.Center[1], bb = cx * -uy + cy * ux, c = cx * cx + cy * cy - b.Radius * b.Radius;
                    if (bb * bb - c >= 0) d = Math.Abs(-bb + Math.Sqrt(bb * bb - c)) < Math.Abs(-bb - Math.Sqrt(bb * bb - c)) ? -bb + Math.Sqrt(bb * bb - c) : -bb - Math.Sqrt(bb * bb - c);
                }
                else
                {
                    double[] q = jiaodian(new double[] { px - uy * 1e6, py + ux * 1e6 }, new double[] { px + uy * 1e6, py - ux * 1e6 }, b.StartPoint, b.EndPoint);
                    if (q != null) d = Math.Sqrt((q[0] - px) * (q[0] - px) + (q[1] - py) * (q[1] - py));
                }
                if (!double.IsNaN(d)) r.Add(ceiling(Math.Abs(d) - zwz - ywz, 1));
            }
            return r;
        }
        #endregion

        #region 柱
        /// <summary>
        /// 拾取柱表: the selected texts are sorted out: the stirrups (texts with @, up to three),
        /// the column name (matching kzmc, or letters and digits when kzmc is ""), the section
        /// "b×h", the count "(n)" and the bars (corner, b side, h side in order).
        /// </summary>
        public void PickPillarData(string kzmc, ref string zh, ref string jm, ref string jj, ref string b, ref string h, ref string gj1, ref string gj2, ref string gj3, ref string sl, int color)
        {
            List<string> gj = new List<string>(), zj = new List<string>();
            foreach (Entity e in xzwz(color))
            {
                string s = wz(e);
                if (s.Contains("@")) gj.Add(s);
                else if (Regex.IsMatch(s, "^(" + (kzmc == "" ? "[A-Z]+" : kzmc) + @")-?\d")) zh = s;
                else if (Width_Height(s)[1] > 0) jm = s;
                else if (Regex.IsMatch(s, @"^\(\d+\)$")) sl = s.Trim('(', ')');
                else if (gjgs(s) > 0) zj.Add(s);
            }
            gj.AddRange(new string[3]); zj.AddRange(new string[3]);
            gj1 = gj[0] ?? gj1; gj2 = gj[1] ?? gj2; gj3 = gj[2] ?? gj3;
            PickPillarBars(zj, ref jj, ref b, ref h);
        }

        /// <summary>拾取柱纵筋: the selected bar texts, corner, b side and h side in order.</summary>
        public void PickPillarData(ref string jj, ref string b, ref string h, int color)
        {
            List<string> zj = xzwz(color).Select(e => wz(e)).Where(s => gjgs(s) > 0).ToList();
            zj.AddRange(new string[3]);
            PickPillarBars(zj, ref jj, ref b, ref h);
        }

        void PickPillarBars(List<string> zj, ref string jj, ref string b, ref string h)
        {
            jj = zj[0] ?? jj; b = zj[1] ?? b; h = zj[2] ?? h;
        }

        /// <summary>A picked size: two points (scaled) when lqcc, else a typed number.</summary>
        int lqcc(string prompt, bool lq, float scale)
        {
            if (!lq) return PromptInputNumber(prompt, 0);
            double[] l = MeasuringLength(prompt, false);
            return l == null ? 0 : ceiling(l[0] * scale, 1);
        }

        /// <summary>暗柱外箍: the bar label picked and the depth measured (or typed).</summary>
        public void PickEmbeddedColumnSize_wg(ref string depth, ref string jj, bool lq, float scale)
        {
            jj = PickReinforcingBars("选取暗柱钢筋标注", jj);
            depth = lqcc("量取暗柱长度", lq, scale) + "";
        }

        /// <summary>暗柱内箍 (kind 2 or 4): the bar label (its count to gs), the inner hoop width
        /// measured (or typed); a count typed after the kind (sl) stays.</summary>
        public void PickEmbeddedColumnSize_ng(ref string jj, ref int ngk, ref int gs, ref int sl, int lx, bool lq, float scale)
        {
            jj = PickReinforcingBars("选取内箍钢筋标注", jj);
            gs = gjgs(jj);
            jj = gjgg(jj);
            ngk = lqcc(lx == 4 ? "量取内箍宽度(b边)" : "量取内箍宽度", lq, scale);
        }

        /// <summary>暗柱拉钩: the tie label (its count to sl) and the tie length measured (or typed).</summary>
        public void PickEmbeddedColumnSize_lg(ref string jj, ref int lgk, ref int sl, int color, bool lq, float scale)
        {
            jj = PickReinforcingBars("选取拉钩钢筋标注", jj);
            sl = Math.Max(gjgs(jj), 1);
            jj = gjgg(jj);
            lgk = lqcc("量取拉钩长度", lq, scale);
        }

        /// <summary>
        /// 获取字高文字: the bar labels of a column detail carry their bar number in the height's
        /// hundredths (drawn at height + n·0.01). Gives [bar numbers, texts] of the selected labels.
        /// </summary>
        public ArrayList huoquzigao_wenzi()
        {
            List<int> bh = new List<int>();
            List<string> wz0 = new List<string>();
            foreach (Entity e in xzwz(-1))
            {
                int n = (int)Math.Round((e.Height - Math.Floor(e.Height)) * 100);
                if (n > 0) { bh.Add(n); wz0.Add(wz(e)); }
            }
            return new ArrayList { bh, wz0 };
        }

        /// <summary>柱数据调整: the selected detail labels (of the part chosen by x) get the text typed.</summary>
        public void kz_shujutiaozheng(int x)
        {
            string[] xm = { "", "插筋", "中截面", "上截面", "下截面", "下柱", "上柱", "全长" };
            List<Entity> l = xzwz(-1);
            if (l.Count == 0) return;
            string s = PromptInputString("请输入调整后的" + xm[x] + "文字", l[0].TextString);
            foreach (Entity e in l) e.TextString = s;
        }
        #endregion

        #region 墙、连梁
        /// <summary>The bar label of a wall, picked with the prompt and the hint, the spec part kept.</summary>
        public string PickWallReinforcingBars(string prompt, string ts)
        {
            string s = PickReinforcingBars(prompt + "," + ts, "");
            return s == "" ? "" : gs_gg_jj(s);
        }

        /// <summary>
        /// 拾取连梁: the selected texts are sorted out: the name "LL1(2)" (count to sl), the
        /// section b*h, the stirrup (with @, legs after gjbz), the side bars (G or N before the
        /// count), and the top and bottom bars ("2C20;2C20", or the first and second bar texts).
        /// </summary>
        public void PickTieBeamData(ref string lh, ref int sl, ref string jm, ref string gj, ref string mj, ref string dj, ref string spj, ref string lg, int color)
        {
            List<string> zj = new List<string>();
            foreach (Entity e in xzwz(color))
            {
                string s = wz(e);
                Match m = Regex.Match(s, @"^([A-Z]*L+\d+)(\((\d+)\))?");
                int[] wh = Width_Height(s);
                if (m.Success) { lh = m.Groups[1].Value; sl = IsNumeric(m.Groups[3].Value); }
                else if (wh[1] > 0) jm = wh[0] + zbz + wh[1];
                else if (Regex.IsMatch(s, "^[GN]")) spj = s.Substring(1);
                else if (s.Contains("@")) { Match z = Regex.Match(s, @"[N(](\d+)"); gj = gs_gg_jj(s) + (z.Success ? gjbz + z.Groups[1].Value : ""); }
                else if (s.Contains(";")) { mj = TextSplit(s, ";", 0); dj = TextSplit(s, ";", 1); }
                else if (gjgs(s) > 0) zj.Add(s);
            }
            if (zj.Count > 0) mj = zj[0];
            if (zj.Count > 1) dj = zj[1];
        }
        #endregion
    }
}
