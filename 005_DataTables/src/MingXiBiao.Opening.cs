/*
 * Turns table rows into JSON for a diagram component and loads and saves a table file pair on
 * disk. zhuanchengxinliaobiao reads each DataTable row and, for rows that carry bend data, calls
 * Transfer to build a drawing command string that replaces one cell. OpenTable reads the ".3xs"
 * file, or falls back to the ".xml" backup when it is corrupt. It then pushes the stored values
 * into t_setup, the form controls and the grid, and refreshes the backup. SS_Save does the
 * reverse: it gathers the grid and t_setup into an E_Table and writes it through a temporary file.
 */
using Ediagram;

using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script;

using System.Data;
using Publics;
using System.Web.Script.Serialization;

namespace DataTables
{
    public partial class MingXiBiao : E_dgv
    {
        /// <summary>
        /// Returns a JSON array of string arrays: the header names first, then one array per
        /// DataTable row, so a table with 2 rows gives 3 arrays.
        /// </summary>
        public string zhuanchengxinliaobiao(DataTable dt)
        {
            // The order of these names fixes the slot order in every row array, and each name
            // except the two length bounds is also read as a column name.
            string[] jtcd_shuxing = { "直径", "根数", "组合", "圈长", "米重", "质量",
                "级别", "等效级别", "总重量", "件数", "根剪图形", "长度下限", "长度上限" };//jtcd

            JavaScriptSerializer dpjson1 = new JavaScriptSerializer();
            // Raised so that large tables do not exceed the serializer's default length limit,
            // which would make Serialize throw.
            dpjson1.MaxJsonLength = Int32.MaxValue;
            List<string[]> jArr2 = new List<string[]> { };
            jArr2.Add(jtcd_shuxing);
            int shuxingNo = jtcd_shuxing.Length;//属性数量
            string[] jtcd_value = new string[shuxingNo];//属性值
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                try
                {
                    // A new array is needed for each row because the list stores references, and
                    // reusing one array would make every entry show the last row.
                    jtcd_value = new string[shuxingNo];
                    // The last two slots are skipped here and filled from the length columns after
                    // the drawing step.
                    for (int j = 0; j < shuxingNo - 2; j++)
                    {
                        jtcd_value[j] = dt.Rows[i][jtcd_shuxing[j]] + "";
                    }
                    string s = dt.Rows[i]["弯曲点位"] + "";
                    // Only rows whose "弯曲点位" text is longer than four characters get a drawing
                    // string, and the others get an empty slot 1.
                    if (s.Length > 4)
                    {
                        string bqfs = dt.Rows[i]["钢筋类型"] + "";
                        // The type text is kept only if it appears as a substring of this literal;
                        // otherwise an empty description is passed to Transfer.
                        if (!("光圆带肋螺旋箍筋焊接网".Contains(bqfs))) bqfs = "";
                        // Slot 1, filled from "根数" by the loop above, is overwritten with the
                        // generated drawing commands.
                        jtcd_value[1] = Transfer(dt.Rows[i]["简图坐标"] + "", dt.Rows[i]["文字坐标"] + "",
                                              dt.Rows[i]["文字"] + "", dt.Rows[i]["计算公式"] + "",
                                              bqfs);
                    }
                    else jtcd_value[1] = "";
                    jtcd_value[shuxingNo - 2] = dt.Rows[i]["长度下限"] + "";
                    jtcd_value[shuxingNo - 1] = dt.Rows[i]["长度上限"] + "";
                    // Slot 3 is overwritten with the 1-based row number.
                    jtcd_value[3] = (i + 1) + "";
                    jArr2.Add(jtcd_value);
                }
                catch (Exception message)
                {
                    // After reporting the failing row, the partly filled array is still added, so
                    // the output keeps one entry per row.
                    MessageBox.Show((1 + i) + "行转换出错：" + message.Message);
                    jArr2.Add(jtcd_value);
                }
            }
            string strJson = dpjson1.Serialize(jArr2);
            return strJson;
        }

        /// <summary>
        /// Builds one command string: a fixed header holding the formula and description, then one
        /// command per "#"-separated shape segment, then one text command per label, then a closing
        /// constant.
        /// </summary>
        public string Transfer(string jiantu_zb, string wenzi_zb, string wenzi,
            string jisuangongshi, string shuoming, int diaHeight = 45)
        {
            string TuXing_Jitu;//路径语句
            TuXing_Jitu = TuXing + jisuangongshi + DadLunKuo;
            TuXing_Jitu = TuXing_Jitu + TuXing2 + shuoming + TuXing3;
            // The extra height segment is written only when diaHeight differs from its default of
            // 45.
            if (diaHeight != 45) { TuXing_Jitu = TuXing_Jitu + TuXing1 + diaHeight + TuXing2_1; }
            string[] Jitu = jiantu_zb.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);//路径之间用#分割

            for (int i = 0; i < Jitu.Length; i++)
            {
                string str;
                string wei;
                string weiou;
                string weiend;
                bool haveDao = false;//文本
                bool yuanjvo = false;//弯曲圆弧或范围

                str = Jitu[i];
                wei = "";
                weiou = "";
                // Every segment ends with LineTo, whichever branch produced its prefix and
                // coordinates.
                weiend = MingXiBiao.LineTo;
                // The branches are checked in order, so a segment that contains Dot and also the
                // letter A is treated as a dot, not an arc.
                if (str.Contains(Dot)) { wei = wei + DotStart2; }
                else if (str.Contains(Speartip)) { wei = wei + SpeartipStart2; }
                else if (str.Contains(@"A") || str.Contains(@"R") || str.Contains(@"C") || str.Contains(@"r"))//弯曲圆弧或范围
                {
                    wei = wei + RangeStart2;//包围框起点
                    yuanjvo = true;
                    // Range segments drop their first character and must hold four "@"-separated
                    // integers, or int.Parse throws.
                    string[] wz = str.Substring(1).Split(new string[] { "@" }, StringSplitOptions.RemoveEmptyEntries);
                    int x1 = int.Parse(wz[0]);
                    int y1 = int.Parse(wz[1]);
                    int x2 = int.Parse(wz[2]);
                    int y2 = int.Parse(wz[3]);
                    if (str.Contains(@"A"))//a
                    {
                        // For "A0@0@100@40", with x1=0, y1=0, x2=100 and y2=40, this branch writes
                        // "0Y20X50Y40X100Y20". Midpoints use integer division, so odd sums round
                        // toward zero.
                        weiou += x1 + "Y" + (y1 + y2) / 2 + "X";
                        weiou += (x1 + x2) / 2 + "Y" + y2 + "X";
                        weiou += x2 + "Y" + (y1 + y2) / 2;
                    }
                    else if (str.Contains(@"R"))//r
                    {
                        weiou += (x1 + x2) / 2 + "Y" + y2 + "X";
                        weiou += x1 + "Y" + (y1 + y2) / 2 + "X";
                        weiou += (x1 + x2) / 2 + "Y" + y1;
                    }
                    else if (str.Contains(@"C"))//c
                    {
                        weiou += x1 + "Y" + (y1 + y2) / 2 + "X";
                        weiou += (x1 + x2) / 2 + "Y" + y1 + "X";
                        weiou += x2 + "Y" + (y1 + y2) / 2;
                    }
                    else if (str.Contains(@"r"))
                    {
                        weiou += (x1 + x2) / 2 + "Y" + y2 + "X";
                        weiou += x2 + "Y" + (y1 + y2) / 2 + "X";
                        weiou += (x1 + x2) / 2 + "Y" + y1;
                    }
                }
                else//文本
                {
                    wei = wei + DotStart3Y;
                    haveDao = true;
                }

                string[] zb;
                // Text segments keep their first character, while dot, arrow and range segments
                // have it stripped.
                if (haveDao)
                {
                    zb = str.Split(new string[] { "@" }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    zb = str.Substring(1).Split(new string[] { "@" }, StringSplitOptions.RemoveEmptyEntries);
                }
                if (!yuanjvo)
                {
                    // Non-range coordinates are joined with "Y", so the text segment "10@20"
                    // becomes "10Y20".
                    weiou += string.Join("Y", zb);
                }
                TuXing_Jitu = TuXing_Jitu + wei + weiou + weiend;
            }

            //文字属性内容解析
            string MeiGeShuXing = @"[^\s]+";
            int UnicodeLength = 0;//汉字数量
            // This counts the characters of the formula that match the non-whitespace pattern, so
            // whitespace is excluded from the count.
            for (int k = 0; k < jisuangongshi.Length; k++)
            {
                string temp = jisuangongshi.Substring(k, 1);
                bool isChina = Regex.IsMatch(temp, MeiGeShuXing);
                if (isChina) { UnicodeLength = UnicodeLength + 1; }
            }
            string[] wenzi_zb1 = wenzi.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
            // Label positions come in pairs split on both "#" and ";", and label i uses entries 2i
            // and 2i+1. There must be at least twice as many entries as labels, or the indexing
            // throws.
            string[] wenzi_zb2 = wenzi_zb.Split(new string[] { "#", ";" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < wenzi_zb1.Length; i++)
            {
                string str1 = "\\";//开始字符串
                string str2 = "";//坐标点
                string str3 = "";
                // Labels whose index is below that count get the numbered form "$N0;i+1;" wrapped
                // in "C0;{...}CT0;", and later labels are wrapped only in braces.
                if (i < UnicodeLength)//计算公式
                {
                    str1 = str1 + "T";
                    str3 = str3 + "$N0;" + (i + 1) + ";";
                    str3 = str3 + "C0;{" + wenzi_zb1[i] + "}CT0;";
                }
                else
                {
                    str1 = str1 + "T";
                    str3 = str3 + "{" + wenzi_zb1[i] + "}";
                }
                str2 = str2 + "X" + wenzi_zb2[i * 2] + "Y" + wenzi_zb2[i * 2 + 1];
                TuXing_Jitu = TuXing_Jitu + str1 + str2 + str3;
            }

            TuXing_Jitu += TuXing4;//结束
            return TuXing_Jitu;
        }
        /// <summary>
        /// Returns the loaded table, or null when no ".3xs" file exists, loading fails, or a large
        /// file yields a short Biao. On success it also fills the grid, the form fields and
        /// t_setup.
        /// </summary>
        public E_Table OpenTable(DataGridView dgv, string path, string leixing = "明细表")
        {
            E_Table hhh = null;
            try
            {
                bool xml_wrong = false;
                // When the ".3xs" file is absent, nothing is read and null is returned.
                if (System.IO.File.Exists(path + ".3xs"))
                {
                    try
                    {
                        try
                        {
                            hhh = XmlDeserializeTable(path + ".3xs");
                        }
                        catch (Exception ex)
                        {
                            // Only XML-format or invalid-data errors fall back to the backup, and
                            // xml_wrong marks that the grid was filled from it.
                            if (ex is System.IO.InvalidDataException || ex is System.Xml.XmlException)
                            {
                                hhh = OpenTable_y(path + ".xml");
                                if (hhh != null) xml_wrong = true;

                            }
                            else
                            {
                                MessageBox.Show(ex.Message, "文件打开失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // This handler sees only exceptions raised inside the inner catch block,
                        // such as a serialization failure while reading the backup.
                        if (ex is System.Runtime.Serialization.SerializationException && File.Exists(path + ".xml"))
                        {
                            DialogResult dr = MessageBox.Show("明细表文件已损坏，是否从备份文件恢复？", "文件打开失败",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (dr == DialogResult.Yes)
                            {
                                hhh = XmlDeserializeTable(path + ".xml");
                                if (hhh != null)
                                {
                                    // Once the backup loads, it replaces the damaged primary file.
                                    // Because xml_wrong stays false, the primary is later copied
                                    // back as the backup.
                                    File.Delete(path + ".3xs");
                                    File.Copy(path + ".xml", path + ".3xs");
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(ex.Message, "文件打开失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }

                if (hhh != null)
                {
                    // A Biao of three characters or fewer is treated as holding no rows.
                    if (hhh.Biao.Length > 3)
                    {
                        if (dgv.RowCount > 1)
                        {
                            dgv.Rows.Clear();
                        }
                        bool_up = false;
                        if (leixing == "明细表")
                        {
                            textBox_ldbh.Text = hhh.Bianhao;
                            textBox_xtcs.Text = hhh.Xiangtong ?? "";
                            textBox_ydy.Text = hhh.Yidayin ?? "";
                            checkBox_lock.Checked = hhh.Locks;
                        }
                        // The unit and rounding settings are restored before the grid is filled,
                        // since SetDanwei and the header text read them.
                        t_setup.Lb_cddw = hhh.Lb_cddw;
                        t_setup.Lb_jtcdqz = hhh.Lb_jtcdqz;
                        t_setup.Lb_xlcdqz = hhh.Lb_xlcdqz;
                        if (hhh.Llzl != "")//钢筋主类
                        {
                            t_setup.Llzl = hhh.Llzl;
                            JavaScriptSerializer introjsonM = new JavaScriptSerializer();
                            introjsonM.MaxJsonLength = Int32.MaxValue;

                            // Llzl holds a JSON list of string arrays that gangjinzhongliang
                            // applies to t_setup.
                            List<string[]> strList = introjsonM.Deserialize<List<string[]>>(t_setup.Llzl);
                            t_setup.gangjinzhongliang(t_setup, strList);
                        }

                        List_diagram.SetDanwei(t_setup.Lb_cddwxs, t_setup.Lb_jtcdqz);

                        dgv.Columns["changdu_biao"].HeaderText = "加图尺寸(" + t_setup.Lb_cddw + ")";

                        JsonToDataGridView_mxb(dgv, hhh.Biao, !xml_wrong);


                        // The saved scroll row is clamped to the last row, so a stored 50 on a
                        // 20-row grid scrolls to row 19.
                        dgv.FirstDisplayedScrollingRowIndex = Math.Min(hhh.Shouhang, dgv.RowCount - 1);

                        if (!xml_wrong)
                        {
                            // The old backup is deleted first because File.Copy without overwrite
                            // throws when the target exists.
                            if (File.Exists(path + ".xml"))
                            {
                                File.Delete(path + ".xml");
                            }
                            File.Copy(path + ".3xs", path + ".xml");
                        }
                        else//xml被损坏，弹窗提示已修复结构
                        {
                            // When the grid was filled from the backup, it is saved again under
                            // the path relative to the DataBase folder, so a new primary file is
                            // written.
                            SaveDataGridView(dgv, path.Replace(Application.StartupPath + "\\DataBase\\", ""), "");
                            MessageBox.Show("已将文件恢复到最近的备份数据\r\n请及时导出明细表保存"+
                                "\r\n（结构最近备份于 3s 之前）", "结构被损坏", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        FileInfo fs = new FileInfo(path + ".3xs");//文件存在，并且文件大于300，则提示
                        // Files of 300 bytes or less with a short Biao are returned unchanged and
                        // without a message, while larger ones are reported and discarded.
                        if (fs.Length > 300)
                        {
                            if (hhh.Biao.Length == 3)
                            {
                                MessageBox.Show("暂时无法读取结构，请检查杆件列表是否出现数据错误的行，" +
                                "或者杆件类型是否为空\r\n或者稍后再试",
                                "读取“工程信息-明细表”失败", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                MessageBox.Show("程序已读取文件，并转化对象为空",
                                    "结构对象为空", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            hhh = null;
                        }
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "读取“工程信息-明细表”失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
            return hhh;
        }
        /// <summary>
        /// Saves the grid and the current t_setup values as "fileName.3xs" under path. Any error is
        /// shown in a message box and not rethrown.
        /// </summary>
        public void SS_Save(DataGridView dgv, string bianhao, string path, string fileName)
        {
            try
            {
                E_Table MquOld = new E_Table();
                MquOld.Biao = E_dgv.DataGridViewToJson_mxb(dgv);
                MquOld.Biaoming = fileName;//添加明细表名称
                MquOld.Bianhao = bianhao;
                MquOld.Shouhang = dgv.FirstDisplayedScrollingRowIndex;
                MquOld.Dengji = t_setup.Kzdj;
                MquOld.Qiangdu = t_setup.Tqd;
                MquOld.Maogu = t_setup.Mgcs;

                MquOld.Lb_cddw = t_setup.Lb_cddw;
                MquOld.Lb_jtcdqz = t_setup.Lb_jtcdqz;
                MquOld.Lb_xlcdqz = t_setup.Lb_xlcdqz;
                MquOld.Gujin = t_setup.Gujin;
                MquOld.Yanshenlv = t_setup.Yanshenlv;
                MquOld.Fmbz = t_setup.Lb_fmbz;

                MquOld.Llzl = t_setup.Llzl;

                string strPath = path + "\\" + fileName;
                // Writing first to a ".3xsm" file means the existing ".3xs" is replaced only after
                // XmlSerializeTable reports success.
                if (XmlSerializeTable(strPath + ".3xsm", MquOld))
                {//先删除原文件，再修改文件名为原文件
                    // The target is deleted first because File.Move throws when the destination
                    // exists.
                    if (File.Exists(strPath + ".3xs"))
                    {
                        File.Delete(strPath + ".3xs");
                    }
                    File.Move(strPath + ".3xsm", strPath + ".3xs");
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }
    }
}
