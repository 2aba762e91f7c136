/*
 * Rebar rows are merged by summing their counts, then turned into an ArrayList of header strings
 * followed by one string array per row, and sent as a single BinaryFormatter payload over the
 * pipe. Callers run HeBing first, then OutRow on the merged list, then WriteArrayList on its
 * result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Runtime.Serialization.Formatters.Binary;

namespace DataTables
{
    /// <summary>
    /// 墙柱附表的一行钢筋(015 生成)：名称、规格、长度、根数、系数、备注、两端弯锚、接头等，
    /// 可合并相同行、转成明细表的导入行，并经命名管道 DetailPipe 交给主程序的明细表。
    /// </summary>
    [Serializable]
    public class OutBookData
    {
        public string Name = "", ZJ = "", BZ = "", J1 = "", J2 = "", LSs = "", PSs = "";
        public int L, SL = 1, XS = 1, W, H, BWG, TWG;
        public bool isNG;
        public string[] LS, WG;
        public int[] PS;

        /// <summary>名称、规格、长度、弯锚、尺寸、接头和备注都相同的行合为一行，根数相加</summary>
        public static void HeBing(List<OutBookData> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                // Walks j backwards from the end so that RemoveAt(j) does not shift datas[i] or
                // any j still to be checked. PS, PSs and isNG are not compared, so the kept row
                // holds the first row's values for them.
                for (int j = datas.Count - 1; j > i; j--)
                {
                    OutBookData a = datas[i], b = datas[j];
                    if (a.Name == b.Name && a.ZJ == b.ZJ && a.L == b.L && a.BWG == b.BWG && a.TWG == b.TWG && a.W == b.W && a.H == b.H
                        && a.XS == b.XS && a.BZ == b.BZ && a.J1 == b.J1 && a.J2 == b.J2 && a.LSs == b.LSs)
                    {
                        a.SL += b.SL;
                        datas.RemoveAt(j);
                    }
                }
            }
        }

        /// <summary>
        /// 转成 MingXiBiao.ArrayListToDetailTable 的行：先是表头文字行，再每行一个
        /// {编号, 类型码, 尺寸, 级别直径, 根数, 备注}；类型码按两端有无弯锚取 96(无)、10、01、11，
        /// 尺寸为 弯锚;长度;弯锚（封闭箍为 宽;高），根数 = 根数×系数×构件数
        /// </summary>
        public static ArrayList OutRow(List<OutBookData> datas, List<string> header, string name, int count)
        {
            ArrayList arrL = new ArrayList();
            foreach (string s in header) arrL.Add(s);
            for (int i = 0; i < datas.Count; i++)
            {
                OutBookData d = datas[i];
                // The first digit marks BWG and the second marks TWG, so BWG=5 and TWG=0 give
                // "10".
                string lx = (d.BWG != 0 ? "1" : "0") + (d.TWG != 0 ? "1" : "0");
                List<string> cc = new List<string>();
                if (d.BWG != 0) cc.Add(Math.Abs(d.BWG) + "");
                // Math.Abs drops the sign of the bend values, so BWG=-150, L=3000 and TWG=0 give
                // "150;3000".
                cc.Add(d.LSs != "" ? d.LSs.Replace("#", ";") : d.L == 0 && d.W != 0 ? d.W + ";" + d.H : d.L + "");
                if (d.TWG != 0) cc.Add(Math.Abs(d.TWG) + "");
                // For example, SL=2, XS=1 and count=3 give "6". Trim removes the spaces left by an
                // empty BZ, J1 or J2.
                arrL.Add(new string[] { name + "-" + (i + 1), lx == "00" ? "96" : lx, string.Join(";", cc), d.ZJ, (d.SL * d.XS * count) + "", (d.BZ + " " + d.J1 + " " + d.J2).Trim() });
            }
            return arrL;
        }

        /// <summary>经命名管道 DetailPipe 发给主程序；主程序未开时 5 秒后放弃</summary>
        public static void WriteArrayList(ArrayList arrL)
        {
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", "DetailPipe", PipeDirection.Out, PipeOptions.None, System.Security.Principal.TokenImpersonationLevel.Identification))
                {
                    pipe.Connect(5000);
                    new BinaryFormatter().Serialize(pipe, arrL);
                    // Blocks until the reader has taken every byte, so disposing the pipe does not
                    // cut off the payload.
                    pipe.WaitForPipeDrain();
                }
            }
            catch
            {
            }
        }
    }
}
