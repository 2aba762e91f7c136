/*
 * Models one vertical run of bars as a list of joint points, each with a Y, a joint type and a lap
 * length. It turns that list into screen drawing, box hit tests, drag grips, inline text editing
 * and a LISP command string. DrawShow, Select, GetPinch, GetTextBox and LispText all repeat one
 * walk up the list. After each lapped joint the next bar starts Length below that joint and steps
 * 100 sideways, alternating right and left, while 套筒 and 对焊 joints continue in the same column
 * with no overlap. Lookups that test Y[j] <= y <= Y[j+1] rely on the points rising in Y, and
 * nothing here sorts them.
 */
using Cherry; using Bamboo;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace WallColumn
{
    /// <summary>
    /// One joint point: the Y where the lower bar ends, the joint type there, and the lap length by
    /// which the upper bar starts below that Y.
    /// </summary>
    public struct ZuJinLinePoint
    {
        public JointType JType;
        public int Length;
        public double Y;

        /// <summary>
        /// 套筒 and 对焊 joints have no overlap, so their Length is forced to 0 whatever l is; every
        /// other type keeps l, 500 by default. For points built here, isZero and a zero Length
        /// therefore agree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZuJinLinePoint(double y, JointType t = JointType.搭接, int l = 500)
        {
            this.Y = y;
            this.JType = t;
            if(t == JointType.套筒 || t == JointType.对焊)
                this.Length = 0;
            else
                this.Length = l;
        }
        /// <summary>
        /// Writes "type,length,Y" with the type as its integer value, the form that the string
        /// constructor and the line's XML YS attribute read back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() 
        {
            return (int)JType + "," + Length + "," + Y;
        }

        /// <summary>
        /// Input that does not split into exactly three numbers gives the default 搭接 joint with
        /// Length 500 at Y 0. Unlike the other constructor, a parsed Length is kept as written even
        /// for 套筒 or 对焊.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZuJinLinePoint(string v)
        {
            var arr = v.StrToArr<double>();
            if(arr.Length == 3)
            {
                this.JType = (JointType)(int)arr[0];
                this.Length = (int)arr[1];
                this.Y = arr[2];
            }
            else
            {
                this.JType = JointType.搭接;
                this.Length = 500;
                this.Y = 0;
            }
        }

        /// <summary>
        /// Returns a moved copy rather than changing this point, so callers must store the result,
        /// as the indexer writes elsewhere do.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZuJinLinePoint SetY(double y)
        {
            return new ZuJinLinePoint(y, this.JType, this.Length);
        }
        /// <summary>
        /// Treats y as the lap bottom, so Y becomes y + Length: a bottom grip dropped at 2500 on a
        /// 500 lap puts the joint at 3000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZuJinLinePoint SetY2(double y)
        {
            return new ZuJinLinePoint(y + this.Length, this.JType, this.Length);
        }


        /// <summary>
        /// Bottom is the lower end of the lap and CY its midpoint. L2 divides the int Length before
        /// widening to double, so a 501 lap gives L2 250.
        /// </summary>
        public bool isZero => JType == JointType.套筒 || JType == JointType.对焊;
        public double Bottom => Y - Length;
        public double CY => Y - L2;
        public double L2 => Length / 2;

        /// <summary>
        /// Shifts only Y and keeps type and length; MovePinchA uses it to drop a new first point by
        /// its own Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ZuJinLinePoint operator +(ZuJinLinePoint p, double v)
        {
            return new ZuJinLinePoint(p.Y + v, p.JType, p.Length);
        }
    }
    /// <summary>
    /// One bar line at a fixed X. BWG and TWG are signed lengths of horizontal stubs at the bottom
    /// and top: the sign picks the side, 0 draws none, and they start at 200 and -200.
    /// </summary>
    public class ZuJinLine
    {
        private double _X;
        public List<ZuJinLinePoint> YS = new List<ZuJinLinePoint>();
        private Int32 bwg = 200;
        private Int32 twg = -200;
        public bool isC;
        /// <summary>
        /// Run after edits; the XML constructor leaves it null.
        /// </summary>
        public Action Created = null;


        /// <summary>
        /// Fills J from the first point whose Y lies in (SB, EB]. If that is point 1, SY is the
        /// foot, CY point 1 and EY the point above; for any other index, SY and CY are that point
        /// and EY the next one. J takes the found point's joint type and length. It returns false
        /// when the isC kinds differ, there are fewer than two points, or EB is not strictly
        /// between the first and last Y. It returns true without touching J when no point falls in
        /// the window. Example: points 0, 3000, 6000 with SB 1000 and EB 4000 give SY 0, CY 3000,
        /// EY 6000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetZbar(Z_Bar J, double SB, double EB)
        {
            if (J.isC != this.isC)
                return false;
            if (this.Count < 2)
                return false;
            if (this[0].Y >= EB) return false;
            if (YS.Last().Y <= EB) return false;
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Y <= SB || this[i].Y > EB)
                    continue;
                if (i == 1)
                {
                    J.SY = (long)this[0].Y;
                    J.CY = (long)this[1].Y;
                    if (this.Count > 2)
                        J.EY = (long)this[2].Y;
                    else
                        J.EY = (long)this[1].Y;
                    J.Joint = new Joint(this[1].JType, this[1].Length);
                }
                else
                {
                    if (i < this.Count - 1)
                    {
                        J.CY = (long)this[i].Y;
                        J.SY = (long)this[i].Y;
                        J.EY = (long)this[i + 1].Y;
                        J.Joint = new Joint(this[i].JType, this[i].Length);
                    }
                }
                break;
            }
            return true;
        }

        /// <summary>
        /// YS is a flat list of triples (type, length, Y), and the loop index lands on each
        /// triple's third value, so a trailing incomplete triple is skipped. Points go through the
        /// three-argument constructor, so 套筒 and 对焊 lengths read back as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZuJinLine(XmlNode Node)
        {
            this._X = Node.AttrVal<double>("X");
            this.isC = Node.AttrVal<bool>("isC");
            this.bwg = Node.AttrVal<Int32>("BWG");
            this.twg = Node.AttrVal<Int32>("TWG");
            double[] arr = Node.AttrVal<string>("YS").StrToArr<double>();
            for (int i = 2; i < arr.Length; i += 3)
            {
                var t = (JointType)(int)arr[i - 2];
                int l = (int)arr[i - 1];
                double y = arr[i];
                this.YS.Add(new ZuJinLinePoint(y, t, l));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // YS is written as one flat list of type, length, Y, as the XML constructor reads it.
            string fm = "<ZuJinLine X=\"{0}\" isC=\"{1}\" BWG=\"{2}\" TWG=\"{3}\" YS=\"{4}\" />";
            var vs = YS.Select(p => p.ToString()).ToArray();
            var ds = String.Join(",", vs);

            return string.Format(fm, this.X, isC, bwg, twg, ds);
        }
        /// <summary>
        /// Copies the given points into the line's own list; bwg and twg keep their 200 and -200
        /// defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZuJinLine(double x, List<ZuJinLinePoint> ys, Action c)
        {
            this._X = x;
            this.YS.AddRange(ys);
            this.Created = c;
        }

        /// <summary>
        /// Setting a point runs Created. Direct YS edits (RemoveAt, Insert) do not, so those
        /// callers invoke Created themselves.
        /// </summary>
        public ZuJinLinePoint this[Int32 i]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.YS[i]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.YS[i] = value; Created(); }
        }
        public Int32 Count { [MethodImpl(MethodImplOptions.NoInlining)] get { return YS.Count; } }

        /// <summary>
        /// The first and last Y; both throw on an empty list.
        /// </summary>
        public double Bottom { [MethodImpl(MethodImplOptions.NoInlining)] get { return YS[0].Y; } }
        public double Top { [MethodImpl(MethodImplOptions.NoInlining)] get { return YS.Last().Y; } }



        /// <summary>
        /// Display bounds run 365 left and 280 right of X, and 200 below the first and above the
        /// last point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Box2D DBox()
        {
            return new Box2D(this.X - 365, this[0].Y - 200, this.X + 280, this[Count - 1].Y + 200);
        }

        public double X
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._X; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._X = value; }
        }

        /// <summary>
        /// These setters run Created. textBox_Leave writes the fields directly and calls Created
        /// once itself.
        /// </summary>
        public Int32 BWG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bwg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bwg = value; Created(); }
        }
        public Int32 TWG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return twg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { twg = value; Created(); }
        }

        //图形操作

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawShow()
        {
            // A line needs two points to have a segment, so shorter lists draw nothing.
            if (Count < 2)
                return;
            // x and y track the foot of the current bar, and xx is the next sideways step.
            // Example: X 0 with points 0, 3000 (搭接, 500) and 6000 draws a bar (0,0)-(0,3000)
            // labelled 3000, then a bar (100,2500)-(100,6000) labelled 3500.
            double x = this.X;
            double y = this[0].Y;
            double xx = 100;

            var c = isC ? Color3ub.Yellow : Color3ub.Wheat;

            // The stub runs from 200 out on one side to 20 past the bar: right for positive BWG,
            // left for negative. Its absolute value is written 190 below.
            if (BWG != 0)
            {
                int sv = BWG > 0 ? 200 : -200;
                int ev = BWG > 0 ? -20 : 20;
                ZAN.DrawLineS(c, new double[] { x + sv, y, x + ev, y }, 40, false);
                ZAN.DrawString(Color3ub.Green, Math.Abs(BWG).ToString(),
                    new Point2D(x + sv / 2, y - 190, 0), 150, 0, 1, 0.7);
            }

            for (int i = 0; i < Count - 1; i++)
            {
                ZAN.DrawLineS(c, new double[] { x, y, x, this[i + 1].Y }, 40, false);
                // Joint marks start at point 1, because point 0 is the foot of the first bar.
                if (i > 0)
                {
                    if (this[i].JType == JointType.套筒)
                        ZAN.DrawLineS(Color3ub.Red, new double[] { x, y - 50, x, y + 50 }, 80, false);
                    else if(this[i].JType == JointType.对焊)
                        ZAN.DrawCake(Color3ub.Red, new Point2D(x, y, 0), 60);
                    else
                    {
                        // The lap label always lands in the X + 100 column, whichever column the
                        // current bar is in, level with the middle of the overlap; in the example
                        // above it sits at (100, 2750).
                        ZAN.DrawString(Color3ub.Green, this[i].Length.ToString(),
                            new Point2D(x + (x > this.X ? 0 : 100), y + this[i].Length / 2, 0), 100, Math.PI / 2, 1, 0.7);
                    }
                }
                // The label is the drawn bar length measured from the lapped start, so it exceeds
                // the gap between points by the lap: 3500 rather than 3000 in the example.
                int v1 = (int)Math.Round(this[i + 1].Y - y, 0);
                ZAN.DrawString(Color3ub.Green, v1.ToString(),
                    new Point2D(x - 50, (this[i + 1].Y + y) / 2, 0), 200, Math.PI / 2, 1, 0.7);
                y = this[i + 1].Y;
                // After the last segment, or at a 套筒 or 对焊 joint, y stays at the joint and x does
                // not move, so the top stub and zero-overlap joints stay in line.
                if (i < Count - 2 && !this[i + 1].isZero)
                {
                    y -= this[i + 1].Length;
                    x = x + xx;
                    xx = xx * -1;
                }
            }

            // The top stub mirrors the bottom one, with its label 40 above.
            if (TWG != 0)
            {
                int sv = TWG > 0 ? 200 : -200;
                int ev = TWG > 0 ? -20 : 20;
                ZAN.DrawLineS(c, new double[] { x + sv, y, x + ev, y }, 40, false);
                ZAN.DrawString(Color3ub.Green, Math.Abs(TWG).ToString(),
                    new Point2D(x + sv / 2, y + 40, 0), 150, 0, 1, 0.7);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Select(Box2D e)
        {
            // Hit-tests e against the stubs, bars and label boxes that DrawShow lays out, using
            // the same walk, and returns true on the first hit. Lap labels and joint marks are not
            // tested. The layout numbers here, in DrawShow, GetTextBox and LispText stay in step
            // only if they are changed together.
            if (Count < 2)
                return false;
            double x = this.X;
            double y = this[0].Y;
            double xx = 100;
            if (BWG != 0)
            {
                int sv = BWG > 0 ? 200 : -200;
                int ev = BWG > 0 ? -20 : 20;
                if (e.Intersection(new Line2D(x + sv, y, x + ev, y)))
                    return true;
                // Each label box spans half the SHX text width either side of the label's centre.
                double w1 = SHX.GetWidth(Math.Abs(BWG).ToString(), 150, 0.7) / 2;
                var b1 = new Box2D(x + sv / 2 - w1, y - 190, x + sv / 2 + w1, y - 40);
                if (e.Intersection(b1))
                    return true;
            }

            for (int i = 0; i < Count - 1; i++)
            {
                if (e.Intersection(new Line2D(x, y, x, this[i + 1].Y)))
                    return true;

                int v1 = (int)Math.Round(this[i + 1].Y - y, 0);

                double w1 = SHX.GetWidth(v1.ToString(), 200, 0.7) / 2;
                double w2 = (this[i + 1].Y + y) / 2;
                var b1 = new Box2D(x - 150, w2 - w1, x - 150, w2 + w1);
                if (e.Intersection(b1))
                    return true;

                y = this[i + 1].Y;
                if (i < Count - 2 && !this[i + 1].isZero)
                {
                    y -= this[i + 1].Length;
                    x = x + xx;
                    xx = xx * -1;
                }
            }

            if (TWG != 0)
            {
                int sv = TWG > 0 ? 200 : -200;
                int ev = TWG > 0 ? -20 : 20;
                if (e.Intersection(new Line2D(x + sv, y, x + ev, y)))
                    return true;
                double w1 = SHX.GetWidth(Math.Abs(TWG).ToString(), 150, 0.7) / 2;
                Box2D b1 = new Box2D(x + sv / 2 - w1, y + 40, x + sv / 2 + w1, y + 190);
                if (e.Intersection(b1))
                    return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetPinch(List<Pinch> Pinchs)
        {
            // Adds an A grip (MovePinchA) at the foot and at each point above it, with ID set to
            // the point's index. It also adds a B grip (MovePinchB) at the shifted lap bottom of
            // each interior joint that is not 套筒 or 对焊.
            if (Count < 2)
                return;
            double x = this.X;
            double y = this[0].Y;
            double xx = 100;
            for (int i = 0; i < Count - 1; i++)
            {
                if (i == 0)
                {
                    Pinchs.Add(new Pinch(x, y, i, MovePinchA, null));
                }
                else if (!this[i].isZero )
                {
                    Pinchs.Add(new Pinch(x, y, i, MovePinchB, null));
                }
                Pinchs.Add(new Pinch(x, this[i + 1].Y, i + 1, MovePinchA, null));
                y = this[i + 1].Y;
                if (i < Count - 2 && !this[i + 1].isZero)
                {
                    y -= this[i + 1].Length;
                    x = x + xx;
                    xx = xx * -1;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void MovePinchA(Pinch p)
        {
            // Moves point p.ID to the dropped Y, or removes the point when the drop leaves a bar
            // under 50. That happens when its lap bottom (Y minus Length, or Y itself for the top
            // point) comes within 50 of the point below, or when Y reaches 50 below the next lap's
            // bottom, or below the next point's Y if that is the top. Removal needs three or more
            // points; otherwise nothing moves. Example: points 0, 3000 (500 lap), 6000, with grip
            // 1 dropped at 520: 520 - 500 = 20 < 50, so only 0 and 6000 remain.
            int l = this[p.ID].Length;
            if (p.ID == Count - 1)
                l = 0;

            if (p.ID > 0 && p.Y - l <  this[p.ID-1].Y + 50)
            {
                if (Count > 2)
                {
                    this.YS.RemoveAt(p.ID);
                    p.Operation = null;
                }
            }
            else if (p.ID < Count - 1 && p.Y > (p.ID + 1 < (Count - 1) ? this[p.ID + 1].Bottom : this[p.ID + 1].Y) - 50)
            {
                if (Count > 2)
                {
                    this.YS.RemoveAt(p.ID);
                    p.Operation = null;
                    // The old point 1 is now the foot; its Y drops by its own Length so the line
                    // starts where that bar began, for example 3000 with a 500 lap becomes 2500.
                    if (p.ID == 0)
                        this[0] += -this[0].Length;
                }
            }
            else
                this[p.ID] = this[p.ID].SetY(p.Y);
            this.Created();

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void MovePinchB(Pinch p)
        {
            // Drags a lap bottom: the joint keeps its Length and its Y becomes drop plus Length.
            // The joint is removed if the lap bottom comes within 50 of the point below, or its
            // top within 50 of the next lap's bottom or the top point. B grips are only made for
            // interior points.
            if (p.Y < this[p.ID - 1].Y+50)
            {
                this.YS.RemoveAt(p.ID);
                p.Operation = null;
            }
            else if (p.Y + this[p.ID].Length > (p.ID + 1 < (Count - 1) ? this[p.ID + 1].Bottom : this[p.ID + 1].Y) - 50)
            {
                this.YS.RemoveAt(p.ID);
                p.Operation = null;
            }
            else
                this[p.ID] = this[p.ID].SetY2(p.Y);
            this.Created();
        }

        //操作

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextBox GetTextBox(Point2D pt, double Z, Func<int, string, int, System.Drawing.Point, TextBox> ThisTextBox, Func<double, double, System.Drawing.Point> GetFromPoint)
        {
            // Returns a text box for the label containing pt, or null. The box comes from
            // ThisTextBox at the screen point GetFromPoint gives, with sizes taken from the model
            // text height divided by Z: a 150 label at Z 2 gives xw 75. Tag records what is being
            // edited: -1 for the bottom stub, -2 for the top stub, otherwise the segment index,
            // which textBox_Leave reads back.
            if (Count < 2)
                return null;
            double x = this.X;
            double y = this[0].Y;
            double xx = 100;
            if (BWG != 0)
            {
                // The box is centred 100 out, where DrawShow writes the label. It shows the signed
                // value, and textBox_Leave stores the typed number unchanged, so its sign still
                // picks the stub's side.
                int sv = BWG > 0 ? 100 : -100;
                double w1 = SHX.GetWidth(BWG.ToString(), 150, 0.7) / 2;
                var b1 = new Box2D(x + sv - w1, y - 190, x + sv + w1, y - 40);
                if (b1.Intersection(pt))
                {
                    double xw = 150 / Z;
                    TextBox TB = ThisTextBox((int)(xw / 1.5), BWG.ToString(), (int)xw, GetFromPoint(b1.X1, b1.Y2));
                    TB.Tag = -1;
                    TB.Leave += textBox_Leave;
                    return TB;
                }
            }

            for (int i = 0; i < Count - 1; i++)
            {
                int v1 = (int)Math.Round(this[i + 1].Y - y, 0);

                double w1 = SHX.GetWidth(v1.ToString(), 200, 0.7) / 2;
                double w2 = (this[i + 1].Y + y) / 2;
                // The segment hit box spans 250 to 50 left of the bar, around the sideways length
                // label.
                var b1 = new Box2D(x - 250, w2 - w1, x - 50, w2 + w1);
                if (b1.Intersection(pt))
                {
                    double xw = 200 / Z;
                    TextBox TB = ThisTextBox((int)(xw / 1.5), v1.ToString(), (int)xw, GetFromPoint(b1.X1, w2+100));
                    TB.Tag = i;
                    TB.Leave += textBox_Leave;
                    return TB;
                }

                y = this[i + 1].Y;
                if (i < Count - 2 && !this[i + 1].isZero)
                {
                    y -= this[i + 1].Length;
                    x = x + xx;
                    xx = xx * -1;
                }
            }

            if (TWG != 0)
            {
                int sv = TWG > 0 ? 100 : -100;
                double w1 = SHX.GetWidth(TWG.ToString(), 150, 0.7) / 2;
                Box2D b1 = new Box2D(x + sv - w1, y + 40, x + sv + w1, y + 190);
                if (b1.Intersection(pt))
                {
                    double xw = 150 / Z;
                    TextBox TB = ThisTextBox((int)(xw / 1.5), TWG.ToString(), (int)xw, GetFromPoint(b1.X1, b1.Y2));
                    TB.Tag = -2;
                    TB.Leave += textBox_Leave;
                    return TB;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void textBox_Leave(object sender, EventArgs e)
        {
            // Runs when the box loses focus; the text goes through CDbl and is truncated to int.
            TextBox t = (TextBox)sender;
            int index = (int)t.Tag;
            int v = (int)t.Text.CDbl();
            if (index == -1)
                bwg = v;
            else if (index == -2)
                twg = v;
            else if (index > -1 && index < Count - 1)
            {
                // For a segment, the typed number is the drawn length, which includes the lap at
                // its foot (l1). Only the point above moves, to the lower point's Y plus typed
                // minus l1. l2 is taken off so the test checks that the next lap's bottom stays
                // over 50 above the lower point, then added back. Example: points 0, 3000 (500
                // lap), 6000 with segment 1 typed as 4000: v 3500, so the top becomes 6500 and
                // shows 4000. Higher points keep their Y.
                int l1 = 0;
                int l2 = 0;
                if (index > 0)
                    l1 = this[index].Length;
                if (index < (Count - 2))
                    l2 = this[index + 1].Length;
                v = v - l1 - l2;
                if (v > 50)
                    this[index + 1] = this[index + 1].SetY(this[index].Y + v + l2);
            }
            // Runs even when the value is rejected or Tag is out of range.
            this.Created();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawChi(List<double> cen)
        {
            // Draws dimensions at X - 300 from each value in cen to both ends of every segment
            // containing it; a value on a point matches both neighbouring segments. The first
            // value above Top gets one dimension down to Top and ends the call, skipping later
            // values. Values below the foot draw nothing.
            for (int i = 0; i < cen.Count; i++)
            {
                if (cen[i] > Top)
                {
                    DrawChi(this.X - 300, cen[i], this.Top);
                    return;
                }
                for (int j = 0; j < Count - 1; j++)
                {
                    if (cen[i] >= this[j].Y && cen[i] <= this[j + 1].Y)
                    {
                        DrawChi(this.X - 300, cen[i], this[j].Y);
                        DrawChi(this.X - 300, cen[i], this[j + 1].Y);
                    }
                }
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawChi(double x, double y1, double y2, bool DL = true)
        {
            // Draws orchid extension lines at both ends, the line between them, and the rounded
            // length written sideways. Lengths under 10 are skipped, and every call here leaves DL
            // true.
            int v = (int)Math.Abs(Math.Round(y2 - y1));
            if (v < 10)
                return;
            if (DL)
            {
                ZAN.DrawLine(Color3ub.Orchid, x - 20, y1, x + 150, y1, 0, 0);
                ZAN.DrawLine(Color3ub.Orchid, x - 20, y2, x + 150, y2, 0, 0);
                ZAN.DrawLine(Color3ub.Orchid, x, y1, x, y2, 0, 0);
            }
            ZAN.DrawString(Color3ub.Orchid, v.ToString(),
                new Point2D(x - 20, (y1 + y2) / 2, 0), 150, Math.PI / 2, 1, 0.7);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddJeTou(double y, JointType j, int l)
        {
            // Adds a joint of type j and lap l at y. It is refused if the lap bottom would come
            // within 50 of the foot, or y within 50 of the top. In the segment holding y, a new
            // lap within 50 of the lap at either end gives that end point the new type and length
            // at its old Y; otherwise the point is inserted above the lower end.
            if (y < Bottom + l + 50)
                return;
            if (y > Top - 50)
                return;
            ZuJinLinePoint p = new ZuJinLinePoint(y, j, l);
            for (int i = 0; i < Count - 1; i++)
            {
                if (y >= this[i].Y && y <= this[i + 1].Y)
                {
                    // The gap between two laps is the centre distance minus both half lengths.
                    // Example: an existing 500 lap at 3000 (CY 2750) and a new one at 3400 (CY
                    // 3150) give 3150 - 2750 - 250 - 250 = -100, so the point at 3000 takes the
                    // new joint.
                    if (p.CY - this[i].CY - p.L2 - this[i].L2 < 50)
                    {
                        this[i] = p.SetY(this[i].Y);
                        Created();
                        return;
                    }
                    if (this[i + 1].CY - p.CY - p.L2 - this[i + 1].L2 < 50)
                    {
                        this[i + 1] = p.SetY(this[i + 1].Y);
                        Created();
                        return;
                    }
                    this.YS.Insert(i + 1, p);
                    Created();
                    return;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LispText(double fx, double fy, string layer)
        {
            // Builds LISP commands for the line, offset by fx and fy, following the DrawShow walk,
            // and also draws each bar on screen. A single point yields an empty string as well,
            // since the loop has no segment.
            if (YS == null || YS.Count == 0) return "";
            string r = "";
            double x = this.X;
            double y = this[0].Y;
            double xx = 100;

            Color3ub c = isC ? Color3ub.Yellow : Color3ub.Wheat;

            for (int i = 0; i < Count - 1; i++)
            {
                ZAN.DrawLineS(c, new double[] { x, y, x, this[i + 1].Y }, 40, false);
                // Stubs share the polyline of the first or last segment, so a single segment with
                // both stubs becomes one four-vertex polyline. Stub labels use absolute values.
                if (i == 0 && i == Count - 2 && BWG != 0 && TWG != 0)
                {
                    int sv = BWG > 0 ? 200 : -200;
                    int tv = TWG > 0 ? 200 : -200;
                    r += LWPOLYLINE(fx, fy, 50, false, new Point2D(x + sv, y, 0), new Point2D(x, y, 0), new Point2D(x, this[i + 1].Y, 0), new Point2D(x + tv, this[i + 1].Y, 0));
                    string fm = @"(MY:DWGTEXT 4 'Standard_30 {0} {1} {2} 150 0 1 0)
";
                    r += string.Format(fm, Math.Abs(BWG), x + sv / 2 + fx, y - 190 + fy);
                    r += string.Format(fm, Math.Abs(TWG), x + tv / 2 + fx, this[i + 1].Y + 40 + fy);
                }
                else if (i == 0 && BWG != 0)
                {
                    int sv = BWG > 0 ? 200 : -200;
                    r += LWPOLYLINE(fx, fy, 50, false, new Point2D(x + sv, y, 0), new Point2D(x, y, 0), new Point2D(x, this[i + 1].Y, 0));
                    string fm = @"(MY:DWGTEXT 4 'Standard_30 {0} {1} {2} 150 0 1 0)
";
                    r += string.Format(fm, Math.Abs(BWG), x + sv / 2 + fx, y - 190 + fy);
                }
                else if (i == Count - 2 && TWG != 0)
                {
                    int sv = TWG > 0 ? 200 : -200;
                    r += LWPOLYLINE(fx, fy, 50, false, new Point2D(x, y, 0), new Point2D(x, this[i + 1].Y, 0), new Point2D(x + sv, this[i + 1].Y, 0));
                    string fm = @"(MY:DWGTEXT 4 'Standard_30 {0} {1} {2} 150 0 1 0)
";
                    r += string.Format(fm, Math.Abs(TWG), x + sv / 2 + fx, this[i + 1].Y + 40 + fy);
                }
                else
                {
                    r += LWPOLYLINE(fx, fy, 50, false, new Point2D(x, y, 0), new Point2D(x, this[i + 1].Y, 0));
                }
                // Only 套筒 and 对焊 joints get a mark here; lap lengths are not written.
                if (i > 0)
                {
                    if (this[i].JType == JointType.套筒)
                        r += LWPOLYLINE(fx, fy, 129, true, new Point2D(x, y - 80, 0), new Point2D(x, y + 80, 0));
                    else if (this[i].JType == JointType.对焊)
                    {
                        // 对焊 becomes a red solid hatch command through two points 41 either side
                        // of the joint.
                        string fm1 = @"(MY:DWGSOLIDHATCH {0} [AutoCAD正式图框{1}] {2})
";
                        string fm2 = @"({0} {1} 0)";
                        string r1 = "";
                        r1 += string.Format(fm2, x + fx - 41, y + fy);
                        r1 += string.Format(fm2, x + fx + 41, y + fy);
                        r += string.Format(fm1, ZAN.LispColor(Color3ub.Red), Count, r1);
                    }
                }
                // These segment lengths match the drawn lengths shown on screen.
                int v1 = (int)Math.Round(this[i + 1].Y - y, 0);
                string fs = @"(MY:DWGTEXT 4 'Standard_30 1 {0} {1} {2} 200 0 1 0)
";
                r += string.Format(fs, v1, x - 50 + fx, (this[i + 1].Y + y) / 2 + fy);
                y = this[i + 1].Y;
                if (i < Count - 2 && !this[i + 1].isZero)
                {
                    y -= this[i + 1].Length;
                    x = x + xx;
                    xx = xx * -1;
                }
            }

            return r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string LWPOLYLINE(double x, double y, double w, bool isRed, params Point2D[] ps)
        {
            // Each vertex is written as x and y shifted by the given offsets, followed by width w.
            // The colour is red when isRed, else yellow or wheat by isC, and Count is written into
            // the command too.
            string f = "(MY:DWGPOLY4 {0} {1} 1 40 40.0 {2} 0.0 0)";
            string t = "{0} {1} {2} ";
            string c = isRed ? ZAN.LispColor(Color3ub.Red) : (isC ? ZAN.LispColor(Color3ub.Yellow) : ZAN.LispColor(Color3ub.Wheat));
            string r = "";
            foreach (var p in ps)
            {
                r += string.Format(t, p.X + x, p.Y + y, w);
            }
            return string.Format(f, c, Count, r);
        }


    }
}
