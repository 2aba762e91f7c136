using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Zegapain
{
    /// <summary>
    /// 梁(绘加密区、标高): the old beam window. It holds the beam's 集中标注 and the drawing
    /// (TuFile) of a beam row reopened from the detail table; 保存梁图 writes that drawing. Nothing in
    /// the tree says how it computes rows, so it raises none.
    /// </summary>
    public class Lang_Form : Form
    {
        public object TuFile;

        public Lang_Form()
        {
            Text = "梁(绘加密区、标高）";
            梁分析.集注 = new TextBox { Dock = DockStyle.Top };
            Controls.Add(梁分析.集注);
        }

        public void 保存梁图(string path)
        {
            File.WriteAllText(path, TuFile + "");
        }
    }

    /// <summary>梁分析: what the beam window shares with the main window.</summary>
    public static class 梁分析
    {
        public static Func<string, bool> Radio;
        public static int 分段数;
        public static string 设置路径 = "";
        public static TextBox 集注 = new TextBox();

        /// <summary>A copy of a beam drawing (the text of a beam row).</summary>
        public static object DepthClone(string s)
        {
            return string.Copy(s);
        }
    }

    /// <summary>标注识别 of a beam's 集中标注, e.g. "KL1(3) 300x600 C8@100/200(2)".</summary>
    public static class BiaoZhuSB
    {
        static Regex mc = new Regex(@"^\s*([A-Za-z]+[\w\-]*(\(\w+\))?)");

        /// <summary>The beam name ("KL1(3)"); the annotation keeps the rest.</summary>
        public static string Get_Lname(ref string jizhu)
        {
            Match m = mc.Match(jizhu ?? "");
            jizhu = (jizhu ?? "").Substring(m.Length).Trim();
            return m.Groups[1].Value;
        }
    }
}
