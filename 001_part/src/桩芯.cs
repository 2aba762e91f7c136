/*
 * Reads pile-core and top-reinforcement inputs from the form, derives bar lengths, counts and
 * stirrup spacing, and appends rows to the shared list Acad.arrL before calling Acad.写入料表 to emit
 * them. Each bar field is parsed by Acad.钢筋数组 into a string array; element 0 is used as a count
 * when non-empty, elements 1 and 2 are joined as the bar label, and element 2 is also used as a
 * multiplier. Elements 3 and 4 act as spacings. Rows must all be added before 写入料表 runs, since it
 * is called once at the end.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using System.Windows.Forms;
using CAD;

namespace 零星构件
{
    public partial class 桩芯 : Form
    {

        public 桩芯()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Runs when Button1 is clicked; InitializeComponent subscribes it. Any non-numeric field
        /// makes a Conversions call throw before any row is added.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            int reinforceHeight;
            string[] reinforceStirrup;
            int reinforceAnchor;
            string[] reinforceBar;
            double reinforceBarCount;
            double reinforceLapStirrupCount;
            double reinforceStirrupCount;
            int reinforceStirrupPitch;
            int reinforceStirrupLap = default;
            int reinforceDiameter;
            double reinforceBarLength;
            int mainBarCount;
            int denseCountTop = default;
            int denseCountBottom = default;
            int normalCount = default;
            string[] mainBar = Acad.钢筋数组(TextBox39.Text);
            double hookLength;
            string[] fixBar;
            int mainBarLength;
            int anchorLength;
            double stirrupCount;
            double lapStirrupCount;
            int stirrupPitch;
            int stirrupLap;
            int quantity;
            int pileHeight;
            int coreDiameter;
            string[] stirrup = Acad.钢筋数组(TextBox40.Text);
            pileHeight = Conversions.ToInteger(TextBox37.Text);
            // The cover is taken off both sides, so the defaults 300 and 35 give a core of 230.
            coreDiameter = (int)Math.Round(Conversions.ToDouble(TextBox36.Text) - Conversions.ToDouble(TextBox42.Text) * 2d);
            quantity = Conversions.ToInteger(TextBox41.Text);

            //桩芯顶部小钢筋

            fixBar = Acad.钢筋数组(TextBox48.Text);

            //外围加固钢筋

            reinforceBar = Acad.钢筋数组(TextBox43.Text);
            reinforceStirrup = Acad.钢筋数组(TextBox44.Text);
            reinforceHeight = Conversions.ToInteger(TextBox45.Text);
            reinforceAnchor = Conversions.ToInteger(TextBox46.Text);
            // A fixed 70 is taken off the reinforcement diameter, so the default 800 becomes 730.
            reinforceDiameter = (int)Math.Round(Conversions.ToDouble(TextBox47.Text) - 70d);
            if (Operators.CompareString(mainBar[0], "", false) != 0)
            {
                mainBarCount = Conversions.ToInteger(mainBar[0]);
            }
            else
            {
                // With no explicit count, the count is the core circumference divided by element
                // 3. Math.Round rounds halves to even, and this holds for every rounding below.
                mainBarCount = (int)Math.Round(Math.Round(3.1415 * coreDiameter / Conversions.ToDouble(mainBar[3])));
            }

            // Values below 55 are treated as a multiple of bar diameter and larger values as an
            // absolute length. For example, 35 times a diameter of 20 gives an anchor of 700. Each
            // stirrup lap is 1.2 times that multiple, with a floor of 300: 35 × 8 × 1.2 = 336.
            if (Conversions.ToDouble(TextBox38.Text) < 55d)
            {
                anchorLength = (int)Math.Round(Math.Round(Conversions.ToDouble(TextBox38.Text) * Conversions.ToDouble(mainBar[2])));
                stirrupLap = (int)Math.Round(Math.Max(Math.Round(Conversions.ToDouble(TextBox38.Text) * Conversions.ToDouble(stirrup[2]) * 1.2d), 300d));
                reinforceStirrupLap = (int)Math.Round(Math.Max(Math.Round(Conversions.ToDouble(TextBox38.Text) * Conversions.ToDouble(reinforceStirrup[2]) * 1.2d), 300d));
            }
            else
            {
                anchorLength = Conversions.ToInteger(TextBox38.Text);
                // Once the field holds an absolute length, the laps fall back to a multiple of 35.
                stirrupLap = (int)Math.Round(Math.Max(Math.Round(35d * Conversions.ToDouble(stirrup[2]) * 1.2d), 300d));
                reinforceStirrupLap = (int)Math.Round(Math.Max(Math.Round(35d * Conversions.ToDouble(reinforceStirrup[2]) * 1.2d), 300d));
            }

            // The length is rounded to a multiple of 10, so a height of 1500 plus an anchor of 700
            // gives 2200.
            mainBarLength = (int)Math.Round(Math.Round((pileHeight + anchorLength) / 10d) * 10d);
            // The hook is five bar diameters, capped at half the core: min(100, 115) = 100 for a
            // diameter of 20 and a core of 230.
            hookLength = Math.Min(Conversions.ToDouble(mainBar[2]) * 5d, coreDiameter / 2d);
            if (Operators.CompareString(stirrup[4], "", false) != 0)
            {
                // The densified field holds the top and bottom lengths joined by a plus sign,
                // e.g. "1000+1000".
                string[] denseLengths = TextBox1.Text.Split('+');
                // A value without a plus sign leaves no second element, and the indexing on the
                // next line throws. For example, a height of 3000 with "1000+1000", a dense
                // spacing of 100 and a normal spacing of 200 gives 10 + (round(1000/200) − 1 = 4)
                // + 10 + 3 = 27.
                denseCountTop = (int)Math.Round(Math.Round(Conversions.ToDouble(denseLengths[0]) / Conversions.ToDouble(stirrup[3])));
                denseCountBottom = (int)Math.Round(Math.Round(Conversions.ToDouble(denseLengths[1]) / Conversions.ToDouble(stirrup[3])));
                normalCount = (int)Math.Round(Math.Round((pileHeight - Conversions.ToDouble(denseLengths[0]) - Conversions.ToDouble(denseLengths[1])) / Conversions.ToDouble(stirrup[4])) - 1d);
            }
            if (Operators.CompareString(stirrup[4], "", false) != 0)
            {
                stirrupCount = denseCountTop + normalCount + denseCountBottom + 3;
            }
            else
            {
                // For a height of 1500 and a spacing of 100, round(14.5) is 14, so the count is
                // 17.
                stirrupCount = Math.Round((pileHeight - 50) / Conversions.ToDouble(stirrup[3])) + 3d;
            }
            lapStirrupCount = stirrupCount - 2d;
            // The pitch splits the height less 50 evenly over the count: 1450/17 rounds to 85.
            stirrupPitch = (int)Math.Round(Math.Round((pileHeight - 50) / stirrupCount));
            reinforceBarLength = reinforceHeight + reinforceAnchor;
            // With the defaults 750 and 500, the bar length is 1250. At a spacing of 100, the
            // count is 7 + 3 = 10, the lap count is 7 + 1 = 8, and the pitch is 70.
            reinforceStirrupCount = Math.Round((reinforceHeight - 50) / Conversions.ToDouble(reinforceStirrup[3])) + 3d;
            reinforceLapStirrupCount = Math.Round((reinforceHeight - 50) / Conversions.ToDouble(reinforceStirrup[3])) + 1d;
            reinforceStirrupPitch = (int)Math.Round(Math.Round((reinforceHeight - 50) / reinforceStirrupCount));
            if (Operators.CompareString(reinforceBar[0], "", false) != 0)
            {
                reinforceBarCount = Conversions.ToDouble(reinforceBar[0]);
            }
            else
            {
                // The count comes from the circumference over element 3, so 730 × 3.14 / 200
                // rounds to 11.
                reinforceBarCount = Math.Round(reinforceDiameter * 3.14 / Conversions.ToDouble(reinforceBar[3]));
            }

            // Each row has seven strings: a name, a shape code, dimensions separated by ';', a bar
            // label, a count in the form "n*quantity", a description, and a flag. Only this first
            // row carries the name, and stirrup rows carry "G". The count text uses TextBox41's
            // raw text, while the parsed quantity is not used.
            if (CheckBox7.Checked)
            {
                Acad.arrL.Add(new string[] { "桩芯", "20200", hookLength.ToString() + ";" + mainBarLength.ToString() + ";", mainBar[1] + mainBar[2], mainBarCount.ToString() + "*" + TextBox41.Text, "主筋", "" });
            }
            else
            {
                Acad.arrL.Add(new string[] { "桩芯", "10000", mainBarLength.ToString() + ";;", mainBar[1] + mainBar[2], mainBarCount.ToString() + "*" + TextBox41.Text, "主筋", "" });
            }

            // The fixing-bar row is the same in both branches. Only the stirrup row differs
            // between the lapped and continuous forms.
            if (CheckBox8.Checked)
            {
                Acad.arrL.Add(new string[] { "", "74205", coreDiameter.ToString() + ";" + stirrupLap.ToString() + ";搭接", stirrup[1] + stirrup[2], lapStirrupCount.ToString() + "*" + TextBox41.Text, "箍筋@" + stirrup[3], "G" });
                Acad.arrL.Add(new string[] { "", "10000", Conversions.ToString(coreDiameter + 200) + ";;", fixBar[1] + fixBar[2], fixBar[0] + "*" + TextBox41.Text, "固定筋", "" });
            }
            else
            {
                Acad.arrL.Add(new string[] { "", "74206", coreDiameter.ToString() + ";" + stirrupPitch.ToString() + ";" + stirrupCount.ToString(), stirrup[1] + stirrup[2], 1.ToString() + "*" + TextBox41.Text, "箍筋@" + stirrup[3], "G" });
                Acad.arrL.Add(new string[] { "", "10000", Conversions.ToString(coreDiameter + 200) + ";;", fixBar[1] + fixBar[2], fixBar[0] + "*" + TextBox41.Text, "固定筋", "" });
            }

            if (CheckBox9.Checked)
            {
                Acad.arrL.Add(new string[] { "", "20200", "150;" + reinforceBarLength + ";", reinforceBar[1] + reinforceBar[2], reinforceBarCount + "*" + TextBox41.Text, "外围加固筋", "" });
                // The reinforcement stirrup form follows the same checkbox as the main stirrups.
                if (CheckBox8.Checked)
                {
                    Acad.arrL.Add(new string[] { "", "74205", reinforceDiameter.ToString() + ";" + reinforceStirrupLap.ToString() + ";搭接", reinforceStirrup[1] + reinforceStirrup[2], reinforceLapStirrupCount.ToString() + "*" + TextBox41.Text, "加固箍筋@" + reinforceStirrup[3], "G" });
                }
                else
                {
                    Acad.arrL.Add(new string[] { "", "74206", reinforceDiameter + ";" + reinforceStirrupPitch + ";" + reinforceStirrupCount + "圈;均距", reinforceStirrup[1] + reinforceStirrup[2], 1.ToString() + "*" + TextBox41.Text, "加固箍筋@" + reinforceStirrup[3], "G" });
                }
            }
            Acad.写入料表();
        }
    }
}
