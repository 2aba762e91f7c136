/*
 * Draws a pair of rebar lines for one bar group, JIN_B at X and JIN_T at X+1000, with the group's
 * JBZJ label centred at X+500 below both. It is built either from an array of positions or from an
 * XML node laid out as ToString writes it. Drawing, selection, grips, text-box editing and LISP
 * export go first to the two ZuJinLine objects, and the label is handled afterwards. Setting X or
 * JBZJ calls Created, and both lines receive Created as their callback.
 */
using Cherry; using Bamboo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using Seltetix;

namespace WallColumn
{
    public class ZuJinLineS : Entity
    {
        private JBZJ _JBZJ;
        private double _X;
        public ZuJinLine JIN_B;
        public ZuJinLine JIN_T;

        /// <summary>
        /// A bar whose JBZJ differs is rejected outright; otherwise the bottom line is tried first,
        /// and the top line only if the bottom one declines.
        /// </summary>
        public bool SetZbar(Z_Bar J, double SB, double EB)
        {
            if (J.JBZJ != _JBZJ) return false;
            if (JIN_B.SetZbar(J, SB, EB)) return true;
            if (JIN_T.SetZbar(J, SB, EB)) return true;
            return false;
        }

        /// <summary>
        /// Both lists share a start at cen[0]-1000 and an end at cen.Last()-50. Each position
        /// except the last adds cen[i]+500 to the bottom list and cen[i]+1000 to the top list. For
        /// example, cen = {0, 3000} gives bottom {-1000, 500, 2950} and top {-1000, 1000, 2950}.
        /// cen must not be empty.
        /// </summary>
        public ZuJinLineS(double x, double[] cen, JBZJ jb, JointType jt, int le)
        {
            _X = x;
            var b = new List<ZuJinLinePoint>();
            var t = new List<ZuJinLinePoint>();

            var z = new ZuJinLinePoint(cen[0] - 1000, jt, le);//起点
            b.Add(z);
            t.Add(z);

            for (int i = 0; i < cen.Length - 1; i++)
            {
                var zb = new ZuJinLinePoint(cen[i] + 500, jt, le);
                var zt = new ZuJinLinePoint(cen[i] + 1000, jt, le);
                b.Add(zb);
                t.Add(zt);
            }

            z = new ZuJinLinePoint(cen.Last() - 50, jt, le);//终点
            b.Add(z);
            t.Add(z);

            JIN_B = new ZuJinLine(0, b, Created);
            JIN_T = new ZuJinLine(1000, t, Created);

            // Only the top line is marked isC.
            JIN_T.isC = true;

            _JBZJ = jb;
        }

        public ZuJinLineS(XmlNode Node)
        {
            // Assigning the fields instead of the properties avoids calling Created before the
            // lines exist.
            _X = Node.AttrVal<double>("X");
            _JBZJ = (JBZJ)Node.AttrVal<string>("JBZJ");
            if (!Node.HasChildNodes) return;
            var Nodes = Node.ChildNodes;
            // Lines are created only when there are at least two children, read in order as bottom
            // then top; otherwise JIN_B and JIN_T stay null.
            if (Nodes.Count > 1)
            {
                JIN_B = new ZuJinLine(Nodes[0]);
                JIN_B.Created = Created;
                JIN_T = new ZuJinLine(Nodes[1]);
                JIN_T.Created = Created;
            }
        }

        public override string ToString()
        {
            var xml = @"<ZuJinLine X=""{0}"" JBZJ=""{1}"">
            {2}
            {3}
            </ZuJinLine>";
            // Both lines write their own string forms inside this element, so the XML constructor
            // reads them back as children 0 and 1.
            return string.Format(xml, X, JBZJ, JIN_B, JIN_T);
        }

        public override Box2D DBox()
        {
            var bb = JIN_B.DBox();//获取包容性盒子
            var bt = JIN_T.DBox();

            // The lower edge extends 450 below the lowest line so the box also covers the label.
            return new Box2D(Math.Min(bb.X1, bt.X1), Math.Min(JIN_B.Bottom, JIN_T.Bottom) - 450, Math.Max(bb.X2, bt.X2), Math.Max(bb.Y2, bt.Y2));
        }

        public JBZJ JBZJ
        {
            get { return _JBZJ; }
            set { _JBZJ = value; Created(); }
        }

        public double X
        {
            get { return _X; }
            set { _X = value; Created(); }
        }

        public double Bottom { get { return Math.Min(JIN_B.Bottom, JIN_T.Bottom); } }

        public double Top { get { return Math.Max(JIN_B.Top, JIN_T.Top); } }

        public override void DrawShow()
        {
            // Positions are pushed to the lines on every draw, so the lines follow any change to
            // X.
            JIN_B.X = X;
            JIN_T.X = X + 1000;
            JIN_B.DrawShow();
            JIN_T.DrawShow();
            ZAN.DrawString(Color3ub.Red, _JBZJ.RepString, new Point2D(X + 500, Bottom - 450, 0), 250, 0, 1, 0.7);
        }

        public override bool Select(Box2D e)
        {
            if (JIN_B.Select(e)) return true;
            if (JIN_T.Select(e)) return true;

            var py = Math.Min(JIN_B.Bottom, JIN_T.Bottom);

            var hw = SHX.GetWidth(_JBZJ.RepString, 250, 0.7) / 2;

            // The label hit box spans half the text width either side of X+500 and lies between
            // 450 and 250 below the lowest line, where DrawShow places the text.
            var bb = new Box2D(X + 500 - hw, py - 450, X + 500 + hw, py - 250);
            if (e.Intersection(bb)) return true;
            return false;
        }

        public override void GetPinch(List<Pinch> Pinchs)
        {
            JIN_B.GetPinch(Pinchs);
            JIN_T.GetPinch(Pinchs);
        }

        public override System.Windows.Forms.TextBox GetTextBox()
        {
            // Each line gets the first chance to supply an edit box at the mouse; only if neither
            // does is a box over the label offered, sized from text height 250 divided by the
            // zoom.
            var t = JIN_B.GetTextBox(Document.MousePoint, Document.MouseZoom, ThisTextBox, Document.GetFromPoint);
            if (t != null) return t;
            t = JIN_T.GetTextBox(Document.MousePoint, Document.MouseZoom, ThisTextBox, Document.GetFromPoint);
            if (t != null) return t;

            var py = Math.Min(JIN_B.Bottom, JIN_T.Bottom);

            var hw = SHX.GetWidth(_JBZJ.RepString, 250, 0.7) / 2;

            var bb = new Box2D(X + 500 - hw, py - 450, X + 500 + hw, py - 250);
            if (bb.Intersection(Document.MousePoint))
            {
                var tz = 250 / Document.MouseZoom;
                var tx = ThisTextBox((int)(tz / 1.5), _JBZJ.ToString(), (int)tz, Document.GetFromPoint(bb.X1, bb.Y2));
                tx.Tag = 0;
                tx.Leave += textBox_Leave;
                return tx;
            }
            return null;
        }

        /// <summary>
        /// The typed text is parsed as a JBZJ and applied only if its ZJ is positive, so empty or
        /// invalid input keeps the old value; applying it goes through the property and calls
        /// Created.
        /// </summary>
        private void textBox_Leave(object sender, EventArgs e)
        {
            var t = (TextBox)sender;
            var s = t.Text;
            var jbzj = new JBZJ(s);
            if (jbzj.ZJ > 0)
                JBZJ = jbzj;
        }

        public override string LispText(double fx, double fy, string layer)
        {
            var Lisp = JIN_B.LispText(fx, fy, layer) + JIN_T.LispText(fx, fy, layer);

            var Text_Lisp = @"(progn
                                ;创建文字
                        (command ""TEXT"" ""S"" ""JC4"" ""J"" ""BC"" '(~ {1} {2}) 250 ""0"" ""{0}"")
                                ;添加文字图层
                        (if (not(setq item_ent (ssget ""L"" ""TEXT"")))(alert ""No entity found"")(progn
                ;获取枚举值
               (setq i -1)
               (while(setq ent(ssname item_ent(setq i (1+ i)) )) 
          (command ""chprop"" ent """" ""c"" ""White""))
            (command ""zoom"" '(~ {1} {2}) '(+ ~ 100) '(* 50 1))))
                                )";

            // fx and fy shift the label position, which fills {1} and {2}, and the label text
            // fills {0}.
            Lisp += string.Format(Text_Lisp, _JBZJ.RepString, X + 500 + fx, Bottom - 450 + fy);
            return Lisp;
        }
    }
}
