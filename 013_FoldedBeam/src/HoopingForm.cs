/*
 * Loads stirrup settings from h_setup into the controls when the form loads and writes them back
 * when it closes. The button then runs an interactive CAD measurement. It picks text to find a
 * frame name, derives the inner span and height by subtracting covers from the frame size, and
 * sums up to four picked segments into a length. From these it computes counts and places
 * dimension text. g_setup and h_setup must be assigned before the form loads, because Load and the
 * click handler read them directly; jm and pj keep their values between clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Publics;

namespace FoldedBeam
{
    public partial class HoopingForm : Form
    {
        #region  声明
        public GlobalSetup g_setup;
        public HoopingSetup h_setup;
        Acad cad;
        Methods met;
        /// <summary>
        /// Last frame name, reused when a later text pick returns an empty string.
        /// </summary>
        string jm;
        /// <summary>
        /// Result of thgjfh; it persists, so a later click can proceed with the previous value.
        /// </summary>
        string pj;
        #endregion

        #region   窗体事件处理

        public HoopingForm()
        {
            InitializeComponent();
            cad = new Acad();
            met = new Methods();
        }

        private void HoopingForm_Load(object sender, EventArgs e)
        {
            //定位窗体
            int w = SystemInformation.PrimaryMonitorSize.Width;
            // Pins the form to the top-right corner of the primary monitor.
            this.Location = new Point(w - this.Width, 0);
            comboBox_gjxz.Text = h_setup.StirrupShape;
            comboBox_jmgd.Text = h_setup.AnchorLength;
            comboBox_lgsl.Text = h_setup.TieBarCount;
            textBox_lgpj.Text = h_setup.TieBarDiameter;
            textBox_wmpd.Text = h_setup.CoverMark;
            textBox_gjsxbhc.Text = h_setup.StirrupTopCover.ToString();
            textBox_gjlcbhc.Text = h_setup.StirrupSideCover.ToString();
            textBox_wmbh.Text = h_setup.StirrupSpacing.ToString();
            textBox_fjguj.Text = h_setup.AdjustmentCount.ToString();
        }

        private void HoopingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            h_setup.StirrupShape = comboBox_gjxz.Text;
            h_setup.AnchorLength = comboBox_jmgd.Text;
            h_setup.TieBarCount = comboBox_lgsl.Text;
            h_setup.TieBarDiameter = textBox_lgpj.Text;
            h_setup.CoverMark = textBox_wmpd.Text;
            // Empty or non-numeric text keeps the previously stored value for that setting.
            h_setup.StirrupTopCover = ParseOrKeep(textBox_gjsxbhc.Text, h_setup.StirrupTopCover);
            h_setup.StirrupSideCover = ParseOrKeep(textBox_gjlcbhc.Text, h_setup.StirrupSideCover);
            h_setup.StirrupSpacing = ParseOrKeep(textBox_wmbh.Text, h_setup.StirrupSpacing);
            h_setup.AdjustmentCount = ParseOrKeep(textBox_fjguj.Text, h_setup.AdjustmentCount);
        }

        /// <summary>
        /// Example: "25" with current 30 gives 25; "" or "abc" gives 30.
        /// </summary>
        private static int ParseOrKeep(string text, int current)
        {
            int value;
            return int.TryParse(text, out value) ? value : current;
        }
        #endregion

        private void 量取尺寸_Click(object sender, EventArgs e)
        {          
            if (comboBox_gjxz.Text == "檩条")
            {
                // For purlins, the text in textBox_wmpd must contain "C"; otherwise the command
                // stops before touching CAD.
                if (!textBox_wmpd.Text.Contains("C")) { MessageBox.Show("檩条高度务必含有卡口(C),例如:200C,请修改!", "檩条规格", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            }           
            if (!cad.ConnectCAD(g_setup)) return;
            //恢复范围变量  
            string wjm = "";
            int j = 0;
            int thgs = 0;       //桁架张数
            //变量
            float hczg = 0, jchd = 0,wmzg = 0;
            //选取文本
            string gjjl = cad.PickText("提取钢架数据并选取信息框：",g_setup.sqhwzys);
             // A null pick cancels the command; an empty pick falls back to the stored jm.
             if(gjjl==null) return;           
            if (gjjl == "")
            {
                gjjl = jm;
            }
            else
            {
                string[] temp = gjjl.Split(' ');
                // The frame name is the token after the last space, e.g. "X Y Z" gives "Z".
                jm = temp[temp.Length - 1];
            }
            //自动选取图框
            int[] wh = met.Width_Height(jm);
            // If either dimension is zero, the user is asked for a name once and the result is not
            // rechecked.
            if(wh[0]==0||wh[1]==0)
            {
                jm=cad.PromptInputString("请输入图框名字","图框尺寸提取错误！");
                wh = met.Width_Height(jm);
            }
            // Example: frame width 3000 with side cover 25 gives 2950; non-numeric cover text
            // makes int.Parse throw.
            int jlcd = wh[0]-int.Parse(textBox_gjlcbhc.Text)*2;
            int sxcd = wh[1]-int.Parse(textBox_gjsxbhc.Text)*2;
            gjjl = "";
            do
            {
                gjjl = cad.PickText("选取钢架检测框：",g_setup.sqhwzys);
                if(gjjl!="") pj = cad.thgjfh(gjjl, g_setup.yjgfh, g_setup.ejgfh, g_setup.sjgfh, g_setup.sijgfh);
            } while (gjjl == "" && string.IsNullOrEmpty(pj));
            // Fills wmzg, hczg, jchd, thgs, j and wjm from pj through ref parameters.
            met.gujinshuju(pj, ref j, ref wjm, ref wmzg, ref hczg, ref jchd, ref thgs);
            double a = 0, b = 0;
            int GjChang = 0;        //钢架计算而来的长度
            double[] hclb = cad.ClickSelectPoint("檩条最下端");
            // Each segment length is passed to met.ceiling and added to GjChang, e.g. (0,0) to
            // (300,400) contributes 500; any exception during picking ends the loop early with the
            // segments so far.
            for (int i = 0; i < 4; i++)
            {
                try
                {
                    double[] next = cad.ClickSelectPoint(hclb, "请选择第" + (i + 1) + "段沿钢架轮廓线的檩条长度：");
                    //读取向量坐标
                    a = Math.Abs(next[0] - hclb[0]);
                    b = Math.Abs(next[1] - hclb[1]);
                    GjChang = GjChang + met.ceiling(Math.Sqrt(a * a + b * b), 1);
                    //下一段的起点
                    hclb = next;
                }
                catch { break; }
                
            }
            //翼边到底边的长度   
            int[] yjddbc = new int[2];
            //选取钢架翼边长度
            //////////////////////判断钢架翼边左右的高度/////////////////
            if (jchd > hczg)
            {
                // With "1:10" both wing lengths are measured from picked point pairs; otherwise
                // they come from frame height times the combo value, e.g. 600 * 0.2 = 120 before
                // rounding to 5.
                if (comboBox_jmgd.Text == "1:10")
                {
                    string[] yjbc = { "翼边长度左位置：", "翼边长度右位置：" };
                    for (int i = 0; i < 2; i++)
                    {
                        hclb = cad.ClickSelectPoint(yjbc[i]);
                        //读取向量坐标
                        double[] next = cad.ClickSelectPoint(hclb, "");
                        a = Math.Abs(next[0] - hclb[0]);
                        b = Math.Abs(next[1] - hclb[1]);
                        yjddbc[i] = met.ceiling(Math.Sqrt(a * a + b * b), 1);
                        hclb = next;
                    }//end for
                }
                else//end if (comboBox_jmgd.Text == "1:10") 
                {
                    yjddbc[0] = met.ceiling(wh[1] * float.Parse(comboBox_jmgd.Text), 5);
                    yjddbc[1] = yjddbc[0];
                }  
            }//end if (jchd > hczg)           
            int sz = 0;
            // Example: GjChang 2100 and hczg 200 give 10 + 1 + gssrsz before rounding.
            int zdz = met.ceiling((GjChang - 100) / hczg + 1 + g_setup.gssrsz, 1);//钢架长度 
            //松紧钢架
            if (hczg >= jchd) { jchd = hczg; sz = zdz; }
            else sz = met.LinagGuJin(GjChang, yjddbc[0], yjddbc[1], hczg, jchd, g_setup.gssrsz);
            string gjbz = "";
            // Wing lengths are appended to the label only when the computed count falls below zdz.
            if (sz >= zdz) gjbz = pj;
            else gjbz = pj + "标注文本" + yjddbc[0] + "翼边" + yjddbc[1] + "长度";
            //end 确定钢架距离和翼边长度标注文字
            string name = jlcd + "跨" + "*" + sxcd;
            //添加图层
            cad.AddLayer("钢管尺寸标2", 4);
            //起点           
            double[] pass = cad.ClickSelectPoint("量取起始点");
            //处理无墙的檩条尺寸
            if (comboBox_gjxz.Text == "檩条")
            {
                // Slope factor from the number in textBox_wmpd divided by 100.
                float gaodbc = met.TextToNum(textBox_wmpd.Text) / 100;
                // Five x,y pairs form a closed outline: bottom-right, bottom-left, raised
                // top-left, top-right raised further by span times slope, and back to
                // bottom-right.
                double[] p = new double[10];
                p[0] = pass[0] + jlcd;
                p[1] = pass[1];
                p[2] = pass[0];
                p[3] = pass[1];
                p[4] = pass[0];
                p[5] = pass[1] + sxcd + int.Parse(textBox_gjlcbhc.Text) * gaodbc;
                p[6] =p[0] ;
                p[7] = p[5] + jlcd * gaodbc;
                p[8] = p[0];
                p[9] = p[1];
                cad.DrawPolyLine("", p, 15);
                name = jlcd + "跨" + "*" + met.ceiling(sxcd + int.Parse(textBox_gjlcbhc.Text) * 2 * gaodbc,5) + "标准尺寸"
                    + "实际尺寸" + met.ceiling(sxcd + int.Parse(textBox_gjlcbhc.Text) * 2 * gaodbc+jlcd * gaodbc,5);
            }
            // Moves the text anchor 50 units to the right of the measured span.
            pass[0] = pass[0] + jlcd + 50;//标记方向偏移量
            //文字
            string wenzi =(sz + met.TextToInt(textBox_fjguj.Text)) + "桁架" + name + "标注文本" + gjbz;
            cad.DimensionText("", wenzi, pass, g_setup.bzzg, 0);
            //以下添加C型钢标注
            if ((comboBox_lgsl.Text == "1" && (wh[1] - int.Parse(textBox_wmbh.Text)) >= 450) || (comboBox_lgsl.Text != "1" && met.TextToNum(comboBox_lgsl.Text) > 0))
            {
                int sl = 1;//层数           
                if (comboBox_lgsl.Text == "1")
                {
                    // Example: height 1000 and board 100 give (1000 - 100 - 50) / 200 - 0.7 =
                    // 3.55, which is passed to met.ceiling.
                    sl = met.ceiling((wh[1] - int.Parse(textBox_wmbh.Text) - 50) / 200f - 0.7, 1); 
                }
                else
                    sl = (int)met.TextToNum(comboBox_lgsl.Text);
                // Per-layer count is GjChang integer-divided by the spacing from bjjj.
                int guantiaos=GjChang / met.bjjj(textBox_lgpj.Text);//每层根数
                wenzi = (guantiaos* sl) + "桁架" + met.ceiling(jlcd + met.gjzj(textBox_lgpj.Text) * 2, 5) + "-C" + textBox_lgpj.Text;
                // Shifts the anchor down by the text height plus 50 so this label sits below the
                // first one.
                pass[1] = pass[1] - g_setup.bzzg - 50;//坐标转移,标记字体高度，标记方向偏移量
                cad.DimensionText("", wenzi, pass, g_setup.bzzg, 0);
            }
        }
    }//end class
}
