/*
 * Renumbers beam labels picked in CAD. The click connects with the shared setup, keeps picked
 * texts whose start matches the beam-code pattern, and sorts them top to bottom, then left to
 * right. Each one gets the prefix plus a running number. The next unused number goes back into the
 * start box, so a later pick continues the count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Publics;
using ToCAD;

namespace Tool
{
    /// <summary>梁编号：框选梁集中标注（如 KL1(2) 300x600），从上到下、从左到右重编为 前缀+编号，跨数和截面不变。</summary>
    public class GirderNumber : Form
    {
        public GlobalSetup g_setup;
        TextBox[] tb;
        /// <summary>
        /// Anchored at the start: capitals, L, digits; with prefix KL from 1, "KL12(2) 300x600"
        /// becomes "KL1(2) 300x600".
        /// </summary>
        const string bh = @"^[A-Z]*L\d+";

        public GirderNumber()
        {
            Text = "梁编号";
            tb = AscendNumber.输入框(this, new[] { "前缀", "起始编号" }, new[] { "KL", "1" }, "框选梁标注", button1_Click);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Acad ac = new Acad();
            if (!ac.ConnectCAD(g_setup)) return;
            int n = ac.TextToInt(tb[1].Text);
            SelectionSet set = ac.mySelectionSets("T,MT", "");
            List<Entity> l = new List<Entity>();
            for (int i = 0; i < set.Count; i++)
                if (Regex.IsMatch(set[i].TextString, bh)) l.Add(set[i]);
            // Y is rounded to whole units, so labels on one row whose Y differs slightly still
            // sort by X.
            foreach (Entity t in l.OrderByDescending(t => Math.Round(t.InsertionPoint[1])).ThenBy(t => t.InsertionPoint[0]))
                t.TextString = Regex.Replace(t.TextString, bh, tb[0].Text + n++);
            tb[1].Text = "" + n;
            ac.SetWindow(1);
        }
    }
}
