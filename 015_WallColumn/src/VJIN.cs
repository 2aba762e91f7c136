/*
 * Elevation view of one vertical bar whose levels, hooks, grades and joint live in the shared Varc
 * object, drawn at horizontal position X. DrawShowJin picks one of three layouts (lower and upper
 * segment, lower only, upper only) and records the drawn lines and label boxes; Select and
 * GetTextBox hit-test only these records, so they depend on the last draw. Pinch handlers and the
 * label text boxes change SY, CY and EY, clamp them, and call Created to redraw. V_Bar, V_BarB and
 * V_BarT differ only in the Varc type, colour and line width, and each links itself back into its
 * Varc.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Cherry; using Bamboo;
using Seltetix;
using WallColumn;

namespace WallColumn
{
    public partial class VJIN : Entity
    {
        public VARC Varc;
        public double X;
        struct BoxData
        {
            public uint I;
            public Box2D B;
            public double H;
            public string TEXT;
            public BoxData(uint i, string txt, Point2D p, double w, double h, bool sp)
            {
                // w is halved, so the box is centred on p; for sp true it runs from p.Y up by h,
                // e.g. p = (1000, 0), w = 300, h = 150 gives (850, 0)–(1150, 150); otherwise it
                // covers the rotated text left of p.X.
                I = i; TEXT = txt; H = h; w /= 2;
                if (sp) B = new Box2D(p.X - w, p.Y, p.X + w, p.Y + h);
                else B = new Box2D(p.X - h, p.Y - w, p.X, p.Y + w);
            }
        };

        List<BoxData> TextBoxS = new List<BoxData>();
        List<Line2D> LineS = new List<Line2D>();

        /// <summary>
        /// Fixed margins around the bar's span from SY to EY; the hooks reach 200 either side of X.
        /// </summary>
        public override Box2D DBox()
        {
            return new Box2D(X - 365, SY - 200,
                X + 280, EY + 200);
        }

        /// <summary>
        /// Unlike the level and joint properties below, the grade setters redraw at once.
        /// </summary>
        public JBZJ JBZJ
        {
            get => Varc.JBZJ;
            set { Varc.JBZJ = value; if (Document != null) Created(); }
        }
        public JBZJ JBZJF
        {
            get => Varc.JBZJF;
            set { Varc.JBZJF = value; if (Document != null) Created(); }
        }

        public Joint Joint
        {
            get => Varc.Joint;
            set => Varc.Joint = value;
        }
        public double SY
        {
            get => Varc.SY;
            set => Varc.SY = value;
        }
        public double EY
        {
            get => Varc.EY;
            set => Varc.EY = value;
        }
        public double CY
        {
            get => Varc.CY;
            set => Varc.CY = value;
        }
        public int BWG
        {
            get => Varc.BWG;
            set => Varc.BWG = value;
        }
        public int TWG
        {
            get => Varc.TWG;
            set => Varc.TWG = value;
        }
        public Point2D Point => Varc.Z_Bar.Point;

        /// <summary>
        /// Clears and refills LineS and TextBoxS on every draw; when no layout case matches,
        /// nothing is drawn and both stay empty, so the bar cannot be picked.
        /// </summary>
        public void DrawShowJin(Color3ub cr, double lw)
        {
            double fX;
            Action<double> to, tp;
            Action<string, double, double, double, uint> tm;

            TextBoxS.Clear();
            LineS.Clear();

            // fX is the x of the upper segment; it moves 80 right for lap and weld joints so the
            // two segments draw side by side.
            fX = X;
            to = y =>
            {
                if (BWG != 0)
                {
                    // The sign of BWG picks the side of the hook and its absolute value is the
                    // label, so −150 draws a 200-long hook to the left labelled 150.
                    int dx = BWG > 0 ? 200 : -200;
                    ZAN.DrawLineS(cr, new double[] { X + dx, y, X, y, X, y + 10 }, lw);
                    LineS.Add(new Line2D(X + dx, y, X, y));

                    Point2D p = new Point2D(X + dx / 2, y - 190);
                    double w = ZAN.DrawString(Color3ub.Green, Math.Abs(BWG).ToString(), p, 150, 0, 1, 0.7);
                    TextBoxS.Add(new BoxData(1, Math.Abs(BWG).ToString(), p, w, 150, true));
                }
            };
            tp = y =>
            {
                if (TWG != 0)
                {
                    int dx = TWG > 0 ? 200 : -200;
                    ZAN.DrawLineS(cr, new double[] { fX + dx, y, fX, y, fX, y - 10 }, lw);
                    LineS.Add(new Line2D(fX + dx, y, fX, y));

                    Point2D p = new Point2D(fX + dx / 2, y + 40);
                    double w = ZAN.DrawString(Color3ub.Green, Math.Abs(TWG).ToString(), p, 150, 0, 1, 0.7);
                    TextBoxS.Add(new BoxData(2, Math.Abs(TWG).ToString(), p, w, 150, true));
                }
            };
            // Length label: the text is the rounded span plus suffix v, e.g. y1 = 0, y2 = 2950.4,
            // v = "" gives "2950"; the edit text appends "_" and JBZJF only when v is not empty.
            tm = (v, x, y1, y2, id) =>
            {
                int V = (int)Math.Round(y2 - y1, 0);
                string txt = V.ToString() + v;
                Point2D p = new Point2D(x - 50, (y1 + y2) / 2, 0);
                double w = ZAN.DrawString(Color3ub.Green, txt, p, 200, Math.PI / 2, 1, 0.7);
                TextBoxS.Add(new BoxData(id, V.ToString() +
                    (v == "" ? "" : "_" + JBZJF.ToString()),
                    p, w, 200, false));
            };

            // Both segments: the lower runs SY–CY and the upper starts Joint.Length below CY, so
            // SY = 0, CY = 3000, length 500, EY = 6000 gives an overlap from 2500 to 3000.
            if (SY < CY - Joint.Length && EY > CY)
            {
                to(SY);
                ZAN.DrawLineS(cr, new double[] { X, SY, X, CY }, lw);
                LineS.Add(new Line2D(X, SY, X, CY));

                if (Joint.Type == JointType.搭接 || Joint.Type == JointType.单焊 || Joint.Type == JointType.双焊)
                    fX += 80;
                ZAN.DrawLineS(cr, new double[] { fX, CY - Joint.Length, fX, EY }, lw);
                LineS.Add(new Line2D(fX, CY - Joint.Length, fX, EY));
                if (Joint.Length > 10) ZAN.DrawString(Color3ub.Green, Joint.Length.ToString(),
                                    new Point2D(fX + 10, CY - Joint.Length / 2), 100, Math.PI / 2, 1, 0.7);
                ZAN.DrawString(Color3ub.Lime, "插入过渡",
                                    new Point2D(X + 150, (SY + CY) / 2, 0), 120, Math.PI / 2, 1);

                tp(EY);
                //绘制连接符号
                if (Joint.Type == JointType.套筒)
                    ZAN.DrawLineS(Color3ub.Red, new double[] { X, CY - 50, X, CY + 50 }, 80);
                else if (Joint.Type == JointType.对焊)
                    ZAN.DrawCake(Color3ub.Red, new Point2D(X, CY), 80);

                // A zero joint length still gets a 100-wide hit box, so the joint label can be
                // clicked to enter a value.
                double Wd = Joint.Length == 0 ? 100 : Joint.Length;
                TextBoxS.Add(new BoxData(5, Joint.Length.ToString(),
                                    new Point2D(fX + 50, CY - Joint.Length / 2), Wd, 110, false));
                // Id 3 measures the lower segment from SY to CY and id 4 the upper from its start
                // CY − Joint.Length to EY.
                tm("", X, SY, CY, 3);
                tm("S" + JBZJF.RepString, fX, CY - Joint.Length, EY, 4);
            }
            else if (SY < CY - Joint.Length)
            {
                to(SY);
                ZAN.DrawLineS(cr, new double[] { X, SY, X, CY }, lw);
                LineS.Add(new Line2D(X, SY, X, CY));
                ZAN.DrawString(Color3ub.Lime, "下插地层",
                                    new Point2D(X + 150, (SY + CY) / 2, 0), 120, Math.PI / 2, 1);

                tm("", X, SY, CY, 3);
                tp(CY);
            }
            else if (EY > CY)
            {
                to(CY);
                ZAN.DrawLineS(cr, new double[] { X, CY, X, EY }, lw);
                LineS.Add(new Line2D(X, CY, X, EY));
                tm("S" + JBZJF.RepString, X, CY, EY, 4);

                tp(EY);
            }
        }

        public override bool Select(Box2D e)
        {
            // Returns false whenever Visible is true; otherwise the box is tested against the
            // geometry recorded by the last DrawShowJin.
            if (Visible == true) return false;
            if (LineS.Count > 0)
            {
                foreach (Line2D line in LineS) if (e.Intersection(line)) return true;
            }
            if (TextBoxS.Count > 0)
            {
                foreach (BoxData tx in TextBoxS) if (e.Intersection(tx.B)) return true;
            }
            return false;
        }
        /// <summary>
        /// Offers pinches for the same three layouts as DrawShowJin; the "延深" pinch of a
        /// one-segment bar calls MovePinchSY2, which can add the missing segment.
        /// </summary>
        public override void GetPinch(List<Pinch> Pinchs)
        {
            if (Visible == true) return;
            double fX;

            if (SY < CY - Joint.Length && EY > CY)
            {
                // The shift here depends on a positive joint length, not on the joint type, and
                // the "中节点" pinch appears only when the shift happens.
                fX = X; if (Joint.Length > 0) fX += 80;
                Pinchs.Add(new Pinch(fX, EY, "尾端", MovePinchEY, null));
                Pinchs.Add(new Pinch(X, CY, "中点", MovePinchCY, null));
                Pinchs.Add(new Pinch(X, SY, "首端", MovePinchSY, null));
                if (fX > X) Pinchs.Add(new Pinch(fX, CY - Joint.Length, "中节点", MovePinchCY2, null));
            }
            else if (SY < CY - Joint.Length)
            {
                Pinchs.Add(new Pinch(X, CY, "中点", MovePinchCY, null));
                Pinchs.Add(new Pinch(X, SY, "首端", MovePinchSY, null));
                Pinchs.Add(new Pinch(X, CY + 200, "延深", MovePinchSY2, null));
            }
            else if (EY > CY)
            {
                Pinchs.Add(new Pinch(X, EY, "尾端", MovePinchEY, null));
                Pinchs.Add(new Pinch(X, CY, "中点", MovePinchCY, null));
                Pinchs.Add(new Pinch(X, CY - 200, "延深", MovePinchSY2, null));
            }
        }
        private void MovePinchEY(Pinch p)
        {
            EY = p.Y;
            // Keeps EY at least 150 above CY: with CY = 3000, dragging to 3050 sets EY to 3150 and
            // ends the drag.
            if (EY <= CY + 100) { EY = CY + 150; p.Operation = null; Document.UpdatePinch(); }
            Created();
        }

        /// <summary>
        /// Ends that sit on the collapsed side of CY follow it, so a missing segment stays empty
        /// when CY moves.
        /// </summary>
        void SetCY(double y)
        {
            if (SY >= CY) SY = y;
            if (EY <= CY) EY = y;
            CY = y;
        }
        private void MovePinchCY(Pinch p)
        {
            double y = p.Y;
            // Snaps to the end when within 100: with SY = 0, CY = 3000, EY = 6000, dragging to
            // 5950 sets CY to 6000, SetCY leaves EY equal to CY, and the upper segment is gone.
            if (EY > CY && y >= EY - 100)
            {
                // With no lower segment CY stops 150 below EY instead, so the bar keeps a length.
                y = EY; if (SY >= CY) y = EY - 150; p.Operation = null;
            }
            else if (SY < CY && y - Joint.Length <= SY + 100)
            {
                y = SY; if (EY <= CY) y = SY + 150; p.Operation = null;
            }
            SetCY(y);
            Document.UpdatePinch();
            Created();
        }
        private void MovePinchCY2(Pinch p)
        {
            // This pinch sits at the upper segment's start, so the joint length is added back to
            // get the new CY.
            double y = p.Y + Joint.Length;
            if (EY > CY && y >= EY - 100)
            {
                y = EY; if (SY >= CY) y = EY - 150; p.Operation = null;
            }
            else if (SY < CY && y - Joint.Length <= SY + 100)
            {
                y = SY; if (EY <= CY) y = SY + 150; p.Operation = null;
            }
            SetCY(y);
            Document.UpdatePinch();
            Created();
        }
        private void MovePinchSY(Pinch p)
        {
            SY = p.Y;
            // Dragging the bottom end up to the upper segment's start removes the lower segment:
            // with CY = 3000 and length 500, CY and SY both become 2500.
            if (SY >= CY - Joint.Length)
            {
                // With no upper segment SY is instead kept 150 below CY − Joint.Length.
                if (EY <= CY) SY = CY - Joint.Length - 150;
                else { CY = CY - Joint.Length; SY = CY; }
                p.Operation = null;
                Document.UpdatePinch();
            }
            Created();
        }
        private void MovePinchSY2(Pinch p)
        {
            double s, e;
            // s and e are the ends of the segment that exists: the upper (CY to EY) or, when EY <=
            // CY, the lower (SY to CY).
            s = CY; e = EY;
            if (EY <= CY) { s = SY; e = CY; }
            // A joint with zero length takes the floor's joint for the grade JBZJ, so the new
            // overlap has a size.
            if (!Joint.isC && Joint.Length == 0)
                Joint = Varc.Z_Bar.DayangT.Floor.GetJoint(JBZJ);
            // Splits the bar when the drag leaves 150 clear at both ends: with SY = 0, CY = EY =
            // 3000 and length 500, dragging to 1500 sets EY = 3000 and CY = 1500, giving a lower
            // segment 0–1500 and an upper one from 1000 to 3000.
            if (p.Y < e - 150 && p.Y - Joint.Length > s + 150)
            {
                if (EY <= CY)
                    EY = CY;
                else
                    SY = CY;
                CY = p.Y;
                // The pinch turns into a CY pinch so the rest of the drag moves the new joint.
                p.N = "中点"; p.Operation = MovePinchCY;
                Document.UpdatePinch();
            }
            Created();
        }

        public override System.Windows.Forms.TextBox GetTextBox()
        {
            if (Visible == true) return null;

            if (TextBoxS.Count > 0)
            {
                foreach (BoxData Data in TextBoxS)
                {
                    BoxData d = Data;
                    Box2D B = d.B;
                    // The first label box under the mouse opens an editor; its size is the text
                    // height in screen units, H divided by MouseZoom.
                    if (B.Intersection(Document.MousePoint))
                    {
                        double h;
                        TextBox t;
                        h = d.H / Document.MouseZoom;
                        t = ThisTextBox((int)(h / 1.5), d.TEXT, (int)h,
                            Document.GetFromPoint(d.B.X1, (d.B.Y1 + d.B.Y2 + d.H) / 2));
                        if (t == null) return null;
                        // The tag carries the label id, so the Leave handler knows which value to
                        // write back.
                        t.Tag = d.I; t.Leave += new EventHandler(textBox_Leave);
                        return t;
                    }
                }
            }
            return null;
        }

        void textBox_Leave(object sender, EventArgs e)
        {
            TextBox s = (TextBox)sender;
            // Upper-casing happens before any parsing, so the patterns and grade codes below see
            // upper-case text.
            string v = s.Text.ToUpper();
            double w;
            JointType joint;
            switch ((uint)s.Tag)
            {
                case 1:
                    // The sign typed picks the hook side, as in DrawShowJin.
                    BWG = (int)ZAN.CDbl(v);
                    break;
                case 2:
                    TWG = (int)ZAN.CDbl(v);
                    break;
                case 3:
                    // The value is the lower length from SY, so cy = SY + w.
                    w = Math.Abs(ZAN.CDbl(v));
                    double cy = SY + w;

                    if (EY <= CY)
                    {
                        // With no upper segment a length of 100 or less becomes 150, and EY
                        // follows CY so no upper segment appears.
                        CY = w <= 100 ? SY + 150 : cy;
                        EY = CY;
                    }
                    else
                    {
                        // Otherwise CY is held between SY + Joint.Length + 100 and EY − 100: with
                        // SY = 0, length 500, EY = 6000, typing 300 gives CY = 600.
                        if (cy <= SY + Joint.Length + 100)
                        { cy = SY + Joint.Length + 100; }
                        if (cy >= EY - 100) cy = EY - 100;
                        CY = cy;
                    }
                    break;
                case 4:
                    JBZJ jf = JBZJ.GetJBZJ(ref v);
                    // A second grade equal to the main one is stored as the default, so no suffix
                    // is shown.
                    if (jf == JBZJ) JBZJF = default(JBZJ);
                    else JBZJF = jf;

                    w = Math.Abs(ZAN.CDbl(v.Trim()));
                    // With no lower segment the length runs from CY, and 100 or less becomes 150.
                    if (SY >= CY)
                    {
                        EY = w <= 100 ? CY + 150 : CY + w;
                    }
                    else
                    {
                        // Otherwise the length counts from the upper segment's start: CY = 3000,
                        // length 500 and w = 4000 give EY = 6500, and a w of 600 or less becomes
                        // 650.
                        if (w <= Joint.Length + 100) w = Joint.Length + 150;
                        EY = CY - Joint.Length + w;
                    }
                    break;
                case 5:
                    if (System.Text.RegularExpressions.Regex.IsMatch(v,
                            @"V\s*形\s*柱\s*(对\s*焊|套\s*管)?\s*\d*"))
                    {
                        var r = System.Text.RegularExpressions.Regex.Match(v,
                            @"V\s*形\s*柱\s*(对\s*焊|套\s*管)?\s*\d*");
                        string st = System.Text.RegularExpressions.Regex.Replace(r.Groups[1].Value, @"\s", "");
                        // st holds the joint keyword from the match, with white space removed.
                        if (st == "套管" || st == "对焊")
                        {
                            // Sleeve and butt-weld joints are stored with zero length.
                            joint = st == "对焊" ? JointType.对焊 : JointType.套筒;
                            Joint = new Joint(joint, 0);
                        }
                        else
                        {
                            int x = 0;
                            if (System.Text.RegularExpressions.Regex.IsMatch(v, @"\d+"))
                            {
                                var m = System.Text.RegularExpressions.Regex.Match(v, @"\d+");
                                x = EString.ToInt(m.Value);
                            }
                            if (st == "平板")
                            {
                                if (x >= 250) Joint = new Joint(JointType.搭接, x);
                            }
                            else
                            {
                                if (x >= 50)
                                {
                                    joint = st == "单焊" ? JointType.单焊 : JointType.双焊;
                                    Joint = new Joint(joint, x);
                                }
                            }
                        }
                    }
                    else
                    {
                      // A plain number only resizes welded joints (at least 50) or lap joints (at
                      // least 250); smaller values and other joint types are left as they are.
                      int x= EString.ToInt(v);
                        if (Joint.Type == JointType.单焊 || Joint.Type == JointType.双焊)
                        {
                            if (x >= 50) Joint = new Joint(Joint.Type, x);
                        }
                        else if (Joint.Type == JointType.搭接)
                        {
                            if (x >= 250) Joint = new Joint(Joint.Type, x);
                        }
                    }
                    break;
            }
            // Every edit ends with Created so the drawing and its hit boxes are rebuilt.
            Created();
        }
    }

    public class V_Bar : VJIN
    {
        /// <summary>
        /// Links the VARC back to this view, so each VARC refers to the bar drawn for it.
        /// </summary>
        public V_Bar(double x, Z_BarV V)
        {
            X = x;
            Varc = V;
            V.Vjin = this;
        }

        public override void DrawShow()
        {
            DrawShowJin(Color3ub.Yellow, 50);
        }
    }
    public class V_BarB : VJIN
    {
        public V_BarB(double x, Z_BarB V)
        {
            X = x;
            Varc = V;
            V.Vjin = this;
        }

        public override void DrawShow()
        {
            DrawShowJin(Color3ub.Cyan, 30);
        }
    }
    public class V_BarT : VJIN
    {
        /// <summary>
        /// Kept as given; drawing does not use it.
        /// </summary>
        public Floor Floor = null;
        public V_BarT(double x, Z_BarT V, Floor f)
        {
            X = x;
            Varc = V;
            V.Vjin = this;
            Floor = f;
        }

        public override void DrawShow()
        {
            DrawShowJin(Color3ub.White, 30);
        }
    }
}
