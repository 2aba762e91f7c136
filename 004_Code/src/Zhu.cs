/*
 * Draws and edits an item that sits between Liang neighbours in a chain linked through l_Zhu and
 * r_Zhu, and takes its vertical extent from their UY and DY values. DrawShow draws the outline,
 * labels, number and a length dimension. It also records text anchors for GetTextBox and snap
 * points and corners for FindEndCatch and GetPinch, so those give stale or empty results until
 * DrawShow has run. Text typed into the in-place box comes back through textBox_Leave. AddText
 * sends text placed at CAD coordinates to the left label, the right label, the number or a height
 * shift of the right neighbour, depending on where it lands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cherry;
using Bamboo;
using Seltetix;
using Code;
using OpenGLV;
namespace Code
{
    public class Zhu : LZCommon
    {
        /// <summary>
        /// A typed view of the base class's LData, so both names read and write the same object.
        /// </summary>
        public ZhuData zhuData { get { return (ZhuData)LData; } set { LData = value; } }
        /// <summary>
        /// 底部高程
        /// </summary>
        public double Bottom { get { return zhuData.Bottom; } set { zhuData.Bottom = value; } }
        /// <summary>
        /// 右标注
        /// </summary>
        public string UpRtxt { get { return zhuData.UpRtxt; } set { zhuData.UpRtxt = value; Created(); } }
        /// <summary>
        /// 左标注
        /// </summary>
        public string UpLtxt { get { return zhuData.UpLtxt; } set { zhuData.UpLtxt = value; Created(); } }
        /// <summary>
        /// 编号
        /// </summary>
        public string NumStr { get { return zhuData.NumStr; } set { zhuData.NumStr = value; Created(); } }
        /// <summary>
        /// 以左为基础计算
        /// </summary>
        public Liang lZhu { get { return l_Zhu as Liang; } }
        /// <summary>
        /// 以右为基础计算
        /// </summary>
        public Liang rZhu { get { return r_Zhu as Liang; } }
        /// <summary>
        /// 顶部标高点
        /// </summary>
        double focusHeight;/// <summary>
        /// 标注UI坐标
        /// </summary>
        Point3D txt_p1, txt_p2, txt_len_p, txt_num_p;
        /// <summary>
        /// 要修改的文字序号(0:左标注 1：右标注 2：长度 3：编号)
        /// </summary>
        int change_txt;
        /// <summary>
        /// Snap segments are cleared and rebuilt on every DrawShow, and FindEndCatch returns the
        /// first stored point inside the pick box.
        /// </summary>
        List<List<Point2D>> AllPoints;
        /// <summary>
        /// The outline's bottom-left and bottom-right corners, refreshed by DrawShow and used as
        /// grip positions and for axis-extension snaps.
        /// </summary>
        Point2D LPOINT, RPOINT;
        public Zhu()
        {
            // The dimension line sits this far above the top edge, and the extension lines run 100
            // past it.
            focusHeight = 1300;
            // -1 means no label has been picked for editing, so textBox_Leave matches no case.
            change_txt = -1;
            AllPoints = new List<List<Point2D>>();
            LPOINT = new Point2D(); RPOINT = new Point2D();
        }
        public Zhu(ZhuData zhudata)
        {
            focusHeight = 1300;
            change_txt = -1;
            AllPoints = new List<List<Point2D>>();
            LPOINT = new Point2D(); RPOINT = new Point2D();
            // A null argument leaves LData unset, and any later read through zhuData depends on
            // data being assigned first.
            if (zhudata == null) return;
            zhuData = zhudata;
            LData = zhudata;
            Layer = zhudata.Layer;
        }
        /// <summary>
        /// 竖的，用于调整布局
        /// </summary>
        /// <param name="zu"></param>
        /// <param name="len"></param>
        public Zhu(Liang zu, int len)
        {
            focusHeight = 1300;
            change_txt = -1;
            AllPoints = new List<List<Point2D>>();
            LPOINT = new Point2D(); RPOINT = new Point2D();
            // Only the magnitude of len goes into ZhuData; its sign just chooses where this item
            // is linked.
            LData = new ZhuData(Math.Abs(len), "", "", 0);
            LData.Layer = LiangGC.UnLine;
            // A negative len makes this item zu's left neighbour.
            if (len < 0)
            {//调上面
                r_Zhu = zu;
                zu.l_Zhu = this;
            }
            else
            {//调下面
                // A zero or positive len splices this item between zu and zu's previous right
                // neighbour s, relinking both sides; s is null at the chain's end.
                LZCommon s = zu.r_Zhu;
                zu.r_Zhu = this;
                r_Zhu = s;
                l_Zhu = zu;
                if (s != null) s.l_Zhu = this;
            }
            Layer = LData.Layer;
        }
        public override void DrawShow(bool al = false)
        {
            // Text width factor for labels and length, scaled by LiangGC.bili.
            double devide = 0.8 * LiangGC.bili;
            AllPoints.Clear();
            double sx = X, ex = sx + Lenght;
            // The extent is 100 beyond the neighbours on each side. Example: left UY 500, DY -300
            // and right UY 700, DY -400 give sy = 800 and ey = -500.
            double sy = 100, ey = -100;
            if (lZhu != null && rZhu != null)
            {
                sy += Math.Max(lZhu.UY, rZhu.UY);
                ey += Math.Min(lZhu.DY, rZhu.DY);
            }
            else if (lZhu != null)
            {
                sy += lZhu.UY;
                ey += lZhu.DY;
            }
            else if (rZhu != null)
            {
                sy += rZhu.UY;
                ey += rZhu.DY;
            }
            LPOINT = new Point2D(sx, ey, 0);
            RPOINT = new Point2D(ex, ey, 0);
            List<Point2D> list = new List<Point2D>();
            list.Add(new Point2D(sx, sy, 0));
            list.Add(new Point2D(sx, ey, 0));
            list.Add(new Point2D(ex, ey, 0));
            list.Add(new Point2D(ex, sy, 0));
            // The four corners are stored before the closing point is appended, so snapping sees
            // each corner once while the drawn outline is closed.
            AllPoints.Add(list.ToList());
            list.Add(new Point2D(sx, sy, 0));
            ZAN.DrawLineS(Color3ub.Gold, list, 15);

            Bottom = ey;
            VGL.Color3ub(Color3ub.White);
            txt_num_p = new Point3D(sx + Lenght / 2, (ey + sy - 200) / 2, 0);
            // DrawText's return value is kept in each anchor's Z, and the hit boxes in GetTextBox
            // read Z as the drawn text's horizontal extent.
            txt_num_p.Z = SHX.DrawText(string.IsNullOrEmpty(NumStr) ? Num.ToString() : NumStr, txt_num_p, 200, 0, 0.7, 1);
            // The label beside the left neighbour shows UpRtxt and the one beside the right shows
            // UpLtxt; GetTextBox and AddText keep the same pairing. With isJichuliang the label
            // sits 350 below the neighbour's DY, otherwise 150 above its UY.
            if (lZhu != null)
            {
                if (LiangGC.setting.isJichuliang)
                    txt_p1 = new Point3D(sx, lZhu.DY - 350, 0);
                else
                    txt_p1 = new Point3D(sx, lZhu.UY + 150, 0);

                // An empty label draws a placeholder letter in the Notext colour between two
                // SuspendData calls.
                if (string.IsNullOrEmpty(UpRtxt))
                {
                    VGL.Color3ub(LSettingFunc.Notext);
                    ZAN.SuspendData();
                    txt_p1.Z = SHX.DrawText("L", txt_p1, 250, 0, 1, 2);
                    ZAN.SuspendData();
                }
                else
                {
                    VGL.Color3ub(Color3ub.White);
                    txt_p1.Z = SHX.DrawText(ZAN.CR(UpRtxt), txt_p1, 250, 0, devide, 2);
                }
            }
            if (rZhu != null)
            {
                if (LiangGC.setting.isJichuliang)
                    txt_p2 = new Point3D(ex + 10, rZhu.DY - 350, 0);
                else
                    txt_p2 = new Point3D(ex, rZhu.UY + 150, 0);

                if (string.IsNullOrEmpty(UpLtxt))
                {
                    VGL.Color3ub(LSettingFunc.Notext);
                    ZAN.SuspendData();
                    txt_p2.Z = SHX.DrawText("R", txt_p2, 250, 0, 1, 0);
                    ZAN.SuspendData();
                }
                else
                {
                    VGL.Color3ub(Color3ub.White);
                    txt_p2.Z = SHX.DrawText(ZAN.CR(UpLtxt), txt_p2, 250, 0, devide, 0);
                }
            }

            int cell = 10;
            // Extension lines run at both ends from 600 above the top edge to 100 past the
            // dimension line.
            Point2D p1 = new Point2D(sx, sy + 600, 0);
            Point2D p2 = new Point2D(sx, sy + focusHeight + 100, 0);
            ZAN.DrawLine(Color3ub.Green, p1, p2, 0, 0);
            addPoint(p1, p2);
            p1 = new Point2D(ex, sy + 600, 0);
            p2 = new Point2D(ex, sy + focusHeight + 100, 0);
            addPoint(p1, p2);
            
            double x1 = sx, x2 = ex, y = sy + focusHeight;
            // An end with no neighbour pushes the dimension line a further 100 outward.
            if (lZhu == null)
            {
                x1 -= 100;
            }
            if (rZhu == null)
            {
                x2 += 100;
            }
            p1 = new Point2D(x1 - (lZhu != null && sy == lZhu.UY ? 0 : 100), y, 0);
            p2 = new Point2D(x2 + (rZhu != null && sy == rZhu.UY ? 0 : 100), y, 0);
            addPoint(p1, p2);
            list = new List<Point2D>(); list.Add(p1); list.Add(p2);
            addPoint(p1, p2);
            // A 100 by 100 diagonal tick crosses the dimension line at each end, and its endpoints
            // are stored as snap points.
            p1 = new Point2D(sx - 50, y - 50, 0);
            p2 = new Point2D(sx + 50, y + 50, 0);
            list = new List<Point2D>(); list.Add(p1); list.Add(p2);
            AllPoints.Add(list.ToList());
            ZAN.DrawLineS(Color3ub.Green, list, cell);

            p1 = new Point2D(ex - 50, y - 50, 0);
            p2 = new Point2D(ex + 50, y + 50, 0);
            list = new List<Point2D>(); list.Add(p1); list.Add(p2);
            AllPoints.Add(list.ToList());
            ZAN.DrawLineS(Color3ub.Green, list, cell);


            VGL.Color3ub(Color3ub.Green);
            // The length value is centred on the dimension line.
            txt_len_p = new Point3D(sx + Lenght / 2, y, 0);
            txt_len_p.Z = SHX.DrawText(Lenght.ToString(), txt_len_p, 200, 0, devide, 1);
        }
        /// <summary>
        /// Stores the segment's two ends as snap points and draws it in green.
        /// </summary>
        void addPoint(Point2D p1, Point2D p2)
        {
            List<Point2D> p = new List<Point2D>(); p.Add(p1); p.Add(p2);
            AllPoints.Add(p.ToList());
            ZAN.DrawLine(Color3ub.Green, p1, p2, 0, 0);
        }
        public override Box2D DBox()
        {
            // Repeats DrawShow's extent so the box is right even before drawing, padded 300
            // horizontally. With the example above it spans y from -500 to 800 + 1300 + 100 =
            // 2200.
            double sy = 100, ey = -100;
            if (lZhu != null && rZhu != null)
            {
                sy += Math.Max(lZhu.UY, rZhu.UY);
                ey += Math.Min(lZhu.DY, rZhu.DY);
            }
            else if (lZhu != null)
            {
                sy += lZhu.UY;
                ey += lZhu.DY;
            }
            else if (rZhu != null)
            {
                sy += rZhu.UY;
                ey += rZhu.DY;
            }
            return new Box2D(X - 300, ey, X + Lenght + 300, sy + focusHeight + 100);
        }
        public override Entity Copy()
        {
            return this;
        }
        public override bool GridPick(Box2D e)
        {
            // The item counts as picked when the pick box overlaps DBox.
            return e.Intersection(DBox());
        }
        public override System.Windows.Forms.TextBox GetTextBox()
        {
            // The mouse position is tested against the left label, right label, length and number
            // boxes in that order, and the first hit decides change_txt and the starting text.
            Point3D p = Document.MousePoint;
            string s = "";
            Box2D b = new Box2D();
            if (lZhu != null && isEditR(p, txt_p1, ref b))
            {
                change_txt = 0; s = UpRtxt;
            }
            else if (rZhu != null && isEditL(p, txt_p2, ref b))
            {
                change_txt = 1; s = UpLtxt;
            }
            else if (isEditCenter(p, txt_len_p, ref b))
            {
                change_txt = 2; s = Lenght.ToString();
            }
            else if (isEditCenter(p, txt_num_p, ref b))
            {
                change_txt = 3; s = NumStr;
            }
            // Each isEdit call overwrites b even on a miss, so when all four miss, b holds the
            // number box; this second containment test is what returns null then.
            if (!b.isZero)
            {
                if (b.Intersection(p))
                {
                    // A single space stands in for empty text.
                    System.Windows.Forms.TextBox textBox = this.ThisTextBox(b, 380, s.Length > 0 ? s : (s + " "));
                    textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    // The edit is committed when focus leaves the box.
                    textBox.Leave += textBox_Leave;
                    textBox.BackColor = System.Drawing.Color.Black;
                    textBox.ForeColor = System.Drawing.Color.White;
                    textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    return textBox;
                }
            }
            return null;
        }
        private bool isEditCenter(Point3D pt1, Point3D pt, ref Box2D b)
        {
            // Example: anchor (1000, 500) with width 400 gives x from 700 to 1300 and y from 400
            // to 800.
            b = new Box2D(pt.X - pt.Z / 2 - 100, pt.Y - 100, pt.X + pt.Z / 2 + 100, pt.Y + 300);
            return b.Intersection(pt1);
        }
        private bool isEditR(Point3D pt1, Point3D pt, ref Box2D b)
        {
            // This box grows leftward from the anchor by the text width; isEditL grows it
            // rightward.
            b = new Box2D(pt.X - pt.Z - 100, pt.Y - 100, pt.X + 100, pt.Y + 300);
            return b.Intersection(pt1);
        }
        private bool isEditL(Point3D pt1, Point3D pt, ref Box2D b)
        {
            b = new Box2D(pt.X - 100, pt.Y - 100, pt.X + pt.Z + 100, pt.Y + 300);
            return b.Intersection(pt1);
        }
        private void textBox_Leave(object sender, EventArgs e)
        {
            string p = ((System.Windows.Forms.TextBox)sender).Text.Trim();
            switch (change_txt)
            {
                case 0:
                    // Label edits pass through Steel.Extract(5, …) and push an undo step only when
                    // the result differs. Length edits go to WriteLeng, and number edits are
                    // assigned with no undo step.
                    string restr = Steel.Extract(5, ref p, false);
                    if (restr != UpRtxt)
                    {
                        UndoClass.AddUndo();
                        UpRtxt = restr;
                    }
                    break;
                case 1:
                    string restr2 = Steel.Extract(5, ref p, false);
                    if (restr2 != UpLtxt)
                    {
                        UndoClass.AddUndo();
                        UpLtxt = restr2;
                    }
                    break;
                case 2:
                    WriteLeng(p);
                    break;
                case 3:
                    NumStr = p.Trim();
                    break;
            }
        }
        private void remove()
        {
            // Removes this item and its right neighbour from the shared lists and links the item
            // after them to this item's left neighbour. It lowers Num by one on every item further
            // right, then rebuilds LiangView.
            LiangGC.Liang.lzList.Remove(LData);
            LiangGC.Liang.ZhuList.Remove(zhuData);
            if (rZhu != null)
            {
                LiangGC.Liang.lzList.Remove(LData.r_Zhu);
                LiangGC.Liang.LiangList.Remove((KuaData)LData.r_Zhu);
                if (rZhu.rZhu != null)
                {
                    rZhu.rZhu.l_Zhu = this.l_Zhu;
                    LZCommon entity = rZhu.rZhu;
                    entity.Created();
                    while (entity != null)
                    {
                        if (entity is Zhu) (entity as Zhu).Num -= 1;
                        if (entity is Liang) (entity as Liang).Num -= 1;

                        entity.Created();
                        entity = entity.r_Zhu;
                    }
                }

                LiangGC.Liang.lzList.Remove(rZhu.LData);
                LiangGC.Liang.LiangList.Remove((KuaData)rZhu.LData);
            }
            LiangGC.LiangView = new LiangJiHe(LiangGC.Liang);
            LiangGC.LiangView.Created();
        }
        /// <summary>
        /// 定位点
        /// </summary>
        /// <returns></returns>
        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            // Stored snap points win over the axis-extension snaps below.
            if (AllPoints == null || AllPoints.Count == 0) return null;
            for (int i = 0; i < AllPoints.Count; i++)
            {
                List<Point2D> subpt = AllPoints[i];
                for (int j = 0; j < subpt.Count; j++)
                {
                    if (e.Intersection(subpt[j]))
                        return new CatchEndPoint(subpt[j]);
                }
            }
            // The extension snap applies only when the pick box lies wholly more than 100 below
            // the corner and straddles its X. It keeps p.Y, so the snap slides along the vertical
            // line through the corner.
            if (e.Y2 < LPOINT.Y - 100 && LPOINT.X >= e.X1 && LPOINT.X <= e.X2)
            {
                CatchLatelyPoint p1 = new CatchLatelyPoint(new Point2D(LPOINT.X, p.Y, 0));
                p1.Name = "左轴网线延长线";
                return p1;
            }
            if (e.Y2 < RPOINT.Y - 100 && RPOINT.X >= e.X1 && RPOINT.X <= e.X2)
            {
                CatchLatelyPoint p2 = new CatchLatelyPoint(new Point2D(RPOINT.X, p.Y, 0));
                p2.Name = "右轴网线延长线";
                return p2;
            }
            return null;
        }
        /// <summary>
        /// 桩关联
        /// </summary>
        /// <param name="Pinchs"></param>
        public override void GetPinch(List<Pinch> Pinchs)
        {
            // Both corner grips share one preview callback and one finish callback.
            Pinch p1 = new Pinch(null, LPOINT, 0);
            Pinch p2 = new Pinch(null, RPOINT, 0);
            p1.DrawSub = drawPinch;
            p2.DrawSub = drawPinch;
            p1.MoveEnd = moveend;
            p2.MoveEnd = moveend;
            Pinchs.Add(p1);
            Pinchs.Add(p2);
        }
        private bool moveend(Pinch pt, Entity e)
        {
            // Adds a vertical LiangLine at the released X, from 200 above the start height down to
            // pt.Y or -gjin_jianju*10 - 200, whichever is lower. Example: gjin_jianju 50 and pt.Y
            // -300 give min(-300, -700) = -700. It always returns false.
            LiangLine FGX = new LiangLine(pt.X, pt.nY + 200, Math.Min(pt.Y, -LiangGC.setting.gjin_jianju * 10 - 200));
            Document.AddEntity(FGX);
            LiangGC.ListFGX.Add(FGX);
            return false;
        }
        void drawPinch(Pinch pt, Entity e)
        {
            // Previews the drag with a green line at the start height and a red arrowhead; s flips
            // the arrowhead to point in the drag direction. The blue line previews the line
            // moveend will add.
            ZAN.DrawLine(Color3ub.Green, pt.nX, pt.nY, pt.X, pt.nY, 1, 63);
            int s = pt.nX <= pt.X ? 1 : -1;
            ZAN.DrawLine(Color3ub.Red, pt.X, pt.nY, pt.X - 70 * s, pt.nY + 50, 0, 0);
            ZAN.DrawLine(Color3ub.Red, pt.X, pt.nY, pt.X - 70 * s, pt.nY - 50, 0, 0);
            ZAN.DrawLine(Color3ub.RoyalBlue, pt.X, pt.nY + 200, pt.X, pt.Y, 0, 0);

        }
        public override void DeleteText(int i)
        {
            // Index 0 clears both labels before base handling.
            if (i == 0)
            {
                UpLtxt = "";
                UpRtxt = "";
            }
            base.DeleteText(i);
        }
        public override void AddText(int i, object s, Point2D pt)
        {
            // Except for index 9, an item whose CAD start and end coincide ignores placed text.
            if (i != 9)//不是智能梁布置辅助
                if (LData.CAD_SP.X == LData.CAD_EP.X && LData.CAD_SP.Y == LData.CAD_EP.Y) return;
            if (i == 0)
            {
                string p = (string)s;
                string restr = Steel.Extract(5, ref p, false);
                // When both CAD endpoints have X zero, the label is chosen by pt.Y; the block
                // below applies the same rule by pt.X when both have Y zero.
                if (LData.CAD_SP.X == 0 && LData.CAD_EP.X == 0)
                {
                    // Text beyond the middle of a right neighbour that itself continues further
                    // right goes to base handling.
                    if ((rZhu != null && rZhu.rZhu != null && pt.Y > (rZhu.LData.CAD_SP.Y + rZhu.Lenght / 2)))
                    {
                        base.AddText(i, s, pt);
                        return;
                    }
                    if (rZhu != null && lZhu != null)
                    {
                        // With both neighbours, text at or below CAD_SP.Y + Lenght/2 becomes
                        // UpRtxt, and text above it becomes UpLtxt.
                        if (pt.Y <= LData.CAD_SP.Y + Lenght / 2) UpRtxt = restr;
                        else UpLtxt = restr;
                    }
                    else if (lZhu != null)
                    {
                        UpRtxt = restr;
                    }
                    else if (rZhu != null)
                    {
                        UpLtxt = restr;
                    }
                    return;
                }
                if (LData.CAD_SP.Y == 0 && LData.CAD_EP.Y == 0)
                {
                    if ((rZhu != null && rZhu.rZhu != null && pt.X > (rZhu.LData.CAD_SP.X + rZhu.Lenght / 2)))
                    {
                        base.AddText(i, s, pt);
                        return;
                    }
                    if (rZhu != null && lZhu != null)
                    {
                        if (pt.X <= LData.CAD_SP.X + Lenght / 2) UpRtxt = restr;
                        else UpLtxt = restr;
                    }
                    else if (lZhu != null)
                    {
                        UpRtxt = restr;
                    }
                    else if (rZhu != null)
                    {
                        UpLtxt = restr;
                    }
                    return;
                }
                // Otherwise each neighbour's CAD segment is cut to its half nearest this item when
                // that neighbour continues further. The two segments are then joined: parallel
                // ones are each extended by Lenght/2, and others meet at their intersection.
                Line2D line1 = new Line2D(), line2 = new Line2D();
                if (lZhu != null)
                {
                    line1 = new Line2D(lZhu.LData.CAD_SP, lZhu.LData.CAD_EP);
                    if (lZhu.lZhu != null) line1 = new Line2D(line1.MidPoint, lZhu.LData.CAD_EP);
                }
                if (rZhu != null)
                {
                    line2 = new Line2D(rZhu.LData.CAD_SP, rZhu.LData.CAD_EP);
                    if (rZhu.rZhu != null) line2 = new Line2D(rZhu.LData.CAD_SP, line2.MidPoint);
                }
                if (rZhu != null && lZhu != null)
                {
                    if (line1.Parallel(line2, 2))//平行线求相交点
                    {
                        double h = Lenght / 2;
                        line1.EndPoint = line1.YanEpt(h);
                        line2.StartPoint = line2.YanSpt(h);
                    }
                    else
                    {
                        Point2D pt3 = line1.IntersectPt(line2);
                        line1.EndPoint = pt3; line2.StartPoint = pt3;
                    }
                }
                else if (lZhu != null)
                {
                    // With a single neighbour, its segment is run to this item's CAD endpoint on
                    // that side.
                    line1.EndPoint = LData.CAD_EP;
                }
                else if (rZhu != null)
                {
                    line2.StartPoint = LData.CAD_SP;
                }
                // Text within 10 of either segment sets the matching label, and text that hits
                // neither falls through to base handling.
                if (line1.Method && line1.Contains(line1.RecentlyPt(pt), 10))
                {
                    UpRtxt = (string)s;
                    return;
                }
                if (line2.Method && line2.Contains(line2.RecentlyPt(pt), 10))
                {
                    UpLtxt = (string)s;
                    return;
                }
            }
            if (i == 3)
            {
                // In the axis-aligned cases, text more than 200 past CAD_EP goes to base handling.
                // Text past CAD_SP minus 200 sets NumStr, and anything else returns with nothing
                // set.
                if (LData.CAD_SP.X == 0 && LData.CAD_EP.X == 0)
                {
                    //标注编号
                    if (pt.Y > LData.CAD_EP.Y + 200)
                    {
                        base.AddText(i, s, pt);
                        return;
                    }
                    if (pt.Y > LData.CAD_SP.Y - 200)
                        NumStr = (string)s;
                    return;
                }
                if (LData.CAD_SP.Y == 0 && LData.CAD_EP.Y == 0)
                {
                    if (pt.X > LData.CAD_EP.X + 200)
                    {
                        base.AddText(i, s, pt);
                        return;
                    }
                    if (pt.X > LData.CAD_SP.X - 200)
                        NumStr = (string)s;
                    return;
                }
                // In the general case, the own CAD segment is extended 200 at each end, text
                // within 10 of it sets NumStr, and other text falls to base handling.
                var line = new Line2D(LData.CAD_SP, LData.CAD_EP);
                line.StartPoint = line.YanSpt(200);
                line.EndPoint = line.YanEpt(200);
                if (line.Contains(line.RecentlyPt(pt), 10))
                {
                    NumStr = (string)s;
                    return;
                }
            }
            if (i == 7)
            {
                //如果左右横梁点移动
                if (l_Zhu != null && r_Zhu != null)
                {
                    // Here s is a Line2D; when it crosses this item and both neighbours exist, a
                    // signed offset is applied to rZhu.MoveY.
                    var line = (Line2D)s;
                    var p = new Line2D(LData.CAD_SP, LData.CAD_EP).MidPoint;
                    int up = 0;
                    if (LData.CAD_SP.X == 0 && LData.CAD_EP.X == 0)
                    {
                        if ((line.Y1 < p.Y && line.Y2 > p.Y) || (line.Y1 > p.Y && line.Y2 < p.Y))
                        {
                            // Example: line (500, -100) to (300, 100) crossing p.Y = 0 gives up =
                            // 200, and Y1 < Y2 keeps the sign.
                            up = (int)(line.X1 - line.X2);
                            if (line.Y1 > line.Y2) up = -up;
                        }
                    }
                    else if (LData.CAD_SP.Y == 0 && LData.CAD_EP.Y == 0)
                    {
                        if ((line.X1 < p.X && line.X2 > p.X) || (line.X1 > p.X && line.X2 < p.X))
                        {
                            up = (int)(line.Y2 - line.Y1);
                            if (line.X1 > line.X2) up = -up;
                        }
                    }
                    else
                    {
                        var l1 = new Line2D(l_Zhu.LData.CAD_SP, l_Zhu.LData.CAD_EP);
                        var l2 = new Line2D(r_Zhu.LData.CAD_SP, r_Zhu.LData.CAD_EP);
                        // When the line starts within 50 of the left neighbour and ends within 50
                        // of the right, up is the truncated distance from its end to a line
                        // through its start parallel to the left neighbour, negated when Position
                        // returns 1. The reversed case uses the right neighbour's direction and
                        // negates on -1.
                        if (l1.Contains(l1.RecentlyPt(line.StartPoint), 50) && l2.Contains(l2.RecentlyPt(line.EndPoint), 50))
                        {
                            var dir = l1.Vector;
                            l1 = new Line2D(line.StartPoint, line.StartPoint + dir);
                            up = (int)(l1.RecentlyPt(line.EndPoint) - line.EndPoint).Length;
                            if (l1.Position(line.EndPoint) == 1)
                                up = -up;
                        }
                        else if (l1.Contains(l1.RecentlyPt(line.EndPoint), 50) && l2.Contains(l2.RecentlyPt(line.StartPoint), 50))
                        {
                            var dir = l2.Vector;
                            l2 = new Line2D(line.StartPoint, line.StartPoint + dir);
                            up = (int)(l2.RecentlyPt(line.EndPoint) - line.EndPoint).Length;
                            if (l2.Position(line.EndPoint) == -1)
                                up = -up;
                        }
                    }
                    // A zero offset, including a line that crosses nothing, falls through to base
                    // handling.
                    if (up != 0)
                    {
                        rZhu.MoveY = up;
                        return;
                    }
                }
                
            }
            base.AddText(i, s, pt);
        }

    }
}
