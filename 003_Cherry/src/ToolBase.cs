/*
 * Default tool behaviour for the drawing: a click on empty space starts a rectangle, mouse moves
 * stretch it, and the next click box-selects with it. Doc.DrawEntity carries the rectangle between
 * calls, so LMouseDown and MouseMove expect it to be a Rectangular whenever it is set. The other
 * handlers are empty hooks for derived tools.
 */
using System.Windows.Forms;
using Bamboo;

namespace Cherry
{
    public class ToolBase
    {
        public Drawing Doc;

        public virtual void Initialization() { }
        public virtual void LMouseDown(int x, int y)
        {
            // First click: AloneSelect tries a single pick at the pixel, and only when it finds
            // nothing does a zero-size rectangle start at the mouse point.
            if (Doc.DrawEntity == null)
            {
                Entity v = Doc.AloneSelect(x, y, true);
                if (v == null)
                    Doc.DrawEntity = new Rectangular((Point2D)MousePoint, (Point2D)MousePoint);
            }
            else
            {
                Rectangular r = (Rectangular)Doc.DrawEntity;
                // Second click: the rectangle's box and isR go to BoxSelect unless right Shift is
                // held, and DrawEntity is cleared either way.
                if (!ZAN.isKeyDown((uint)System.Windows.Forms.Keys.RShiftKey)) Doc.BoxSelect(r.DBox(), r.isR, true);
                Doc.DrawEntity = null;
            }
        }
        public virtual void RMouseDown(int x, int y) { }
        public virtual void MouseMove(int x, int y)
        {
            // Moves the rectangle's far corner to the pointer, then repaints so the box follows
            // the mouse.
            if (Doc.DrawEntity != null)
                ((Rectangular)Doc.DrawEntity).EndPoint = (Point2D)MousePoint;
            //以下为显示框选
            Doc.DPaint();
        }
        public virtual void MouseUp(int x, int y) { }
        public virtual void KeyDown(KeyEventArgs e) { }
        public virtual void KeyUp(KeyEventArgs e) { }
        public virtual void InputEvent(string e) { }
        public virtual void DoubleClick(int x, int y) { }
        public Point3D MousePoint
        {
            get { return Doc.MousePoint; }
        }
        public void AddEntity(Entity e)
        {
            Doc.AddEntity(e);
        }
        public void AddEntity(Entity e, bool record)
        {
            Doc.AddEntity(e, record);
        }
        /// <summary>
        /// Run when the tool finishes (TooLBoxSelect's right click).
        /// </summary>
        public System.Action FUNN;
        protected TextBox ThisTextBox(int FH, string txt, int H, System.Drawing.Point pt)
        {
            return new TextBox()
            {
                BorderStyle = BorderStyle.FixedSingle,
                Font = new System.Drawing.Font("宋体", (float)FH),
                Multiline = true,
                Text = txt,
                Height = H,
                Location = pt
            };
        }
    }
}
