/*
 * Turns flagged beam rows of a DataGridView into rebar cutting rows appended to a DataTable, and
 * also defines a resource-backed window. ToDetaiTable walks the grid. For each selected row,
 * SetValue first loads the cells into shared fields, and every calculation method then reads those
 * fields rather than taking parameters. Top bars, horizontal bars, bottom bars, stirrups and tie
 * hooks are added in that order. Each output row carries a shape string, a grade-and-diameter
 * label, a code from Methods, a count and a note. Anchorages depend on the support widths at both
 * ends of the length string, and the beam's first output row is tagged with its number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.Resources;
using System.Security.Cryptography;

using System.Drawing;
using System.Data;
using System.Data.OleDb;

using Publics;

namespace Wall
{
    /// <summary>
    /// The calculation methods only give meaningful results after SetValue has filled the fields
    /// for the current grid row.
    /// </summary>
    public class LianLiang
    {
        public GlobalSetup g_setup;
        /// <summary>
        /// SetValue reads it for cover defaults, and the anchorage and tie methods read it for
        /// mgcs, mrbhc, zjldbhc, lgbhc and djxs, so it has to be assigned before ToDetaiTable runs.
        /// </summary>
        public TieBeamSetup tb_setup;
        Methods met = new Methods();

        DataGridView dgv;

        DataTable dt;

        /// <summary>
        /// Grid row being processed, also reported 1-based in the error message.
        /// </summary>
        private int row; //工作行
        /// <summary>
        /// Table row count before this beam's rows are added, which is the index of its first
        /// output row.
        /// </summary>
        private int dtRow;
        /// <summary>
        /// Odd-position entries of the length string, for example [3000, 3000] from
        /// "400+3000+400+3000+400".
        /// </summary>
        private List<int> jk; //跨间数组
        private int kuan; //梁宽
        private int gao;   //梁高
        private string bz; //备注
        private int mgcd;  //锚固长度
        private int gjsl;  //数量
        private int zc;    //总长
        private int zz1;   //左支座
        private int zz2;   //右支座
        private int sxbhc; //上下保护层
        private int lcbhc; //两侧保护层
        //梁信息

        private string gjfl; //构筋分类
        private string bianhao; //编号
        private string wz;      //位置
        private string lx;      //类型
        private string guj;     //钢筋
        private string mj;     //面筋
        private string dj;     //底筋
        private string spj;     //水平筋
        private string lg;    //拉筋
        private string ljll;  //连接类型
        private bool spjyql;     //水平筋是否有切缺

        /// <summary>
        /// Cells are read by fixed column indices, so a grid layout change must be matched here. A
        /// non-numeric count or length makes Int32.Parse throw, and ToDetaiTable catches and
        /// reports that.
        /// </summary>
        private void SetValue()
        {
            gjfl = dgv[0, row].Value.ToString();
            bianhao = dgv[12, row].Value.ToString();
            wz = dgv[30, row].Value.ToString();
            lx = dgv[38, row].Value.ToString();
            gjsl = Int32.Parse(dgv[46, row].Value.ToString());
            LengthRecount(dgv[58, row].Value.ToString());
            string ljm = dgv[70, row].Value.ToString();
            met.liangjiemian(ljm, out kuan, out gao);

            guj = dgv[78, row].Value.ToString();
            mj = dgv[88, row].Value.ToString();
            dj = dgv[96, row].Value.ToString();
            spj = dgv[104, row].Value.ToString();
            lg = dgv[114, row].Value.ToString();

            // A blank or missing cover cell falls back to the default in tb_setup, and the side
            // cover below follows the same rule.
            if (dgv[122, row].Value != null && dgv[122, row].Value.ToString() != "")
            {
                sxbhc = met.IsNumeric((string)dgv[122, row].Value);
            }
            else
                sxbhc = tb_setup.gjsxbhc;
            if (dgv[136, row].Value != null && dgv[136, row].Value.ToString() != "")
            {
                lcbhc = met.IsNumeric((string)dgv[136, row].Value);
            }
            else
                lcbhc = tb_setup.gjlcbhc;
            if (dgv[150, row].Value != null && dgv[150, row].Value.ToString() != "")
                ljll = (string)dgv[150, row].Value;
            else
                ljll = "";
            // The flag is true only when the cell reads exactly "椭圆"; null or any other text
            // clears it.
            if (dgv[162, row].Value == null || dgv[162, row].Value.ToString() != "椭圆")
                spjyql = false;
            else
                spjyql = true;
        }

        /// <summary>
        /// Even positions are supports and odd positions are spans. For "400+3000+400+3000+400" it
        /// sets zc 7200, jk [3000, 3000], zz1 400 and zz2 400. A single entry leaves jk empty, so
        /// per-span counts become zero.
        /// </summary>
        private void LengthRecount(string str)
        {
            zc = 0;
            jk = new List<int>();
            string[] ss = str.Split('+');
            for (int i = 0; i < ss.Length; i++)
            {
                zc += Int32.Parse(ss[i]);
                if ((i % 2) > 0)
                    jk.Add(Int32.Parse(ss[i]));
            }

            zz1 = Int32.Parse(ss[0]);
            zz2 = Int32.Parse(ss[ss.Length - 1]);
        }

        //两端锚入长度
        private void mrzzcd(string pj, int zzcc, out int mrcd, out int wzcd)
        {
            // The method starts from the met.mgcd anchorage and a bend of 15 bar diameters.
            mrcd = met.mgcd(pj, tb_setup.mgcs, 600);
            wzcd = (int)(met.gjzj(pj) * 15);
            // For a 转换梁, or when the support width less mrbhc cannot hold the anchorage, the bar
            // runs to zjldbhc short of the support's far face and keeps its bend. Otherwise the
            // straight anchorage fits and the bend is dropped. For example, with zzcc 400 and
            // mrbhc 40, an anchorage of 500 exceeds 360, so mrcd becomes 400 - zjldbhc.
            if (lx == "转换梁" || (zzcc - tb_setup.mrbhc) < mrcd)
            {
                mrcd = zzcc - tb_setup.zjldbhc;     //锚入长度
            }
            else if ((zzcc - tb_setup.mrbhc) >= mrcd)
            {
                wzcd = 0;
            }
        }
        //水平筋的锚固长度计算
        private void spjmrzzcd(string pj, int zzcc, bool spjyql, out int mrcd, out int wzcd)
        {
            // A spec starting with "A" anchors 15 diameters with no bend. The 椭圆 flag or a '+' in
            // the spec anchors 60 short of the support width and adds a 15-diameter bend. Any
            // other spec uses met.mgcd with 250 and no bend.
            wzcd = 0;
            float zj = met.gjzj(pj);
            if (pj.Substring(0, 1) == "A")
            {
                mrcd = (int)(zj * 15);
            }
            else if (spjyql == true || pj.Contains("+"))
            {
                mrcd = zzcc - 60;
                wzcd = (int)(zj * 15);
            }
            else
            {
                mrcd = met.mgcd(pj, tb_setup.mgcs, 250);
            }
        }
        //箍筋数量计算
        private int gujinshuliang(string guj, int gao, float jj1, float jj2)
        {
            // Each span loses 50 at both ends before division by the dense spacing. For example,
            // span 3000 at 100 gives 2900 / 100 + 1.3 = 30.3 before met.ceiling.
            int ii = 0;
            for (int i = 0; i < jk.Count; i++)
            {
                ii += met.ceiling((jk[i] - 50 * 2) / jj1 + 1.3, 1);
            }
            // A zoned count is tried only when the dense spacing is smaller. Each end zone covers
            // 1.5 times the depth less 50 at jj1, and the remaining middle length is spaced at
            // jj2. The smaller of the uniform and zoned totals is returned.
            if (jj1 < jj2)
            {
                int ii2 = 0;
                int jj = met.ceiling((gao * 1.5 - 50.0) / jj1 + 1.3, 1);
                for (int i = 0; i < jk.Count; i++)
                {
                    ii2 += jj * 2 + met.ceiling((jk[i] - (jj - 1) * 2 * jj1 - 50 * 2f) / jj2 - 0.7, 1);

                }

                ii = Math.Min(ii, ii2);
            }
            return ii;
        }

        //箍筋
        private void LianLiangAnLiangGuJin()
        {
            int shu = 0;
            int gs = 0;
            string gjzs = "";
            float jj = 0f;
            float xj1 = 0f;
            float xj2 = 0f;
            // The stirrup spec supplies the grade prefix, diameter jj, dense and normal spacings
            // xj1 and xj2, and the leg count gs.
            met.gujinshuju(guj, ref shu, ref gjzs, ref jj, ref xj1, ref xj2, ref gs);

            DataRow dr = dt.NewRow();
            dr[1] = (kuan - lcbhc * 2).ToString() + "*" + (gao - sxbhc * 2).ToString();
            dr[2] = gjzs + jj.ToString();
            dr[3] = 74202;

            int zhidi = 0;
            mgcd = met.mgcd(mj, tb_setup.mgcs, 600);

            bz = "";
            // Only a 框架梁 in category 梁 adds stirrups inside the supports. Each support adds one
            // per 150 of the smaller of the top-bar anchorage and the support width, using integer
            // division, so anchorage 700 with 400 supports gives 2 + 2.
            if (gjfl == "梁" && lx == "框架梁")
            {
                zhidi = Math.Min(mgcd, zz1) / 150 + Math.Min(mgcd, zz2) / 150;
                bz = " (含支电机)";
            }
            shu = gujinshuliang(guj, gao, xj1, xj2) + zhidi;
            // When more than one identical member exists, the count becomes "count+members" text;
            // otherwise it is the number. Every row this class writes follows this pattern.
            if (gjsl > 1)
                dr[4] = shu.ToString() + "+" + gjsl.ToString();
            else
                dr[4] = shu;

            if (xj1 >= xj2)
                dr[5] = gjzs + jj.ToString() + "/" + xj1.ToString() + "  N" + gs + bz;
            else
                dr[5] = gjzs + jj.ToString() + "/" + xj1.ToString() + "(加密)/" + xj2.ToString() + "(非加密)  N" + gs + bz;

            dt.Rows.Add(dr);

            // More than three legs adds an inner stirrup row "Q". Its width comes from spacing gs2
            // top bars across the clear width; jk2 / (gs2 - 1) is integer division, taken once for
            // even gs2 and twice for odd. Bar diameter, two stirrup diameters and 10 are then
            // added and rounded by met.ceiling with 10. The count is shu times (gs / 2 - 1), which
            // gives one per outer stirrup for 4 legs and two for 6.
            if (gs > 3)
            {
                float jg = met.gjzj(mj);
                int gs2 = met.Lmj1pgs(mj);
                int jk2 = met.ceiling(kuan - lcbhc * 2 - jj * 2 - jg, 1);
                int kuan2 = met.ceiling(jk2 / (gs2 - 1) * (gs2 % 2 + 1) + jg + jj * 2 + 10, 10);
                dr = dt.NewRow();
                dr[1] = kuan2.ToString() + "*" + (gao - sxbhc * 2).ToString();
                dr[2] = gjzs + jj.ToString();
                dr[3] = 74202;

                zhidi = shu * ((gs / 2 - 1));
                if (gjsl > 1)
                    dr[4] = zhidi.ToString() + "+" + gjsl.ToString();
                else
                    dr[4] = zhidi;
                dr[5] = "Q";
                dt.Rows.Add(dr);
            }

            // An odd leg count adds one single-leg piece "Y" per stirrup, as long as the depth
            // within cover.
            if (gs % 2 > 0)
            {
                dr = dt.NewRow();
                dr[1] = (gao - sxbhc * 2).ToString();
                dr[2] = gjzs + jj.ToString();
                dr[3] = 74221;
                if (gjsl > 1)
                    dr[4] = shu.ToString() + "+" + gjsl.ToString();
                else
                    dr[4] = shu;
                dr[5] = "Y";

                dt.Rows.Add(dr);
            }
        }
        //拉钩
        private void LianLiangAnLiangLaGou()
        {
            int shu = 0;
            int gs = 0;
            string gjzs = "";
            float jj = 0f;
            // The last out value is used as the tie spacing, which is shown after "@" in the note.
            met.gs_jb_zj_jj(lg, out shu, out gjzs, out jj, out gs);

            //数量

            //jk.Count 跨间
            DataRow dr = dt.NewRow();
            // Tie length is the width less tie cover on both sides, stored as a number rather than
            // a shape string.
            dr[1] = (kuan - tb_setup.lgbhc * 2);
            dr[2] = gjzs + jj.ToString();
            dr[3] = 74220;

            shu = 0;
            int shu2 = met.gjgs(spj);
            for (int i = 0; i < jk.Count; i++)
            {
                // jk[i] / gs is integer division, so span 3000 at 200 gives 15 + 0.3 before
                // met.ceiling.
                shu += met.ceiling(jk[i] / gs + 0.3, 1);
            }
            // When met.gjgs gives 0 and the spec has '+', the horizontal bar count is the depth
            // less 100 at met.bjjj's spacing, doubled for two faces. Every other case, including a
            // nonzero met.gjgs result, uses 2.
            if (shu2 == 0 && spj.Contains("+"))
            {
                shu2 = met.ceiling((float)(gao - 100) / (float)met.bjjj(spj) - 0.7, 1) * 2;
            }
            else
                shu2 = 2;

            // Each line of ties is multiplied by half the horizontal bar count, so 16 lines with 2
            // bars give 16.
            if (gjsl > 1)
                dr[4] = (shu * shu2 / 2).ToString() + "+" + gjsl;
            else
                dr[4] = shu * shu2 / 2;

            dr[5] = "@" + gs;
            dt.Rows.Add(dr);
        }
        //连接方式 为主筋按原钢筋串筋其他类型结算
        private void LianLiangZhuJin(string bw, string pj)//一跨连通筋情况
        {
            // A spec starting with digits is converted by met.dpbzzh before it is split into '/'
            // layers.
            if (Regex.IsMatch(pj, @"^(\d+)#*(.*)$") == true)
            {
                pj = met.dpbzzh(bw, pj);
            }
            //情况1
            int ps = 0; //排数
            string[] pjs = pj.Split('/');
            for (int i = 0; i < pjs.Length; i++)
            {
                // For top bars the first group is layer 1, and for bottom bars the last group is,
                // so bottom "4/2" gives layers 2 and 1.
                if (bw == "上通筋")
                    ps = i + 1;
                else
                    ps = pjs.Length - i;
                string pj1 = met.pj1(pjs[i]);
                ZhuJinJiSuan(bw, pj1, ps);//各自算各自
                string pj2 = met.pj2(pjs[i]);
                // The second part is calculated only when its text exceeds 3 characters.
                if (pj2.Length > 3)
                    ZhuJinJiSuan(bw, pj2, ps);//各自算各自
            }
        }

        private void ZhuJinJiSuan(string bw, string pj, int ps)
        {
            int gs = 0;    //根数
            string gjzs = "";  //钢筋种数
            float djj = 0f;    //单根长度
            met.gs_jb_zj(pj, ref gs, ref gjzs, ref djj);
            int mrc = 0;    //锚入长度
            int wz = 0;     //弯折长度
            int mrc2 = 0;    //锚入长度
            int wz2 = 0;     //弯折长度
            //锚入长度与弯折长度
            mrzzcd(pj, zz1, out mrc, out wz);
            mrzzcd(pj, zz2, out mrc2, out wz2);
            // The cut length is the clear span plus the anchorage at each end. When both ends
            // bend, each layer below the first is 100 shorter, so layer 3 loses 200.
            int sc = zc - zz1 - zz2 + mrc + mrc2;
            if (wz > 0 && wz2 > 0 && ps > 1)
                sc -= 100 * (ps - 1);
            
            DataRow dr = dt.NewRow();
            // Bends appear in the shape text only when nonzero, for example "300*6800*300" or
            // "6800".
            dr[1] = (wz > 0 ? wz + "*" : "") + sc + (wz2 > 0 ? "*" + wz2 : "");
            dr[2] = gjzs + djj;
            dr[3] = met.Lzjdybh(bw, gjzs, wz, wz2);
            if (gjsl > 1)
                dr[4] = gs.ToString()+ "+" + gjsl.ToString();
            else
                dr[4] = gs;
            dr[5] = bw + ps + "#";
            dt.Rows.Add(dr);
        }

        //水平筋按原钢筋的
        private void LianLiangAnLiangShuiPingJin(string pj)
        {
            int gs = 0;    //根数
            int shuliang = 0;
            string gjzs = "";  //钢筋种数
            float djj = 0f;    //单根长度
            // Here the last out value is the spacing used when the count must come from depth.
            met.gs_jb_zj_jj(pj, out gs, out gjzs, out djj, out shuliang);
            int mrc = 0;    //锚入长度
            int wz = 0;     //弯折长度
            int mrc2 = 0;    //锚入长度
            int wz2 = 0;     //弯折长度

            spjmrzzcd(pj, zz1, spjyql, out mrc, out wz);
            spjmrzzcd(pj, zz2, spjyql, out mrc2, out wz2);

            int sc = zc - zz1 - zz2 + mrc + mrc2;
            DataRow dr = dt.NewRow();
            dr[1] = (wz > 0 ? wz + "*" : "") + sc + (wz2 > 0 ? "*" + wz2 : "");
            dr[2] = gjzs + djj;
            dr[3] = met.Lzjdybh("水平筋", gjzs, wz, wz2);
            // With no explicit count and a '+' in spj, bars are spaced over the depth less 100 and
            // doubled. For example, depth 800 at 200 gives 2.8 before met.ceiling, then that
            // result is doubled.
            if (gs == 0 && spj.Contains("+"))
            {
                gs = met.ceiling((float)(gao - 100) / (float)shuliang - 0.7, 1) * 2;
            }
            if (gjsl > 1)
                dr[4] = gs.ToString() + "+" + gjsl;
            else
                dr[4] = gs;
            dr[5] = "腰筋";
            dt.Rows.Add(dr);
        }
        //按连通筋下料计算
        private void AnLiangZhuJin(string bw, string pj)//一跨连通筋情况
        {
            // Unlike LianLiangZhuJin, every spec passes through met.dpbzzh here.
            pj = met.dpbzzh(bw, pj);
            //情况1
            int ps = 0; //排数
            string[] pjs = pj.Split('/');
            // A connection type shorter than 4 characters uses plain anchored bars; a longer one
            // uses the connection lengths in AnLiangZhuJinJiSuan.
            if (ljll.Length < 4)
            {
                for (int i = 0; i < pjs.Length; i++)
                {
                    if (bw == "上通筋")
                        ps = i + 1;
                    else
                        ps = pjs.Length - i;
                    string pj1 = met.pj1(pjs[i]);
                    ZhuJinJiSuan(bw, pj1, ps);//各自算各自                   
                    string pj2 = met.pj2(pjs[i]);
                    if (pj2.Length > 3)
                        ZhuJinJiSuan(bw, pj2, ps);//各自算各自
                }
            }
            else
            {
                for (int i = 0; i < pjs.Length; i++)
                {
                    if (bw == "上通筋")
                        ps = i + 1;
                    else
                        ps = pjs.Length - i;
                    string pj1 = met.pj1(pjs[i]);
                    AnLiangZhuJinJiSuan(bw, pj1, ps);//各自算各自
                    string pj2 = met.pj2(pjs[i]);
                    if (pj2.Length > 3)
                        AnLiangZhuJinJiSuan(bw, pj2, ps);//各自算各自
                }
            }
        }

        private void AnLiangZhuJinJiSuan(string bw, string pj, int ps)
        {
            int gs = 0;    //根数
            string gjzs = "";  //钢筋种数
            float djj = 0f;    //单根长度
            met.gs_jb_zj(pj, ref gs, ref gjzs, ref djj);
            int mrc = 0;    //锚入长度
            int wz = 0;     //弯折长度
            int mrc2 = 0;    //锚入长度
            int wz2 = 0;     //弯折长度
            //锚入长度与弯折长度
            mrzzcd(pj, zz1, out mrc, out wz);
            mrzzcd(pj, zz2, out mrc2, out wz2);
            string[] qj2 = new string[2];
            // The first and last '+' parts stand for the two ends. A part longer than 2 characters
            // gets a met.mgcd length, and any other part gets 0.
            string[] ss = ljll.Split('+');
            qj2[0] = ss[0];
            qj2[1] = ss[ss.Length - 1];
            int qjcd = 0;
            int qjcd2 = 0;
            if (qj2[0].Length > 2)
                qjcd = met.mgcd(qj2[0], tb_setup.mgcs, 600);
            if (qj2[1].Length > 2)
                qjcd2 = met.mgcd(qj2[1], tb_setup.mgcs, 600);
            // The overlap is met.mgcd with 300, scaled by djxs and rounded by met.ceiling with 5.
            int guaju = met.ceiling((met.mgcd(pj, tb_setup.mgcs, 300) * tb_setup.djxs), 5);
            int sc = 0;
            // With both ends connected, the length is the total less both connection lengths plus
            // two overlaps, with no bends. With only the right end connected, the bar anchors into
            // the left support with its bend and the right bend is dropped. In any other case,
            // including neither end connected, it anchors into the right support, deducts the left
            // length (possibly 0) and drops the left bend.
            if (qjcd > 0 && qjcd2 > 0)
            {
                sc = zc - qjcd - qjcd2 + guaju * 2;
                wz = 0; wz2 = 0;
            }
            else if (qjcd == 0 && qjcd2 > 0)
            {
                sc = zc - zz1 + mrc - qjcd2 + guaju;
                wz2 = 0;
            }
            else
            {
                sc = zc - zz2 + mrc2 - qjcd + guaju;
                wz = 0;
            }

            DataRow dr = dt.NewRow();
            dr[1] = (wz > 0 ? wz + "*" : "") + sc + (wz2 > 0 ? "*" + wz2 : "");
            dr[2] = gjzs + djj;
            dr[3] = met.Lzjdybh(bw, gjzs, wz, wz2);
            if (gjsl > 1)
                dr[4] = gs.ToString() + "+" + gjsl.ToString();
            else
                dr[4] = gs;
            dr[5] = bw + ps + "#";
            dt.Rows.Add(dr);
        }

        //只计设置了钢筋算法的行，只能是编辑过后的梁
        public DataTable ToDetaiTable(DataGridView dgv, DataTable dt)
        {
            this.dgv = dgv;
            this.dt = dt;
            // The last column holds the 是 flag that selects rows, and the loop stops before the
            // grid's final row.
            int clz = dgv.ColumnCount - 1;
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                // A null last column does not read "是", so the row is skipped.
                if (dgv[46, i].Value != null && dgv[clz, i].Value != null && dgv[clz, i].Value.ToString() == "是")
                {
                    try
                    {
                        row = i;
                        dtRow = dt.Rows.Count;
                        // An empty category is written back into the grid as 梁, so the stirrup
                        // rule treats the row as a plain beam.
                        if (dgv[0, i].Value == null || dgv[0, i].Value.ToString() == "")
                        {
                            dgv[0, i].Value = "梁";
                        }
                        SetValue();
                        // 转换梁 bars take the connection-aware path, and other beams take the plain
                        // layered path.
                        if (lx == "转换梁")
                        {
                            if (mj != "")
                                AnLiangZhuJin("上通筋", mj);
                            if (spj != "") LianLiangAnLiangShuiPingJin(spj);  //水平筋
                            if (dj != "")
                                AnLiangZhuJin("下通筋", dj);
                        }
                        else
                        {
                            if (mj != "")
                                LianLiangZhuJin("上通筋", mj);
                            if (spj != "")
                                LianLiangAnLiangShuiPingJin(spj);  //水平筋
                            if (dj != "")
                                LianLiangZhuJin("下通筋", dj);
                        }

                        if (guj != "")
                            LianLiangAnLiangGuJin();
                        if (lg != "")
                            LianLiangAnLiangLaGou();

                        // Row dtRow is the first one added for this beam, and it receives the beam
                        // number.
                        if (dt.Rows.Count > 0)
                            dt.Rows[dtRow][0] = dgv[12, row].Value.ToString();

                    }
                    catch (Exception ee)
                    {
                        // A failing row shows its number and the error, then the loop continues,
                        // and rows already added for it stay in the table.
                        MessageBox.Show("第" + (row + 1) + "行数据有问题\n" + ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            return dt;
        }
    }

    /// <summary>
    /// A fixed-size window, centred on screen, that shows a background image and icon loaded from
    /// resources and has no controls.
    /// </summary>
    public class WallPattern : Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        public WallPattern()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WallPattern));
            this.SuspendLayout();
            // 
            // WallPattern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(693, 512);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WallPattern";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例公司专有";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
