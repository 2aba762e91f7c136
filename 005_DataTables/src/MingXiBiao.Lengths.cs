/*
 * Checks the rows of a detail-table grid against count and length limits from t_setup. It turns
 * shape formulas into lengths by putting in diameter-dependent values from t_setup lookup tables.
 * It recalculates lengths, row heights and weights for grid rows, and does the same for a table
 * file saved on disk. The two Length_WeightCompute overloads both get a shape's length formula
 * from List_diagram.CalLength, and LengthCompute turns that formula into the final length text.
 * Every lookup key and message text comes from the et indexer.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Publics;
using System.Xml;
using Ediagram;
namespace DataTables
{
    public partial class MingXiBiao : E_dgv
    {
        /// <summary>
        /// 检查明细表数据正确性
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool JianChaLiaoBiaoChangDuYuGenShu(DataGridView dgv)
        {
            bool bl = true;
            // The loop stops one row early, so the last grid row is never checked. Hidden rows and
            // rows with short or empty cells are skipped without a warning.
            for (int i = 0; i < dgv.RowCount - 1; i++)
                try
                {
                    if (!dgv.Rows[i].Visible)
                        continue;
                    // Only the text after the first character of this cell is parsed as a number,
                    // at the double.Parse below. A cell of one character or fewer skips the row.
                    string jj = "" + dgv[et[7422], i].Value;
                    if (jj.Length > 1)
                    {
                        string pp = "" + dgv[et[7452], i].Value;
                        if (pp.Length > 0)
                        {
                            // A null cell skips the row. An empty-string cell does not skip it.
                            if (dgv[et[7484], i].Value == null)
                                continue;
                            string nn = "" + dgv[et[7508], i].Value;
                            if (nn.Length > 0)
                            {
                                // A parse failure here or in int.Parse jumps to the catch below.
                                // That catch reports the row and ends the whole check with false.
                                double jg = double.Parse(jj.Substring(1));
                                int gs = int.Parse(nn);
                                // Values at or above Dgjzxzj are checked against Dgjzdgs and the
                                // length range. Smaller values are checked only against the
                                // Xgjzdgs count. For example, with Dgjzxzj at 20, a parsed 25
                                // takes the first branch and 16 takes the second.
                                if (jg >= t_setup.Dgjzxzj)
                                {
                                    if (gs > t_setup.Dgjzdgs)
                                    {
                                        // Each warning scrolls the offending row into view first.
                                        // Yes moves on to the next row, and No stops the scan with
                                        // false.
                                        dgv.FirstDisplayedScrollingRowIndex = i;
                                        DialogResult xz = MessageBox.Show(et[7532] + (i + 1) + et[7540], et[7564], MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                        if (xz == DialogResult.No)
                                        {
                                            bl = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // The length is checked only when the count passes. It is
                                        // scaled by 10 or 1000 depending on Lb_cddw before the
                                        // range compare, so a text value of 1.2 with the ×1000
                                        // case becomes 1200.
                                        float cd = TextToNum(pp);
                                        if (t_setup.Lb_cddw == et[7576])
                                            cd *= 10;
                                        else if (t_setup.Lb_cddw == et[7592])
                                            cd *= 1000;
                                        // A length of zero or less skips the range check.
                                        if (cd > 0 && (cd > t_setup.Dgjzdcd || cd < t_setup.Dgjzxcd))
                                        {
                                            dgv.FirstDisplayedScrollingRowIndex = i;
                                            DialogResult xz = MessageBox.Show(et[7600] + (i + 1) + et[7616], et[7648], MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                            if (xz == DialogResult.No)
                                            {
                                                bl = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (gs > t_setup.Xgjzdgs)
                                    {
                                        dgv.FirstDisplayedScrollingRowIndex = i;
                                        DialogResult xz = MessageBox.Show(et[7656] + (i + 1) + et[7672], et[7696], MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                        if (xz == DialogResult.No)
                                        {
                                            bl = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception in a row ends the loop, so later rows are not checked.
                    dgv.FirstDisplayedScrollingRowIndex = i;
                    MessageBox.Show(et[7708] + (i + 1) + et[7716] + e.Message, et[7752], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    bl = false;
                    break;
                }

            return bl;
        }
        /// <summary>
        /// 计算明细表图形长度
        /// </summary>
        /// <param name="changdu"></param>
        /// <param name="diameter"></param>
        /// <param name="shuoming"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string LengthCompute(string changdu, string diameter, string shuoming)
        {
            string result = changdu;//图形简化后的形状数
            // The diameter text loses its first character, which only picks the branch below. Its
            // remainder is the key for every t_setup table.
            string dia = diameter.Substring(1);
            float w = 0.0f;
            // w stays 0 unless the first character matches. Otherwise it is the diameter times the
            // Has_bjwg entry: diameter 20 with an entry of 6.25 gives 125.
            if (diameter.Substring(0, 1) == et[7766])
                w = float.Parse(dia) * TextToNum("" + t_setup.Has_bjwg[dia]);
            //进行替换D，Q，E值
            try
            {
                if (result.Contains(et[7784]))
                {
                    // hk is half of the Has_jsdkj entry for this diameter. It is put into the
                    // formula together with the diameter text.
                    float hk = TextToNum("" + t_setup.Has_jsdkj[dia]) / 2;
                    result = result.Replace(et[7818], et[7858] + dia + et[7864] + hk);
                }
                if (result.Contains(et[7832]))
                {
                    // Turns the matched token into the numeric text of Math.PI, so the formula can
                    // be evaluated.
                    result = result.Replace(et[7892], "" + Math.PI);
                }
                if (result.Contains(et[7904]))
                {
                    // Only one of the three tables (Has_gkcd, Has_lgwg, Has_bjwg) is put in,
                    // whichever token is found first in this else-if chain.
                    result = result.Replace(et[7912], dia + et[7920] + t_setup.Has_gkcd["" + dia]);
                }
                else
                    if (result.Contains(et[7940]))
                    {
                        result = result.Replace(et[7948], dia + et[7956] + t_setup.Has_lgwg["" + dia]);
                    }
                    else
                        if (result.Contains(et[7968]))
                        {
                            result = result.Replace(et[7976], dia + et[7984] + t_setup.Has_bjwg["" + dia]);
                        }
                // If the formula still matches this pattern after the replacements, a fixed result
                // is returned instead of a computed length.
                if (Regex.IsMatch(result, et[8004]))
                    return et[8024];
            }
            catch
            {
                // Any exception during the replacements shows the diameter in a message and
                // returns a fixed string in place of a length.
                MessageBox.Show(et[8040] + diameter + et[8144], et[8200], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return et[8244];
            }
            // The final length comes from jisuanchangdu, given the substituted formula, the
            // description text and w.
            return jisuanchangdu(result, shuoming, w);
        }
        /// <summary> 
        /// 计算明细表图形长度和重量
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Length_WeightCompute(DataGridView dgv, int startRow, int endRow = 0)
        {
            // An endRow of 0 means only startRow is processed. Otherwise the range includes
            // endRow.
            if (endRow == 0)
                endRow = startRow;
            for (int i = startRow; i <= endRow; i++)
            {
                string tx = "" + dgv[et[8456], i].Value;
                // Only cells whose text is longer than 20 characters are treated as diagram data
                // to parse.
                if (tx.Length > 20)
                {
                    string zd = "" + dgv[et[8488], i].Value;
                    // At least two characters are needed, because Substring(1) below must leave a
                    // diameter.
                    if (zd.Length < 2)
                        continue;
                    List_diagram ll = List_diagram.ExRead(tx);
                    // CalLength returns three parts. Item 0 is the formula for LengthCompute, item
                    // 1 is written to the grid, and item 2, when not empty, is a row-height value.
                    String[] result = List_diagram.CalLength(ll, zd.Substring(1));
                    dgv[et[8520], i].Value = result[1];
                    if (result[2] != "")
                    {
                        // The height is scaled by EssInfo.xtxsbl and rounded with ceiling.
                        // Math.Max means a row only grows, and row formatting is reapplied after a
                        // resize.
                        if (ceiling(int.Parse(result[2]) * EssInfo.xtxsbl, 1) != dgv.Rows[i].Height)
                        {
                            dgv.Rows[i].Height = Math.Max(ceiling(int.Parse(result[2]) * EssInfo.xtxsbl, 1), dgv.Rows[i].Height);
                            shezhihanggeshi(dgv, i, et[8552], null);
                        }
                    }
                    dgv[et[8560], i].Value = LengthCompute(result[0], zd, "" + dgv[et[8592], i].Value);
                    if ("" + dgv[et[8624], i].Value != et[8656] && "" + dgv[et[8664], i].Value != "" && ri != et[8680])
                    {
                        // The weight is recomputed only when both cell conditions and the ri check
                        // hold.
                        WeightCompute(dgv, i);
                    }
                }
            }
        }
        /// <summary>
        /// 明细表重算长度和重量(xml文档)
        /// </summary>
        /// <param name="path"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Length_WeightCompute(string path)
        {
            E_Table et2 = null;
            System.Exception ee;
            try
            {
                et2 = null;
                bool zhongjian = false;
                // The file must exist before deserialization is tried. Otherwise et2 stays null
                // and nothing happens.
                if (System.IO.File.Exists(path + et[8692]))
                {
                    try
                    {
                        et2 = XmlDeserializeTable(path + et[8736]);
                    }
                    catch (System.Exception e)
                    {
                        ee = e;
                        // Only InvalidDataException or XmlException falls back to OpenTable_y. A
                        // table loaded that way sets zhongjian, which changes how each row is
                        // handled below. Other errors are shown, and et2 stays null.
                        if (ee is System.IO.InvalidDataException || ee is System.Xml.XmlException)
                        {
                            et2 = OpenTable_y(path + et[8740]);
                            if (et2 != null) zhongjian = true;
                        }
                        else
                        {
                            MessageBox.Show(ee.Message, et[8792], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                // A Biao text of 100 characters or fewer is treated as holding nothing to
                // recalculate.
                if (et2 != null && et2.Biao.Length > 100)
                {
                    // Recalculation runs only when one of these four settings differs. Lb_jtcdqz
                    // and Llzl are not compared, but they are still overwritten when the file is
                    // saved.
                    if (et2.Lb_cddw != t_setup.Lb_cddw
                    || et2.Lb_xlcdqz != t_setup.Lb_xlcdqz
                    || et2.Gujin != t_setup.Gujin
                    || et2.Yanshenlv != t_setup.Yanshenlv
                    )
                    {
                        DataTable dt = JsonToDataTable(et2.Biao);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string tx = "" + dt.Rows[i][et[8824]];
                            if (tx.Length > 20)
                            {
                                string zd = "" + dt.Rows[i][et[8864]];
                                if (zd.Length < 2)
                                    continue;
                                // A normally loaded table stores the diagram text compressed, so
                                // it is decompressed before parsing. A fallback-loaded table keeps
                                // tx as plain text for parsing, and the three columns are
                                // compressed in place, so the saved file holds compressed text.
                                if (!zhongjian)
                                {
                                    tx = GZipDecompressString(tx);
                                }
                                else
                                {
                                    dt.Rows[i][et[8896]] = GZipCompressString(tx);
                                    dt.Rows[i][et[8928]] = GZipCompressString("" + dt.Rows[i][et[8968]]);
                                    dt.Rows[i][et[9000]] = GZipCompressString("" + dt.Rows[i][et[9032]]);
                                }
                                List_diagram ll = List_diagram.ExRead(tx);
                                String[] lg = List_diagram.CalLength(ll, zd.Substring(1));
                                // An empty item 1 leaves the stored value in place. The length is
                                // still recomputed, using a second CalLength call with the same
                                // inputs.
                                if (lg[1] != "")
                                    dt.Rows[i][et[9056]] = lg[1];
                                dt.Rows[i][et[9096]] = LengthCompute(List_diagram.CalLength(ll, zd.Substring(1))[0], zd, lg[1]);
                                if ("" + dt.Rows[i][et[9128]] != "")
                                {
                                    try
                                    {
                                        // A failed weight calculation shows the file path without
                                        // the startup-path prefix, plus the row number. It then
                                        // goes on with the next row instead of stopping.
                                        int shul = TextToInt("" + dt.Rows[i][et[9176]]);
                                        dt.Rows[i][et[9208]] = WeightCompute(zd, "" + dt.Rows[i][et[9224]], shul);
                                    }
                                    catch (System.Exception e)
                                    {
                                        ee = e;
                                        string ssdfdsa = path.Replace(Application.StartupPath + et[9256], "");
                                        MessageBox.Show(ssdfdsa + et[9296] + (i + 1) + et[9304] + ee.Message + et[9368], et[9416], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    }
                                }
                            }
                        }
                        // The settings are written back after the table, so the next call sees
                        // matching settings and skips this file.
                        et2.Biao = DataTableToJson_mxb(dt);
                        et2.Lb_cddw = t_setup.Lb_cddw;
                        et2.Lb_jtcdqz = t_setup.Lb_jtcdqz;
                        et2.Lb_xlcdqz = t_setup.Lb_xlcdqz;
                        et2.Gujin = t_setup.Gujin;
                        et2.Yanshenlv = t_setup.Yanshenlv;
                        et2.Llzl = t_setup.Llzl;
                        // The table is serialized to one path and then moved onto the target name,
                        // deleting any existing file there first. If serialization fails, the old
                        // file is left in place.
                        if (XmlSerializeTable(path + et[9432], et2))
                        {
                            if (System.IO.File.Exists(path + et[9480]))
                            {
                                System.IO.File.Delete(path + et[9520]);
                            }
                            System.IO.File.Move(path + et[9568], path + et[9624]);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any other failure shows its message, and the file is not rewritten.
                ee = e;
                MessageBox.Show(ee.Message, et[9672], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
