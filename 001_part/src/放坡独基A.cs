/*
 * Builds a reinforcement schedule for a sloped pad footing from the values in this form's text
 * boxes. The values come from typing or from picks in a running CAD session through CAD.Acad.
 * 拾取放坡独基数据_Click and the label click handlers fill the boxes from the drawing. Button1_Click,
 * Button2_Click, Label35_Click and Label3_Click derive slope width, height, angle and slant
 * lengths from one another. FPDJ生成料表_Click turns the boxes into rows in CAD.Acad.arrL through
 * 添加料表行 and then calls CAD.Acad.写入料表. A custom angle in TextBox1 takes precedence over ComboBox3
 * in every handler that reads an angle.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using CAD;

namespace 零星构件
{
    public partial class 放坡独基A
    {
        /// <summary>
        /// Fills the dimension and rebar boxes from two measuring passes and four text picks in the
        /// drawing. The form is minimized while the user works in CAD and restored at the end.
        /// </summary>
        private void 拾取放坡独基数据_Click(object sender, EventArgs e)
        {
            // With no CAD connection the handler returns before touching any box.
            if (!CAD.Acad.连接CAD())
                return;

            WindowState = FormWindowState.Minimized;
            // Each measuring pass is read through index 1, so it must return at least two values.
            // Index 0 is the slope width and index 1 the bottom width, and both are made positive
            // with Math.Abs. The X slope width goes into both TextBox22 and TextBox14, and the Y
            // slope width later goes into TextBox23 and TextBox15.
            int[] xPick = CAD.Acad.连续量取("", true);
            int slopeWidthX = Math.Abs(xPick[0]);
            TextBox22.Text = Conversions.ToString(slopeWidthX);
            TextBox14.Text = TextBox22.Text;
            int bottomWidthX = Math.Abs(xPick[1]);
            TextBox18.Text = Conversions.ToString(bottomWidthX);

            int[] yPick = CAD.Acad.连续量取("", true);
            int slopeWidthY = Math.Abs(yPick[0]);
            TextBox23.Text = Conversions.ToString(slopeWidthY);
            TextBox15.Text = TextBox23.Text;
            int bottomWidthY = Math.Abs(yPick[1]);
            TextBox19.Text = Conversions.ToString(bottomWidthY);

            // The picks fill X bottom (TextBox30), Y bottom (TextBox32), X slope (TextBox31) and Y
            // slope (TextBox33), in that order. The user must click the drawing texts in the same
            // sequence.
            TextBox30.Text = CAD.Acad.拾取文字("", 0);
            TextBox32.Text = CAD.Acad.拾取文字("", 0);
            TextBox31.Text = CAD.Acad.拾取文字("", 0);
            TextBox33.Text = CAD.Acad.拾取文字("", 0);
            CAD.Acad.窗体小化();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Appends one seven-column schedule row. The fourth column joins elements 1 and 2 of the
        /// parsed rebar array, so bars needs at least three elements; elsewhere index 3 is read as
        /// the spacing.
        /// </summary>
        private static void 添加料表行(string name, string shape, string size, string[] bars, string count, string note)
        {
            CAD.Acad.arrL.Add(new string[] { name, shape, size, bars[1] + bars[2], count, note, "" });
        }

        /// <summary>
        /// Every bar length, count and hook is derived from the current box values, and each
        /// group's rows are queued through 添加料表行 before 写入料表 runs. Any blank or non-numeric
        /// required box stops the handler at its conversion.
        /// </summary>
        private void FPDJ生成料表_Click(object sender, EventArgs e)
        {
            double xStart = 0d, yStart = 0d, xEnd = 0d, yEnd = 0d;
            string[] xBottomBars = CAD.Acad.钢筋数组(TextBox30.Text);
            string[] xSlopeBars = CAD.Acad.钢筋数组(TextBox31.Text);
            string[] yBottomBars = CAD.Acad.钢筋数组(TextBox32.Text);
            string[] ySlopeBars = CAD.Acad.钢筋数组(TextBox33.Text);

            // The angle is taken in degrees and converted to radians for Math.Sin and Math.Cos.
            double angle;
            if (TextBox1.Text != "")
                angle = Conversions.ToDouble(TextBox1.Text) * Math.PI / 180d;
            else
                angle = Conversions.ToDouble(ComboBox3.Text) * Math.PI / 180d;
            // Copying the custom angle into ComboBox3 makes the row names built from
            // ComboBox3.Text + "度" show the angle actually used.
            if (TextBox1.Text != "")
                ComboBox3.Text = TextBox1.Text;

            // A blank TextBox34 means no deduction. deduction is only used later when computing
            // the horizontal-bar start and end lengths.
            int deduction = TextBox34.Text == "" ? 0 : Conversions.ToInteger(TextBox34.Text);

            // Slant length through the footing depth. With the defaults 600 and 60 at 45°, (600 -
            // 60) / 0.7071 ≈ 763.7, which rounds to 764.
            double slopeLength = Math.Round((Conversions.ToDouble(TextBox25.Text) - Conversions.ToDouble(TextBox28.Text)) / Math.Sin(angle));

            double anchor = Conversions.ToDouble(TextBox29.Text);
            double anchorXBottom, anchorYBottom, anchorXSlope, anchorYSlope;
            // Values up to 55 are multiples of rebar element 2, and larger values are taken as an
            // absolute length. Example: 35 with element 2 = 12 gives 420.
            if (anchor <= 55d)
            {
                anchorXBottom = anchor * Conversions.ToDouble(xBottomBars[2]);
                anchorYBottom = anchor * Conversions.ToDouble(yBottomBars[2]);
                anchorXSlope = anchor * Conversions.ToDouble(xSlopeBars[2]);
                anchorYSlope = anchor * Conversions.ToDouble(ySlopeBars[2]);
            }
            else
            {
                anchorXBottom = anchor;
                anchorYBottom = anchor;
                anchorXSlope = anchor;
                anchorYSlope = anchor;
            }

            double lengthX, lengthY;
            // Straight bottom lengths are the picked bottom widths minus the deduction from
            // TextBox34, when one is given.
            if (TextBox34.Text != "")
            {
                lengthX = Conversions.ToDouble(TextBox18.Text) - Conversions.ToDouble(TextBox34.Text);
                lengthY = Conversions.ToDouble(TextBox19.Text) - Conversions.ToDouble(TextBox34.Text);
            }
            else
            {
                lengthX = Conversions.ToDouble(TextBox18.Text);
                lengthY = Conversions.ToDouble(TextBox19.Text);
            }

            double midLengthX, midLengthY;
            // Any choice other than "不减短" shortens the middle bars to 90%, rounded. For example,
            // 2200 becomes 1980.
            if (ComboBox4.Text == "不减短")
            {
                midLengthX = lengthX;
                midLengthY = lengthY;
            }
            else
            {
                midLengthX = Math.Round(lengthX * 0.9);
                midLengthY = Math.Round(lengthY * 0.9);
            }

            // Uses the raw TextBox29 value, whichever branch above was taken. Example with 12 and
            // 35: (12 * 1.4 * 35 + 100) / 10 = 68.8, which rounds to 69 and gives 690.
            double horizontalLength = Math.Round((Conversions.ToDouble(xSlopeBars[2]) * 1.4 * anchor + 100d) / 10d) * 10d;

            string hookXBottom, hookYBottom, hookXSlope, hookYSlope;
            // A forced hook in TextBox16 above 100 is used as an absolute length. Values of 100 or
            // less multiply rebar element 2; for example, 10 with 12 gives 120.
            if (TextBox16.Text != "")
            {
                double hook = Conversions.ToDouble(TextBox16.Text);
                if (hook > 100d)
                {
                    hookXBottom = TextBox16.Text;
                    hookYBottom = TextBox16.Text;
                    hookXSlope = TextBox16.Text;
                    hookYSlope = TextBox16.Text;
                }
                else
                {
                    hookXBottom = Conversions.ToString(Math.Round(hook * Conversions.ToDouble(xBottomBars[2])));
                    hookYBottom = Conversions.ToString(Math.Round(hook * Conversions.ToDouble(yBottomBars[2])));
                    hookXSlope = Conversions.ToString(Math.Round(hook * Conversions.ToDouble(xSlopeBars[2])));
                    hookYSlope = Conversions.ToString(Math.Round(hook * Conversions.ToDouble(ySlopeBars[2])));
                }
            }
            else
            {
                // Without a forced hook, the hook is whatever anchorage is left after the slant
                // leg, but never below 100. For example, 420 - 764 is negative, so the hook is
                // 100.
                hookXBottom = Conversions.ToString(Math.Max(anchorXBottom - slopeLength, 100d));
                hookYBottom = Conversions.ToString(Math.Max(anchorYBottom - slopeLength, 100d));
                hookXSlope = Conversions.ToString(Math.Max(anchorXSlope - slopeLength, 100d));
                hookYSlope = Conversions.ToString(Math.Max(anchorYSlope - slopeLength, 100d));
            }

            // The leg is the anchorage when it is shorter than the slant length, otherwise the
            // slant length. When round(anchorage) equals slopeLength, the leg is slopeLength and
            // the hooked checks below are false.
            double legX = Math.Round(anchorXBottom) < slopeLength ? anchorXBottom : slopeLength;
            double legY = Math.Round(anchorYBottom) < slopeLength ? anchorYBottom : slopeLength;

            // Defaults at 45°: (1200 - 40) / 0.7071 ≈ 1640.5, which rounds to 1640. Adding a 420
            // leg gives side 2060, and the height is 2060 * 0.7071 ≈ 1456.6, rounded to the
            // nearest ten as 1460.
            double slopeRun = Math.Round((Conversions.ToDouble(TextBox24.Text) - Conversions.ToDouble(TextBox17.Text)) / Math.Sin(angle));
            double sideX = slopeRun + legX;
            double sideY = slopeRun + legY;
            double heightX = Math.Round(sideX * Math.Sin(angle) / 10d) * 10d;
            double heightY = Math.Round(sideY * Math.Sin(angle) / 10d) * 10d;

            // X bars are spread along the Y length and Y bars along the X length. Example: (2200 -
            // 50) / 200 + 1 = 11.75, rounded to 12. The middle count drops the two edge bars,
            // giving 10.
            double countX = Math.Round((lengthY - 50d) / Conversions.ToDouble(xBottomBars[3]) + 1d);
            double countY = Math.Round((lengthX - 50d) / Conversions.ToDouble(yBottomBars[3]) + 1d);
            double midCountX = Math.Round(countX - 2d);
            double midCountY = Math.Round(countY - 2d);

            // Uses the unrounded slant run, floored. For example, 1640.5 / 200 gives 8 slope bars
            // per direction.
            double slopeCountX = Math.Floor((Conversions.ToDouble(TextBox24.Text) - Conversions.ToDouble(TextBox17.Text)) / Math.Sin(angle) / Conversions.ToDouble(xSlopeBars[3]));
            double slopeCountY = Math.Floor((Conversions.ToDouble(TextBox24.Text) - Conversions.ToDouble(TextBox17.Text)) / Math.Sin(angle) / Conversions.ToDouble(ySlopeBars[3]));

            // Length added to each successive slope or horizontal bar: 200 * cos 45° * 2 ≈ 282.8,
            // which rounds to 283.
            double stepX = Math.Round(Conversions.ToDouble(xSlopeBars[3]) * Math.Cos(angle) * 2d);
            double spacingX = Conversions.ToDouble(xSlopeBars[3]);
            double stepY = Math.Round(Conversions.ToDouble(ySlopeBars[3]) * Math.Cos(angle) * 2d);
            double spacingY = Conversions.ToDouble(ySlopeBars[3]);

            // Horizontal bar length range. Defaults: start 2200 + 283 - 0 = 2483, end 283 * 7 +
            // 2483 = 4464.
            if (ComboBox3.Text != "")
            {
                xStart = Math.Round(Conversions.ToDouble(TextBox18.Text) + stepX - deduction);
                xEnd = Math.Round(stepX * (slopeCountX - 1d)) + xStart;
                yStart = Math.Round(Conversions.ToDouble(TextBox19.Text) + stepY - deduction);
                yEnd = Math.Round(stepY * (slopeCountY - 1d)) + yStart;
            }

            string quantity = TextBox27.Text;
            string sideXText = Conversions.ToString(sideX);
            string sideYText = Conversions.ToString(sideY);

            // X向底筋
            bool hookedXBottom = TextBox16.Text != "" || Math.Round(anchorXBottom) > slopeLength;
            // Staggered bottom bars produce two rows: two full-length edge bars per footing, plus
            // the middle bars at midLengthX with a bend at one end only.
            if (CheckBox6.Checked)
            {
                if (hookedXBottom)
                {
                    添加料表行(TextBox26.Text, "50606",
                        hookXBottom + ";" + sideXText + ";" + Conversions.ToString(lengthX) + ";" + sideXText + ";" + hookXBottom + "||高" + Conversions.ToString(heightX),
                        xBottomBars, "2*" + quantity, "X向底边筋");
                    添加料表行(ComboBox3.Text + "度", "30600",
                        hookXBottom + ";" + sideXText + ";" + Conversions.ToString(midLengthX),
                        xBottomBars, Conversions.ToString(midCountX) + "*" + quantity, "X向底中筋");
                }
                else
                {
                    添加料表行(TextBox26.Text, "30404",
                        sideXText + ";" + Conversions.ToString(lengthX) + ";" + sideXText + "||高" + Conversions.ToString(heightX),
                        xBottomBars, Conversions.ToString(countX) + "*" + quantity, "X向底边筋@" + xBottomBars[3]);
                    添加料表行(ComboBox3.Text + "度", "20400",
                        sideXText + ";" + Conversions.ToString(midLengthX),
                        xBottomBars, Conversions.ToString(midCountX) + "*" + quantity, "X向底中筋");
                }
            }
            else
            {
                // Non-staggered bottom bars produce one row at midLengthX covering the whole
                // count. This row is shortened when "减短10%" is chosen, which the closing message
                // warns about.
                if (hookedXBottom)
                {
                    添加料表行(TextBox26.Text, "50606",
                        hookXBottom + ";" + sideXText + ";" + Conversions.ToString(midLengthX) + ";" + sideXText + ";" + hookXBottom + "||高" + Conversions.ToString(heightX),
                        xBottomBars, Conversions.ToString(countX) + "*" + quantity, "X向底筋@" + xBottomBars[3]);
                }
                else
                {
                    添加料表行(TextBox26.Text, "30404",
                        sideXText + ";" + Conversions.ToString(midLengthX) + ";" + sideXText + "||高" + Conversions.ToString(heightX),
                        xBottomBars, Conversions.ToString(countX) + "*" + quantity, "X向底筋@" + xBottomBars[3]);
                }
            }

            // Y向底筋
            bool hookedYBottom = TextBox16.Text != "" || Math.Round(anchorYBottom) > slopeLength;
            if (CheckBox6.Checked)
            {
                if (hookedYBottom)
                {
                    添加料表行("", "50606",
                        hookYBottom + ";" + sideYText + ";" + Conversions.ToString(lengthY) + ";" + sideYText + ";" + hookYBottom + "||高" + Conversions.ToString(heightY),
                        yBottomBars, "2*" + quantity, "Y向底边筋");
                    // The Y middle bar lists its segments in the reverse order of the X middle
                    // bar, so its bend sits at the opposite end.
                    添加料表行("", "30006",
                        Conversions.ToString(midLengthY) + ";" + sideYText + ";" + hookYBottom,
                        yBottomBars, Conversions.ToString(midCountY) + "*" + quantity, "Y向底中筋");
                }
                else
                {
                    添加料表行("", "30404",
                        sideYText + ";" + Conversions.ToString(lengthY) + ";" + sideYText + "||高" + Conversions.ToString(heightY),
                        yBottomBars, Conversions.ToString(countY) + "*" + quantity, "Y向底边筋@" + yBottomBars[3]);
                    添加料表行("", "20004",
                        Conversions.ToString(midLengthY) + ";" + sideYText,
                        yBottomBars, Conversions.ToString(midCountY) + "*" + quantity, "Y向底中筋");
                }
            }
            else
            {
                if (hookedYBottom)
                {
                    添加料表行(ComboBox3.Text + "度", "50606",
                        hookYBottom + ";" + sideYText + ";" + Conversions.ToString(midLengthY) + ";" + sideYText + ";" + hookYBottom + "||高" + Conversions.ToString(heightY),
                        yBottomBars, Conversions.ToString(countY) + "*" + quantity, "Y向底筋@" + yBottomBars[3]);
                }
                else
                {
                    添加料表行(ComboBox3.Text + "度", "30404",
                        sideYText + ";" + Conversions.ToString(midLengthY) + ";" + sideYText + "||高" + Conversions.ToString(heightY),
                        yBottomBars, Conversions.ToString(countY) + "*" + quantity, "Y向底筋@" + yBottomBars[3]);
                }
            }

            // X向斜坡筋
            if (CheckBox3.Checked)
            {
                // sideX and midLengthX are changed in place. Each slope bar loses one spacing from
                // its side and gains one stepX in its middle, so this loop must run after the
                // bottom rows have used the original values. First bar with the defaults: side
                // 1860, middle 2483.
                bool hookedXSlope = TextBox16.Text != "" || Math.Round(anchorXSlope) > slopeLength;
                for (double barIndex = 1d; barIndex <= slopeCountX; barIndex++)
                {
                    sideX -= spacingX;
                    midLengthX += stepX;
                    string side = Conversions.ToString(sideX);
                    string mid = Conversions.ToString(midLengthX);
                    if (hookedXSlope)
                        添加料表行("", "50606", hookXSlope + ";" + side + ";" + mid + ";" + side + ";" + hookXSlope,
                            xSlopeBars, "2*" + quantity, "X向斜坡筋@" + xSlopeBars[3]);
                    else
                        添加料表行("", "30404", side + ";" + mid + ";" + side,
                            xSlopeBars, "2*" + quantity, "X向斜坡筋@" + xSlopeBars[3]);
                }
            }

            // Y向斜坡筋
            if (CheckBox3.Checked)
            {
                bool hookedYSlope = TextBox16.Text != "" || Math.Round(anchorYSlope) > slopeLength;
                // Same stepping as the X loop, using the Y spacing and stepY. Each bar is a row
                // with count 2 * quantity.
                for (double barIndex = 1d; barIndex <= slopeCountY; barIndex++)
                {
                    sideY -= spacingY;
                    midLengthY += stepY;
                    string side = Conversions.ToString(sideY);
                    string mid = Conversions.ToString(midLengthY);
                    if (hookedYSlope)
                        添加料表行("", "50606", hookYSlope + ";" + side + ";" + mid + ";" + side + ";" + hookYSlope,
                            ySlopeBars, "2*" + quantity, "Y向斜坡筋@" + ySlopeBars[3]);
                    else
                        添加料表行("", "30404", side + ";" + mid + ";" + side,
                            ySlopeBars, "2*" + quantity, "Y向斜坡筋@" + ySlopeBars[3]);
                }
            }

            // 水平筋
            if (CheckBox4.Checked)
            {
                // One row per direction covers all slopeCountX bars. The size carries the
                // start~end length range, and the count multiplies the footing quantity by 2,
                // parsed as a number here.
                添加料表行("", "20100",
                    Conversions.ToString(horizontalLength) + ";" + Conversions.ToString(xStart) + "~" + Conversions.ToString(xEnd),
                    xSlopeBars, Conversions.ToString(slopeCountX) + "*" + Conversions.ToString(2d * Conversions.ToDouble(quantity)),
                    "x向水平筋,△" + Conversions.ToString(stepX));
            }
            if (CheckBox4.Checked)
            {
                添加料表行("", "20100",
                    Conversions.ToString(horizontalLength) + ";" + Conversions.ToString(yStart) + "~" + Conversions.ToString(yEnd),
                    ySlopeBars, Conversions.ToString(slopeCountY) + "*" + Conversions.ToString(2d * Conversions.ToDouble(quantity)),
                    "y向水平筋,△" + Conversions.ToString(stepY));
            }

            // Writes the queued rows once every group has been added.
            CAD.Acad.写入料表();

            // Warns when the middle bars were shortened without staggering. Otherwise it reminds
            // the user that corner radial bars are not generated when horizontal bars are used.
            if (!CheckBox6.Checked && ComboBox4.Text == "减短10%")
                MessageBox.Show("料表生成成功，底筋非交错设置不应减短，请检查，曾兴提示");
            else if (CheckBox4.Checked)
                MessageBox.Show("料表生成成功，角部放射筋自已添加，曾兴提示");
            else
                MessageBox.Show("料表生成成功");
        }

        /// <summary>
        /// Click fires after the checkbox has toggled, so this keeps the horizontal-bar and
        /// slope-bar options from both being checked. Both can still end up unchecked.
        /// </summary>
        private void CheckBox4_Click(object sender, EventArgs e)
        {
            CheckBox3.Checked = false;
        }

        private void CheckBox3_Click(object sender, EventArgs e)
        {
            CheckBox4.Checked = false;
        }

        /// <summary>
        /// Same single pick as in the full data pick, but into one box only, and without calling
        /// 窗体小化.
        /// </summary>
        private void Label25_Click(object sender, EventArgs e)
        {
            if (!CAD.Acad.连接CAD())
                return;
            WindowState = FormWindowState.Minimized;
            TextBox26.Text = CAD.Acad.拾取文字("", 0);
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Each rebar label refills the text box beside it: ① to TextBox30, ② to TextBox31, ③ to
        /// TextBox32, ④ to TextBox33.
        /// </summary>
        private void Label29_Click(object sender, EventArgs e)
        {
            if (!CAD.Acad.连接CAD())
                return;
            WindowState = FormWindowState.Minimized;
            TextBox30.Text = CAD.Acad.拾取文字("", 0);
            WindowState = FormWindowState.Normal;
        }

        private void Label30_Click(object sender, EventArgs e)
        {
            if (!CAD.Acad.连接CAD())
                return;
            WindowState = FormWindowState.Minimized;
            TextBox31.Text = CAD.Acad.拾取文字("", 0);
            WindowState = FormWindowState.Normal;
        }

        private void Label31_Click(object sender, EventArgs e)
        {
            if (!CAD.Acad.连接CAD())
                return;
            WindowState = FormWindowState.Minimized;
            TextBox32.Text = CAD.Acad.拾取文字("", 0);
            WindowState = FormWindowState.Normal;
        }

        private void Label32_Click(object sender, EventArgs e)
        {
            if (!CAD.Acad.连接CAD())
                return;
            WindowState = FormWindowState.Minimized;
            TextBox33.Text = CAD.Acad.拾取文字("", 0);
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Slope width from the slope height: 1200 / tan 45° = 1200, or 1200 / tan 60° ≈ 692.8,
        /// which rounds to 693. The result is written to all four width boxes.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            double angle;
            if (TextBox1.Text != "")
                angle = Conversions.ToDouble(TextBox1.Text) * Math.PI / 180d;
            else
                angle = Conversions.ToDouble(ComboBox3.Text) * Math.PI / 180d;
            TextBox14.Text = Conversions.ToString(Math.Round(Conversions.ToDouble(TextBox24.Text) / Math.Tan(angle)));
            TextBox15.Text = TextBox14.Text;
            TextBox22.Text = TextBox14.Text;
            TextBox23.Text = TextBox14.Text;
        }

        /// <summary>
        /// Makes TextBox22 the shared width, then derives the height: 1200 * tan 60° ≈ 2078.5,
        /// which rounds to 2078.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            double angle;
            if (TextBox1.Text != "")
                angle = Conversions.ToDouble(TextBox1.Text) * Math.PI / 180d;
            else
                angle = Conversions.ToDouble(ComboBox3.Text) * Math.PI / 180d;
            // TextBox14 must be updated before the height line reads it.
            TextBox15.Text = TextBox22.Text;
            TextBox14.Text = TextBox22.Text;
            TextBox23.Text = TextBox22.Text;
            TextBox24.Text = Conversions.ToString(Math.Round(Conversions.ToDouble(TextBox14.Text) * Math.Tan(angle)));
        }

        /// <summary>
        /// Derives the angle from the slope height and width and stores it in TextBox1, which then
        /// overrides ComboBox3 in every other handler.
        /// </summary>
        private void Label35_Click(object sender, EventArgs e)
        {
            double slopeWidth;
            if (TextBox2.Text != "")
            {
                // Round is applied before halving, so an odd difference leaves .5. For example,
                // (4601 - 2200) / 2 = 1200.5.
                TextBox22.Text = Conversions.ToString(Math.Round(Conversions.ToDouble(TextBox2.Text) - Conversions.ToDouble(TextBox18.Text)) / 2d);
                slopeWidth = Conversions.ToDouble(TextBox22.Text);
            }
            else
            {
                slopeWidth = Conversions.ToDouble(TextBox22.Text);
            }
            double slopeHeight = Conversions.ToDouble(TextBox24.Text);
            double degrees = Math.Round(Math.Atan(slopeHeight / slopeWidth) * 180d / Math.PI);
            TextBox1.Text = Conversions.ToString(degrees);
            TextBox15.Text = TextBox22.Text;
            TextBox14.Text = TextBox22.Text;
            TextBox23.Text = TextBox22.Text;
        }

        /// <summary>
        /// Shows two slant lengths on Label2 and Label4, both rounded to tens. The conversion uses
        /// 3.1415 rather than Math.PI. Defaults at 45°: (1200 + 600 - 60 - 40) / sin ≈ 2404 gives
        /// 2400, and 1200 / sin gives 1700.
        /// </summary>
        private void Label3_Click(object sender, EventArgs e)
        {
            int slopeHeight = Conversions.ToInteger(TextBox24.Text);
            int baseHeight = Conversions.ToInteger(TextBox25.Text);
            int topCover = Conversions.ToInteger(TextBox28.Text);
            int bottomCover = Conversions.ToInteger(TextBox17.Text);
            // Checked arithmetic throws OverflowException instead of wrapping on very large
            // inputs.
            int cover = checked(topCover + bottomCover);
            double degrees;
            if (TextBox1.Text == "")
            {
                degrees = Conversions.ToDouble(ComboBox3.Text);
                // The message only informs the user; the calculation continues with the ComboBox3
                // angle.
                MessageBox.Show("请输入角度，否则按默认计算");
            }
            else
            {
                degrees = Conversions.ToDouble(TextBox1.Text);
            }
            double netHeight = checked(0 - cover + slopeHeight + baseHeight);
            double slantLength = Math.Round(netHeight / Math.Sin(degrees * 3.1415 / 180d) / 10d) * 10d;
            Label2.Text = Conversions.ToString(slantLength);
            Label4.Text = Conversions.ToString(Math.Round(slopeHeight / Math.Sin(degrees * 3.1415 / 180d) / 10d) * 10d);
        }
    }
}
