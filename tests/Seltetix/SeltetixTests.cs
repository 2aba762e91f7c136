/*
 * Checks the Seltetix beam parsers on the notation described below. This covers a beam header, a
 * chain of supports and spans, beam files read from disk, formula evaluation, the zero-run byte
 * packing, label extraction and beam styles from names. Most parsers take the text by ref and cut
 * out what they read, so tests also check what is left of it.
 */
using System.IO;
using System.Text;
using Seltetix;
using Xunit;

namespace Tests
{
    // The notation below is the one Seltetix's patterns read: name "1/2K", section
    // "CJ<w>C<h>J<h2>", waist bars "<n>X<grade>Z<d>Y", tie bars "C<g> Z<d> <rows>排" and
    // PKPM through bars ":T:2Φ25 2Φ20;B:4Φ22".
    public class SeltetixTests
    {
        [Fact]
        public void HeaderGivesNameSectionBarsAndTies()
        {
            string v = "1/2K CJ300C600J0 4X3Z12Y C8 Z10 3排 :T:2Φ25 2Φ20;B:4Φ22";
            // The flag is static and changed by each parse, so it is reset before parsing to keep
            // results independent of earlier tests.
            L_JiZhu.isJL = false; // static, flipped by every parse
            var j = new L_JiZhu(ref v, true);
            Assert.Equal("1/2K", j.Name);
            Assert.Equal("300*600", j.Jiemian.ToString());
            Assert.Equal(":T:2Φ25 2Φ20;B:4Φ22", j.TJing);
            Assert.Equal(new[] { 4, 3, 12 }, new[] { j.YaoJin.SL, j.YaoJin.JB.V, (int)j.YaoJin.ZJ });
            Assert.Equal(new[] { 10, 3 }, new[] { (int)j.Lagou.ZJ, (int)j.Lagou.JJ });
            // ToString writes the beam back in its own output notation, which differs from the
            // input notation.
            Assert.Equal("1/2K 300*600 :T:2Φ25 2Φ20;B:4Φ22 R4III12.JJ3 CI Z10 3排", j.ToString());
            // Everything but the 排 marks has been consumed from the caller's string.
            Assert.Equal("", v.Replace("排", "").Trim());
        }

        [Fact]
        public void SpansAndSupportsChain()
        {
            var d = new LiangData();
            d.Add("L600,2Φ25 2Φ20");
            d.Add("L7200B4X2Z14Y CJ250C500J0");
            d.Add("L500");
            Assert.Equal(3, d.LangS.Count);
            // Entries alternate support, span, support. ZHI(i) and KUA(i) count supports and spans
            // separately, and each entry's Lobj is its left neighbour.
            LiangZhi z0 = d.ZHI(0), z1 = d.ZHI(1);
            LiangKua k = d.KUA(0);
            Assert.Same(z0, k.Lobj);
            Assert.Same(k, z1.Lobj);
            Assert.Equal("2Φ25 2Φ20", z0.Rjing);
            Assert.Equal("", z0.Ljing);
            Assert.Equal(7200, k.Length);
            // The span's "B4X2Z14Y CJ250C500J0" comes out as section 250*500 followed by its waist
            // bars.
            Assert.Equal("250*500;R4II14.JJ2", k.BString);
            // A number list rebuilds the chain; a value under 50 drops the line.
            d.Add("600 6000 600 30");
            Assert.Equal(3, d.LangS.Count);
            // Three values 600, 6000 and 600 become support, span, support again.
            d.Add("600 6000 600");
            Assert.Equal(6000, d.KUA(0).Length);
        }

        static string Jzbz(string text)
        {
            // The file is written in GB2312, matching the encoding OpenLiang is expected to read.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text, Encoding.GetEncoding("GB2312"));
            return path;
        }

        [Fact]
        public void OpenLiangReadsEachBeam()
        {
            // Each beam is a "<n> 1, <header>, 0" line followed by a ";" line of alternating
            // support and span sizes. The second beam has five sizes, so its spans are 5000 and
            // 4000.
            string path = Jzbz("【梁数据\r\n1 1, 1/2K CJ300C600J0 4X3Z12Y, 0 [注\r\n;600 7200 600\r\n" +
                "2 1, 3/4K CJ250C500J0, 0\r\n;500 5000 500 4000 500\r\n");
            var o = new OpenLiang(path);
            Assert.Equal(2, o.LangS.Count);
            Assert.Equal("1/2K", o.LangS[0].JZ.Name);
            Assert.Equal(600, o.LangS[0].JZ.Jiemian.H);
            Assert.Equal(7200, o.LangS[0].KUA(0).Length);
            Assert.Equal(5, o.LangS[1].LangS.Count);
            Assert.Equal(4000, o.LangS[1].KUA(1).Length);
        }

        [Theory]
        [InlineData("")]
        [InlineData("1 1, CJ300C600J0 4X3Z12Y, 0\r\n;600 7200 600\r\n")]
        public void BeamWithoutNameIsNotListed(string text)
        {
            // An empty file, and a beam whose header has no name, both give no listed beams.
            Assert.Empty(new OpenLiang(Jzbz(text)).LangS);
            string v = null;
            // A header parsed from null still prints, as "L" alone.
            Assert.Equal("L", new L_JiZhu(ref v).ToString().Trim());
        }

        [Fact]
        public void FormulasEvaluateWithVariables()
        {
            // Variable names match regardless of case. Max(6000 / 3, 4000 / 4) = Max(2000, 1000) =
            // 2000.
            Assert.Equal(2000, "Max(Lu/3,Lni/4)".Eval("lu", 6000, "LNI", 4000));
            Assert.Equal(12, EString.Eval("2^3*D", "d", 1.5));
            // An expression that does not parse evaluates to 0 instead of throwing.
            Assert.Equal(0, EString.Eval("Max(", "d", 1));
            Assert.Equal("9", Formula.Eval("(a+1)*b", "a", 2, "b", 3));
            // Formula.Eval returns text and subtracts left to right: (10 − 2) − 3 = 5.
            Assert.Equal("5", Formula.Eval("10-2-3"));
            // With h = 300 the @if prefix is evaluated and removed, leaving only "2*d".
            Assert.Equal("2*d", Formula.FormatA("(@if(h>200) ?(1) : (0)) 2*d", "h", 300));
        }

        [Fact]
        public void ZeroRunsPackAndUnpack()
        {
            byte[] lone = { 0, 5, 0 };
            // Each zero is written as 0 followed by its run length: {0,5,0} becomes {0,1,5,0,1}.
            Assert.Equal(new byte[] { 0, 1, 5, 0, 1 }, Steel.NarrowA(lone));
            Assert.Equal(lone, Steel.NarrowB(Steel.NarrowA(lone)));
            byte[] run = new byte[300];
            run[299] = 7;
            // 299 zeros are more than one byte can count (255), so this round trip checks a run
            // that needs more than one count.
            Assert.Equal(run, Steel.NarrowB(Steel.NarrowA(run)));
        }

        // Bar layers are cut from the working copy, so no later part reads their text again; with
        // del the caller's string loses them too.
        [Theory]
        [InlineData("CAZCT2CAZCT2 CABCB4CABCB4", "1K-Y/CAZCT2CAZCT2/CABCB4CABCB4")]
        [InlineData("CJ300C600J0 CAZCT2CAZCT2", "1K-Y/300*600/CAZCT2CAZCT2")]
        public void LabelPartsReadBarLayersOnce(string code, string parts)
        {
            foreach (bool del in new[] { false, true })
            {
                string s = code;
                // The label parts come back joined by "/" after the 1K-Y head. The section is
                // written as 300*600 and each bar layer appears once.
                Assert.Equal(parts, (string)Steel.Extract(13, ref s, del));
                Assert.Equal(del ? "" : code, s.Trim());
            }
        }

        [Theory]
        [InlineData("XIIKL", BeamStyle.PrestressedConcreteSingle)]
        [InlineData("IIL", BeamStyle.GeneralConcrete)]
        [InlineData("YKL)X(", BeamStyle.RoofConcrete)]
        [InlineData("CAB", BeamStyle.CouplingConcrete)]
        [InlineData("KL1", BeamStyle.FrameConcrete)]
        public void BeamStyleFromName(string name, BeamStyle style)
        {
            Assert.Equal(style, Steel.GetBeamStyle(name));
        }

        // A foundation beam's code with its count suffix, typed in either case.
        [Theory]
        [InlineData("C2ABX3Z")] [InlineData("c2abx3z")]
        public void FoundationStyleFromName(string name)
        {
            Assert.Equal(BeamStyle.TJL, (BeamStyle)Steel.Extract(18, ref name));
        }
    }
}
