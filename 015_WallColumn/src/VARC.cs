/*
 * Represents bar positions as drawable, selectable entities on a document, each wrapping a Z_Bar
 * whose values it reads and writes through forwarding properties. Drawing coordinates are the
 * Z_Bar's point scaled by four. A second, linked point, BPoint, is stored on the Z_Bar as an
 * offset from the entity's point divided by four. Z_BarV and Z_BarT draw a filled disc with a
 * label and let the user drag a handle at BPoint; on release they snap BPoint to a matching bar in
 * an EVForm list, recompute heights and rebuild Vjin. Z_BarB is a gold marker with no drag handle.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace WallColumn
{
    /// <summary>
    /// Base entity shared by the three bar kinds. Most setters push the change into Z_Bar and then
    /// rebuild this entity with Created, but only while it belongs to a Document, so values can be
    /// set before the entity is added.
    /// </summary>
    public class VARC : Cherry.Entity
    {
        /// <summary>
        /// Holds the bar data that most properties below read and write directly, so it must be
        /// assigned before any of them is used.
        /// </summary>
        public Z_Bar Z_Bar;
        public VJIN Vjin;
        public EVForm EVForm;

        /// <summary>
        /// Position in drawing units; the constructors set it to four times a point given in Z_Bar
        /// coordinates.
        /// </summary>
        protected Bamboo.Point2D _Point;

        public JBZJ JBZJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Z_Bar.JBZJ; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Z_Bar.JBZJ = value; if (this.Document != null) Created(); }
        }

        public JBZJ JBZJF
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Z_Bar.JBZJF; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Z_Bar.JBZJF = value; if (this.Document != null) Created(); }
        }

        public Joint Joint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Z_Bar.Joint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Z_Bar.Joint = value; if (this.Document != null) Created(); }
        }
        public Bamboo.Point2D Point
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Point; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Point = value;
                if (this.Document != null) Created();
            }
        }

        public bool isC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Z_Bar.isC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Z_Bar.isC = value;
                if (this.Document != null) Created();
            }
        }

        public double X
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Point.X; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Point.X = value;
                if (this.Document != null) Created();
            }
        }

        public double Y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Point.Y; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Point.Y = value;
                if (this.Document != null) Created();
            }
        }

        /// <summary>
        /// SY, EY and CY are stored on Z_Bar as Int64, so the setter truncates toward zero (2499.9
        /// becomes 2499). Unlike the properties above, it does not call Created.
        /// </summary>
        public double SY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Z_Bar.SY; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Z_Bar.SY = (Int64)value; }
        }

        public double EY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Z_Bar.EY; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Z_Bar.EY = (Int64)value; }
        }

        public double CY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Z_Bar.CY; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Z_Bar.CY = (Int64)value; }
        }

        /// <summary>
        /// BWG and TWG rebuild Vjin rather than this entity, and only when Vjin is attached to a
        /// Document; Vjin must be non-null when they are set.
        /// </summary>
        public int BWG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Z_Bar.BWG; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Z_Bar.BWG = value;
                if (Vjin.Document != null) Vjin.Created();
            }
        }

        public int TWG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Z_Bar.TWG; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Z_Bar.TWG = value;
                if (Vjin.Document != null) Vjin.Created();
            }
        }

        /// <summary>
        /// BPoint is kept on Z_Bar as an offset from _Point divided by four. With _Point (400, 0)
        /// and Z_Bar.BPoint (25, 0) the getter gives (500, 0), and setting (500, 0) stores (25, 0)
        /// back. Because the offset is relative, changing _Point moves BPoint with it.
        /// </summary>
        public Bamboo.Point2D BPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Point + Z_Bar.BPoint * 4.0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Z_Bar.BPoint = (value - this._Point) / 4.0; }
        }

        /// <summary>
        /// Euclidean distance from pt to this entity's point; for example, pt (3, 4) against a
        /// point at the origin gives 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Length(Bamboo.Point2D pt)
        {
            double a = (pt.X - X);
            double b = (pt.Y - Y);
            return Math.Sqrt(a * a + b * b);
        }

        /// <summary>
        /// Shifts only the stored point. z is ignored and Created is not called, so no rebuild
        /// happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Move(double x, double y, double z)
        {
            _Point.X += x;
            _Point.Y += y;
        }

        /// <summary>
        /// Square of side 96 centred on the point, matching the 48 radius of the disc drawn by
        /// Z_BarV and Z_BarT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Bamboo.Box2D DBox()
        {
            return new Bamboo.Box2D(Point.X - 48.0, Point.Y - 48.0, Point.X + 48.0, Point.Y + 48.0);
        }

        /// <summary>
        /// An entity is selected when the query box overlaps that square.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Select(Bamboo.Box2D e)
        {
            return e.Intersection(this.DBox());
        }
    }

    /// <summary>
    /// Bar whose linked point snaps to entries of EVForm.B_Z_BarS.
    /// </summary>
    public class Z_BarV : VARC
    {
        /// <summary>
        /// _Point is derived from the bar's own point; for example, a bar at (100, 50) is drawn at
        /// (400, 200).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Z_BarV(Z_Bar ZJ, EVForm e)
        {
            this.Z_Bar = ZJ;
            this.EVForm = e;
            this._Point = Z_Bar.Point * 4.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawShow()
        {
            // White disc when isC is true, slate gray otherwise.
            if (isC)
                Cherry.ZAN.DrawCake(Cherry.Color3ub.White, Point, 48d);
            else
                Cherry.ZAN.DrawCake(Cherry.Color3ub.SlateGray, Point, 48d);
            string s;
            double w, n;
            s = JBZJ.ZJ.ToString();
            w = Cherry.SHX.GetWidth(s, 67.88d, 1d);
            // n is 72 divided by the label width measured at height 67.88, so a width of 144 gives
            // 0.5. It is passed as the last DrawString argument. The text starts 33.94 (half of
            // 67.88) below and to the left of the centre.
            n = 72.0 / w;
            Cherry.ZAN.DrawString(Cherry.Color3ub.Red, s, new Bamboo.Point2D(Point.X - 33.94, Point.Y - 33.94), 67.88, 0, 0, n);

            // The link line and the 80-unit square at BPoint are drawn only when the list is
            // non-empty and the stored offset exceeds 10 on some axis, which means BPoint lies
            // more than 40 drawing units from the point on that axis.
            if (EVForm.B_Z_BarS.Count > 0 && (Math.Abs(Z_Bar.BPoint.X) > 10.0 || Math.Abs(Z_Bar.BPoint.Y) > 10.0))
            {
                Cherry.ZAN.DrawLine(Cherry.Color3ub.Green, _Point, BPoint, 0, 0);
                Cherry.ZAN.DrawLineS(Cherry.Color3ub.Green, new Bamboo.Point2D[] {
                    new Bamboo.Point2D(BPoint.X - 40, BPoint.Y - 40),
                    new Bamboo.Point2D(BPoint.X - 40, BPoint.Y + 40),
                    new Bamboo.Point2D(BPoint.X + 40, BPoint.Y + 40),
                    new Bamboo.Point2D(BPoint.X + 40, BPoint.Y - 40)
                }, 0, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Cherry.CatchPt FindEndCatch(Bamboo.Box2D e, Bamboo.Point2D p)
        {
            if (e.Intersection(Point))
                return new Cherry.CatchEndPoint(Point);
            else
                return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override TextBox GetTextBox()
        {
            // No text box is made without a Document, because its zoom and coordinate mapping are
            // needed.
            if (Document == null) return null;

            var e = DBox();

            double y = _Point.Y + 12;
            double x = _Point.X - 12;

            // The size shrinks as MouseZoom grows: at zoom 2, m is 12, which makes the first
            // argument 8.
            double m = 24 / Document.MouseZoom;

            var tx = ThisTextBox((int)(m / 1.5), JBZJ.ToString(), (int)m,
                Document.GetFromPoint(x, y));
            // The edit is committed only when focus leaves the box.
            tx.Leave += new EventHandler(textBox_Leave);
            return tx;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void textBox_Leave(object sender, EventArgs e)
        {
            // The text is converted with the explicit JBZJ conversion and assigned through the
            // JBZJ property, which forwards it to Z_Bar.
            string s = ((TextBox)sender).Text;
            JBZJ = (JBZJ)s;
            if (Document != null) Created();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetPinch(List<Cherry.Pinch> Pinchs)
        {
            // The single handle sits at BPoint and calls MovePinch when dragged.
            Pinchs.Add(new Cherry.Pinch(BPoint, 0, null, MovePinch));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void MovePinch(Cherry.Pinch p)
        {
            // Nothing is linked or moved when the form has no B_Z_BarS entries.
            if (EVForm.B_Z_BarS.Count == 0) return;

            // a is the bar linked before the drag: the first entry whose point, combined with
            // BPoint by the & operator, is within 14401.0. This lookup must run before BPoint
            // changes.
            Z_BarB a = EVForm.B_Z_BarS.FirstOrDefault(A => (A.Point & this.BPoint) <= 14401.0);

            // b is the bar found at the drop position using the same test.
            var b = EVForm.B_Z_BarS.FirstOrDefault(A => (A.Point & p.Point) <= 14401.0);

            // If no bar is at the drop point, the offset is cleared and BPoint falls back to the
            // entity's own point; otherwise BPoint snaps exactly to b.
            if (b == null)
                this.Z_Bar.BPoint = new Bamboo.Point2D();
            else
                this.BPoint = b.Point;

            // c is looked up again from the updated BPoint. It is b, or an earlier entry that also
            // passes the test, or, when nothing was hit, a bar near the entity's own point.
            var c = EVForm.B_Z_BarS.FirstOrDefault(A => (A.Point & this.BPoint) <= 14401.0);

            // Heights are reset when the link goes from none to a bar, or from one bar to a
            // different one: CY becomes c.EY minus the joint length and SY follows, so EY 3000
            // with length 500 gives 2500. Dropping back onto the same bar, or having no link
            // before and after, leaves the heights unchanged.
            if (a == null)
            {
                if (c != null)
                {
                    int len = EVForm.Floor.GetJoint(JBZJ).Length;

                    CY = c.EY - len;
                    SY = CY;
                    BWG = 0;

                    Vjin.Created();
                }
            }
            else
            {
                if (c != null)
                {
                    if (!a.Equals(c))
                    {
                        int len = EVForm.Floor.GetJoint(JBZJ).Length;

                        CY = c.EY - len;
                        SY = CY;
                        BWG = 0;

                        Vjin.Created();
                    }
                }
                else
                {
                    // The link was removed, so the floor recalculates this bar before Vjin is
                    // rebuilt.
                    EVForm.Floor.SetZ_BarCa(this.Z_Bar);
                    Vjin.Created();
                }
            }

            // Runs for every drag that passed the empty-list check, before the entity itself is
            // rebuilt.
            EVForm.LiJinWei_B();

            if (Document != null) Created();
        }
    }

    /// <summary>
    /// Marker for a bar in the list that Z_BarV links to. It is drawn as a gold arc of radius 60
    /// with a gold label and offers no drag handle.
    /// </summary>
    public class Z_BarB : VARC
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Z_BarB(Z_Bar ZJ, Bamboo.Point2D pt)
        {
            // The drawing point comes from pt, scaled by four, rather than from the bar's own
            // point.
            this.Z_Bar = ZJ;

            this._Point = pt * 4.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawShow()
        {
            Cherry.ZAN.DrawArc(Cherry.Color3ub.Gold, Point, 60);
            string s;
            double w, n;
            s = JBZJ.ZJ.ToString();
            w = Cherry.SHX.GetWidth(s, 67.88d, 1d);
            n = 72.0 / w;

            Cherry.ZAN.DrawString(Cherry.Color3ub.Gold, s, new Bamboo.Point2D(Point.X - 33.94, Point.Y - 33.94), 67.88, 0, 0, n);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Cherry.CatchPt FindEndCatch(Bamboo.Box2D e, Bamboo.Point2D p)
        {
            if (e.Intersection(Point))
                return new Cherry.CatchEndPoint(Point);
            else
                return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override TextBox GetTextBox()
        {
            if (Document == null) return null;

            var e = DBox();

            double y = _Point.Y + 12;
            double x = _Point.X - 12;

            double m = 24 / Document.MouseZoom;

            var tx = ThisTextBox((int)(m / 1.5), JBZJ.ToString(), (int)m,
                Document.GetFromPoint(x, y));
            tx.Leave += new EventHandler(textBox_Leave);
            return tx;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void textBox_Leave(object sender, EventArgs e)
        {
            string s = ((TextBox)sender).Text;
            JBZJ = (JBZJ)s;
            if (Document != null) Created();
        }
    }

    /// <summary>
    /// Works like Z_BarV, but its link targets EVForm.Z_BarS, compared after shifting each bar by
    /// EVForm.VY, and the link is drawn whether or not that list is empty.
    /// </summary>
    public class Z_BarT : VARC
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Z_BarT(Z_Bar ZJ, Bamboo.Point2D pt)
        {
            // MovePinch reads EVForm, which this constructor does not assign, so EVForm must be
            // set before a drag.
            this.Z_Bar = ZJ;

            this._Point = pt * 4.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawShow()
        {
            if (isC)
                Cherry.ZAN.DrawCake(Cherry.Color3ub.White, Point, 48d);
            else
                Cherry.ZAN.DrawCake(Cherry.Color3ub.SlateGray, Point, 48d);
            string s;
            double w, n;
            s = JBZJ.ZJ.ToString();
            w = Cherry.SHX.GetWidth(s, 67.88d, 1d);
            n = 72.0 / w;
            Cherry.ZAN.DrawString(Cherry.Color3ub.Red, s, new Bamboo.Point2D(Point.X - 33.94, Point.Y - 33.94), 67.88, 0, 0, n);

            if (Math.Abs(Z_Bar.BPoint.X) > 10.0 || Math.Abs(Z_Bar.BPoint.Y) > 10.0)
            {
                Cherry.ZAN.DrawLine(Cherry.Color3ub.Green, _Point, BPoint, 0, 0);
                Cherry.ZAN.DrawLineS(Cherry.Color3ub.Green, new Bamboo.Point2D[] {
                    new Bamboo.Point2D(BPoint.X - 40, BPoint.Y - 40),
                    new Bamboo.Point2D(BPoint.X - 40, BPoint.Y + 40),
                    new Bamboo.Point2D(BPoint.X + 40, BPoint.Y + 40),
                    new Bamboo.Point2D(BPoint.X + 40, BPoint.Y - 40)
                }, 0, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Cherry.CatchPt FindEndCatch(Bamboo.Box2D e, Bamboo.Point2D p)
        {
            if (e.Intersection(Point))
                return new Cherry.CatchEndPoint(Point);
            else
                return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetPinch(List<Cherry.Pinch> Pinchs)
        {
            Pinchs.Add(new Cherry.Pinch(BPoint, 0, null, MovePinch));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void MovePinch(Cherry.Pinch p)
        {
            // Candidates are compared at (X, Y + VY), so with VY 800 a bar at (100, 0) matches
            // near (100, 800). The snap in the else branch uses the same shifted point.
            var a = EVForm.Z_BarS.FirstOrDefault(A => (new Bamboo.Point2D(A.Point.X, A.Point.Y + EVForm.VY) & BPoint) <= 14401.0);

            var b = EVForm.Z_BarS.FirstOrDefault(A => (new Bamboo.Point2D(A.Point.X, A.Point.Y + EVForm.VY) & p.Point) <= 14401.0);

            if (b == null)
                this.Z_Bar.BPoint = new Bamboo.Point2D();
            else
                this.BPoint = new Bamboo.Point2D(b.Point.X, b.Point.Y + EVForm.VY);

            var c = EVForm.Z_BarS.FirstOrDefault(A => (new Bamboo.Point2D(A.Point.X, A.Point.Y + EVForm.VY) & this.BPoint) <= 14401.0);

            if (a == null)
            {
                if (c != null)
                {
                    // The joint length comes from the floor that FindFloor_T returns for the
                    // current floor. If no floor is found, the length stays 0, so CY equals c.EY.
                    int len = 0;
                    Floor f = EVForm.Floor.Engineering.FindFloor_T(EVForm.Floor);
                    if (f != null)
                        len = f.GetJoint(JBZJ).Length;

                    CY = c.EY - len;
                    SY = CY;
                    BWG = 0;

                    Vjin.Created();
                }
            }
            else
            {
                if (c != null)
                {
                    if (!a.Equals(c))
                    {
                        int len = 0;
                        Floor f = EVForm.Floor.Engineering.FindFloor_T(EVForm.Floor);
                        if (f != null)
                            len = f.GetJoint(JBZJ).Length;

                        CY = c.EY - len;
                        SY = CY;
                        BWG = 0;

                        Vjin.Created();
                    }
                }
                else
                {
                    // Unlinking recalculates the bar on that other floor and rebuilds Vjin only if
                    // the floor exists.
                    Floor f = EVForm.Floor.Engineering.FindFloor_T(EVForm.Floor);
                    if (f != null)
                    {
                        f.SetZ_BarCa(this.Z_Bar);
                        Vjin.Created();
                    }
                }
            }

            // Called for every drag, after any relinking and before this entity is rebuilt.
            EVForm.LiJinWei_T();

            if (Document != null) Created();
        }
    }
}
