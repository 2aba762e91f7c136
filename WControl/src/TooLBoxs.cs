/*
 * Provides a panel that outlines button groups side by side from its 框子 list, and a button whose
 * 布局 setting maps to WinForms image and text alignment. Changes to 框子 appear at the panel's next
 * repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WControl
{
    /// <summary>
    /// 按钮图文布局
    /// </summary>
    public enum 布局 { 底, 上左, 图上文下, 上图下字 }

    /// <summary>
    /// 工具栏中的一个框子（按钮分组），从左到右依次排列
    /// </summary>
    [Serializable]
    public class newTooLList
    {
        public int Width;
    }

    /// <summary>
    /// 工具栏：按 框子 的宽度画出分组框
    /// </summary>
    public class TooLBoxs : Panel
    {
        public List<newTooLList> 框子 = new List<newTooLList>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 0;
            foreach (newTooLList k in 框子)
            {
                // Each group is inset 2 pixels: a width of 100 at x = 0 draws a 96-wide rectangle
                // from x = 2, and the next group starts at 100.
                e.Graphics.DrawRectangle(SystemPens.ControlDark, x + 2, 2, k.Width - 4, Height - 5);
                x += k.Width;
            }
        }
    }

    /// <summary>
    /// 工具栏按钮，布局 决定图片与文字的位置
    /// </summary>
    public class TooLBoxButton : Button
    {
        private 布局 _布局 = 布局.底;
        public 布局 布局
        {
            get { return _布局; }
            set
            {
                _布局 = value;
                // Each branch sets only some alignment properties and leaves the others as an
                // earlier setting left them. The last two enum values share the else branch.
                if (value == 布局.上左) { ImageAlign = ContentAlignment.TopLeft; TextImageRelation = TextImageRelation.ImageBeforeText; }
                else if (value == 布局.底) { ImageAlign = ContentAlignment.TopCenter; TextAlign = ContentAlignment.BottomCenter; }
                else TextImageRelation = TextImageRelation.ImageAboveText;
            }
        }
    }
}
