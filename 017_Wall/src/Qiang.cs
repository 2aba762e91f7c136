/*
 * Converts the checked rows of a wall rebar grid into cut-list rows appended to a DataTable.
 * ToDetaiTable walks the grid. For each selected row, SetValue first loads the cells into fields,
 * then builder methods append rows for horizontal bars, vertical bars, extra bars, the dhjjj bars
 * and tie bars. Those rows carry length text in column 1, size in column 2, order code in column
 * 3, count in column 4 and remark in column 5. The builders share scratch fields such as pj, gg,
 * jj, gs, gs1, gs2, d1, d3, d5, bz and dybh, so each sets what it reads before writing a row, and
 * SetValue must run first for every grid row. When w_setup.hbsjsj is on, rows marked in column 7
 * are moved out, sorted, merged where code, size and length text match, and appended back after a
 * heading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Publics;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data;
using System.Runtime.CompilerServices;

namespace Wall
{
    public class Qiang
    {
        /// <summary>
        /// Must be assigned by the caller before ToDetaiTable; shujingenshu reads gssrsz from it.
        /// </summary>
        public GlobalSetup g_setup;     //全局设置
        /// <summary>
        /// Must be assigned by the caller before ToDetaiTable; it is read for bjqd, jtxs, mgcs,
        /// djxs, qdbhc, mrbhc, spjdbwz and hbsjsj.
        /// </summary>
        public WallSetup w_setup;       //算料设置

        /// <summary>
        /// Created in the constructor; all text parsing, bar lookups and met.ceiling rounding in
        /// this class go through it.
        /// </summary>
        Methods met;
        /// <summary>
        /// The grid and output table are stored by ToDetaiTable and read by the builders, so one
        /// instance handles one conversion at a time.
        /// </summary>
        DataGridView dgv;
        DataTable dt;
        /// <summary>
        /// Also shown as row + 1 in the error messages.
        /// </summary>
        int row;              //dgv当前行号
        /// <summary>
        /// Output row count taken before the current grid row is built, so the label written
        /// afterwards lands on that grid row's first output row.
        /// </summary>
        int dtRow;            //dt当前行号
        /// <summary>
        /// Parts at odd positions of the '+'-separated wall length text, rebuilt by
        /// WallLengthRecount; count helpers loop over it one segment at a time.
        /// </summary>
        List<int> jk;

        //------------------
        string pj;          //钢筋型号
        string gg;          //规格   
        /// <summary>
        /// Float field written by shuipingjinshuju_huaxian and dinghuojiaojiajin; shuipingjinshuju
        /// and shuipingjinshuju_neiwaibutong use a local int of the same name instead.
        /// </summary>
        float zj;          //主筋直径
        float jj;          //间距
        /// <summary>
        /// Declared long so it can hold the ten-digit results of qspjxh(string, int); it is written
        /// to column 3.
        /// </summary>
        long dybh;  //钢筋订货编号
        int gs;      //根数
        /// <summary>
        /// gs1 and gs2 are the first-row and second-row counts in the vertical builders, and
        /// lagougenshu also overwrites them with per-segment values.
        /// </summary>
        int gs1;      //拉钩根数
        int gs2;     //拉钩根数
        /// <summary>
        /// d1, d3 and d5 hold the near end, middle and far end of the current length text; most
        /// builders leave an end that is not positive out of the text.
        /// </summary>
        int d1;    
        int d3;    //短料
        int d5;    //短料
        string bz;      //备注
        /// <summary>
        /// The field is set by shuipingjinshuju, shuipingjinshuju_neiwaibutong and
        /// dinghuojiaojiajin; both loucengshujin methods declare a local of the same name.
        /// </summary>
        int mgcd;    //梅花垫长度
        string jtxs;  //垫方式
        int gjsl;    //钢筋数量
        /// <summary>
        /// Branches exist for values 1 to 16; any other value falls through to the default lengths
        /// and the default code.
        /// </summary>
        int spjxs;    //水平筋形式

        //---数据源---
        int cg;  //尺高
        int bh;  //保护层
        /// <summary>
        /// Sum of every part of the wall length text, as set by WallLengthRecount.
        /// </summary>
        int qc;  //墙长
        int qh;  //墙厚
        string gjfl; //拉钩类别
        string bianhao;  //编号
        /// <summary>
        /// z1 and z2 are the first and last parts of the wall length text, and they are subtracted
        /// from qc wherever a clear length is needed.
        /// </summary>
        int z1;  //左端
        int z2;  //右端

        /// <summary>
        /// Optional grid text. Form 15 reads it as 'num' or 'num/factor'. Form 1 with non-empty
        /// text goes to the marked-line builder, which reads ';'-separated 'end/middle/end' parts.
        /// </summary>
        string xs15;
        /// <summary>
        /// Optional '/'-separated length text that loucengshujin_zhitiao writes in place of cg +
        /// mgcd.
        /// </summary>
        string dccd;
        /// <summary>
        /// Inner and outer vertical models; the dispatch treats a model as present only when it is
        /// longer than four characters.
        /// </summary>
        string nsj;
        string wsj;
        /// <summary>
        /// Inner and outer horizontal models, split the same way as the vertical ones.
        /// </summary>
        string nspj;
        string wspj, lg;
        /// <summary>
        /// Optional extra-bar texts; an empty value makes ToDetaiTable skip the matching builder.
        /// </summary>
        string fjj1, fjj2, dhjjj;

        /// <summary>
        /// Converted by LengthCompute against the inner model; it is 0 when the grid cell is empty.
        /// </summary>
        int cjmw1;           //内侧名义
        int cjmw2;            //外侧名义
        /// <summary>
        /// Added to every horizontal count; for 直条 it is the whole count before the jbsl factor.
        /// </summary>
        int gdds;            //钢丝刷根数
        /// <summary>
        /// Working copy of jcncd1 or jcncd2 for the side being built.
        /// </summary>
        int jcncd;
        int jcncd1;
        int jcncd2;
        /// <summary>
        /// jd1 is converted with the inner model and jd2 with the outer model, but the builders
        /// apply jd1 to the first row and jd2 to the second row whichever side is built.
        /// </summary>
        int jd1;
        int jd2;
        /// <summary>
        /// Working copy of dmw1 or dmw2 in shujin_liantong; dmw1 and dmw2 also give the far end d5
        /// in loucengshujin_wanmao.
        /// </summary>
        int dmw;
        int dmw1;
        int dmw2;
        /// <summary>
        /// Copied from w_setup at the start of ToDetaiTable; twice this value is the fallback
        /// deduction when lcbhc or ldbhc is 0.
        /// </summary>
        int mrbhc;  //墙端
        /// <summary>
        /// 0 means no value was given; lengths across the thickness then deduct mrbhc * 2.
        /// </summary>
        int lcbhc;  //拉厐
        /// <summary>
        /// 0 means no value was given; lengths along the wall then deduct 120, 80 or mrbhc * 2
        /// depending on the form.
        /// </summary>
        int ldbhc;  //老端
        /// <summary>
        /// Multiplier on the bar diameter for end lengths; it is parsed from w_setup text at the
        /// start of ToDetaiTable.
        /// </summary>
        int spjdbwz;  //端部位置

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Qiang()
        {
            // Only the helper is built here; g_setup and w_setup stay null until the caller sets
            // them.
            met = new Methods();
        }

        /// <summary>
        /// 获取参数值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetValue()
        {
            //----赋参数初值------
            dccd = "";
            // The optional fields are reset first so that a grid row leaving them empty does not
            // inherit the previous row's text.
            xs15 = "";
            fjj1 = "";
            fjj2 = "";
            dhjjj = "";
            gdds = 0;

            //---算料资料取值-------
            gjfl = dgv[0, row].Value.ToString();//钢筋类型
            bianhao = dgv[12, row].Value.ToString();  //编号
            // spjxs, gjsl, cg, bh and qh must be integer text; otherwise int.Parse throws and the
            // row is reported.
            spjxs = int.Parse(dgv[5738, row].Value.ToString());//水平筋形式
            gjsl = int.Parse(dgv[46, row].Value.ToString());  //钢筋数量 
            cg = int.Parse(dgv[5752, row].Value.ToString());         //尺高                      
            bh = int.Parse(dgv[5760, row].Value.ToString());         //保护层
            if (dgv[5768, row].Value != null)  //底层尺寸
                dccd = dgv[5768, row].Value.ToString();
            // Fills qc, jk, z1 and z2, which every count helper and clear-length formula reads
            // later.
            WallLengthRecount(dgv[5780, row].Value.ToString());//墙长
            qh = int.Parse(dgv[5788, row].Value.ToString());  //墙厚
            if (dgv[5796, row].Value != null)
                xs15 = dgv[5796, row].Value.ToString();

            // A result of 0 from met.IsNumeric makes the builders fall back to their default
            // deductions.
            lcbhc = met.IsNumeric((string)dgv[136, row].Value);
            // Only the text before the first '-' is used.
            ldbhc = met.IsNumeric(met.TextSplit((string)dgv[5922, row].Value, "-", 0));
            // 'A+B' gives inner model A and outer model B; with no second part the outer model is
            // empty unless the type starts with 联通, in which case it copies the inner one.
            nsj = met.TextSplit(dgv[5808, row].Value.ToString(), "+", 0);  //--竖筋型号--
            wsj =met.TextSplit(dgv[5808, row].Value.ToString(), "+", 1);
            // Substring throws for a type shorter than two characters, and the row is then
            // reported as failed.
            if (wsj == "" && gjfl.Substring(0, 2) == "联通")
                wsj = nsj;

            nspj = met.TextSplit(dgv[104, row].Value.ToString(), "+", 0);  //--水平筋型号--
            wspj = met.TextSplit(dgv[104, row].Value.ToString(), "+", 1);
            if (wspj == "" && gjfl.Substring(0, 2) == "联通")
                wspj = nspj;
            // This cell is required; lagoushuju later splits it on '@' and '*'.
            lg = dgv[114, row].Value.ToString();     //拉钩
            if (dgv[5816, row].Value != null)
                fjj1 = dgv[5816, row].Value.ToString();
            if (dgv[5828, row].Value != null)
                fjj2 = dgv[5828, row].Value.ToString();
            if (dgv[5840, row].Value != null)
                dhjjj = dgv[5840, row].Value.ToString();
            if (dgv[5854, row].Value != null)
                gdds = met.IsNumeric(dgv[5854, row].Value.ToString());


            // 'x+y' gives inner x and outer y; a single value serves both sides, each converted
            // against its own side's model.
            if (dgv[5866, row].Value != null)
            {
                cjmw1 = LengthCompute(met.TextSplit(dgv[5866, row].Value.ToString(), "+", 0), nsj);
                string str1 = met.TextSplit(dgv[5866, row].Value.ToString(), "+", 1);
                if (str1 == "")
                    str1 = met.TextSplit(dgv[5866, row].Value.ToString(), "+", 0);
                cjmw2 = LengthCompute(str1, wsj);
            }
            else
            {
                cjmw1 = 0;
                cjmw2 = 0;
            }
            // The same grid text is converted twice, once per side model, so the two results
            // differ when the text is a multiple of a model-dependent size.
            jcncd1 = LengthCompute(dgv[5878, row].Value.ToString(), nsj);
            jcncd2 = LengthCompute(dgv[5878, row].Value.ToString(), wsj);
            jd1 = LengthCompute(dgv[5892, row].Value.ToString(), nsj);
            jd2 = LengthCompute(dgv[5902, row].Value.ToString(), wsj);
            // Same pattern as the cjmw pair: a single value is used for both sides.
            if (dgv[5912, row].Value != null)
            {
                dmw1 = LengthCompute(met.TextSplit(dgv[5912, row].Value.ToString(), "+", 0), nsj);
                string str1 = met.TextSplit(dgv[5912, row].Value.ToString(), "+", 1);
                if (str1 == "")
                    str1 = met.TextSplit(dgv[5912, row].Value.ToString(), "+", 0);
                dmw2 = LengthCompute(str1, wsj);
            }
            else
            {
                dmw1 = 0;
                dmw2 = 0;
            }
        }

        /// <summary>
        /// 墙长及分段长度
        /// </summary>
        /// <param name="str"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WallLengthRecount(string str)
        {
            // jk is replaced rather than appended to, so each grid row starts with its own segment
            // list.
            qc = 0;
            jk = new List<int>();

            // Example: '300+2000+400' gives qc 2700, jk [2000], z1 300 and z2 400;
            // '300+2000+200+1500+400' gives qc 4400 and jk [2000, 1500].
            string[] nums = str.Split('+');
            for (int a = 0; a < nums.Length; a++)
            {
                qc = qc + int.Parse(nums[a]);
                // Even positions count toward qc but never toward the segment list that drives bar
                // counts.
                if (a % 2 > 0)
                    jk.Add(int.Parse(nums[a]));
            }
            // With a single part, z1 and z2 are the same value; any non-integer part makes
            // int.Parse throw.
            z1 = int.Parse(str.Split('+')[0]);
            z2 = int.Parse(str.Split('+')[str.Split('+').Length-1]);
        }


        /// <summary>
        /// 长度计算
        /// </summary>
        /// <param name="str"></param>
        /// <param name="pj"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int LengthCompute(string str, string pj)
        {
            // Numeric text is used as it is. A zero result with non-empty text and a model of two
            // or more characters is treated as a multiple instead.
            int num = met.IsNumeric(str);
            if (num == 0 && str != "" &&  pj.Length > 1)
            {
                float a =  met.TextToNum(str);
                // Text containing 'M' scales by met.gjzj(pj), and any other text scales by
                // met.mgcd(pj, w_setup.mgcs, 200); the int cast truncates the product toward zero.
                if (str.Contains("M"))
                    num = (int)(a * met.gjzj(pj));
                else
                    num = (int)(a * met.mgcd(pj, w_setup.mgcs, 200));
            }
            return num;
        }


        #region 竖筋

        /// <summary>
        /// 竖筋根数
        /// </summary>
        /// <param name="jj"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int shujingenshu(float jj)
        {
            // Sums one count per jk segment; a segment adds nothing unless its length plus 80
            // exceeds the spacing jj.
            int i = 0;
            for (int a = 0; a < jk.Count; a++)
            {
                if (jk[a] + 80 > jj)
                {
                    // w_setup.bjqd picks the formula. '↑' uses (L+80)/jj-1, '↓' uses
                    // (L+80-jj)/jj+1, and any other text is parsed as an integer offset taken
                    // twice from L; int.Parse throws if it is not one. gssrsz is added before
                    // Math.Round, which by default rounds .5 to the even neighbour. Example with L
                    // 2000, jj 200 and gssrsz 0.5: '↑' gives 9.9, so 10; '↓' gives 10.9, so 11;
                    // '50' gives 11.
                    if (w_setup.bjqd == "↑")
                        i = i + (int)Math.Round(((jk[a] + 80) / jj - 1) + g_setup.gssrsz);
                    else if (w_setup.bjqd == "↓")
                        i = i + (int)Math.Round(((jk[a] + 80- jj) / jj + 1) + g_setup.gssrsz);
                    else
                        i = i + (int)Math.Round(((jk[a] - int.Parse(w_setup.bjqd)*2) / jj + 1) +g_setup.gssrsz);
                }
            }
            return i;
        }

        /// <summary>
        /// 拉钩根数
        /// </summary>
        /// <param name="jj1"></param>
        /// <param name="jj2"></param>
        /// <param name="xs"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int lagougenshu(float jj1, float jj2, string xs)
        {
            // Counts only segments longer than half of jj1, and leaves the last counted segment's
            // values in the shared gs1 and gs2 fields.
            int i = 0;
            for (int a = 0; a < jk.Count; a++)
            {
                if (jk[a] > jj1/2)
                {
                    gs1 = (int)Math.Round((jk[a] + 80) / jj1 + 0.3);
                    gs2 = (int)Math.Round(cg / jj2 + 0.3);
                    // An empty xs adds the staggered grid (gs1-1)*(gs2-1). Example: L 2000, jj1
                    // 600, cg 2900, jj2 600 gives gs1 round(3.77) = 4 and gs2 round(5.13) = 5, so
                    // the total is 20 + 12 = 32; with 'M' it is 20.
                    if(xs=="")
                        i = i + gs1*gs2  + (gs1 - 1)* (gs2 - 1);
                    else
                        i = i + gs1 * gs2;
                }
            }
            return i;
        }

        /// <summary>
        /// 钢筋订货编号
        /// </summary>
        /// <param name="str"></param>
        /// <param name="d1"></param>
        /// <param name="d5"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int qsjxh(string jb, int d1, int d5)
        {
            // Picks a fixed code from whether each end is present, where a value below 1 counts as
            // absent; grade 'R' has its own set of four codes.
            int i = 30202;//默认B222q2正级
            if (jb == "R")
            {
                if (d1 < 1 && d5 < 1)
                    i = 12222;
                if (d1 > 0 && d5 < 1)
                    i = 22422;
                if (d1 < 1 && d5 > 0)
                    i = 22224;
                if (d1 > 0 && d5 > 0)
                    i = 32424;
            }
            else
            {
                // No branch here covers both ends present, so that case keeps the initial 30202.
                if (d1 < 1 && d5 < 1)
                    i = 10000;
                if (d1 > 0 && d5 < 1)
                    i = 20200;
                if (d1 < 1 && d5 > 0)
                    i = 20002;
            }
            return i;
        }

        /// <summary>
        /// 水平钢筋订货编号
        /// </summary>
        /// <param name="str"></param>
        /// <param name="d1"></param>
        /// <param name="d5"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int qspjxh(string jb, int d1, int d5)
        {
            // The signs of the ends matter here, so callers pass the signed values before taking
            // Math.Abs.
            int i = 30202;//默认B222q2正级
            if (jb == "R")
            {
                // The same-sign tests come before the 'both nonzero' test, so that later case only
                // catches ends of opposite sign.
                if (d1 > 0 && d5 > 0 || d1 < 0 && d5 < 0)
                    i = 32424;
                else if (d1 == 0 && d5 == 0)
                    i = 12222;
                else if (d1 != 0 && d5 != 0)
                    i = 32324;
                else if (d5 == 0)
                    i = 22422;
                else if (d1 == 0)
                    i = 22224;
            }
            else
            {
                if (d1 > 0 && d5 > 0)
                    i = 30101;
                else if (d1 < 0 && d5 < 0)
                    i = 30202;
                else if (d1 == 0 && d5 == 0)
                    i = 10000;
                else if (d1 != 0 && d5 != 0)
                    i = 30102;
                else if (d5 == 0)
                    i = 20200;
                else if (d1 == 0)
                    i = 20002;
            }
            return i;
        }

        /// <summary>
        /// 水平钢筋订货编号
        /// </summary>
        /// <param name="str"></param>
        /// <param name="d1"></param>
        /// <param name="d5"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long qspjxh(string jb, int spjxs)
        {
            // Forms 5, 7, 8, 13 and 14 return ten-digit codes, which is why the return type is
            // long; shuipingjinshuju cuts them into two five-digit codes. Any form outside 1 to 15
            // keeps 30202.
            long i = 30202;//默认B222q2正级
            if (jb == "R")
            {
                if (spjxs == 1 || spjxs == 2)
                    i = 32424;
                else if (spjxs == 3)
                    i = 32324;
                else if (spjxs == 4)
                    i = 75202;
                else if (spjxs == 5)
                    i = 3232432424;
                else if (spjxs == 6)
                    i = 32324;
                else if (spjxs == 7)
                    i = 3242432324;
                else if (spjxs == 8)
                    i = 3242432424;
                else if (spjxs == 9)
                    i = 12222;
                else if (spjxs == 10)
                    i = 73206;
                else if (spjxs == 11)
                    i = 75201;
                else if (spjxs == 12)
                    i = 22422;
                else if (spjxs == 13)
                    i = 3232632426;
                else if (spjxs == 14)
                    i = 2242232424;
                else if (spjxs == 15)
                    i = 73202;
            }
            else
            {
                if (spjxs == 1 || spjxs == 2)
                    i = 30202;
                else if (spjxs == 3)
                    i = 30102;
                else if (spjxs == 4)
                    i = 75004;
                else if (spjxs == 5)
                    i = 3010230202;
                else if (spjxs == 6)
                    i = 30102;
                else if (spjxs == 7)
                    i = 3020230102;
                else if (spjxs == 8)
                    i = 3020230202;
                else if (spjxs == 9)
                    i = 10000;
                else if (spjxs == 10)
                    i = 73007;
                else if (spjxs == 11)
                    i = 75003;
                else if (spjxs == 12)
                    i = 20200;
                else if (spjxs == 13)
                    i = 1010410204;
                else if (spjxs == 14)
                    i = 2010030202;
                else if (spjxs == 15)
                    i = 73008;
            }
            return i;
        }

        /// <summary>
        /// 双侧竖筋
        /// </summary>
        /// <param name="bw"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void shujin_chajin(string bw)
        {
            // Any side other than '外侧', including '内外', uses the inner model and inner lengths.
            if (bw == "外侧")
            {
                pj = wsj;
                d1 = cjmw2;
                jcncd = jcncd2;
            }
            else { pj = nsj; d1 = cjmw1; jcncd = jcncd1; }

            gg = met.gjgg(pj);
            jj = met.bjjj(pj);
            // '内外' gives both rows the full count, so both faces come from one call; a single side
            // splits its count over the two rows. Example: 11 gives round(5.4) = 5 and round(5.6)
            // = 6, while 10 gives 5 and 5.
            if (bw == "内外")
            {
                gs1 = shujingenshu(jj);
                gs2 = gs1;
            }
            else
            {
                gs1 = (int)Math.Round((double)shujingenshu(jj) / 2 - 0.1);
                gs2 = (int)Math.Round((double)shujingenshu(jj) / 2 + 0.1);
            }               
            // Only d1 affects the code; the far end is passed as 0.
            dybh = qsjxh(met.gjjb(pj), d1, 0);
            jtxs = met.jtxs(met.gjzj(pj), w_setup.jtxs);

            DataRow dr = dt.NewRow();
            // Example: d1 300, jcncd 1200, jd1 500 and jtxs 双侧 give '300+1700M'; with d1 0 the
            // text is '1700M'.
            dr[1] = (d1>0? d1+"+":"") + (jcncd + jd1) + (jtxs == "双侧" ? "M" : "");
            dr[2] = gg;
            dr[3] = dybh;
            if (gjsl > 1)
                dr[4] = gs1 + "*" + gjsl;
            else
                dr[4] = gs1;
            // Only the first row of the pair carries the remark.
            dr[5] = "内高 " + jcncd + " " + "间距 " + jj;

            // Column 7 set to 1 marks the row for the merge step in ToDetaiTable.
            dr[7] = 1;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr[1] = (d1 > 0 ? d1 + "+" : "") + (jcncd + jd2) + (jtxs == "双侧" ? "M" : ""); 
            dr[2] = gg;
            dr[3] = dybh;
            if (gjsl > 1)
                dr[4] = gs2 + "*" + gjsl;
            else
                dr[4] = gs2;
            dr[5] = "";
            dr[7] = 1;
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// 内外一致联通竖筋
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="gjfl"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void shujin_liantong(string bw,string gjfl)
        {
            if (bw == "外侧")
            {
                pj = wsj; 
                d1 = cjmw2;
                jcncd = jcncd2;
                dmw = dmw2;
            }
            else 
            {
                pj = nsj; 
                d1 = cjmw1;
                jcncd = jcncd1;
                dmw = dmw1;
            }
            gg = met.gjgg(pj);
            jj = met.bjjj(pj);

            // The count is split into two row counts with the same ±0.1 offsets as in
            // shujin_chajin, passed through met.ceiling.
            gs = shujingenshu(jj);
            gs1 = met.ceiling(gs / (double)2 - 0.1, 1);
            gs2 = met.ceiling(gs / (double)2 + 0.1, 1);
   
            jtxs = met.jtxs(met.gjzj(pj), w_setup.jtxs);

            // This test is true exactly when the else branch below runs, so d5 is freshly set
            // there; on both sides it ends up equal to dmw.
            if (dmw > 0 && gjfl!="联通M" || (dmw > 0 && gjfl=="联通M"&&bw=="内侧"))
            {
                if (bw == "外侧" && dmw2 > 0)
                    d5 = dmw2;
                else  d5 = dmw1;
            }

            // The remark starts with the side name, unlike in shujin_chajin.
            bz =bw+ "内高 " + jcncd + " " + "间距 " + jj;

            // The straight path uses this code; the bent path recomputes the code with d5.
            dybh = qsjxh(met.gjjb(pj), d1, 0);
            // In the "联通M" type the outer face always takes the two-row straight path.
            if (dmw == 0 || (gjfl == "联通M"&& bw == "外侧"))
            {
                DataRow dr = dt.NewRow();
                // Straight rows add the height cg to the inner height and the jd value.
                dr[1] = (d1 > 0 ? d1 + "+" : "") + (jcncd + jd1 + cg) + (jtxs == "双侧" ? "M" : "");
                dr[2] = gg;
                dr[3] = dybh;
                if (gjsl > 1)
                    dr[4] = gs1 + "*" + gjsl;
                else
                    dr[4] = gs1;
                dr[5] = bz;
                dr[7] = 1;
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr[1] = (d1 > 0 ? d1 + "+" : "") + (jcncd + jd2 + cg) + (jtxs == "双侧" ? "M" : "");
                dr[2] = gg;
                dr[3] = dybh;
                if (gjsl > 1)
                    dr[4] = gs2 + "*" + gjsl;
                else
                    dr[4] = gs2;

                dr[7] = 1;
                dt.Rows.Add(dr);
            }
            else   //搭接长度 - (内直不同偏差值)
            {
                DataRow dr = dt.NewRow();
                // Single row with the full count: d1, then jcncd + cg - w_setup.qdbhc, then '+d5'
                // when d5 is positive.
                dr[1] = (d1 > 0 ? d1 + "+" : "") + (jcncd+cg- w_setup.qdbhc) + (d5 > 0 ? "+" + d5 : ""); ;
                dr[2] = gg;
                dr[3] = qsjxh(met.gjjb(pj), d1, d5);//双侧竖筋连弯钩
                // For these type and side pairs, a fixed code chosen by grade replaces the qsjxh
                // result.
                if (bw == "外侧" && (gjfl == "联通MM"|| gjfl == "联通MN") || bw == "内侧" && (gjfl == "联通MN") || bw == "内侧" && (gjfl == "联通M"))//底端全连接
                {
                    if (met.gjjb(pj) == "R")
                        dr[3] = 32324;
                    else dr[3] = 30102;
                }
                if (gjsl > 1)
                    dr[4] = gs + "*" + gjsl;
                else
                    dr[4] = gs;
                dr[5] = bz;
                dr[7] = 1;
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// 楼层竖筋搭接长类型(直条，万寿)
        /// </summary>
        /// <param name="pj"></param>
        /// <param name="nwc"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void loucengshujin_zhitiao(string pj,string nwc)
        {
            // This local hides the mgcd field, so the field keeps its value.
            int mgcd = 0;    //----梅花垫长度(考虑垫片厚度)-----
            string str2 = "";
            string str3 = "";
            gg = met.gjgg(pj);
            jj = met.bjjj(pj);
            jtxs = met.jtxs(met.gjzj(pj), w_setup.jtxs);

            // str2 is the suffix; for any jtxs other than 双侧, 外侧 or 单排 it stays empty and the text
            // ends in a bare '+'. str3 stays empty on every path here.
            if (jtxs == "双侧")
            {
                str2 = "M";
                str3 = "";
            }
            else if (jtxs == "外侧")
            {
                str2 = "N";
                str3 = "";
            }

            if (jtxs == "单排")
            {
                str2 = "D";
                str3 = "";
                // Only 单排 adds a length: met.mgcd scaled by w_setup.djxs, then passed through
                // met.ceiling with 5.
                mgcd = met.ceiling(met.mgcd(pj, w_setup.mgcs, 200) * w_setup.djxs,5);
                bz = jtxs + mgcd + " " + "间距 " + jj;
            }
            else
            {
                bz = jtxs + " " + "高度 " + jj;
            }
            dybh = qsjxh(met.gjjb(pj), 0, 0);
            gs = shujingenshu(jj);
            // '内外' doubles the count to cover both faces; a single side instead puts the side name
            // in front of the remark.
            if (nwc == "内外")
                gs = gs * 2;
            else
                bz = nwc + bz; 

            // dccd replaces cg + mgcd as the length text. With one part it gives one row with the
            // full count; with 'a/b' it gives two rows with the count split as in the other
            // builders.
            if (dccd != "")
            {
                string[] str = dccd.Split('/');
                gs1 = gs;
                if (str.Length > 1)
                {
                    gs1 = met.ceiling(gs / (double)2 - 0.1, 1);
                    gs2 = met.ceiling(gs / (double)2 + 0.1, 1);
                }
                DataRow dr = dt.NewRow();
                dr[1] = str[0] + (str2 != "" ? "+" + str2 : "+")+ (str3 != "" ? "+" + str3 : "");
                dr[2] = gg;
                dr[3] = dybh;
                if (gjsl > 1)
                    dr[4] = gs1 + "*" + gjsl;
                else
                    dr[4] = gs1;
                dr[5] = bz;
                dr[7] = 1;
                dt.Rows.Add(dr);
                if (str.Length > 1)
                {
                    dr = dt.NewRow();
                    dr[1] = str[1] + (str2 != "" ? "+" + str2 : "+")+ (str3 != "" ? "+" + str3 : "");
                    dr[2] = gg;
                    dr[3] = dybh;
                    if (gjsl > 1)
                        dr[4] = gs2 + "*" + gjsl;
                    else
                        dr[4] = gs2;
                    dr[7] = 1;
                    dt.Rows.Add(dr);
                }
            }
            else
            {
                DataRow dr = dt.NewRow();
                // Example: cg 2900 with jtxs 双侧 gives '2900+M'; 单排 with mgcd 450 gives '3350+D'.
                dr[1] = (cg + mgcd) + (str2 != "" ? "+"+str2 : "+") + (str3 != "" ? "+" + str3 : "");
                dr[2] = gg;
                dr[3] = dybh;
                if (gjsl > 1)
                    dr[4] = gs + "*" + gjsl;
                else
                    dr[4] = gs;
                dr[5] = bz;
                dr[7] = 1;
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// 楼层竖筋搭接长类型(折叠、不垫片)
        /// </summary>
        /// <param name="pj"></param>
        /// <param name="nwc"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void loucengshujin_wanmao(string pj, string nwc)
        {
            int mgcd = 0;    //----梅花垫长度(考虑垫片厚度)-----
            string str3 = "";
            gg = met.gjgg(pj);
            jj = met.bjjj(pj);
            jtxs = met.jtxs(met.gjzj(pj), w_setup.jtxs);

            if (jtxs == "双侧")
            {
                str3 = "M";
            }
            else if (jtxs == "外侧")
            {
                str3 = "N";
            }
            if (jtxs == "单排")
            {
                str3 = "D";
                mgcd = met.ceiling(met.mgcd(pj, w_setup.mgcs, 200) * w_setup.djxs,5);
                bz = "弯锚" + jtxs + mgcd + " " + "间距 " + jj;
            }
            else
            {
                bz = "弯锚" + jtxs + " " + "高度 " + jj;
            }
            gs = shujingenshu(jj);
            // '内外' takes dmw1, as the inner side does.
            if (nwc == "外侧") d5 = dmw2; else d5 = dmw1;
            // d5 goes into the code, so a far end changes the code chosen.
            dybh = qsjxh(met.gjjb(pj), 0, d5);
            if (nwc == "内外")
            {
                gs1 = gs;
                gs2 = gs;
            }
            else
            {
                bz = nwc + bz;
                gs1 = met.ceiling(gs / (double)2 - 0.1, 1);
                gs2 = met.ceiling(gs / (double)2 + 0.1, 1);
            }

            DataRow dr = dt.NewRow();
            // Example: cg 2900, jd1 500, qdbhc 50, mgcd 0, d5 200 and jtxs 双侧 give '2350+200+M';
            // with d5 0 the text is '2350++M'.
            dr[1] = (cg - jd1- w_setup.qdbhc + mgcd) + (d5 > 0 ? "+" + d5 : "+") + (str3 != "" ? "+" + str3 : "");
            dr[2] = gg;
            dr[3] = dybh;
            if (gjsl > 1)
                dr[4] = gs1 + "*" + gjsl;
            else
                dr[4] = gs1;
            dr[5] = bz;
            dr[7] = 1;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr[1] = (cg - jd2-w_setup.qdbhc + mgcd) + (d5 > 0 ? "+" + d5 : "+") + (str3 != "" ? "+" + str3 : "");
            dr[2] = gg;
            dr[3] = dybh;
            if (gjsl > 1)
                dr[4] = gs2 + "*" + gjsl;
            else
                dr[4] = gs2;
            dr[5] = bz;
            dr[7] = 1;
            dt.Rows.Add(dr);
        }

#endregion

        /// <summary>
        /// 水平钢筋数据
        /// </summary>
        /// <param name="bw"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void shuipingjinshuju(string bw)
        {
            // Prefers the inner model and falls back to the outer one when only that is longer
            // than four characters.
            if (nspj.Length > 4)
            {
                pj = nspj;
            }
            else if (wspj.Length > 4)
            {
                pj = wspj;//外侧为主
            }
            else
                pj = nspj;
            // When neither side's model is longer than four characters, nothing is written.
            if (pj.Length < 5) return;

            gg = met.gjgg(pj);
            int zj = (int)met.gjzj(pj);
            // Sets the mgcd field used by forms 6 and 15 and by the second row of the two-row
            // forms.
            mgcd = met.mgcd(pj, w_setup.mgcs, 200);
            string[] xss;
            int jbsl = 1;
            // For these forms one row covers both faces, so jbsl doubles the count.
            if (spjxs == 1 || spjxs == 2 || spjxs == 3 || spjxs == 6 || spjxs == 9 || spjxs == 12 || spjxs == 15)
                    jbsl = 2;
             jj = met.bjjj(pj);
            if (bw == "直条")
            {
                gs = gdds * jbsl;
            }
            else
            {
                // Example: cg 2900, bh 20, jj 200 and gdds 0 give 2780/200 + 1.3 = 15.2, rounded
                // to 15 and doubled to 30.
                gs = ((int)Math.Round((cg - bh - 100) / jj + 1.3 + gdds)) * jbsl;
            }

            // Default middle: the wall length less ldbhc, or less 120 when ldbhc is 0.
            d3 = qc - (ldbhc > 0 ? ldbhc : 120);  //--短料--
            //-----数据类型-----
            if (spjxs != 5 && spjxs != 7 && spjxs != 8 && spjxs != 13 && spjxs != 14)
            {
                // Forms outside the two-row list start with both ends at zj * spjdbwz; the
                // branches below change only what differs for each form.
                d1 = zj * spjdbwz;  //--水平筋类型-1-5-7-10-14--
                d5 = d1;
                if (spjxs == 2)  //--水平筋类型-2--
                {
                    d1 = zj * 15;
                    d5 = d1;
                }
                else if (spjxs == 3)  //--水平筋类型-3--
                {
                    d5 = zj * 15;
                }
                else if (spjxs == 4)  //--水平筋类型-4--
                {
                    // Form 4: the near end is the wall thickness less lcbhc, or less mrbhc * 2
                    // when lcbhc is 0.
                    d1 = qh - (lcbhc > 0?lcbhc:mrbhc*2);
                    d5 = zj * 15;
                }
                else if (spjxs == 6)  //--水平筋类型-6-13--
                {
                    d1 = zj * 15;
                    // The cast truncates 0.8 * mgcd toward zero.
                    d5 = (int)((double)mgcd * 0.8);
                }
                else if (spjxs == 9)  //--水平筋类型-9--
                {
                    d1 = 0;
                    d3 = qc - (ldbhc > 0 ? ldbhc : 120);
                    d5 = 0;
                }
                else if (spjxs == 10)  //--水平筋类型-10--
                {
                    d1 = qh - (lcbhc > 0 ? lcbhc : mrbhc*2);
                    d3 = qc - (ldbhc > 0 ? ldbhc : 80);
                    d5 = 0;
                }
                else if (spjxs == 11)  //--水平筋类型-11--
                {
                    d1 = qh - (lcbhc > 0 ? lcbhc : mrbhc * 2);
                    d3 = qc - (ldbhc > 0 ? ldbhc : 80);
                }
                else if (spjxs == 12)  //--水平筋类型-12--
                {
                    d3 = qc - (ldbhc > 0 ? ldbhc : 120);
                    d5 = 0;
                }
                else if (spjxs == 15)  //--水平筋类型-15--
                {
                    // Form 15 takes a thickness-based middle. Example: qc 2700, no ldbhc, mrbhc
                    // 25, num 1200, mgcd 400 and factor 0.5 give 2700 - 50 - 1200 + 200 = 1650 for
                    // d5 before met.ceiling.
                    d3 = qh - (lcbhc > 0 ? lcbhc : mrbhc * 2);
                    float a = w_setup.djxs;
                    int num;
                    if (xs15 == "")
                    {
                        num = 1200;
                    }
                    else
                    {
                        xss = xs15.Split('/');
                        num = int.Parse(xss[0]);
                        if (xss.Length > 1)
                            a = float.Parse(xss[1]);
                    }
                    d1 = num;
                    d5 = met.ceiling(qc - (ldbhc > 0 ? ldbhc : mrbhc * 2) - d1 + mgcd * a,5);
                }
                // The code is chosen after the lengths; form 16 then replaces both the lengths and
                // the code.
                dybh = qspjxh(met.gjjb(pj), spjxs);
                if (spjxs == 16)
                {
                    d1 = qh - (lcbhc > 0 ? lcbhc : mrbhc * 2);
                    d3 = qc - (ldbhc > 0 ? ldbhc : mrbhc * 2);
                    d5 = 0;
                    dybh = 74203;
                }
            }
            else
            {
                // Two-row forms (5, 7, 8, 13, 14): the first row is written here, and the second
                // row after the shared block below.
                d1 = zj * 15;
                d5 = d1;
                //--水平筋类型-5-7-8-13-14-
                if (spjxs == 5)
                    d1 = zj * spjdbwz;
                else if (spjxs == 13)
                {
                    d1 = zj * spjdbwz;
                    // Forms 13 and 14 lengthen the first row's middle by qh.
                    d3 = d3 + qh;
                }
                else if (spjxs == 14)
                {
                    d1 = zj * spjdbwz;
                    d3 = d3 + qh;
                    d5 = 0;
                }
                // The first five digits of the ten-digit code go with the first row and the rest
                // with the second; for example, 3010230202 gives 30102 and then 30202.
                dybh = int.Parse(qspjxh(met.gjjb(pj), spjxs).ToString().Substring(0, 5));
                DataRow dr = dt.NewRow();
                dr[1] = (d1 > 0 ? d1 + "+" : "") + d3 + (d5 > 0 ? "+" + d5 : "");
                dr[2] = gg;
                dr[3] = dybh;
                if (gjsl > 1)
                    dr[4] = gs + "*" + gjsl;
                else
                    dr[4] = gs;
                // These rows leave column 7 empty, so the merge step keeps them where they are.
                dr[5] = "加密筋型 间距" + jj;
                dt.Rows.Add(dr);
                // The second row restarts from 0.8 * mgcd at both ends with the default middle,
                // and forms 5, 7, 13 and 14 then replace one end.
                d1 = (int)((double)mgcd * 0.8);
                d3 = qc - (ldbhc > 0 ? ldbhc : 120);
                d5 = d1;
                if (spjxs == 5 || spjxs == 14)//--水平筋类型-5-14--
                    d1 = zj * spjdbwz;
                if (spjxs == 7)//--水平筋类型-7--
                    d1 = zj * 15;
                if (spjxs == 13)//--水平筋类型-13--
                    d5 = zj * spjdbwz;
                if (spjxs == 14)//--水平筋类型-14--
                    d5 = zj * 15;
                dybh = int.Parse(qspjxh(met.gjjb(pj), spjxs).ToString().Substring(5));
            }
            // Single-row forms write their only row here; two-row forms write their second row.
            DataRow dr2 = dt.NewRow();
            dr2[1] = (d1 > 0 ? d1 + "+" : "") + d3 + (d5 > 0 ? "+" + d5 : "");
            dr2[2] = gg;
            dr2[3] = dybh;
            if (gjsl > 1)
                dr2[4] = gs + "*" + gjsl;
            else
                dr2[4] = gs;
            dr2[5] = "加密筋型 间距" + jj;
            dt.Rows.Add(dr2);
        }

        /// <summary>
        /// 水平筋数据(画线)
        /// </summary>
        /// <param name="bw"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void shuipingjinshuju_huaxian(string bw)
        {
            try
            {
                // The first part always uses the inner model.
                pj = nspj;
                gg = met.gjgg(pj);
                zj = met.gjzj(pj);
                string str = xs15;
                // One ';' part gives one row for both faces (jbsl 2); two parts give one row per
                // face (jbsl 1).
                string[] as1 = str.Split(';');
                int jbsl = 2;
                if (as1.Length > 1)
                    jbsl = 1;
                jj = met.bjjj(pj);
                if (bw == "直条")
                {
                    gs = gdds * jbsl;
                }
                else
                {
                    gs = ((int)Math.Round((cg - bh - 100) / jj + 1.3 + gdds)) * jbsl;
                }
                // Each part is 'end/middle/end'; the signed ends pick the code before Math.Abs
                // drops the sign, and the middle is copied as written. Example: '150/2600/-150'
                // for a non-R grade gives code 30102 and '150+2600+150'.
                string[] str1 = as1[0].Split('/');
                d1 = int.Parse(str1[0]);
                d5 = int.Parse(str1[2]);

                dybh = qspjxh(met.gjjb(pj), d1, d5);
                d1 = Math.Abs(d1);
                d5 = Math.Abs(d5);
                DataRow dr = dt.NewRow();
                dr[1] = (d1 > 0 ? d1 + "+" : "") + str1[1] + (d5 > 0 ? "+" + d5 : "");
                dr[2] = gg;
                dr[3] = dybh;
                if (gjsl > 1)
                    dr[4] = gs + "*" + gjsl;
                else
                    dr[4] = gs;
                dr[5] = "加密筋型 间距" + jj;
                dt.Rows.Add(dr);

                if (jbsl == 1)
                {
                    // With no outer model, the second row reuses the inner model's size, spacing
                    // and count.
                    if (wspj != "")
                    {
                        pj = wspj;
                        gg = met.gjgg(pj);
                        zj = met.gjzj(pj);
                        if (bw == "直条")
                            gs = gdds * jbsl;
                        else
                        {
                            // For 直条, jj is not recomputed, so the remark keeps the inner spacing.
                            jj = met.bjjj(pj);
                            gs = ((int)Math.Round((cg - bh - 100) / jj + 1.3 + gdds)) * jbsl;
                        }
                    }
                    string[] str2 = as1[1].Split('/');
                    d1 = int.Parse(str2[0]);
                    d5 =int.Parse(str2[2]);
                    dybh = qspjxh(met.gjjb(pj), d1, d5);
                    d1 = Math.Abs(d1);
                    d5 = Math.Abs(d5);

                    dr = dt.NewRow();
                    dr[1] = (d1 > 0 ? d1 + "+" : "") + str2[1] + (d5 > 0 ? "+" + d5 : "");
                    dr[2] = gg;
                    dr[3] = dybh;
                    if (gjsl > 1)
                        dr[4] = gs + "*" + gjsl;
                    else
                        dr[4] = gs;
                    dr[5] = "加密筋型 间距" + jj;
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception exception)
            {
                // Malformed marked-line text is reported like a failed row; the wall's other bars
                // still follow.
                System.Windows.Forms.MessageBox.Show("第" + (row + 1) + "行出错，检查：" + exception.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 内外不同水平筋数据
        /// </summary>
        /// <param name="bw"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void shuipingjinshuju_neiwaibutong(string nwc)
        {
            // ToDetaiTable calls this only with spjxs 1 or 9, so the two branches below cover
            // every call; there is no jbsl factor because each side gets its own row.
            if (nwc == "外侧")
                pj = wspj;
            else
                pj = nspj;
            gg = met.gjgg(pj);
            int zj = (int)met.gjzj(pj);
            jj = met.bjjj(pj);
            gs = ((int)Math.Round((cg - bh - 100) / jj + 1.3 + gdds));
            mgcd = met.mgcd(pj, w_setup.mgcs, 200);

            if (spjxs == 1)  //--水平筋类型-1--  
            {
                d1 = zj * spjdbwz;
                d3 = qc - (ldbhc > 0 ? ldbhc : 120);
                d5 = d1;
            }
            else if (spjxs == 9)  //--水平筋类型-9--  
            {
                d1 = 0;
                // Example: wall '300+2000+400' with mgcd 400 gives 2700 - 300 - 400 + 800 = 2800.
                d3 = qc -z1-z2 + mgcd*2;
                d5 = 0;
            }
            dybh = qspjxh(met.gjjb(pj), spjxs);

            DataRow dr = dt.NewRow();
            dr[1] = (d1 > 0 ? d1 + "+" : "") + d3 + (d5 > 0 ? "+" + d5 : "");
            dr[2] = gg;
            dr[3] = dybh;
            if (gjsl > 1)
                dr[4] = gs + "*" + gjsl;
            else
                dr[4] = gs;
            dr[5] = "加密筋型 间距" + jj;
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// 附加筋
        /// </summary>
        /// <param name="pjsj"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fujiajin(string pjsj)
        {
            // The text is 'model*counts', where counts is a lone middle or 'end+middle' with an
            // optional '+end'.
            pj = met.TextSplit(pjsj, "*", 0);  //型号
            string str1 = met.TextSplit(pjsj, "*", 1); //数量
            int[] num = new int[3];
            // A single number fills the middle slot, and two or three numbers fill from the left.
            // More than three throw IndexOutOfRangeException, which ToDetaiTable reports for the
            // row. Slots left at 0 are dropped from the text, so '150+2000+150' stays as written
            // and '2000' gives '2000'.
            if(str1.Split('+').Length == 1)
            {
                num[1] = int.Parse(str1.Split('+')[0]);
            }
            else
            for (int a = 0; a < str1.Split('+').Length; a++)
            {
                num[a] = int.Parse(str1.Split('+')[a]);
            }
            gg = met.gjgg(pj);
            jj = met.bjjj(pj);  //间距
            // When met.gjgs returns 0, the count falls back to shujingenshu with the model's
            // spacing.
            gs = met.gjgs(pj);
            if (gs == 0)
                gs = shujingenshu(jj);
            dybh = met.yjxh(met.gjjb(pj), num[0], num[2]);

            DataRow dr = dt.NewRow();
            dr[1] = (num[0] > 0 ? num[0] + "+" : "") + num[1] + (num[2] > 0 ? "+" + num[2] : "");
            dr[2] = gg;
            dr[3] = dybh;
            if (gjsl > 1)
                dr[4] = gs + "*" + gjsl;
            else
                dr[4] = gs;
            dr[5] = "加密筋型 间距" + jj;
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// 钉钩加角磨
        /// </summary>
        /// <param name="bw"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dinghuojiaojiajin(string bw)
        {
            // met.gs_jb_zj fills the count, a text part and the diameter through ref parameters;
            // the size column joins that text with the diameter.
            pj = dhjjj;
            string str = "";
            met.gs_jb_zj(pj, ref gs, ref str, ref zj);
            mgcd = met.mgcd(pj, w_setup.mgcs, 200);
            DataRow dr = dt.NewRow();
            // ToDetaiTable passes '双侧' for a 直条 wall and '直条' for the other types, so this first
            // form is the one the other types get.
            if (bw == "直条")
            {
                dr[1] = zj * 15 + "+" + (qc - (ldbhc > 0 ? ldbhc : 120)) + "+" + zj * 15;
                dr[3] = 30101;
            }
            else
            {
                // Example: qc 2700, z1 300, z2 400 and mgcd 400 give 2800 before met.ceiling with
                // 10.
                dr[1] = met.ceiling(qc - z1-z2 + mgcd*2,10);//---角磨长度---
                dr[3] = 10000;
            }
            dr[2] = str + zj;
            if (gjsl > 1)
                dr[4] = gs + "*" + gjsl;
            else
                dr[4] = gs;
            dr[5] = bw;
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// 拉钩数据
        /// </summary>
        /// <param name="bw"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lagoushuju(string bw)
        {
            // lg is 'model@vertical*horizontal'; without '@', str[1] throws and the row is
            // reported as failed.
            string[] str = lg.Split('@');
            string[] str1 = str[1].Split('*');
            pj = str[0]; //拉钩型号
            int num1 = int.Parse(str1[0]);//竖向间距
            int num2 = num1; //横向间距 
            string str2 = "";

            // The horizontal spacing defaults to the vertical one. Text with non-digits, such as
            // '600M', takes its first run of digits and sets 'M', which drops the staggered count
            // in lagougenshu.
            if (str1.Length > 1 && str1[1] != "")
            {
                if (Regex.IsMatch(str1[1], @"^\d+$"))
                {
                    num2 = int.Parse(str1[1]);
                }
                else
                {
                    Match objValue = Regex.Match(str1[1], @"\d+");
                    num2 = int.Parse(objValue.Value);
                    str2 = "M";
                }
            }
            // 直条 counts along the clear length only. Example: qc 2700, z1 300, z2 400 and spacing
            // 600 give 2100/600 + 0.3 = 3.8, so 4.
            if (bw == "直条")
                gs = (int)Math.Round((qc -z1-z2 + 100) / (double)num1 + 0.3);
            else
            gs = lagougenshu((float)num1,  num2, str2);

            DataRow dr = dt.NewRow();
            // The length is the thickness less lcbhc (or mrbhc * 2) plus two bar diameters, passed
            // through met.ceiling with 5.
            dr[1] = met.ceiling(qh-(lcbhc>0?lcbhc:mrbhc*2) + met.gjzj(pj) * 2,5);
            dr[2] = met.gjgg(pj);
            dr[3] = 74220;
            if (gjsl > 1)
                dr[4] = gs + "*" + gjsl;
            else
                dr[4] = gs;
            dr[5] = "--拉钩-- " + str[1];
            // Column 7 set to 2 marks tie rows, so the merge step moves them along with the
            // vertical bars.
            dr[7] = 2;
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// 钢筋算料转换成打印格式
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable ToDetaiTable(DataGridView dgv, DataTable dt)
        {
            // Rows are appended to the dt passed in, and the same table is returned.
            this.dgv = dgv;
            this.dt = dt;
            // These setup values are copied once per call, so w_setup must already be set.
            mrbhc = w_setup.mrbhc;
            spjdbwz = (int)met.TextToNum(w_setup.spjdbwz);

            // The last grid column holds the selection mark; only rows with '√' there and a value
            // in column 46 are built.
            int hs = dgv.ColumnCount - 1;
            // The loop stops before the grid's last row.
            for (int a = 0; a < dgv.RowCount - 1; a++)
            {
                if (dgv[46, a].Value != null && Convert.ToString(dgv[hs, a].Value) == "√")
                {
                    try
                    {
                        row = a;
                        dtRow = dt.Rows.Count;
                        // An empty type cell is written back into the grid itself as 双侧 before
                        // SetValue reads it.
                        if (dgv[0, a].Value == null || dgv[0, a].Value.ToString() == "")
                        {
                            dgv[0, a].Value = "双侧";
                        }
                        // SetValue must run before any builder, because every builder reads the
                        // fields it sets.
                        SetValue();

                        // The call order below fixes the order of the output rows: horizontal,
                        // then vertical, extra, dhjjj and tie rows.
                        if (gjfl == "直条")
                        {
                            // Form 1 with xs15 text goes to the marked-line builder.
                            if (spjxs == 1 && xs15 != "")
                                shuipingjinshuju_huaxian("直条");
                            else
                                shuipingjinshuju("直条");

                            // With no outer model, one call covers both faces; otherwise each side
                            // with a model longer than four characters gets its own rows.
                            if (wsj == "")
                            {
                                shujin_chajin("内外");
                            }
                            else
                            {
                                if (nsj.Length > 4)
                                    shujin_chajin("内侧");
                                if (wsj.Length > 4)
                                    shujin_chajin("外侧");
                            }
                            if (fjj1 != "")
                                fujiajin(fjj1);
                            if (fjj2 != "")
                                fujiajin(fjj2);
                            if (dhjjj != "")
                                dinghuojiaojiajin("双侧");
                            lagoushuju("直条");
                        }
                        else
                        {
                            // Per-side horizontal rows are built only for forms 1 and 9 with an
                            // outer model; every other case uses one shared call.
                            if (spjxs == 1 && xs15 != "")
                                shuipingjinshuju_huaxian("内外不同");
                            else
                            if (wspj != "" && (spjxs == 1 || spjxs==9))
                            {
                                if (nspj.Length > 4)
                                    shuipingjinshuju_neiwaibutong("内侧");
                                if (wspj.Length > 4)
                                    shuipingjinshuju_neiwaibutong("外侧");
                            }
                            else
                                shuipingjinshuju("内外不同");

                            // Vertical builder by type: types starting with 联通, then 双侧 and 三齿,
                            // then 折地; any other type gets no vertical rows.
                            if (gjfl.Substring(0, 2) == "联通")
                            {
                                if (nsj.Length > 4)
                                    shujin_liantong("内侧",gjfl);
                                if (wsj.Length > 4)
                                    shujin_liantong("外侧", gjfl);
                            }
                            else
                            if (gjfl == "双侧" || gjfl=="三齿")
                            {
                                if (gjfl == "三齿")
                                {
                                    // 三齿 builds the outer face as straight bars, falling back to
                                    // the inner model, and the inner face through
                                    // loucengshujin_wanmao.
                                    loucengshujin_zhitiao(wsj!=""?wsj:nsj, "外侧");
                                    loucengshujin_wanmao(nsj, "内侧");
                                }
                                else
                                {
                                    if(wsj=="")
                                    {
                                        loucengshujin_zhitiao(nsj, "内外");
                                    }
                                    else
                                    {
                                        if (nsj.Length > 4)
                                            loucengshujin_zhitiao(nsj, "内侧");
                                        if (wsj.Length > 4)
                                            loucengshujin_zhitiao(wsj, "外侧");
                                    }
                                }
                            }
                            else if (gjfl == "折地")
                            {
                                if (wsj == "")
                                {
                                    loucengshujin_wanmao(nsj, "内外");
                                }
                                else
                                {
                                    if (nsj.Length > 4)
                                        loucengshujin_wanmao(nsj, "内侧");
                                    if (wsj.Length > 4)
                                        loucengshujin_wanmao(wsj, "外侧");
                                }
                            }

                            if (fjj1 != "")
                                fujiajin(fjj1);
                            if (fjj2 != "")
                                fujiajin(fjj2);
                            if (dhjjj != "")
                                dinghuojiaojiajin("直条");
                            lagoushuju("内外不同");
                        }
                        // Labels this grid row's first output row with the text of columns 12 and
                        // 30; if nothing was added, the index is past the end, and the exception
                        // is caught and reported.
                        dt.Rows[dtRow][0] = dgv[12, row].Value.ToString() + dgv[30, row].Value.ToString();

                    }
                    catch (Exception exception)
                    {
                        // An error stops only this grid row; rows it had already appended stay in
                        // dt.
                        System.Windows.Forms.MessageBox.Show("第" + (row + 1) + "行出错，检查：" + exception.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
            }

            // The merge runs only when w_setup.hbsjsj is set and the table has rows.
            if (dt.Rows.Count > 0 && w_setup.hbsjsj)
            {
                //把所有竖筋转入临时datatable
                DataTable shujin = new DataTable();
                // Eight string columns named images0 to images7; the sort below refers to them by
                // these names.
                for (int a = 0; a < 8; a++)
                {
                    shujin.Columns.Add("images" + a);      //添加列
                }

                // Walks from the end so that RemoveAt does not shift rows still to be checked;
                // index 0 is not visited.
                for (int i = dt.Rows.Count-1; i > 0; i--)
                {
                    // Rows with anything in column 7 are moved, while a DBNull cell gives an empty
                    // string and the row stays.
                    if (dt.Rows[i][7].ToString() != "")
                    {
                        shujin.ImportRow(dt.Rows[i]);
                        dt.Rows.RemoveAt(i);
                    }
                }

//------------把竖筋按型号/尺寸/长度排序--------

                shujin.DefaultView.Sort = "images4 asc,images1 asc,images2 asc";    //先照料类 再按类内直径 最后按序号
                // The columns are strings, so the sort compares text: '10' comes before '9'.
                DataTable dt_2 = shujin.DefaultView.ToTable();

                int hs1 = dt_2.Rows.Count;
                // The locals bh and cg hold code and size text here and hide the fields of the
                // same names.
                string bh = dt_2.Rows[hs1 - 1][3].ToString();
                string cg = dt_2.Rows[hs1 - 1][2].ToString();
                string cd = dt_2.Rows[hs1 - 1][1].ToString();
                gs = Compute(dt_2.Rows[hs1 - 1][4].ToString());

                // Walks upward with a running total while code, size and length text match the
                // last kept row. Example: rows [A with count 4, A with '3*2'] start at 6, reach 10
                // at the first row, remove the later row and write 10.
                for (int i = hs1 - 2; i >= 0; i--)
                {
                    if (bh  == dt_2.Rows[i][3].ToString() && cg == dt_2.Rows[i][2].ToString()&& cd == dt_2.Rows[i][1].ToString())
                        {
                            gs = gs + Compute(dt_2.Rows[i][4].ToString());
                            // Removing i + 1 leaves index i on the kept row as the loop counts
                            // down.
                            dt_2.Rows.RemoveAt(i+1);
                        }
                        else
                        {
                            bh = dt_2.Rows[i][3].ToString();
                            cg = dt_2.Rows[i][2].ToString();
                            cd = dt_2.Rows[i][1].ToString();
                            gs = Compute(dt_2.Rows[i][4].ToString());
                        }
                    // The count becomes an int total, so the 'n*gjsl' text does not survive the
                    // merge.
                    dt_2.Rows[i][4] = gs;
                }

                // The heading goes into column 0 of the first merged row.
                dt_2.Rows[0][0] = "--竖筋--";

                for (int i = 0; i < dt_2.Rows.Count; i++)
                {
                    // Merged rows are appended after all rows that were not moved.
                    dt.ImportRow(dt_2.Rows[i]);
                }
            }
            return dt;
        }

       

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int Compute(string str)
        {
            // Turns count text into a number: 'a*b' gives a*b (for example, '3*2' gives 6), plain
            // digits give their value, and anything else, including empty text, gives 0; a
            // non-integer part of 'a*b' throws.
            int num = 0;
            if (str.Contains("*"))
            {
                string[] gss = str.Split('*');
                num = int.Parse(gss[0]) * int.Parse(gss[1]);
            }
            else if (str != "" && Regex.IsMatch(str, @"^\d+$"))
            {
                num = int.Parse(str);
            }
            return num;
        }
    }
}
