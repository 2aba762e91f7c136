/*
 * Counts tie bars over rectangles picked in CAD and appends the total as a row to CAD.Acad.arrL,
 * which 写入料表 then writes out. Button1_Click, hooked to Button1 by its property setter, reads
 * spacings from 钢筋数组, sets edge offsets from the two start-point combo boxes, then sums a count
 * per picked corner pair until picking throws. 操作CAD_Click calls a long chain of CAD.Acad helpers
 * in fixed order. The constructor calls __ENCAddToList, which keeps weak references to each
 * created form.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace 零星构件
{
    public partial class 拉钩马櫈
    {
        /// <summary>
        /// Weak references let closed forms be collected even though they stay listed here.
        /// </summary>
        private static List<WeakReference> __ENCList = new List<WeakReference>();
        [System.Diagnostics.DebuggerNonUserCode]
        private static void __ENCAddToList(object value)
        {
            lock (__ENCList)
            {
                // Compaction runs only when the list is full: live entries shift to the front,
                // dead ones are cut off and capacity is trimmed to the live count, so if all were
                // live the Add below grows the list again.
                if (__ENCList.Count == __ENCList.Capacity)
                {
                    int num = 0;
                    int num2 = __ENCList.Count - 1;
                    for (int i = 0; i <= num2; i++)
                    {
                        WeakReference weakReference = __ENCList[i];
                        if (weakReference.IsAlive)
                        {
                            if (i != num)
                            {
                                __ENCList[num] = __ENCList[i];
                            }
                            num++;
                        }
                    }
                    __ENCList.RemoveRange(num, __ENCList.Count - num);
                    __ENCList.Capacity = __ENCList.Count;
                }
                __ENCList.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
            }
        }
        private void 操作CAD_Click(object sender, EventArgs e)
        {
            // Nothing runs unless 连接CAD returns true; the form is minimized while the CAD calls
            // run and restored afterwards.
            if (CAD.Acad.连接CAD())
            {
                base.WindowState = FormWindowState.Minimized;

                string a = CAD.Acad.拾取文字("", 0);
                string[] array = CAD.Acad.栏选文字(0);
                int[] array2 = CAD.Acad.逐一量取("", true);
                int[] array3 = CAD.Acad.连续量取("", true);
                double[] array4 = CAD.Acad.获取坐标("选取坐标点");
                CAD.Acad.标注文字("文字", 300f, 0.0);
                // Points are x, y, z triples.
                double[] point = new double[]
                {
                    100.0,
                    100.0,
                    0.0
                };
                double[] point2 = new double[]
                {
                    10000.0,
                    10000.0,
                    0.0
                };
                CAD.Acad.画直线(point, point2, 2);
                // Flat x, y pairs, giving the polyline vertices (0,0), (1000,1000) and (2000,0).
                double[] array5 = new double[]
                {
                    0.0,
                    0.0,
                    1000.0,
                    1000.0,
                    2000.0,
                    0.0
                };
                CAD.Acad.画多段线(array5, 30f, 1);
                CAD.Acad.创建图层("", 1);
                CAD.Acad.窗体小化();
                base.WindowState = FormWindowState.Normal;
                array = CAD.Acad.钢筋数组("");
                // Reads elements 0 to 4, so 钢筋数组 must return at least five entries.
                MessageBox.Show("根数 " + array[0] + " 级别 " + array[1] + " 直径 " + array[2] + " 间距1 " + array[3] + " 间距2 " + array[4]);
                int num = CAD.Acad.锚固长度("2C25", "3", "C30");
                // Settings are saved and read back under the form caption as key, then copied into
                // TextBox1.
                CAD.Acad.设置[0] = this.TextBox1.Text;
                CAD.Acad.保存设置(base.Text);
                CAD.Acad.取出设置(base.Text);
                this.TextBox1.Text = CAD.Acad.设置[0];
                // Each row holds seven string columns, in the same order Button1_Click uses.
                CAD.Acad.arrL.Add(new string[]
                {
                    "KL1",
                    "10101",
                    "300;6000;500",
                    "C20",
                    "4*2",
                    "面筋",
                    ""
                });
                CAD.Acad.arrL.Add(new string[]
                {
                    "",
                    "4202",
                    "200;600",
                    "C10",
                    "20",
                    "@100/200",
                    ""
                });
                CAD.Acad.写入料表();
            }
        }
        private void Button1_Click(object sender, EventArgs e)
        {
            if (CAD.Acad.连接CAD())
            {
                base.WindowState = FormWindowState.Minimized;
                CAD.Acad.创建图层("", 2);
                int num = 0;
                int num2 = 0;
                int num3 = 0;
                // Element 3 is the x spacing and element 4 the y spacing in the count formulas
                // below.
                string[] array = CAD.Acad.钢筋数组(this.ComboBox1.Text);
                // num4 and num5 hold twice the edge offset; the default of one spacing means half
                // a spacing at each side, used for "1/2间距" and any other non-numeric text.
                int num4 = Conversions.ToInteger(array[3]);
                int num5 = Conversions.ToInteger(array[4]);
                if (Versioned.IsNumeric(this.ComboBox3.Text))
                {
                    // A numeric entry is the offset at each end, so twice it is subtracted: "150"
                    // gives 300.
                    num4 = (int)Math.Round(Conversions.ToDouble(this.ComboBox3.Text) * 2.0);
                }
                else
                {
                    if (Operators.CompareString(this.ComboBox3.Text, "同间距", false) == 0)
                    {
                        checked
                        {
                            // "同间距" doubles the spacing, leaving a full spacing at each side.
                            num4 *= 2;
                        }
                    }
                }
                if (Versioned.IsNumeric(this.ComboBox4.Text))
                {
                    num5 = (int)Math.Round(Conversions.ToDouble(this.ComboBox4.Text) * 2.0);
                }
                else
                {
                    if (Operators.CompareString(this.ComboBox4.Text, "同间距", false) == 0)
                    {
                        checked
                        {
                            num5 *= 2;
                        }
                    }
                }
                // num6 moves the rounding threshold: 0.5 gives 0.01, so a fraction of .49 or more
                // rounds up; 0.1 gives 0.41, so .09 or more rounds up.
                float num6 = (float)(0.51 - Conversions.ToDouble(this.ComboBox5.Text));
                double[] array2 = new double[2];
                double[] array3 = new double[2];
                checked
                {
                    try
                    {
                        // At most 1000 rectangles; any exception, such as one from a pick, leaves
                        // the loop and is discarded by the catch, and the total so far is still
                        // written.
                        for (int i = 1; i <= 1000; i++)
                        {
                            array2 = CAD.Acad.获取坐标("选取左下角");
                            array3 = CAD.Acad.获取坐标("选取右上角");
                            CAD.Acad.画直线(array2, array3, 2);
                            // Absolute differences let the two corners be picked in either order.
                            int num7 = (int)Math.Round(Math.Abs(array3[0] - array2[0]));
                            int num8 = (int)Math.Round(Math.Abs(array3[1] - array2[1]));
                            // Example: width 3300, x spacing 600, default offset 600: (3300 − 600)
                            // / 600 + 1 = 5.5, plus 0.01 rounds to 6 bars.
                            num = (int)Math.Round(Math.Round((double)(num7 - num4) / Conversions.ToDouble(array[3]) + 1.0 + num6));
                            num2 = (int)Math.Round(Math.Round((double)(num8 - num5) / Conversions.ToDouble(array[4]) + 1.0 + num6));
                            if (Operators.CompareString(this.ComboBox2.Text, "矩形", false) == 0)
                            {
                                num3 += num * num2;
                            }
                            else
                            {
                                // Any text other than "矩形" adds the staggered inner grid: 5 by 4
                                // gives 20 + 12 = 32.
                                num3 += num * num2 + (num - 1) * (num2 - 1);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                    // More than two characters, as with the default "160", picks the first code
                    // and the single length; otherwise the three segment boxes are joined with
                    // semicolons.
                    if (this.TextBox_lgcd.TextLength > 2)
                    {
                        // Columns: name, code, dimensions, array[1] and array[2] joined, count,
                        // layout with both spacings, empty last field.
                        CAD.Acad.arrL.Add(new string[]
                        {
                            this.TextBox1.Text,
                            "74220",
                            this.TextBox_lgcd.Text,
                            array[1] + array[2],
                            Conversions.ToString(num3) + "",
                            this.ComboBox2.Text + "@" + array[3] + "x" + array[4],
                            ""
                        });
                    }
                    else
                    {
                        string text = this.TextBox_m1.Text + ";" + this.TextBox_m2.Text + ";" + this.TextBox_m3.Text;
                        CAD.Acad.arrL.Add(new string[]
                        {
                            this.TextBox1.Text,
                            "75018",
                            text,
                            array[1] + array[2],
                            Conversions.ToString(num3) + "",
                            this.ComboBox2.Text + "@" + array[3] + "x" + array[4],
                            ""
                        });
                    }
                    // The table is written once, after all rectangles, before the form is
                    // restored.
                    CAD.Acad.写入料表();
                    CAD.Acad.窗体小化();
                    base.WindowState = FormWindowState.Normal;
                }
            }
        }
    }
}
