/*
 * Works out, for one set of longitudinal bars, a per-bar list of specs, lengths, bend lengths,
 * joint types and flags, then collapses identical bars into merged rows and appends them to a
 * caller's DataTable. A loader (kz_, az_ or yz_huoquzhujinshuju) must run first to fill zhjgg and
 * set zhu.zhjgs. A length step (chajin_maowanzhuangchang, dingchizhujinchangdu or a storey path)
 * then fills lists indexed by bar, and xiangtonghebing turns those lists into sorted, merged rows.
 * Zhu supplies the inputs and gets back zhjgs, bc_gs, hc_gs and jiaojin_zj. The output methods
 * rebuild the lists they merge, but all depend on zhjgg from the loader, and corner handling also
 * needs jiao1–jiao4, which only kz_huoquzhujinshuju sets.
 */
using Pillar;
using Publics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;

namespace Pillar
{
    /// <summary>
    /// zhu and p_setup are public and never assigned here, so the caller must set both before any
    /// method other than the constructor runs; nearly every method reads them.
    /// </summary>
    public class ZhuJin
    {
        public Zhu zhu;
        public PillarSetup p_setup;

        private Methods met;
        /// <summary>
        /// gg, jb, zj and gs are scratch values shared by all methods: met.gs_jb_zj writes gs, jb
        /// and zj through ref, and gg is rebuilt as jb + zj, so each such call overwrites what an
        /// earlier step left.
        /// </summary>
        private string gg;
        private string jb;
        private float zj;
        private int gs;
        private int d1;
        private int d3;
        private int dybh;
        private string jtxs;
        private string bz;

        /// <summary>
        /// 1-based positions of the four corner bars in zhjgg, set only by kz_huoquzhujinshuju.
        /// With bc_gs = 2 and hc_gs = 3 they are 1, 4, 8 and 11, and zhjgs is 4 + 4 + 6 = 14.
        /// </summary>
        private int jiao1;
        private int jiao2;
        private int jiao3;
        private int jiao4;

        /// <summary>
        /// Parallel per-bar lists where index i is bar i + 1. xiangtonghebing reads each list it
        /// uses up to zhu.zhjgs entries, so every list must be at least that long when it runs.
        /// </summary>
        private List<string> zhjgg;
        private List<int> zhjcd;
        private List<int> xmwcd;
        private List<int> lssj;
        private List<int> xzzc;
        private List<int> szzc;
        private List<string> xjt;
        private List<string> sjt;
        private List<int> zdcj;
        private List<int> zdwmcd;

        /// <summary>
        /// Starts with all lists empty; zhjgg stays empty until a loader fills it.
        /// </summary>
        public ZhuJin()
        {
            met = new Methods();

            zhjgg = new List<string>();
            zhjcd = new List<int>();
            xmwcd = new List<int>();
            lssj = new List<int>();
            xzzc = new List<int>();
            szzc = new List<int>();
            xjt = new List<string>();
            sjt = new List<string>();
            zdcj = new List<int>();
            zdwmcd = new List<int>();
        }
        /// <summary>
        /// Picks a code from jb and from whether d1 and d3 are positive. For example, "HPB300" with
        /// d1 = 200 and d3 = 0 gives 22422; any other jb with both positive keeps the starting
        /// 30202. Both callers in this class pass d3 = 0.
        /// </summary>
        private int zjxh(string jb, int d1, int d3)
        {
            int e = 30202;
            if (jb == "HPB300")
            {
                if (d1 < 1 && d3 < 1) e = 12222;
                if (d1 > 0 && d3 < 1) e = 22422;
                if (d1 < 1 && d3 > 0) e = 22224;
                if (d1 > 0 && d3 > 0) e = 32424;
            }
            else
            {
                if (d1 < 1 && d3 < 1) e = 10000;
                if (d1 > 0 && d3 < 1) e = 62020;
                if (d1 < 1 && d3 > 0) e = 20002;
            }
            return e;
        }
        /// <summary>
        /// Loads the corner-plus-side layout. If the corner spec does not yield exactly four bars,
        /// it shows a message and returns with zhjgg empty, but zhu.jiaojin_zj has already been
        /// updated.
        /// </summary>
        public void kz_huoquzhujinshuju()
        {
            zhjgg.Clear();
            met.gs_jb_zj(zhu.jiaojin, ref gs, ref jb, ref zj);
            zhu.jiaojin_zj = zj;
            if (gs != 4)
            {
                MessageBox.Show("该组角筋没有选择！", "请检查数据", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            gg = jb + zj;
            zhu.bc_gs = met.gjgs(zhu.Bce);
            zhu.hc_gs = met.gjgs(zhu.Hce);
            // The four corners plus both side groups twice, because each side appears once on each
            // face.
            zhu.zhjgs = 4 + zhu.bc_gs * 2 + zhu.hc_gs * 2;

            jiao1 = 1;
            jiao2 = jiao1 + zhu.bc_gs + 1;
            jiao3 = jiao2 + zhu.hc_gs + 1;
            jiao4 = jiao3 + zhu.bc_gs + 1;
            // A custom bar list in zhu.tzhzj is used only when it is longer than 18 characters and
            // splits on ';' into exactly zhjgs entries. Otherwise the default order below is
            // built.
            if (zhu.tzhzj.Length > 18)
            {
                string[] a = zhu.tzhzj.Split(';');
                if (a.Length == zhu.zhjgs)
                {
                    for (int i = 0; i < a.Length; i++)
                    {
                        zhjgg.Add(a[i]);
                    }
                }
            }
            // Walks the perimeter corner, b side, corner, h side, corner, b side reversed, corner,
            // h side reversed, which puts corners at jiao1–jiao4. gg still holds the corner spec
            // here, because zhongbuzhujinpailie changes gs, jb and zj but not gg.
            if (zhjgg.Count == 0)
            {
                zhjgg.Add(gg);
                zhongbuzhujinpailie(zhu.Bce, 1);
                zhjgg.Add(gg);
                zhongbuzhujinpailie(zhu.Hce, 1);
                zhjgg.Add(gg);
                zhongbuzhujinpailie(zhu.Bce, 2);
                zhjgg.Add(gg);
                zhongbuzhujinpailie(zhu.Hce, 2);
            }
        }
        /// <summary>
        /// Expands a '+'-joined list into one entry per bar. Each part yields gs copies of jb + zj.
        /// wz = 2 reverses the order for the opposite face. For the corner positions to line up,
        /// the number appended must match what met.gjgs gave for the same string.
        /// </summary>
        private void zhongbuzhujinpailie(string pj, int wz)
        {
            List<string> a = new List<string>();
            string[] b = pj.Split('+');
            for (int i = 0; i < b.Length; i++)
            {
                met.gs_jb_zj(b[i], ref gs, ref jb, ref zj);
                for (int j = 0; j < gs; j++)
                {
                    a.Add(jb + zj);
                }
            }
            if (wz == 2) a.Reverse();
            for (int i = 0; i < a.Count; i++)
            {
                zhjgg.Add(a[i]);
            }
        }
        /// <summary>
        /// With "标准" the length is met.mgcd minus the integer value of zhu.jcncd, but never below
        /// 150. Any other text is read with Conversion.Val, which gives 0 when there is no leading
        /// number. A value under 80 multiplies the diameter from met.gjzj, so "12" with diameter 20
        /// gives 240; 80 or more is taken as a length. The result passes through met.ceiling with
        /// step 5.
        /// </summary>
        private int maowanchangdu(string szz, string pj)
        {
            int mwcd = 0;
            if (szz == "标准")
            {
                mwcd = Math.Max(met.mgcd(pj, zhu.mgcs, 250) - met.TextToInt(zhu.jcncd), 150);
            }
            else
            {
                mwcd = (int)Conversion.Val(szz);
                if (mwcd < 80) mwcd = (int)(met.gjzj(pj) * mwcd);
            }
            return met.ceiling(mwcd, 5);
        }
        /// <summary>
        /// Text shorter than two characters gives 0. A value between 0 and 2 exclusive scales
        /// met.mgcd, so "0.8" gives 0.8 of it. Anything else below 80, including 0 and negatives,
        /// multiplies the diameter, so "35" with diameter 25 gives 875. Values from 80 up to 9000
        /// are taken directly, and 9000 or more gives 0.
        /// </summary>
        private int jichuneichangdu(string szz, string pj)
        {
            int cd = 0;
            if (szz.Length > 1)
            {
                double a = Conversion.Val(szz);
                if (a > 0 && a < 2)
                {
                    cd = met.ceiling(met.mgcd(pj, zhu.mgcs, 250) * a, 5);
                }
                else if (a < 80)
                {
                    cd = met.ceiling((met.gjzj(pj) * a), 5);
                }
                else if (a >= 80 && a < 9000)
                {
                    cd = met.ceiling(a, 5);
                }
            }
            return cd;
        }
        /// <summary>
        /// Rebuilds zhjcd and xmwcd together, so both stay the same length as zhjgg.
        /// </summary>
        public void chajin_maowanzhuangchang()
        {
            zhjcd.Clear();
            xmwcd.Clear();
            for (int i = 0; i < zhjgg.Count; i++)
            {
                int cd = jichuneichangdu(zhu.jcncd, zhjgg[i]);
                // Bars 1, 3, 5 and so on (even index) add zhu.jd1, and bars 2, 4 and so on add
                // zhu.jd2.
                if (i % 2 == 0)
                    zhjcd.Add(cd + zhu.jd1);
                else
                    zhjcd.Add(cd + zhu.jd2);
                xmwcd.Add(maowanchangdu(zhu.cjmw, zhjgg[i]));
            }

            // When jjcd is set, each corner swaps its computed in-length for jjcd. If jcncd gives
            // 600 and jjcd is 800, the corner grows by 200. Its bend is fixed at 150. This depends
            // on jiao1–jiao4 from kz_huoquzhujinshuju.
            if (zhu.jjcd > 0)
            {
                zhjcd[jiao1 - 1] += (zhu.jjcd - jichuneichangdu(zhu.jcncd, zhjgg[jiao1 - 1]));
                xmwcd[jiao1 - 1] = 150;

                zhjcd[jiao2 - 1] += (zhu.jjcd - jichuneichangdu(zhu.jcncd, zhjgg[jiao2 - 1]));
                xmwcd[jiao2 - 1] = 150;

                zhjcd[jiao3 - 1] += (zhu.jjcd - jichuneichangdu(zhu.jcncd, zhjgg[jiao3 - 1]));
                xmwcd[jiao3 - 1] = 150;

                zhjcd[jiao4 - 1] += (zhu.jjcd - jichuneichangdu(zhu.jcncd, zhjgg[jiao4 - 1]));
                xmwcd[jiao4 - 1] = 150;
            }
        }
        /// <summary>
        /// Sets top-storey bar lengths. Each of dcfdj and dcdj is either one value or "a#b",
        /// which gives separate values for even and odd bars, each in whole mm. When dcfdj is
        /// empty, the storey height is used.
        /// </summary>
        public void dingchizhujinchangdu()
        {

            zhjcd.Clear();
            int[] el = new int[2];
            if (zhu.dcfdj != "")
            {
                if (zhu.dcfdj.Contains("#"))
                {
                    // The whole value must be digits '#' digits. Any other text leaves the groups
                    // empty, and int.Parse then throws.
                    string pattern = "^(\\d+)#(\\d+)$";
                    Match match = Regex.Match(zhu.dcfdj, pattern);
                    el[0] = int.Parse(match.Groups[1].Value);
                    el[1] = int.Parse(match.Groups[2].Value);
                }
                else
                {
                    el[0] = int.Parse(zhu.dcfdj);
                    el[1] = el[0];
                }
            }
            else
            {
                el[0] = zhu.cg;
                el[1] = el[0];
            }

            int[] dj = new int[2];
            if (zhu.dcdj != "")
            {
                if (zhu.dcdj.Contains("#"))
                {
                    string pattern = "^(\\d+)#(\\d+)$";
                    Match match = Regex.Match(zhu.dcdj, pattern);
                    dj[0] = int.Parse(match.Groups[1].Value);
                    dj[1] = int.Parse(match.Groups[2].Value);
                }
                else
                {
                    dj[0] = int.Parse(zhu.dcdj);
                    dj[1] = dj[0];
                }
            }

            // Bars whose joint type from met.jtxs is "T标" take dj, or, when dcdj is empty, zhu.cg
            // plus met.djcd rounded with step 10. Other bars take el. With "1200#1700", bars 1, 3
            // and 5 get 1200 and bars 2 and 4 get 1700.
            for (int i = 0; i < zhjgg.Count; i++)
            {
                if (met.jtxs(met.gjzj(zhjgg[i]), p_setup.jtxs) == "T标")
                {
                    if (zhu.dcdj != "")
                    {
                        zhjcd.Add(dj[i % 2]);
                    }
                    else
                    {
                        zhjcd.Add(met.ceiling(zhu.cg + met.djcd(zhjgg[i], zhu.mgcs, p_setup.djxs), 10));
                    }
                }
                else
                {
                    zhjcd.Add(el[i % 2]);
                }
            }
        }
        /// <summary>
        /// Fills lssj from one of four forms, checked in this order. Exactly zhjgs ';'-separated
        /// numbers are taken one per bar. Two numbers without '#' alternate. Any '#' starts from
        /// the jd1/jd2 alternation and then applies overrides. Anything else gives the plain
        /// alternation.
        /// </summary>
        private void zhuzhuangchang(string shuju)
        {
            lssj.Clear();
            string[] data = shuju.Split(';');
            if (data.Length == zhu.zhjgs)
            {
                for (int i = 0; i < data.Length; i++) lssj.Add(int.Parse(data[i]));
            }
            else if (data.Length == 2 && !shuju.Contains("#"))
            {
                for (int i = 0; i < zhjgg.Count; i++) lssj.Add(int.Parse(data[i % 2]));
            }
            else if (shuju.Contains("#"))
            {
                for (int i = 0; i < zhjgg.Count; i++)
                {
                    if (i % 2 == 0) lssj.Add(zhu.jd1); else lssj.Add(zhu.jd2);
                }
                int jh = 0;
                int llh = 0;
                for (int j = 0; j < data.Length; j++)
                {
                    // An override is "n#v" with a one- or two-digit bar number, or "a-b#v" for
                    // bars a to b inclusive. "3#500;5-8#650" sets bar 3 to 500 and bars 5, 6, 7
                    // and 8 to 650. An entry whose '#' sits at position 0 changes nothing.
                    jh = data[j].IndexOf('#');
                    int a = int.Parse(data[j].Substring(jh + 1));
                    if (jh > 0 && jh < 3)
                    {
                        lssj[int.Parse(data[j].Substring(0, jh)) - 1] = a;
                    }
                    else if (jh > 2)
                    {
                        llh = data[j].IndexOf('-');
                        int c = int.Parse(data[j].Substring(0, llh));
                        int d = int.Parse(data[j].Substring(llh + 1, jh - llh - 1));
                        for (int k = c - 1; k < d; k++)
                        {
                            lssj[k] = a;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < zhjgg.Count; i++)
                {
                    if (i % 2 == 0) lssj.Add(zhu.jd1); else lssj.Add(zhu.jd2);
                }
            }
        }
        /// <summary>
        /// Takes the joint types as given when the ';' list has exactly zhjgs entries. Otherwise
        /// each bar gets met.jtxs for its diameter.
        /// </summary>
        private void xiajietou(string shuju)
        {
            xjt.Clear();
            string[] data = shuju.Split(';');
            if (data.Length == zhu.zhjgs)
            {
                for (int i = 0; i < data.Length; i++) xjt.Add(data[i]);
            }
            else
            {
                for (int i = 0; i < zhu.zhjgs; i++) xjt.Add(met.jtxs(met.gjzj(zhjgg[i]), p_setup.jtxs));
            }
        }
        /// <summary>
        /// Same rule as xiajietou, but fills sjt from the second string.
        /// </summary>
        private void shangjietou(string shuju)
        {
            sjt.Clear();
            string[] data = shuju.Split(';');
            if (data.Length == zhu.zhjgs)
            {
                for (int i = 0; i < data.Length; i++) sjt.Add(data[i]);
            }
            else
            {
                for (int i = 0; i < zhu.zhjgs; i++) sjt.Add(met.jtxs(met.gjzj(zhjgg[i]), p_setup.jtxs));
            }
        }
        /// <summary>
        /// The baseline is each bar's bend from zhu.dmw when bw is "下层", and 0 otherwise. Overrides
        /// then use the "n#v" and "a-b#v" forms from zhuzhuangchang.
        /// </summary>
        private void zhidingmaowanchangdu(string zlx, string bw, string shuju)
        {
            zdwmcd.Clear();
            if (bw == "下层")
            {
                for (int i = 0; i < zhu.zhjgs; i++)
                {
                    zdwmcd.Add(maowanchangdu(zhu.dmw, zhjgg[i]));
                }
            }
            else
            {
                for (int i = 0; i < zhu.zhjgs; i++)
                {
                    zdwmcd.Add(0);
                }
            }
            if (shuju != "")
            {
                // For "角筋" with a non-empty zhu.jiaojin, the overrides are skipped and the
                // baseline is kept.
                if (zlx == "角筋" && zhu.jiaojin != "") return;
                string[] data = shuju.Split(';');
                int jh = 0;
                int llh = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    jh = data[i].IndexOf('#');
                    int a = int.Parse(data[i].Substring(jh + 1));
                    if (jh > 0 && jh < 3)
                    {
                        zdwmcd[int.Parse(data[i].Substring(0, jh)) - 1] = a;
                    }
                    else if (jh > 2)
                    {
                        llh = data[i].IndexOf('-');
                        int c = int.Parse(data[i].Substring(0, llh));
                        int d = int.Parse(data[i].Substring(llh + 1, jh - llh - 1));
                        for (int k = c - 1; k < d; k++)
                        {
                            zdwmcd[k] = a;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Marks listed bars with 1 and all others with 0. The value after '#' is ignored, so "2#0"
        /// still marks bar 2. When shuju names no bar, every flag stays 0.
        /// </summary>
        private void zhidingchajin(string shuju)
        {
            zdcj.Clear();
            for (int i = 0; i < zhu.zhjgs; i++) zdcj.Add(0);
            int jh = 0;
            int llh = 0;
            string[] data = shuju.Split(';');
            for (int i = 0; i < data.Length; i++)
            {
                jh = data[i].IndexOf('#');
                if (jh > 0 && jh < 3)
                {
                    zdcj[int.Parse(data[i].Substring(0, jh)) - 1] = 1;
                }
                else if (jh > 2)
                {
                    llh = data[i].IndexOf('-');
                    int b = int.Parse(data[i].Substring(0, llh));
                    int c = int.Parse(data[i].Substring(llh + 1, jh - llh - 1));
                    for (int k = b - 1; k < c; k++)
                    {
                        zdcj[k] = 1;
                    }
                }
            }
        }
        /// <summary>
        /// Builds one row per bar, sorts them, and merges rows with the same wmx key. The gjm
        /// flags pick the columns: "wm", "ncd", "zdwm", "xj", "sj", "bj" and "cj". At least one row
        /// must remain after "cj" filtering, because the last row is read directly.
        /// </summary>
        public DataTable xiangtonghebing(string gjm)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("h", typeof(int));
            dt.Columns.Add("gj", typeof(string));
            dt.Columns.Add("cdz", typeof(string));
            dt.Columns.Add("zj", typeof(int));
            dt.Columns.Add("gs", typeof(int));
            dt.Columns.Add("fw", typeof(int));
            dt.Columns.Add("wmxj", typeof(string));
            dt.Columns.Add("wmxsj", typeof(string));
            dt.Columns.Add("wmx", typeof(string));
            dt.Columns.Add("cdj", typeof(string));
            dt.Columns.Add("jgs", typeof(string));
            for (int i = 0; i < zhu.zhjgs; i++)
            {
                DataRow row = dt.NewRow();
                row["h"] = i + 1;
                row["gj"] = zhjgg[i];
                row["cdz"] = zhjcd[i];
                // "zdwm" also contains "wm", so it is excluded here to reach its own branch.
                // "wmcj" takes this branch. The wmx key concatenates values with no separator, and
                // only rows with equal keys merge.
                if (gjm.Contains("wm") && !gjm.Contains("zdwm"))
                {
                    row["zj"] = xmwcd[i];
                    row["wmx"] = zhjgg[i] + zhjcd[i] + xmwcd[i];
                }
                else if (gjm.Contains("ncd"))
                {
                    row["wmx"] = zhjgg[i] + zhjcd[i];
                }
                else
                {
                    if (gjm.Contains("zdwm"))
                    {
                        row["fw"] = zdwmcd[i];
                        row["wmxj"] = xjt[i];
                        row["wmxsj"] = sjt[i];
                        row["wmx"] = zhjgg[i] + zhjcd[i] + xjt[i] + sjt[i] + zdwmcd[i];
                    }
                    else if (gjm.Contains("xj"))
                    {
                        row["fw"] = zdwmcd[i];
                        row["wmxj"] = xjt[i];
                        row["wmx"] = zhjgg[i] + zhjcd[i] + xjt[i] + zdwmcd[i];
                    }
                    else if (gjm.Contains("sj"))
                    {
                        row["zj"] = xmwcd[i];
                        row["fw"] = zdwmcd[i];
                        row["wmx"] = zhjgg[i] + zhjcd[i] + xmwcd[i] + zdwmcd[i];
                    }
                }
                row["gs"] = 1;
                dt.Rows.Add(row);
            }
            // The jgs marks read by the callers' remarks exist only when gjm contains "bj". They
            // alternate "b-" and "h+" around the four corners.
            if (gjm.Contains("bj"))
            {
                dt.Rows[jiao1 - 1]["jgs"] = "b-";
                dt.Rows[jiao2 - 1]["jgs"] = "h+";
                dt.Rows[jiao3 - 1]["jgs"] = "b-";
                dt.Rows[jiao4 - 1]["jgs"] = "h+";
            }
            if (gjm.Contains("cj"))
            {
                // Walks backwards so each RemoveAt never shifts a row still to be visited. This
                // keeps row i aligned with zdcj[i], which must already be filled by zhidingchajin.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    dt.Rows[i]["fw"] = zdcj[i];
                    if (zdcj[i] == 0)
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }
            }
            // Sorting puts equal wmx keys next to each other, so the upward walk below can
            // merge them.
            dt.DefaultView.Sort = "gj desc,cdz desc,fw asc,wmxsj desc,wmxj desc";
            DataTable tt = dt.DefaultView.ToTable();
            // Seeds the merge with the last row. Example: sorted rows X(key k, cdz 900), Y(k,
            // 900), Z(m, 800). Z starts with cdj "800pl". Y differs, so it starts a new run. X
            // matches, so X gets gs 2 and cdj "900pl900pl", Y is removed, and two rows remain.
            string jz = tt.Rows[tt.Rows.Count - 1]["wmx"] + "";
            string max1 = tt.Rows[tt.Rows.Count - 1]["wmxsj"] + "" + tt.Rows[tt.Rows.Count - 1]["cdz"] + "pl";
            string zx = "";
            // This local gs shadows the field of the same name.
            int gs = 1;
            tt.Rows[tt.Rows.Count - 1]["cdj"] = max1;
            // Walks upward from the last row. Each run of equal wmx is collapsed into its topmost
            // row: the "pl" fragments are concatenated into cdj and gs holds the run length. The
            // row below is removed after each merge.
            for (int i = tt.Rows.Count - 2; i >= 0; i--)
            {
                zx = tt.Rows[i]["wmxsj"] + "" + tt.Rows[i]["cdz"] + "pl";
                if (jz.Equals(tt.Rows[i]["wmx"] + ""))
                {
                    max1 = zx + max1;
                    gs++;
                    tt.Rows[i]["gs"] = gs;
                    tt.Rows.RemoveAt(i + 1);
                }
                else
                {
                    max1 = zx;
                    jz = tt.Rows[i]["wmx"] + "";
                    gs = 1;
                }
                tt.Rows[i]["cdj"] = max1;
            }
            return tt;
        }
        /// <summary>
        /// Recomputes zhjcd with dingchizhujinchangdu and merges with "ncd", so bars group by spec
        /// and length only.
        /// </summary>
        private void louceng_zhitiaozhujin(DataTable dt, string zlx)
        {
            dingchizhujinchangdu();
            //合并
            DataTable tt = xiangtonghebing(zlx + "ncd");
            for (int i = 0; i < tt.Rows.Count; i++)
            {
                // Columns 1 to 5 of the caller's table are filled and column 0 is left untouched,
                // so dt needs at least six columns.
                DataRow row = dt.NewRow();
                gg = tt.Rows[i]["gj"] + "";
                met.gs_jb_zj(gg, ref gs, ref jb, ref zj);
                // gs from met.gs_jb_zj is replaced by the merged row count, and zhu.sl above 1 is
                // shown as "count*sl".
                gs = (int)tt.Rows[i]["gs"];
                jtxs = met.jtxs(zj, p_setup.jtxs);
                string jbz = "";
                if (jtxs == "T标") jbz = "±0.000 ";
                else if (jtxs == "I标") jbz = "结顶 ";
                row[1] = tt.Rows[i]["cdj"] + jbz;
                row[2] = gg;
                row[3] = 10000;
                if (zhu.sl > 1) row[4] = gs + "*" + zhu.sl; else row[4] = gs;
                bz = "";
                if (jtxs == "T标") bz = "竖向弯折，T标:-0.05-" + met.djcd(gg, zhu.mgcs, p_setup.djxs) + "-净跨"; else if (jtxs == "I标") bz = "竖向直锚";
                //添加备注
                if (tt.Rows.Count > 2)
                {
                    string cc = tt.Rows[i]["jgs"] + "";
                    row[5] = cc + bz;
                }
                else
                {
                    row[5] = bz;
                }
                dt.Rows.Add(row);
            }
        }
        /// <summary>
        /// Reached only from louceng_zhujin with gjm "标准" or "端柱", so the bend baseline in
        /// zhidingmaowanchangdu is zeros and only zhu.zdmw sets bends.
        /// </summary>
        private void louceng_duozhongzhujin(DataTable dt, string zlx, string gjm)
        {
            //获取主筋长度
            zhuzhuangchang(zhu.bczc);
            // Copies are needed because each zhuzhuangchang call clears and refills lssj.
            xzzc = new List<int>(lssj);
            zhuzhuangchang(zhu.sczc);
            szzc = new List<int>(lssj);
            //获取下锚头 上锚头
            xiajietou(zhu.bcjt);
            if (gjm != "刚过板底") shangjietou(zhu.scjt);
            zhidingmaowanchangdu(zlx, gjm, zhu.zdmw);
            zhjcd.Clear();
            int zdbhfh = 0;
            for (int i = 0; i < zhu.zhjgs; i++)
            {
                // A bar without a specified bend adds its upper value. With cg 3000, lower 500 and
                // upper 700, it gets 3200. A bar with a bend subtracts p_setup.zdbhc instead, so
                // if zdbhc is 40 it gets 2460.
                if (zdwmcd[i] == 0) zdbhfh = szzc[i]; else zdbhfh = -p_setup.zdbhc;
                zhjcd.Add(zhu.cg - xzzc[i] + zdbhfh);
            }
            //合并
            DataTable dd = xiangtonghebing(zlx + "zdwm");
            for (int i = 0; i < dd.Rows.Count; i++)
            {
                DataRow row = dt.NewRow();
                gg = dd.Rows[i]["gj"] + "";
                met.gs_jb_zj(gg, ref gs, ref jb, ref zj);
                gs = (int)dd.Rows[i]["gs"];
                jtxs = met.jtxs(zj, p_setup.jtxs);
                int lsd = 0;
                // For "T标" the met.djcd length is added to the merged length.
                int max1 = met.TextToInt(dd.Rows[i]["cdz"] + "");
                string max2 = "";
                if (jtxs == "T标")
                {
                    lsd = met.djcd(gg, zhu.mgcs, p_setup.djxs);
                    max1 = max1 + lsd;
                    max2 = "±0.000 ";
                }
                if (jtxs == "I标") max2 = "结顶 ";
                if (jtxs == "I标" && dd.Rows[i]["cdj"].ToString().Contains(""))
                {
                    // zm is the merged cdj text from its third character. It is cleared when it
                    // equals gg without its first character.
                    string zm = dd.Rows[i]["cdj"].ToString().Substring(2);
                    if (zm == gg.Substring(1)) zm = "";
                    // A fw above p_setup.wmccyfs gives "竖向短锚". A smaller positive fw gives
                    // "竖向端部弯折". A fw of 0 gives the form with ",切除外露竖筋".
                    if ((int)dd.Rows[i]["fw"] > p_setup.wmccyfs)
                    {
                        max2 = "竖向短锚" + zm;
                    }
                    else if ((int)dd.Rows[i]["fw"] > 0 || !dd.Rows[i]["cdj"].ToString().Contains(""))
                    {
                        max2 = "竖向端部弯折" + zm;
                    }
                    else max2 = "竖向端部弯折," + zm + ",切除外露竖筋";
                }
                // A bend of 6 or more is written after a NUL character, and the code depends on
                // p_setup.fdmwzjjtxx. A smaller value gives plain length text and code 10000.
                if ((int)dd.Rows[i]["fw"] > 5)
                {
                    row[1] = max1 + "\0" + dd.Rows[i]["fw"] + max2;
                    if (p_setup.fdmwzjjtxx) row[3] = 62021; else row[3] = 20002;
                }
                else
                {
                    row[1] = max1 + max2;
                    row[3] = 10000;
                }
                row[2] = gg;
                if (zhu.sl > 1) row[4] = gs + "*" + zhu.sl; else row[4] = gs;
                bz = "";
                if (jtxs == "T标") bz = "竖向弯折，T标:" + lsd + "-净跨"; else if (jtxs == "I标") bz = "竖向直锚";
                if (dd.Rows.Count > 2)
                {
                    string cc = dd.Rows[i]["jgs"] + "";
                    row[5] = cc + bz;
                }
                else
                {
                    row[5] = bz;
                }
                dt.Rows.Add(row);
            }
        }
        public void chajin_zhujin(ref DataTable dt, string zlx)
        {
            // Rebuilds lengths and bends first, so this needs zhjgg and, when jjcd is set, the
            // corner positions.
            chajin_maowanzhuangchang();
            DataTable tt = xiangtonghebing(zlx + "wm");
            for (int i = 0; i < tt.Rows.Count; i++)
            {
                DataRow row = dt.NewRow();
                gg = tt.Rows[i]["gj"] + "";
                met.gs_jb_zj(gg, ref gs, ref jb, ref zj);
                // zj holds the lower bend from xmwcd, which also selects the code from zjxh.
                d1 = (int)tt.Rows[i]["zj"];
                dybh = zjxh(jb, d1, 0);
                gs = (int)tt.Rows[i]["gs"];
                jtxs = met.jtxs(zj, p_setup.jtxs);
                // For gjfl containing "一级", zhu.cg is added to the value met.TextToInt reads from
                // cdj. Otherwise the cdj text is used as it is. "T标" bars get a trailing comma.
                if (zhu.gjfl.Contains("一级"))
                {
                    if (d1 > 0)
                        row[1] = d1 + "," + (met.TextToInt(tt.Rows[i]["cdj"] + "") + zhu.cg);
                    else
                        row[1] = (met.TextToInt(tt.Rows[i]["cdj"] + "") + zhu.cg);
                    row[1] += (jtxs == "T标" ? "," : "");
                }
                else
                {
                    if (d1 > 0)
                        row[1] = d1 + "," + tt.Rows[i]["cdj"];
                    else
                        row[1] = tt.Rows[i]["cdj"];
                    row[1] += (jtxs == "T标" ? "," : "");
                }

                row[2] = gg;
                row[3] = dybh;
                if (zhu.sl > 1) row[4] = gs + "*" + zhu.sl; else row[4] = gs;
                //添加备注
                if (tt.Rows.Count > 2)
                {
                    string cc = tt.Rows[i]["jgs"] + "";
                    if (zhu.jjcd > 0 && cc.Contains("h+"))
                    {
                        row[5] = cc + "," + zhu.jjcd + "(h+-b)";
                    }
                    else
                    {
                        row[5] = cc + "," + jichuneichangdu(zhu.jcncd, gg) + "(b-h)";
                    }
                }
                else
                {
                    row[5] = "b-" + jichuneichangdu(zhu.jcncd, gg) + "(-b)";
                }
                dt.Rows.Add(row);
            }
        }
        public void chajinlianshangwan_zhujin(ref DataTable dt, string zlx)
        {
            // Rebuilds bends and lengths directly. Length is cg plus in-length minus
            // p_setup.zdbhc, with no jd1/jd2 alternation.
            xmwcd.Clear();
            zhjcd.Clear();
            for (int i = 0; i < zhjgg.Count; i++)
            {
                
                xmwcd.Add(maowanchangdu(zhu.cjmw, zhjgg[i]));
                zhjcd.Add(zhu.cg + jichuneichangdu(zhu.jcncd, zhjgg[i])- p_setup.zdbhc) ;
            }
            // "下层" makes the baseline bends come from zhu.dmw before the zdmw overrides.
            zhidingmaowanchangdu(zlx, "下层", zhu.zdmw);
            //合并
            DataTable tt = xiangtonghebing(zlx + "sj");
            for (int i = 0; i < tt.Rows.Count; i++)
            {
                DataRow row = dt.NewRow();
                gg = tt.Rows[i]["gj"] + "";
                met.gs_jb_zj(gg, ref gs, ref jb, ref zj);
                d1 = (int)tt.Rows[i]["zj"];
                d3 = (int)tt.Rows[i]["fw"];
                gs = (int)tt.Rows[i]["gs"];
                // With d1 = 200, cdj "3500pl" and d3 = 150, this gives "200,3500pl,753 150". A
                // zero d1 or d3 drops its part.
                row[1] = (d1 > 0 ? d1 + "," : "") + tt.Rows[i]["cdj"] + (d3 > 0 ? ",753 " + d3 : "");
                row[2] = gg;
                row[3] = 30201;
                if (zhu.sl > 1) row[4] = gs + "*" + zhu.sl; else row[4] = gs;
                //添加备注
                if (tt.Rows.Count > 2)
                {
                    string cc = tt.Rows[i]["jgs"] + "";
                    if (zhu.jjcd > 0 && cc.Contains("h+"))
                    {
                        row[5] = cc + "," + zhu.jjcd + "(h+-b)";
                    }
                    else
                    {
                        row[5] = cc + "," + jichuneichangdu(zhu.jcncd, gg) + "(b-h)";
                    }
                }
                else
                {
                    row[5] = "b-" + jichuneichangdu(zhu.jcncd, gg) + "(-b)";
                }
                dt.Rows.Add(row);
            }
        }
        public void louceng_chajin(ref DataTable dt, string zlx)
        {
            // Only bars flagged in zhu.zdcj survive the "cj" filter. Their fw is overwritten with
            // the flag 1 before sorting.
            chajin_maowanzhuangchang();
            zhidingchajin(zhu.zdcj);
            DataTable tt = xiangtonghebing(zlx + "wmcj");
            for (int i = 0; i < tt.Rows.Count; i++)
            {
                DataRow row = dt.NewRow();
                gg = tt.Rows[i]["gj"] + "";
                met.gs_jb_zj(gg, ref gs, ref jb, ref zj);
                d1 = (int)tt.Rows[i]["zj"];
                gs = (int)tt.Rows[i]["gs"];
                jtxs = met.jtxs(zj, p_setup.jtxs);
                // The code is 62022 when the bar has a lower bend and 62023 when it does not.
                if (d1 > 0)
                {
                    dybh = 62022;
                    row[1] = d1 + "," + (tt.Rows[i]["cdj"]);
                }
                else
                {
                    dybh = 62023;
                    row[1] = tt.Rows[i]["cdj"] + "";
                }
                row[1] += (jtxs == "T标" ? "竖向弯折，T标:-0.05-" : "竖向直锚") + "\n延长布置" ;
                row[2] = gg;
                row[3] = dybh;
                if (zhu.sl > 1) row[4] = gs + "*" + zhu.sl; else row[4] = gs;
                string cc = tt.Rows[i]["cdj"] + "";
                row[5] = "弯折,"+cc + ",切除外露竖筋,"+(jichuneichangdu(zhu.jcncd, gg)) +"(b-h)";
                dt.Rows.Add(row);
            }
        }
        /// <summary>
        /// Only the four gjfl values tested here add rows, and any other value leaves dt unchanged.
        /// For "一级抗震" and "二级抗震", a value in dcfdj or dcdj selects the fixed-length path.
        /// </summary>
        public void louceng_zhujin(ref DataTable dt, string zlx)
        {
            //按分类判断主筋长度
            if (zhu.gjfl == "一级抗震" || zhu.gjfl == "二级抗震")
            {
                if (zhu.dcfdj != "" || zhu.dcdj != "")
                {
                    louceng_zhitiaozhujin(dt, zlx);
                }
                else
                {
                    louceng_duozhongzhujin(dt, zlx, "标准");
                }
            }
            else if (zhu.gjfl == "一级非抗震" || zhu.gjfl == "二级非抗震")
            {
                louceng_duozhongzhujin(dt, zlx, "端柱");
            }
        }
        /// <summary>
        /// Expands zhu.azzj into one spec per bar and sets zhjgs from met.gjgs. The corner
        /// positions are not set here.
        /// </summary>
        public void az_huoquzhujinshuju()
        {
            zhjgg.Clear();
            zhu.zhjgs = met.gjgs(zhu.azzj);
            string[] b = zhu.azzj.Split('+');
            for (int i = 0; i < b.Length; i++)
            {
                met.gs_jb_zj(b[i], ref gs, ref jb, ref zj);
                gg = jb + zj;
                for (int j = 0; j < gs; j++)
                {
                    zhjgg.Add(gg);
                }
            }
        }
        /// <summary>
        /// Same expansion as az_huoquzhujinshuju, but from zhu.jiaojin.
        /// </summary>
        public void yz_huoquzhujinshuju()
        {
            zhjgg.Clear();
            zhu.zhjgs = met.gjgs(zhu.jiaojin);
            string[] b = zhu.jiaojin.Split('+');
            for (int i = 0; i < b.Length; i++)
            {
                met.gs_jb_zj(b[i], ref gs, ref jb, ref zj);
                gg = jb + zj;
                for (int j = 0; j < gs; j++)
                {
                    zhjgg.Add(gg);
                }
            }
        }
        /// <summary>
        /// Writes two rows for one spec. The first uses jd1 and carries the remark, and the second
        /// uses jd2 with no remark. gs / 2 is integer division, so tgs is half rounded down: 5 bars
        /// give 2 and 3, and 4 give 2 and 2.
        /// </summary>
        public void yz_chajin_zhujin(ref DataTable dt, string zlx)
        {
            met.gs_jb_zj(zhu.jiaojin, ref gs, ref jb, ref zj);
            gg = jb + zj;
            d1 = maowanchangdu(zhu.cjmw, gg);
            dybh = zjxh(jb, d1, 0);
            jtxs = met.jtxs(zj, p_setup.jtxs);
            DataRow row = dt.NewRow();
            if (zhu.gjfl.Contains("一级"))
                row[1] = (d1 > 0 ? d1 + "," : "") + (jichuneichangdu(zhu.jcncd, gg) + zhu.cg + zhu.jd1) + (jtxs == "T标" ? "," : "");
            else
                row[1] = (d1 > 0 ? d1 + "," : "") + (jichuneichangdu(zhu.jcncd, gg) + zhu.jd1) + (jtxs == "T标" ? "," : "");
            row[2] = gg;
            row[3] = dybh;
            int tgs = (int)Math.Round(gs / 2 + 0.1);
            if (zhu.sl > 1) row[4] = tgs + "*" + zhu.sl; else row[4] = tgs;
            row[5] = "b-" + jichuneichangdu(zhu.jcncd, gg) + "(-b)";
            dt.Rows.Add(row);

            row = dt.NewRow();
            if (zhu.gjfl.Contains("一级"))
                row[1] = (d1 > 0 ? d1 + "," : "") + (jichuneichangdu(zhu.jcncd, gg) + zhu.cg + zhu.jd2) + (jtxs == "T标" ? "," : "");
            else
                row[1] = (d1 > 0 ? d1 + "," : "") + (jichuneichangdu(zhu.jcncd, gg) + zhu.jd2) + (jtxs == "T标" ? "," : "");
            row[2] = gg;
            row[3] = dybh;
            int bgs = gs - tgs;
            if (zhu.sl > 1) row[4] = bgs + "*" + zhu.sl; else row[4] = bgs;
            dt.Rows.Add(row);
        }
    }
}
