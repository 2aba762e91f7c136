using Bamboo;
using System.Runtime.CompilerServices;
namespace Cherry
{
   /// <summary>
   /// Area-selection tool: a click selects the entity under it, or opens a Rectangular held in
   /// Doc.DrawEntity that the next click applies.
   /// </summary>
   public class TooLBoxSelect:ToolBase
    {
        System.Type T;
        string S;
        System.Func<Entity, bool> F;
        /// <summary>
        /// Selects entities of type t that pass f, under prompt s; FUNN runs on the right click.
        /// </summary>
        public TooLBoxSelect(System.Type t, string s, System.Func<Entity, bool> f)
        {
            T = t; S = s; F = f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialization()
        {
            Doc.DrawEntity = null;
            Doc.CursorV = 1;
            Doc.CoomString = S ?? "选区操作";
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LMouseDown(int x, int y)
        {
            // A click on an entity selects it; otherwise it opens a box that the next click applies.
            if (Doc.DrawEntity == null)
            {
                if (!Doc.BoxSeleObject(new Box2D(), T, F)) Doc.DrawEntity = new Rectangular(MousePoint, MousePoint);
            }
            else
            {
                Doc.BoxSeleObject(Doc.DrawEntity.DBox(), T, F);
                Doc.DrawEntity = null;
            }
            Doc.DPaint();
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RMouseDown(int x, int y)
        {
            if (FUNN != null) FUNN(); else Doc.Tool = null;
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
