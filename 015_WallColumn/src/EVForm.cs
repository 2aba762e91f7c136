/*
 * Builds an interactive elevation view of one DayangT's bars on one floor, next to the floors
 * directly below and above. EVForm_Load places the section outline, stirrups and current-floor
 * bars, then lays out lower-floor and upper-floor bars in columns 500 apart. A lower or upper bar
 * reuses a current bar's X when the two line up, and otherwise gets a new column to the right. The
 * drawing calls StaDraw and EndDraw on each paint: StaDraw draws the level lines, EndDraw draws
 * joint markers and dimensions for the selected bar. Toolbar buttons swap the drawing's tool,
 * toggle visibility and copy flags, and save settings; after a bar's values change, LiJinWei_B,
 * LiJinWei_T and SetLineX must run again to re-align columns and level lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cherry; using Bamboo;

namespace WallColumn
{
    public partial class EVForm : Form
    {
        /// <summary>
        /// The element whose bars are shown; assigned in the constructor and read throughout
        /// EVForm_Load.
        /// </summary>
        public DayangT DayangT = null;
        /// <summary>
        /// Floor above and floor below the current one, both looked up through Floor.Engineering in
        /// EVForm_Load.
        /// </summary>
        public Floor FloorT = null;
        public Floor Floor = null;
        public Floor FloorB = null;
        /// <summary>
        /// Both lists come from Engineering.FindBar_T/FindBar_B in EVForm_Load and stay null until
        /// then; StaDraw and the relayout methods read their Count.
        /// </summary>
        public List<Z_BarT> T_Z_BarS = null;
        public List<Z_BarB> B_Z_BarS = null;
        /// <summary>
        /// One Z_BarV per entry of DayangT.Arcs, in Arcs order; LiJinWei_B and LiJinWei_T match
        /// lower and upper bars against it.
        /// </summary>
        public List<Z_BarV> Z_BarS = new List<Z_BarV>();
        /// <summary>
        /// Vertical lift applied to upper-floor bars and the raised outline copy; it stays 0 when
        /// there are no upper bars.
        /// </summary>
        public double VY = 0;
        /// <summary>
        /// PLine1 is the current floor's top level and PLine2 its bottom; PLine3 (lower floor
        /// bottom) and PLine4 (upper floor top) stay null when that floor has no bars.
        /// </summary>
        public ParLine PLine1 = null;
        public ParLine PLine2 = null;
        public ParLine PLine3 = null;
        public ParLine PLine4 = null;

        /// <summary>
        /// Window size is restored from saved settings before Load runs; the drawing content is
        /// built in EVForm_Load.
        /// </summary>
        public EVForm(DayangT dy, Floor h)
        {
            InitializeComponent();

            this.DayangT = dy;
            this.Floor = h;

            this.Width = Properties.Settings.Default.EVForm_V3;
            this.Height = Properties.Settings.Default.EVForm_V4;
        }
        /// <summary>
        /// Every assignment trims the text and saves it to EVForm_V1 at once, so the setter both
        /// updates the box and persists.
        /// </summary>
        public string WANGOUTEXT
        {
            get
            {
                return toolStripTextBox1.Text.Trim();
            }
            set
            {
                toolStripTextBox1.Text = value.Trim();
                Properties.Settings.Default.EVForm_V1 = value.Trim();
                Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// Copy flags used by toolStripButton6_Click: TonName keeps only elements with the same
        /// Name, TonZiji keeps only bars with the same JBZJ, and ZiShen limits copying to this
        /// DayangT instead of the whole floor.
        /// </summary>
        bool TonName = false;
        bool TonZiji = false;
        bool ZiShen = false;
        /// <summary>
        /// Snapshots of the drawing's bar entities taken at the end of EVForm_Load; EndDraw finds
        /// partner bars in them by exact X, so entities added later are not seen.
        /// </summary>
        List<V_BarT> JinTS = new List<V_BarT>();
        List<V_Bar> JinS = new List<V_Bar>();
        List<V_BarB> JinBS = new List<V_BarB>();
        private void EVForm_Load(object sender, EventArgs e)
        {
            toolStripButton14.Checked = Properties.Settings.Default.EVForm_V2;
            toolStripButton14.Image = imageList1.Images[toolStripButton14.Checked ? 1 : 0];

            // Goes through the setter, so the loaded text is also written back and saved.
            WANGOUTEXT = Properties.Settings.Default.EVForm_V1;

            drawing.Open();
            drawing.UpTool = new V_Tool1(this);
            drawing.Tool = new V_Tool1(this);

            // The neighbouring floors and their bars must be found before layout, because the B/T
            // branches below depend on them.
            this.FloorT = this.Floor.Engineering.FindFloor_T(this.Floor);
            this.FloorB = this.Floor.Engineering.FindFloor_B(this.Floor);
            B_Z_BarS = this.Floor.Engineering.FindBar_B(this.Floor, this.DayangT);
            T_Z_BarS = this.Floor.Engineering.FindBar_T(this.Floor, this.DayangT);

            ColumnBounV P = new ColumnBounV(this.DayangT.Boxs);
            Box2D DBox = P.DBox();
            // Shifts the outline so its right edge sits at X = -1500 and its vertical centre at
            // mid-height of the floor in mm; for SBGAO 3, CENGAO 3 and a box from Y -200 to 200, y
            // = 4500 - 0 = 4500.
            double x = -1500 - DBox.X2;
            double y = (this.Floor.SBGAO + this.Floor.CENGAO / 2) * 1000 - (DBox.Y1 + DBox.Y2) / 2;
            P.Move(x, y, 0);
            drawing.AddEntity(P, false);
            // Stirrups get the same shift so they stay inside the moved outline.
            for (int i = 0; i < this.DayangT.GuJins.Count; i++)
            {
                ColumnGuJinV G = new ColumnGuJinV(this.DayangT.GuJins[i]);
                G.Move(x, y, 0);
                drawing.AddEntity(G, false);
            }
            // Current-floor bar columns start at X 300 and step 500, so three arcs give columns at
            // 300, 800 and 1300.
            double JX = 300;
            double UY = this.Floor.SBGAO * 1000;
            double UUY = UY + this.Floor.CENGAO * 1000;
            for (int i = 0; i < this.DayangT.Arcs.Count; i++)
            {
                Z_BarV dd = new Z_BarV(this.DayangT.Arcs[i], this);
                dd.Move(x, y, 0);
                drawing.AddEntity(dd, false);
                this.Z_BarS.Add(dd);
                V_Bar jin = new V_Bar(JX, dd);
                drawing.AddEntity(jin, false);
                JX += 500;
            }
            // Level lines for the current floor: PLine2 at its bottom (SBGAO in mm) and PLine1 one
            // floor height higher.
            double w = this.Floor.CENGAO * 1000;
            {
                UY = this.Floor.SBGAO * 1000;
                PLine2 = new ParLine(UY, w, w);
                drawing.AddEntity(PLine2, false);
                UY += w;
                PLine1 = new ParLine(UY, w, 0);
                drawing.AddEntity(PLine1, false);
            }

            if (B_Z_BarS.Count > 0)
            {
                foreach (Z_BarB R in B_Z_BarS)
                    R.Move(x, y, 0);

                // With bars below present, the bottom level and the lower floor's own bottom level
                // PLine3 are set up before placing lower bars.
                PLine2.B = 0;
                Floor H = this.Floor.Engineering.FindFloor_B(this.Floor);
                double w0 = H.CENGAO * 1000;
                UY = H.SBGAO * 1000;
                PLine3 = new ParLine(UY, w0, w0);
                drawing.AddEntity(PLine3, false);

                // New lower-bar columns continue from the next free X after the current-floor
                // bars.
                double cx = JX;
                for (int i = 0; i < this.B_Z_BarS.Count; i++)
                {
                    bool f = false;
                    // A lower bar with TWG 0 is matched to the first current bar whose BPoint &
                    // its Point is under 14401; it shares that bar's X only if that bar has BWG 0
                    // and SY >= CY. The break means a failed first match is not retried on other
                    // bars.
                    if (this.B_Z_BarS[i].TWG == 0)
                    {
                        for (int ii = 0; ii < this.Z_BarS.Count; ii++)
                        {
                            if ((this.Z_BarS[ii].BPoint & this.B_Z_BarS[i].Point) < 14401)
                            {
                                if (this.Z_BarS[ii].BWG == 0 && this.Z_BarS[ii].SY >= this.Z_BarS[ii].CY)
                                {
                                    V_BarB V = new V_BarB(this.Z_BarS[ii].Vjin.X, this.B_Z_BarS[i]);
                                    drawing.AddEntity(V, false);
                                    f = true;
                                }
                                break;
                            }
                        }
                    }
                    if (f) continue;

                    V_BarB Vb = new V_BarB(cx, this.B_Z_BarS[i]);
                    drawing.AddEntity(Vb, false);
                    cx += 500;
                }
            }
            if (T_Z_BarS.Count > 0)
            {
                Floor H = this.Floor.Engineering.FindFloor_T(this.Floor);
                double w0 = H.CENGAO * 1000;
                UY = H.SBGAO * 1000;
                // Lift is the mean of both floor heights in mm; for 3000 and 3600 that gives 3300.
                VY = (w0 + this.Floor.CENGAO * 1000) / 2;

                // A tall outline would overlap its raised copy, so the lift becomes outline height
                // plus 500.
                if (DBox.Height >= this.Floor.CENGAO * 1000)
                {
                    VY = DBox.Height + 500;
                }

                PLine4 = new ParLine(UY + w0, w0, 0);
                drawing.AddEntity(PLine4, false);

                foreach (Z_BarT R in T_Z_BarS)
                {
                    // Upper bars take the outline shift plus the lift and get a back-reference to
                    // this form.
                    R.Move(x, y + VY, 0);
                    R.EVForm = this;
                    drawing.AddEntity(R, false);
                }
                ColumnBounV p = new ColumnBounV(P, VY);
                drawing.AddEntity(p, false);


                for (int i = 0; i < this.T_Z_BarS.Count; i++)
                {
                    // Created at X 0; LiJinWei_T right after assigns the real columns.
                    V_BarT vbt = new V_BarT(0, this.T_Z_BarS[i], this.FloorT);
                    drawing.AddEntity(vbt, false);
                }

                LiJinWei_T();
            }
            // Hooked only after all entities exist, since StaDraw reads PLine1 and PLine2
            // unconditionally.
            drawing.StartDraw = StaDraw;
            drawing.EndDraw = EndDraw;

            // Stirrup data entries are laid out from X -1000 in 500 steps: -1000, -500, 0 and so
            // on.
            x = -1000;
            for (int i = 0; i < this.DayangT.GuJinDataS.Count; i++)
            {
                this.DayangT.GuJinDataS[i].X = x;
                x += 500;
                drawing.AddEntity(this.DayangT.GuJinDataS[i], false);
            }
            // Image index 1 matches the false state of the Visible_T, Visible_C and Visible_B
            // flags, as used by their click handlers.
            toolStripButton2.Image = imageList1.Images[1];
            toolStripButton7.Image = imageList1.Images[1];
            toolStripButton8.Image = imageList1.Images[1];
            // Run after every bar exists, so the level lines reach past the rightmost column.
            SetLineX();
            // Same value toolStripButton14_Click sets when checked.
            if (toolStripButton14.Checked) drawing.ScissorVal = 0.4;

            JinTS = drawing.OfType<V_BarT>();
            JinS = drawing.OfType<V_Bar>();
            JinBS = drawing.OfType<V_BarB>();
            {
                // ZiShen always starts true on load, and its button image is set to match.
                ZiShen = true;
                toolStripButton1.Image = imageList1.Images[1];
            }
            drawing.ShowAll();
        }
        /// <summary>
        /// Re-lays lower-floor bars after values change, with the same matching rule as
        /// EVForm_Load, but moves the existing Vjin and calls Created instead of adding entities.
        /// New columns start 500 past the largest current-bar X.
        /// </summary>
        public void LiJinWei_B()
        {
            if (B_Z_BarS.Count == 0) return;
            double cx = Z_BarS.Max(Z => Z.Vjin.X) + 500;
            for (int i = 0; i < this.B_Z_BarS.Count; i++)
            {
                bool f = false;
                if (this.B_Z_BarS[i].TWG == 0)
                {
                    for (int ii = 0; ii < this.Z_BarS.Count; ii++)
                    {
                        if ((this.Z_BarS[ii].BPoint & this.B_Z_BarS[i].Point) < 14401)
                        {
                            if (this.Z_BarS[ii].BWG == 0 && this.Z_BarS[ii].SY >= this.Z_BarS[ii].CY)
                            {
                                this.B_Z_BarS[i].Vjin.X = this.Z_BarS[ii].Vjin.X;
                                this.B_Z_BarS[i].Vjin.Created();
                                f = true;
                            }
                            break;
                        }
                    }
                }
                if (f) continue;
                this.B_Z_BarS[i].Vjin.X = cx;
                this.B_Z_BarS[i].Vjin.Created();
                cx += 500;
            }
            SetLineX();
        }
        /// <summary>
        /// Re-lays upper-floor bars. Here the upper bar itself must have BWG 0 and SY &gt;= CY; it
        /// is compared with each current bar's Point lifted by VY and shares that bar's X only if
        /// the current bar has TWG 0. Unmatched bars get new columns 500 apart.
        /// </summary>
        public void LiJinWei_T()
        {
            if (T_Z_BarS.Count == 0) return;
            double cx = Z_BarS.Max(Z => Z.Vjin.X) + 500;
            for (int i = 0; i < this.T_Z_BarS.Count; i++)
            {
                bool f = false;
                if (this.T_Z_BarS[i].BWG == 0 && this.T_Z_BarS[i].SY >= this.T_Z_BarS[i].CY)
                {
                    for (int ii = 0; ii < this.Z_BarS.Count; ii++)
                    {
                        Point2D P2 = new Point2D(this.Z_BarS[ii].Point.X, this.Z_BarS[ii].Point.Y + this.VY, 0);
                        if ((P2 & this.T_Z_BarS[i].BPoint) < 14401)
                        {
                            if (this.Z_BarS[ii].TWG == 0)
                            {
                                this.T_Z_BarS[i].Vjin.X = this.Z_BarS[ii].Vjin.X;
                                this.T_Z_BarS[i].Vjin.Created();
                                f = true;
                            }
                            break;
                        }

                    }
                }
                if (f) continue;
                this.T_Z_BarS[i].Vjin.X = cx;
                this.T_Z_BarS[i].Vjin.Created();
                cx += 500;
            }
            // Columns may have moved, so the level lines are extended again.
            SetLineX();
        }
        /// <summary>
        /// Sets RX of every existing level line to 500 past the largest X among V_Bar, V_BarB and
        /// V_BarT entities; other entities count as 0, so RX is at least 500. Columns 300, 800 and
        /// 1300 give RX = 1800.
        /// </summary>
        public void SetLineX()
        {
            Func<Entity, double> a = new Func<Entity, double>(e => { if (e is V_Bar) return (e as V_Bar).X; else if (e is V_BarB) return (e as V_BarB).X; else if (e is V_BarT) return (e as V_BarT).X; else return 0; });
            double cx = drawing.Blocks.Max(a) + 500;
            if (PLine1 != null) PLine1.RX = cx;
            if (PLine2 != null) PLine2.RX = cx;
            if (PLine3 != null) PLine3.RX = cx;
            if (PLine4 != null) PLine4.RX = cx;
        }
        /// <summary>
        /// Runs at the start of each paint: level lines from X -1400 to their RX, then each lower
        /// bar's DrawShow.
        /// </summary>
        private void StaDraw(Drawing f, double zoom)
        {
            ZAN.DrawLine(Color3ub.White, -1400, PLine1.Y, PLine1.RX, PLine1.Y);
            ZAN.DrawLine(Color3ub.White, -1400, PLine2.Y, PLine2.RX, PLine2.Y);
            if (PLine3 != null) ZAN.DrawLine(Color3ub.White, -1400, PLine3.Y, PLine3.RX, PLine3.Y);

            if (PLine4 != null) ZAN.DrawLine(Color3ub.White, -1400, PLine4.Y, PLine4.RX, PLine4.Y);

            if (B_Z_BarS.Count > 0)
            {
                foreach (Z_BarB R in B_Z_BarS) R.DrawShow();
            }
            // When upper bars exist, a gold circle of radius 60 marks each current bar's position
            // lifted by VY, the place where LiJinWei_T looks for matches.
            if (T_Z_BarS.Count > 0)
            {
                foreach (Z_BarV R in this.Z_BarS)
                {
                    ZAN.DrawArc(Color3ub.Gold, new Point2D(R.Point.X, R.Point.Y + VY, 0), 60);
                }
            }
        }



        /// <summary>
        /// The three toggles only flip a flag and its button image; the flags are read when
        /// toolStripButton6_Click copies values.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            TonName = !TonName;
            toolStripButton4.Image = imageList1.Images[TonName ? 1 : 0];
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            TonZiji = !TonZiji;
            toolStripButton5.Image = imageList1.Images[TonZiji ? 1 : 0];
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ZiShen = !ZiShen;
            toolStripButton1.Image = imageList1.Images[ZiShen ? 1 : 0];
        }

        /// <summary>
        /// Copies SY, CY, EY, BWG, TWG and Joint from the selected V_Bar's Z_Bar to other bars with
        /// the same isC, and with the same JBZJ when TonZiji is on. It does nothing unless a V_Bar
        /// is selected.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            if (!(this.drawing.SeleEntity is V_Bar)) return;

            Z_Bar z = (this.drawing.SeleEntity as V_Bar).Varc.Z_Bar;
            int i;

            if (ZiShen)
            {
                for (i = 0; i < this.DayangT.Arcs.Count; i++)
                {
                    if (this.DayangT.Arcs[i].Equals(z)) continue;
                    if (this.DayangT.Arcs[i].isC != z.isC) continue;
                    if (TonZiji && this.DayangT.Arcs[i].JBZJ != z.JBZJ) continue;

                    this.DayangT.Arcs[i].SY = z.SY;
                    this.DayangT.Arcs[i].CY = z.CY;
                    this.DayangT.Arcs[i].EY = z.EY;
                    this.DayangT.Arcs[i].BWG = z.BWG;
                    this.DayangT.Arcs[i].TWG = z.TWG;
                    this.DayangT.Arcs[i].Joint = z.Joint;
                }
            }
            else
            {
                // Floor-wide copy: every DayangT on the floor except red ones, and only those with
                // the same Name when TonName is on.
                List<DayangT> a = this.Floor.Blocks.OfType<DayangT>().ToList();
                for (int ii = 0; ii < a.Count; ii++)
                {
                    if ((a[ii].Color == Color3ub.Red)) continue;
                    if (TonName && a[ii].Name != this.DayangT.Name) continue;
                    for (i = 0; i < a[ii].Arcs.Count; i++)
                    {
                        if (a[ii].Arcs[i].Equals(z)) continue;
                        if (a[ii].Arcs[i].isC != z.isC) continue;
                        if (TonZiji && a[ii].Arcs[i].JBZJ != z.JBZJ) continue;

                        a[ii].Arcs[i].SY = z.SY;
                        a[ii].Arcs[i].CY = z.CY;
                        a[ii].Arcs[i].EY = z.EY;
                        a[ii].Arcs[i].BWG = z.BWG;
                        a[ii].Arcs[i].TWG = z.TWG;
                        a[ii].Arcs[i].Joint = z.Joint;
                    }
                }
            }

            // V_Bars are recreated first so the new values are in place before LiJinWei_B and
            // LiJinWei_T re-align columns from them.
            for (i = 0; i < this.drawing.Count; i++)
            {
                if (this.drawing[i] is V_Bar) this.drawing[i].Created();
            }
            LiJinWei_B();
            LiJinWei_T();
            this.drawing.DPaint();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this.drawing.Tool = new 设置弯钩(this);
        }

        /// <summary>
        /// Runs at the end of each paint. For each current bar, it looks for the upper and lower
        /// bar in the same column by exact X equality, which holds because alignment copies X
        /// values. It draws a red marker where their ends meet within 11.
        /// </summary>
        private void EndDraw(Drawing f, double zoom)
        {

            if (JinS.Count > 0)
            {
                for (int i = 0; i < this.JinS.Count; i++)
                {
                    if (JinTS.Count > 0 && JinS[i].TWG == 0)
                    {
                        V_BarT tt = JinTS.FirstOrDefault(u => u.X == this.JinS[i].X);
                        if (tt != null)
                        {
                            if (tt.BWG == 0 && tt.SY >= tt.CY)
                            {
                                // Upper joint: the upper bar's CY must be within 11 of this bar's
                                // EY. The joint type comes from FloorT by the upper bar's JBZJ: 套筒
                                // gives a 100-long vertical tick, and any other type gives a disc
                                // of radius 50.
                                if (Math.Abs(tt.CY - this.JinS[i].EY) < 11)
                                {
                                    JointType J = this.FloorT.GetJointType(tt.JBZJ);
                                    if (J == JointType.套筒)
                                    {
                                        ZAN.DrawLineS(Color3ub.Red, new double[] { this.JinS[i].X, this.JinS[i].EY - 50, this.JinS[i].X, this.JinS[i].EY + 50 });
                                    }
                                    else ZAN.DrawCake(Color3ub.Red, new Point2D(this.JinS[i].X, this.JinS[i].EY, 0), 50);
                                }
                            }
                        }
                    }

                    if (JinBS.Count > 0 && JinS[i].SY >= JinS[i].CY && JinS[i].BWG == 0)
                    {
                        V_BarB ee = JinBS.FirstOrDefault(u => u.X == this.JinS[i].X);
                        if (ee != null)
                        {
                            if (ee.TWG == 0)
                            {
                                // Lower joint: the lower bar's EY must be within 11 of this bar's
                                // CY, and the joint type comes from this floor by this bar's JBZJ.
                                if (Math.Abs(ee.EY - this.JinS[i].CY) < 11)
                                {
                                    JointType J = this.Floor.GetJointType(this.JinS[i].JBZJ);
                                    if (J == JointType.套筒)
                                    {
                                        ZAN.DrawLineS(Color3ub.Red, new double[] { this.JinS[i].X, this.JinS[i].CY - 50, this.JinS[i].X, this.JinS[i].CY + 50 });
                                    }
                                    else ZAN.DrawCake(Color3ub.Red, new Point2D(this.JinS[i].X, this.JinS[i].CY, 0), 50);

                                }
                            }
                        }
                    }
                }
            }

            #region 尺寸
            // For a selected current bar, draws dimensions from the top level to EY and from the
            // bottom level to CY, and to SY when SY sits below both CY and the bottom level. If
            // the same-column lower bar ends above CY, their overlap is dimensioned 250 to the
            // right without ticks.
            if (drawing.SeleEntity is V_Bar)
            {
                V_Bar Zj = (V_Bar)drawing.SeleEntity;
               
                DrawChi(Zj.X - 100, PLine1.Y, Zj.EY, true);
                DrawChi(Zj.X - 100, PLine2.Y, Zj.CY, true);
                if (Zj.SY < Zj.CY && Zj.SY < PLine2.Y) DrawChi(Zj.X - 100, PLine2.Y, Zj.SY, true);
                if (Zj.SY >= Zj.CY)
                {
                    if (JinBS.Count > 0)
                    {
                        V_BarB SS = JinBS.FirstOrDefault(u => u.X == Zj.X);
                        if (SS != null)
                        {
                            if (SS.EY > Zj.CY)
                            {
                                DrawChi(SS.X + 250, SS.EY, Zj.CY, false);
                            }
                        }
                    }
                }
            }
            else if (drawing.SeleEntity is V_BarB)
            {
                // Same scheme for a lower bar, measured against PLine2 and PLine3; the overlap is
                // measured from the current bar's CY up to this bar's EY.
                V_BarB ZJb = (V_BarB)drawing.SeleEntity;
         

                DrawChi(ZJb.X - 100, PLine2.Y, ZJb.EY, true);
                DrawChi(ZJb.X - 100, PLine3.Y, ZJb.CY, true);
                if (ZJb.SY < ZJb.CY && ZJb.SY < PLine2.Y) DrawChi(ZJb.X - 100, PLine3.Y, ZJb.SY, true);
           
                if (JinS.Count > 0)
                {
                    V_Bar SS = JinS.FirstOrDefault(u => u.X == ZJb.X);
                    if (SS != null)
                    {
                        if (SS.SY >= SS.CY && SS.CY < ZJb.EY)
                        {
                            DrawChi(ZJb.X + 250, SS.CY, ZJb.EY, false);
                        }
                    }
                }
            }
            else if (drawing.SeleEntity is V_BarT)
            {
                // Upper bar measured against PLine4 and PLine1; the overlap runs from its SY up to
                // the current bar's EY when that is higher.
                V_BarT ZJb = (V_BarT)drawing.SeleEntity;
                DrawChi(ZJb.X - 100, PLine4.Y, ZJb.EY, true);
                DrawChi(ZJb.X - 100, PLine1.Y, ZJb.CY, true);
                if (ZJb.SY < PLine1.Y) DrawChi(ZJb.X - 100, PLine1.Y, ZJb.SY, true);
                if (ZJb.SY >= ZJb.CY)
                {
                    if (JinS.Count > 0)
                    {
                        V_Bar SS = JinS.FirstOrDefault(u => u.X == ZJb.X);
                        if (SS != null)
                        {
                            if (SS.EY > ZJb.SY)
                            {
                                DrawChi(ZJb.X + 250, SS.EY, ZJb.SY, false);
                            }
                        }
                    }
                }

            }
            #endregion
        }

        /// <summary>
        /// Draws a vertical dimension at x between y1 and y2. The label is the rounded absolute
        /// length, placed at mid-height and rotated a quarter turn. Spans under 40 are skipped, so
        /// y1 3000 and y2 3650.4 give the label 650, while a gap of 39 draws nothing. DL adds end
        /// ticks and the line.
        /// </summary>
        private void DrawChi(double x, double y1, double y2, bool DL = true)
        {
            int a = (int)(Math.Abs(Math.Round(y2 - y1)));
            if (a < 40) return;

            if (DL)
            {
                ZAN.DrawLine(Color3ub.Orchid, x - 20, y1, x + 20, y1);
                ZAN.DrawLine(Color3ub.Orchid, x - 20, y2, x + 20, y2);
                ZAN.DrawLine(Color3ub.Orchid, x, y1, x, y2);
            }

            ZAN.DrawString(Color3ub.Orchid, a.ToString(), new Point2D(x - 20, (y1 + y2) / 2 , 0), 150, Math.PI / 2, 1, 0.7);

        }

        /// <summary>
        /// All three flags start false. Each click flips one, applies it to every Vjin of that
        /// floor's bars, and shows image 0 when true.
        /// </summary>
        bool Visible_T = false;
        bool Visible_C = false;
        bool Visible_B = false;
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            Visible_T = !Visible_T;
            toolStripButton2.Image = imageList1.Images[Visible_T ? 0 : 1];
            foreach (Z_BarT r in this.T_Z_BarS)
            {
                r.Vjin.Visible = Visible_T;
            }
            // The selection is cleared before recomputing grips and repainting.
            this.drawing.SeleEntity = null;

            this.drawing.UpdatePinch();
            this.drawing.DPaint();
        }


        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            Visible_C = !Visible_C;
            toolStripButton7.Image = imageList1.Images[Visible_C ? 0 : 1];
            foreach (Z_BarV r in this.Z_BarS)
            {
                r.Vjin.Visible = Visible_C;
            }
            this.drawing.SeleEntity = null;
            this.drawing.UpdatePinch();
            this.drawing.DPaint();
        }

        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            Visible_B = !Visible_B;
            toolStripButton8.Image = imageList1.Images[Visible_B ? 0 : 1];
            foreach (Z_BarB r in this.B_Z_BarS)
            {
                r.Vjin.Visible = Visible_B;
            }
            this.drawing.SeleEntity = null;
            this.drawing.UpdatePinch();
            this.drawing.DPaint();
        }
        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            this.drawing.Tool = new V_Tool2(this);
        }

        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            this.drawing.Tool = new 设置封头(this);
        }

        private void toolStripButton11_Click(object sender, EventArgs e)
        {
            // Unlike the other tools, 延伸钢筋 is constructed without a reference to this form.
            this.drawing.Tool = new 延伸钢筋();
        }

        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            this.drawing.Tool = new 设置插筋(this);
        }

        /// <summary>
        /// Saves the box text and window size, then clears the drawing.
        /// </summary>
        private void EVForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.EVForm_V1 = WANGOUTEXT;
            Properties.Settings.Default.EVForm_V3 = this.Width;
            Properties.Settings.Default.EVForm_V4 = this.Height;
            Properties.Settings.Default.Save();

            this.drawing.Clear();
        }

        /// <summary>
        /// Flips and saves EVForm_V2 and sets ScissorVal to 0.4 when checked, else 0; EVForm_Load
        /// applies the same mapping on start.
        /// </summary>
        private void toolStripButton14_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.EVForm_V2 = !Properties.Settings.Default.EVForm_V2;
            toolStripButton14.Checked = Properties.Settings.Default.EVForm_V2;

            toolStripButton14.Image = imageList1.Images[toolStripButton14.Checked ? 1 : 0];

            Properties.Settings.Default.Save();

            this.drawing.ScissorVal = toolStripButton14.Checked ? 0.4 : 0;
        }

        /// <summary>
        /// Every opening detaches the menu from the drawing, so it shows only after a call to
        /// SetMenuStrip(true), and each showing needs a new call.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetMenuStrip(false);
        }
        public void SetMenuStrip(bool f)
        {
            if (f) drawing.ContextMenuStrip = contextMenuStrip1;
            else drawing.ContextMenuStrip = null;
        }

        /// <summary>
        /// Works only for a selected V_Bar or GuJinData; when the PPForm dialog returns OK, its
        /// Data is appended to the floor's PipeiS.
        /// </summary>
        private void 设为参照ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (drawing.SeleEntity is V_Bar || drawing.SeleEntity is GuJinData)
            {
                PPForm f = new PPForm(drawing.SeleEntity);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    this.Floor.PipeiS.Add(f.Data);
                }
            }

        }
    }
}
