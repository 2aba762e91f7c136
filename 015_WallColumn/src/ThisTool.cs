/*
 * Default tool for the drawing. A left click either grabs a grip (Doc.SelePinch) that then follows
 * the mouse, or selects the entity under the cursor. A right click on the selected DayangT opens
 * the form's menu strip; a right click elsewhere clears the selection. Keys call the owning
 * CADForm or start other tools: Space opens the edit form, Enter runs Created on the selected
 * column, Escape clears each column's isFind flag, Ctrl+C starts 复制柱 for the current floor, and F9
 * runs JianCuo on all columns. Typed commands with a positive COOM switch to COOM_Tool.
 */
using Cherry; using Bamboo;
using System.Linq;
using System.Windows.Forms;
using Post;

namespace WallColumn
{
    public class ThisTool : ToolBase
    {
        private CADForm CF;

        public ThisTool(CADForm f)
        {
            CF = null;
            CF = f;
        }

        public override void LMouseDown(int x, int y)
        {
            var Mous = MousePoint;//按下并松开的鼠标位置点
            Doc.SelectPinch(Mous);

            if (Doc.SelePinch != null)
            {
                // Moves the cursor onto the grabbed grip so dragging starts from its exact
                // position.
                Doc.SetMousePosition(Doc.SelePinch.Point);
            }
            else
            {
                Doc.MousePlot(true);
                Doc.DPaint();
            }
        }

        public override void RMouseDown(int x, int y)
        {
            if (Doc.SeleEntity is DayangT && Doc.isSeleEntity(Doc.SeleEntity, x, y))
            {
                CF.SetMenuStrip(true);
            }
            else
            {
                Doc.SeleEntity = null;
                Doc.DPaint();
            }
        }

        public override void MouseMove(int x, int y)
        {
            // Acts only while a grip is held; each move sets the grip to the point FindPoint
            // returns for it.
            if (Doc.SelePinch != null)
            {
                var p = (Bamboo.Point3D)Doc.FindPoint(Doc.SelePinch);
                Doc.SelePinch.Point = p;
                Doc.DPaint();
            }
        }

        public override void DoubleClick(int x, int y)
        {
            Doc.MousePlot(default(Box2D), true);
        }

        public override void KeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
                CF.OpenEditForm();
            else if (e.KeyData == Keys.Return)
            {
                if (Doc.SeleEntity is DayangT)
                {
                    (Doc.SeleEntity as DayangT).Created();
                    Doc.DPaint();
                }
            }
            else if (e.KeyData == Keys.Escape)
            {
                var et = Doc.OfType<DayangT>().ToList();
                for (int i = 0; i < et.Count; i++)
                {
                    et[i].isFind = false;
                }
                Doc.DPaint();
            }
            else if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
            {
                // With no current floor the key is ignored.
                if (WallData.CurrentFloor == null) return;
                Doc.Tool = new 复制柱(WallData.CurrentFloor);
            }
            else if (e.KeyCode == Keys.F9)
            {
                var et = Doc.OfType<DayangT>().ToList();
                foreach (var item in et)
                {
                    item.JianCuo();
                }

                MessageBox.Show("重新检查了大样图811铁规定，点击柱钢筋钢筋能查看详情", "检查完成");
            }
        }

        /// <summary>
        /// 柱 截面名 组数量 大样图纸名 柱标号 钢筋类型 [x y] {偏角 全局} {因为在图纸上读取钢筋类型不准确所以在这里定义}
        /// </summary>
        public override void InputEvent(string e)
        {
            var coom = new COOMDATD(e);
            if (coom.COOM > 0)
            {
                Doc.Tool = new COOM_Tool(CF,coom);
            }
        }

    }
}
