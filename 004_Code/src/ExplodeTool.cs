/*
 * Interactive tool that splits one piece off a multi-piece GangJinC. A left click picks the bar.
 * With exactly two pieces the first is split off at once; with more, the user types the piece
 * number, or a right click splits piece 0. Explode records undo and takes the piece from
 * gjc.Explode. It either places the piece through ViewClass.Explode right away or, when
 * ceshi_NoPai is set, leaves it in Doc.DrawEntity to follow the mouse until a left click adds it.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Cherry;
using Seltetix;
using System.Windows.Forms;
using ToCAD;
using Bamboo;
using Seltetix.DBA;
//打散工具
namespace Code
{
    public class ExplodeTool : ToolBase
    {
        /// <summary>
        /// Bar picked by the last click; it is cleared after each split or when the bar has fewer
        /// than two pieces.
        /// </summary>
        GangJinC gjc;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialization()
        {
            Doc.Selections = null;
            if (LiangGC.ListGJCeShi == null || LiangGC.ListGJCeShi.Count == 0) ViewClass.CeShiView(false);
            Doc.CoomString = "选择要打散的钢筋";
            Doc.CursorV = 1;
            Doc.DrawEntity = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LMouseDown(int x, int y)
        {
            if (Doc.DrawEntity == null)
            {
                Entity ent = Doc.AloneSelect(x, y, false);
                if (ent == null || !(ent is GangJinC)) return;
                gjc = ent as GangJinC;
                if (gjc.GjList.Count < 2)
                {
                    gjc = null;
                }
                else if (gjc.GjList.Count == 2)
                {
                    Explode(0);
                }
                else
                {
                    Doc.CoomString = "[输入打散号]";
                }
            }
            else
            {
                // The second click drops the floating piece at its current mouse-tracked height.
                GangJinC gj = (GangJinC)Doc.DrawEntity;
                Doc.AddEntity(gj);

                Doc.CoomString = "选择要打散的钢筋";
                Doc.DrawEntity = null;
                Doc.DPaint();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InputEvent(string e)
        {
            // Because Explode applies Math.Abs, a negative number picks the same piece as its
            // positive value.
            Explode((int)EString.Val(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RMouseDown(int x, int y)
        {
            if (gjc != null)
            {
                Explode(0);
            }
            else
            {
                if (Doc.DrawEntity!=null)
                {
                    GangJinC gj = (GangJinC)Doc.DrawEntity;
                    Doc.AddEntity(gj);                    
                }
                Doc.DrawEntity = null;
                Doc.Selections = null;
                Doc.Tool = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void KeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape discards a floating piece without adding it to the document.
                Doc.DrawEntity = null;
                Doc.Selections = null;
                Doc.Tool = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void MouseMove(int x, int y)
        {
            if (Doc.DrawEntity != null)
            {
                GangJinC gj = (GangJinC)Doc.DrawEntity;
                // Only Y follows the mouse, so the piece moves vertically and keeps its X.
                gj.Y = Doc.MousePoint.Y;
                Doc.DPaint();
            }
            else
            {
                base.MouseMove(x, y);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Explode(int i)
        {
            if (gjc == null || gjc.GjList.Count < 2) return;
            UndoClass.AddUndo();
            Doc.DrawEntity = gjc.Explode(Math.Abs(i));

            // Unless ceshi_NoPai is set, the piece is laid out against the source bar's Y and
            // added at once, so no click is needed to place it.
            if (!LiangGC.setting.ceshi_NoPai )
            {
                GangJinC gj = (GangJinC)Doc.DrawEntity;
                Doc.DrawEntity = null;
                ViewClass.Explode(gj, gjc.Y);
                Doc.AddEntity(gj);
            }

            gjc = null;
            Doc.Selections = null;
            Doc.CoomString = "选择要打散的钢筋";
        }
    }
}
