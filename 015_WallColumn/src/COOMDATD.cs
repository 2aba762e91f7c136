/*
 * Parses one line typed in the plan view, with words split on spaces. Only a line of at least two
 * words starting with "编号" or "柱" sets a command. SetBianHao then names one selected column from
 * the parsed prefix and a number. SetDayan renames a column and rebuilds its contents from the
 * library section of that name that applies to its floor.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace WallColumn
{
    /// <summary>
    /// 平面图命令行的一条命令（ThisTool.InputEvent）：
    /// "编号 KZ1 [方式]" 给选中的柱编号（COOM=8，V1 起始号，V2 方式：0 同号，1 逐个递增，2 每批一个字母）；
    /// "柱 截面名" 把选中的柱定为原图库中的该截面（COOM=1）。其他文字 COOM=0，不作处理。
    /// </summary>
    public class COOMDATD
    {
        public int COOM, V1, V2;
        public string COOMTEXT = "", Name = "";
        public COOMDATD(string e)
        {
            // A null line is treated as empty, and runs of spaces collapse. A line with fewer than
            // two words leaves COOM at 0 and COOMTEXT empty.
            string[] s = (e ?? "").Trim().Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (s.Length < 2) return;
            if (s[0] == "编号")
            {
                // A lazy prefix followed by trailing digits. For example, "KZ12" gives Name "KZ"
                // and V1 12, while "KZ" gives V1 1.
                Match m = Regex.Match(s[1], @"^(.*?)(\d*)$");
                COOM = 8;
                Name = m.Groups[1].Value;
                V1 = m.Groups[2].Value == "" ? 1 : int.Parse(m.Groups[2].Value);
                // Without a third word, the mode is 1.
                V2 = s.Length > 2 ? (int)Cherry.ZAN.CDbl(s[2]) : 1;
            }
            else if (s[0] == "柱")
            {
                COOM = 1;
                Name = s[1];
            }
            // Stores the line with single spaces between its words.
            COOMTEXT = string.Join(" ", s);
        }
        public void SetBianHao(DayangT d, int n)
        {
            // Mode 2 appends a letter that wraps every 26, so n 1 gives A and n 27 gives A again.
            // Any other mode appends n, which the caller supplies.
            d.Name = Name + (V2 == 2 ? ((char)('A' + (n - 1) % 26)).ToString() : n.ToString());
        }
        public void SetDayan(DayangT d)
        {
            // The name changes even when no matching section is found.
            d.Name = Name;
            // Only sections that apply to the column's floor are searched, and the first one with
            // that name is used.
            DayangE de = d.Floor == null ? null : WallData.Engineering.DayangKu.DayangES(d.Floor).FirstOrDefault(x => x.Name == Name);
            if (de == null) return;
            // 与 放置柱 从原图库放置的相同（CADForm.PlaceSection）：外框、竖筋、箍筋、标注都换成该截面，插入点不变
            DayangT n = new DayangT(Cherry.ZAN.XmlNode(new DayangT(de).ToString())) { SetInPoint = 0, InsertionPoint = d.InsertionPoint };
            d.Floor.SetDayangT(n);
            // The contents are copied into the existing object, so d keeps its identity on the
            // canvas.
            d.GuJin = de.GuJin; d.Boxs = n.Boxs; d.Arcs = n.Arcs; d.GuJins = n.GuJins; d.Labelings = n.Labelings; d.GuJinDataS = n.GuJinDataS;
            // The copied bars and stirrup data still point back to the temporary column, so they
            // are re-pointed to d.
            d.Arcs.ForEach(z => z.DayangT = d); d.GuJinDataS.ForEach(g => g.Dayang = d);
            d.TextPoint = n.TextPoint;
        }
    }
}
