/*
 * Deletes one picked entity after the user confirms. A GangJinC or GangJinF loses the part at the
 * clicked point, or is removed whole once nothing is left of it. A Polyline or LiangLine on the
 * "辅助或标注" layer is removed from the document and from LiangGC.ListFGX. A left click only picks the
 * target and sets the question prompt; a right click, Enter or Delete then calls fun, which
 * deletes and readies the tool for the next pick. If exactly one entity is already selected when
 * the tool starts, fun runs at once with no click point.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Cherry;
using Bamboo;
namespace Code
{
    public class DelTuYuanTool : ToolBase
    {
        /// <summary>
        /// The target waiting for confirmation. Null means nothing is pending, and a right click
        /// then closes the tool.
        /// </summary>
        private Entity DelObj = null;
        /// <summary>
        /// The click position that tells a GangJinC or GangJinF which part to delete; it is set on
        /// every left click.
        /// </summary>
        private Point2D delp = null;
        public override void Initialization()
        {
            if (Doc.Selections.Count == 1)
            {
                DelObj = Doc.Selections[0];
                fun();
            }
            else
            {

                Doc.CoomString = "请选择对象:";
                Doc.CursorV = 1;
            }
        }
        public override void LMouseDown(int x, int y)
        {
            var Obj = Doc.AloneSelect(x, y, false);
            if (Obj == null)
                return;
            // The word inserted into the question prompt. It stays empty for entity types that fun
            // does not delete.
            string s = "";
            delp = (Point2D)Doc.MousePoint;
            DelObj = Obj;
            if (DelObj is GangJinC)
            {
                GangJinC aGangJinC = DelObj as GangJinC;
                // When the point hits a deletable part, the prompt word changes and the selection
                // highlight is cleared.
                if (aGangJinC.gjData.IsDelDJ(delp, false))
                {
                    s = "距";
                    Doc.Selections = null;
                }
            }
            else if (DelObj is GangJinF)
            {
                GangJinF aGangJinF = DelObj as GangJinF;
                LiangGC.ReCeShi();
                if (aGangJinF.GJDATA.IsDelDJ(delp, true))
                {
                    s = "距";
                    Doc.Selections = null;
                }
            }
            else if (DelObj is Polyline && DelObj.Layer == "辅助或标注")
            {
                s = "线";
            }
            else if (DelObj is LiangLine && DelObj.Layer == "辅助或标注")
            {
                s = "左右对齐辅助线";
            }

            Doc.CoomString = string.Format("是否删除此{0}?", s);
        }

        public override void MouseMove(int x, int y)
        {
            Doc.DPaint();
        }
        /// <summary>
        /// A right click confirms a pending deletion; with nothing picked, it closes the tool.
        /// </summary>
        public override void RMouseDown(int x, int y)
        {
            if (DelObj != null)
                fun();
            else
            {
                Doc.Selections = null;
                Doc.Tool = null;
                Doc.DPaint();
            }

        }
        public override void KeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Doc.Selections = null;
                Doc.Tool = null;
                Doc.DPaint();
            }
            else if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Delete)
                fun();
        }
        void fun()
        {
            if (DelObj != null)
            {
                if (DelObj is GangJinC)
                {
                    UndoClass.AddUndo();
                    var gjc = DelObj as GangJinC;
                    // A result below 1 is taken to mean nothing remains. The GangJinC then leaves
                    // ListGJCeShi, each GjList member leaves ListGJ, and the entity leaves the
                    // document.
                    if (gjc.DelObj(delp) < 1)
                    {
                        LiangGC.ListGJCeShi.Remove(gjc);
                        foreach (var item in gjc.GjList)
                        {
                            LiangGC.ListGJ.Remove(item);
                        }
                        Doc.Remove(DelObj);
                    }
                }
                else if (DelObj is GangJinF)
                {
                    UndoClass.AddUndo();
                    var gji = DelObj as GangJinF;
                    // The same rule applies to a GangJinF: a result below 1 drops its GJDATA from
                    // ListGJ and removes the entity; otherwise Created rebuilds it from the
                    // reduced data.
                    if (gji.GJDATA.DelGJ(delp, true) < 1)
                    {
                        LiangGC.ListGJ.Remove((gji.GJDATA));
                        Doc.Remove(DelObj);
                    }
                    else
                        gji.Created();
                }
                else if (DelObj is Polyline && DelObj.Layer == "辅助或标注")
                {
                    Doc.Remove(DelObj);
                    LiangGC.ListFGX.Remove(DelObj);
                }
                else if (DelObj is LiangLine && DelObj.Layer == "辅助或标注")
                {
                    Doc.Remove(DelObj);
                    LiangGC.ListFGX.Remove(DelObj);
                }

            }
            // This reset runs whether or not anything was deleted, so the tool stays active for
            // another pick.
            Doc.CoomString = "请选择一点:";
            Doc.CursorV = 1;
            DelObj = null;
            Doc.Selections = null;
        }
    }
}
