/*
 * Works out bar counts, cut sizes and remark text for the column held in zhu, using its text
 * fields and the settings in p_setup, and appends the results as rows to a DataTable supplied by
 * the caller. Each public entry point first runs gujinshuju (az_gujinjisuan does not), which
 * parses zhu into shared fields such as bc_cc, hc_cc, bc_zs and bc_ngk. The count helpers and
 * gujinlagou_cc_dybh then read those fields. gujinlagou_cc_dybh and loucenggujin_gs_bz return
 * their results through fields and ref arguments, not return values, so each row must be written
 * before the next helper call overwrites them.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;

using Publics;


namespace Pillar
{
    /// <summary>
    /// Holds the parsed sizes and counts as fields. zhu and p_setup must be assigned before any
    /// public method is called, because every calculation reads them directly.
    /// </summary>
    public class Gujin
    {
        public Zhu zhu; public PillarSetup p_setup; public GlobalSetup g_setup; Methods met;

        //基本固筋属性
        string gg, jb;
        /// <summary>
        /// gs is the shared count for the row being built. jb, zj, jj1 and jj2 are filled by
        /// met.gujinshuju in loucenggujin_gs_bz, and jj1 &lt; jj2 selects the zoned counting
        /// scheme.
        /// </summary>
        float zj; int gs; float jj1, jj2; int wggs; string dybh, bz;
        int gj_cc1, gj_cc2, lg_cc, bc_cc, hc_cc;
        /// <summary>
        /// The _zs values are the per-side totals parsed from zhu.gjlx. The _tgs values are the
        /// number of gaps an inner piece spans, and the _ngk values are the computed inner widths.
        /// </summary>
        int bc_zs, hc_zs, bc_tgs, hc_tgs, bc_ngk, hc_ngk;
        float wg_zj, ng_zj;

        public Gujin()
        {
            met = new Methods();
            // bc_cc and hc_cc stay 0 until gujinshuju runs, so a helper called before that sees
            // zero side sizes.
            bc_cc = 0; hc_cc = 0;
        }

        /// <summary>
        /// 往固筋表中添加数据
        /// </summary>
        private void ToDataTable(DataTable dt, String dr1, String dr2, String dr3, String dr4, String dr5)
        {
            // Only columns 1 to 5 are filled, so dt needs at least six columns; column 0 is left
            // at the table's default.
            DataRow drInsert = dt.NewRow();
            drInsert[1] = dr1;
            drInsert[2] = dr2;
            drInsert[3] = dr3;
            drInsert[4] = dr4;
            drInsert[5] = dr5;
            dt.Rows.Add(drInsert);
        }

        //固筋计算前的准备工作
        private void gujinshuju()
        {
            string guize2; Match m2;
            // An empty zhu.gjlx means a default of 2 per side, which gives no inner rows, because
            // those rows need more than 2.
            if (zhu.gjlx != "")
            {
                guize2 = Mark.ToString(22056);
                m2 = Regex.Match(zhu.gjlx, guize2);
                bc_zs = met.TextToInt(m2.Groups[1].Value);
                hc_zs = met.TextToInt(m2.Groups[2].Value);
            }
            else { bc_zs = 2; hc_zs = 2; }
            // zhu.jm must be non-empty, since Substring(0, 1) throws on an empty string.
            if (zhu.jm.Substring(0, 1) == Mark.ToString(22090))
            {
                Regex guize1 = new Regex(Mark.ToString(22096));
                // A single size is applied to both sides. zhu.bc_gs and zhu.hc_gs are overwritten
                // with 2, and the inner widths are fixed at 200. bc_tgs, hc_tgs, wg_zj and ng_zj
                // are not updated on this path and keep earlier values.
                bc_cc = met.TextToInt(guize1.Match(zhu.jm).Value); hc_cc = bc_cc;
                zhu.bc_gs = 2; zhu.hc_gs = 2;
                bc_ngk = 200; hc_ngk = 200;
            }
            else
            {
                string gjspec="",gjspec_="";
                string guize1 = Mark.ToString(22112);Match m1 = Regex.Match(zhu.jm, guize1);
                gjspec = m1.Groups[1].Value;
                gjspec_ = m1.Groups[2].Value;
                // The first captured group sets the bc side and the second sets the hc side.
                bc_cc = met.szlj(gjspec); hc_cc = met.szlj(gjspec_);
                if (zhu.gjlx.Contains(Mark.ToString(22158)))
                {
                    guize2 = Mark.ToString(22164);
                    m2 = Regex.Match(zhu.gjlx, guize2);
                    // The captured figure minus one is stored, so the remark built later shows it
                    // again as bc_tgs + 1.
                    bc_tgs = met.TextToInt(m2.Groups[1].Value) - 1;
                    hc_tgs = met.TextToInt(m2.Groups[2].Value) - 1;
                }
                else { bc_tgs = 1; hc_tgs = 1; }

                wg_zj = met.gjzj(zhu.gj1); ng_zj = met.gjzj(zhu.gj2);

                // The clear width (side minus two covers, two outer diameters and one jiaojin_zj)
                // is split into bc_gs + 1 gaps and multiplied by bc_tgs. Two inner diameters, one
                // jiaojin_zj and ngkdtz are added, and the sum goes to CeilModulus with ngqzms.
                // Because wg_zj is a float, the division is not an integer division. Example: (600
                // - 2*20 - 2*10 - 25) / (3 + 1) * 1 + 2*8 + 25 + 0 = 169.75 before rounding.
                bc_ngk = met.CeilModulus((bc_cc - p_setup.kzbhc * 2 - wg_zj * 2 - zhu.jiaojin_zj) / (zhu.bc_gs + 1) * bc_tgs + ng_zj * 2 + zhu.jiaojin_zj + p_setup.ngkdtz, p_setup.ngqzms);
                hc_ngk = met.CeilModulus((hc_cc - p_setup.kzbhc * 2 - wg_zj * 2 - zhu.jiaojin_zj) / (zhu.hc_gs + 1) * hc_tgs + ng_zj * 2 + zhu.jiaojin_zj + p_setup.ngkdtz, p_setup.ngqzms);
            }
        }

       
        private int gudinggu_sl(string nwg)
        {
            int sl = 0;
            // IndexOf returns -1 when the marker is missing, and > 0 also rules out a marker at
            // position 0. Only then is the text after the marker read as the count. Otherwise the
            // whole zhu.gdg string goes to met.szlj.
            if (nwg == Mark.ToString(22190) && zhu.gdg.IndexOf(Mark.ToString(22198)) > 0)
            {
                sl = met.TextToInt(zhu.gdg.Substring(zhu.gdg.IndexOf(Mark.ToString(22204)) + 1));
            }
            else sl = met.szlj(zhu.gdg);
            return sl;
        }

        private void loucenggujin_gs_bz(string pj, ref int zgs, ref string bz0)
        {
            // zgs is often the gs field itself (callers pass ref gs), so resetting it here also
            // resets gs.
            zgs = 0;bz0 = "";
            int gs2 = 0; string gs2s = "";string str = "";
            // gs2 is an extra count taken from zhu.gdg. When gs2s is set, it appears in the remark
            // as text instead of being added into the fourth figure.
            if (!zhu.gj1.Contains(Mark.ToString(22210)) && zhu.gdg != "" && zhu.gjfl.Contains(Mark.ToString(22216)))
            {
                gs2 = met.szlj(zhu.gdg);
                gs2s = Mark.ToString(22224) + gs2;
            }
            else if (zhu.gdg.Contains(Mark.ToString(22232))) gs2 = met.IsNumeric(zhu.gdg);

            if (zhu.djjg > 0) str = Mark.ToString(22238) + zhu.djjg;  

            int zgs1a = 0, zgs1b;
            // The zone length is never below 500 or below the larger side. Example: cg 3600 and
            // lianggao 600 give 3000 / 6 = 500 (integer division). With sides 600 and 500, zgs1a =
            // 600, and zgs1b is 3000 / 3 = 1000 when gjfl contains either marker.
            int szhg = Math.Max(Math.Max(bc_cc, hc_cc), 500);
            zgs1a = Math.Max((zhu.cg - zhu.lianggao) / 6, szhg);
            if (zhu.gjfl.Contains(Mark.ToString(22246)) || zhu.gjfl.Contains(Mark.ToString(22252))) zgs1b = Math.Max((zhu.cg - zhu.lianggao) / 3, szhg);
            else zgs1b = zgs1a;
            int zgs1 = 0, zgs2 = 0, zgs3 = 0,zgs4 = 0,zgs0; zgs0 = 0;
            // Parses pj into the count, jb, zj and both spacings. It also writes the gs field,
            // which is separate from zgs only when the caller passes another variable.
            met.gujinshuju(pj, ref gs, ref jb, ref zj, ref jj1, ref jj2, ref zgs0);
            if (jj1 < jj2)
            {
                // Example: jj1 = 100 and zgs1b = 1000 give (1000 - 50) / 100 + 0.4 = 9.9. That
                // value goes to met.ceiling, and then 1 is added.
                zgs1 = met.ceiling((zgs1b - 50) / jj1 + 0.4, 1) + 1;    //第一种配法迭数
                zgs3 = met.ceiling((zgs1a - 50) / jj1 + 0.4, 1) + 1;     //第三种配法迭数
                zgs4 = met.ceiling((zhu.lianggao - 100) / (zhu.gj3 != "" ? met.bjjj(zhu.gj3) : jj1) + 0.4, 1) + 1;      //第四种配法 迭数
                // The middle zone is what remains after the beam depth, both jj1 zones and 100,
                // divided by jj2. It has no +1 because it sits between the other zones.
                zgs2 = met.ceiling((zhu.cg - zhu.lianggao - (zgs1 + zgs3 - 2) * jj1 - 100) / jj2 - 0.7, 1);     //第二种 配法迭数
                zgs = zgs1 + zgs2 + zgs3 + zgs4 + zhu.djjg; 
            }

            // The zoned scheme is kept only when its total is below the uniform jj1 count (cg -
            // 100) / jj1 + 1.3. Otherwise bz0 stays empty and the uniform scheme below replaces
            // zgs.
            if (jj1 < jj2 && zgs < (zhu.cg - 100) / jj1 + 1.3)
            {
                bz0 = Mark.ToString(22260) + (zhu.cg / 1000.0f) + Mark.ToString(22268) + zhu.lianggao + Mark.ToString(22278) + zgs1 + Mark.ToString(22290) + zgs2 + Mark.ToString(22298) + zgs3 +
                     Mark.ToString(22306) + (zgs4 + (gs2s == "" ? gs2 : 0)) + gs2s + str + Mark.ToString(22314) + jj1 + Mark.ToString(22322) + jj2;
            }

            if (bz0 == "")
            {
                // With zhu.gj3 set, the height above the beam is counted at jj1 and the beam zone
                // at met.bjjj(gj3) spacing.
                if (zhu.gj3 != "") { zgs = met.ceiling((zhu.cg - zhu.lianggao - 100) / jj1 + 1.3, 1) + zhu.djjg + 
                    met.ceiling((zhu.lianggao - 100) / (double)met.bjjj(zhu.gj3) + 0.4, 1) + 1; }
                else zgs = met.ceiling((zhu.cg - 100) / jj1 + 1.3, 1) + zhu.djjg;
                bz0 = Mark.ToString(22328) + (zhu.cg / 1000.0f) + Mark.ToString(22336) + zhu.lianggao + Mark.ToString(22346) + gs2s + Mark.ToString(22356) + jj1; 
            }

            int zgs5 = 0;
            // The gj3 beam-zone count is taken back out of the total, because gujinjisuan and
            // yz_loucenggujin list that zone as its own row. gs2 is added to the total here.
            if (zhu.gj3 != "") { zgs5 = met.ceiling((zhu.lianggao - 100) / (double)met.bjjj(zhu.gj3) + 0.4, 1) + 1; }
            zgs = zgs + gs2 - zgs5;
        }

        private void gujinlagou_cc_dybh(string nwg)
        {
            // Only the matching branch writes its fields. gj_cc1 and gj_cc2 survive a single-leg
            // call, and lg_cc survives a closed-shape call, so each row must be written right
            // after its own call.
            if (nwg == Mark.ToString(22364)) { gj_cc1 = hc_cc - p_setup.kzbhc * 2; gj_cc2 = bc_cc - p_setup.kzbhc * 2; dybh = Mark.ToString(22376); }
            else if (nwg == Mark.ToString(22390)) { gj_cc1 = bc_ngk; gj_cc2 = hc_cc - p_setup.kzbhc * 2; dybh = Mark.ToString(22402); }
            else if (nwg == Mark.ToString(22416)) { gj_cc1 = hc_ngk; gj_cc2 = bc_cc - p_setup.kzbhc * 2; dybh = Mark.ToString(22428); }
            else
            {
                if (nwg == Mark.ToString(22442))
                {
                    // A single leg spans one side minus two lgbhc, rounded through met.ceiling
                    // with a step of 5.
                    lg_cc = met.ceiling(hc_cc - p_setup.lgbhc * 2,5); dybh = Mark.ToString(22454);
                }
                else { lg_cc = met.ceiling(bc_cc - p_setup.lgbhc * 2,5); dybh = Mark.ToString(22468); }
            }
        }

        /// <summary>
        /// 框架梁固筋计算
        /// </summary>
        public void gujinjisuan(ref DataTable dt, string gjm, string pj)
        {
            // Refreshes every shared field from zhu before any count or size is read.
            gujinshuju();
            string ygss;

            if (gjm == Mark.ToString(22482))
            {
                gs = gudinggu_sl(Mark.ToString(22490));
                // The remark counts 2 more than bc_gs and hc_gs on each side.
                bz = Mark.ToString(22498) + (zhu.bc_gs + 2) + Mark.ToString(22506) + (zhu.hc_gs + 2) + Mark.ToString(22518);
            }
            else if (gjm == Mark.ToString(22524))
            {
                loucenggujin_gs_bz(pj, ref gs, ref bz);
                // wggs keeps the outer count, so the inner rows add the spacing remark only when
                // their count matches it.
                wggs = gs;
            }
            else if (gjm == Mark.ToString(22532))
            {
                gs = met.ceiling((zhu.lianggao - 100) / (double)met.bjjj(zhu.gj3) + 0.4, 1) + 1;
                bz = Mark.ToString(22542);
            }

            // Nothing is written when pj is empty or the count is 0. If gjm matches no mode, gs
            // still holds its value from an earlier call.
            if (pj != "" && gs > 0)
            {
                gujinlagou_cc_dybh(Mark.ToString(22552));
                gg = met.gjgg(pj);
                
                ygss = gs.ToString();
                if (zhu.sl > 1) ygss = gs + Mark.ToString(22564) + zhu.sl;
                // The outer row lists the bc-side size first.
                ToDataTable(dt, gj_cc2 + Mark.ToString(22570) + gj_cc1, gg, dybh, ygss, bz);

                // For the gj3 mode, gs and pj are left as they are, so the inner rows reuse the
                // outer count and spec.
                if (gjm == Mark.ToString(22576)) { gs = gudinggu_sl(Mark.ToString(22584)); pj = zhu.gj2; }
                else if (gjm == Mark.ToString(22592)) { loucenggujin_gs_bz(zhu.gj2, ref gs, ref bz); pj = zhu.gj2; }

                if (gs > 0)
                {
                    gg = met.gjgg(pj);
                    if (bc_zs > 3)
                    {
                        gujinlagou_cc_dybh(Mark.ToString(22600));
                        if (gjm == Mark.ToString(22612)) bz = Mark.ToString(22620) + (bc_tgs + 1) + Mark.ToString(22626);
                        else if (gjm == Mark.ToString(22632) && wggs == gs)
                        { bz = String.Concat(Mark.ToString(22640), jj1, (jj2 > 0 ? (Mark.ToString(22646) + jj2) : String.Empty)); }
                        else if (gjm == Mark.ToString(22652)) bz = Mark.ToString(22662);

                        // Inner closed pieces per set are bc_zs / 2 - 1 (integer division).
                        // Example: bc_zs 6 gives 2 and bc_zs 5 gives 1. An odd total also adds the
                        // single-leg row below.
                        ygss = (gs * (bc_zs / 2 - 1)).ToString();
                        if (zhu.sl > 1) ygss = ygss + Mark.ToString(22672) + zhu.sl;
                        // bz is kept from the previous assignment when no remark branch matched.
                        ToDataTable(dt, gj_cc1 + Mark.ToString(22678) + gj_cc2, gg, dybh, ygss, bz);
                    }
                    if (bc_zs > 2 && bc_zs % 2 > 0)
                    {
                        gujinlagou_cc_dybh(Mark.ToString(22684));
                        ygss = gs.ToString();
                        if (zhu.sl > 1) ygss = ygss + Mark.ToString(22696) + zhu.sl;
                        // Single-leg rows carry an empty remark.
                        ToDataTable(dt, lg_cc.ToString(), gg, dybh, ygss, "");
                    }

                    if (hc_zs > 3)
                    {
                        gujinlagou_cc_dybh(Mark.ToString(22702));
                        if (gjm == Mark.ToString(22714)) bz = Mark.ToString(22722) + (hc_tgs + 1) + Mark.ToString(22728);
                        else if (gjm == Mark.ToString(22734) && wggs == gs)
                        { bz = String.Concat(Mark.ToString(22742), jj1, (jj2 > 0 ? (Mark.ToString(22748) + jj2) : String.Empty)); }
                        else if (gjm == Mark.ToString(22754)) bz = Mark.ToString(22764);

                        ygss = (gs * (hc_zs / 2 - 1)).ToString();
                        if (zhu.sl > 1) ygss = ygss + Mark.ToString(22774) + zhu.sl;
                        ToDataTable(dt, gj_cc1 + Mark.ToString(22780) + gj_cc2, gg, dybh, ygss, bz);
                    }
                    if (hc_zs > 2 && hc_zs % 2 > 0)
                    {
                        gujinlagou_cc_dybh(Mark.ToString(22786));
                        ygss = gs.ToString();
                        if (zhu.sl > 1) ygss = ygss + Mark.ToString(22798) + zhu.sl;
                        ToDataTable(dt, lg_cc.ToString(), gg, dybh, ygss, "");
                    }
                }
            }
        }



        /// <summary>
        /// Returns the spec, two sizes reduced by twice azbhc, a multiplier and a type code. The
        /// single-leg shape sets only one size, reduced by twice lgbhc, so gjss[2] stays null. If
        /// neither marker is present, only gjss[0] is set.
        /// </summary>
        private string[] az_gujinshuju(string gjsj)
        {
            string[] gjss = new string[5];
            if (gjsj.Contains(Mark.ToString(22804))) gjss[0] = zhu.gj2; else gjss[0] = zhu.gj1;

            if (gjsj.Contains(Mark.ToString(22810)))
            {
                string guize = Mark.ToString(22816);
                Match m1 = Regex.Match(gjsj, guize);
                gjss[1] = (met.TextToInt(m1.Groups[Mark.ToString(22914)].Value) - p_setup.azbhc * 2).ToString();
                gjss[2] = (met.TextToInt(m1.Groups[Mark.ToString(22920)].Value) - p_setup.azbhc * 2).ToString();
                gjss[3] = m1.Groups[Mark.ToString(22926)].Value;
                if (gjsj.Contains(Mark.ToString(22932))) gjss[4] = Mark.ToString(22938);
                else if (gjsj.Contains(Mark.ToString(22952))) gjss[4] = Mark.ToString(22958);
                else if (gjsj.Contains(Mark.ToString(22972)))
                {
                    if (gjss[0].Contains(Mark.ToString(22978))) gjss[4] = Mark.ToString(22984);
                    else gjss[4] = Mark.ToString(22998);
                }
            }
            else if (gjsj.Contains(Mark.ToString(23012)))
            {
                string guize = Mark.ToString(23018);
                Match m1 = Regex.Match(gjsj, guize);                
                gjss[1] = (met.TextToInt(m1.Groups[Mark.ToString(23080)].Value) - p_setup.lgbhc * 2).ToString();
                gjss[3] = m1.Groups[Mark.ToString(23086)].Value;
                gjss[4] = Mark.ToString(23092);
            }
            return gjss;
        }

        private int az_gudinggushuliang(string gjsj)
        {
            int sl = 0;
            // Mirrors gudinggu_sl, but it tests the matched segment for the marker instead of
            // comparing to an nwg value.
            if (gjsj.Contains(Mark.ToString(23106)) && zhu.gdg.IndexOf(Mark.ToString(23112)) > 0)
            {
                sl = met.TextToInt(zhu.gdg.Substring(zhu.gdg.IndexOf(Mark.ToString(23118)) + 1));
            }
            else sl = met.szlj(zhu.gdg);
            return sl;            
        }

        /// <summary>
        /// 框架梁安装筋及架立筋计算
        /// </summary>
        public void az_gujinjisuan(ref DataTable dt, string gjm)
        {
            if (zhu.azsj.Contains(Mark.ToString(23124)) || zhu.azsj.Contains(Mark.ToString(23130)))  //对应之前的6C12(1)(配12C14)方法
            {
                zhu.azsj = zhu.azsj.Replace(Mark.ToString(23136), Mark.ToString(23142));
                zhu.azsj = zhu.azsj.Replace(Mark.ToString(23148), Mark.ToString(23154));
            }

            int bj=0;
            Regex guize = new Regex(Mark.ToString(23160));
            // Each regex match in zhu.azsj produces exactly one row.
            for (Match m = guize.Match(zhu.azsj); m.Success; m = m.NextMatch())
            {
                string[] gjss = az_gujinshuju(m.Value);
                DataRow drInsert = dt.NewRow();
                // The second size is appended only when present, which covers the null left by the
                // single-leg shape.
                drInsert[1] = gjss[1] + (!string.IsNullOrEmpty(gjss[2]) ? Mark.ToString(23236) + gjss[2] : "");
                drInsert[2] = met.gjgg(gjss[0]);
                drInsert[3] = gjss[4];
                if (gjm == Mark.ToString(23242))
                {
                    // The count is the zhu.gdg count times the multiplier from the segment.
                    gs = az_gudinggushuliang(m.Value) * met.TextToInt(gjss[3]);
                }
                else//4B18(2)(4/2B18+2B16)
                {
                    // gujinshuju is not called here, so the zone lengths use bc_cc and hc_cc from
                    // the last call, or 0 after construction.
                    loucenggujin_gs_bz(gjss[0], ref gs, ref bz);
                    gs = gs * met.TextToInt(gjss[3]);
                    // When zhu.gj1 equals zhu.gj2, only the first row gets the remark. bj counts
                    // the rows written.
                    if (!zhu.gj1.Equals(zhu.gj2) || bj == 0) { drInsert[5] = bz; }
                }

                // Column 4 gets either a string or the int gs, so its column type must accept
                // both.
                if (zhu.sl > 1) drInsert[4] = gs + Mark.ToString(23250) + zhu.sl;
                else drInsert[4] = gs;
                dt.Rows.Add(drInsert);
                bj++;
            }
        }

        public void yz_chajingujin(ref DataTable dt)
        {
            gujinshuju();

            DataRow drInsert = dt.NewRow();
            // The length is the clear bc side plus a value from met.mgcd (with p_setup.mgcs and
            // 200) scaled by djxs, rounded by met.ceiling with a step of 5.
            drInsert[1] = (bc_cc - p_setup.kzbhc * 2) + Mark.ToString(23256) +
                met.ceiling(met.mgcd(zhu.gj1, p_setup.mgcs,200) * p_setup.djxs,5) + Mark.ToString(23262);
            drInsert[2] = met.gjgg(zhu.gj1);drInsert[3] = 74205;

            gs = gudinggu_sl(Mark.ToString(23272));
            if(zhu.sl>1)drInsert[4] = gs + Mark.ToString(23280) + zhu.sl;
            else drInsert[4] =gs;        

            dt.Rows.Add(drInsert);
            drInsert = dt.NewRow();
            // Adds two wg_zj widths, which gujinshuju sets only when zhu.jm does not start with
            // its marker.
            drInsert[1] = bc_cc - p_setup.kzbhc * 2 + wg_zj * 2;
            drInsert[2] = met.gjgg(zhu.gj2);drInsert[3] = 74221;

            gs = gudinggu_sl(Mark.ToString(23286)) * 2;
            if(zhu.sl>1)drInsert[4] = gs + Mark.ToString(23294) + zhu.sl;
            else drInsert[4] = gs;      
              
            dt.Rows.Add(drInsert);
        }

        public void yz_loucenggujin(ref DataTable dt, string gjm, string pj)
        {
            gujinshuju();
            int gs1 = 0; string bz1 = "";
            // gs1 is not used afterwards. bz1, taken from zhu.gj1, is the remark on the first row
            // in every mode.
            loucenggujin_gs_bz(zhu.gj1, ref gs1, ref bz1);

            DataRow drInsert = dt.NewRow();
            if (gjm == Mark.ToString(23300))
            {
                loucenggujin_gs_bz(pj, ref gs, ref bz);
                wggs = gs;
            }
            else if (gjm == Mark.ToString(23308))
            {
                // Rounded up the same way as the matching count in gujinjisuan.
                gs = met.ceiling((zhu.lianggao - 100) / (double)met.bjjj(zhu.gj3) + 0.4, 1) + 1;
                bz = Mark.ToString(23318); 
            }

            if (pj != "" && gs > 0)
            {
                gujinshuju();
                gujinlagou_cc_dybh(Mark.ToString(23328));
                gg = met.gjgg(pj);string pos,qty;
                if (gjm != Mark.ToString(23340) && zhu.gj1.Contains(Mark.ToString(23350)))
                {
                    // The spacing is the height (cg minus lianggao when gj3 is set) divided by gs
                    // - 1, using integer division. Example: 3000 / (11 - 1) = 300, with 12 shown
                    // as gs + 1. The quantity column holds a fixed marker text, not gs.
                    pos = (bc_cc - p_setup.kzbhc * 2) + Mark.ToString(23356) + ((zhu.cg - (zhu.gj3 != "" ? zhu.lianggao : 0)) / (gs - 1)) + Mark.ToString(23362) + (gs + 1) + Mark.ToString(23368);
                    ToDataTable(dt, pos, gg, Mark.ToString(23382), zhu.sl > 1 ? (Mark.ToString(23402) + zhu.sl) : Mark.ToString(23396), bz1);
                }
                else
                {
                    pos = (bc_cc - p_setup.kzbhc * 2) + Mark.ToString(23410) + met.ceiling(met.mgcd(zhu.gj1, p_setup.mgcs,200) * p_setup.djxs,5) + Mark.ToString(23416);
                    ToDataTable(dt, pos, gg, Mark.ToString(23426), zhu.sl > 1 ? (gs + Mark.ToString(23440) + zhu.sl) : gs.ToString(), bz1);
                }

                if (gjm == Mark.ToString(23446))
                {
                    loucenggujin_gs_bz(zhu.gj2, ref gs, ref bz);pj = zhu.gj2;
                }
                if (gs > 0) 
                {
                    gg = met.gjgg(pj);
                    if (bc_zs > 3)
                    {
                        gujinlagou_cc_dybh(Mark.ToString(23454));
                        if (gjm == Mark.ToString(23466)) bz = Mark.ToString(23474) + (bc_tgs + 1) + Mark.ToString(23480);
                        else if (gjm == Mark.ToString(23486) && wggs == gs )
                        { bz = String.Concat(Mark.ToString(23494), jj1, (jj2 > 0 ? (Mark.ToString(23500) + jj2) : string.Empty)); }                         
                        else if (gjm == Mark.ToString(23506)) bz = Mark.ToString(23516);

                        qty = (gs * (bc_zs / 2 - 1)).ToString();
                        if (zhu.sl > 1) qty = qty + Mark.ToString(23526) + zhu.sl;
                        // Inner-piece remarks here get a fixed prefix in front of bz.
                        ToDataTable(dt, gj_cc1 + Mark.ToString(23532) + gj_cc2, gg, dybh, qty, Mark.ToString(23538) + bz);
                    }
                    if (bc_zs > 2 && bc_zs % 2 > 0)
                    {
                        gujinlagou_cc_dybh(Mark.ToString(23564));
                        qty = gs.ToString();
                        if (zhu.sl > 1) qty = qty + Mark.ToString(23576) + zhu.sl;
                        ToDataTable(dt, lg_cc.ToString(), gg, dybh, qty, "");
                    }

                    if (hc_zs > 3)
                    {
                        gujinlagou_cc_dybh(Mark.ToString(23582));
                        if (gjm == Mark.ToString(23594)) bz = Mark.ToString(23602) + (hc_tgs + 1) + Mark.ToString(23608);
                        else if (gjm == Mark.ToString(23614) && wggs == gs)
                        {
                            bz = String.Concat(Mark.ToString(23622), jj1, (jj2 > 0 ? (Mark.ToString(23628) + jj2) : String.Empty));
                        }                         
                        else if (gjm == Mark.ToString(23634)) bz = Mark.ToString(23644);

                        qty = (gs * (hc_zs / 2 - 1)).ToString();
                        if (zhu.sl > 1) qty = qty + Mark.ToString(23654) + zhu.sl;
                        ToDataTable(dt, gj_cc1 + Mark.ToString(23660) + gj_cc2, gg, dybh, qty, Mark.ToString(23666) + bz);
                    }
                    if (hc_zs > 2 && hc_zs % 2 > 0)
                    {
                        gujinlagou_cc_dybh(Mark.ToString(23694));
                        qty = gs.ToString();
                        if (zhu.sl > 1) qty = qty + Mark.ToString(23706) + zhu.sl;
                        ToDataTable(dt, lg_cc.ToString(), gg, dybh, qty, "");
                    }
                }
            }
        }
    }
}
