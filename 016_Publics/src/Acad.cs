/*
 * Reads entities the user selects in the drawing and turns them into data for the rest of the
 * program. It merges bar labels with nearby spacing labels, builds a grid DataTable from table
 * lines and texts, and joins level texts into reading order. It also fills fixed-size string
 * arrays with picked texts and summed GetNumeric values, converts a floor bar label, reads "Lucky"
 * xdata from polylines and finds grid positions from lines. Most methods call BoFang with a
 * message and then take entities from mySelectionSets with a type filter, using the fields c_Text,
 * c_Line and c_PLine as scratch holders. Texts usually pass through thgjfh with the four g_setup
 * symbols before they are matched or stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ToCAD;

namespace Publics
{
    public partial class Acad : Methods
    {
        /// <summary>
        /// Joins each spacing label with a bar label lying just before it, writing
        /// "&lt;bar&gt;@&lt;spacing&gt;" into the bar label and blanking the spacing text.
        /// Candidates are gathered once and then scanned in place. Both texts of a merged pair are
        /// removed from the list so neither is paired again. The progress bar counts list entries,
        /// and each entry advances it once whether it was merged or skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void peijinbiaozhuhebing(ProgressBar progressBar1, Label label1)
        {
            BoFang("***背景颜色为红色的字母共有种看似相同实则不同的组合，请注意识别***");
            SelectionSet set = base.mySelectionSets("T", "");
            ArrayList list = new ArrayList();
            for (int i = 0; i < set.Count; i++)
            {
                this.c_Text = set[i];
                // Only texts matching one of these whole-string patterns are collected; everything
                // else in the selection is ignored by the pairing loop.
                if (Regex.IsMatch(this.c_Text.TextString, "^([C##][C#]|[##]C)$") || Regex.IsMatch(this.c_Text.TextString, "^φ$"))
                {
                    list.Add(set[i]);
                }
            }
            progressBar1.Maximum = list.Count;
            progressBar1.Value = 0;
            int index = 0;
            while (index < list.Count)
            {
                try
                {
                    this.c_Text = new Entity(list[index]);
                    // A text counts as a spacing label when it is 2–3 digits, "@" and 2–4 digits,
                    // such as "10@200"; any other entry stays in the list and the pass moves on.
                    if (!Regex.IsMatch(this.c_Text.TextString, "^([C##][C#]|[##]C|φ)$") && Regex.IsMatch(this.c_Text.TextString, @"^\d{2,3}@\d{2,4}$"))
                    {
                        double height = this.c_Text.Height;
                        // The cast truncates the rotation, so rotations of 0.2 and 0.9 both become
                        // 0 and count as equal in the partner test below.
                        int num3 = (int)this.c_Text.Rotation;
                        double[] insertionPoint = this.c_Text.InsertionPoint;
                        for (int j = 0; j < list.Count; j++)
                        {
                            Entity entity = (Entity)list[j];
                            int num5 = (int)entity.Rotation;
                            // A partner must have the same truncated rotation and read "C" plus
                            // 2–4 digits or "φ" plus 2–3 digits, e.g. "C10" or "φ8".
                            if ((num5 == num3) && (Regex.IsMatch(entity.TextString, @"^C\d{2,4}$") || Regex.IsMatch(entity.TextString, @"^φ\d{2,3}$")))
                            {
                                Rectangle rect;
                                // Rotation below π/4 or above 7π/4 is treated as horizontal text
                                // and anything else as vertical; since num3 is an int, these
                                // bounds hold for 0 or less and for 6 or more.
                                if ((num3 < 0.78539816339744828) || (num3 > 5.4977871437821381))
                                {
                                    // The horizontal box spans from 6.3 to 0.7 text heights left
                                    // of the spacing text and half a height above and below it.
                                    // Example: insertion (100, 50) and height 5 give x from 68 up
                                    // to 96 and y from 47 up to 52 after int truncation, so a bar
                                    // label at (80, 50) qualifies.
                                    rect = new Rectangle((int)(insertionPoint[0] - (height * 9.0 * 0.7)), (int)(insertionPoint[1] - (height / 2.0)), (int)((height * 8.0) * 0.7), (int)height);
                                }
                                else
                                {
                                    // The vertical box is the same box turned, spanning 6.3 to 0.7
                                    // heights below the spacing text and half a height to each
                                    // side.
                                    rect = new Rectangle((int)(insertionPoint[0] - (height / 2.0)), (int)(insertionPoint[1] - (height * 9.0 * 0.7)), (int)height, (int)((height * 8.0) * 0.7));
                                }
                                // Insertion points are truncated to int to fit Rectangle.Contains,
                                // which includes the left and top edges but not the right and
                                // bottom ones.
                                int x = (int)entity.InsertionPoint[0];
                                int y = (int)entity.InsertionPoint[1];
                                if (rect.Contains(x, y))
                                {
                                    // The partner keeps the combined text and the spacing text is
                                    // emptied.
                                    entity.TextString = entity.TextString + "@" + this.c_Text.TextString;
                                    this.c_Text.TextString = "";
                                    // The higher index is removed first so the lower one still
                                    // points at the same entry.
                                    if (j > index)
                                    {
                                        list.RemoveAt(j);
                                        list.RemoveAt(index);
                                    }
                                    else
                                    {
                                        list.RemoveAt(index);
                                        list.RemoveAt(j);
                                        // A partner before the current index shifts the current
                                        // entry down one place, hence the extra decrement.
                                        index--;
                                    }
                                    // A merge consumes two entries, so the bar moves once here for
                                    // the partner and once more at the end of the pass for the
                                    // current text.
                                    progressBar1.Value++;
                                    // Together with the increment at the end of the pass, this
                                    // leaves index on the entry that moved into the vacated slot,
                                    // so no entry is skipped.
                                    index--;
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // A failure on one entry is shown and the loop still moves on to the next
                    // entry.
                    MessageBox.Show(exception.Message);
                }
                // The label shows the total and the count done before this pass's own increment.
                label1.Text = "已完成" + progressBar1.Maximum + "项：" + progressBar1.Value;
                progressBar1.Value++;
                index++;
            }
            label1.Text = "已完成";
        }

        /// <summary>
        /// Rebuilds a table drawn with lines and single-line texts as a DataTable. Vertical lines
        /// give column edges, other lines give row edges, and each text goes into the cell whose
        /// edges enclose its insertion point. Only "AcDbText" and "AcDbLine" objects are read from
        /// the selection. An empty selection returns a table with no columns or rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PickTableData()
        {
            DataTable table = new DataTable();
            SelectionSet set = base.mySelectionSets("T,MT,LINE,LW", "");
            int count = set.Count;
            if (count > 0)
            {
                BoFang("***背景颜色为红色的字母共有 11 种看似相同实则不同的组合，请注意识别***");
                double height = 0.0;
                List<string[]> list = new List<string[]>();
                for (int i = 0; i < count; i++)
                {
                    // Each text is stored as [converted string, x, y], with the coordinates kept
                    // as strings and parsed back when cells are filled.
                    if (set[i].ObjectName == "AcDbText")
                    {
                        this.c_Text = set[i];
                        string str = this.thgjfh(this.c_Text.TextString, g_setup.yjgfh, g_setup.ejgfh, g_setup.sjgfh, g_setup.sijgfh);
                        // Full-width "％％" is turned into "%%" first, so the "%%d" degree code
                        // written either way becomes "°".
                        str = str.Replace(@"％％", "%%");
                        str = str.Replace(@"%%d", "°");
                        double[] insertionPoint = this.c_Text.InsertionPoint;
                        string[] item = new string[] { str, insertionPoint[0].ToString(), insertionPoint[1].ToString() };
                        list.Add(item);
                        // The first text's height becomes the tolerance for merging close edges;
                        // without any text it stays 0.
                        if (height == 0.0)
                        {
                            height = this.c_Text.Height;
                        }
                    }
                }
                List<int> list2 = new List<int>();
                List<int> list3 = new List<int>();
                for (int j = 0; j < count; j++)
                {
                    if (set[j].ObjectName == "AcDbLine")
                    {
                        this.c_Line = set[j];
                        // A line mostly along y (|dx| < |dy|) counts as vertical and gives a
                        // column edge at its start x. A line at exactly 45° or flatter gives a row
                        // edge at its start y. Both values are truncated to int.
                        if (Math.Abs((double)(this.c_Line.StartPoint[0] - this.c_Line.EndPoint[0])) < Math.Abs((double)(this.c_Line.StartPoint[1] - this.c_Line.EndPoint[1])))
                        {
                            list2.Add((int)this.c_Line.StartPoint[0]);
                        }
                        else
                        {
                            list3.Add((int)this.c_Line.StartPoint[1]);
                        }
                    }
                }
                list2.Sort();
                // Walking backwards removes the smaller of any two edges closer than one text
                // height and keeps the larger. Example with height 3.5: [0, 2, 100] becomes [2,
                // 100]. With height 0, even equal values are kept.
                for (int j = list2.Count - 2; j >= 0; j--)
                {
                    if ((list2[j + 1] - list2[j]) < height)
                    {
                        list2.RemoveAt(j);
                    }
                }
                list3.Sort();
                for (int j = list3.Count - 2; j >= 0; j--)
                {
                    if ((list3[j + 1] - list3[j]) < height)
                    {
                        list3.RemoveAt(j);
                    }
                }
                // Once reversed, row edges run from top (largest y) to bottom, so row 0 is the top
                // row.
                list3.Reverse();
                // n edges bound n−1 columns, named col0, col1 and so on; rows follow the same
                // count.
                for (int j = 0; j < (list2.Count - 1); j++)
                {
                    table.Columns.Add("col" + j);
                }
                for (int j = 0; j < (list3.Count - 1); j++)
                {
                    DataRow row = table.NewRow();
                    table.Rows.Add(row);
                }
                for (int j = 0; j < list.Count; j++)
                {
                    string str2 = list[j][0];
                    double num7 = double.Parse(list[j][1]);
                    double num8 = double.Parse(list[j][2]);
                    // Scanning from the second-lowest edge upwards, the first edge above the
                    // text's y picks row k, the band between edges k and k+1. Example: edges [30,
                    // 20, 10, 0] and y 15 stop at k=1 (15 < 20). A text above the top edge finds
                    // no row and is dropped; one below the bottom edge lands in the last row.
                    for (int k = list3.Count - 2; k >= 0; k--)
                    {
                        if (num8 < list3[k])
                        {
                            // Likewise, the first column edge right of the text's x picks column
                            // m−1. A text right of the last edge is dropped, and one left of the
                            // first lands in col0.
                            for (int m = 1; m < list2.Count; m++)
                            {
                                if (num7 < list2[m])
                                {
                                    // An empty cell reads as "" and takes the text. A cell already
                                    // holding more than one character gets the new text on its own
                                    // line, and a one-character value is replaced.
                                    if (table.Rows[k][m - 1].ToString().Length > 1)
                                    {
                                        table.Rows[k][m - 1] = table.Rows[k][m - 1] + "\n" + str2;
                                    }
                                    else
                                    {
                                        table.Rows[k][m - 1] = str2;
                                    }
                                    break;
                                }
                            }
                            // The outer break ends the row search once a row is found, even if no
                            // column matched.
                            break;
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Gathers text that matches the level/size pattern and joins it into lines by position.
        /// Returns "" when the selection holds no such text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string shiqulianliangshuju()
        {
            string columnValue = "";
            SelectionSet set = base.mySelectionSets("T,MT,A", "");
            int count = set.Count;
            if (count > 0)
            {
                BoFang("***背景颜色为红色的字母共有 11 种看似相同实则不同的组合，请注意识别***");
                double height = 0.0;
                DataTable table = new DataTable();
                table.Columns.Add("content", typeof(string));
                table.Columns.Add("x", typeof(double));
                table.Columns.Add("y", typeof(double));
                for (int i = 0; i < count; i++)
                {
                    if (set[i].ObjectName == "AcDbText")
                    {
                        this.c_Text = set[i];
                        string str2 = this.thgjfh(this.c_Text.TextString, g_setup.yjgfh, g_setup.ejgfh, g_setup.sjgfh, g_setup.sijgfh);
                        // Only texts whose converted string matches this pattern from its start
                        // are kept; the pattern has no end anchor, so trailing characters are
                        // allowed.
                        if (Regex.IsMatch(str2, @"^([\d\+－][\d\+－\.:～－]*|[↓↑△∠±][\d\+－]{2,}|∠(Ｗ|Ｅ|Ｎ|Ｓ){2,}|[ＷＥＮＳＴＺ][${M}][＋Ｌ][Ｈ]|０[０－])"))
                        {
                            // The first kept text's height is the tolerance both for snapping rows
                            // and for splitting lines.
                            if (height == 0.0)
                            {
                                height = this.c_Text.Height;
                            }
                            DataRow row = table.NewRow();
                            row["content"] = str2;
                            double[] insertionPoint = this.c_Text.InsertionPoint;
                            // Coordinates are rounded to whole units before sorting and comparing.
                            row["x"] = Math.Round(insertionPoint[0]);
                            row["y"] = Math.Round(insertionPoint[1]);
                            table.Rows.Add(row);
                        }
                    }
                }
                // Sorting by y first sets the order in which the y values (column index 2) are
                // compared for snapping.
                table.DefaultView.Sort = "y DESC";
                DataTable table2 = table.DefaultView.ToTable();
                // Going backwards, a y less than one text height above the next row's y takes
                // that row's y, so texts of one line chain to one shared y.
                for (int j = table2.Rows.Count - 2; j >= 0; j--)
                {
                    // Example with height 3.5 and sorted y values [100, 98, 50]: 98 against 50
                    // stays, then 100 snaps to 98, giving [98, 98, 50].
                    double num7 = (double) table2.Rows[j][2];
                    double num8 = (double) table2.Rows[j + 1][2];
                    if ((num7 - num8) < height)
                    {
                        table2.Rows[j][2] = num8;
                    }
                }
                // Equal snapped y values keep the texts of one line together, ordered by x from
                // right to left.
                table2.DefaultView.Sort = "y, x DESC";
                DataTable table3 = table2.DefaultView.ToTable();
                // The loop starts from the top line's leftmost text and works back, so each line
                // reads left to right and the lines go downwards.
                if (table3.Rows.Count > 0)
                    columnValue = table3.Rows[table3.Rows.Count - 1]["content"].ToString();
                for (int k = table3.Rows.Count - 2; k >= 0; k--)
                {
                    double num9 = (double) table3.Rows[k][2];
                    double num10 = (double) table3.Rows[k + 1][2];
                    // A drop in y larger than one text height starts a new line in the result.
                    // Texts of the same line join with a space.
                    if ((num10 - num9) > height)
                    {
                        columnValue = columnValue + "\n" + table3.Rows[k]["content"].ToString();
                    }
                    else
                    {
                        columnValue = columnValue + " " + table3.Rows[k]["content"].ToString();
                    }
                }
            }
            return columnValue;
        }

        /// <summary>
        /// Fills five strings: up to three picked texts in selection order, then two integer totals
        /// of GetNumeric over two further line selections. Slots for texts that were not picked
        /// stay "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] shiquchengtaishuju()
        {
            string[] strArray = new string[] { "", "", "", "", "" };
            string[] strArray2;
            int num4;
            BoFang("***背景颜色为红色的字母共有 11 种看似相同实则不同的组合，请注意识别***");
            SelectionSet set = base.mySelectionSets("", "");
            int count = set.Count;
            // Math.Min keeps extra selected items from running past the three text slots.
            for (int i = 0; i < Math.Min(count, 3); i++)
            {
                string str;
                // For objects named "MTEXT", only the part after the last ';' is kept; a string
                // without ';' is kept whole.
                if (set[i].ObjectName == "MTEXT")
                {
                    Entity entity = set[i];
                    string text = entity.TextString;
                    char[] separator = new char[] { ';' };
                    strArray2 = text.Split(separator);
                    str = strArray2[strArray2.Length - 1];
                }
                else
                {
                    this.c_Text = set[i];
                    str = this.c_Text.TextString.Trim();
                }
                // The first text is stored as read (trimmed when it is not "MTEXT"), and the later
                // ones go through thgjfh and gs_gg_jj.
                if (i > 0)
                {
                    str = this.thgjfh(str, g_setup.yjgfh, g_setup.ejgfh, g_setup.sjgfh, g_setup.sijgfh);
                    str = this.gs_gg_jj(str);
                }
                strArray[i] = str;
            }
            BoFang("Select 加厚 0,50");
            set = base.mySelectionSets("LINE,LW", "");
            num4 = 0;
            for (int i = 0; i < set.Count; i++)
            {
                // Each value is rounded before adding, so 2.4 and 2.4 sum to 4, not 5.
                num4 += (int) Math.Round((double) base.GetNumeric(set[i]));
            }
            // Totals are stored as decimal strings, "0" when the selection is empty.
            strArray[3] = "" + num4;
            BoFang("Select 加厚 0,100.0");
            set = base.mySelectionSets("LINE,LW", "");
            num4 = 0;
            for (int i = 0; i < set.Count; i++)
            {
                num4 += (int) Math.Round((double) base.GetNumeric(set[i]));
            }
            strArray[4] = "" + num4;
            return strArray;
        }

        /// <summary>
        /// Follows the same steps as the five-slot version, but with up to six picked texts in
        /// slots 0–5 and three totals. Slots 6 and 8 come from two line selections and slot 7 from
        /// a selection made with filter "A". Unfilled text slots stay "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] shiquerzhuangchengtaishuju()
        {
            string[] strArray = new string[] { "", "", "", "", "", "", "", "", "" };
            string[] strArray2;
            int num3;
            BoFang("***背景颜色为红色的字母共有 11 种看似相同实则不同的组合，请注意识别***");
            SelectionSet set = base.mySelectionSets("", "");
            int count = set.Count;
            // Selected items past the sixth are ignored.
            for (int i = 0; i < Math.Min(count, 6); i++)
            {
                string str;
                if (set[i].ObjectName == "MTEXT")
                {
                    Entity entity = set[i];
                    string text = entity.TextString;
                    char[] separator = new char[] { ';' };
                    strArray2 = text.Split(separator);
                    str = strArray2[strArray2.Length - 1];
                }
                else
                {
                    this.c_Text = set[i];
                    str = this.c_Text.TextString.Trim();
                }
                // Slot 0 is kept unconverted, as in the five-slot version.
                if (i > 0)
                {
                    str = this.thgjfh(str, g_setup.yjgfh, g_setup.ejgfh, g_setup.sjgfh, g_setup.sijgfh);
                    str = this.gs_gg_jj(str);
                }
                strArray[i] = str;
            }
            BoFang("Select 加厚 0,200.0");
            set = base.mySelectionSets("LINE,LW", "");
            num3 = 0;
            for (int i = 0; i < set.Count; i++)
            {
                num3 += (int) Math.Round((double) base.GetNumeric(set[i]));
            }
            strArray[6] = "" + num3;
            BoFang("Select  0,200.0");
            set = base.mySelectionSets("A", "");
            num3 = 0;
            for (int i = 0; i < set.Count; i++)
            {
                // As with the lines, each GetNumeric value is rounded to an int before it is
                // added.
                num3 += (int) Math.Round((double) base.GetNumeric(set[i]));
            }
            strArray[7] = "" + num3;
            BoFang("Select Measurement 加厚 0,200.0");
            set = base.mySelectionSets("LINE,LW", "");
            num3 = 0;
            for (int i = 0; i < set.Count; i++)
            {
                num3 += (int) Math.Round((double) base.GetNumeric(set[i]));
            }
            strArray[8] = "" + num3;
            return strArray;
        }

        /// <summary>
        /// Returns "&lt;bar&gt;&lt;spacing&gt;;&lt;spacing&gt;". For example, "10@200" gives
        /// "10200;200". Text shorter than six characters with no such match is looked up in
        /// has_zdybh; any other label ("C10@150") comes back as it is. An empty pick or a failed
        /// lookup asks the user to type the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string PickFloorReinforcingBars(string info, string wzmpj, Hashtable has_zdybh)
        {
            string str = "";
            string str2 = base.PickText(info, g_setup.sqhwzys);
            // An empty pick skips all conversion and returns whatever the user types.
            if (string.IsNullOrEmpty(str2))
            {
                return base.PromptInputString("请选择" + wzmpj + "位置处的配筋标注文字", wzmpj);
            }
            str2 = this.thgjfh(str2, g_setup.yjgfh, g_setup.ejgfh, g_setup.sjgfh, g_setup.sijgfh);
            // \A and \Z anchor the whole string (\Z also allows one trailing newline), so
            // "C10@150" or "10@200a" fail here.
            string pattern = @"\A(?<hrb>\d{2,3})@(?<jj>\d{2,4})\Z";
            if (Regex.IsMatch(str2, pattern))
            {
                Match match = Regex.Match(str2, pattern);
                str = match.Groups["hrb"].Value + match.Groups["jj"].Value + ";" + match.Groups["jj"].Value;
            }
            // The table lookup runs only when the pattern gave nothing and the text has 1 to 5
            // characters.
            if ((string.IsNullOrEmpty(str) && (str2.Length > 0)) && (str2.Length < 6))
            {
                try
                {
                    // A missing key gives null from the Hashtable indexer, so ToString throws and
                    // the catch asks the user instead.
                    str = has_zdybh[str2].ToString();
                }
                catch
                {
                    return base.PromptInputString("自动替换失败，请手动输入" + wzmpj, wzmpj);
                }
            }
            // A lookup value that prints as "" also falls back to the converted pick.
            return str == "" ? str2 : str;
        }

        /// <summary>
        /// Reads each picked lightweight polyline's "Lucky" xdata and vertex coordinates,
        /// recolouring the polyline to color after its data is read. Each result entry is an
        /// ArrayList of [string[6], double[] coordinates], in selection order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayList PickReinforcingBarsData(int color)
        {
            ArrayList list = new ArrayList();
            BoFang("选取钢筋集中标注加密线");
            SelectionSet set = base.mySelectionSets("LWPOLYLINE", "");
            for (int i = 0; i < set.Count; i++)
            {
                this.c_PLine = set[i];
                List<object> list2 = (List<object>) this.c_PLine.GetXData("Lucky");
                // The casts need at least six xdata items that are strings. An exception here
                // leaves the method, and polylines handled before it stay recoloured.
                string[] strArray = new string[] { (string) list2[0], (string) list2[1], (string) list2[2], (string) list2[3], (string) list2[4], (string) list2[5] };
                double[] coordinates = this.c_PLine.Coordinates;
                this.c_PLine.Color = color;
                ArrayList list3 = new ArrayList();
                list3.Add(strArray);
                list3.Add(coordinates);
                list.Add(list3);
            }
            return list;
        }

        /// <summary>
        /// Returns [vertical-line X positions, other-line Y positions] for the lines on layer tc.
        /// Both lists are trimmed, then padded to four entries (two close ones stay two).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayList shuangxiangbanzhizuoxian(string tc, int gldyxt)
        {
            ArrayList list = new ArrayList();
            try
            {
                List<double> list2 = new List<double>();
                List<double> list3 = new List<double>();
                BoFang("Select 顶线 54,110");
                SelectionSet set = base.mySelectionSets("LINE", tc);
                int count = set.Count;
                // With no lines picked, the result stays an empty list.
                if (count > 0)
                {
                    BoFang("Select 底线 Or 顶线 6,150");
                    for (int i = 0; i < count; i++)
                    {
                        if (set[i].ObjectName == "AcDbLine")
                        {
                            this.c_Line = set[i];
                            double angle = this.c_Line.Angle;
                            // Folding angles above π down by π makes a line and its reverse give
                            // the same angle.
                            if (angle > 3.1415926535897931)
                            {
                                angle -= 3.1415926535897931;
                            }
                            // Angles between 1.5 and 1.6 radians (around π/2) count as vertical
                            // and give an x position; every other line gives a y position at its
                            // start point.
                            if ((angle > 1.5) && (angle < 1.6))
                            {
                                list2.Add(this.c_Line.StartPoint[0]);
                            }
                            else
                            {
                                list3.Add(this.c_Line.StartPoint[1]);
                            }
                        }
                    }
                    list2.Sort();
                    list3.Sort();
                    List<double> list4 = new List<double>();
                    // Positions within gldyxt of the last kept one are dropped. Example with
                    // gldyxt 50: [0, 30, 60, 200] keeps [0, 60, 200]. If no vertical line was
                    // found, list2[0] throws and the empty catch returns the list as it is.
                    list4.Add(list2[0]);
                    for (int j = 1; j < list2.Count; j++)
                    {
                        if (list2[j] > (list4[list4.Count - 1] + gldyxt))
                        {
                            list4.Add(list2[j]);
                        }
                    }
                    // When only two or three positions are found, extra ones 100 units inside are
                    // added. Example: [0, 1000] becomes [0, 100, 900, 1000]. [0, 200, 1000]
                    // becomes [0, 200, 900, 1000]. Two positions no more than 300 apart stay as
                    // they are.
                    if ((list4.Count < 4) && (list4.Count > 1) && ((list4.Count == 3) || ((list4[1] - list4[0]) > 300.0)))
                    {
                        if (list4.Count == 2)
                        {
                            list4.Insert(1, list4[1] - 100.0);
                            list4.Insert(1, list4[0] + 100.0);
                        }
                        else if ((list4[1] - list4[0]) > (list4[2] - list4[1]))
                        {
                            list4.Insert(1, list4[0] + 100.0);
                        }
                        else
                        {
                            list4.Insert(2, list4[2] - 100.0);
                        }
                    }
                    // Index 0 of the result holds the x list and index 1 the y list.
                    list.Add(list4);
                    List<double> list5 = new List<double>();
                    // An empty y list throws here, so the result then holds only the x list.
                    list5.Add(list3[0]);
                    for (int j = 1; j < list3.Count; j++)
                    {
                        if (list3[j] > (list5[list5.Count - 1] + gldyxt))
                        {
                            list5.Add(list3[j]);
                        }
                    }
                    // The same padding rule as for the x positions applies to the y positions.
                    if ((list5.Count < 4) && (list5.Count > 1) && ((list5.Count == 3) || ((list5[1] - list5[0]) > 300.0)))
                    {
                        if (list5.Count == 2)
                        {
                            list5.Insert(1, list5[1] - 100.0);
                            list5.Insert(1, list5[0] + 100.0);
                        }
                        else if ((list5[1] - list5[0]) > (list5[2] - list5[1]))
                        {
                            list5.Insert(1, list5[0] + 100.0);
                        }
                        else
                        {
                            list5.Insert(2, list5[2] - 100.0);
                        }
                    }
                    list.Add(list5);
                }
            }
            catch
            {
            }
            return list;
        }
    }
}
