/*
 * Replaces rebar grade codes in picked CAD texts. One box per grade holds the symbol that grade's
 * code is replaced with. Every picked text is passed through thgjfh.
 */
using System;
using System.Windows.Forms;
using Publics;
using ToCAD;

namespace Tool
{
    /// <summary>替换钢筋符号：框选文字，其中的钢筋级别代码（%%130～%%133 或对应的字体字符）换成一～四级的符号（默认取系统设置）。</summary>
    public class ReplaceSymbol : Form
    {
        TextBox[] tb;

        public ReplaceSymbol()
        {
            Text = "替换钢筋符号";
            // The box defaults are read from the static Acad.g_setup once, when the form is built.
            GlobalSetup g = Acad.g_setup;
            tb = AscendNumber.输入框(this, new[] { "一级钢筋", "二级钢筋", "三级钢筋", "四级钢筋" }, new[] { g.yjgfh, g.ejgfh, g.sjgfh, g.sijgfh }, "框选替换", button1_Click);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Acad ac = new Acad();
            if (!ac.ConnectCAD()) return;
            SelectionSet set = ac.mySelectionSets("T,MT", "");
            for (int i = 0; i < set.Count; i++)
                set[i].TextString = ac.thgjfh(set[i].TextString, tb[0].Text, tb[1].Text, tb[2].Text, tb[3].Text);
            ac.SetWindow(1);
        }
    }
}
