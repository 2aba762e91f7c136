/*
 * Crops a region from a snapshot of the screen. The constructor copies the primary screen into a
 * bitmap and shows it as the background of a borderless window covering that screen. A left drag
 * tracks a rectangle that is drawn in red, and releasing the button crops that area. The crop goes
 * into pictureBox1 if one is set; otherwise it goes into dgv when dgv is a MingXiBiao. A right
 * click closes the window.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace CaptureImageToolDemo
{
    /// <summary>
    /// 截屏: shows the screen as it was, lets a rectangle be dragged over it and puts that part
    /// into pictureBox1 (the cover picture) or, without one, as a picture row into dgv.
    /// </summary>
    public class FormCSharpWinDemo : Form
    {
        public DataGridView dgv;
        public PictureBox pictureBox1;
        Bitmap screen;
        Point start;
        Rectangle sel;

        public FormCSharpWinDemo()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
            DoubleBuffered = true;
            Cursor = Cursors.Cross;
            screen = new Bitmap(Bounds.Width, Bounds.Height);
            // The copy is taken before the form is shown, so the form is not in the picture.
            using (Graphics g = Graphics.FromImage(screen)) g.CopyFromScreen(0, 0, 0, 0, Bounds.Size);
            BackgroundImage = screen;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) Close();
            start = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Min/Max allow dragging in any direction: from (100,80) to (40,20) gives X 40, Y 20,
            // 60 by 60.
            sel = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(Pens.Red, sel);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Takes the release point as the rectangle's final corner; e.Button is Left here.
            OnMouseMove(e);
            // A click or a drag smaller than 2 pixels leaves the window open.
            if (sel.Width < 2 || sel.Height < 2) return;
            Bitmap bmp = screen.Clone(sel, screen.PixelFormat);
            if (pictureBox1 != null) pictureBox1.Image = bmp;
            else if (dgv is DataTables.MingXiBiao) ((DataTables.MingXiBiao)dgv).ArrayListToDetailTable(dgv, new ArrayList { bmp }, null, -1);
            Close();
        }
    }
}
