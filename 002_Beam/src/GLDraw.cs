/*
 * Replays recorded drawing data onto a Graphics. Callers set PageBox, ViewBox, DataS and
 * ColorMode, then call Draw. Each byte[] record starts with a type code, followed by doubles read
 * at fixed byte offsets, and all output is clipped to PageBox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Bamboo;
using Cherry;

namespace Beam
{
    public enum GLDrawColorMode { Black, White, Cololr }

    /// <summary>
    /// 打印绘制：把画布记录的图形数据（ZAN：10 直线，11 多段线，21 填充，13 圆，12 文字）按
    /// ViewBox 到 PageBox 的比例画到 GDI+ 上。记录中不带颜色，黑白两种模式之外的彩色模式也用黑色。
    /// </summary>
    public static class GLDraw
    {
        public static Rectangle PageBox;
        public static Box2D ViewBox;
        public static List<byte[]> DataS = new List<byte[]>();
        public static GLDrawColorMode ColorMode = GLDrawColorMode.Black;

        public static void Draw(Graphics g)
        {
            if (DataS == null || ViewBox.Width <= 0 || ViewBox.Height <= 0) return;
            // One scale for both axes keeps shapes undistorted. PageBox 800×600 and ViewBox
            // 4000×2000 give k = min(0.2, 0.3) = 0.2, which leaves spare height at the bottom.
            double k = Math.Min(PageBox.Width / ViewBox.Width, PageBox.Height / ViewBox.Height);
            Color c = Color.Black;
            if (ColorMode == GLDrawColorMode.White)
            {
                g.FillRectangle(Brushes.Black, PageBox);
                c = Color.White;
            }
            // World Y runs up and screen Y runs down, so y is measured down from the view's top
            // edge Y2, and x from its left edge X1.
            Func<double, double, PointF> P = (x, y) => new PointF((float)(PageBox.X + (x - ViewBox.X1) * k), (float)(PageBox.Y + (ViewBox.Y2 - y) * k));
            g.SetClip(PageBox);
            using (Pen pen = new Pen(c))
            using (Brush br = new SolidBrush(c))
                foreach (byte[] b in DataS)
                {
                    Func<int, double> d = i => BitConverter.ToDouble(b, i);
                    if (b[0] == 10) g.DrawLine(pen, P(d(1), d(9)), P(d(17), d(25)));
                    else if (b[0] == 13) g.DrawEllipse(pen, P(d(1) - d(17), d(9) + d(17)).X, P(d(1) - d(17), d(9) + d(17)).Y, (float)(d(17) * 2 * k), (float)(d(17) * 2 * k));
                    else if (b[0] == 12) SHX.GDIDrawText(g, c, Encoding.Unicode.GetString(b, 41, b.Length - 41), P(d(25), d(33)), d(1) * k, d(17), d(9));
                    else if (b[0] == 11 || b[0] == 21)
                    {
                        // Points are 16-byte x/y pairs starting at byte 10.
                        PointF[] ps = Enumerable.Range(0, (b.Length - 10) / 16).Select(i => P(d(10 + i * 16), d(18 + i * 16))).ToArray();
                        // A record with fewer than two points is skipped, because GDI+ polygon and
                        // line calls need at least two.
                        if (ps.Length < 2) continue;
                        if (b[0] == 21) g.FillPolygon(br, ps);
                        else if (b[1] == 1) g.DrawPolygon(pen, ps);
                        else g.DrawLines(pen, ps);
                    }
                }
            g.ResetClip();
        }
    }
}
