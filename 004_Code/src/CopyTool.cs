/*
 * Copies rebars in two ways. Picking a bar group (GangJinC) creates a copy that follows the
 * mouse's Y until the next click adds it to ListGJCeShi and the document. Doc.DrawEntity holds
 * that pending copy and decides which step a click performs. Picking a frame bar (GangJinF) marks
 * it with YaoJinType 3 and at once adds a copy with YaoJinType 0 at the same Y.
 */
using Bamboo;
using Cherry;
using System.Windows.Forms;

namespace Code
{
    public class CopyTool : ToolBase
    {
        public override void Initialization()
        {
            // With ViewType 3 the tool sets nothing up, leaving the prompt, cursor and DrawEntity
            // as they were.
            if (LiangGC.ViewType == 3)
                return;
            Doc.CoomString = "双击 要求次筋或要求钢筋"; ;
            Doc.CursorV = 1;
            Doc.DrawEntity = null;

        }
        public override void LMouseDown(int x, int y)
        {
            if (Doc.DrawEntity == null)//第一次编辑
            {
                var entity = Doc.AloneSelect(x, y);
                if (entity == null)
                    return;
                if (entity is GangJinC)
                {
                    var tempEntity = (entity as GangJinC).CCopy();
                    tempEntity.Y = Doc.MousePoint.Y;
                    Doc.DrawEntity = tempEntity;
                    Doc.CoomString = "双击";
                }
                else
                {
                    GangJinF gjf = entity as GangJinF;
                    if (gjf == null)
                        return;
                    // YaoJinType 3 marks a frame bar that was already copied this way, so a second
                    // copy is refused.
                    if (gjf.GJDATA.YaoJinType == 3)
                    {
                        MessageBox.Show("框筋所在的位置已经有要求次筋");
                        Doc.CoomString = "（繁体字现象）U型线重复。";
                        return;
                    } 
                    LiangGC.ReCeShi();
                    UndoClass.AddUndo();
                    gjf.GJDATA.YaoJinType = 3;
                    // The original keeps its data, now with YaoJinType 3; the copy is built with
                    // the false flag, reset to 0 and placed at the original's Y.
                    GangJin Copy = new GangJin(gjf.GJDATA,false);
                    Copy.YaoJinType = 0;
                    GangJinF ak = new GangJinF(Copy);
                    ak.Y = gjf.Y;
                    LiangGC.ListGJ.Add(Copy);
                    LiangGC.ListGJFuShi.Add(ak);
                    Doc.AddEntity(ak);
                    Doc.DPaint();
                } 
                Doc.DPaint();
            }
            else
            { 
                // Second click: the pending group copy is committed and DrawEntity is cleared, so
                // the next click picks again.
                GangJinC ss = (GangJinC)Doc.DrawEntity;
                LiangGC.ListGJCeShi.Add(ss);
                Doc.AddEntity(ss); 
                Doc.CoomString = "双击";
                Doc.DrawEntity = null;
                Doc.DPaint();
            }
        }
         
        public override void MouseMove(int x, int y)
        {
            // While a group copy is pending, only its Y follows the mouse; otherwise the base tool
            // handles the move.
            if (Doc.DrawEntity != null)
            {
                GangJinC gj = (GangJinC)Doc.DrawEntity;
                gj.Y = Doc.MousePoint.Y; 
                Doc.DPaint();
            }
            else
            {
                base.MouseMove(x, y);
            }
        }
        public override void RMouseDown(int x, int y)
        {
            Doc.Selections = null;
            Doc.Tool = null;
            base.RMouseDown(x, y);
        }

        /// <summary>
        /// Escape clears the context menu and selection but leaves the tool active and any pending
        /// copy in DrawEntity.
        /// </summary>
        public override void KeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Doc.ContextMenuStrip = null;
                Doc.Selections = null;
            }
        }
       
    }
}
