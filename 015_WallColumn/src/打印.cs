/*
 * A tool that picks a rectangle with two left clicks and prints the drawing inside it. The
 * rectangle follows the mouse between the clicks. The second click hands the box corners to Doc
 * and prints through Doc.PrintPage. A right click leaves the tool.
 */
using System;
using Cherry; using Bamboo;
namespace WallColumn
{
    class 打印 : ToolBase
    {
        Type ts = null;
        Func<Entity, bool> PD;
        string msg = "";
        public 打印(Type t = null, string s = "选择对象", Func<Entity, bool> pd = null)
        {
            ts = t;
            msg = s;
            PD = pd;
        }
        public override void Initialization()
        {
            Doc.SeleEntity = null;
            Doc.DrawEntity = null;
            Doc.CursorV = CursorValue.Catch;
            Doc.CoomString = msg;
        }
        public override void LMouseDown(int x, int y)
        {
            // The first click only starts the rectangle at the mouse point; MouseMove then updates
            // its end point.
            if (Doc.DrawEntity == null)
            {
                Doc.DrawEntity = new Rectangular(Doc.MousePoint, Doc.MousePoint);
                return;
            }
            Box2D box = Doc.DrawEntity.DBox();
            Doc.DrawEntity = null;
            System.Drawing.Printing.PrintDocument _Pdoc;
            _Pdoc = new System.Drawing.Printing.PrintDocument();
            Doc.PrintPage_Sp = new Point2D(box.X1, box.Y1, 0);
            Doc.PrintPage_Ep = new Point2D(box.X2, box.Y2, 0);
            _Pdoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Doc.PrintPage);
            // Prints straight to the default printer settings, with no print dialog.
            _Pdoc.Print();
        }
        public override void RMouseDown(int x, int y)
        {
            // Clearing Doc.Tool ends this tool, and any unfinished rectangle is left as
            // Doc.DrawEntity.
            Doc.Tool = null;
            Doc.DPaint();
        }
        public override void MouseMove(int x, int y)
        {
            if (Doc.DrawEntity != null) ((Doc.DrawEntity as Rectangular)).EndPoint = Doc.MousePoint;
            Doc.DPaint();
        }
    }


}
