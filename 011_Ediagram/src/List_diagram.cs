/*
 * Holds one diagram in one of two modes chosen by type1: mode 0 keeps a list of EGjin objects,
 * each with its own points (lis_jdian), length labels (lis_cdu), angle labels (lis_jdu), end marks
 * (lis_dbu) and text items (lis_wzi), while mode 1 keeps a flat list of SBase shapes. Instance
 * methods serve a WinForms panel: mouse handlers select and drag, context-menu handlers change the
 * selected item, and a floating TextBox edits label values. The TextBox edit target is kept in the
 * static fields edit_type and edit_no, so EditText or GoToText must run before ChangeText writes a
 * value back. Static methods turn the object model into an XML string (ExWrite) and back (ExRead),
 * and build, split, fill or recompute diagrams through that string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using Publics;
using System.Drawing;
using Ediagram.Luping;

namespace Ediagram
{
    /// <summary>
    /// Root object of one diagram. [Serializable] lets Clone copy it with BinaryFormatter, and
    /// XmlRoot names the element used by the XmlSerializer in ExRead_auto; ExWrite and ExRead write
    /// and parse their own XML by hand under the same root name, so the XmlElement attributes below
    /// matter only on the XmlSerializer path.
    /// </summary>
    [Serializable]
    [XmlRoot("Lis_diagram")]
    public class List_diagram
    {
        /// <summary>
        /// Mode switch read by most methods: 0 works on Lis_gj, 1 on formShapes. Methods that test
        /// only type1 == 0 send every other value down the mode-1 branch.
        /// </summary>
        [XmlElement("type1")]
        public int type1;//0-编辑模式；1-校模模式
        /// <summary>
        /// Mode-0 content, drawn in list order. In mode 0 edit_no holds "i,j", where i indexes this
        /// list and j indexes one of the lists inside Lis_gj[i], so inserting or removing EGjin
        /// objects shifts what a stored edit_no points to.
        /// </summary>
        [XmlElement("Lis_gj")]
        public List<EGjin> Lis_gj;
        /// <summary>
        /// Mode-1 expression. CalLength replaces each capital letter in it with the value of the
        /// SData whose num maps to that letter, and GetTextHeight counts its commas to get the
        /// number of text lines.
        /// </summary>
        [XmlElement("formula")]
        public string formula;
        /// <summary>
        /// Carried through ExRead and ExWrite; no method in this class reads it for any other
        /// purpose.
        /// </summary>
        [XmlElement("bianhao")]
        public string bianhao;
        /// <summary>
        /// Mode-1 content. Drawing follows list order while hit-tests run from the end of the list,
        /// so a later shape sits on top and is picked first.
        /// </summary>
        [XmlElement("shapes")]
        public List<SBase> formShapes;
        /// <summary>
        /// Description text. DiagramPaint, Quzheng_Jiantu and YixingGujin compare it with fixed
        /// strings to choose rounding behaviour, and CalLength puts it in front of the arrow
        /// summary.
        /// </summary>
        [XmlElement("shuoming")]
        public string shuoming;
        /// <summary>
        /// Drawing height, 45 by default. Scale, OneScale, ChangeText0 and SimpleCalculate change
        /// it, and CalLength reports the larger of this value and the text height.
        /// </summary>
        [XmlElement("diaHeight")]
        public int diaHeight;
        /// <summary>
        /// Overwritten by GetTextHeight with 20 per text line; ExWrite calls GetTextHeight first,
        /// so the stored value always matches the content that is written.
        /// </summary>
        [XmlElement("textHeight")]
        public int textHeight;
        /// <summary>
        /// Static, so a single edit target is shared by every instance. Holds the kind of element
        /// open in the TextBox: "ECdu", "EJdu", "EWzi", "EJtou", "SText" or "SData".
        /// </summary>
        [XmlIgnore]
        static string edit_type;
        /// <summary>
        /// Static index of the edited element: "i,j" in mode 0 and a plain index in mode 1.
        /// ChangeText0 and ChangeText1 each refuse the other form.
        /// </summary>
        [XmlIgnore]
        static string edit_no;
        /// <summary>
        /// Static divisor for values whose Huansuan flag is set: GetFinalData divides by it for
        /// display and SetFinalData multiplies by it when storing. It is set together with quzheng
        /// through SetDanwei.
        /// </summary>
        [XmlIgnore]
        public static int danwei;
        /// <summary>
        /// Static rounding step, passed as the second argument to ceiling for displayed values.
        /// </summary>
        [XmlIgnore]
        public static int quzheng;
        /// <summary>
        /// Active drawing tool in mode 1. While it is non-null, mouse events go to the tool instead
        /// of to selection. NonSerialized keeps it out of Clone's BinaryFormatter copy, so the copy
        /// has no tool.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public CreateBase createTool;
        /// <summary>
        /// Passed to each EGjin's Draw in mode 0 and copied onto SData shapes in mode 1 when
        /// painting.
        /// </summary>
        [XmlIgnore]
        public bool boo_show;
        /// <summary>
        /// One-shot flag: the next left click in mode 0 asks every EGjin to add an arrow at the
        /// click point. Every mouse-down clears it, whatever the button.
        /// </summary>
        [XmlIgnore]
        public bool AddJtou;
        /// <summary>
        /// Arrow kind passed as the second argument to EGjin.AddJt while AddJtou is set.
        /// </summary>
        [XmlIgnore]
        public string type_AddJtou;
        /// <summary>
        /// Last mouse position; the MouseMove handlers subtract it from the new position to get the
        /// drag offset.
        /// </summary>
        [XmlIgnore]
        public Point prePoint;
        /// <summary>
        /// Runs once per process before any instance exists. With danwei and quzheng at 1,
        /// GetFinalData divides by 1 and rounds to whole numbers until SetDanwei changes them.
        /// </summary>
        static List_diagram()
        {
            edit_type = "";
            edit_no = "";
            danwei = 1;
            quzheng = 1;
        }
        /// <summary>
        /// Gives every list a new empty instance, so ExRead and the static builders can add items
        /// straight away. Defaults are diaHeight 45 and textHeight 20, and both flags start false.
        /// </summary>
        public List_diagram()
        {
            type1 = 0;
            Lis_gj = new List<EGjin>();
            formula = "";
            bianhao = "";
            formShapes = new List<SBase>();
            shuoming = "";
            diaHeight = 45;
            textHeight = 20;
            boo_show = false;
            AddJtou = false;
            type_AddJtou = "";
        }
        /// <summary>
        /// Draws the diagram shifted by (x1, y1). The shift is set as the Graphics transform and
        /// the same numbers are also passed to each EGjin's Draw. Mode 0 draws each EGjin; mode 1
        /// first numbers the SData shapes 1, 2, 3 in list order and pushes the static danwei and
        /// quzheng into them, then draws every shape.
        /// </summary>
        public void DiagramPaint(Graphics g, int x1 = 0, int y1 = 0, bool isBlack = true)
        {
            try
            {
                // The new matrix replaces any transform already on g, and ResetTransform at the
                // end leaves g with the identity transform rather than the caller's earlier one.
                Matrix matrix = new Matrix();
                matrix.Translate(x1, y1);
                g.Transform = matrix;
                //绘制图形
                int j;
                if (type1 == 0)
                {
                    for (j = 0; j < Lis_gj.Count; j++)
                    {
                        // For these three descriptions the rounding step is forced to 1, so
                        // lengths show as whole units instead of multiples of the shared quzheng.
                        if (this.shuoming == "连梁内力系数" || this.shuoming == "连梁轴力" || this.shuoming == "连梁剪力")
                            Lis_gj[j].Draw(g, x1, y1, List_diagram.danwei, 1, isBlack, boo_show);
                        else
                            Lis_gj[j].Draw(g, x1, y1, List_diagram.danwei, List_diagram.quzheng, isBlack, boo_show);
                    }
                }
                else
                {
                    // SData shapes are renumbered on every paint. CalLength maps num 1 to 'A', 2
                    // to 'B' and so on, so reordering formShapes changes which letter of formula
                    // each value replaces.
                    int count = 0;
                    for (j = 0; j < formShapes.Count; j++)
                    {
                        if (formShapes[j] is SData)
                        {
                            count++;
                            ((SData)formShapes[j]).num = count;
                            ((SData)formShapes[j]).danwei = List_diagram.danwei;
                            // For these three descriptions each SData keeps its own quzheng
                            // instead of receiving the shared one.
                            if (this.shuoming != "切向均布剪力分布" && this.shuoming != "切向均布压力分布" && this.shuoming != "切向均布拉力分布")
                                ((SData)formShapes[j]).quzheng = List_diagram.quzheng;
                            // This only turns the shape's flag on; a later paint with boo_show
                            // false leaves it set.
                            if (boo_show)
                                ((SData)formShapes[j]).boo_show = true;
                        }
                        formShapes[j].Draw(g, isBlack);
                    }
                }
                g.ResetTransform();

            }
            catch
            {
                throw;
            }


        }

        /// <summary>
        /// Routes a mouse-down on the panel to the handler for the current mode. In mode 0 nothing
        /// happens while Lis_gj is null.
        /// </summary>
        public void panel1_MouseDown(Object sender, MouseEventArgs e)
        {
            if (type1 == 0)
            {
                if (Lis_gj == null)
                    return;
                panel1_MouseDown0(sender, e);
            }
            else
                panel1_MouseDown1(sender, e);
        }
        /// <summary>
        /// 编辑模式
        /// </summary>
        public void panel1_MouseDown0(Object sender, MouseEventArgs e)
        {
            // Both buttons hit-test every EGjin from last to first, and ContainsPoint's return
            // value is not used here. On a left click with AddJtou set, each EGjin is offered an
            // arrow at the click point; otherwise a selected EGjin with pointX handles gets a
            // point added at whichever of the first two handles was clicked.
            int count, i;
            if (e.Button == MouseButtons.Left)
            {
                count = Lis_gj.Count;
                // Runs from the end of the list so the item drawn last, which is on top, is tested
                // first.
                for (i = count - 1; i > -1; i--)
                {
                    Lis_gj[i].ContainsPoint(e.Location);
                    if (AddJtou)
                    {
                        Lis_gj[i].AddJt(e.Location, type_AddJtou);
                    }
                    else if (Lis_gj[i].isSelected && Lis_gj[i].pointX != null)
                    {
                        // Only indexes 0 and 1 of pointX are read, so when pointX is not null it
                        // must hold at least two rectangles.
                        for (int k = 0; k < 2; k++)
                        {
                            if (Lis_gj[i].pointX[k].Contains(e.Location))
                            {
                                Lis_gj[i].AddPoint(k);
                            }
                        }
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                count = Lis_gj.Count;
                for (i = count - 1; i > -1; i--)
                {
                    Lis_gj[i].ContainsPoint(e.Location);
                }
            }
            // Cleared after every press, so the arrow mode lasts for a single click only.
            AddJtou = false;
            // Stored here without snapping; MouseMove0 later replaces it with a point snapped to
            // the 3-pixel grid.
            prePoint = e.Location;
        }
        /// <summary>
        /// 编辑图形
        /// </summary>
        private void panel1_MouseDown1(Object sender, MouseEventArgs e)
        {
            // With a tool active, every shape is deselected and the click goes to the tool. The
            // tool is dropped after a right click, or once it is not a CLine and its count has
            // returned to 0. Without a tool, shapes are hit-tested from last to first.
            int count;
            if (createTool != null)
            {
                // bili 3 and the live formShapes list are handed to the tool on every event, so
                // shapes the tool creates go directly into this diagram.
                createTool.bili = 3;
                createTool.formShapes = formShapes;
                for (count = 0; count < formShapes.Count; count++)
                {
                    formShapes[count].isSelected = false;
                }
                createTool.MouseDown(e);
                // A CLine tool stays active across left clicks until a right click; any other tool
                // ends as soon as its count is back to 0.
                if ((!(createTool is CLine) && createTool.count == 0) || e.Button == MouseButtons.Right)
                {
                    createTool = null;
                }
            }
            else
            {
                for (count = formShapes.Count - 1; count > -1; count--)
                {
                    formShapes[count].ContainsPoint(e.Location);
                }
            }
            prePoint = e.Location;
        }

        /// <summary>
        /// Selects or deselects every shape, but only in mode 1; in any other mode it does nothing.
        /// </summary>
        public void SelectAllShape(bool yes = true)
        {
            if (type1 != 1)
                return;
            for (int i = 0; i < formShapes.Count; i++)
            {
                if (yes)
                    formShapes[i].isSelected = true;
                else
                    formShapes[i].isSelected = false;
            }
        }

        /// <summary>
        /// Clears isSnapped on every shape in mode 1, so the next drag in MouseMove1 moves whole
        /// shapes instead of single points.
        /// </summary>
        public void NotSnapped()
        {
            if (type1 == 1)
            {
                for (int i = formShapes.Count - 1; i > -1; i--)
                {
                    formShapes[i].isSnapped = false;
                }
            }
        }

        /// <summary>
        /// Routes mouse-move events to the handler for the current mode; in mode 0 nothing happens
        /// while Lis_gj is null.
        /// </summary>
        public void panel1_MouseMove(Object sender, MouseEventArgs e)
        {
            if (type1 == 0)
            {
                if (Lis_gj == null)
                    return;
                panel1_MouseMove0(sender, e);
            }
            else
                panel1_MouseMove1(sender, e);

        }
        /// <summary>
        /// 编辑模式
        /// </summary>
        public void panel1_MouseMove0(Object sender, MouseEventArgs e)
        {
            // During a left drag, the loop stops at the first selected EGjin and drags it by the
            // offset from prePoint: PointMove is tried first, and when it returns false the whole
            // EGjin moves. Each unselected EGjin before that one moves its first selected length
            // label and its first selected text item.
            if (e.Button == MouseButtons.Left)
            {
                int j = e.X - prePoint.X;
                int k = e.Y - prePoint.Y;
                for (int i = 0; i < Lis_gj.Count; i++)
                {
                    if (Lis_gj[i].isSelected)
                    {
                        bool boo_point = Lis_gj[i].PointMove(j, k);
                        if (!boo_point) Lis_gj[i].Move(j, k);
                        break;
                    }
                    else
                    {
                        for (int h = 0; h < Lis_gj[i].lis_cdu.Count; h++)
                        {
                            if (Lis_gj[i].lis_cdu[h].isSelected)
                            {
                                Lis_gj[i].lis_cdu[h].Move(j, k);
                                break;
                            }
                        }

                        for (int h = 0; h < Lis_gj[i].lis_wzi.Count; h++)
                        {
                            if (Lis_gj[i].lis_wzi[h].isSelected)
                            {
                                Lis_gj[i].lis_wzi[h].Move(j, k);
                                break;
                            }
                        }
                    }
                }
            }
            // Snaps the stored position to the 3-pixel grid using Math.Round(x / 3.0 + 0.1) * 3.
            // For x = 10, 3.433 rounds to 3 and is stored as 9; for x = 11, 3.767 rounds to 4 and
            // is stored as 12. The next drag offset is measured from this snapped point.
            prePoint = new Point((int)Math.Round(e.X / 3.0 + 0.1, 0) * 3, (int)Math.Round(e.Y / 3.0 + 0.1, 0) * 3);//位置对齐
        }
        /// <summary>
        /// 编辑图形
        /// </summary>
        private void panel1_MouseMove1(Object sender, MouseEventArgs e)
        {
            // With a tool active, every move goes to the tool. Otherwise a left drag moves all
            // selected shapes: snapped shapes move one point, the others move whole. Unlike mode
            // 0, prePoint is stored here without snapping.
            if (createTool != null)
            {
                createTool.bili = 3;
                createTool.formShapes = formShapes;
                createTool.MouseMove(e);
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    int j = e.X - prePoint.X;
                    int k = e.Y - prePoint.Y;
                    for (int i = 0; i < formShapes.Count; i++)
                    {
                        if (formShapes[i].isSelected)
                        {
                            if (formShapes[i].isSnapped)
                                formShapes[i].PointMove(j, k);
                            else
                                formShapes[i].Move(j, k);
                        }
                    }
                }
            }
            prePoint = e.Location;
        }

        /// <summary>
        /// Rebuilds cms for the current selection and returns true once items were added; the first
        /// match wins. In mode 0 each EGjin is checked in turn, first for a selected EWzhe at its
        /// first or last point (end menu) and then for a selected length label (label menu). Only
        /// when no EGjin matches does a selected inner EWzhe give the angle menu. In mode 1 only a
        /// selected SData gives items.
        /// </summary>
        public bool SetMenuStrip(ContextMenuStrip cms)
        {
            bool flag = false;
            // The menu is cleared before anything else, so a false result leaves it empty.
            cms.Items.Clear();
            int i;

            if (type1 == 0)
            {
                for (i = 0; i < Lis_gj.Count; i++)
                {
                    EGjin gj = Lis_gj[i];
                    int jd_count = gj.lis_jdian.Count;
                    // Reads the first and last points, so every EGjin reached here must have at
                    // least one point.
                    if ((gj.lis_jdian[0].isSelected && gj.lis_jdian[0] is EWzhe) || (gj.lis_jdian[jd_count - 1].isSelected && gj.lis_jdian[jd_count - 1] is EWzhe))
                    {
                        cms.Items.Add("添加普通标注(&A)");
                        cms.Items.Add("添加带箭头标注(&B)");
                        cms.Items.Add("反向单位(&C)");
                        cms.Items.Add("水平放置(&G)");
                        cms.Items.Add("垂直放置(&H)");
                        flag = true;
                        return flag;
                    }

                    for (int j = 0; j < gj.lis_cdu.Count; j++)
                    {
                        if (gj.lis_cdu[j].isSelected)
                        {
                            cms.Items.Add("文字水平放置(&G)");
                            cms.Items.Add("文字垂直放置(&H)");
                            cms.Items.Add("文字斜对齐(&J)");
                            // The item depends on Rotate: ms_ItemClicked maps '箭头垂直(&K)' to
                            // ChangeRotate(true) and '箭头水平(&L)' to ChangeRotate(false).
                            if (gj.lis_cdu[j].Rotate)
                                cms.Items.Add("箭头垂直(&K)");
                            else
                                cms.Items.Add("箭头水平(&L)");
                            // Only the toggle to the other Huansuan state is offered.
                            if (!gj.lis_cdu[j].Huansuan)
                                cms.Items.Add("杆长换算(&M)");
                            else
                                cms.Items.Add("杆长不换算(&N)");

                            flag = true;
                            return flag;
                        }
                    }
                }
                for (i = 0; i < Lis_gj.Count; i++)
                {
                    // Inner points only (index 1 to Count - 2). Inner point k owns angle label k -
                    // 1, which ChangeJdu and RecalJdu rely on.
                    for (int j = 1; j < Lis_gj[i].lis_jdian.Count - 1; j++)
                    {
                        if (Lis_gj[i].lis_jdian[j] is EWzhe && Lis_gj[i].lis_jdian[j].isSelected)
                        {
                            cms.Items.Add("端点梁底(&D)");
                            cms.Items.Add("端点箭头(&E)");
                            cms.Items.Add("所有杆件端点梁底(&F)");
                            flag = true;
                            return flag;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < formShapes.Count; i++)
                {
                    if (formShapes[i] is SData && formShapes[i].isSelected)
                    {
                        cms.Items.Add("文字水平放置(&G)");
                        cms.Items.Add("文字垂直放置(&H)");
                        cms.Items.Add("文字斜对齐(&J)");
                        if (!((SData)formShapes[i]).Huansuan)
                            cms.Items.Add("杆长换算(&M)");
                        else
                            cms.Items.Add("杆长不换算(&N)");
                        flag = true;
                        return flag;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Dispatches by the exact item text built in SetMenuStrip.
        /// </summary>
        public void ms_ItemClicked(Object sender, ToolStripItemClickedEventArgs e)
        {
            // Item texts must match SetMenuStrip character for character, including the
            // &-mnemonic. '水平放置(&G)' and '文字水平放置(&G)' are different strings, so the end menu and
            // the label menu share a mnemonic but still reach different methods.
            if (e.ClickedItem.Text == "水平放置(&G)")
                ChangeDbu(0);
            else if (e.ClickedItem.Text == "垂直放置(&H)")
                ChangeDbu(1);
            else if (e.ClickedItem.Text == "添加普通标注(&A)")
                ChangeDbu(2);
            else if (e.ClickedItem.Text == "添加带箭头标注(&B)")
                ChangeDbu(3);
            else if (e.ClickedItem.Text == "反向单位(&C)")
                ReverseDbu();
            else if (e.ClickedItem.Text == "端点梁底(&D)")
                ChangeJdu(0);
            else if (e.ClickedItem.Text == "端点箭头(&E)")
                ChangeJdu(3);
            else if (e.ClickedItem.Text == "所有杆件端点梁底(&F)")
                RecalJdu();
            else if (e.ClickedItem.Text == "文字水平放置(&G)")
                ChangeAlign(1);
            else if (e.ClickedItem.Text == "文字垂直放置(&H)")
                ChangeAlign(2);
            else if (e.ClickedItem.Text == "文字斜对齐(&J)")
                ChangeAlign(3);

            else if (e.ClickedItem.Text == "箭头垂直(&K)")
                ChangeRotate(true);
            else if (e.ClickedItem.Text == "箭头水平(&L)")
                ChangeRotate(false);
            else if (e.ClickedItem.Text == "杆长换算(&M)")
                ChangeHuansuan(true);
            else if (e.ClickedItem.Text == "杆长不换算(&N)")
                ChangeHuansuan(false);
        }

        //-------------------以下开始对窗体的操作-------------------
        public bool EditText(TextBox textbox1, Point point, int x = 0, int y = 0, bool boo_edit = false)
        {
            // Styles the TextBox, then places it over the element under point for the current
            // mode. x and y are the panel offset added to the element's text rectangle. Returns
            // true only when an element was hit and the box is shown and focused.
            textbox1.BackColor = Color.CornflowerBlue;
            textbox1.TextAlign = HorizontalAlignment.Center;
            bool flag = false;
            if (type1 == 0)
                flag = EditText0(textbox1, point, x, y, boo_edit);
            else
                flag = EditText1(textbox1, point, x, y);
            return flag;
        }
        /// <summary>
        /// Walks the EGjin objects in order. Within each one it tries length labels, then angle
        /// labels (only with boo_edit), then text items, then EJtou points (only with boo_edit).
        /// The first hit sets edit_type and edit_no "i,j" and fills the box. Only a length-label
        /// hit sets isEdited, which ChangeText0 clears again.
        /// </summary>
        private bool EditText0(TextBox textbox1, Point point, int x = 0, int y = 0, bool boo_edit = false)
        {
            bool flag = false;
            for (int i = 0; i < Lis_gj.Count; i++)
            {
                List<ECdu> lis = Lis_gj[i].lis_cdu;
                for (int j = 0; j < lis.Count; j++)
                {
                    if (lis[j].ContainsPoint(point))
                    {
                        ECdu cdu = lis[j];
                        cdu.isEdited = true;
                        edit_type = "ECdu";
                        edit_no = i + "," + j;
                        textbox1.Font = cdu.GetFont();
                        Rectangle rect = cdu.GetTextRect();
                        textbox1.Location = new Point(rect.X + x, rect.Y + y);
                        textbox1.Width = rect.Width;
                        // A label with Huansuan set shows its stored value converted by
                        // GetFinalData with step 1: '3000' with danwei 10 shows as ceiling(300,
                        // 1), which is 300.
                        if (!cdu.Huansuan)
                            textbox1.Text = cdu.Length;
                        else
                            textbox1.Text = GetFinalData(cdu.Length, danwei, 1);
                        flag = true;
                        break;
                    }
                }
                // Angle labels and arrow points are tried only when boo_edit is true; text items
                // are always tried.
                if (!flag && boo_edit)
                {
                    List<EJdu> lis_jdu = Lis_gj[i].lis_jdu;
                    for (int j = 0; j < lis_jdu.Count; j++)
                    {
                        if (lis_jdu[j].ContainsPoint(point))
                        {
                            EJdu jdu = lis_jdu[j];
                            edit_type = "EJdu";
                            edit_no = i + "," + j;
                            textbox1.Font = jdu.GetFont();
                            Rectangle rect = jdu.GetTextRect();
                            textbox1.Location = new Point(rect.X + x, rect.Y + y);
                            textbox1.Width = rect.Width;
                            textbox1.Text = jdu.GetTxt();
                            flag = true;
                            break;
                        }
                    }
                }
                if (!flag)
                {
                    List<EWzi> lis_wzi = Lis_gj[i].lis_wzi;
                    for (int j = 0; j < lis_wzi.Count; j++)
                    {
                        if (lis_wzi[j].ContainsPoint(point))
                        {
                            EWzi gjsm = lis_wzi[j];
                            edit_type = "EWzi";
                            edit_no = i + "," + j;
                            textbox1.Font = gjsm.GetFont();
                            Rectangle rect = gjsm.GetTextRect();
                            textbox1.Location = new Point(rect.X + x, rect.Y + y);
                            textbox1.Width = rect.Width;
                            textbox1.Text = gjsm.str;
                            flag = true;
                            break;
                        }
                    }
                }
                if (!flag && boo_edit)
                {
                    List<EJdian> lis_jd = Lis_gj[i].lis_jdian;
                    for (int j = 0; j < lis_jd.Count; j++)
                    {
                        if (lis_jd[j] is EJtou && lis_jd[j].ContainsPoint(point))
                        {
                            EJtou jt = (EJtou)lis_jd[j];
                            Rectangle rect = jt.GetTextRect();
                            edit_type = "EJtou";
                            edit_no = i + "," + j;
                            textbox1.Font = jt.GetFont();
                            textbox1.Location = new Point(rect.X + x, rect.Y + y);
                            textbox1.Width = rect.Width;
                            textbox1.Text = "" + jt.zhijing;
                            flag = true;
                            break;
                        }
                    }
                }
                // Stops at the first EGjin that has a hit, so an overlapping element in a later
                // EGjin is never opened.
                if (flag)
                {
                    textbox1.Visible = true;
                    textbox1.Focus();
                    textbox1.SelectAll();
                    break;
                }
            }
            return flag;
        }
        /// <summary>
        /// Hit-tests shapes from last to first, so the shape drawn on top wins; only SText and
        /// SData can be edited. The box is shifted right by the shape's bili cast to int and takes
        /// the full size of the text rectangle, whereas mode 0 sets only the width.
        /// </summary>
        private bool EditText1(TextBox textbox1, Point point, int x = 0, int y = 0)
        {
            bool flag = false;
            for (int i = formShapes.Count - 1; i > -1; i--)
            {
                if (formShapes[i] is SText)
                {
                    if (!formShapes[i].ContainsPoint(point))
                        continue;
                    SText text = (SText)formShapes[i];
                    // plus is the shape's bili truncated to an int, for example 3.0 gives 3, and
                    // it is added to the x position.
                    int plus = (int)text.bili;
                    textbox1.Font = text.GetFont();
                    Rectangle rect = text.GetTextRect();
                    edit_type = "SText";
                    textbox1.Location = new Point(rect.Location.X + plus + x, rect.Location.Y + y);
                    textbox1.Size = rect.Size;
                    textbox1.Text = text.str;
                    // In mode 1 edit_no holds no comma; ChangeText1 returns false if it finds one.
                    edit_no = "" + i;
                    flag = true;
                }
                else if (formShapes[i] is SData)
                {
                    if (!formShapes[i].ContainsPoint(point))
                        continue;
                    SData data = (SData)formShapes[i];
                    int plus = (int)data.bili;
                    edit_type = "SData";
                    textbox1.Font = data.GetFont();
                    Rectangle rect = data.GetTextRect();
                    textbox1.Location = new Point(rect.Location.X + plus + x, rect.Location.Y + y);
                    textbox1.Size = rect.Size;
                    if (!data.Huansuan)
                        textbox1.Text = data.str;
                    else
                        textbox1.Text = GetFinalData(data.str, danwei, 1);
                    edit_no = "" + i;
                    flag = true;
                }
                if (flag)
                {
                    textbox1.Visible = true;
                    textbox1.Focus();
                    textbox1.SelectAll();
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Writes the TextBox value back into the element named by edit_type and edit_no. Returns
        /// false on the early rejections in the mode methods and true otherwise.
        /// </summary>
        public bool ChangeText(TextBox textbox1, string jt, int x = 0, int y = 0)
        {
            bool flag = false;
            if (type1 == 0)
                flag = ChangeText0(textbox1, jt, x, y);
            else
                flag = ChangeText1(textbox1, x, y);
            return flag;
        }
        /// <summary>
        /// Needs edit_no as "i,j"; int.Parse throws if either part is not a number. For a length
        /// label, text containing '+' splits one label into several, a valid number replaces the
        /// value, and any other text keeps its first number and reads one arrow character before or
        /// after it as a new end arrow. Angle labels and arrow diameters accept only numbers whose
        /// last digit is 0 or 5.
        /// </summary>
        private bool ChangeText0(TextBox textbox1, string jt, int x = 0, int y = 0)
        {
            // A mode-1 index such as '3' splits into one element, so a mode-1 edit is refused
            // here.
            String[] strArray = edit_no.Split(new char[] { ',' });
            if (strArray.Length != 2)
                return false;
            int no1 = int.Parse(strArray[0]);
            int no2 = int.Parse(strArray[1]);
            string str = textbox1.Text;
            if (edit_type == "ECdu")
            {
                // no2 is checked against the current list length because lists can change between
                // EditText and this call.
                if (no2 > Lis_gj[no1].lis_cdu.Count - 1)
                    return false;
                Lis_gj[no1].lis_cdu[no2].isEdited = false;
                // Each '+' part that passes CheckText becomes a new label inserted after the old
                // one. For '1200+1500+900' three labels are inserted and two new EJtou points of
                // kind jt are inserted at index no2 + 1, between the old label's two points.
                if (str.Contains("+"))//有加号的进行拆分
                {
                    string[] textArray = str.Split(new char[] { '+' });
                    int count = 0;
                    for (int i = 0; i < textArray.Length; i++)
                    {
                        if (!CheckText(textArray[i]))
                            continue;
                        count++;
                        int align = 0;
                        // A part containing '*' or longer than four characters is given a vertical
                        // offset of -8, but only when there are at least three parts.
                        if ((textArray[i].Contains("*") || textArray[i].Length > 4) && textArray.Length > 2)
                            align = -8;
                        if (!Lis_gj[no1].lis_cdu[no2].Huansuan)
                            Lis_gj[no1].lis_cdu.Insert(no2 + count, new ECdu(0, align, textArray[i], 2));
                        else
                            Lis_gj[no1].lis_cdu.Insert(no2 + count, new ECdu(0, align, SetFinalData(textArray[i]), 2));
                    }
                    // The inserts start at no2 + 1, so the original label is still at no2 and is
                    // removed after them, leaving the new labels at no2 to no2 + count - 1. When
                    // no part was valid, nothing is removed.
                    if (count > 0)
                        Lis_gj[no1].lis_cdu.RemoveAt(no2);
                    for (int i = 0; i < count - 1; i++)
                    {
                        Lis_gj[no1].lis_jdian.Insert(no2 + 1, new EJtou(jt));
                    }
                    // After a split, a diagram 30 high is raised to 45.
                    if (count > 0 && diaHeight == 30)
                    {
                        diaHeight = 45;
                    }
                    // Arrows, label positions and angle labels are recalculated after the lists
                    // change, in the same order SimpleCalculate uses.
                    Lis_gj[no1].CalJtou();
                    Lis_gj[no1].CalCdu(false, -1);
                    Lis_gj[no1].CalJdu(true);
                    // edit_no moves to the last new label, so GoToText continues after it.
                    if (count > 0)
                        edit_no = no1 + "," + (no2 + count - 1);
                }
                else if (CheckText(str))
                {
                    ECdu cdu = Lis_gj[no1].lis_cdu[no2];
                    if (!cdu.Huansuan)
                        cdu.Length = str;
                    else
                        cdu.Length = SetFinalData(str);
                }
                else
                {
                    // Fallback for text such as '↓1500' or '1500→'. The first signed number found
                    // becomes the length; text without any number returns false and leaves the
                    // label unchanged.
                    Regex rex = new Regex(@"-?\d+(\.\d+)?");
                    MatchCollection matches = rex.Matches(str);
                    string[] result = new string[] { "" };
                    if (matches.Count > 0)
                        result[0] = "" + matches[0].Groups[0];
                    else
                        return false;
                    ECdu cdu = Lis_gj[no1].lis_cdu[no2];
                    if (!cdu.Huansuan)
                        cdu.Length = result[0];
                    else
                        cdu.Length = SetFinalData(result[0]);

                    // Splitting on the matched number gives the surrounding text: '↓1500' gives
                    // {'↓', ''} and '1500→' gives {'', '→'}.
                    string[] res = str.Split(result, StringSplitOptions.None); //剩余的字符保存在剪头数组里
                    // A single arrow character before the number on the first label replaces point
                    // 0 with an EJtou of that kind at the same location. diaHeight grows, if
                    // needed, to the point's Y + 18 so the arrow fits.
                    if (no2 == 0 && res[0].Length == 1)
                    {
                        if ("↑↓←→↖↗↘↙".Contains(res[0]))
                        {
                            Point first = Lis_gj[no1].lis_jdian[0].Location;
                            Lis_gj[no1].lis_jdian.RemoveAt(0);
                            Lis_gj[no1].lis_jdian.Insert(0, new EJtou(first, res[0]));
                            if (first.Y + 18 > diaHeight)
                                diaHeight = first.Y + 18;
                        }

                    }
                    // The mirror case: a single arrow character after the number on the last label
                    // replaces the last point in the same way.
                    if (no2 == Lis_gj[no1].lis_cdu.Count - 1 && res.Length == 2 && res[1].Length == 1)
                    {
                        if ("↑↓←→↖↗↘↙".Contains(res[1]))
                        {
                            int no3 = Lis_gj[no1].lis_jdian.Count - 1;
                            Point first = Lis_gj[no1].lis_jdian[no3].Location;
                            Lis_gj[no1].lis_jdian.RemoveAt(no3);
                            Lis_gj[no1].lis_jdian.Insert(no3, new EJtou(first, res[1]));
                            if (first.Y + 18 > diaHeight)
                                diaHeight = first.Y + 18;
                        }
                    }
                }
            }
            else if (edit_type == "EJdu")
            {
                if (no2 > Lis_gj[no1].lis_jdu.Count - 1)
                    return false;
                string old_str = "";
                // The text shown before the edit was str, or angle when str is empty. Unchanged
                // text returns false without touching the label.
                if (Lis_gj[no1].lis_jdu[no2].str == "")
                    old_str += Lis_gj[no1].lis_jdu[no2].angle;
                else
                    old_str += Lis_gj[no1].lis_jdu[no2].str;
                if (str == old_str)
                    return false;
                // Accepts values below 360 whose last digit is 0 or 5, such as '45' or '22.5'; the
                // label keeps the text exactly as typed.
                if (Regex.IsMatch(str, "^[-]?(\\d+)\\.?([0]|[5])$"))
                {
                    double a = double.Parse(str);
                    if (a < 360)
                        Lis_gj[no1].lis_jdu[no2].str = str;
                }
            }
            else if (edit_type == "EWzi")
            {
                if (no2 > Lis_gj[no1].lis_wzi.Count - 1)
                    return false;
                Lis_gj[no1].lis_wzi[no2].str = str;
            }
            else if (edit_type == "EJtou")
            {
                // Only EJtou points carry a diameter, so an EWzhe at this index is refused; the
                // diameter must be below 100.
                if (no2 > Lis_gj[no1].lis_jdian.Count - 1 || Lis_gj[no1].lis_jdian[no2] is EWzhe)
                    return false;
                if (Regex.IsMatch(str, "^[-]?(\\d+)\\.?([0]|[5])$"))
                {
                    float a = float.Parse(str);
                    if (a < 100)
                        ((EJtou)Lis_gj[no1].lis_jdian[no2]).zhijing = a;
                }
            }
            return true;
        }
        /// <summary>
        /// Needs a comma-free, non-empty index in edit_no. SText takes any text. SData takes only
        /// CheckText numbers, converted back with SetFinalData when Huansuan is set; invalid SData
        /// text is dropped, but the method still returns true.
        /// </summary>
        private bool ChangeText1(TextBox textbox1, int x = 0, int y = 0)
        {
            if (edit_no.Length == 0)
                return false;
            string str = textbox1.Text;
            if (edit_no.Contains(','))
                return false;
            int no = int.Parse(edit_no);
            if (no > formShapes.Count - 1)
                return false;
            if (edit_type == "SText")
            {
                if (!(formShapes[no] is SText))
                    return false;
                ((SText)formShapes[no]).str = str;

            }
            else if (edit_type == "SData")
            {
                if (!(formShapes[no] is SData))
                    return false;
                if (CheckText(str))
                {
                    SData sd = (SData)formShapes[no];
                    if (!sd.Huansuan)
                        sd.value = str;
                    else
                        sd.value = SetFinalData(str);
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the TextBox on the next value to type, so values can be entered one after another.
        /// Returns 0 when a next field was opened, 1 when the end was reached, and -1 when nothing
        /// applies.
        /// </summary>
        public int GoToText(TextBox textbox1, int x = 0, int y = 0, bool isFirst = false, string cd_duan = "")
        {
            int flag = -1;
            textbox1.TextAlign = HorizontalAlignment.Center;
            textbox1.BackColor = Color.CornflowerBlue;
            if (type1 == 0)
            {
                flag = GoToText0(textbox1, x, y, isFirst, cd_duan);
            }
            else
            {
                flag = GoToText1(textbox1, x, y, isFirst);
            }
            return flag;
        }
        /// <summary>
        /// With isFirst, opens the first label of the first EGjin. Otherwise it continues from
        /// edit_no to the next label in the same EGjin, then to the first label of the next EGjin.
        /// cd_duan 'a;b' gives default values for the very first and very last labels, used only
        /// while those labels are empty or '?'.
        /// </summary>
        private int GoToText0(TextBox textbox1, int x = 0, int y = 0, bool isFirst = false, string cd_duan = "")
        {
            if (Lis_gj.Count == 0)
                return -1;

            // Parts that are not plain digits leave 0, which turns the default off. '500;300'
            // gives duan {500, 300}, so an empty first label is pre-filled with 500.
            int[] duan = new int[2];
            string[] strArray1 = cd_duan.Split(new char[] { ';' });
            for (int i = 0; i < strArray1.Length; i++)
            {
                if (Regex.IsMatch(strArray1[i], "^\\d+?$"))
                    duan[i] = int.Parse(strArray1[i]);
            }
            int back = -1;//是否有符合的下个杆长，0就有，不为0就没有

            if (isFirst && Lis_gj.Count > 0 && Lis_gj[0].lis_cdu.Count > 0)
            {
                ECdu cdu = Lis_gj[0].lis_cdu[0];
                int plus = (int)cdu.bili;
                edit_type = "ECdu";
                edit_no = 0 + "," + 0;
                Rectangle rect = cdu.GetTextRect();
                textbox1.Location = new Point(rect.X + plus + x, rect.Y + y);
                textbox1.Width = rect.Width;
                textbox1.Font = cdu.GetFont();

                // The default is shown, converted like a stored value when Huansuan is set, but it
                // is not written to the label until ChangeText runs.
                if (duan[0] != 0 && (cdu.Length == "" || cdu.Length == "?"))
                {
                    if (!cdu.Huansuan)
                        textbox1.Text = "" + duan[0];
                    else
                        textbox1.Text = GetFinalData("" + duan[0], danwei, 1);
                }
                else
                {
                    if (!cdu.Huansuan)
                        textbox1.Text = cdu.Length;
                    else
                        textbox1.Text = GetFinalData(cdu.Length, danwei, 1);
                }
                textbox1.Visible = true;
                textbox1.Focus();
                textbox1.SelectAll();
                back = 0;
            }
            else
            {
                // Continuing needs edit_type 'ECdu' and an 'i,j' index; anything else returns -1.
                String[] strArray = edit_no.Split(new char[] { ',' });
                if (edit_type != "ECdu" || strArray.Length != 2)
                    return -1;
                int no1 = int.Parse(strArray[0]);
                int no2 = int.Parse(strArray[1]);
                if (Lis_gj[no1].lis_cdu.Count > no2 + 1)
                {
                    ECdu cdu = Lis_gj[no1].lis_cdu[no2 + 1];
                    int plus = (int)cdu.bili;
                    edit_type = "ECdu";
                    edit_no = no1 + "," + (no2 + 1);
                    Rectangle rect = cdu.GetTextRect();
                    textbox1.Location = new Point(rect.X + plus + x, rect.Y + y);
                    textbox1.Width = rect.Width;
                    textbox1.Font = cdu.GetFont();
                    // duan[1] applies only to the last label of the last EGjin.
                    if (no2 + 1 == Lis_gj[no1].lis_cdu.Count - 1 && no1 == Lis_gj.Count - 1 && duan[1] != 0 && (cdu.Length == "" || cdu.Length == "?"))
                    {
                        if (!cdu.Huansuan)
                            textbox1.Text = "" + duan[1];
                        else
                            textbox1.Text = GetFinalData("" + duan[1], danwei, 1);
                    }
                    else
                    {
                        if (!cdu.Huansuan)
                            textbox1.Text = cdu.Length;
                        else
                            textbox1.Text = GetFinalData(cdu.Length, danwei, 1);
                    }
                    textbox1.Visible = true;
                    textbox1.Focus();
                    textbox1.SelectAll();
                    back = 0;
                }
                else if (Lis_gj.Count > no1 + 1)
                {
                    // lis_cdu[0] is read directly, so each following EGjin must have at least one
                    // label.
                    ECdu cdu = Lis_gj[no1 + 1].lis_cdu[0];
                    int plus = (int)cdu.bili;
                    edit_type = "ECdu";
                    edit_no = (no1 + 1) + "," + (0);
                    Rectangle rect = cdu.GetTextRect();
                    textbox1.Location = new Point(rect.X + plus + x, rect.Y + y);
                    textbox1.Width = rect.Width;
                    textbox1.Font = cdu.GetFont();
                    if (!cdu.Huansuan)
                        textbox1.Text = cdu.Length;
                    else
                        textbox1.Text = GetFinalData(cdu.Length, danwei, 1);
                    textbox1.Visible = true;
                    textbox1.Focus();
                    textbox1.SelectAll();
                    back = 0;
                }
                else
                {
                    back = 1;
                }
            }
            return back;
        }
        /// <summary>
        /// Scans forward from the shape after edit_no, or from index 0 with isFirst, and opens the
        /// first SData found; SText shapes are skipped. Returns 1 when no SData remains and -1 when
        /// there are no shapes or no index to continue from.
        /// </summary>
        private int GoToText1(TextBox textbox1, int x = 0, int y = 0, bool isFirst = false)
        {
            int back = -1;//是否有符合的下个杆长，0就有，不为0就没有
            if (formShapes.Count == 0)
                return -1;
            if (!isFirst && edit_no.Length == 0)
                return -1;
            string str = textbox1.Text;
            int no = 0;
            // edit_no must hold a plain index here; int.Parse throws on an 'i,j' value left over
            // from mode 0.
            if (!isFirst)
                no = int.Parse(edit_no) + 1;
            for (int i = no; i < formShapes.Count; i++)
            {
                if (formShapes[i] is SData)
                {
                    SData data = (SData)formShapes[i];
                    int plus = (int)data.bili;
                    edit_type = "SData";
                    edit_no = "" + i;
                    Rectangle rect = data.GetTextRect();
                    textbox1.Location = new Point(rect.Location.X + plus + x, rect.Location.Y + y);
                    textbox1.Size = rect.Size;
                    if (!data.Huansuan)
                        textbox1.Text = data.str;
                    else
                        textbox1.Text = GetFinalData(data.str, danwei, 1);
                    textbox1.Font = data.GetFont();
                    textbox1.Visible = true;
                    textbox1.Focus();
                    textbox1.SelectAll();
                    back = 0;
                    break;

                }
            }
            if (back == -1)
                back = 1;
            return back;
        }
        /// <summary>
        /// Both fields are static, so this changes the conversion for every diagram at once.
        /// DiagramPaint pushes the new values into SData shapes on the next paint.
        /// </summary>
        public static void SetDanwei(int dw, int qz)
        {
            danwei = dw;
            quzheng = qz;
        }

        /// <summary>
        /// Sizes the box width to the text length. Numeric fields use 0.57 of the height per
        /// character; SText and angle edits use a full height per character. The length counts as
        /// at least 2, and at least 3 for length labels and text items. A 20-high box holding
        /// '1500' gets 20 * 4 * 0.57 = 45.6, cast to 45.
        /// </summary>
        public void TextChanged(TextBox textbox1)
        {
            string str = textbox1.Text;
            bool flag = true;
            if (edit_type == "SText" || edit_type == "EJdu")
                flag = false;
            int count = str.Length;
            if (count < 2)
                count = 2;
            if (count < 3)
            {
                if (edit_type == "ECdu" || edit_type == "EWzi")
                    count = 3;
            }
            if (flag)
                textbox1.Width = (int)(textbox1.Height * count * 0.57);
            else
                textbox1.Width = textbox1.Height * count;
        }
        //-------------------以上完结对窗体的操作-------------------

        //-------------------以下开始对文件的操作-------------------
        public void InitGjin()
        {
            // Replaces all mode-0 content with one straight EGjin from (40, 24) to (140, 24), then
            // applies ChangeBili(3.0) to it.
            Lis_gj = new List<EGjin>();
            EGjin gj = new EGjin();
            gj.lis_jdian.Add(new EWzhe(new Point(40, 24)));
            gj.lis_jdian.Add(new EWzhe(new Point(140, 24)));
            gj.ChangeBili(3.0);
            Lis_gj.Add(gj);
        }

        public void InitGjin1()
        {
        }

        /// <summary>
        /// Applies align to the first selected length label of each EGjin in mode 0, or to the
        /// first selected SData in mode 1; ms_ItemClicked passes 1, 2 or 3.
        /// </summary>
        public void ChangeAlign(int align)
        {
            if (type1 == 0)
            {
                for (int j = 0; j < Lis_gj.Count; j++)
                {
                    List<ECdu> list = Lis_gj[j].lis_cdu;
                    for (int k = 0; k < list.Count; k++)
                    {
                        if (list[k].isSelected)
                        {
                            list[k].ChangeAlign(align);
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int k = 0; k < formShapes.Count; k++)
                {
                    if (formShapes[k] is SData && formShapes[k].isSelected)
                    {
                        ((SData)formShapes[k]).ChangeAlign(align);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// With all set, applies rotate to every length label; otherwise only to the first selected
        /// label of each EGjin. Always works on Lis_gj, whatever type1 is.
        /// </summary>
        public void ChangeRotate(bool rotate, bool all = false)
        {
            for (int j = 0; j < Lis_gj.Count; j++)
            {
                List<ECdu> list = Lis_gj[j].lis_cdu;
                for (int k = 0; k < list.Count; k++)
                {
                    if (all)
                    {
                        list[k].ChangeRotate(rotate);
                        continue;
                    }
                    else
                    {
                        if (list[k].isSelected)
                        {
                            list[k].ChangeRotate(rotate);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets Huansuan on the first selected length label of each EGjin in mode 0, or on the
        /// first selected SData in mode 1. This changes only how the value is displayed and
        /// converted, not the stored text.
        /// </summary>
        public void ChangeHuansuan(bool boo)
        {
            if (type1 == 0)
            {
                for (int j = 0; j < Lis_gj.Count; j++)
                {
                    List<ECdu> list = Lis_gj[j].lis_cdu;
                    for (int k = 0; k < list.Count; k++)
                    {
                        if (list[k].isSelected)
                        {
                            list[k].Huansuan = boo;
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int k = 0; k < formShapes.Count; k++)
                {
                    if (formShapes[k] is SData && formShapes[k].isSelected)
                    {
                        ((SData)formShapes[k]).Huansuan = boo;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Changes the arrow kind of the first selected EJtou point in each EGjin; works on Lis_gj
        /// whatever type1 is.
        /// </summary>
        public void ChangeJtou(string str_type)
        {
            for (int j = 0; j < Lis_gj.Count; j++)
            {
                for (int k = 0; k < Lis_gj[j].lis_jdian.Count; k++)
                {
                    if (Lis_gj[j].lis_jdian[k] is EJtou && Lis_gj[j].lis_jdian[k].isSelected)
                    {
                        ((EJtou)Lis_gj[j].lis_jdian[k]).ChangeJtou(str_type);
                        break;
                    }
                }
            }
        }
        //所有杆件尾巴是否都不画
        public void NotDrawJtou()
        {
            // Toggles drawing for all EJtou points together. The first EJtou found decides: if it
            // was not drawn, every EJtou becomes drawn, otherwise every one stops being drawn.
            // Only mode 0 is affected.
            if (type1 != 0)
                return;
            bool flag = false;
            bool isFirst = true;
            for (int j = 0; j < Lis_gj.Count; j++)
            {
                for (int k = 0; k < Lis_gj[j].lis_jdian.Count; k++)
                {
                    if (Lis_gj[j].lis_jdian[k] is EJtou)
                    {
                        if (isFirst)
                        {
                            if (!((EJtou)Lis_gj[j].lis_jdian[k]).drawJtou)
                                flag = true;
                            isFirst = false;
                        }
                        ((EJtou)Lis_gj[j].lis_jdian[k]).drawJtou = flag;
                    }
                }
            }
        }

        /// <summary>
        /// For the first selected inner EWzhe of each EGjin, passes type to angle label k - 1,
        /// since inner point k (counting from 1) owns that label.
        /// </summary>
        public void ChangeJdu(int type)
        {
            for (int j = 0; j < Lis_gj.Count; j++)
            {
                for (int k = 1; k < Lis_gj[j].lis_jdian.Count - 1; k++)
                {
                    if (Lis_gj[j].lis_jdian[k] is EWzhe && Lis_gj[j].lis_jdian[k].isSelected)
                    {
                        Lis_gj[j].lis_jdu[k - 1].ChangeJdu(type);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same lookup as ChangeJdu, but asks the angle label to recompute itself.
        /// </summary>
        public void RecalJdu()
        {
            for (int j = 0; j < Lis_gj.Count; j++)
            {
                for (int k = 1; k < Lis_gj[j].lis_jdian.Count - 1; k++)
                {
                    if (Lis_gj[j].lis_jdian[k] is EWzhe && Lis_gj[j].lis_jdian[k].isSelected)
                    {
                        Lis_gj[j].lis_jdu[k - 1].RecalJdu();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Toggles dashed lines for the first selected item only. With nothing selected, every item
        /// takes the opposite of the first item's state, so a mixed set becomes uniform: states
        /// {true, false} with no selection both become false.
        /// </summary>
        public void LineDot()
        {
            bool yes;
            int i;
            bool old;
            if (type1 == 0 && Lis_gj.Count > 0)
            {
                yes = true;
                for (i = 0; i < Lis_gj.Count; i++)
                {
                    if (Lis_gj[i].isSelected)
                    {
                        yes = false;
                        if (Lis_gj[i].isDotted)
                            Lis_gj[i].isDotted = false;
                        else
                            Lis_gj[i].isDotted = true;
                        break;
                    }
                }
                if (yes)
                {
                    old = Lis_gj[0].isDotted;
                    for (i = 0; i < Lis_gj.Count; i++)
                    {
                        if (old)
                            Lis_gj[i].isDotted = false;
                        else
                            Lis_gj[i].isDotted = true;
                    }
                }
            }
            else if (type1 == 1 && formShapes.Count > 0)
            {
                yes = true;
                for (i = 0; i < formShapes.Count; i++)
                {
                    if (formShapes[i].isSelected)
                    {
                        yes = false;
                        if (formShapes[i].isDotted)
                            formShapes[i].isDotted = false;
                        else
                            formShapes[i].isDotted = true;
                        break;
                    }
                }
                if (yes)
                {
                    old = formShapes[0].isDotted;
                    for (i = 0; i < formShapes.Count; i++)
                    {
                        if (old)
                            formShapes[i].isDotted = false;
                        else
                            formShapes[i].isDotted = true;
                    }
                }
            }
        }
        /// <summary>
        /// Same toggle rule as LineDot, applied to line thickness.
        /// </summary>
        public void LineThin()
        {
            bool yes;
            int i;
            bool old;
            if (type1 == 0 && Lis_gj.Count > 0)
            {
                yes = true;
                for (i = 0; i < Lis_gj.Count; i++)
                {
                    if (Lis_gj[i].isSelected)
                    {
                        yes = false;
                        if (Lis_gj[i].isThick)
                            Lis_gj[i].isThick = false;
                        else
                            Lis_gj[i].isThick = true;
                        break;
                    }
                }
                if (yes)
                {
                    old = Lis_gj[0].isThick;
                    for (i = 0; i < Lis_gj.Count; i++)
                    {
                        if (old)
                            Lis_gj[i].isThick = false;
                        else
                            Lis_gj[i].isThick = true;
                    }
                }
            }
            else if (type1 == 1 && formShapes.Count > 0)
            {
                yes = true;
                for (i = 0; i < formShapes.Count; i++)
                {
                    if (formShapes[i].isSelected)
                    {
                        yes = false;
                        if (formShapes[i].isThick)
                            formShapes[i].isThick = false;
                        else
                            formShapes[i].isThick = true;
                        break;
                    }
                }
                if (yes)
                {
                    old = formShapes[0].isThick;
                    for (i = 0; i < formShapes.Count; i++)
                    {
                        if (old)
                            formShapes[i].isThick = false;
                        else
                            formShapes[i].isThick = true;
                    }
                }
            }
        }
        //正负双向的杆件的单位
        public void ChangeDbu(int type)
        {
            // Each EGjin visited is given exactly two end marks, replacing any other count with
            // two new EDbu(0). The first EGjin with a selected first or last point passes type to
            // end mark 0 or 1, and the loop stops there, so later EGjin objects are not visited.
            for (int j = 0; j < Lis_gj.Count; j++)
            {
                EGjin gj = Lis_gj[j];
                if (gj.lis_dbu.Count != 2)
                {
                    gj.lis_dbu = new List<EDbu>();
                    gj.lis_dbu.Add(new EDbu(0));
                    gj.lis_dbu.Add(new EDbu(0));
                }
                int gjjd = gj.lis_jdian.Count;
                if (gj.lis_jdian[0].isSelected)
                {
                    gj.lis_dbu[0].ChangeDbu(type);
                    break;
                }
                else if (gj.lis_jdian[gjjd - 1].isSelected)
                {
                    gj.lis_dbu[1].ChangeDbu(type);
                    break;
                }
            }
        }
        //反转杆件的单位
        public void ReverseDbu()
        {
            // Same end selection as ChangeDbu. When the count is not 2, two EDbu(0) are appended
            // to the existing list before the selected end mark is reversed.
            for (int j = 0; j < Lis_gj.Count; j++)
            {
                if (Lis_gj[j].lis_dbu.Count != 2)
                {
                    Lis_gj[j].lis_dbu.Add(new EDbu(0));
                    Lis_gj[j].lis_dbu.Add(new EDbu(0));
                }
                if (Lis_gj[j].lis_jdian[0].isSelected)
                {
                    Lis_gj[j].lis_dbu[0].ReversDbu();
                    break;
                }
                else if (Lis_gj[j].lis_jdian[Lis_gj[j].lis_jdian.Count - 1].isSelected)
                {
                    Lis_gj[j].lis_dbu[1].ReversDbu();
                    break;
                }
            }
        }

        /// <summary>
        /// Mode 0 removes one thing per call, in this order of priority: a point removed by an
        /// EGjin's DeleteJdian, otherwise the first selected EGjin, otherwise a selected text item
        /// of the first EGjin. Mode 1 removes every selected shape, walking backwards so RemoveAt
        /// does not shift indexes still to be visited.
        /// </summary>
        public void Delete()
        {
            if (type1 == 0)
            {
                for (int j = 0; j < Lis_gj.Count; j++)
                {
                    // A true result from DeleteJdian ends the call, so at most one EGjin loses a
                    // point.
                    if (Lis_gj[j].DeleteJdian())
                        return;
                }
                for (int j = 0; j < Lis_gj.Count; j++)
                {
                    if (Lis_gj[j].isSelected)
                    {
                        Lis_gj.RemoveAt(j);
                        return;
                    }
                }

                // Only text items of the first EGjin are checked.
                for (int j = 0; Lis_gj.Count > 0 && j < Lis_gj[0].lis_wzi.Count; j++)
                {
                    if (Lis_gj[0].lis_wzi[j].isSelected)
                    {
                        Lis_gj[0].lis_wzi.RemoveAt(j);
                        return;
                    }
                }
            }
            else
            {
                for (int j = formShapes.Count - 1; j >= 0; j--)
                {
                    if (formShapes[j].isSelected)
                    {
                        formShapes.RemoveAt(j);
                    }
                }
            }
        }

        /// <summary>
        /// Affects mode-0 content only; formShapes are not touched.
        /// </summary>
        public void TextPlus(bool plus = true)
        {
            for (int j = 0; j < Lis_gj.Count; j++)
            {
                Lis_gj[j].ChangeFontSize(plus);
            }
        }
        /// <summary>
        /// Passes the new ratio to every item of the current mode.
        /// </summary>
        public void ChangeBili(double bili_new)
        {
            if (type1 == 0)
            {
                for (int i = 0; i < Lis_gj.Count; i++)
                {
                    Lis_gj[i].ChangeBili(bili_new);
                }
            }
            else
            {
                for (int i = 0; i < formShapes.Count; i++)
                {
                    formShapes[i].ChangeBili(bili_new);
                }
            }
        }

        /// <summary>
        /// Empties only the list of the current mode and the formula; the other mode's list,
        /// shuoming and the heights stay as they were.
        /// </summary>
        public void ClearAll()
        {
            if (type1 == 0)
                Lis_gj = new List<EGjin>();
            else
                formShapes = new List<SBase>();
            formula = "";
        }
        /// <summary>
        /// Stretches or shrinks along one axis by a step based on xishu 16: growing multiplies by 1
        /// + 1/15 and shrinking by 1 - 1/16, so a grow followed by a shrink gives back the original
        /// size (16/15 × 15/16 = 1). Horizontal scaling also shifts left by half of width times the
        /// step, keeping x = width / 2 in place; vertical scaling grows diaHeight by the same
        /// factor instead.
        /// </summary>
        public void Scale(int width, int height, bool hori = true, bool larger = true)
        {
            Matrix mx = new Matrix();
            float xishu = 16;
            //敞口杆件长度因为计算出现误差，敞口随着左移而延伸，图形变形，应对计算出实际值
            float f1 = 1 / (xishu - 1);
            if (!larger)
                f1 = -1 / xishu;
            if (hori)
            {
                mx.Scale(1 + f1, 1);
                mx.Translate(-0.5f * width * f1, 0, MatrixOrder.Append);
            }
            else if (!hori)
            {
                mx.Scale(1, 1 + f1);
                diaHeight += (int)(diaHeight * f1);
            }
            if (type1 == 0)
            {
                for (int j = 0; j < Lis_gj.Count; j++)
                {
                    Lis_gj[j].Scale(mx);
                }

            }
            else
            {
                for (int j = 0; j < formShapes.Count; j++)
                {
                    formShapes[j].Scale(mx);
                }
            }
        }
        /// <summary>
        /// Scales both axes by 1 + 1/(xishu - 1), or by 1 - 1/xishu when shrinking, keeping x = 90
        /// (half of the fixed width 180) in place. With the default xishu 6, growing is ×1.2 and
        /// diaHeight 45 gains (int)(45 * 0.2) = 9 to become 54; shrinking is ×5/6 and 45 loses 7.
        /// </summary>
        public void OneScale(bool larger = true, float xishu = 6)
        {
            int width = 180;
            Matrix mx = new Matrix();
            float f1 = 1 / (xishu - 1);
            if (!larger)
                f1 = -1 / xishu;
            mx.Scale(1 + f1, 1 + f1);
            mx.Translate(-0.5f * width * f1, 0, MatrixOrder.Append);
            diaHeight += (int)(diaHeight * f1);

            if (type1 == 0)
            {
                for (int j = 0; j < Lis_gj.Count; j++)
                {
                    Lis_gj[j].Scale(mx);
                }

            }
            else
            {
                for (int j = 0; j < formShapes.Count; j++)
                {
                    formShapes[j].Scale(mx);
                }
            }
        }
        /// <summary>
        /// Mirrors every item within width and height. With a single EGjin, its point, label, angle
        /// and end-mark lists are also reversed, whichever axis is used; reversing points and
        /// labels together keeps label j between points j and j + 1.
        /// </summary>
        public void Mirror(int width, int height, bool hori = true)
        {
            if (type1 == 0)
            {
                for (int i = 0; i < Lis_gj.Count; i++)
                {
                    Lis_gj[i].Mirror(width, height, hori);
                }
                if (Lis_gj.Count == 1)
                {
                    Lis_gj[0].lis_jdian.Reverse();
                    Lis_gj[0].lis_cdu.Reverse();
                    Lis_gj[0].lis_jdu.Reverse();
                    Lis_gj[0].lis_dbu.Reverse();
                }
            }
            else
            {
                for (int i = 0; i < formShapes.Count; i++)
                {
                    formShapes[i].Mirror(width, height, hori);
                }
            }
        }
        /// <summary>
        /// 计算换算单位的长度
        /// </summary>
        public static string[] CalLength(List_diagram list_diagram1, string zhijing)
        {
            // Builds three strings: back[0] is the length formula, back[1] the description plus
            // arrow summary, and back[2] the height as text. In mode 0 labels are joined by ','
            // and EGjin objects by '+', with an arrow character at either end for end-mark types
            // 1, 2 and 3. One EGjin with labels 300 and 500 meeting at a 90-degree bend gives
            // '300-2~,500'. In mode 1 the formula's letters are replaced by SData values, or the
            // values are listed when formula is empty.
            string[] back = new string[] { "", "", "" };
            if (list_diagram1 == null)
                return back;
            string str = "";
            int type1 = list_diagram1.type1;
            if (type1 == 0)
            {
                List<EGjin> Lis = list_diagram1.Lis_gj;
                for (int i = 0; i < Lis.Count; i++)
                {
                    if (i > 0)
                        str += "+";
                    List<EDbu> lis_dbu = Lis[i].lis_dbu;
                    if (lis_dbu.Count > 0)
                    {
                        if (lis_dbu[0].Type == 1)
                            str += "↑";
                        else if (lis_dbu[0].Type == 2)
                            str += "↓";
                        else if (lis_dbu[0].Type == 3)
                            str += "→";
                    }
                    for (int j = 0; j < Lis[i].lis_cdu.Count; j++)
                    {
                        if (str != "")
                            str += ",";
                        str += Lis[i].lis_cdu[j].Length;
                        // Label j ends at point j + 1. A bend there adds GetKoujian of its angle,
                        // taking the label's text when it parses as an integer and the stored
                        // angle otherwise. A deduction of 0 (angles under 25) adds nothing.
                        if (Lis[i].lis_jdian[j + 1] is EWzhe && j < Lis[i].lis_jdu.Count)
                        {
                            int angle;
                            if (!int.TryParse(Lis[i].lis_jdu[j].GetTxt(), out angle)) angle = Lis[i].lis_jdu[j].angle;
                            float temp = 0;
                            temp = GetKoujian(angle);
                            if (temp != 0)
                                str = str + temp + "~";
                        }
                        else if (Lis[i].lis_jdian[j + 1] is EJtou && j + 1 != Lis[i].lis_jdian.Count - 1)
                        {
                            // An inner arrow point adds '~' unless this is the last label.
                            if (j != Lis[i].lis_cdu.Count - 1)
                                str += "~";
                        }
                    }
                    if (lis_dbu.Count > 1)
                    {
                        if (lis_dbu[1].Type == 1)
                            str += "↑";
                        else if (lis_dbu[1].Type == 2)
                            str += "↓";
                        else if (lis_dbu[1].Type == 3)
                            str += "→";
                    }
                }
            }
            else
            {
                List<SBase> shapes = list_diagram1.formShapes;
                string formula = list_diagram1.formula;
                // With no formula, the SData values are listed in shape order and separated by
                // ','.
                if (formula == "")
                {
                    for (int i = 0; i < shapes.Count; i++)
                    {
                        if (shapes[i] is SData)
                        {
                            if (str != "")
                                str += ",";
                            str += ((SData)shapes[i]).value;
                        }
                    }
                }
                else
                {
                    str = formula;
                    for (int i = 0; i < shapes.Count; i++)
                    {
                        if (shapes[i] is SData)
                        {
                            SData sd = (SData)shapes[i];
                            // SData num 1 maps to 'A' (64 + 1), 2 to 'B', matching the numbers
                            // DiagramPaint assigns. Replace changes every occurrence of the
                            // letter, and an SData with an empty value leaves its letter in place.
                            // 'A+B*2' with values 300 and 150 becomes '300+150*2'.
                            string s1 = "" + (char)(sd.num + 64);
                            string s2 = sd.value;
                            if (str.Contains(s1) && s2 != "")
                            {
                                str = str.Replace(s1, s2);
                            }
                        }
                    }
                }
            }
            // The arrow summary is joined to the description with the full-width comma '，'; either
            // part may be empty.
            string sm = list_diagram1.shuoming;
            string jt = list_diagram1.Getjt_shuoming(zhijing);
            if (jt.Length > 0)
            {
                if (sm.Length > 0)
                    sm += "，";
                sm += jt;
            }
            // Reports the larger of diaHeight and the text height; GetTextHeight also stores its
            // result in textHeight.
            int textheight = list_diagram1.diaHeight;
            int tt_h = list_diagram1.GetTextHeight();
            if (tt_h > textheight)
                textheight = tt_h;
            back[0] = str;
            back[1] = sm;
            back[2] = "" + textheight;
            return back;
        }
        /// <summary>
        /// Counts text lines starting from 1. Mode 0 adds one per EGjin after the first and one per
        /// inner EJtou point; mode 1 adds one per ',' or '，' in the formula. The count times 20 is
        /// stored and returned, so two EGjin objects with one inner arrow give 3 lines, 60.
        /// </summary>
        public int GetTextHeight()
        {
            int i = 1;
            if (type1 == 0)
            {
                for (int j = 0; j < Lis_gj.Count; j++)
                {
                    if (j > 0)
                        i++;
                    for (int j2 = 0; j2 < Lis_gj[j].lis_jdian.Count; j2++)
                    {
                        if (j2 != 0 && j2 != Lis_gj[j].lis_jdian.Count - 1 && Lis_gj[j].lis_jdian[j2] is EJtou)
                            i++;
                    }
                }
            }
            else
            {
                char[] cs = formula.ToCharArray();
                for (int j = 0; j < cs.Length; j++)
                {
                    if (cs[j] == ',' || cs[j] == '，')
                        i++;
                }
            }
            textHeight = i * 20;
            return textHeight;
        }
        /// <summary>
        /// Summarises the arrow kinds of mode 0 as kind-and-count pairs joined by ',', for example
        /// '↓3,→1'. Each EJtou whose kind is not empty and not '无箭头' counts once, or by the
        /// multiplier after '*' in the label that starts at that point, such as 2 for '200*2'. Mode
        /// 1 returns an empty string.
        /// </summary>
        public string Getjt_shuoming(string zhijing = "")
        {
            List<string> list_type = new List<string>();
            List<int> list_number = new List<int>();
            if (type1 != 0)
                return "";//校模模式不返回值
            for (int j = 0; j < Lis_gj.Count; j++)
            {
                for (int k = 0; k < Lis_gj[j].lis_jdian.Count; k++)
                {
                    EJdian a1 = Lis_gj[j].lis_jdian[k];
                    if (a1 is EJtou)
                    {
                        string str = ((EJtou)a1).Type;
                        if (str == "" || str == "无箭头")
                            continue;
                        // With exactly one EGjin holding one label, the point at index 1 is
                        // skipped once one kind has already been recorded.
                        if (Lis_gj.Count == 1 && Lis_gj[0].lis_cdu.Count == 1 && list_type.Count == 1 && k == 1)
                            continue;
                        if (str == "↓" || str == "↑")
                        {
                            float zhij = ((EJtou)a1).zhijing;
                            // An up or down arrow whose diameter is set and differs from zhijing
                            // is counted under '↓↑'. The comparison is on text, so a stored 12.0
                            // matches '12' because the float prints as '12'.
                            if (zhij != 0 && zhijing != "" && ("" + zhij) != zhijing)
                                str = "↓↑";
                        }
                        int number = 1;
                        if (k != Lis_gj[j].lis_jdian.Count - 1)
                        {
                            // Label k starts at point k; the last point has no label after it and
                            // keeps the count 1.
                            string ddd = Lis_gj[j].lis_cdu[k].Length;
                            if (Regex.IsMatch(ddd, @"-?\d+(\.\d+)?\*-?\d+(\.\d+)?"))
                            {
                                string[] temp = ddd.Split(new char[] { '*' });
                                number = int.Parse(temp[1]);
                            }
                        }
                        if (list_type.Contains(str))
                        {
                            int w = list_type.IndexOf(str);
                            list_number[w] = list_number[w] + number;
                        }
                        else
                        {
                            list_type.Add(str);
                            list_number.Add(number);
                        }
                    }
                }
            }
            string sm = "";
            for (int j = 0; j < list_type.Count; j++)
            {
                sm = sm + list_type[j] + list_number[j];
                if (j != list_type.Count - 1)
                    sm += ",";
            }
            return sm;
        }
        #region 公共方法

        public static float GetKoujian(float angle)
        {
            // Maps an angle in degrees to a negative deduction by bands: below 25 gives 0, then
            // 25-39 gives -0.35, 40-54 gives -0.5, 55-79 gives -0.85, 80-119 gives -2, 120-159
            // gives -2.83, and 160 or more gives -4. CalLength writes the value into the formula;
            // SimpleCalculate multiplies its negation by zhijing.
            float temp;
            if (angle < 25)
                temp = 0;
            else if (angle < 40)
                temp = -0.35f;
            else if (angle < 55)
                temp = -0.5f;
            else if (angle < 80)
                temp = -0.85f;
            else if (angle < 120)
                temp = -2;
            else if (angle < 160)
                temp = -2.83f;
            else
                temp = -4;
            return temp;
        }

        public static string GetFinalData(string len, int danwei, int quzheng)
        {
            // Converts a stored length to display units. A plain number is divided by danwei and
            // rounded with ceiling(value, quzheng): '3000' with danwei 10 and quzheng 5 gives
            // ceiling(300, 5) = (int)(Math.Round(60.05) * 5) = 300. For 'a*n' only the part before
            // '*' is converted, so '3000*2' gives '300*2'. Text matching none of the patterns is
            // returned unchanged.
            if (Regex.IsMatch(len, "^-?[0-9]*(\\.[0-9]*)?$"))
            {
                float xx = float.Parse(len);
                len = "" + (ceiling(xx / danwei, quzheng));
            }
            else if (Regex.IsMatch(len, @"^-?([1-9]\d*|0\.?\d+)\-?([1-9]\d*|0\.?\d+)?$"))
            {
                float l1, l2;
                string[] temp = len.Split(new char[] { '~' });
                l1 = float.Parse(temp[0]);
                l2 = float.Parse(temp[1]);
                len = "" + (ceiling(l1 / danwei, quzheng)) + "~" + (ceiling(l2 / danwei, quzheng));
            }
            else if (Regex.IsMatch(len, @"^-?([1-9]\d*|0\.?\d+)\*-?([1-9]\d*|0\.?\d+)?$"))
            {
                float l1, l2;
                string[] temp = len.Split(new char[] { '*' });
                l1 = float.Parse(temp[0]);
                l2 = float.Parse(temp[1]);
                len = "" + (ceiling(l1 / danwei, quzheng)) + "*" + l2;
            }
            return len;
        }

        public static string SetFinalData(string len)
        {
            // Inverse of GetFinalData, without rounding, using the static danwei. A plain number
            // is multiplied, so '300' with danwei 10 becomes '3000'; for 'a*n' only a is
            // multiplied, so '300*2' becomes '3000*2'.
            if (Regex.IsMatch(len, "^-?[0-9]*(\\.[0-9]*)?$"))
            {
                len = "" + double.Parse(len) * danwei;
            }
            else if (Regex.IsMatch(len, @"^-?([1-9]\d*|0\.?\d+)\-?([1-9]\d*|0\.?\d+)?$"))
            {
                long l1, l2;
                string[] temp = len.Split(new char[] { '~' });
                l1 = long.Parse(temp[0]);
                l2 = long.Parse(temp[1]);
                len = "" + (l1 * danwei) + "~" + (l2 * danwei);
            }
            else if (Regex.IsMatch(len, @"^-?([1-9]\d*|0\.?\d+)\*-?([1-9]\d*|0\.?\d+)?$"))
            {
                long l1, l2;
                string[] temp = len.Split(new char[] { '*' });
                l1 = long.Parse(temp[0]);
                l2 = long.Parse(temp[1]);
                len = "" + (l1 * danwei) + "*" + (l2);
            }
            return len;
        }

        public static int ceiling(double num, int intr)
        {
            // Rounds to the nearest multiple of intr, not upward: ceiling(301, 5) =
            // Math.Round(60.25) * 5 = 300, and ceiling(302.5, 5) = Math.Round(60.55) * 5 = 305.
            // The extra 0.05 moves exact halves up, so 62.5 / 5 = 12.5 becomes 12.55 and rounds to
            // 13, giving 65.
            return ((int)(Math.Round(num / intr + 0.05) * intr));
        }

        private static bool CheckText(string text)
        {
            // Accepts an optional minus sign, at least one digit, an optional point and a final 0
            // or 5. '1500', '12.5' and '-45' pass; '1501', '12.3' and '' fail. A single digit such
            // as '5' also fails, because at least one digit must come before the last one.
            bool flag = false;
            string str = @"^-?(\d+)\.?([0]|[5])$";
            if (Regex.IsMatch(text, str))
                flag = true;
            return flag;
        }

        #endregion
        #region 简易截面分割计算书

        public static string[] Cal_Dayang_Str(int[] lefts, int[] rights, string[] mids, string[] jies, bool hebing, bool chuliJietou)
        {
            // Builds a diagram from segment texts mids and joint markers jies, with optional end
            // shapes given by lefts and rights (a code at index 0 and lengths after it). Items are
            // laid out in rows, and a new EGjin starts on each row. Returns back[0] as a code,
            // back[1] as the XML and back[2] as the arrow summary.
            string[] back = new string[] { "", "", "" };

            // A first or last mid of two characters or fewer does not count as a segment, and
            // count is at least 1. For example, mids {'12', '300', '500'} gives count 2, a jies of
            // null becomes {'', '', ''}, and mids shrinks to {'300', '500'}.
            int count = mids.Length;
            if (mids[0].Length <= 2)
                count--;
            if (mids[mids.Length - 1].Length <= 2)
                count--;
            if (count < 1)
                count = 1;
            if (jies == null)
                jies = new string[] { "" };
            if (jies.Length != count + 1)
            {
                string[] temps = new string[count + 1];
                int qwe = 0;
                temps[0] = "";
                if (mids[0].Length > 2)
                    qwe = 1;
                // When mids[0] is a real segment, the existing jies shift right by one so temps[0]
                // stays empty.
                for (int i = 0; i + qwe < temps.Length; i++)
                {
                    if (i >= 0 && i < jies.Length)
                        temps[i + qwe] = jies[i];
                    else
                        temps[i + qwe] = "";
                }
                jies = temps;
            }
            if (count != mids.Length)
            {
                int count1 = 0;
                string[] mids2 = new string[count];
                for (int i = 0; i < mids.Length; i++)
                {
                    if (mids[i].Length >= 3 || (i != 0 && i != mids.Length - 1))
                    {
                        mids2[count1] = mids[i];
                        count1++;
                    }
                }
                mids = mids2;
            }

            // With chuliJietou, a final joint of '箭头S' or '箭头T' becomes '箭头ST', and any other
            // final joint is cleared.
            if (jies.Length > 1 && chuliJietou)
            {
                if (jies[jies.Length - 1] == "箭头S" || jies[jies.Length - 1] == "箭头T")
                    jies[jies.Length - 1] = "箭头ST";
                else jies[jies.Length - 1] = "";
            }

            // With hebing and more than three mids, middle segments whose text and both joints
            // repeat the previous segment are merged with 'x' and the run length: {'1000', '300',
            // '300', '300', '2000'} becomes {'1000', '300x3', '2000'}. Runs can begin at the
            // second segment, while the first and last segments always stay separate.
            if (hebing && mids.Length > 3)
            {
                List<string> mids1 = new List<string>();
                List<string> jies1 = new List<string>();
                List<int> lianxu = new List<int>();
                mids1.Add(mids[0]);
                mids1.Add(mids[1]);
                jies1.Add(jies[0]);
                jies1.Add(jies[1]);
                lianxu.Add(1);
                lianxu.Add(1);
                for (int i = 2; i < mids.Length - 1; i++)
                {
                    string str1 = mids[i] + jies[i] + jies[i + 1];
                    string str2 = mids[i - 1] + jies[i - 1] + jies[i];
                    if (str1 == str2)
                    {
                        lianxu[lianxu.Count - 1] = lianxu[lianxu.Count - 1] + 1;
                        continue;
                    }
                    else
                    {
                        mids1.Add(mids[i]);
                        jies1.Add(jies[i]);
                        lianxu.Add(1);
                    }
                }
                for (int i = 0; i < mids1.Count; i++)
                {
                    if (lianxu[i] > 1)
                        mids1[i] = mids1[i] + "x" + lianxu[i];
                }
                mids1.Add(mids[mids.Length - 1]);
                jies1.Add(jies[jies.Length - 2]);
                jies1.Add(jies[jies.Length - 1]);
                mids = mids1.ToArray();
                jies = jies1.ToArray();
            }
            // all counts the segments plus any end shapes, and rows hold about five items. h_num =
            // round(all / 5 + 0.49), so 6 items give round(1.69) = 2 rows and 5 items give
            // round(1.49) = 1.
            int all = mids.Length;
            if (lefts.Length > 1 && lefts[0] != 0)
                all++;
            if (rights.Length > 1 && rights[0] != 0)
                all++;
            int h_num = (int)Math.Round(all / 5f + .49);
            int x_start = 5;
            int y_start = 23;
            int x_plus = 34;
            // With three segments or fewer they share 102 units of width, so each is 34, 51 or 102
            // long; without a left end shape the start also moves 34 units to the right.
            if (mids.Length <= 3)
            {
                if (lefts[0] == 0)
                    x_start += 34;
                x_plus = 102 / mids.Length;
            }

            // Left or right codes 9, 10 and 17 move the row up to y 15, and code 18 moves it down
            // to 25; other codes keep 23.
            if (lefts[0] == 9 || lefts[0] == 10 || lefts[0] == 17 || rights[0] == 9 || rights[0] == 10 || rights[0] == 17)
                y_start = 15;
            else if (lefts[0] == 18 || rights[0] == 18)
                y_start = 25;
            List_diagram list_diagram1 = new List_diagram();
            EGjin gjin1 = new EGjin();
            if (lefts[0] != 0 && lefts.Length > 1)
            {
                Cal_Left_Str(gjin1, lefts, x_start, y_start, true);
                x_start += 34;
            }
            if (jies[0] != "" && jies[0] != null)
                gjin1.lis_jdian.Add(new EJtou(x_start, y_start, jies[0]));
            else
                gjin1.lis_jdian.Add(new EWzhe(new Point(x_start, y_start)));
            x_start += x_plus;
            int hh = 1;
            bool lastkuo = false;
            for (int i = 0; i < mids.Length; i++)
            {
                bool flag = false;
                // flag forces a break when all is above 5 and one more than a multiple of 5, the
                // current row hh equals all / 5, and x has passed 105 + x_plus; with 11 items this
                // applies on row 2.
                if (all > 5 && all % 5 == 1 && hh == all / 5 && x_start > 105 + x_plus)
                    flag = true;
                if (jies[i + 1] != "" && jies[i + 1] != null)
                {
                    // At a row break, the joint at the end of the row becomes an EJtou of kind
                    // '无箭头' when its marker is '箭头T' or '无箭头', and an empty kind otherwise. The
                    // next row then starts with an EJtou carrying the original marker.
                    if (i != mids.Length - 1 && (flag || x_start > 140 + x_plus))
                    {
                        string str1 = "";
                        if (jies[i + 1] == "箭头T" || jies[i + 1] == "无箭头")
                            str1 = "无箭头";
                        gjin1.lis_jdian.Add(new EJtou(x_start, y_start, str1));
                    }
                    else
                        gjin1.lis_jdian.Add(new EJtou(x_start, y_start, jies[i + 1]));
                }
                else
                    gjin1.lis_jdian.Add(new EWzhe(new Point(x_start, y_start)));
                // A segment with '*' or longer than four characters gets offset -8 when there are
                // more than two segments, except for the first segment and a segment right after
                // another offset one, so neighbouring long labels alternate.
                if ((mids[i].Contains("*") || mids[i].Length > 4) && mids.Length > 2 && !lastkuo && i != 0)
                {
                    gjin1.lis_cdu.Add(new ECdu(0, -8, mids[i], 2));
                    lastkuo = true;
                }
                else
                {
                    gjin1.lis_cdu.Add(new ECdu(0, 0, mids[i], 2));
                    lastkuo = false;
                }
                if (i != mids.Length - 1)
                {
                    // A break happens once x has passed 140 + x_plus, or when flag is set. The
                    // EGjin built so far is stored, and a new one starts at x 5, 44 units lower.
                    if (flag || x_start > 140 + x_plus)
                    {
                        list_diagram1.Lis_gj.Add(gjin1);
                        gjin1 = new EGjin();
                        x_start = 5;
                        y_start += 44;
                        gjin1.lis_jdian.Add(new EJtou(x_start, y_start, jies[i + 1]));
                        x_start += x_plus;
                        hh++;
                    }
                    else if (i != mids.Length - 1)
                        x_start += x_plus;
                }
                else
                    list_diagram1.Lis_gj.Add(gjin1);
            }
            // The right end shape is appended to the last stored EGjin, starting at the final x
            // and y.
            if (rights[0] != 0 && rights.Length > 1)
            {
                EGjin gjin2 = list_diagram1.Lis_gj[list_diagram1.Lis_gj.Count - 1];
                Cal_Left_Str(gjin2, rights, x_start, y_start, false);
            }
            for (int i = 0; i < list_diagram1.Lis_gj.Count; i++)
            {
                list_diagram1.Lis_gj[i].CalCdu(false, -1);
                list_diagram1.Lis_gj[i].CalJdu(true);
            }
            // Each row adds 45 to the height, and GetTextHeight refreshes textHeight before
            // ExWrite.
            list_diagram1.diaHeight = 45 * h_num;
            list_diagram1.GetTextHeight();


            // The code is '1' for more than one segment or '2' for a single one, followed by both
            // end codes padded to two digits: lefts[0] 5 and rights[0] 12 with three segments give
            // '10512'.
            if (mids.Length > 1)
                back[0] = "1" + lefts[0].ToString().PadLeft(2, '0') + rights[0].ToString().PadLeft(2, '0');
            else
                back[0] = "2" + lefts[0].ToString().PadLeft(2, '0') + rights[0].ToString().PadLeft(2, '0');
            back[1] = ExWrite(list_diagram1);
            back[2] = list_diagram1.Getjt_shuoming();


            return back;
        }

        /// <summary>
        /// 参考当前纵筋摘要表格里面的形状，取头尾两个拐点，直接根据预定持力点的偏移画出头尾，不用中间固定不变
        /// </summary>
        private static void Cal_Left_Str(EGjin gjin1, int[] data, int plus_x, int plus_y, bool isLeft = true)
        {
            // Appends the points and length labels of one end shape to gjin1. data[0] picks fixed
            // tables: wzhe holds x,y point offsets, cdu holds x,y label offsets, and zhuangji
            // holds one value per label, passed as the last ECdu argument. data[1] onward become
            // the label texts, so data needs one more entry than the shape has labels. Each table
            // has as many zhuangji entries as label pairs.
            int type1 = data[0];
            int[] wzhe = null;
            int[] cdu = null;
            int[] zhuangji = null;
            if (type1 == 1 || type1 == 2)
            {
                wzhe = new int[] { 34, 17, };
                cdu = new int[] { -3, 9 };
                zhuangji = new int[] { 3 };
            }
            else if (type1 == 3 || type1 == 4)
            {
                wzhe = new int[] { 17, 17, };
                cdu = new int[] { 0, 6 };
                zhuangji = new int[] { 3 };
            }
            else if (type1 == 5 || type1 == 6)
            {
                wzhe = new int[] { 1, 17, 17, 17 };
                cdu = new int[] { 7, 0, 4, -2 };
                zhuangji = new int[] { 3, 3 };
            }
            else if (type1 == 7 || type1 == 8)
            {
                wzhe = new int[] { 22, 17, 34, 17 };
                cdu = new int[] { -8, 7, -3, 3 };
                zhuangji = new int[] { 3, 3 };
            }
            else if (type1 == 9)
            {
                wzhe = new int[] { 44, 5, 44, 15, 34, 15 };
                cdu = new int[] { 0, 10, 0, 16, -1, 10 };
                zhuangji = new int[] { 1, 2, 3 };
            }
            else if (type1 == 10)
            {
                wzhe = new int[] { 65, 4, 56, 4, 45, 15, 34, 15 };
                cdu = new int[] { 5, 11, 0, 16, -3, 16, -2, 10 };
                zhuangji = new int[] { 1, 1, 2, 3 };
            }
            else if (type1 == 11 || type1 == 12)
            {
                wzhe = new int[] { 46, 17, 34, 17 };
                cdu = new int[] { -3, 1, -2, 8 };
                zhuangji = new int[] { 1, 3 };
            }
            else if (type1 == 13 || type1 == 14)
            {
                wzhe = new int[] { 26, 18, 26, 8 };
                cdu = new int[] { 0, 10, 0, 4 };
                zhuangji = new int[] { 3, 3 };
            }
            else if (type1 == 15 || type1 == 16)
            {
                wzhe = new int[] { 34, 16, 26, 16, 26, 8 };
                cdu = new int[] { 4, 8, -2, 10, 0, 3 };
                zhuangji = new int[] { 1, 3, 3 };
            }
            else if (type1 == 19)
            {
                wzhe = new int[] { 18, 16, 26, 16, 26, 8 };
                cdu = new int[] { -3, 10, 1, 10, 0, 3 };
                zhuangji = new int[] { 3, 1, 3 };
            }
            else if (type1 == 17)
            {
                wzhe = new int[] { 54, 5, 44, 5, 44, 15, 34, 15 };
                cdu = new int[] { 5, 11, 2, 15, 0, 16, -1, 10 };
                zhuangji = new int[] { 1, 1, 2, 3 };
            }
            else if (type1 == 18)
            {
                wzhe = new int[] { 44, -10 };
                cdu = new int[] { -5, 10 };
                zhuangji = new int[] { 3 };
            }
            // For the codes listed, point y offsets are negated and label y offsets become 17 - y,
            // so a label y of 9 becomes 8 and the shape is flipped upside down. Spaces on both
            // sides of each code keep ' 2 ' from matching inside ' 12 '.
            if (" 2 4 6 8 12 14 16 19 ".Contains(" " + type1 + " "))
            {
                for (int i = 0; i < wzhe.Length / 2; i++)
                {
                    wzhe[i * 2 + 1] = -wzhe[i * 2 + 1];
                }
                for (int i = 0; i < cdu.Length / 2; i++)
                {
                    cdu[i * 2 + 1] = -cdu[i * 2 + 1] + 17;
                }
            }
            // For the right end the shape is mirrored around x = 17: point x becomes 34 - x, label
            // x becomes -x, and each zhuangji z becomes 4 - z. Then the points, labels and
            // zhuangji are reversed pair by pair.
            if (!isLeft)
            {
                for (int i1 = 0; i1 < wzhe.Length / 2; i1++)
                {
                    wzhe[i1 * 2] = 34 - wzhe[i1 * 2];
                }
                for (int i1 = 0; i1 < cdu.Length / 2; i1++)
                {
                    cdu[i1 * 2] = -cdu[i1 * 2];

                    zhuangji[i1] = 4 - zhuangji[i1];
                }
                int[] wzhe1 = new int[wzhe.Length];
                int[] cdu1 = new int[cdu.Length];
                int[] zhuangji1 = new int[zhuangji.Length];
                for (int i1 = 0; i1 < wzhe.Length / 2; i1++)
                {
                    wzhe1[i1 * 2] = wzhe[(wzhe.Length / 2 - 1 - i1) * 2];
                    wzhe1[i1 * 2 + 1] = wzhe[(wzhe.Length / 2 - 1 - i1) * 2 + 1];
                }
                for (int i1 = 0; i1 < cdu.Length / 2; i1++)
                {
                    cdu1[i1 * 2] = cdu[(cdu.Length / 2 - 1 - i1) * 2];
                    cdu1[i1 * 2 + 1] = cdu[(cdu.Length / 2 - 1 - i1) * 2 + 1];
                    zhuangji1[i1] = zhuangji[zhuangji.Length - 1 - i1];
                }
                wzhe = wzhe1;
                cdu = cdu1;
                zhuangji = zhuangji1;
            }
            for (int i = 0; i < wzhe.Length / 2; i++)
            {
                // Each offset is added to plus_x and plus_y, the pen position where the shape
                // begins.
                gjin1.lis_jdian.Add(new EWzhe(new Point(wzhe[i * 2] + plus_x, wzhe[i * 2 + 1] + plus_y)));
            }
            for (int i = 0; i < cdu.Length / 2; i++)
            {
                gjin1.lis_cdu.Add(new ECdu(cdu[i * 2], cdu[i * 2 + 1], "" + data[i + 1], zhuangji[i]));
            }
        }

        #endregion
        #region 简图面板二开

        /// <summary>
        /// 根据制定的坐标画杆件
        /// </summary>
        /// <param name="points1">全部坐标数组</param>
        /// <param name="rotate">是否把全部坐标换为一半</param>
        public static string CreateEGjin(Point[] points1, bool rotate = false)
        {
            // Builds a one-EGjin mode-0 diagram from the given points, lays out its labels and
            // angle labels, and returns the XML from ExWrite.
            string back = "";
            List_diagram list_diagram1 = new List_diagram();
            list_diagram1.type1 = 0;
            list_diagram1.Lis_gj.Add(new EGjin(points1, true));
            list_diagram1.Lis_gj[0].CalCdu(true, 0);
            list_diagram1.Lis_gj[0].CalJdu(true);
            back = ExWrite(list_diagram1);
            return back;
        }
        #endregion
        #region 简图重新整理数据

        /// <summary>
        /// 根据序号在简图框里导入数据(带单位)
        /// </summary>
        public static string ImportData(string jiantu, string data)
        {
            // Fills values straight into a diagram's XML without building objects. data is split
            // on '<<<>>' into up to three parts, each split on '|||': texts for length labels
            // (mode 0) or for SData and then SText (mode 1), values for the two end arrows, and
            // dbus written in order into the 'l' attribute of each EJD. Input shorter than ten
            // characters is returned as it is.
            if (jiantu.Length < 10)
                return jiantu;
            string[] dataArray = data.Split(new string[] { "<<<>>" }, StringSplitOptions.None);
            string[] texts = dataArray[0].Split(new string[] { "|||" }, StringSplitOptions.None);

            int textNum = 0; //文字个数
            int dataNum = 0; //数据个数

            XmlDocument xml = new XmlDocument();
            // Setting XmlResolver to null keeps the parser from fetching external DTDs or entities
            // named in the input.
            xml.XmlResolver = null;
            xml.LoadXml(jiantu);
            XmlNode node1 = xml.SelectSingleNode("Lis_diagram");
            string type1 = node1.SelectSingleNode("type1").InnerText;
            if (type1 == "0")
            {   //杆件模式时
                string[] values = null;
                if (dataArray.Length > 1)
                    values = dataArray[1].Split(new string[] { "|||" }, StringSplitOptions.None);
                string[] dbus = null;
                if (dataArray.Length > 2)
                    dbus = dataArray[2].Split(new string[] { "|||" }, StringSplitOptions.None);

                XmlNodeList nodes = node1.SelectNodes("Lis_gj");
                for (int i = 0; i < nodes.Count; i++)
                {  //多个杆件时
                    XmlNodeList ecdus = nodes[i].SelectNodes("ECD");
                    for (int j = 0; j < ecdus.Count; j++)
                    {  //对每个杆长标注进行分析
                        // textNum runs across all Lis_gj elements, so the second EGjin takes the
                        // texts after those used by the first. Only CheckText values are written,
                        // but every text uses up a position.
                        if (textNum > texts.Length - 1)
                            break;
                        if (CheckText(texts[textNum]))
                            ((XmlElement)ecdus[j]).SetAttribute("l", texts[textNum]);
                        textNum++;
                    }
                    if (dbus != null && dbus.Length != 0)
                    {
                        XmlNodeList ejdus = nodes[i].SelectNodes("EJD");
                        for (int j = 0; j < ejdus.Count; j++)
                        {
                            if (dataNum > dbus.Length - 1)
                                break;
                            ((XmlElement)ejdus[j]).SetAttribute("l", dbus[dataNum]);
                            dataNum++;
                        }
                    }
                }
                // values[0] sets the first EJD of the first Lis_gj and values[1] its last EJD. The
                // first character becomes the arrow kind 'j' and the rest goes to 'a', so '↓12'
                // gives j '↓' and a '12'. Setting f to '-2' makes ExRead read that point as an
                // EJtou.
                if (values != null && values.Length >= 1)
                {
                    XmlNodeList ejdus = nodes[0].SelectNodes("EJD");
                    string str = "";
                    string str2 = "";
                    string str3 = "无箭头";
                    if (values[0] != "")
                    {
                        if (values[0].Length > 1)
                        {
                            str = values[0].Substring(0, 1);
                            str2 = values[0].Substring(1, values[0].Length - 1);
                        }
                        else
                            str = values[0];
                        ((XmlElement)ejdus[0]).SetAttribute("f", "-2");
                        ((XmlElement)ejdus[0]).SetAttribute("j", str);
                        ((XmlElement)ejdus[0]).SetAttribute("a", str2);
                        if (str == "↓" || str == "↑" || str == "→")
                            str3 = "箭头T";
                        ((XmlElement)ejdus[0]).SetAttribute("b", str3);
                    }
                    if (values.Length == 2 && values[1] != "")
                    {
                        str2 = "";
                        str3 = "箭头T";
                        if (values[1].Length > 1)
                        {
                            str = values[1].Substring(0, 1);
                            str2 = values[1].Substring(1, values[1].Length - 1);
                        }
                        else
                            str = values[1];
                        ((XmlElement)ejdus[ejdus.Count - 1]).SetAttribute("f", "-2");
                        ((XmlElement)ejdus[ejdus.Count - 1]).SetAttribute("j", str);
                        ((XmlElement)ejdus[ejdus.Count - 1]).SetAttribute("a", str2);
                        if (str == "↓" || str == "↑" || str == "→")
                            str3 = "箭头ST";
                        ((XmlElement)ejdus[ejdus.Count - 1]).SetAttribute("b", str3);
                    }
                }
            }
            else if (type1 == "1")
            {   //图形模式时
                // SData values are filled first, in document order; texts left over then go into
                // the 'str' attribute of SText shapes.
                XmlNodeList nodes = node1.SelectNodes("EShape");
                for (int i = 0; i < nodes.Count; i++)
                {
                    XmlNode node = nodes[i];
                    if (node.Attributes["type"].Value == "SData")
                    {
                        if (textNum > texts.Length - 1)
                            break;
                        if (CheckText(texts[textNum]))
                            ((XmlElement)node).SetAttribute("value", texts[textNum]);
                        textNum++;
                    }
                }
                if (textNum <= texts.Length - 1)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        XmlNode node = nodes[i];
                        if (node.Attributes["type"].Value == "SText")
                        {
                            if (textNum >= texts.Length)
                                break;
                            ((XmlElement)node).SetAttribute("str", texts[textNum]);
                            textNum++;
                        }
                    }
                }
            }

            // XmlTextWriter with a null encoding writes UTF-8, and the stream is read back from
            // the start as UTF-8 text.
            MemoryStream stream = new MemoryStream();
            XmlTextWriter xt = new XmlTextWriter(stream, null);
            xml.Save(xt);
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            stream.Position = 0;
            string str1 = sr.ReadToEnd();
            sr.Close();
            stream.Close();

            return str1;
        }

        /// <summary>
        /// 构建图形的字符串
        /// </summary>
        public static string CreateShape(string jiantu_zb, string wenzi_zb, string wenzi, string jisuangongshi, string shuoming, int diaHeight = 0)
        {
            // Builds mode-1 XML by string concatenation. jiantu_zb lists shapes separated by '||',
            // and the name in each entry picks SLine, SRectangle, SText or, by default, SCircle.
            // wenzi lists texts separated by '##' and wenzi_zb gives their x and y. The first N
            // texts become SData numbered from 1, where N is the count of capital letters in
            // jisuangongshi; the rest become SText.
            string temps = @"<?xml version=""1.0"" encoding=""utf-8""?>
                            <Lis_diagram><type1>1</type1><Lis_gj />";
            temps += "<formula>" + jisuangongshi + "</formula>";
            temps += "<shuoming>" + shuoming + "</shuoming>";
            if (diaHeight != 0)
            {
                temps += "<diaHeight>" + diaHeight + "</diaHeight>";
            }

            string[] temp1s = jiantu_zb.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            for (int t = 0; t < temp1s.Length; t++)
            {
                string str = temp1s[t];
                string str1 = @"<EShape type=""";
                string star = @""" arr=""";
                string arr = @""" th=""false""></EShape>";

                bool shuzhu = false;
                bool guo = false;

                // Names are tested in this order, so an entry containing both '线' and '矩形' becomes
                // an SLine.
                if (str.Contains("线"))
                {
                    str1 += "SLine";
                }
                else if (str.Contains("矩形"))
                {
                    str1 += "SRectangle";
                }
                else if (str.Contains("文本") || str.Contains("标注") || str.Contains("标签") || str.Contains("字体"))
                {
                    str1 += "SText";
                    guo = true;
                    // For text entries the first character is dropped and the rest is split on
                    // '##' into x1, y1, x2, y2. A corner keyword writes three midpoints of that
                    // box: box (0,0)-(10,20) with '左上角' gives arr '0,10,5,20,10,10'. Without a
                    // keyword arr stays empty.
                    string wz = str.Substring(1);
                    string[] srs = wz.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                    int x1 = int.Parse(srs[0]);
                    int y1 = int.Parse(srs[1]);
                    int x2 = int.Parse(srs[2]);
                    int y2 = int.Parse(srs[3]);
                    if (str.Contains("左上角"))
                    {
                        star = star + x1 + "," + (y1 + y2) / 2 + ",";
                        star = star + (x1 + x2) / 2 + "," + y2 + ",";
                        star = star + x2 + "," + (y1 + y2) / 2;
                    }
                    else if (str.Contains("左下角"))
                    {
                        star = star + (x1 + x2) / 2 + "," + y2 + ",";
                        star = star + x1 + "," + (y1 + y2) / 2 + ",";
                        star = star + (x1 + x2) / 2 + "," + y1;
                    }
                    else if (str.Contains("右上角"))
                    {
                        star = star + x1 + "," + (y1 + y2) / 2 + ",";
                        star = star + (x1 + x2) / 2 + "," + y1 + ",";
                        star = star + x2 + "," + (y1 + y2) / 2;
                    }
                    else if (str.Contains("右下角"))
                    {
                        star = star + (x1 + x2) / 2 + "," + y2 + ",";
                        star = star + x2 + "," + (y1 + y2) / 2 + ",";
                        star = star + (x1 + x2) / 2 + "," + y1;
                    }
                }
                else
                {
                    str1 += "SCircle";
                    shuzhu = true;
                }

                string[] strArray;
                // Circle entries are split whole, while other entries drop their first character
                // before being split on '#'; the pieces are joined with ',' into arr.
                if (shuzhu)
                    strArray = str.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                else
                    strArray = str.Substring(1).Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                if (!guo)
                {
                    star = star + string.Join(",", strArray);
                }

                temps = temps + str1 + star + arr;
            }
            //填写文字
            string str2 = @"<EShape type=""";
            int jj = 0;
            // jj counts capital letters, repeats included, so 'A+A' gives 2 and the first two
            // texts become SData.
            for (int j = 0; j < jisuangongshi.Length; j++)
            {
                string str4 = jisuangongshi.Substring(j, 1);
                if (Regex.IsMatch(str4, @"[A-Z]"))
                    jj++;
            }
            string[] wenzis = wenzi.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
            string[] wenzi_zbs = wenzi_zb.Split(new string[] { "||", "#" }, StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < wenzis.Length; j++)
            {
                string str3 = str2;
                string str4 = @""" arr=""";
                string str5 = @"""";
                if (j < jj)
                {
                    str3 += "SData";
                    str5 = str5 + @" num=""" + (j + 1) + @"""";
                    str5 = str5 + @" value=""" + wenzis[j] + @"""></EShape>";
                }
                else
                {
                    str3 += "SText";
                    str5 = str5 + @" str=""" + wenzis[j] + @"""></EShape>";
                }
                // wenzi_zb is split on both '||' and '#', so text j takes x and y from positions
                // 2j and 2j + 1.
                str4 = str4 + wenzi_zbs[j * 2] + "," + wenzi_zbs[j * 2 + 1];
                temps = temps + str3 + str4 + str5;
            }
            temps += "</Lis_diagram>";
            return temps;
        }
        #endregion
        #region 二期增加的功能
        /// <summary>
        /// 简图拆分为多个子简图用于生成独立文件
        /// </summary>
        public static ArrayList Fenjie(string jiantu, int shuliang, bool setDbu)
        {
            // Cuts a mode-0 diagram into one single-EGjin diagram per run that ends at an arrow
            // point, plus a final run ending at the last point. Each piece is rescaled by
            // ScaleJdian and laid out again, and {'', xml, count} is added, where count is
            // shuliang. With setDbu, inner arrow points become plain EWzhe and the cut ends get
            // EDbu(1, false).
            ArrayList back = new ArrayList();
            List_diagram list_diagram1 = ExRead(jiantu);
            List<EGjin> Lis_gj = list_diagram1.Lis_gj;
            for (int i = 0; i < Lis_gj.Count; i++)
            {
                EGjin gjin = Lis_gj[i];
                List<EJdian> lis_new1 = new List<EJdian>();
                List<ECdu> lis_new2 = new List<ECdu>();
                List<EDbu> lis_new3 = new List<EDbu>();
                string[] strs = new string[] { "", "", "" };
                for (int j = 0; j < gjin.lis_jdian.Count; j++)
                {
                    // The first point of the first EGjin and the last point of the last EGjin
                    // always keep their type; with setDbu, every other EJtou is replaced by an
                    // EWzhe at the same place.
                    if (setDbu && (j != 0 || i != 0) && (j != gjin.lis_jdian.Count - 1 || i != Lis_gj.Count - 1))
                    {
                        if (gjin.lis_jdian[j] is EJtou)
                        {
                            EWzhe wz = new EWzhe();
                            wz.X = gjin.lis_jdian[j].X;
                            wz.Y = gjin.lis_jdian[j].Y;
                            lis_new1.Add(wz);
                        }
                        else
                            lis_new1.Add(gjin.lis_jdian[j].Clone());
                    }
                    else
                        lis_new1.Add(gjin.lis_jdian[j].Clone());
                    if (j != 0)
                    {
                        // The label objects are reused in the piece, so clearing P_x and P_y also
                        // changes them in list_diagram1.
                        gjin.lis_cdu[j - 1].P_x = 0;
                        gjin.lis_cdu[j - 1].P_y = 0;
                        lis_new2.Add(gjin.lis_cdu[j - 1]);
                    }
                    if (j == 0)
                    {
                        if (setDbu && (j != 0 || i != 0))
                            lis_new3.Add(new EDbu(1, false));
                        else if (gjin.lis_dbu.Count >= 1)
                            lis_new3.Add(gjin.lis_dbu[0]);
                        else
                            lis_new3.Add(new EDbu(0));
                    }
                    if ((j != 0 && gjin.lis_jdian[j] is EJtou) || (i == Lis_gj.Count - 1 && j == gjin.lis_jdian.Count - 1))
                    {
                        // A closing arrow of ↓, ↑ or → becomes '箭头T'; any other kind is emptied
                        // and not drawn.
                        if (lis_new1[lis_new1.Count - 1] is EJtou)
                        {
                            EJtou jt = (EJtou)lis_new1[lis_new1.Count - 1];
                            if (jt.Type == "↓" || jt.Type == "↑" || jt.Type == "→")
                                jt.Type = "箭头T";
                            else
                            {
                                jt.Type = "";
                                jt.drawJtou = false;
                            }
                        }
                        if (j == gjin.lis_jdian.Count - 1 && i == Lis_gj.Count - 1)
                        {
                            if (gjin.lis_dbu.Count == 2)
                                lis_new3.Add(gjin.lis_dbu[1]);
                            else
                                lis_new3.Add(new EDbu(0));
                        }
                        else
                        {
                            if (setDbu)
                                lis_new3.Add(new EDbu(1, false));
                            else
                                lis_new3.Add(new EDbu(0));
                        }

                        // Only a piece with exactly two points moves an 'a*n' multiplier into the
                        // count: label '300*4' with shuliang 2 keeps '300', and the count becomes
                        // '2*4'.
                        string len_str = lis_new2[0].Length;
                        string len_num = "" + shuliang;
                        if (lis_new1.Count == 2 && len_str.Contains("*"))
                        {
                            string[] strs2 = len_str.Split(new char[] { '*' });
                            lis_new2[0].Length = strs2[0];
                            len_num = len_num + "*" + strs2[1];
                        }

                        ScaleJdian(lis_new1);
                        EGjin gjin1 = new EGjin();
                        gjin1.lis_jdian = lis_new1;
                        for (int k = 0; k < lis_new2.Count; k++)
                        {

                            lis_new2[k].Rotate = false;
                        }
                        gjin1.lis_cdu = lis_new2;
                        // End marks are kept only when both have a Type other than 0; an EDbu(0)
                        // at either end drops both.
                        if (lis_new3[0].Type != 0 && lis_new3[1].Type != 0)
                            gjin1.lis_dbu = lis_new3;
                        gjin1.CalCdu(false, -1);
                        gjin1.AdjustCdu();
                        gjin1.CalJdu(true);
                        List_diagram list_diagram2 = new List_diagram();
                        list_diagram2.Lis_gj.Add(gjin1);
                        string str = ExWrite(list_diagram2);
                        strs[0] = "";
                        strs[1] = str;
                        strs[2] = len_num;

                        back.Add(strs);

                        // Unless this was the last point of the whole diagram, a new piece starts
                        // at this same point. With setDbu it starts from an EWzhe and the mark
                        // EDbu(1, false); otherwise it starts from a clone whose arrow is hidden
                        // unless it is ↓, ↑ or →.
                        if (i != Lis_gj.Count - 1 || j != gjin.lis_jdian.Count - 1)
                        {
                            lis_new1 = new List<EJdian>();
                            lis_new2 = new List<ECdu>();
                            lis_new3 = new List<EDbu>();
                            if (setDbu)
                            {
                                lis_new3.Add(new EDbu(1, false));
                                EWzhe wz1 = new EWzhe();
                                wz1.X = gjin.lis_jdian[j].X;
                                wz1.Y = gjin.lis_jdian[j].Y;
                                lis_new1.Add(wz1);
                            }
                            else
                            {
                                lis_new3.Add(new EDbu(0));
                                lis_new1.Add(gjin.lis_jdian[j].Clone());
                            }
                            if (lis_new1[0] is EJtou)
                            {
                                EJtou jt0 = (EJtou)lis_new1[0];
                                if (jt0.Type != "↓" && jt0.Type != "↑" && jt0.Type != "→")
                                    jt0.drawJtou = false;
                            }
                            strs = new string[] { "", "", "" };
                        }
                    }
                }
            }
            return back;
        }

        /// <summary>
        /// Fits points in place into a fixed box: x spans 102 units from 39, and y runs from
        /// y_start to 40 (45 - 5). An EJtou reaches 12 units below its point for the height. If a
        /// segment midpoint lies within 2 of the top, y_start becomes 17. Zero width places points
        /// at x 90, and zero height at y 24; for (0,0) and (200,0) the result is x 39 and 141 with
        /// y 24.
        /// </summary>
        public static void ScaleJdian(List<EJdian> lis_jd1)
        {
            float minx = lis_jd1[0].X;
            float maxx = minx;
            float miny = lis_jd1[0].Y;
            float maxy = miny;

            if (lis_jd1[0] is EJtou)
                maxy = maxy + 12;
            Point[] ps1 = new Point[lis_jd1.Count];
            ps1[0] = lis_jd1[0].Location;
            for (int i = 1; i < lis_jd1.Count; i++)
            {
                ps1[i] = lis_jd1[i].Location;
                if (lis_jd1[i].X < minx)
                    minx = lis_jd1[i].X;
                else if (lis_jd1[i].X > maxx)
                    maxx = lis_jd1[i].X;
                if (lis_jd1[i].Y < miny)
                    miny = lis_jd1[i].Y;
                else if (lis_jd1[i].Y > maxy)
                    maxy = lis_jd1[i].Y;
                if (lis_jd1[i] is EJtou && lis_jd1[i].Y + 12 > maxy)
                    maxy = lis_jd1[i].Y + 12;
            }
            float bili_x = 1;
            float bili_y = 1;
            int x_start = 39;
            int y_start = 5;

            // Midpoint y uses integer division, so points at y 0 and 3 give a midpoint of 1.
            for (int i = 1; i < lis_jd1.Count; i++)
            {
                int y = (lis_jd1[i].Y + lis_jd1[i - 1].Y) / 2;
                if (y <= miny + 2)
                {
                    y_start = 17;
                    break;
                }
            }
            if (maxx - minx != 0)
                bili_x = 102.0f / (maxx - minx);
            else
                x_start = 90;
            if (maxy - miny != 0)
                bili_y = (45 - y_start - 5) / (maxy - miny);
            else
                y_start = 24;

            // Matrix order: move the minimum corner to the origin, scale, then move to (x_start,
            // y_start); TransformPoints rounds the results into Point values.
            Matrix mx = new Matrix();
            mx.Translate(-minx, -miny);
            mx.Scale(bili_x, bili_y, MatrixOrder.Append);
            mx.Translate(x_start, y_start, MatrixOrder.Append);
            mx.TransformPoints(ps1);
            for (int i = 0; i < lis_jd1.Count; i++)
            {
                lis_jd1[i].X = ps1[i].X;
                lis_jd1[i].Y = ps1[i].Y;
            }
        }

        /// <summary>
        /// 一形归档图块
        /// </summary>
        public static string[] YixingGujin(int[] xys, string[] str, string[] dbu, bool isGujin)
        {
            // Builds a one-EGjin diagram from flat x,y pairs xys and label texts str.
            // Chuliguochang shortens long segments first, then TransferPoints fits the points and
            // sets length (starting at 60, or 45 for four labels or fewer), which becomes
            // diaHeight. isGujin sets angles to zero and the description '构件尺寸'; otherwise angles
            // are computed. Returns {'A', xml, description or '', length}.
            string[] strs1 = new string[] { "", "", "", "" };
            List_diagram list_diagram1 = new List_diagram();
            int length = 60;
            if (str.Length <= 4)
                length = 45;
            xys = Chuliguochang(xys);//处理转角过长的问题
            xys = TransferPoints(xys, false, ref length);
            list_diagram1.diaHeight = length;
            Point[] ps1 = new Point[xys.Length / 2];
            for (int i = 0; i < xys.Length / 2; i++)
            {
                ps1[i] = new Point(xys[i * 2], xys[i * 2 + 1]);
            }
            list_diagram1.Lis_gj.Add(new EGjin(ps1, false));
            for (int i = 0; i < str.Length; i++)
            {
                list_diagram1.Lis_gj[0].lis_cdu.Add(new ECdu(0, 0, str[i], 2));
            }
            list_diagram1.Lis_gj[0].CalCdu(false, 1);
            list_diagram1.Lis_gj[0].AdjustCdu();
            if (isGujin)
                list_diagram1.Lis_gj[0].SetJduZero();
            else
                list_diagram1.Lis_gj[0].CalJdu(true);
            if (dbu.Length == 2)
            {
                // Both ends map the same names to the same EDbu arguments, and an unknown name
                // gives EDbu(0). End marks are added only when dbu has exactly two entries.
                if (dbu[0] == "无单位")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(1, false));
                else if (dbu[0] == "不换算双向单位")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(1, true));
                else if (dbu[0] == "单向向上")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(2, false));
                else if (dbu[0] == "不换算单向向上")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(2, true));
                else if (dbu[0] == "单向向下")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(3, false));
                else if (dbu[0] == "不换算单向向下")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(3, true));
                else
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(0));

                if (dbu[1] == "不换算单向向下")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(3, true));
                else if (dbu[1] == "单向向下")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(3, false));
                else if (dbu[1] == "不换算单向向上")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(2, true));
                else if (dbu[1] == "单向向上")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(2, false));
                else if (dbu[1] == "不换算双向单位")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(1, true));
                else if (dbu[1] == "无单位")
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(1, false));
                else
                    list_diagram1.Lis_gj[0].lis_dbu.Add(new EDbu(0));
            }
            if (isGujin)
            {
                list_diagram1.shuoming = "构件尺寸";
                strs1[2] = "构件尺寸";
            }
            strs1[0] = "A";
            strs1[1] = ExWrite(list_diagram1);
            strs1[3] = "" + length;

            return strs1;
        }

        /// <summary>
        /// 将简图下折点按比例缩放
        /// </summary>
        /// <param name="boo_x">决定是按照45mm还是固定比例缩放</param>
        private static int[] TransferPoints(int[] xys, bool boo_x, ref int length)
        {
            // Shifts points so the minimum x and y are 0, then scales them uniformly to fit a
            // 180-unit width; a final coordinate of ±1 is treated as 0. With boo_x false the
            // factor fits the height into length - 21. It is raised so the shortest segment draws
            // at least 10 units long, then lowered if the width would exceed 140. Points (0,0),
            // (600,0), (600,390) with length 60 give factor 0.1, x start 60, points (60,14),
            // (120,14), (120,53) and length 60.
            int minx = xys[0];
            int maxx = xys[0];
            int miny = xys[1];
            int maxy = xys[1];
            // Only the last x and last y are checked for ±1.
            if (Math.Abs(xys[xys.Length - 1]) == 1)
                xys[xys.Length - 1] = 0;
            if (Math.Abs(xys[xys.Length - 2]) == 1)
                xys[xys.Length - 2] = 0;
            double min = Math.Sqrt(Math.Pow(xys[2] - xys[0], 2) + Math.Pow(xys[3] - xys[1], 2));
            for (int i = 1; i < xys.Length / 2; i++)
            {
                if (xys[i * 2] < minx)
                    minx = xys[i * 2];
                else if (xys[i * 2] > maxx)
                    maxx = xys[i * 2];
                if (xys[i * 2 + 1] < miny)
                    miny = xys[i * 2 + 1];
                else if (xys[i * 2 + 1] > maxy)
                    maxy = xys[i * 2 + 1];
                if (i == 1)
                    continue;
                double lenth = Math.Sqrt(Math.Pow(xys[i * 2] - xys[i * 2 - 2], 2) + Math.Pow(xys[i * 2 + 1] - xys[i * 2 - 1], 2));
                if (lenth < min)
                    min = lenth;
            }
            float min_bili = 10 / (float)min;
            //把起点置于(0,0),尽量放在图纸的左下角
            if (minx != 0)
            {
                for (int i = 0; i < xys.Length / 2; i++)
                {
                    xys[i * 2] += -minx;
                }
                maxx += -minx;
                minx = 0;
            }
            if (miny != 0)
            {
                for (int i = 0; i < xys.Length / 2; i++)
                {
                    xys[i * 2 + 1] += -miny;
                }
                maxy += -miny;
                miny = 0;
            }
            // A drawing taller than it is wide gets 15 more units of length before scaling.
            if ((maxy - miny) > (maxx - minx))
                length = length + 15;
            float len_x = 1;//纵向尺寸的比例
            int x_start = 20;
            int y_start = 14;
            int left = 7;
            if (boo_x)
            {
                if (length > 180)//以长度为标准
                    length = 180;
                else
                    x_start = (180 - length) / 2;
                len_x = (length - x_start * 2) / (maxx + 0f);//以较小的比例为标准，保持图形等比例缩放
                if (len_x * maxy > (180 - y_start - left))
                    len_x = (180 - y_start - left) / (maxy + 0f);
            }
            else
            {

                // With boo_x false, length is capped at 180 and then recomputed from the scaled
                // height plus 21 (y_start 14 and left 7).
                if (length > 180)//以长度为标准
                    length = 180;
                len_x = (length - y_start - left) / (maxy + 0f);
                if (len_x < min_bili)
                    len_x = min_bili;
                if (len_x * maxx > (180 - 2 * x_start))//以较小的比例为标准，保持图形等比例缩放
                    len_x = (180 - 2 * x_start) / (maxx + 0f);
                x_start = (int)(180 - maxx * len_x) / 2;
                length = (int)(maxy * len_x) + y_start + left;
            }

            for (int i = 0; i < xys.Length / 2; i++)
            {
                xys[i * 2] = ((int)(xys[i * 2] * len_x)) + x_start;
                xys[i * 2 + 1] = ((int)(xys[i * 2 + 1] * len_x)) + y_start;
            }
            return xys;
        }

        /// <summary>
        /// 超长的转角只显示一半
        /// </summary>
        private static int[] Chuliguochang(int[] xys)
        {
            // Shortens long segments of a polyline so no segment dominates. The allowed ratio of
            // longest to shortest is 8, or 5 when the height exceeds half the width, or 3 when the
            // height exceeds the width. Points (0,0), (2000,0), (2000,100) have ratio 8 and 2000 >
            // 800, so the factor is 800 / 2000 = 0.4 and the result is (0,0), (800,0), (800,100).
            // A shape already within the ratio, or flat in x or in y, is returned unchanged.
            double[] fanwei = new double[xys.Length / 2 - 1];
            double min = Math.Sqrt(Math.Pow(xys[2] - xys[0], 2) + Math.Pow(xys[3] - xys[1], 2));
            double max = min;
            int minx = xys[0];
            int maxx = xys[0];
            int miny = xys[1];
            int maxy = xys[1];
            for (int i = 1; i < xys.Length / 2; i++)
            {
                if (xys[i * 2] < minx)
                    minx = xys[i * 2];
                else if (xys[i * 2] > maxx)
                    maxx = xys[i * 2];
                if (xys[i * 2 + 1] < miny)
                    miny = xys[i * 2 + 1];
                else if (xys[i * 2 + 1] > maxy)
                    maxy = xys[i * 2 + 1];
                double lenth = Math.Sqrt(Math.Pow(xys[i * 2] - xys[i * 2 - 2], 2) + Math.Pow(xys[i * 2 + 1] - xys[i * 2 - 1], 2));
                fanwei[i - 1] = lenth;
                if (lenth < min)
                    min = lenth;
                else if (lenth > max)
                    max = lenth;
            }
            int bili = 8;
            // Ratio 3 for tall shapes, 5 for shapes taller than half their width, 8 otherwise.
            if ((maxy - miny) > (maxx - minx))
                bili = 3;//纵向尺寸较大时
            else if ((maxy - miny) > (maxx - minx) * 0.5)
                bili = 5;//纵向尺寸较大时
            if (max <= min * bili)
                return xys;
            if (maxy == miny || maxx == minx)
                return xys;
            double bili1 = min * bili / max;

            int[] qq = new int[xys.Length];
            qq[0] = 0;
            qq[1] = 0;
            for (int i = 1; i < xys.Length / 2; i++)
            {
                qq[i * 2] = xys[i * 2] - xys[i * 2 - 2];
                qq[i * 2 + 1] = xys[i * 2 + 1] - xys[i * 2 - 1];
                // Only segments longer than half the difference between the longest and shortest
                // are scaled. Points are rebuilt from their deltas starting at (0, 0), with each
                // delta truncated to int.
                if (fanwei[i - 1] > (max - min) / 2)
                {
                    qq[i * 2] = (int)(qq[i * 2] * bili1);
                    qq[i * 2 + 1] = (int)(qq[i * 2 + 1] * bili1);
                }
                qq[i * 2] += qq[i * 2 - 2];
                qq[i * 2 + 1] += qq[i * 2 - 1];
            }
            return qq;
        }


        /// <summary>
        /// 将带单位的文本变为不带单位的
        /// </summary>
        public static string Quzheng_Jiantu(string jiantu, int quzheng)
        {
            // Re-rounds converted values to multiples of quzheng, leaving '构件尺寸', '连梁轴力' and
            // '连梁剪力' diagrams unchanged. Only values with Huansuan set that parse as positive
            // integers change: '1503' with quzheng 5 becomes ceiling(1503, 5) = 1505, while
            // '300*2' and '12.5' stay as they are.
            List_diagram list_diagram1 = ExRead(jiantu);
            if (list_diagram1.shuoming == "构件尺寸" || list_diagram1.shuoming == "连梁轴力" || list_diagram1.shuoming == "连梁剪力")
                return jiantu;
            if (list_diagram1.type1 == 0)
            {
                for (int i = 0; i < list_diagram1.Lis_gj.Count; i++)
                {
                    for (int j = 0; j < list_diagram1.Lis_gj[i].lis_cdu.Count; j++)
                    {
                        ECdu a1 = list_diagram1.Lis_gj[i].lis_cdu[j];
                        int len = 0;
                        // TryParse leaves len at 0 for text that is not an integer, and the len >
                        // 0 test then skips that value.
                        int.TryParse(a1.Length, out len);
                        if (a1.Huansuan && len > 0)
                            a1.Length = "" + ceiling(len, quzheng);
                    }
                }
            }
            else
            {
                for (int i = 0; i < list_diagram1.formShapes.Count; i++)
                {
                    if (list_diagram1.formShapes[i] is SData)
                    {
                        SData sd1 = list_diagram1.formShapes[i] as SData;
                        int len = 0;
                        int.TryParse(sd1.value, out len);
                        if (sd1.Huansuan && len > 0)
                            sd1.value = "" + ceiling(len, quzheng);
                    }
                }
            }
            return ExWrite(list_diagram1);
        }

        /// <summary>
        /// 给简图导入数据
        /// </summary>
        public static string ImportData_Serial(string jiantu, string data)
        {
            // Like ImportData but through ExRead and ExWrite. Values split on '<<<>>', with empty
            // ones dropped, fill length labels in order across all EGjin and then the text items
            // of the first EGjin; in mode 1 they fill SData values and then SText strings. Number
            // fields store only CheckText values, but each value is used up either way.
            string[] strArray = data.Split(new string[] { "<<<>>" }, StringSplitOptions.RemoveEmptyEntries);
            List_diagram list_diagram1 = ExRead(jiantu);
            int count = 0;
            if (list_diagram1.type1 == 0)
            {
                for (int i = 0; i < list_diagram1.Lis_gj.Count && count < strArray.Length; i++)
                {
                    for (int j = 0; j < list_diagram1.Lis_gj[i].lis_cdu.Count; j++)
                    {
                        ECdu a1 = list_diagram1.Lis_gj[i].lis_cdu[j];
                        if (CheckText(strArray[count]))
                            a1.Length = strArray[count];
                        count++;
                        if (count >= strArray.Length)
                            break;
                    }
                }
                if (count < strArray.Length)
                {
                    for (int j = 0; j < list_diagram1.Lis_gj[0].lis_wzi.Count; j++)
                    {
                        EWzi a1 = list_diagram1.Lis_gj[0].lis_wzi[j];
                        a1.str = strArray[count];
                        count++;
                        if (count >= strArray.Length)
                            break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < list_diagram1.formShapes.Count && count < strArray.Length; i++)
                {
                    if (list_diagram1.formShapes[i] is SData)
                    {
                        if (CheckText(strArray[count]))
                            ((SData)list_diagram1.formShapes[i]).value = strArray[count];
                        count++;
                        if (count >= strArray.Length)
                            break;
                    }
                }
                if (count < strArray.Length)
                {
                    for (int i = 0; i < list_diagram1.formShapes.Count; i++)
                    {
                        if (list_diagram1.formShapes[i] is SText)
                        {
                            ((SText)list_diagram1.formShapes[i]).str = strArray[count];
                            count++;
                            if (count >= strArray.Length)
                                break;
                        }
                    }
                }
            }
            return ExWrite(list_diagram1);

        }

        /// <summary>
        /// 根据两端杆长计算简图
        /// </summary>
        public static string[] SimpleCalculate(string jiantu, string typeJtou, int lengthJtou, int lenStart, int lenMid, float zhijing, bool Zhengfan = false)
        {
            // Splits the labels of a single-EGjin diagram into arrow-separated pieces: first a
            // piece of lenStart, then pieces of lenMid, where each lenMid piece covers lenMid -
            // lengthJtou of the remaining length. Returns back[0] the new XML, back[1] the largest
            // label ('a*n' counted as a × n), and back[2] the text height.
            string[] bacK = new string[] { "", "", "" };
            //获取杆长中最大值
            string[] lens = GetAllCdu(jiantu);
            int earch_w = int.Parse(lens[0]);
            for (int i = 1; i < lens.Length; i++)
            {
                int a1 = 0;
                if (lens[i].Contains("*"))
                {
                    int a2 = int.Parse(lens[i].Split(new char[] { '*' })[0]);
                    a1 = a2 * int.Parse(lens[i].Split(new char[] { '*' })[1]);
                }
                else
                    a1 = int.Parse(lens[i]);
                if (a1 > earch_w)
                    earch_w = a1;
            }
            bacK[1] = "单个尺寸不超过" + earch_w;
            List_diagram list_diagram1 = ExRead(jiantu);
            // A mode-1 diagram, or one with more than one EGjin, returns {jiantu, ''} unchanged.
            if (list_diagram1.type1 == 1 || list_diagram1.Lis_gj.Count != 1)
                return new string[] { jiantu, "" };
            EGjin gjin = list_diagram1.Lis_gj[0];
            int tempLen_mid = lenMid;
            int tempLen_fir = lenStart;
            EGjin gjin2 = new EGjin();
            gjin2.lis_jdian.Add(gjin.lis_jdian[0]);
            for (int j = 0; j < gjin.lis_cdu.Count; j++)
            {
                // Each label must be plain integer text here; int.Parse throws on '9000*2'.
                int tempLen_fir1 = int.Parse(gjin.lis_cdu[j].Length);
                int len = tempLen_fir1;

                //处理尾巴不为空，留出空档计算
                if (j > 0)
                {
                    // At the bend before label j, the distance to the next arrow grows by the
                    // angle's deduction times zhijing (GetKoujian of 90 is -2, adding 2 ×
                    // zhijing). If no distance was pending, a full lenMid is added first.
                    int angle;
                    if (!int.TryParse(gjin.lis_jdu[j - 1].GetTxt(), out angle)) angle = gjin.lis_jdu[j - 1].angle;
                    float temp = 0;
                    temp = GetKoujian(angle);
                    if (temp != 0)
                    {
                        if (tempLen_fir == 0)
                            tempLen_fir += tempLen_mid;
                        tempLen_fir += (int)(-temp * zhijing);
                    }
                }


                //优先考虑开始的长度;主要考虑左移动的杆长;
                if (tempLen_fir > 0)
                {
                    // tempLen_fir is the distance to the next arrow. A longer label gets an arrow
                    // after that distance, and its rest is handled below; a shorter label is
                    // copied whole, and the remaining distance carries over to the next label.
                    if (tempLen_fir1 > tempLen_fir)
                    {
                        gjin2.lis_cdu.Add(new ECdu(0, 0, "" + tempLen_fir, 2));
                        // With Zhengfan and '↑', an inner label no longer than twice the distance
                        // gets a '→' arrow instead.
                        if (tempLen_fir1 <= tempLen_fir * 2 && Zhengfan && typeJtou == "↑" && j != 0 && j != gjin.lis_cdu.Count - 1)
                            gjin2.lis_jdian.Add(new EJtou("→"));
                        else
                            gjin2.lis_jdian.Add(new EJtou(typeJtou));
                        len = len - tempLen_fir;
                        tempLen_fir = 0;
                    }
                    else
                    {
                        gjin2.lis_cdu.Add(gjin.lis_cdu[j]);
                        gjin2.lis_jdian.Add(gjin.lis_jdian[j + 1]);
                        tempLen_fir = tempLen_fir - tempLen_fir1;
                        continue;
                    }
                }
                else
                {
                    // With no distance pending, a label longer than lenMid starts with a lenMid
                    // piece. A shorter label is copied, and the distance to the next arrow becomes
                    // lenMid minus its length.
                    if (tempLen_fir1 > tempLen_mid)
                    {
                        gjin2.lis_cdu.Add(new ECdu(0, 0, "" + tempLen_mid, 2));
                        gjin2.lis_jdian.Add(new EJtou(typeJtou));
                        len = len - tempLen_mid;
                    }
                    else
                    {
                        gjin2.lis_cdu.Add(gjin.lis_cdu[j]);
                        gjin2.lis_jdian.Add(gjin.lis_jdian[j + 1]);
                        tempLen_fir = tempLen_mid - tempLen_fir1;
                        continue;
                    }
                }

                //处理剩余的杆长
                if (len != 0)
                {
                    //余数整除，依次每部分为mid长度；余数非0，直接分成三段
                    int zhengshu = len / (tempLen_mid - lengthJtou); int yushu = len % (tempLen_mid - lengthJtou);

                    // With lenMid 9000 and lengthJtou 500, a rest of 20000 gives zhengshu 2 and
                    // yushu 3000, producing '9000*2', an arrow, then 3500. A rest of 8500 gives a
                    // single 9000 piece, and 3000 gives 3500. A rest of 17000 gives zhengshu 2 and
                    // yushu 0, adjusted to one 9000 piece and a last piece of 9500.
                    if (zhengshu == 0 || (zhengshu == 1 && yushu == 0))
                    {
                        int temp = tempLen_mid;
                        if (zhengshu == 0)
                            temp = yushu + lengthJtou;
                        gjin2.lis_cdu.Add(new ECdu(0, 0, "" + temp, 2));
                        gjin2.lis_jdian.Add(gjin.lis_jdian[j + 1]);
                    }
                    else
                    {
                        if (yushu == 0)
                        {
                            zhengshu -= 1;
                            yushu = tempLen_mid;

                        }
                        // A single middle piece is written plainly, with offset -8 only when its
                        // text is longer than four characters.
                        if (zhengshu != 1)
                            gjin2.lis_cdu.Add(new ECdu(0, -8, tempLen_mid + "*" + zhengshu, 2));
                        else
                            if (("" + tempLen_mid).Length > 4)
                            gjin2.lis_cdu.Add(new ECdu(0, -8, "" + tempLen_mid, 2));
                        else
                            gjin2.lis_cdu.Add(new ECdu(0, 0, "" + tempLen_mid, 2));
                        if (Zhengfan && typeJtou == "↑" && j != 0 && j != gjin.lis_cdu.Count - 1)//正反双向的需要考虑处理一下
                            gjin2.lis_jdian.Add(new EJtou("→"));
                        else
                            gjin2.lis_jdian.Add(new EJtou(typeJtou));
                        gjin2.lis_cdu.Add(new ECdu(0, 0, "" + (yushu + lengthJtou), 2));
                        gjin2.lis_jdian.Add(gjin.lis_jdian[j + 1]);
                    }
                }
            }
            // End marks, angle labels and text items are taken over from the source EGjin as the
            // same list objects.
            gjin2.lis_dbu = list_diagram1.Lis_gj[0].lis_dbu;
            gjin2.lis_jdu = list_diagram1.Lis_gj[0].lis_jdu;
            gjin2.lis_wzi = list_diagram1.Lis_gj[0].lis_wzi;
            // A diagram 30 high is raised to 45, and every point moves 8 down.
            if (list_diagram1.diaHeight == 30)
            {
                list_diagram1.diaHeight = 45;
                for (int i = 0; i < gjin2.lis_jdian.Count; i++)
                {
                    gjin2.lis_jdian[i].Y += 8;
                }
            }

            gjin2.CalJtou();
            gjin2.CalCdu(false, -1);
            gjin2.CalJdu(true);

            List_diagram list_diagram2 = new List_diagram();
            list_diagram2.Lis_gj.Add(gjin2);
            list_diagram2.diaHeight = list_diagram1.diaHeight;
            int textheight = list_diagram2.GetTextHeight();
            if (list_diagram2.diaHeight > textheight)
                textheight = list_diagram2.diaHeight;

            bacK[0] = ExWrite(list_diagram2);
            bacK[2] = "" + textheight;
            return bacK;
        }
        /// <summary>
        /// 根据两端杆长计算简图
        /// </summary>
        public static string[] SimpleCalculate_fan(string jiantu, string typeJtou, int lengthJtou, int lenStart, int lenMid, float zhijing, bool Zhengfan = false)
        {
            // Mirror of SimpleCalculate that works from the last label backwards, inserting at the
            // front, so the lenStart piece sits at the right end. With Zhengfan and '↑', the
            // middle arrow becomes '←' for every label, with no check on the label's position.
            string[] bacK = new string[] { "", "", "" };
            //获取杆长中最大值
            string[] lens = GetAllCdu(jiantu);
            int earch_w = int.Parse(lens[0]);
            for (int i = 1; i < lens.Length; i++)
            {
                int a1 = 0;
                if (lens[i].Contains("*"))
                {
                    int a2 = int.Parse(lens[i].Split(new char[] { '*' })[0]);
                    a1 = a2 * int.Parse(lens[i].Split(new char[] { '*' })[1]);
                }
                else
                    a1 = int.Parse(lens[i]);
                if (a1 > earch_w)
                    earch_w = a1;
            }
            bacK[1] = "单个尺寸不超过" + earch_w;
            List_diagram list_diagram1 = ExRead(jiantu);
            if (list_diagram1.type1 == 1 || list_diagram1.Lis_gj.Count != 1)
                return new string[] { jiantu, "" };
            EGjin gjin = list_diagram1.Lis_gj[0];
            int tempLen_mid = lenMid;
            int tempLen_fir = lenStart;
            EGjin gjin2 = new EGjin();
            gjin2.lis_jdian.Add(gjin.lis_jdian[gjin.lis_jdian.Count - 1]);
            for (int j = gjin.lis_cdu.Count - 1; j >= 0; j--)
            {
                int tempLen_fir1 = int.Parse(gjin.lis_cdu[j].Length);
                int len = tempLen_fir1;

                //处理尾巴不为空，留出空档计算
                if (j != gjin.lis_cdu.Count - 1)
                {
                    // Going backwards, the bend between labels j and j + 1 is angle label j.
                    int angle;
                    if (!int.TryParse(gjin.lis_jdu[j].GetTxt(), out angle)) angle = gjin.lis_jdu[j].angle;
                    float temp = 0;
                    temp = GetKoujian(angle);
                    if (temp != 0)
                    {
                        if (tempLen_fir == 0)
                            tempLen_fir += tempLen_mid;
                        tempLen_fir += (int)(-temp * zhijing);
                    }
                }


                //优先考虑开始的长度;主要考虑左移动的杆长;
                if (tempLen_fir > 0)
                {
                    if (tempLen_fir1 > tempLen_fir)
                    {
                        gjin2.lis_cdu.Insert(0, new ECdu(0, 0, "" + tempLen_fir, 2));
                        gjin2.lis_jdian.Insert(0, new EJtou(typeJtou));
                        len = len - tempLen_fir;
                        tempLen_fir = 0;
                    }
                    else
                    {
                        gjin2.lis_cdu.Insert(0, gjin.lis_cdu[j]);
                        gjin2.lis_jdian.Insert(0, gjin.lis_jdian[j]);
                        tempLen_fir = tempLen_fir - tempLen_fir1;
                        continue;
                    }
                }
                else
                {
                    if (tempLen_fir1 > tempLen_mid)
                    {
                        gjin2.lis_cdu.Insert(0, new ECdu(0, 0, "" + tempLen_mid, 2));
                        gjin2.lis_jdian.Insert(0, new EJtou(typeJtou));
                        len = len - tempLen_mid;
                    }
                    else
                    {
                        gjin2.lis_cdu.Insert(0, gjin.lis_cdu[j]);
                        gjin2.lis_jdian.Insert(0, gjin.lis_jdian[j]);
                        tempLen_fir = tempLen_mid - tempLen_fir1;
                        continue;
                    }
                }

                //处理剩余的杆长
                if (len != 0)
                {
                    //余数整除，依次每部分为mid长度；余数非0，直接分成三段
                    int zhengshu = len / (tempLen_mid - lengthJtou); int yushu = len % (tempLen_mid - lengthJtou);

                    if (zhengshu == 0 || (zhengshu == 1 && yushu == 0))
                    {
                        int temp = tempLen_mid;
                        if (zhengshu == 0)
                            temp = yushu + lengthJtou;
                        gjin2.lis_cdu.Insert(0, new ECdu(0, 0, "" + temp, 2));
                        gjin2.lis_jdian.Insert(0, gjin.lis_jdian[j]);
                    }
                    else
                    {
                        if (yushu == 0)
                        {
                            zhengshu -= 1;
                            yushu = tempLen_mid;

                        }
                        if (zhengshu != 1)
                            gjin2.lis_cdu.Insert(0, new ECdu(0, -8, tempLen_mid + "*" + zhengshu, 2));
                        else
                            if (("" + tempLen_mid).Length > 4)
                            gjin2.lis_cdu.Insert(0, new ECdu(0, -8, "" + tempLen_mid, 2));
                        else
                            gjin2.lis_cdu.Insert(0, new ECdu(0, 0, "" + tempLen_mid, 2));
                        // Only the arrow placed in the remainder branch becomes '←'; arrows placed
                        // at the lenStart or lenMid cut keep typeJtou.
                        if (Zhengfan && typeJtou == "↑")//正反双向的需要考虑处理一下
                            gjin2.lis_jdian.Insert(0, new EJtou("←"));
                        else
                            gjin2.lis_jdian.Insert(0, new EJtou(typeJtou));
                        gjin2.lis_cdu.Insert(0, new ECdu(0, 0, "" + (yushu + lengthJtou), 2));
                        gjin2.lis_jdian.Insert(0, gjin.lis_jdian[j]);
                    }
                }
            }
            gjin2.lis_dbu = list_diagram1.Lis_gj[0].lis_dbu;
            gjin2.lis_jdu = list_diagram1.Lis_gj[0].lis_jdu;
            gjin2.lis_wzi = list_diagram1.Lis_gj[0].lis_wzi;
            if (list_diagram1.diaHeight == 30)
            {
                list_diagram1.diaHeight = 45;
                for (int i = 0; i < gjin2.lis_jdian.Count; i++)
                {
                    gjin2.lis_jdian[i].Y += 8;
                }
            }
            gjin2.CalJtou();
            gjin2.CalCdu(false, -1);
            gjin2.CalJdu(true);

            List_diagram list_diagram2 = new List_diagram();
            list_diagram2.Lis_gj.Add(gjin2);
            list_diagram2.diaHeight = list_diagram1.diaHeight;
            int textheight = list_diagram2.GetTextHeight();
            if (list_diagram2.diaHeight > textheight)
                textheight = list_diagram2.diaHeight;

            bacK[0] = ExWrite(list_diagram2);
            bacK[2] = "" + textheight;
            return bacK;
        }

        /// <summary>
        /// 杆长发生变化之后的简图重计算
        /// </summary>
        public static string ReCalculate(string jiantu, string typeJtou, int lengthJtou)
        {
            // Merges labels back across arrow points: lengths between bends are summed, with 'a*n'
            // counted as a × n, and lengthJtou (times n for 'a*n') is subtracted for each label
            // that starts at an EJtou. A label is written at each EWzhe and at the end, reusing
            // the old object when the sum equals its text. Labels 9000, 9000 and 3500 joined by
            // two arrows, with lengthJtou 500, merge into 20500.
            List_diagram list_diagram1 = ExRead(jiantu);
            if (list_diagram1.type1 == 1 || list_diagram1.Lis_gj.Count != 1)
                return jiantu;
            EGjin gjin = list_diagram1.Lis_gj[0];

            EGjin gjin2 = new EGjin();
            gjin2.lis_jdian.Add(gjin.lis_jdian[0]);
            int count = 0;
            int k = 0;
            for (; k < gjin.lis_cdu.Count; k++)
            {
                string temp = gjin.lis_cdu[k].Length;
                int len = 1;
                if (temp.Contains("*"))
                {
                    int temp1 = int.Parse(temp.Split(new char[] { '*' })[0]);
                    len = int.Parse(temp.Split(new char[] { '*' })[1]);
                    count += temp1 * len;
                }
                else
                    count += int.Parse(temp);
                // Label k starts at point k, so an arrow there means the piece overlapped its
                // neighbour by lengthJtou.
                if (gjin.lis_jdian[k] is EJtou)
                {
                    count -= lengthJtou * len;
                }
                if (gjin.lis_jdian[k + 1] is EWzhe || k == gjin.lis_cdu.Count - 1)
                {
                    if (("" + count) == temp)
                        gjin2.lis_cdu.Add(gjin.lis_cdu[k]);
                    else
                        gjin2.lis_cdu.Add(new ECdu(0, 0, "" + count, 2));
                    gjin2.lis_jdian.Add(gjin.lis_jdian[k + 1]);
                    count = 0;
                }

            }
            gjin2.lis_dbu = list_diagram1.Lis_gj[0].lis_dbu;
            gjin2.lis_jdu = list_diagram1.Lis_gj[0].lis_jdu;
            gjin2.lis_wzi = list_diagram1.Lis_gj[0].lis_wzi;
            gjin2.CalCdu(false, -1);
            gjin2.CalJdu(true);

            List_diagram list_diagram2 = new List_diagram();
            //定义好高度
            list_diagram2.diaHeight = list_diagram1.diaHeight;
            list_diagram2.Lis_gj.Add(gjin2);
            string jt_new = ExWrite(list_diagram2);
            return jt_new;
        }

        #endregion
        #region 文本字符串转为对象Lis_diagram

        /// <summary>
        /// 将List_diagram以xml的方式格式化
        /// </summary>
        public static string ExWrite(List_diagram list_diagram1)
        {
            // GetTextHeight refreshes textHeight and, in mode 1, GetArr refreshes each shape's arr
            // before anything is written. Booleans go through XmlConvert as 'true' or 'false',
            // which bool.Parse in ExRead accepts.
            string output = "";
            list_diagram1.GetTextHeight();
            if (list_diagram1.type1 == 1)
            {
                for (int i = 0; i < list_diagram1.formShapes.Count; i++)
                {
                    list_diagram1.formShapes[i].GetArr();
                }
            }

            // Writes the elements and attributes that ExRead, ImportData, GetAllCdu and GetAllJtou
            // read: EJD/ECD/JD/ZD/NAME per bar, EShape per shape.
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("Lis_diagram");
            xml.AppendChild(root);
            AddNode(root, "type1").InnerText = "" + list_diagram1.type1;
            AddNode(root, "formula").InnerText = list_diagram1.formula;
            AddNode(root, "diaHeight").InnerText = "" + list_diagram1.diaHeight;
            AddNode(root, "textHeight").InnerText = "" + list_diagram1.textHeight;
            AddNode(root, "shuoming").InnerText = list_diagram1.shuoming;
            AddNode(root, "bianhao").InnerText = list_diagram1.bianhao;
            if (list_diagram1.type1 == 0)
            {
                foreach (EGjin gj in list_diagram1.Lis_gj)
                {
                    XmlElement node = AddNode(root, "Lis_gj");
                    foreach (EJdian jd in gj.lis_jdian)
                    {
                        EJtou jt = jd as EJtou;
                        if (jt != null)
                            AddNode(node, "EJD", "f", -2, "x", jt.X, "y", jt.Y, "l", jt.Length, "zj", jt.zhijing, "j", jt.Type, "a", jt.Angle, "b", jt.drawJtou);
                        else
                            AddNode(node, "EJD", "f", 0, "x", jd.X, "y", jd.Y, "a", ((EWzhe)jd).Angle);
                    }
                    foreach (ECdu cd in gj.lis_cdu)
                        AddNode(node, "ECD", "x", cd.X, "y", cd.Y, "r", cd.Rotate, "b", cd.Huansuan, "p1", cd.P_x, "p2", cd.P_y, "z", cd.align, "a", cd.Angle, "x1", cd.FontSize, "l", cd.Length);
                    foreach (EJdu jd in gj.lis_jdu)
                        AddNode(node, "JD", "x", jd.x, "y", jd.y, "j", jd.type, "a", jd.angle, "s", jd.str, "an1", jd.a1, "an2", jd.a2);
                    foreach (EDbu zd in gj.lis_dbu)
                        AddNode(node, "ZD", "x", zd.X, "y", zd.Y, "tp", zd.Type, "an", zd.Angle, "up", zd.IsUp);
                    foreach (EWzi wz in gj.lis_wzi)
                        AddNode(node, "NAME", "x", wz.X, "y", wz.Y, "s", wz.str);
                    AddNode(node, "IsDotted").InnerText = XmlConvert.ToString(gj.isDotted);
                    AddNode(node, "IsThick").InnerText = XmlConvert.ToString(gj.isThick);
                }
            }
            else
            {
                foreach (SBase sb in list_diagram1.formShapes)
                {
                    // type is the runtime class name, which ExRead maps back to SLine, SRectangle,
                    // SData, SText, SCircle or SArc.
                    object[] atts = { "type", sb.GetType().Name, "arr", string.Join(",", sb.arr), "th", sb.isThick, "isDotted", sb.isDotted };
                    if (sb is SData)
                        atts = atts.Concat(new object[] { "num", ((SData)sb).num, "value", ((SData)sb).value, "str", ((SData)sb).str, "align", ((SData)sb).align, "wb", ((SData)sb).Huansuan }).ToArray();
                    else if (sb is SText)
                        atts = atts.Concat(new object[] { "str", ((SText)sb).str }).ToArray();
                    AddNode(root, "EShape", atts);
                }
            }
            output = xml.OuterXml;
            return output;
        }
        /// <summary>
        /// Appends element name to parent with attributes given as name, value pairs.
        /// </summary>
        private static XmlElement AddNode(XmlNode parent, string name, params object[] atts)
        {
            // atts holds name, value pairs, so it needs an even count. Values other than bool
            // become text by string concatenation, which formats numbers with the current culture;
            // ExRead parses them back with int.Parse and float.Parse under the same culture.
            XmlElement node = parent.OwnerDocument.CreateElement(name);
            for (int i = 0; i < atts.Length; i += 2)
                node.SetAttribute((string)atts[i], atts[i + 1] is bool ? XmlConvert.ToString((bool)atts[i + 1]) : "" + atts[i + 1]);
            parent.AppendChild(node);
            return node;
        }
        /// <summary>
        /// 将字符串转化成Xml格式
        /// </summary>
        public static List_diagram ExRead(string str)
        {
            // Input shorter than 20 characters, or without 'Lis_diagram', returns an empty mode-0
            // diagram. Otherwise the object model is rebuilt from ExWrite's format. Missing
            // diaHeight, textHeight, shuoming and bianhao keep the constructor defaults, while
            // type1, formula and most point and label attributes are required, and a missing one
            // makes the parse throw.
            List_diagram back = new List_diagram();
            if (str.Length < 20 || !str.Contains("Lis_diagram"))
                return back;
            try
            {
                XmlDocument xml1 = new XmlDocument();
                xml1.XmlResolver = null;
                xml1.LoadXml(str);
                XmlNode node1 = xml1.SelectSingleNode("Lis_diagram");
                int type1 = int.Parse(node1.SelectSingleNode("type1").InnerText);
                back.formula = node1.SelectSingleNode("formula").InnerText;
                if (node1.SelectSingleNode("diaHeight") != null)
                    back.diaHeight = int.Parse(node1.SelectSingleNode("diaHeight").InnerText);
                if (node1.SelectSingleNode("textHeight") != null)
                    back.textHeight = int.Parse(node1.SelectSingleNode("textHeight").InnerText);
                if (node1.SelectSingleNode("shuoming") != null)
                    back.shuoming = node1.SelectSingleNode("shuoming").InnerText;
                if (node1.SelectSingleNode("bianhao") != null)
                    back.bianhao = node1.SelectSingleNode("bianhao").InnerText;
                back.type1 = type1;
                if (type1 == 0)
                {
                    XmlNodeList lis_g = node1.SelectNodes("Lis_gj");
                    for (int i1 = 0; i1 < lis_g.Count; i1++)
                    {
                        // Every child of a Lis_gj must be an element, since each is cast to
                        // XmlElement; unknown names are skipped, and each kind keeps its document
                        // order in its list.
                        XmlNodeList node_gj = lis_g[i1].ChildNodes;
                        EGjin gj = new EGjin();
                        foreach (XmlNode node2 in node_gj)
                        {
                            XmlNode node_a = node2;
                            XmlElement node_a1 = (XmlElement)node_a;
                            string st = node_a1.Name;
                            if (st == "EJD")
                            {
                                // f '0' builds an EWzhe and f '-2' an EJtou; any other value of f
                                // drops the point.
                                string typeof1 = node_a1.GetAttribute("f").ToString();
                                if (typeof1 == "0")
                                {
                                    EWzhe wz = new EWzhe();
                                    wz.X = int.Parse(node_a1.GetAttribute("x").ToString());
                                    wz.Y = int.Parse(node_a1.GetAttribute("y").ToString());
                                    wz.Angle = float.Parse(node_a1.GetAttribute("a").ToString());
                                    gj.lis_jdian.Add(wz);
                                }
                                else if (typeof1 == "-2")
                                {
                                    EJtou jt = new EJtou();
                                    jt.X = int.Parse(node_a1.GetAttribute("x").ToString());
                                    jt.Y = int.Parse(node_a1.GetAttribute("y").ToString());
                                    if (node_a1.GetAttribute("l") != "")
                                        jt.Length = int.Parse(node_a1.GetAttribute("l").ToString());
                                    if (node_a1.GetAttribute("zj") != "")
                                        jt.zhijing = float.Parse(node_a1.GetAttribute("zj").ToString());
                                    jt.Type = node_a1.GetAttribute("j").ToString();
                                    jt.Angle = float.Parse(node_a1.GetAttribute("a").ToString());
                                    string str1 = node_a1.GetAttribute("b").ToString();
                                    if (str1 != "")
                                        jt.drawJtou = bool.Parse(str1);
                                    gj.lis_jdian.Add(jt);
                                }
                            }
                            else if (st == "ECD")
                            {
                                ECdu cd = new ECdu();
                                cd.X = int.Parse(node_a1.GetAttribute("x").ToString());
                                cd.Y = int.Parse(node_a1.GetAttribute("y").ToString());
                                string rt = node_a1.GetAttribute("r").ToString();
                                if (rt != "")
                                    cd.Rotate = bool.Parse(rt);
                                string wb = node_a1.GetAttribute("b").ToString();
                                if (wb != "")
                                    cd.Huansuan = bool.Parse(wb);
                                cd.P_x = int.Parse(node_a1.GetAttribute("p1").ToString());
                                cd.P_y = int.Parse(node_a1.GetAttribute("p2").ToString());
                                string align = node_a1.GetAttribute("z").ToString();
                                if (align != "")
                                    cd.align = int.Parse(align);
                                cd.Angle = float.Parse(node_a1.GetAttribute("a").ToString());
                                cd.FontSize = float.Parse(node_a1.GetAttribute("x1").ToString());
                                cd.Length = node_a1.GetAttribute("l").ToString();
                                gj.lis_cdu.Add(cd);
                            }
                            else if (st == "JD")
                            {
                                EJdu jd = new EJdu();
                                jd.x = int.Parse(node_a1.GetAttribute("x").ToString());
                                jd.y = int.Parse(node_a1.GetAttribute("y").ToString());
                                jd.type = int.Parse(node_a1.GetAttribute("j").ToString());
                                jd.angle = int.Parse(node_a1.GetAttribute("a").ToString());
                                jd.str = node_a1.GetAttribute("s").ToString();
                                jd.a1 = float.Parse(node_a1.GetAttribute("an1").ToString());
                                jd.a2 = float.Parse(node_a1.GetAttribute("an2").ToString());
                                gj.lis_jdu.Add(jd);
                            }
                            else if (st == "ZD")
                            {
                                EDbu zd = new EDbu();
                                zd.X = int.Parse(node_a1.GetAttribute("x").ToString());
                                zd.Y = int.Parse(node_a1.GetAttribute("y").ToString());
                                zd.Type = int.Parse(node_a1.GetAttribute("tp").ToString());
                                zd.Angle = float.Parse(node_a1.GetAttribute("an").ToString());
                                zd.IsUp = bool.Parse(node_a1.GetAttribute("up").ToString());
                                gj.lis_dbu.Add(zd);
                            }
                            else if (st == "NAME")
                            {
                                EWzi wzi = new EWzi();
                                wzi.X = int.Parse(node_a1.GetAttribute("x").ToString());
                                wzi.Y = int.Parse(node_a1.GetAttribute("y").ToString());
                                wzi.str = node_a1.GetAttribute("s").ToString();
                                gj.lis_wzi.Add(wzi);
                            }
                            else if (st == "IsDotted")
                            {
                                gj.isDotted = bool.Parse(node_a1.InnerText);
                            }
                            else if (st == "IsThick")
                            {
                                gj.isThick = bool.Parse(node_a1.InnerText);
                            }
                        }
                        back.Lis_gj.Add(gj);
                    }
                }
                else
                {
                    // GetElementsByTagName finds EShape elements at any depth, unlike the
                    // SelectNodes calls used for mode 0.
                    XmlNodeList lis_g = ((XmlElement)node1).GetElementsByTagName("EShape");
                    foreach (XmlNode node2 in lis_g)
                    {
                        XmlNode node_a = node2;
                        XmlElement node_a1 = (XmlElement)node_a;
                        SBase sb = null;//设置为图形类
                        string typeof1 = node_a1.GetAttribute("type").ToString();
                        if (typeof1 == "SLine")
                        {
                            sb = new SLine();
                        }
                        else if (typeof1 == "SRectangle")
                        {
                            sb = new SRectangle();
                        }
                        else if (typeof1 == "SData")
                        {
                            sb = new SData();
                            ((SData)sb).num = int.Parse(node_a1.GetAttribute("num").ToString());
                            ((SData)sb).value = node_a1.GetAttribute("value").ToString();
                            ((SData)sb).str = node_a1.GetAttribute("str").ToString();
                            string align = node_a1.GetAttribute("align").ToString();
                            if (align != "")
                                ((SData)sb).align = int.Parse(align);
                            string wb = node_a1.GetAttribute("wb").ToString();
                            if (wb != "")
                                ((SData)sb).Huansuan = bool.Parse(wb);
                        }
                        else if (typeof1 == "SText")
                        {
                            sb = new SText();
                            ((SText)sb).str = node_a1.GetAttribute("str").ToString();
                        }
                        else if (typeof1 == "SCircle")
                        {
                            sb = new SCircle();
                        }
                        else if (typeof1 == "SArc")
                        {
                            sb = new SArc();
                        }
                        // 'd' is read first, and 'isDotted' overrides it when present; ExWrite
                        // writes only 'isDotted'.
                        string dotted = node_a1.GetAttribute("d").ToString();
                        if (dotted != "")
                            sb.isDotted = bool.Parse(node_a1.GetAttribute("d").ToString());
                        string arr = node_a1.GetAttribute("arr").ToString();

                        string[] araa = arr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        sb.arr = new int[araa.Length];
                        for (int i = 0; i < araa.Length; i++)
                        {
                            sb.arr[i] = int.Parse(araa[i]);
                        }
                        // SetArr runs after arr has been filled from the comma-separated numbers.
                        sb.SetArr();
                        string thick = node_a1.GetAttribute("th").ToString();
                        if (thick != "")
                            sb.isThick = bool.Parse(thick);
                        string dotted1 = node_a1.GetAttribute("isDotted").ToString();
                        if (dotted1 != "")
                            sb.isDotted = bool.Parse(dotted1);
                        back.formShapes.Add(sb);
                    }
                }
            }
            catch
            {
                throw;
            }

            return back;
        }
        /// <summary>
        /// 这个方法可能会比较慢，尽量使用其他方法
        /// </summary>
        public static List_diagram ExRead_auto(string str)
        {
            // Uses XmlSerializer on the public fields instead of the hand-written format, reading
            // the bytes through Encoding.Default. Any failure shows a message box and returns
            // null.
            List_diagram back = null;
            try
            {
                System.IO.Stream sm = new MemoryStream(Encoding.Default.GetBytes(str));
                Type[] knownTypes = new Type[] { typeof(int[]), typeof(SBase), typeof(SLine), typeof(SText), typeof(SData) };
                XmlSerializer xSerializer = new XmlSerializer(typeof(List_diagram), knownTypes);
                back = xSerializer.Deserialize(sm) as List_diagram;
                if (back.type1 == 1)
                {
                    for (int i = 0; i < back.formShapes.Count; i++)
                    {
                        back.formShapes[i].SetArr();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return back;
        }
        #endregion
        #region 深复制

        /// <summary>
        /// 深复制
        /// </summary>
        public List_diagram Clone()
        {
            // Copies through an in-memory BinaryFormatter round trip. Every object reachable
            // through fields not marked NonSerialized must be [Serializable], and the copy has
            // createTool null. Static fields are not copied and stay shared.
            MemoryStream MS = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            BF.Serialize(MS, this);
            MS.Position = 0;
            return BF.Deserialize(MS) as List_diagram;
        }
        #endregion
        #region 修改箭头后先保存
        /// <summary>
        /// 按照一定的规则修改，用于设置垂直放置时自动修改图纸
        /// </summary>
        public static string SetDot(string jiantu)
        {
            // Toggles dashed lines directly in the XML without building objects, writing one new
            // value to every Lis_gj or every EShape.
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(jiantu);
            XmlNode node_1 = xml.SelectSingleNode("Lis_diagram");
            string str = "false";
            string list_Type1 = node_1.SelectSingleNode("type1").InnerText;
            if (list_Type1 == "0")
            {
                XmlNodeList nodes = node_1.SelectNodes("Lis_gj");
                // Reads IsDotted of the first bar only and writes the opposite to every bar.
                if (nodes[0].SelectSingleNode("IsDotted").InnerText != "true")
                    str = "true";
                for (int i = 0; i < nodes.Count; i++)
                {
                    nodes[i].SelectSingleNode("IsDotted").InnerText = str;
                }
            }
            else if (list_Type1 == "1")
            {
                XmlNodeList nodes = node_1.SelectNodes("EShape");
                XmlAttribute attr = nodes[0].Attributes["isDotted"];
                // A first shape without isDotted counts as not dashed, so every shape becomes
                // dashed.
                if (attr == null || attr.Value != "true")
                    str = "true";
                for (int i = 0; i < nodes.Count; i++)
                {
                    ((XmlElement)nodes[i]).SetAttribute("isDotted", str);
                }
            }
            MemoryStream stream = new MemoryStream();
            XmlTextWriter xt = new XmlTextWriter(stream, null);
            xml.Save(xt);
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            stream.Position = 0;
            string str1 = sr.ReadToEnd();
            sr.Close();
            stream.Close();

            return str1;
        }


        /// <summary>
        /// 用于判断一个简图是否是剪力墙墙梁之一
        /// </summary>
        public static bool IsJianyi(string jiantu)
        {
            // Returns true only for mode-0 XML; the input must have a Lis_diagram root with a
            // type1 child, or the call throws.
            XmlDocument xml1 = new XmlDocument();
            xml1.XmlResolver = null;
            xml1.LoadXml(jiantu);
            XmlNode node1 = xml1.SelectSingleNode("Lis_diagram");
            string type1 = node1.SelectSingleNode("type1").InnerText;
            if (type1 == "0")
                return true;
            else
                return false;
        }

        #endregion
        #region 相关方法提取
        /// <summary>
        /// 根据简图获取所有的杆长,返回字符串数组
        /// </summary>
        public static string[] GetAllCdu(string jiantu)
        {
            // Returns the 'l' text of every ECD in mode 0, or the 'value' of every SData in mode
            // 1, in document order. Input without the text 'Lis_gj' returns an empty array at
            // once; ExWrite writes Lis_gj elements only in mode 0, while CreateShape writes an
            // empty one in mode 1.
            if (!jiantu.Contains("Lis_gj"))
                return new string[] { };
            List<string> list = new List<string>();
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(jiantu);
            //获取的入口在根节点Lis_diagram
            XmlNode node_1 = xml.SelectSingleNode("Lis_diagram");
            string type1 = node_1.SelectSingleNode("type1").InnerText;
            if (type1 == "0")
            {
                XmlNodeList nodes = node_1.SelectNodes("Lis_gj");
                for (int i = 0; i < nodes.Count; i++)
                {
                    XmlNodeList ecds = nodes[i].SelectNodes("ECD");
                    for (int j = 0; j < ecds.Count; j++)
                    {
                        string str = ((XmlElement)ecds[j]).Attributes["l"].Value;
                        list.Add(str);
                    }
                }
            }
            else if (type1 == "1")
            {
                XmlNodeList nodes = node_1.SelectNodes("EShape");
                for (int i = 0; i < nodes.Count; i++)
                {
                    XmlNode node = nodes[i];
                    if (node.Attributes["type"].Value == "SData")
                    {
                        string str = ((XmlElement)node).Attributes["value"].Value;
                        list.Add(str);
                    }
                }

            }
            return list.ToArray();
        }
        /// <summary>
        /// 获取含1的简图的第一个数值,一般情况下返回1,没有返回""
        /// </summary>
        public static string GetFirstNum(string jiantu)
        {
            // In mode 1 looks under the first EShape for a child element named 'str' and returns
            // its 'value' attribute. In mode 0 returns the 'a' of the first EJD directly under the
            // root that has f '-2'. Returns '' when nothing is found.
            string back = "";
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(jiantu);
            //获取的入口在根节点Lis_diagram
            XmlNode node_1 = xml.SelectSingleNode("Lis_diagram");
            string type1 = node_1.SelectSingleNode("type1").InnerText;
            if (type1 == "1")
            {
                XmlNode node = node_1.SelectSingleNode("EShape");
                XmlNode attr = node.SelectSingleNode("str");
                if (attr != null)
                    back = attr.Attributes["value"].Value;
            }
            else
            {
                XmlNodeList list = node_1.SelectNodes("EJD");
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Attributes["f"].Value == "-2")
                    {
                        back = list[i].Attributes["a"].Value;
                        break;
                    }
                }
            }
            return back;
        }
        /// <summary>
        /// 根据简图获取简图说明,包括箭头摘要,默认获取简图名称
        /// </summary>
        /// <param name="type_sm">关键字,一般有shuoming , jt_shuoming % name</param>
        public static string GetShuoming(string jiantu, string type_sm = "shuoming")
        {
            // The key 'name' reads the root child element called 'name'. Every other key,
            // including the default, returns the arrow summary of a mode-0 diagram, or '' in mode
            // 1.
            string back = "";
            if (type_sm == "name")
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(jiantu);
                XmlNode node_1 = xml.SelectSingleNode("Lis_diagram");
                string type1 = node_1.SelectSingleNode("type1").InnerText;
                XmlNode name = node_1.SelectSingleNode(type_sm);
                if (name != null)
                    back = name.InnerText;
            }
            else
            {
                List_diagram list_diagram1 = ExRead(jiantu);
                if (list_diagram1.type1 == 0)
                    back = list_diagram1.Getjt_shuoming();
            }
            return back;
        }

        /// <summary>
        /// 根据简图获取所有的箭头类型
        /// </summary>
        public static List<string> GetAllJtou(string jiantu)
        {
            // Lists the 'j' kind of every EJD with f '-2' in mode 0, in document order across all
            // Lis_gj elements; mode 1 gives an empty list.
            List<string> list = new List<string>();
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(jiantu);
            XmlNode node_1 = xml.SelectSingleNode("Lis_diagram");
            string type1 = node_1.SelectSingleNode("type1").InnerText;
            if (type1 == "0")
            {
                XmlNodeList nodes = node_1.SelectNodes("Lis_gj");
                for (int i = 0; i < nodes.Count; i++)
                {
                    XmlNodeList node_2s = nodes[i].ChildNodes;
                    foreach (XmlNode node2 in node_2s)
                    {
                        XmlNode node_2 = node2;
                        XmlElement node_a = (XmlElement)node_2;
                        if (node_a.Name == "EJD")
                        {
                            if (node_a.GetAttribute("f").ToString() == "-2")
                            {
                                list.Add(node_a.GetAttribute("j").ToString());
                            }
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 根据简图获取简图的点阵文本
        /// </summary>
        public static string GetPoints(string jiantu)
        {
            // Mode 0: for each Lis_gj, the first EJD, the last EJD and every EJD with f '-2' are
            // written as 'x||y$$', the trailing '$$' is trimmed, and groups are joined by '||'.
            // Points (40,24), arrow (90,24) and (140,24) give '40||24$$90||24$$140||24'. Mode 1
            // reads 'Points' elements named 'jt_arr' and joins their space-separated values with
            // '$$'.
            string back = "";
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(jiantu);
            XmlNode node_1 = xml.SelectSingleNode("Lis_diagram");
            string type1 = node_1.SelectSingleNode("type1").InnerText;
            if (type1 == "0")
            {
                XmlNodeList lis_g = node_1.SelectNodes("Lis_gj");
                for (int i = 0; i < lis_g.Count; i++)
                {
                    if (i != 0)
                        back += "||";
                    XmlNodeList ewzes = lis_g[i].SelectNodes("EJD");
                    for (int j = 0; j < ewzes.Count; j++)
                    {
                        if (j == 0 || j == ewzes.Count - 1 || ewzes[j].Attributes["f"].Value == "-2")
                        {
                            back += ewzes[j].Attributes["x"].Value + "||" + ewzes[j].Attributes["y"].Value + "$$";
                        }
                    }
                    back = back.Substring(0, back.Length - 2);
                }
            }
            else if (type1 == "1")
            {
                XmlNodeList nodes = node_1.SelectNodes("Points");
                for (int i = 0; i < nodes.Count; i++)
                {
                    XmlNode node = nodes[i];
                    if (node.Attributes["name"].Value == "jt_arr")
                    {
                        string arr = ((XmlElement)node).Attributes["value"].Value;
                        string[] points = arr.Split(new char[] { ' ' });
                        string point1 = string.Join("$$", points);
                        if (back.Length != 0)
                            back += "||";
                        back += point1;
                    }
                }

            }
            return back;
        }

        /// <summary>
        /// Uses no instance state. Writes xml as UTF-8 through XmlTextWriter and reads it back as
        /// text, the same steps that end ImportData and SetDot.
        /// </summary>
        public string SaveXmlToString(XmlDocument xml)
        {
            string back = "";
            MemoryStream stream = new MemoryStream();
            XmlTextWriter xt = new XmlTextWriter(stream, null);
            xml.Save(xt);
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            stream.Position = 0;
            back = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            return back;
        }

        /// <summary>
        /// Returns the angle from p1 to p2 in radians, in [0, 2π). Vertical cases come first: an
        /// equal or larger Y gives π/2 and a smaller Y gives 1.5π, so equal points give π/2.
        /// Otherwise atan of the slope is used, with π added when X decreases and 2π added to
        /// negative results. p1 (0,0) and p2 (-1,-1) give π/4 + π = 1.25π.
        /// </summary>
        public static double CalRad(Point p1, Point p2)
        {
            if (p2.X == p1.X && p2.Y >= p1.Y)
                return Math.PI / 2;
            else if (p2.X == p1.X && p2.Y < p1.Y)
                return Math.PI * 1.5;
            double rad = Math.Atan((p2.Y - p1.Y - 0.0) / (p2.X - p1.X));
            if (p2.X < p1.X)
                rad += Math.PI;
            if (rad < 0)
                rad += Math.PI * 2;
            return rad;
        }
        #endregion
    }
}
