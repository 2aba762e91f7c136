using Bamboo;
using System.Runtime.CompilerServices;
namespace Cherry
{
   /// <summary>
   /// Area-selection tool; it shows a Rectangular held in Doc.DrawEntity, and LMouseDown does
   /// nothing here.
   /// </summary>
   public class TooLBoxSelect:ToolBase
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialization()
        {
            Doc.DrawEntity = null;
            Doc.CursorV = 1;
            Doc.CoomString = "选区操作";
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LMouseDown(int x, int y)
        {
           
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RMouseDown(int x, int y)
        {
            Doc.Tool = null;
            Doc.DPaint();
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public override void MouseMove(int x, int y)
        {
           
            // Uses the raw MousePoint rather than a snapped point, so the box follows the cursor
            // exactly.
            if (Doc.DrawEntity != null) ((Rectangular)Doc.DrawEntity).EndPoint =(Point2D) Doc.MousePoint;
            Doc.DPaint();
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public TooLBoxSelect()
            : base()
        {
        }
    }
}
