/*
 * Adds custom-drawn icons to a context menu's rows. After the base paint, OnPaint uses EType to
 * pick one of two drawing routines. Each routine walks down the rows, drawing a small blue or red
 * sketch and a gray number label into each row, and takes its row spacing from the first item. For
 * values above 30, EType minus 31 is also an index into the ListDaJie list of the GangJin data
 * held by the entity in Tag. In that mode the eighth row becomes a text box; its text is
 * evaluated, range-checked and written into copies of that list on the entity, and then Created is
 * called.
 */
using System.Collections.Generic;
using Seltetix;
using Code;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using Cherry;

namespace Beam
{
    /// <summary>
    /// When EType is above 30, Tag must hold a GangJinC or a GangJinF. The second drawing routine
    /// and the text handler read it with "as" and no null check, so any other Tag gives a
    /// NullReferenceException.
    /// </summary>
    public class GngMenuStrip : ContextMenuStrip
    {
        public GngMenuStrip()
            : base()
        {
            // Zero selects the first icon set until a caller sets EType.
            type = 0;
            InitializeComponent();
        }
        
        /// <summary>
        /// Below 30 selects the first icon set and above 30 selects the second. Exactly 30 paints
        /// no icons at all.
        /// </summary>
        private int type;
        public int EType
        {
            set { type = value; }
            get { return type; }
        }


        /// <summary>
        /// Only exposed through LiangData. Nothing in this class reads it.
        /// </summary>
        KuaData w;
        public KuaData LiangData
        {
            get { return w; }
            set { w = value; }
        }
        private System.ComponentModel.IContainer components;

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint draws the menu and its items first, so the icons drawn next land on
            // top of them.
            base.OnPaint(e);
            if (type < 30)
            {
                StartMenu_Draw(this, e);
            }
            if (type > 30)
            {
                DJMenu_Draw(this, e);
            }
        }
        /// <summary>
        /// Draws up to thirteen icons, one per row, in blue polylines with small red parts. Rows 10
        /// to 12 also get a gray digit at the row's left edge.
        /// </summary>
        private void StartMenu_Draw(object sender, PaintEventArgs e)
        {
            System.Windows.Forms.ContextMenuStrip sendermenu = (ContextMenuStrip)sender;

            // Item 0's content rectangle sets the left edge and the row pitch for every row, so
            // rows are assumed to be as tall as the first. A menu with no items throws
            // ArgumentOutOfRangeException here.
            Rectangle rect = sendermenu.Items[0].ContentRectangle;
            int menuleft = rect.Left;//菜单左上角X坐标
              int menutop = rect.Top;//菜单左上角Y坐标
            // A new font is built on every paint.
            Font font = new Font("宋体",9);
            for (int i = 0; i < sendermenu.Items.Count; i++)
            {
                Point[] me = null;

                // Only indices 0 to 12 have drawings. Later rows get nothing, but menutop still
                // advances for them.
                switch (i)
                {
                    // Points are offsets within the current row: x from about 10 to 70, y from 6
                    // to 19, relative to the content rectangle.
                    case 0:
                        //直线
                        me = new Point[] { new Point(menuleft + 10, menutop + 12), new Point(menuleft + 70, menutop + 12) };
                        break;
                    case 1:
                        //3边形
                        me = new Point[] { new Point(menuleft + 10, menutop + 19), new Point(menuleft + 10, menutop + 6), new Point(menuleft + 70, menutop + 6) };
                        break;
                    case 2:
                        //三角形
                        me = new Point[] { new Point(menuleft + 10, menutop + 19), new Point(menuleft + 20, menutop + 6), new Point(menuleft + 70, menutop + 6) };

                        break;
                    case 3:
                        //4边形
                        me = new Point[] { new Point(menuleft + 10, menutop + 19), new Point(menuleft + 20, menutop + 19), new Point(menuleft + 35, menutop + 6), new Point(menuleft + 70, menutop + 6) };

                        break;
                    case 4:
                        //4边形
                        me = new Point[] { new Point(menuleft + 10, menutop + 19), new Point(menuleft + 23, menutop + 19), new Point(menuleft + 23, menutop + 6), new Point(menuleft + 70, menutop + 6) };

                        break;
                    case 5:
                        //5边形
                        me = new Point[] { new Point(menuleft + 20, menutop + 18), new Point(menuleft + 10, menutop + 18), new Point(menuleft + 10, menutop + 6), new Point(menuleft + 70, menutop + 6) };

                        break;
                    case 6:
                        //5边形
                        me = new Point[] { new Point(menuleft + 20, menutop + 10), new Point(menuleft + 20, menutop + 18), new Point(menuleft + 10, menutop + 18), new Point(menuleft + 10, menutop + 6), new Point(menuleft + 70, menutop + 6) };

                        break;
                    case 7:
                        //5边形
                        me = new Point[] { new Point(menuleft + 35, menutop + 10), new Point(menuleft + 20, menutop + 10), new Point(menuleft + 20, menutop + 18), new Point(menuleft + 10, menutop + 18), new Point(menuleft + 10, menutop + 6), new Point(menuleft + 70, menutop + 6) };

                        break;
                    case 8:
                        //6边形
                        me = new Point[] { new Point(menuleft + 35, menutop + 10), new Point(menuleft + 20, menutop + 10), new Point(menuleft + 15, menutop + 18), new Point(menuleft + 10, menutop + 18), new Point(menuleft + 10, menutop + 6), new Point(menuleft + 70, menutop + 6) };

                        break;
                    case 9:
                        //多边形
                        me = new Point[] { new Point(menuleft + 25, menutop + 6), new Point(menuleft + 10, menutop + 13), new Point(menuleft + 10, menutop + 16), new Point(menuleft + 70, menutop + 16) };

                        break;
                    case 10:
                        //标注
                        me = new Point[] { new Point(menuleft + 21, menutop + 12), new Point(menuleft + 71, menutop + 12) };
                        // A thin 2-pixel line followed by a 10-pixel bar over its middle gives a
                        // line with a thick block.
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);

                        me = new Point[] { new Point(menuleft + 35, menutop + 12), new Point(menuleft + 55, menutop + 12) };

                        e.Graphics.DrawLines(new Pen(Color.Blue, 10), me);

                        e.Graphics.DrawString("3", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置

                        break;
                    case 11:
                        //标注
                        me = new Point[] { new Point(menuleft + 21, menutop + 12), new Point(menuleft + 71, menutop + 12) };
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);

                        me = new Point[] { new Point(menuleft + 35, menutop + 12), new Point(menuleft + 55, menutop + 12) };

                        e.Graphics.DrawLines(new Pen(Color.Blue, 10), me);
                        //三角形
                        me = new Point[] { new Point(menuleft + 45, menutop + 6), new Point(menuleft + 50, menutop + 6),
                             new Point(menuleft + 45, menutop + 18),new Point(menuleft + 40, menutop + 18)};
                        // FillPolygon closes the four points itself, giving a slanted red band
                        // across the bar.
                        e.Graphics.FillPolygon(new SolidBrush(Color.Red), me);
                        e.Graphics.DrawString("4", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置


                        break;
                    case 12:
                        //切割
                        me = new Point[] { new Point(menuleft + 21, menutop + 12), new Point(menuleft + 71, menutop + 12) };
                        e.Graphics.DrawLines(new Pen(Color.Blue, 4), me);
                        // These x values are not added to menuleft. With k from 0 to 3, the red
                        // ticks run from x 68 to 71, 63 to 66, 58 to 61 and 53 to 56, each from
                        // menutop+9 down to menutop+14.
                        int qiem = 68;
                        int qiem1 = 71;
                        for (int k = 0; k < 4; k++)
                        {
                            me = new Point[] { new Point(qiem - k*5, menutop + 9),new Point(qiem1 - k * 5, menutop + 14) };
                            e.Graphics.DrawLines(new Pen(Color.Red, 2), me);
                            
                        }
                        e.Graphics.DrawString("5", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置
                        break;

                }

                // Cases 10 to 12 leave me holding their last array, so this line also retraces
                // that array with a 2-pixel blue pen.
                if (me != null)
                    e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);
                // Moves to the next row by the item height plus twice the top padding. For
                // example, with Top 2 and Height 18, menutop goes 2, 22, 42 and so on.
                menutop = menutop + rect.Height + rect.Top * 2;
            }
        }
        /// <summary>
        /// Second icon set, for rows 0 to 7, with labels from "10" to "9.3". Row 7 is rebuilt as a
        /// text box that edits one ListDaJie length.
        /// </summary>
        private void DJMenu_Draw(object sender, PaintEventArgs e)
        {
            System.Windows.Forms.ContextMenuStrip sendermenu = (ContextMenuStrip)sender;

            Rectangle rect = sendermenu.Items[0].ContentRectangle;
            int menuleft = rect.Left;//菜单左上角X坐标
            int menutop = rect.Top;//菜单左上角Y坐标
            Font font = new Font("宋体", 9);
            for (int i = 0; i < sendermenu.Items.Count; i++)
            {
                Point[] me = null;

                switch (i)
                {
                    case 0:

                        // Two crossing red diagonals between x 45 and 65 form an X.
                        me = new Point[] { new Point(menuleft + 45, menutop + 5), new Point(menuleft + 65, menutop + 18) };
                        e.Graphics.DrawLines(new Pen(Color.Red, 2), me);

                        //直线
                        me = new Point[] { new Point(menuleft + 45, menutop + 18), new Point(menuleft + 65, menutop + 5) };
                        e.Graphics.DrawLines(new Pen(Color.Red, 2), me);

                        e.Graphics.DrawString("10", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置
                        break;
                    case 1:
                        //直线
                        me = new Point[] { new Point(menuleft + 31, menutop + 12), new Point(menuleft + 81, menutop + 12) };
                        

                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);
                        me = new Point[] { new Point(menuleft + 45, menutop + 12), new Point(menuleft + 65, menutop + 12) };
                         

                        e.Graphics.DrawLines(new Pen(Color.Blue, 10), me);


                        e.Graphics.DrawString("11", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置
                        break;
                    case 2:
                        //直线
                        me = new Point[] { new Point(menuleft + 31, menutop + 12), new Point(menuleft + 81, menutop + 12) };


                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);
                        me = new Point[] { new Point(menuleft + 45, menutop + 12), new Point(menuleft + 65, menutop + 12) };


                        e.Graphics.DrawLines(new Pen(Color.Blue, 10), me);



                        //三角形
                        me = new Point[] { new Point(menuleft + 55, menutop + 6), new Point(menuleft + 60, menutop + 6),
                             new Point(menuleft + 55, menutop + 18),new Point(menuleft + 50, menutop + 18)};
                        e.Graphics.FillPolygon(new SolidBrush(Color.Red), me);

                        e.Graphics.DrawString("11.1", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置
                        break;
                    case 3:
                        //钢筋锚固
                        me = new Point[] { new Point(menuleft + 31, menutop + 12), new Point(menuleft + 45, menutop + 12), new Point(menuleft + 63, menutop + 15) };
                        // Two offset polylines that overlap between x 45 and 65 sketch a bent
                        // joint.
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);
                        me = new Point[] { new Point(menuleft + 47, menutop + 9), new Point(menuleft + 65, menutop + 12), new Point(menuleft + 81, menutop + 12) };
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);
                        e.Graphics.DrawString("9", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置

                        break;
                    case 4:
                        //圆
                        me = new Point[] { new Point(menuleft + 52, menutop + 6), new Point(menuleft + 55, menutop + 6), new Point(menuleft + 58, menutop + 12), new Point(menuleft + 55, menutop + 18), new Point(menuleft + 52, menutop + 18), new Point(menuleft + 49, menutop + 12), new Point(menuleft + 52, menutop + 6) };
                        // The first point is repeated at the end, so DrawLines closes a six-sided
                        // ring. The two segments after it join the ring at x 49 and x 58.
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);


                        me = new Point[] { new Point(menuleft + 31, menutop + 12), new Point(menuleft + 49, menutop + 12) };
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);
                        me = new Point[] { new Point(menuleft + 58, menutop + 12), new Point(menuleft + 81, menutop + 12) };
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);

                        e.Graphics.DrawString("9.1", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置
                        break;
                    case 5:
                        //钢筋搭接
                        me = new Point[] { new Point(menuleft + 31, menutop + 12), new Point(menuleft + 44, menutop + 12), new Point(menuleft + 48, menutop + 10), new Point(menuleft + 62, menutop + 10) };
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);
                        me = new Point[] { new Point(menuleft + 48, menutop + 14), new Point(menuleft + 60, menutop + 14), new Point(menuleft + 64, menutop + 12), new Point(menuleft + 81, menutop + 12) };
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);
                        e.Graphics.DrawString("9.2", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置
                        break;
                    case 6:
                        //钢筋搭接弯钩
                        me = new Point[] { new Point(menuleft + 31, menutop + 12), new Point(menuleft + 45, menutop + 12), new Point(menuleft + 65, menutop + 15) };
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);
                        me = new Point[] { new Point(menuleft + 47, menutop + 9), new Point(menuleft + 67, menutop + 12), new Point(menuleft + 81, menutop + 12) };
                        e.Graphics.DrawLines(new Pen(Color.Blue, 2), me);
                        me = new Point[] { new Point(menuleft + 45, menutop + 10), new Point(menuleft + 65, menutop + 13) };
                        // A yellow segment drawn between the two blue paths marks the overlap.
                        e.Graphics.DrawLines(new Pen(Color.Yellow, 2), me);
                                                e.Graphics.DrawString("9.3", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置

                        break;
                    case 7:
                        // The name check means later paints leave an existing box alone. Add
                        // appends, so the box only takes index 7 when index 7 was the last item.
                        if (this.Items[7].Name != "前角度")
                        {
                            this.Items.RemoveAt(7);

                            ToolStripTextBox mtb = new ToolStripTextBox();
                            // The handler reaches the menu through this Tag, and the entity
                            // through the menu's Tag.
                            mtb.Tag = this;
                            // This is wired to TextChanged, so the handler runs on every change to
                            // the text, not when focus leaves.
                            mtb.TextChanged +=new EventHandler(MenutextBox_Leave);
                            mtb.Name = "前角度";
                            mtb.AutoSize = false;
                            GangJin gj = null;
                            if (this.Tag is GangJinC)
                                gj = (this.Tag as GangJinC).gjData;
                            else
                                gj = (this.Tag as GangJinF).GJDATA;
                            // EType maps to a list index. For example, EType 33 shows
                            // ListDaJie[2].length, so EType minus 31 must be a valid index.
                            mtb.Text = gj.ListDaJie[EType - 31].length + "";
                            mtb.Width = 45;
                            mtb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                            mtb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                            mtb.BorderStyle = BorderStyle.FixedSingle;
                            // Input is forced to upper case. The handler lowercases it before
                            // evaluation, so a typed "ZJ" matches the "zj" name.
                            mtb.CharacterCasing = CharacterCasing.Upper;
                            mtb.HideSelection = false;
                            mtb.MaxLength = 300;
                            mtb.ShortcutsEnabled = false;
                            mtb.TextBoxTextAlign = HorizontalAlignment.Center;
                            this.Items.Add(mtb);
                        }
                        // Row 7 shows "?" in place of a number.
                        e.Graphics.DrawString("?", font, Brushes.Gray, new PointF(menuleft + 4, menutop + 6)); //文字内容，及其字体和样式，位置

                        break;

                }

                // Same row step as in the first set, taken from item 0's rectangle.
                menutop = menutop + rect.Height + rect.Top * 2;
            }
        }

        /// <summary>
        /// Turns the box's text into a length for the selected ListDaJie item. If the value passes
        /// every check, it replaces the entity's lists and calls Created. If a check fails, it
        /// returns without any change.
        /// </summary>
        private void MenutextBox_Leave(object sender, EventArgs e)
        {
            ToolStripTextBox ToolStripTextBox_2 = (ToolStripTextBox)sender;
            GngMenuStrip senderMenuStrip = (GngMenuStrip)ToolStripTextBox_2.Tag;
            Entity choose_gang = (Entity)senderMenuStrip.Tag;
            // Uses the same EType-to-index mapping as the paint code.
            int selindex = senderMenuStrip.EType - 31;
            double value = 0;
            GangJin gang = null;
            if (choose_gang is GangJinC)
                gang = (choose_gang as GangJinC).gjData;
            else
                gang = (choose_gang as GangJinF).GJDATA;
            List<SegmentItem> dalist = gang.ListDaJie;
            // The edit works on per-item copies, so an early return leaves the entity's own list
            // untouched.
            List<SegmentItem> selgangdj = dalist.Select(d => d.Copy()).ToList();
            SegmentItem selgangdjitem = selgangdj[selindex];

            // The lowered text is passed to Eval with two named values. "zj" is the item's
            // rsjz.ZJ. "htype" comes from getYaoJinDjLen when the layer is "#梁", and from GetLae
            // otherwise.
            value = ((String)(ToolStripTextBox_2.Text.ToLower())).Eval("zj", selgangdjitem.rsjz.ZJ, "htype", gang.Layer == "#梁" ? LSettingFunc.getYaoJinDjLen(gang.getX(selindex + 1), selgangdjitem.rsjz) :
                LSettingFunc.GetLae((SettingKind)selgangdjitem.rsjz, true));
            // Negative results are ignored.
            if (value < 0)
                return;
            // Results longer than the GangJin's Lenght, or above 2000, are also ignored. For
            // example, 2500 is rejected even on a longer bar.
            if (value > gang.Lenght || value > 2000)
                return;

            // Item types 3, 5 and 6 need at least 50. For example, 40 on a type 3 item is
            // rejected, while 40 on a type 4 item passes.
            if ((selgangdjitem.type == 5 || selgangdjitem.type == 3 || selgangdjitem.type == 6) && value < 50)
                return;
            selgangdjitem.length = value;
            // Stores the edited item back at its index in the copied list.
            selgangdj[selindex] = selgangdjitem;
            if (choose_gang is GangJinC)
            {
                // Each member of GjList gets its own list, built from separate Copy calls. The
                // lists are therefore not shared between members.
                foreach (GangJin gangitem in (choose_gang as GangJinC).GjList)
                {
                    gangitem.ListDaJie = selgangdj.Select(d => d.Copy()).ToList();
                }
            }
            else
            {
                ((GangJinF)choose_gang).ListDaJie = selgangdj.Select(d => d.Copy()).ToList();
            }
            // Runs only after an accepted value has been written to the entity.
            choose_gang.Created();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the strip and its items.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所必需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GngMenu
            // 
            this.Size = new System.Drawing.Size(36, 4);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
