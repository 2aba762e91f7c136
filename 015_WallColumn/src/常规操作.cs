/*
 * Default editing tool for the drawing. A left press either grabs a grip or, if nothing is picked,
 * starts a rubber-band OrderLine; MouseMove drags the grip or stretches that line, and MouseUp
 * either spaces the Z_Bar items under the line evenly or cleans up after a ColumnBox grip drag. A
 * double click opens a text box over a dimension label of the first ColumnLine. Leaving that box
 * resizes the column: it moves vertices of a ColumnBox or sets the radius of a ColumnArc. Space
 * and F9 act on Doc.Blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using W3 = System.Windows.Forms;
using Cherry; using Bamboo;
using Post;

namespace WallColumn
{
    public class 常规操作 : ToolBase
    {
        public override void LMouseDown(int x, int y)
        {
            Point3D pt = MousePoint;
            Doc.SelectPinch(pt);
            if (Doc.SelePinch != null)
            {
                // Remembers the grabbed grip's coordinates as a CatchPt.
                Doc.SangPoint = new CatchPt(Doc.SelePinch.nX, Doc.SelePinch.nY, "");
            }
            else
            {
                Doc.Selections = null;
                // With no grip hit, a pick is tried with an empty box. If that selects an entity,
                // no line is started.
                Doc.MousePlot(new Box2D(),true);
                Doc.DPaint();
                if (Doc.SeleEntity != null) return;
                
                // The line starts with zero length; MouseMove moves its end point.
                Doc.DrawEntity = new OrderLine(pt, pt);
            }
        }

        public override void RMouseDown(int x, int y)
        {
        }
        public override void MouseUp(int x, int y)
        {
            if (Doc.DrawEntity != null)
            {
                if ((Doc.DrawEntity as OrderLine).isTrue)
                {
                    // Only bars for which the line's isAbove test passes take part.
                    List<Z_Bar> zhu = Doc.OfType<Z_Bar>().Where(p => (Doc.DrawEntity as OrderLine).isAbove(p)).ToList();
                    // With two bars or fewer there are no middle bars to move.
                    if (zhu.Count > 2)
                    {
                        // Sorting puts the two outer bars at the ends; they stay in place and the
                        // others are spaced between them.
                        Z_Bar.OrderBy(zhu);
                        Line2D pline = new Line2D(zhu[0].Point, zhu.Last().Point);
                        // Equal gap along the first-to-last line. Example: 4 bars from (0,0) to
                        // (300,0) give a gap of 100, so the middle bars go to 100 and 200.
                        double num = pline.Length / (zhu.Count - 1);
                        double dex = num;
                        double[] d = pline.SinCos();
                        for (int i = 1; i < zhu.Count - 1; i++)
                        {
                            // Each middle bar is moved to the first bar plus a multiple of the gap
                            // along the line's direction. d[1] scales the X offset and d[0] scales
                            // the Y offset.
                            double nx = dex * d[1] + zhu[0].X;
                            double ny = dex * d[0] + zhu[0].Y;
                            zhu[i].Point = new Point2D(nx, ny, 0);
                            dex = dex + num;
                        }
                    }
                }
                Doc.DrawEntity = null;
                Doc.DPaint();
            }
            if (Doc.SeleEntity is ColumnBox)
            {
                (Doc.SeleEntity as ColumnBox).DelPot();
                Doc.UpdatePinch();
            }
        }
        public override void MouseMove(int x, int y)
        {
            if (Doc.SelePinch != null)
            {
                // This snapped point is used unless a ColumnBox grip is dragged with no catch
                // point.
                Point3D pt = Doc.FindPoint(Doc.SelePinch);
                if (Doc.SeleEntity is ColumnBox && Doc.CatchPoint == null)
                {
                    // Integer division truncates toward zero, so the grip snaps to a 10-unit grid:
                    // X 123.7 becomes 120, and -57 becomes -50.
                    int ndx = (int)Doc.MousePoint.X / 10;
                    int ndy = (int)Doc.MousePoint.Y / 10;
                    Point2D pt2 = new Point2D(ndx * 10, ndy * 10, 0);
                    Doc.SelePinch.Point = pt2;
                }
                else
                {
                    Doc.SelePinch.Point = pt;
                }
                Doc.DPaint();
            }
            if (Doc.DrawEntity is OrderLine)
            {
                (Doc.DrawEntity as OrderLine).EP = MousePoint;
                Doc.DPaint();
            }
        }
        public override void DoubleClick(int x, int y)
        {
            if (Doc.SeleEntity != null) return;
            // Only the first ColumnLine is dimensioned, and its distinct sorted X and Y values
            // mark the dimension boundaries.
            List<ColumnLine> zhu = Doc.OfType<ColumnLine>();
            if (zhu.Count == 0) return;
            List<double> listX = new List<double>();
            List<double> listY = new List<double>();
            listX.AddRange(zhu[0].GetX());
            listY.AddRange(zhu[0].GetY());
            listX = listX.Distinct().OrderBy(p => p).ToList();
            listY = listY.Distinct().OrderBy(p => p).ToList();
            if (listX.Count == 0 || listY.Count == 0) return;
            if (listX.Count > 1)
            {
                for (int i = 0; i < listX.Count; i++)
                {
                    if (i > 0)
                    {
                        // The label shows the rounded gap between neighbouring X values. dxf is
                        // half of its text width at height 80.
                        int dnum = (int)Math.Round(listX[i] - listX[i - 1]);
                        double dxf = SHX.GetWidth(dnum.ToString(), 80, 0.7) / 2;
                        // X labels sit at the gap's midpoint, 190 below the smallest Y, in an
                        // 80-high box.
                        Point2D pt = new Point2D((listX[i] + listX[i - 1]) / 2, listY[0] - 190, 0);
                        //标注可编辑
                        Box2D box = new Box2D(pt.X - dxf, pt.Y, pt.X + dxf, pt.Y + 80);
                        if (box.Intersection(Doc.MousePoint))
                        {
                            double dy = (box.Y1 + box.Y2 + 80) / 2;
                            double dx = box.X1;
                            // The model text height of 80 is divided by the zoom to get a screen
                            // size for the editor.
                            double size = 80 / Doc.ZoomNum;
                            
                            W3.TextBox TB = ThisTextBox((int)(size / 1.5), dnum.ToString(), (int)size, Doc.GetFromPoint(dx, dy));
                            TB.Name = "尺寸标注编辑X";
                            // Tag holds the upper boundary X and the old value; textBox_LeaveX
                            // compares the old value with the typed one.
                            TB.Tag = new double[2] { listX[i], dnum };
                            TB.TextChanged += Doc.textBox_TextChanged;
                            TB.Leave += Doc.textBox_Leave;
                            TB.Leave += textBox_LeaveX;
                            Doc.textBox_TextChanged(TB, null);
                            Doc.Controls.Add(TB);
                            TB.Focus();
                            return;
                        }
                    }
                }
            }
            if (listY.Count > 1)
            {
                for (int i = 0; i < listY.Count; i++)
                {
                    if (i > 0)
                    {
                        int dnum = (int)Math.Round(listY[i] - listY[i - 1]);
                        double dxf = SHX.GetWidth(dnum.ToString(), 80, 0.7) / 2;
                        // Y labels sit 160 left of the smallest X, in an 80-wide box that ends at
                        // that point.
                        Point2D pt = new Point2D(listX[0] - 160, (listY[i] + listY[i - 1]) / 2, 0);
                        //标注可编辑
                        Box2D box = new Box2D(pt.X - 80, pt.Y - dxf, pt.X, pt.Y + dxf);
                        if (box.Intersection(Doc.MousePoint))
                        {
                            double dy = (box.Y1 + box.Y2 + 80) / 2;
                            double dx = box.X1;
                            double size = 80 / Doc.ZoomNum;
                            
                            W3.TextBox TB = ThisTextBox((int)(size / 1.5), dnum.ToString(), (int)size, Doc.GetFromPoint(dx, dy));
                            TB.Name = "尺寸标注编辑Y";
                            TB.Tag = new double[2] { listY[i], dnum };
                            TB.TextChanged += Doc.textBox_TextChanged;
                            TB.Leave += Doc.textBox_Leave;
                            TB.Leave += textBox_LeaveY;
                            Doc.textBox_TextChanged(TB, null);
                            Doc.Controls.Add(TB);
                            TB.Focus();
                            return;
                        }
                    }
                }
            }
        }

        private void textBox_LeaveX(object sender, EventArgs e)
        {
            string str = (sender as W3.TextBox).Text;
            if (str.Trim() == "")
                return;
            // The typed value replaces the dimension that was edited.
            double dv = ZAN.CDbl(str);
            ColumnLine column = Doc.First(m => m is ColumnLine) as ColumnLine;
            if (column == null) return;
            // For a ColumnArc the value is read as a diameter. Values under 100 are ignored.
            if (column is ColumnArc)
            {
                if (dv < 100)
                    return;
                (column as ColumnArc).Radius = dv / 2;
            }
            else
            {
                double[] dd = (double[])(sender as W3.TextBox).Tag;
                // dvv is the old value minus the new one. Example: changing 500 to 600 gives -100,
                // so every vertex at or beyond the boundary moves +100 in X.
                double dvv = dd[1] - dv;
                if (dvv == 0) return;
                ColumnBox wall = column as ColumnBox;
                for (int i = 0; i < wall.Count; i++)
                {
                    if (wall[i].X >= dd[0])
                        wall[i] = wall[i] - new Point2D(dvv, 0, 0);
                }
                // Created is called after the vertices are moved.
                wall.Created();
            }
        }
        private void textBox_LeaveY(object sender, EventArgs e)
        {
            string str = (sender as W3.TextBox).Text;
            if (str.Trim() == "")
                return;
            double dv = ZAN.CDbl(str);
            ColumnLine column = Doc.First(m => m is ColumnLine) as ColumnLine;
            if (column == null) return;
            if (column is ColumnArc)
            {
                if (dv < 100)
                    return;
                (column as ColumnArc).Radius = dv / 2;
            }
            else
            {
                double[] dd = (double[])(sender as W3.TextBox).Tag;
                // Works like the X case but shifts vertices at or above the boundary Y.
                double dvv = dd[1] - dv;
                if (dvv == 0) return;
                if (!(column is ColumnBox)) return;
                ColumnBox wall = column as ColumnBox;
                for (int i = 0; i < wall.Count; i++)
                {
                    if (wall[i].Y >= dd[0])
                        wall[i] = wall[i] - new Point2D(0, dvv, 0);
                }
                wall.Created();
            }
        }
        public override void KeyDown(W3.KeyEventArgs e)
        {
            if (e.KeyData == W3.Keys.Space)
            {
                // Space toggles isLuo only when the first ColumnLine in Blocks is a ColumnArc.
                ColumnLine ch = Doc.Blocks.FirstOrDefault(m => m is ColumnLine) as ColumnLine;
                if (ch != null && ch is ColumnArc) (ch as ColumnArc).isLuo = !(ch as ColumnArc).isLuo;
            }
            if(e.KeyData == W3.Keys.F9)
            {
                DayangE.JianCuo(Doc.Blocks, true, true);
            }
            // The view is repainted after any key, not only Space or F9.
            Doc.DPaint();
        }
    }
}
