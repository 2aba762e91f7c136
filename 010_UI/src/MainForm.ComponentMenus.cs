using System;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// The handlers 006's designer wires that neither copy defines: each opens what its name and
    /// 006's fields say, and no more than its menu text says.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>输入变量: the refusal text of shengchengliaobiao (010 MainForm.cs declares it; never set)</summary>
        private string lts;

        //梁(绘加密区、标高): the old beam form
        private void 梁ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (liangForm == null || liangForm.IsDisposed)
            {
                liangForm = new Zegapain.Lang_Form();
                Zegapain.梁分析.设置路径 = Publics.EssInfo.dqszPath;
                liangForm.Show();
            }
            else liangForm.Activate();
        }

        //梁(绘修改编号线): the beam form
        private void 梁新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            打开新梁(false);
        }

        //梁(属性拾取新画法): the beam form, which picks from CAD itself
        private void 梁新拾取ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            打开新梁(false);
        }

        //楼层板(点式画图)
        private void 楼层板ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            板页面_MouseDown(null, null);
        }

        //分段通长筋: the division-line form; its rows come back as an ArrayList
        private void 分段通长筋ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fenduanxianForm == null || fenduanxianForm.IsDisposed)
            {
                fenduanxianForm = new Floor.HuaFenDuanXian(DetailGrid);
                fenduanxianForm.g_setup = g_setup;
                fenduanxianForm.onSetArrayList += new Floor.HuaFenDuanXian.onSetArrayListEventHandler(DataTableToDetailTable2);
                fenduanxianForm.Show();
            }
            else fenduanxianForm.Activate();
        }

        //柱 参数表
        private void 数据表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            柱页面_MouseDown(null, null);
        }

        //柱 平面图: the column form, which reads the plan from CAD
        private void 平面图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            柱页面_MouseDown(null, null);
        }

        //斜屋梁
        private void 斜屋面梁ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (foldedBeamForm == null || foldedBeamForm.IsDisposed)
            {
                foldedBeamForm = new FoldedBeam.FoldedBeamForm();
                foldedBeamForm.g_setup = g_setup;
                foldedBeamForm.Show();
            }
            else foldedBeamForm.Activate();
        }

        //三维基坑(1.0版)
        private void 三维基坑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (jiSuiKenForm == null || jiSuiKenForm.IsDisposed)
            {
                jiSuiKenForm = new JiSuiKen.Form1();
                jiSuiKenForm.Show();
            }
            else jiSuiKenForm.Activate();
        }

        //人防门框墙(自动): a wall
        private void 人防计算ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            墙ToolStripMenuItem_Click(null, null);
        }

        //人防模块(自由设计画面): the free sketch editor
        private void 模块设计器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            钢筋图形_Click(null, null);
        }
    }
}
