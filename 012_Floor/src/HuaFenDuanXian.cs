/*
 * Drives a CAD session through Acad to lay out segmented through-bars for floor slabs. Bend data,
 * joint settings and stock lengths are read from the form into FloorSetup. Spans are then measured
 * in the drawing, the bar is split into stock-length pieces whose joints fall inside allowed
 * zones, and the result is drawn as polylines. Settings are loaded from a binary file on Load and
 * written back on FormClosing. Most steps share state through instance fields: BasicData fills
 * deductions, allowances and the first-piece length; the pick code fills mdcc, starts and ends;
 * JunctionCompute and OneJunctionCompute write the joint lists that JunctionDescribe and
 * TextToDrawPolyLine turn into text and geometry. The second tab picks existing bars, counts and
 * labels them, and passes the collected rows to onSetArrayList.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using Publics;
using DataTables;



namespace Floor
{
    /// <summary>
    /// Measured spans, joint zones and joint positions live in instance fields, so handlers and
    /// helpers pass data through shared state; a helper gives correct results only after the
    /// methods that fill its fields have run in the same command.
    /// </summary>
    public class HuaFenDuanXian : Form
    {
        /// <summary>
        /// Handlers receive the ArrayList of bar rows built by PickReinforcingBarsData, one inner
        /// ArrayList per picked bar.
        /// </summary>
        public delegate void onSetArrayListEventHandler(ArrayList arrL);    // 为Form上的DragList控件增加了一个委托类型
        /// <summary>
        /// Invoked without a null check at the end of each picking command, so a subscriber needs
        /// to be attached before those buttons are used.
        /// </summary>
        public event onSetArrayListEventHandler onSetArrayList;             // 定义委托事件onSetArrayList

        /// <summary>
        /// Current floor settings: replaced by the deserialized copy on Load, written back on
        /// close, and also assigned to RebarSchedule and FloorSetupForm instances.
        /// </summary>
        FloorSetup f_setup;
        /// <summary>
        /// Assigned by the caller; Load reads bzys and bzzg from it, so it has to be set before the
        /// form loads.
        /// </summary>
        public GlobalSetup g_setup;
        Methods met;
        Acad cad;
        /// <summary>
        /// Only set by the grid constructor; huoqubianhao reads it when the second tab is selected.
        /// </summary>
        DataGridView dgv;

        /// <summary>
        /// Values from DragSelectLine_OneWay: element 0 is read as the direction flag, element 1 as
        /// the base position, and later elements as positions measured from that base.
        /// </summary>
        List<double> lssj;
        /// <summary>
        /// Cumulative distances along the bar, starting with 0; from index 1 on, consecutive pairs
        /// bound the picked intervals that the joint zones are built from.
        /// </summary>
        List<int> mdcc;
        /// <summary>
        /// Width of each picked interval; zone boundaries are inset from the interval ends by width
        /// / num.
        /// </summary>
        List<int> gjkcc;
        /// <summary>
        /// Parallel with ends: zone i spans starts[i]..ends[i] along the bar, in ascending order,
        /// and OneJunctionCompute tries to place joints inside these zones.
        /// </summary>
        List<int> starts;
        List<int> ends;
        /// <summary>
        /// Joint positions of the first layout, beginning with 0 and stopping once a position
        /// reaches zcd; JunctionDescribe turns the gaps between them into piece lengths.
        /// </summary>
        List<int> pjjdwz1;
        /// <summary>
        /// Joint positions of the second layout, built after the first so that its joints can be
        /// moved away from those in pjjdwz1.
        /// </summary>
        List<int> pjjdwz2;
        /// <summary>
        /// Leg lengths of the left and right end bends, parsed from the two bend-data text boxes by
        /// duanbuwanzheshuju.
        /// </summary>
        List<int> zwzsj;
        List<int> ywzsj;
        /// <summary>
        /// Joint type text from met.jtxs; textBox_tcj_Leave compares it with the lap and
        /// electroslag values, and its first character labels joints in PickReinforcingBarsData.
        /// </summary>
        string jtxs;
        /// <summary>
        /// Length of the first piece from the bar start, computed in BasicData and adjusted to a
        /// zone by FirstStageLength.
        /// </summary>
        int sdcd;
        /// <summary>
        /// End deductions from BothEndsDeduction_Hook; zcd is the span minus both, and drawn runs
        /// start zdkj along the bar.
        /// </summary>
        int zdkj;
        int ydkj;
        /// <summary>
        /// Bend allowances for the left and right end types, derived from the bar diameter in
        /// BasicData; they are added back wherever the bend leg sums are subtracted.
        /// </summary>
        int zdysl;
        int ydysl;
        /// <summary>
        /// One-shot request to draw zone boundary lines: set from the checkbox in GetValue and
        /// cleared right after DrawArsaLine runs.
        /// </summary>
        bool h3fx;
        /// <summary>
        /// Direction flag (0 or 1), set by several methods from picked geometry, each with its own
        /// rule; the label code uses it to pick the layer and to multiply the π/2 rotation.
        /// </summary>
        int xy;
        /// <summary>
        /// Bar count of the current pick; PickReinforcingBarsData divides it among the picked bars.
        /// </summary>
        int gshj;
        /// <summary>
        /// Bar length between the end deductions, the coordinate at which joint placement stops.
        /// </summary>
        int zcd;
        /// <summary>
        /// Joint length in mm: a lap length, an electroslag length, a value typed by the user, or
        /// 0; PickReinforcingBarsData overwrites it from each picked bar.
        /// </summary>
        int jtcd;
        /// <summary>
        /// Distance one stock piece advances the joint: ExtendLength1 minus jtcd, because
        /// consecutive pieces overlap by jtcd. Example: 9000 - 840 = 8160.
        /// </summary>
        int jc;

        /// <summary>
        /// Leaves dgv unset, so selecting the second tab needs the constructor that takes the grid.
        /// </summary>
        public HuaFenDuanXian()
        {
            f_setup = new FloorSetup();
            met = new Methods();
            cad = new Acad();
            h3fx = false;
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the grid whose rows huoqubianhao scans for the last bar number.
        /// </summary>
        public HuaFenDuanXian(DataGridView dataGridView1)
        {
            f_setup = new FloorSetup();
            met = new Methods();
            cad = new Acad();
            h3fx = false;
            InitializeComponent();
            dgv = dataGridView1;
        }

        private void HuaFenDuanXian_Load(object sender, EventArgs e)
        {
            //读取上次设置的尺寸
            int dqkd = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
            // Places the window at the top-right corner of the primary monitor.
            this.Location = new Point(dqkd - this.Width, 0);

            // 读取上次保存的信息
            object dqsz = met.BinaryDeserialize(EssInfo.dqszPath + "\\BanFenDuan.dat");
            // Without a readable settings file, the default FloorSetup created in the constructor
            // stays in use.
            if (dqsz != null)
            {
                f_setup = (FloorSetup)dqsz;
            }

            //初始插筋长度
            string str = "";
            string[] cjcd = str.Split(',');
            // Starts at 1, so the first comma-separated entry never becomes a combo box item.
            for (int i = 1; i < cjcd.Length; i++)
            {
                comboBox_qscd1.Items.Add(cjcd[i]);
                comboBox_qscd2.Items.Add(cjcd[i]);
            }

            //原材长度
            str = "";
            string[] yccd = str.Split(',');
            for (int i = 1; i < yccd.Length; i++)
            {
                comboBox_yccd1.Items.Add(yccd[i]);
            }

            textBox_tcj.Text = f_setup.SegmentedThroughBar;
            // Called directly so that jtxs and jtcd are computed for the restored bar before any
            // command uses them.
            textBox_tcj_Leave(null, null);
            comboBox_zdlx.Text = f_setup.LeftBendType;
            comboBox_ydlx.Text = f_setup.RightBendType;
            textBox_zwzsj.Text = f_setup.SupportLeftData;
            textBox_ywzsj.Text = f_setup.SupportRightData;

            //两端端头扣减
            comboBox_dbkj.Text = f_setup.EdgeDeduction;
            //接头区域
            comboBox_jtqy.Text = f_setup.JointZone;
            //配置形式
            comboBox_pjxx.Text = f_setup.RebarInfo;
            //首段插筋长度
            comboBox_qscd1.Text = f_setup.StartLength1.ToString();
            comboBox_qscd2.Text = f_setup.StartLength2.ToString();
            //原材长度
            comboBox_yccd1.Text = f_setup.ExtendLength1.ToString();
            //长度取整
            comboBox_cdqz.Text = f_setup.LengthRounding.ToString();
            //插筋长度靠差
            comboBox_ckcd.Text = f_setup.ReferenceLength.ToString();
            //相邻间隔
            comboBox_xtjg.Text = f_setup.SpacingGap.ToString();

            //编注样式
            comboBox_bzys.Text = g_setup.bzys;

            //编注钢筋文字高度
            textBox_bzzg.Text = g_setup.bzzg.ToString();

            // Extra deduction options saved by comboBox_dbkj_Validating come back as list items;
            // the Text assigned above does not depend on them.
            if (f_setup.EndDeductionOptions != null)
            {
                foreach (string a in f_setup.EndDeductionOptions)
                {
                    comboBox_dbkj.Items.Add(a);
                }
            }
        }

        private void HuaFenDuanXian_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Saving to the same BanFenDuan.dat path that Load reads makes the values held in
            // f_setup the next session's defaults.
            cad.SetWindow(1);

            //保存本次的信息
            met.BinarySerialize(EssInfo.dqszPath + "\\BanFenDuan.dat", f_setup);
        }

        /// <summary>
        /// Derives the joint type from the bar diameter and the configured joint type, then the
        /// joint length, and shows both in textBox_jtms.
        /// </summary>
        private void textBox_tcj_Leave(object sender, EventArgs e)
        {
            f_setup.SegmentedThroughBar = textBox_tcj.Text;
            float fdgjzj = met.gjzj(f_setup.SegmentedThroughBar);
            jtxs = met.jtxs(fdgjzj, f_setup.JointType);
            //接头长度
            if (jtxs == "搭接")
            {
                // Lap joint: the anchorage length from met.mgcd times LapFactor, rounded with
                // met.ceiling at step 10; for example 700 × 1.2 = 840 before rounding.
                jtcd = met.ceiling(met.mgcd(f_setup.SegmentedThroughBar, f_setup.AnchorLength, 200) * f_setup.LapFactor, 10);
            }
            else if (jtxs == "电渣焊接")
            {
                // In the length formula, 直径 is replaced by dmj followed by the diameter;
                // TongYongBiao.Eval evaluates the text and the result is rounded at step 5.
                string txt = f_setup.SingleSideJointLength.Replace("直径", "dmj" + fdgjzj);
                TongYongBiao ments = new TongYongBiao();
                jtcd = met.ceiling(met.TextToInt(ments.Eval(txt, 0)), 5);
            }
            else jtcd = 0;

            // Shows the type alone when no length applies, otherwise the type followed by the
            // length and mm.
            textBox_jtms.Text = jtxs + (jtcd > 0 ? jtcd + "mm" : "");
        }

        /// <summary>
        /// Lets the user override the joint length: the number met.TextToInt takes from the box
        /// replaces jtcd until the bar text box is left again.
        /// </summary>
        private void textBox_jtms_Leave(object sender, EventArgs e)
        {
            //接头长度
            jtcd = met.TextToInt(textBox_jtms.Text);
        }

        private void comboBox_zdlx_DrawItem(object sender, DrawItemEventArgs e)
        {
            Combo_DrawImage(sender, e, imageList1);
        }

        private void comboBox_ydlx_DrawItem(object sender, DrawItemEventArgs e)
        {
            Combo_DrawImage(sender, e, imageList2);
        }

        /// <summary>
        /// Owner-draw routine for both bend combo boxes. Selected rows get a vertical gradient with
        /// a border and other rows a white fill; then the row's shape image is drawn in a 70×22
        /// box.
        /// </summary>
        private void Combo_DrawImage(object sender, DrawItemEventArgs e, ImageList imageList1)
        {
            if ((e.State & DrawItemState.Selected) != 0)
            {
                //选中项绘制背景
                LinearGradientBrush b = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 251, 237),
                    Color.FromArgb(255, 236, 181), LinearGradientMode.Vertical);
                Rectangle rect = new Rectangle(3, e.Bounds.Y, e.Bounds.Width - 3, e.Bounds.Height - 2);
                e.Graphics.FillRectangle(b, rect);
                Pen pen = new Pen(Color.FromArgb(229, 195, 101));
                e.Graphics.DrawRectangle(pen, rect);
            }
            else
            {
                SolidBrush b = new SolidBrush(Color.FromArgb(255, 255, 255));
                e.Graphics.FillRectangle(b, e.Bounds);
            }

            int index = e.Index;
            // Index -1 arrives when there is no item to draw, and image 1 is shown in that case.
            if (index == -1) index = 1;
            Image img1 = imageList1.Images[index];
            Rectangle rect1 = new Rectangle(3, e.Bounds.Y, 70, 22);
            e.Graphics.DrawImage(img1, rect1);//绘制图片
        }

        /// <summary>
        /// When the typed deduction is not yet an option, it is added to the list and
        /// EndDeductionOptions is rebuilt from every list item, so the new entry is saved on close.
        /// </summary>
        private void comboBox_dbkj_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!f_setup.EndDeductionOptions.Contains(comboBox_dbkj.Text))
            {
                comboBox_dbkj.Items.Add(comboBox_dbkj.Text);
                int count = comboBox_dbkj.Items.Count;
                f_setup.EndDeductionOptions = new string[count];
                for (int i = 0; i < count; i++)
                {
                    f_setup.EndDeductionOptions[i] = comboBox_dbkj.Items[i].ToString();
                }
            }
        }

        //获取窗体数据值
        bool GetValue()
        {
            // Bend settings are copied first because duanbuwanzheshuju validates them; the other
            // fields are copied only if that check passes, so a false return leaves them at their
            // previous values. Non-numeric text makes the Parse calls below throw.
            f_setup.LeftBendType = comboBox_zdlx.Text;
            f_setup.RightBendType = comboBox_ydlx.Text;
            f_setup.SupportLeftData = textBox_zwzsj.Text;
            f_setup.SupportRightData = textBox_ywzsj.Text;
            f_setup.SegmentedThroughBar = textBox_tcj.Text;
            bool sszq = duanbuwanzheshuju();

            if (sszq)
            {
                //两端端头扣减
                f_setup.EdgeDeduction = comboBox_dbkj.Text;
                //接头区域
                f_setup.JointZone = comboBox_jtqy.Text;
                //配置形式
                f_setup.RebarInfo = comboBox_pjxx.Text;
                //首段插筋长度
                f_setup.StartLength1 = int.Parse(comboBox_qscd1.Text);
                f_setup.StartLength2 = int.Parse(comboBox_qscd2.Text);
                //原材长度
                f_setup.ExtendLength1 = int.Parse(comboBox_yccd1.Text);
                // The second stock length is 3000 shorter when the first exceeds 6000, otherwise
                // equal: 9000 gives 6000, and 6000 gives 6000.
                f_setup.ExtendLength2 = (f_setup.ExtendLength1 > 6000 ? f_setup.ExtendLength1 - 3000 : f_setup.ExtendLength1);
                //长度取整
                f_setup.LengthRounding = int.Parse(comboBox_cdqz.Text);
                //插筋长度靠差
                f_setup.ReferenceLength = int.Parse(comboBox_ckcd.Text);
                //相邻间隔
                f_setup.SpacingGap = int.Parse(comboBox_xtjg.Text);

                //画分界线
                h3fx = checkBox_h3fx.Checked;

                //编注样式
                g_setup.bzys = comboBox_bzys.Text;

                //编注钢筋文字高度
                g_setup.bzzg = float.Parse(textBox_bzzg.Text);
            }

            return sszq;
        }

        //端部弯折数据
        bool duanbuwanzheshuju()
        {
            // Rebuilds both leg lists from the bend text and checks that each side has as many
            // numbers as its bend type needs. The left side is checked first, and a failure there
            // returns before the right side is examined.
            bool sszq = false;
            zwzsj = new List<int>();
            ywzsj = new List<int>();
            float fdgjzj = met.gjzj(f_setup.SegmentedThroughBar);
            // Finds every integer in the text, with signs kept; for example "150,-80 200" yields
            // 150, -80 and 200.
            Regex re = new Regex(@"-?[1-9]\d*|-?0|-[1-9]\d*|[1-9]\d*");  //正负数整数;
            Match ma = re.Match(f_setup.SupportLeftData);
            while (ma.Success)
            {
                if (ma.Value.Contains("dmj")) zwzsj.Add((int)(met.TextToInt(ma.Value) * fdgjzj));
                else zwzsj.Add(int.Parse(ma.Value));
                ma = ma.NextMatch();
            }
            ma = re.Match(f_setup.SupportRightData);
            while (ma.Success)
            {
                if (ma.Value.Contains("dmj")) ywzsj.Add((int)(met.TextToInt(ma.Value) * fdgjzj));
                else ywzsj.Add(int.Parse(ma.Value));
                ma = ma.NextMatch();
            }

            // Contains is a substring test, and each one-character literal contains only itself
            // among the type codes, so type N needs exactly N numbers for N from 0 to 4. Any other
            // type, including 5 to 12 from the combo box, takes the else branch.
            if (("0".Contains(f_setup.LeftBendType) && zwzsj.Count == 0) || ("1".Contains(f_setup.LeftBendType) && zwzsj.Count == 1) || ("2".Contains(f_setup.LeftBendType) && zwzsj.Count == 2) || ("3".Contains(f_setup.LeftBendType) && zwzsj.Count == 3) || ("4".Contains(f_setup.LeftBendType) && zwzsj.Count == 4))
            {
                sszq = true;
                textBox_zwzsj.ForeColor = Color.Black;
            }
            else
            {
                // Marks the box red and announces the error through Acad.BoFang before returning
                // false.
                textBox_zwzsj.ForeColor = Color.Red;
                Acad.BoFang("左端数据不对");
                return false;
            }

            if (("0".Contains(f_setup.RightBendType) && ywzsj.Count == 0) || ("1".Contains(f_setup.RightBendType) && ywzsj.Count == 1) || ("2".Contains(f_setup.RightBendType) && ywzsj.Count == 2) || ("3".Contains(f_setup.RightBendType) && ywzsj.Count == 3) || ("4".Contains(f_setup.RightBendType) && ywzsj.Count == 4))
            {
                sszq = true;
                textBox_ywzsj.ForeColor = Color.Black;
            }
            else
            {
                textBox_ywzsj.ForeColor = Color.Red;
                Acad.BoFang("右段数据不对");
                return false;
            }
            return sszq;
        }

        //基础数据应用
        void BasicData(string pj, string ComboBox_dbkj, string ComboBox_ldw)
        {
            // Fills the shared fields every drawing command relies on: end deductions, bend
            // allowances, jc, the leg lists and sdcd. pj supplies the diameter and the deductions,
            // while the leg lists still come from the form's bar text.
            float gs = met.gjzj(pj);
            int[] da = met.BothEndsDeduction_Hook(ComboBox_dbkj, pj);
            zdkj = da[0];
            ydkj = da[1];

            // Allowance per left bend type in multiples of the diameter d, rounded at step 5: 0→0,
            // 1→2d, 2→0.5d, 3→d, 4→4d, 13→6d, 14→5d. For d = 12 and type 1 the raw value is 24. A
            // type with no branch keeps the previous call's value.
            if ("0".Contains(f_setup.LeftBendType)) zdysl = 0;
            else if ("1".Contains(f_setup.LeftBendType)) zdysl = met.ceiling(gs * 2, 5);
            else if ("2".Contains(f_setup.LeftBendType)) zdysl = met.ceiling(gs * 0.5, 5);
            else if ("3".Contains(f_setup.LeftBendType)) zdysl = met.ceiling(gs, 5);
            else if ("4".Contains(f_setup.LeftBendType)) zdysl = met.ceiling(gs * 4, 5);
            else if ("13".Contains(f_setup.LeftBendType)) zdysl = met.ceiling(gs * 6, 5);
            else if ("14".Contains(f_setup.LeftBendType)) zdysl = met.ceiling(gs * 5, 5);

            // Same table as above, for the right end.
            if ("0".Contains(f_setup.RightBendType)) ydysl = 0;
            else if ("1".Contains(f_setup.RightBendType)) ydysl = met.ceiling(gs * 2, 5);
            else if ("2".Contains(f_setup.RightBendType)) ydysl = met.ceiling(gs * 0.5, 5);
            else if ("3".Contains(f_setup.RightBendType)) ydysl = met.ceiling(gs, 5);
            else if ("4".Contains(f_setup.RightBendType)) ydysl = met.ceiling(gs * 4, 5);
            else if ("13".Contains(f_setup.RightBendType)) ydysl = met.ceiling(gs * 6, 5);
            else if ("14".Contains(f_setup.RightBendType)) ydysl = met.ceiling(gs * 5, 5);

            // Reads jtcd as last set by textBox_tcj_Leave or textBox_jtms_Leave.
            jc = f_setup.ExtendLength1 - jtcd;
            duanbuwanzheshuju();
            // First piece: stock length minus the left bend legs plus the left allowance, rounded
            // at step 5; for example 9000 - 150 + 24 = 8874 before rounding.
            sdcd = met.ceiling(f_setup.ExtendLength1 - zwzsj.Sum() + zdysl, 5);
        }

        //拾取尺寸布筋
        private void 拾取尺寸布筋_Click(object sender, EventArgs e)
        {
            // Needs a CAD connection and valid form values; the lime background marks a running
            // command and is reset at the end.
            if (!cad.ConnectCAD(g_setup)) return;
            if (!GetValue()) return;
            BackColor = Color.Lime;

            try
            {
                cad.AddLayer(EssInfo.tchb, 4);
                cad.AddLayer(EssInfo.tchh, 3);
                BasicData(f_setup.SegmentedThroughBar, f_setup.EdgeDeduction, f_setup.EndHookLength);
                // Without joint zones, the bar is laid out by bufenquyu, which measures its own
                // span.
                if (f_setup.JointZone == "不分区域")
                {
                    bufenquyu();
                }
                else
                {
                    //距离
                    mdcc = new List<int>();
                    // Spans come either from points picked one by one or from lines crossed by a
                    // drag selection.
                    if (f_setup.MeasureLengthFlag)
                    {
                        MeasuringLength(checkBox_sxbj);
                    }
                    else
                    {
                        //线
                        lssj = cad.DragSelectLine_OneWay(f_setup.SelectableLayers, g_setup.gldydx);
                        if (lssj.Count == 0) return;
                        xy = met.ceiling(lssj[0], 1);
                        checkBox_sxbj.Checked = met.IntToBool(xy);
                        //距离
                        mdcc.Add(0);
                        // Example: lssj = {1, 1000, 1000, 4000, 4300} adds 0, 3000 and 3300 after
                        // the leading 0.
                        for (int i = 2; i < lssj.Count; i++)
                        {
                            mdcc.Add(met.ceiling(lssj[i] - lssj[1], 1));
                        }
                        checkBox_sxbj.Checked = met.IntToBool(xy);
                    }
                    // Equivalent to an odd count; the prompt call only reports the problem, and
                    // nothing is drawn.
                    if ((mdcc.Count + 2) % 2 > 0)//拾取的点的数量为奇数时，长度不正确
                    {
                        cad.ClickSelectPoint("检测到的长度不正确,请");
                    }
                    else
                    {
                        //钢筋是否竖向
                        checkBox_sxbj.Checked = xy > 0 ? true : false;
                        // If one stock piece covers the whole bar (span less deductions, plus bend
                        // legs, less allowances), a single piece with no joints is drawn.
                        if (f_setup.ExtendLength1 > (mdcc[mdcc.Count - 1] - zdkj - ydkj + zwzsj.Sum() + ywzsj.Sum() - zdysl - ydysl))
                        {
                            buchaoyuancaichangdu(mdcc[mdcc.Count - 1]);
                        }
                        else
                        {
                            // The zone inset divisor is the last character of JointZone, so that
                            // text has to end in a digit or int.Parse throws into the catch below.
                            int num = int.Parse(f_setup.JointZone.Substring(f_setup.JointZone.Length - 1));
                            gjkcc = new List<int>();
                            starts = new List<int>();
                            ends = new List<int>();

                            zcd = mdcc[mdcc.Count - 1] - (zdkj + ydkj);
                            // Zones are the middle part of each picked interval. Example: interval
                            // 1000..4000 with num 3 gives width 3000 and the zone 2000..3000.
                            if (f_setup.JointZone.Contains("两"))
                            {
                                for (int i = 2; i < mdcc.Count; i += 2)
                                {
                                    gjkcc.Add(mdcc[i] - mdcc[i - 1]);
                                    starts.Add(mdcc[i - 1] + gjkcc[gjkcc.Count - 1] / num);
                                    ends.Add(mdcc[i] - gjkcc[gjkcc.Count - 1] / num);
                                }
                                // The direction text only sets where kua starts in JunctionCompute
                                // and how the first step before a zone is taken in
                                // OneJunctionCompute.
                                JunctionCompute(FirstStageLength(), "从右往左");
                            }
                            else if(f_setup.JointZone.Contains("三"))
                            {
                                // Here the zones surround the picked points instead; the first
                                // zone starts at 0 and the last ends at zcd. Example: interval
                                // 1000..4000, num 3 and zcd 5000 give zones 0..2000 and
                                // 3000..5000.
                                starts.Add(0);
                                for (int i = 2; i < mdcc.Count; i += 2)
                                {
                                    gjkcc.Add(mdcc[i] - mdcc[i - 1]);
                                    ends.Add(mdcc[i - 1] + gjkcc[gjkcc.Count - 1] / num);
                                    starts.Add(mdcc[i] - gjkcc[gjkcc.Count - 1] / num);
                                }
                                ends.Add(zcd);
                                JunctionCompute(FirstStageLength(), "中间最小");
                            }
                            textBox_pjfa1.Text = JunctionDescribe(pjjdwz1);

                            // Both layouts are drawn from this one point, the second shifted by
                            // SpacingGap.
                            double[] p = cad.ClickSelectPoint("在下部左侧选取插筋标注点多段线的插入点");
                            TextToDrawPolyLine(textBox_pjfa1.Text, p);
                            // Zone lines are drawn once per request, because h3fx is cleared
                            // afterwards.
                            if (h3fx)
                            {
                                DrawArsaLine(p, checkBox_sxbj.Checked);
                                h3fx = false;
                            }
                            textBox_pjfa2.Text = JunctionDescribe(pjjdwz2);

                            // Vertical bars shift the second layout right; horizontal ones shift
                            // it down.
                            if (checkBox_sxbj.Checked)
                            {
                                p[0] = p[0] + f_setup.SpacingGap;
                            }
                            else p[1] = p[1] - f_setup.SpacingGap;
                            TextToDrawPolyLine(textBox_pjfa2.Text, p);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during picking or layout, including parse errors above, ends the
                // command with a message box.
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            BackColor = SystemColors.Control;
            Activate();
        }

        //按方案布筋
        private void 按方案布筋_Click(object sender, EventArgs e)
        {
            // Redraws the two layouts stored in the text boxes without picking spans again;
            // BasicData refreshes the allowances and leg lists that TextToDrawPolyLine uses.
            if (!cad.ConnectCAD(g_setup)) return;
            if (!GetValue()) return;
            BackColor = Color.Lime;
            BasicData(f_setup.SegmentedThroughBar, f_setup.EdgeDeduction, f_setup.EndHookLength);
            double[] p = new double[3];
            // Text of six characters or fewer counts as no layout. If only the second text
            // qualifies, it is drawn from the origin shifted by SpacingGap.
            if (textBox_pjfa1.Text.Length > 6)
            {
                p = cad.ClickSelectPoint("在下部左侧选取插筋标注点多段线的插入点");
                TextToDrawPolyLine(textBox_pjfa1.Text, p);
            }
            if (textBox_pjfa2.Text.Length > 6)
            {
                if (checkBox_sxbj.Checked)
                {
                    p[0] = p[0] + f_setup.SpacingGap;
                }
                else p[1] = p[1] - f_setup.SpacingGap;
                TextToDrawPolyLine(textBox_pjfa2.Text, p);
            }
            BackColor = SystemColors.Control;
            Activate();
        }

        //标注尺寸
        private void 标注尺寸_Click(object sender, EventArgs e)
        {
            // Here the values are read before connecting, the reverse of the other drawing
            // commands.
            if (!GetValue()) return;
            if (!cad.ConnectCAD(g_setup)) return;
            BackColor = Color.Lime;
            BasicData(textBox_tcj.Text, f_setup.EdgeDeduction, f_setup.EndHookLength);
            cad.DimensionReinforcingBarsLength1(g_setup.bzzg);

            BackColor = SystemColors.Control;
            Activate();
        }

        //分段筋数据
        private void 拾取分段筋数据_Click(object sender, EventArgs e)
        {
            // Picks groups of bar widths, counts the bars for each group, collects bar rows from
            // the drawing and labels them, for up to 99 groups.
            try
            {
                //不一样值进行重新设置
                if (g_setup.bzys != comboBox_bzys.Text)
                {
                    // The form is re-read only when the label style differs from g_setup;
                    // otherwise f_setup keeps the values from the last GetValue.
                    if (!GetValue()) return;
                }
                if (cad.ConnectCAD(g_setup))
                {
                    BackColor = Color.Lime;
                    ArrayList result = new ArrayList();
                    RebarSchedule ban = new RebarSchedule();
                    ban.g_setup = g_setup;
                    ban.f_setup = f_setup;
                    BasicData(f_setup.SegmentedThroughBar, f_setup.EdgeDeduction, f_setup.EndHookLength);
                    string[] fenduanfuhao = { EssInfo.fsfdjhbco, EssInfo.fsfdjvbco };//分段筋符号
                    cad.AddLayer(EssInfo.fsfdjhbco, 2);
                    cad.AddLayer(EssInfo.fsfdjvbco, 3);
                    double[] p0 = new double[3];
                    double[] p1 = new double[3];
                    // Each pass handles one group; a group with no widths ends the outer loop.
                    for (int j = 1; j < 100; j++)
                    {
                        //读取端部弯折数据
                        List<int> hxkd = new List<int>();
                        int jljs = 0;
                        try
                        {
                            // Width picks repeat until a pick throws, which the catch below treats
                            // as the end of the group.
                            for (int i = 1; i < 100; i++)
                            {
                                if (hxkd.Count == 0) p0 = cad.ClickSelectPoint("选择第" + j + "个分段筋左端纵筋位置 ");
                                else p0 = cad.ClickSelectPoint("选择第" + j + "个分段筋右端纵筋位置 ");

                                p1 = cad.ClickSelectPoint(p0, "");
                                double[] p = { p0[0], p0[1], p1[0], p1[1] };
                                if (f_setup.DrawSpanRangeFlag) cad.DrawPolyLine(EssInfo.jsxhb, p, g_setup.hxxk * 3, 2, -1);

                                // The larger of the two offsets is the width and decides the flag:
                                // a horizontal width sets xy to 1.
                                int xcd = (int)Math.Abs(p0[0] - p1[0]);
                                int ycd = (int)Math.Abs(p0[1] - p1[1]);
                                if (xcd > ycd)
                                {
                                    xy = 1;
                                    jljs = xcd;
                                }
                                else
                                {
                                    xy = 0;
                                    jljs = ycd;
                                }
                                hxkd.Add(jljs);
                            }
                        }
                        catch
                        {
                            // An exception after at least one width keeps the group; with no
                            // widths, picking is over.
                            if (hxkd.Count == 0)
                            {
                                break;
                            }
                        }

                        //钢筋根数
                        int yspwz = ban.LayingRebarOrigin(f_setup.SegmentedThroughBar);
                        float bj = met.bjjj(f_setup.SegmentedThroughBar);
                        gshj = 0;
                        jljs = 0;
                        for (int i = 0; i < hxkd.Count; i++)
                        {
                            // Bars per width: (width - origin) / spacing + 1 + g_setup.gssrsz,
                            // rounded. Example: width 3000, origin 50, spacing 200 and gssrsz 0.5
                            // give 14.75 + 1.5 = 16.25, so 16.
                            gshj = gshj + ((int)Math.Round(((hxkd[i] - yspwz) / bj + 1 + g_setup.gssrsz)));
                            jljs = jljs + hxkd[i];
                        }

                        try
                        {
                            //分段筋钢筋号信息
                            result = PickReinforcingBarsData(result, f_setup.SegmentedThroughBar, "分段筋", textBox_xybh.Text);

                            //编注钢筋数量
                            double[] kcwz = cad.ClickSelectPoint("配筋标注：请点取钢筋的放置位置");
                            // The label goes on the layer chosen by xy and is rotated by xy ×
                            // 1.5708 rad, so horizontal groups get vertical text.
                            cad.DimensionText(fenduanfuhao[xy], textBox_xybh.Text, kcwz, g_setup.bzzg * 1.8f, 1.5708 * xy);
                            // The estimated width of the number text (characters × height × 1.8 ×
                            // 0.8) places the count label just after it.
                            double zifuchang = textBox_xybh.Text.Length * g_setup.bzzg * 1.8 * 0.8;
                            if (xy == 0) kcwz[0] = kcwz[0] + zifuchang;//向右偏移
                            else kcwz[1] = kcwz[1] + zifuchang;//向上偏移
                            cad.DimensionText(fenduanfuhao[xy], gshj + f_setup.SegmentedThroughBar, kcwz, g_setup.bzzg, 1.5708 * xy);

                            //编号
                            string[] bianhao = fenjiebianhao(textBox_xybh.Text);
                            // The numeric middle of the bar number is incremented for the next
                            // group.
                            textBox_xybh.Text = bianhao[0] + (int.Parse(bianhao[1]) + 1) + bianhao[2];
                        }
                        catch { }
                    }
                    // Rows from all groups reach subscribers only after the loop ends.
                    onSetArrayList(result);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            BackColor = SystemColors.Control;
            cad.SetWindow(1);
        }

        //拾取无梁板数据
        private void 拾取无梁板数据_Click(object sender, EventArgs e)
        {
            // Works like the group pick, but each bar run is measured from a start corner, so both
            // the count and the first bar index depend on the distance from that corner.
            try
            {
                //不一样值进行重新设置
                if (g_setup.bzys != comboBox_bzys.Text)
                {
                    if (!GetValue()) return;
                }
                if (cad.ConnectCAD(g_setup))
                {
                    BackColor = Color.Lime;
                    ArrayList result = new ArrayList();
                    RebarSchedule ban = new RebarSchedule();
                    ban.g_setup = g_setup;
                    ban.f_setup = f_setup;
                    BasicData(f_setup.SegmentedThroughBar, f_setup.EdgeDeduction, f_setup.EndHookLength);
                    string[] fenduanfuhao = { EssInfo.fsfdjhbco, EssInfo.fsfdjvbco };//分段筋符号
                    cad.AddLayer(EssInfo.fsfdjhbco, 2);
                    cad.AddLayer(EssInfo.fsfdjvbco, 3);

                    double[] p0 = new double[3];
                    double[] p1 = new double[3];
                    double[] jd = new double[3];

                    int xcd = 0;
                    int ycd = 0;
                    int jdjl = 0;//距起始角点的距离
                    int qsgh = 0;//起始根号
                    //点影响钢筋根数和起码标注
                    int snwz = ban.LayingRebarOrigin(f_setup.SegmentedThroughBar);
                    float bj = met.bjjj(f_setup.SegmentedThroughBar);

                    //钢筋数量列表
                    jd = cad.ClickSelectPoint("点取钢筋起始角点");

                    // Each pass reads one run: an end point picked from the corner, then a bend
                    // point picked from that end. A failed pick ends the loop.
                    for (int i = 1; i < 100; i++)
                    {
                        try
                        {
                            int jljs = 0;
                            p0 = cad.ClickSelectPoint(jd, "点取钢筋截止位置");
                            p1 = cad.ClickSelectPoint(p0, "再点取弯折位置");

                            xcd = Math.Abs((int)(p0[0] - p1[0]));
                            ycd = Math.Abs((int)(p0[1] - p1[1]));
                            //根据钢筋偏移方向判断钢筋根数
                            if (xcd > ycd)
                            {
                                // jdjl is the distance from the corner to the run end along the
                                // run's direction.
                                jdjl = (int)Math.Abs(p0[0] - jd[0]);
                                jljs = xcd;
                                xy = 1;
                            }
                            else
                            {
                                jdjl = (int)Math.Abs(p0[1] - jd[1]);
                                jljs = ycd;
                                xy = 0;
                            }
                            // From the corner itself: (length - offset) / spacing + 1, truncated,
                            // starting at bar 1. Otherwise the remainder of the corner distance is
                            // added before dividing, and the first index is (distance - offset) /
                            // spacing + 2. Example: offset 50, spacing 200, distance 1050 and
                            // length 2000 give 10 bars from index 7, labelled 10根区间号7,16.
                            if (jdjl == 0)
                            {
                                gshj = (int)((jljs - snwz) / bj + 1);
                                qsgh = 1;
                            }
                            else
                            {
                                gshj = (int)(((jdjl - snwz) % bj + jljs) / bj);
                                qsgh = (int)((jdjl - snwz) / bj) + 2;
                            }
                        }
                        catch
                        {
                            break;
                        }
                        try
                        {
                            string[] bianhao = fenjiebianhao(textBox_xybh.Text);
                            // Only the numeric middle of the bar number serves as this row's
                            // number.
                            string bh1 = bianhao[1] + "";
                            //分段筋钢筋号信息
                            result = PickReinforcingBarsData(result, f_setup.SegmentedThroughBar, "无梁板钢筋", bh1);

                            //编注钢筋数量
                            double[] kcwz = cad.ClickSelectPoint("配筋标注：请点取钢筋的放置位置");
                            cad.DimensionText(fenduanfuhao[xy], bh1, kcwz, g_setup.bzzg * 1.8f, 1.5708 * xy);
                            double zifuchang = bh1.Length * g_setup.bzzg * 1.8 * 0.7;
                            if (xy == 0) kcwz[0] = kcwz[0] + zifuchang;//向右偏移
                            else kcwz[1] = kcwz[1] + zifuchang;//向上偏移
                            // Second label line: the bar count, then the first and last bar
                            // indices.
                            cad.DimensionText(fenduanfuhao[xy], gshj + "根区间号" + qsgh + "," + (qsgh + gshj - 1), kcwz, g_setup.bzzg, 1.5708 * xy);
                            //编号
                            textBox_xybh.Text = bianhao[0] + (int.Parse(bianhao[1]) + 1) + bianhao[2];
                        }
                        catch { }
                    }
                    onSetArrayList(result);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            BackColor = SystemColors.Control;
            cad.SetWindow(1);
        }
        //拾取单根分段筋
        private void 拾取单根分段筋_Click(object sender, EventArgs e)
        {
            // Picks one reference bar for the spec and deductions, then collects bars one pick at
            // a time until a pick adds no rows.
            try
            {
                //不一样值进行重新设置
                if (g_setup.bzys != comboBox_bzys.Text)
                {
                    if (!GetValue()) return;
                }
                if (cad.ConnectCAD(g_setup))
                {
                    BackColor = Color.Lime;
                    ArrayList result = new ArrayList();
                    //首先拾取状态下确定拾取钢筋代表钢筋和返回钢筋参数
                    string pj = cad.PickReinforcingBars("配筋引用左上角钢筋", f_setup.SegmentedThroughBar);
                    // BasicData takes the diameter and deductions from the picked spec.
                    BasicData(pj, f_setup.EdgeDeduction, f_setup.EndHookLength);//设置拾取钢筋基本设置；
                    int gjgs = 0;//拾取钢筋的数量
                    for (int A1_1 = 1; A1_1 < 100; A1_1++)
                    {
                        //分段筋钢筋号信息
                        string[] bh = fenjiebianhao(textBox_xybh.Text);
                        string bh1 = bh[1] + "快捷配筋";
                        result = PickReinforcingBarsData(result, pj, "单根钢筋", bh1);
                        //如果未拾取，退出
                        if (result.Count == gjgs)
                        {
                            break;
                        }
                        gjgs = result.Count;
                        //编注钢筋数量

                        double[] kcwz = cad.ClickSelectPoint("配筋标注：请点取钢筋的放置位置");
                        // Single bars get an unrotated label on the current layer, with no count
                        // line.
                        cad.DimensionText("", bh1, kcwz, g_setup.bzzg, 0);
                        //编号
                        textBox_xybh.Text = bh[0] + (int.Parse(bh[1]) + 1) + bh[2];
                    }
                    onSetArrayList(result);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            BackColor = SystemColors.Control;
            cad.SetWindow(1);
        }


        //板设置选项
        private void 板设置选项_Click(object sender, EventArgs e)
        {
            // Passes f_setup and g_setup to the settings form and shows it without waiting for it
            // to close.
            FloorSetupForm fsFrom = new FloorSetupForm();
            fsFrom.f_setup = f_setup;
            fsFrom.g_setup = g_setup;
            fsFrom.Show();
        }

        //拾取长度转化成绘制多段线
        void TextToDrawPolyLine(string txt, double[] p)
        {
            // Turns a '+' separated piece-length text into polyline vertices: the left bend legs,
            // one vertex pair per joint centre and the right end. They are then moved to the
            // picked point and sent to CAD with a parameter array.
            List<int> cd = new List<int>();
            //从左至右
            Regex re = new Regex(@"-?[1-9]\d*|-?0|-[1-9]\d*|[1-9]\d*");
            Match ma = re.Match(txt);
            while (ma.Success)
            {
                cd.Add(int.Parse(ma.Value));
                ma = ma.NextMatch();
            }
            double sp = 0;
            double ep = 0;
            //钢筋基数
            int gjjs = cd.Sum() - zwzsj.Sum() - ywzsj.Sum() - jtcd * (cd.Count - 1) + zdysl + ydysl;
            // gjjs, computed just above, is the straight-run x of the right end: piece lengths
            // minus bend legs, minus one jtcd overlap per joint, plus allowances. Example:
            // 8874+3000 with no bends and jtcd 840 gives 11034.
            List<double> sdhb = new List<double>();
            // Bend type 0 starts the run at (0, 0); other types put the left bend legs from
            // Cal_CAD_Left_XY first, ending at (0, 0).
            if (int.Parse(f_setup.LeftBendType) > 0)
            {
                double[] da = Cal_CAD_Left_XY(int.Parse(f_setup.LeftBendType), sp, ep, zwzsj, true);
                sdhb.AddRange(da);
            }
            else
            {
                sdhb.Add(sp);
                sdhb.Add(ep);
            }
            // One vertex per joint centre. The first comes after the first piece less the left
            // legs, plus the allowance, less half a joint; each later one adds a piece less a full
            // joint. Example: 8874 with no bends and jtcd 840 puts the first joint at 8454.
            for (int i = 0; i < cd.Count - 1; i++)
            {
                if (i == 0) sdhb.Add(sp + cd[i] - zwzsj.Sum() + zdysl - jtcd / 2); //第一段
                else sdhb.Add(sdhb[sdhb.Count - 2] + cd[i] - jtcd);
                sdhb.Add(ep);
            }
            if (int.Parse(f_setup.RightBendType) > 0)
            {
                // The right bend legs are built outward from (gjjs, 0), without the left-side
                // reversal.
                double[] da = Cal_CAD_Left_XY(int.Parse(f_setup.RightBendType), gjjs, ep, ywzsj, false);
                sdhb.AddRange(da);
            }
            else
            {
                sdhb.Add(gjjs);
                sdhb.Add(ep);
            }
            // Vertical bars rotate each local (x, y) to (-y, x) before the shift; both cases add
            // zdkj along the bar so the run starts after the left deduction.
            if (checkBox_sxbj.Checked)
            {
                for (int i = 0; i < sdhb.Count / 2; i++)
                {
                    double nx = sdhb[i * 2];
                    sdhb[i * 2] = -(sdhb[i * 2 + 1]) + p[0];
                    sdhb[i * 2 + 1] = nx + zdkj + p[1];
                }
            }
            else
            {
                for (int i = 0; i < sdhb.Count / 2; i++)
                {
                    sdhb[i * 2] = sdhb[i * 2] + p[0] + zdkj;
                    sdhb[i * 2 + 1] = sdhb[i * 2 + 1] + p[1];
                }
            }
            double[] cs = new double[sdhb.Count];
            sdhb.CopyTo(cs);
            // Parameters stored with the polyline: piece count, both bend types, bar spec, joint
            // length and joint type.
            string[] csm = { cd.Count + "", f_setup.LeftBendType, f_setup.RightBendType, met.gjgg(f_setup.SegmentedThroughBar), jtcd + "", jtxs };
            cad.DrawPolyLine(cs, zdkj, checkBox_sxbj.Checked ? EssInfo.jsxbj : EssInfo.jshbj, g_setup.hxxk, csm);
        }

        //测量长度
        void MeasuringLength(CheckBox checkBox_sxbj)
        {
            // Adds cumulative picked distances to mdcc, each step taking the larger of its x and y
            // offsets, until a pick throws; the last step decides the direction.
            double[] p0 = new double[3];
            double[] p1 = new double[3];
            int xcd = 0;
            int ycd = 0;
            p0 = cad.ClickSelectPoint("选择第1个端点");
            mdcc.Add(0);
            string qsmy;
            for (int i = 1; i < 100; i++)
            {
                if (i % 2 == 0) qsmy = "选择奇数点端点"; else qsmy = "选择偶数点端点";
                try
                {
                    p1 = cad.ClickSelectPoint(p0, qsmy);
                    xcd = (int)Math.Abs(p1[0] - p0[0]);
                    ycd = (int)Math.Abs(p1[1] - p0[1]);
                    // Example: picks at (0,0), (3000,20) and (3300,10) add 3000 and then 3300.
                    mdcc.Add(mdcc[i - 1] + Math.Max(xcd, ycd));
                    p0 = p1;
                }
                catch
                {
                    break;
                }
            }
            // In this method a horizontal last step clears the vertical checkbox and sets xy to 0.
            if (xcd > ycd)
            {
                checkBox_sxbj.Checked = false;
                xy = 0;
            }
            else
            {
                checkBox_sxbj.Checked = true;
                xy = 1;
            }
        }

        //首段长度计算
        int FirstStageLength()
        {
            //首段长度计算
            int dydcd = sdcd;
            // The scan runs from the last zone down to index 0.
            for (int i = ends.Count - 1; i >= 0; i--)
            {
                // If sdcd lies past zone i's end, the first joint moves back to that end. It is
                // rounded with LengthRounding on the full first piece (legs added, allowance
                // removed) and then converted back. If sdcd lies inside zone i it is kept, and it
                // is also kept if it lies below every zone. Example: zones 2000..3000 and
                // 8000..9000 keep 8874 but pull 7000 back to about 3000.
                if (sdcd > ends[i])
                {
                    dydcd = met.ceiling((ends[i] + zwzsj.Sum() - zdysl), f_setup.LengthRounding) - zwzsj.Sum() + zdysl;
                    break;
                }
                else if (sdcd >= starts[i] && sdcd <= ends[i])
                {
                    break;
                }
            }
            return dydcd;
        }

        //接头位置距离计算
        void JunctionCompute(int dydcd, string jtbw)
        {
            // Builds both layouts; jc2, the advance of the shorter second stock, is an alternative
            // when a full piece would overshoot a zone.
            int jc2 = f_setup.ExtendLength2 - jtcd;

            pjjdwz1 = new List<int>();
            // Layout 1 starts with the first piece from FirstStageLength, then steps through
            // OneJunctionCompute until zcd is reached or 50 steps have passed.
            int jie = dydcd;//第一种配筋接头位置
            pjjdwz1.Add(0);
            pjjdwz1.Add(jie);
            int cs = 0;
            int kua = 0;//第一接头跨位置
            // kua -1 means "before the first zone"; which layout starts there depends on jtbw.
            if (jtbw == "从右往左")
            {
                kua = -1;
            }
            do
            {
                cs++;
                OneJunctionCompute(ref jie, ref kua, jc2, jtbw);
                pjjdwz1.Add(jie);
            } while (jie < zcd && cs < 50);

            // Layout 2 starts stepping from 0, so its first joint sits about one jc from the start
            // before the staggering below.
            pjjdwz2 = new List<int>();
            pjjdwz2.Add(0);
            jie = 0;//第一种配筋接头位置
            cs = 0;
            kua = 0;
            if (jtbw == "中间最小")
            {
                kua = -1;
            }
            do
            {
                cs++;
                OneJunctionCompute(ref jie, ref kua, jc2, jtbw);
                // A joint within ReferenceLength of a layout-1 joint is snapped onto it and then
                // moved by ReferenceLength, so the two layouts do not share joint positions.
                if (jie != zcd)
                {
                    bool b0 = true;
                    for (int i = 1; i < pjjdwz1.Count - 1; i++)
                    {
                        if (pjjdwz1[i] - f_setup.ReferenceLength < jie && jie < pjjdwz1[i] + f_setup.ReferenceLength)
                        {
                            jie = pjjdwz1[i];
                            b0 = false;
                            break;
                        }
                    }

                    if (!b0)
                    {
                        // Inside the current zone, the joint moves forward if it stays in the zone
                        // and the piece stays within jc. Otherwise it jumps back to the previous
                        // zone's end when stepping back would leave this zone, or steps back by
                        // ReferenceLength.
                        if (starts[kua] <= jie && jie <= ends[kua])
                        {
                            if (kua == -1)
                            {
                                jie -= f_setup.ReferenceLength;
                            }
                            else if (jie + f_setup.ReferenceLength <= ends[kua] && jie + f_setup.ReferenceLength - pjjdwz2[pjjdwz2.Count - 1] <= jc)
                            {
                                jie += f_setup.ReferenceLength;
                            }
                            else if (kua > 0 && jie - f_setup.ReferenceLength < starts[kua] && pjjdwz2[pjjdwz2.Count - 1] < starts[kua - 1])
                            {
                                jie = ends[kua - 1];
                            }
                            else
                            {
                                jie -= f_setup.ReferenceLength;
                            }
                        }
                        else
                        {
                            jie -= f_setup.ReferenceLength;
                        }
                    }
                }
                // The first joint is rounded on the full first piece, the same way as in
                // FirstStageLength.
                if (pjjdwz2.Count == 1) jie = met.ceiling(jie + zwzsj.Sum() - zdysl, f_setup.LengthRounding) - zwzsj.Sum() + zdysl;
                pjjdwz2.Add(jie);
            } while (jie < zcd && cs < 50);
        }

        void OneJunctionCompute(ref int jie, ref int kua, int jc2, string jtbw) //单个接头计算
        {
            // Advances one joint from jie by a stock piece and updates kua to the zone the joint
            // ends in. Rounded moves use dcjs = ceiling(target - jie + jtcd) and then jie += dcjs
            // - jtcd, so the piece including its joint gets a rounded length. Example: jie 0,
            // target 3000 and jtcd 840 round a 3840 piece, putting the joint near 3000.
            int dcjs = 0;
            int num0 = starts.Count;
            // Once a step reaches the last zone's start, the joint goes to zcd, to jie + jc, or
            // is rounded to the last zone's end.
            if (jie + jc >= starts[num0 - 1])
            {
                kua = num0 - 1;
                if (jie + jc >= zcd)
                {
                    jie = zcd;
                }
                else if (jie + jc <= ends[num0 - 1])//倒数第一段尾部
                {
                    jie = jie + jc;
                }
                else //倒数第二段尾部就是倒数第二个跨的右边
                {
                    dcjs = met.ceiling(ends[num0 - 1] - jie + jtcd, f_setup.LengthRounding);
                    jie = jie + dcjs - jtcd;
                }
            }
            else if (jie + jc < starts[kua + 1]) //若小于下一跨始
            {
                // Before the next zone, the first right-to-left step simply advances by jc. If the
                // gap to the next zone is no larger than jc, the joint is pulled back to the
                // current zone end; otherwise it advances by jc.
                if (jtbw == "从右往左" && kua == -1)//从右往左并且是第一个跨
                {
                    jie = jie + jc;
                }
                else if (jc >= starts[kua + 1] - ends[kua])//与下一跨差值大于规定长度
                {
                    dcjs = met.ceiling(ends[kua] - jie + jtcd, f_setup.LengthRounding);
                    jie = jie + dcjs - jtcd;
                }
                else jie = jie + jc;
            }
            else //否则，就是落在当前跨内
            {
                // The step reaches the next zone or beyond: find the zone holding jie + jc (kua)
                // and the zone holding jie + jc2 (qian).
                int qian = 0;
                for (int i = kua + 1; i < num0; i++)
                {
                    if (starts[i] <= jie + jc2 && jie + jc2 < starts[i + 1])
                    {
                        qian = i;
                    }
                    if (starts[i] <= jie + jc && jie + jc < starts[i + 1])
                    {
                        kua = i;
                        break;
                    }
                }
                // Prefers a full stock piece, then the shorter second stock, then a rounded
                // pull-back chosen below.
                if (jie + jc <= ends[kua])//接头走jc还在跨内
                {
                    jie = jie + jc;
                }
                else if (jie + jc2 <= ends[qian])
                {
                    jie = jie + jc2;
                    kua = qian;
                }
                else
                {
                    // Candidate next steps start from the zone end, start and middle. Checked zone
                    // by zone in the order end, middle, start, the first candidate landing inside
                    // a later zone sets the target.
                    int zj = ends[kua] + jc;
                    int sj = starts[kua] + jc;
                    int lj = (starts[kua] + ends[kua]) / 2 + jc;

                    // If the step from the zone end passes zcd or falls short of the next zone,
                    // the joint goes to the zone end.
                    if (zj >= zcd || zj < starts[kua + 1])
                    {
                        dcjs = met.ceiling(ends[kua] - jie + jtcd, f_setup.LengthRounding);
                        jie = jie + dcjs - jtcd;
                    }
                    else
                    {
                        bool b0 = false;
                        for (int i = kua + 1; i < num0; i++)
                        {
                            if (zj >= starts[i] && zj <= ends[i])
                            {
                                dcjs = met.ceiling(ends[kua] - jie + jtcd, f_setup.LengthRounding);
                                jie = jie + dcjs - jtcd;
                                b0 = true;
                                break;
                            }
                            else if (lj >= starts[i] && lj <= ends[i])
                            {
                                dcjs = met.ceiling((starts[kua] + ends[kua]) / 2 - jie + jtcd, f_setup.LengthRounding);
                                jie = jie + dcjs - jtcd;
                                b0 = true;
                                break;
                            }
                            else if (sj >= starts[i] && sj <= ends[i])
                            {
                                dcjs = met.ceiling(starts[kua] - jie + jtcd, f_setup.LengthRounding);
                                jie = jie + dcjs - jtcd;
                                b0 = true;
                                break;
                            }
                        }
                        // When no candidate lands in a zone, the joint still goes to the zone end.
                        if (!b0)
                        {
                            dcjs = met.ceiling(ends[kua] - jie + jtcd, f_setup.LengthRounding);
                            jie = jie + dcjs - jtcd;
                        }
                    }
                }
            }
        }

        //接头描述
        string JunctionDescribe(List<int> pjjdwz)
        {
            // Converts joint positions into piece lengths. Each gap gets jtcd added for every
            // piece after the first, because pieces overlap at joints, and is rounded at step 10.
            // The first piece then gets the left legs minus the allowance and is rounded at step
            // 100; the last gets the right legs minus the allowance. Example: {0, 3000, 8000},
            // jtcd 840 and no bends give 3000+5840.
            string txt = "";
            int[] jc = new int[pjjdwz.Count - 1];
            for (int i = 1; i < pjjdwz.Count; i++)
            {
                jc[i - 1] = met.ceiling(pjjdwz[i] - pjjdwz[i - 1] + (i > 1 ? jtcd : 0), 10);
            }
            jc[0] = jc[0] + zwzsj.Sum() - zdysl;
            if (jc[0] > 0) jc[0] = met.ceiling(jc[0], 100);//第一长度进行取整
            jc[jc.Length - 1] = jc[jc.Length - 1] + ywzsj.Sum() - ydysl;
            // A symmetric layout without zones lists its pieces from the right end.
            if (f_setup.JointZone == "不分区域" && f_setup.RebarInfo.Contains("对"))
                txt = string.Join("+", jc.Reverse());
            else txt = string.Join("+", jc);
            return txt;
        }

        //画分界线
        void DrawArsaLine(double[] p0, bool sxbj)
        {
            // Draws one line across the bar at each zone start and end, on the boundary layer.
            // Across the bar, the lines run from +500 to -1500 for horizontal bars and from +1500
            // to -500 for vertical ones.
            cad.AddLayer(EssInfo.fenjiexian, 2);
            double[] sp = new double[3];
            double[] ep = new double[3];
            // This local xy shadows the field and follows only sxbj.
            int xy = 0;
            if (sxbj) xy = 1;
            for (int i = 0; i < starts.Count; i++)
            {
                sp[xy] = p0[xy] + starts[i];
                sp[1 - xy] = p0[1 - xy] + 500d + 1000 * xy;
                ep[xy] = p0[xy] + starts[i];
                ep[1 - xy] = p0[1 - xy] - 1500d + 1000 * xy;
                cad.DrawLine(sp, ep, 2);
                sp[xy] = p0[xy] + ends[i];
                sp[1 - xy] = p0[1 - xy] + 500d + 1000 * xy;
                ep[xy] = p0[xy] + ends[i];
                ep[1 - xy] = p0[1 - xy] - 1500d + 1000 * xy;
                cad.DrawLine(sp, ep, 2);
            }
        }

        //补超原材长度
        void buchaoyuancaichangdu(int cd)
        {
            // Draws the bar as one piece whose length is the whole-bar length from the check that
            // leads here.
            double[] kcwz = cad.ClickSelectPoint("请在下部左侧选取插筋标注点多段线的插入点");
            TextToDrawPolyLine((cd - zdkj - ydkj + zwzsj.Sum() + ywzsj.Sum() - zdysl) - ydysl + "", kcwz);
        }

        //布首段
        void bufenquyu()
        {
            // The measurement returns the span, a direction flag and the insertion point in
            // elements 0 to 3; zcd here also adds the bend legs and removes the allowances.
            double[] pJd = cad.MeasuringLength(EssInfo.qzblzbs, false);
            zcd = (int)pJd[0] - zdkj - ydkj + zwzsj.Sum() + ywzsj.Sum() - zdysl - ydysl;
            xy = (int)pJd[1];
            checkBox_sxbj.Checked = (xy > 0 ? true : false);
            double[] p = { pJd[2], pJd[3], 0 };

            // A bar up to 10 longer than one stock length is drawn as a single piece.
            if (f_setup.ExtendLength1 > (zcd - 10))
            {
                TextToDrawPolyLine(zcd + "", p);
            }
            else if (f_setup.RebarInfo == "四种起始位置")
            {
                SiZhongQiShi(p);
            }
            else
            {
                // Symmetric layouts run two passes, the second starting with StartLength2; other
                // layouts run one pass with StartLength1.
                int jjlx = f_setup.RebarInfo == "对称配筋" ? 2 : 1;
                // Joints must stay 500 plus the right legs short of the end. A first length or a
                // joint beyond that aborts, with the message sent through Acad.BoFang.
                int kdj = zcd - ywzsj.Sum() - 500;

                int dqcd;
                for (int j = 0; j < jjlx; j++)
                {
                    if (j == 1)
                    {
                        if (xy > 0)
                        {
                            p[0] = p[0] + f_setup.SpacingGap;
                        }
                        else p[1] = p[1] - f_setup.SpacingGap;
                    }

                    if (j == 0)
                    {
                        dqcd = f_setup.StartLength1;
                    }
                    else
                    {
                        dqcd = f_setup.StartLength2;
                    }

                    if (dqcd > kdj)
                    {
                        Acad.BoFang("零起始第" + (1 + j) + "类首长度过长");
                        return;
                    }

                    //起始 上 第一根长度
                    List<int> chaojizongzhang = new List<int>();
                    // Joint centres: the first piece plus the allowance less half a joint, then
                    // one every jc further.
                    chaojizongzhang.Add(dqcd + zdysl - jtcd / 2);
                    List<int> changdu = new List<int>();
                    changdu.Add(dqcd);

                    for (int i = 0; i < 100; i++)
                    {
                        int chaojizongzhangz = chaojizongzhang[i] + jc;
                        if (chaojizongzhangz < zcd)
                        {
                            if (chaojizongzhangz < kdj)
                            {
                                chaojizongzhang.Add(chaojizongzhangz);
                                changdu.Add(f_setup.ExtendLength1);
                            }
                            else
                            {
                                Acad.BoFang("零起始第" + (1 + j) + "类超出长度范围");
                                return;
                            }
                        }
                        else
                        {
                            // The last piece fills the rest. Example: zcd 20000, first piece 6000,
                            // jtcd 840, jc 8160 and stock 9000 put joints at 5580 and 13740; the
                            // next would be 21900, so the last piece is 20000 - 13740 + 420 = 6680
                            // and the text is 6000+9000+6680.
                            changdu.Add(zcd - chaojizongzhang[i] + jtcd / 2 + zdysl);
                            // For symmetric layouts the reversed order is drawn first; the
                            // original order is then stored in textBox_pjfa2 and drawn shifted by
                            // SpacingGap.
                            if (f_setup.RebarInfo == "对称配筋") changdu.Reverse();
                            TextToDrawPolyLine(string.Join("+", changdu), p);
                            //接头位置
                            if (j == 0) textBox_pjfa1.Text = string.Join("+", changdu);
                            if (f_setup.RebarInfo == "对称配筋")
                            {
                                changdu.Reverse();
                                textBox_pjfa2.Text = string.Join("+", changdu);
                                if (xy > 0)
                                {
                                    p[0] = p[0] + f_setup.SpacingGap;
                                }
                                else p[1] = p[1] - f_setup.SpacingGap;
                                TextToDrawPolyLine(textBox_pjfa2.Text, p);
                            }
                            else if (j == 1) textBox_pjfa2.Text = string.Join("+", changdu);
                            break;
                        }
                    }
                }
            }
        }

        //四种起始位置
        void SiZhongQiShi(double[] p)
        {
            // Draws four layouts whose first pieces grow by ReferenceLength each, each one shifted
            // a further SpacingGap; only the first two texts are kept in the boxes.
            int kdj = zcd - ywzsj.Sum() - 500;
            int dqcd = 0;

            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                {
                    if (xy > 0)
                    {
                        p[0] = p[0] + f_setup.SpacingGap;
                    }
                    else p[1] = p[1] - f_setup.SpacingGap;
                }
                dqcd = f_setup.StartLength1 + f_setup.ReferenceLength * i;

                // A first length past kdj stops all remaining layouts, while a joint past kdj
                // stops only the current one.
                if (f_setup.StartLength1 + f_setup.ReferenceLength * i > kdj)
                {
                    Acad.BoFang("零起始第" + (1 + i) + "超出长度范围");
                    return;
                }
                int chaojizongzhangz;
                //起始 上 第一根长度
                List<int> chaojizongzhang = new List<int>();
                chaojizongzhang.Add(dqcd + zdysl - jtcd / 2);
                List<int> changdu = new List<int>();
                changdu.Add(dqcd);
                for (int j = 0; j < 100; j++)
                {
                    chaojizongzhangz = chaojizongzhang[j] + jc;
                    if (chaojizongzhangz < zcd)
                    {
                        if (chaojizongzhangz < kdj)
                        {
                            chaojizongzhang.Add(chaojizongzhangz);
                            changdu.Add(f_setup.ExtendLength1);
                        }
                        else
                        {
                            Acad.BoFang("超出长度范围");
                            break;
                        }
                    }
                    else
                    {
                        changdu.Add(zcd - chaojizongzhang[j] + jtcd / 2 + zdysl);
                        TextToDrawPolyLine(string.Join("+", changdu), p);
                        //接头位置
                        if (i == 0) textBox_pjfa1.Text = string.Join("+", changdu);
                        if (i == 1) textBox_pjfa2.Text = string.Join("+", changdu);
                        break;
                    }
                }
            }
        }

        //计算钢筋图上的坐标
        /// <summary>
        /// 计算钢筋图上的端点坐标
        /// </summary>
        /// <param name="type">钢筋的形状类型</param>
        /// <param name="plus_x">模板上的定位点X坐标</param>
        /// <param name="plus_y">模板上的定位点Y坐标</param>
        /// <param name="lens">钢筋各段的长度</param>
        /// <param name="isLeft">是否是左侧钢筋，默认为是左侧</param>
        /// <returns>钢筋线段的点坐标</returns>
        double[] Cal_CAD_Left_XY(int type, double plus_x, double plus_y, List<int> lens, bool isLeft = true)
        {
            // After the leading (0, 0), each pair in offset is a direction; leg i runs lens[i-1]
            // along it, accumulated from the origin. Example: type 1 with lens {150} gives (0,0),
            // (0,-150).
            double[] points = new double[lens.Count * 2 + 2];
            double[] offset = null;
            switch (type)
            {
                case 1://平弯筋指向下侧
                case 2:
                    offset = new double[4] { 0, 0, 0, -1 };
                    break;
                case 3://斜弯筋指向左侧下部
                case 4:
                    offset = new double[4] { 0, 0, 1d / Math.Sqrt(2), -1d / Math.Sqrt(2) };
                    break;
                case 5://顺时针90度弯折
                case 6:
                    offset = new double[6] { 0, 0, 1d / Math.Sqrt(2), -1d / Math.Sqrt(2), 1d, 0 };
                    break;
                case 7://逆时针90度弯折
                case 8:
                    offset = new double[6] { 0, 0, 0, -1d, 1d, 0 };
                    break;
                case 9://左侧一个U形弯折
                    offset = new double[8] { 0, 0, 0, -1, -1, 0, 0, 1 };
                    break;
                case 10://左侧两个U形弯折
                    offset = new double[10] { 0, 0, 0, -1, -1, 0, -1d / Math.Sqrt(2), 1d / Math.Sqrt(2), -1, 0 };
                    break;
                case 11://"<"左侧筋
                case 12://">"右侧筋
                    offset = new double[6] { 0, 0, 0, -1, -1, 0 };
                    break;
            }

            double cx = 0;
            double cy = 0;
            for (int i = 1; i < offset.Length / 2; i++)
            {
                points[i * 2] = offset[i * 2] * lens[i - 1] + cx;
                points[i * 2 + 1] = offset[i * 2 + 1] * lens[i - 1] + cy;
                cx = points[i * 2];
                cy = points[i * 2 + 1];
            }

            //上下反转一下，各坐标信息
            if (type == 2 || type == 4 || type == 6 || type == 8 || type == 12)
            {
                // The even type codes in this list mirror the shape vertically.
                for (int i = 0; i < points.Length / 2; i++)
                {
                    points[i * 2 + 1] = -points[i * 2 + 1];
                }
            }

            //如果是左侧钢筋，将点的x坐标反转
            if (isLeft)
            {
                // For the left end, the shape is mirrored in x and its point order reversed, so
                // the list ends at the bar start and the run continues from there; type 1 with
                // lens {150} becomes (0,-150), (0,0).
                for (int i = 0; i < points.Length / 2; i++)
                {
                    points[i * 2] = -points[i * 2];
                }

                //反转中部点的相对关系
                double[] temp = new double[points.Length];
                for (int i = 0; i < points.Length / 2; i++)
                {
                    temp[i * 2] = points[(points.Length / 2 - 1 - i) * 2];
                    temp[i * 2 + 1] = points[(points.Length / 2 - 1 - i) * 2 + 1];
                }
                points = temp;
            }

            //插入起点坐标，将各点坐标平移到实际坐标
            for (int i = 0; i < points.Length / 2; i++)
            {
                points[i * 2] = points[i * 2] + plus_x;
                points[i * 2 + 1] = points[i * 2 + 1] + plus_y;
            }

            return points;
        }


        //回负段数
        int FanHuiDuanShu(int bh)
        {
            // Number of bend legs for a shape code, matching the offset tables in Cal_CAD_Left_XY:
            // 1–4 give one, 5–8, 11 and 12 give two, 9 gives three, 10 gives four, and any other
            // code gives none.
            int ds = 0;
            if (bh > 0 && bh < 5) ds = 1;
            else if ((bh > 4 && bh < 9) || (bh == 11) || (bh == 12)) ds = 2;
            else if (bh == 9) ds = 3;
            else if (bh == 10) ds = 4;
            return ds;
        }

        //拾取钢筋数据
        ArrayList PickReinforcingBarsData(ArrayList result, string pj, string bw, string bianhao)
        {
            // Each picked item is an ArrayList holding a header string array and a flat vertex
            // array. Header fields read here: 0 piece count, 1 and 2 the left and right shape
            // codes, 4 joint length, 5 joint type text.
            ArrayList data = cad.PickReinforcingBarsData(g_setup.sqhwzys);
            int gjgs = data.Count;
            int gssy = 0;
            int gshj = 0;
            if (bw == "单根钢筋")
            {
                gshj = met.gjgs(pj);
            }
            else
            {
                // The group count is spread over the picked bars: each gets the quotient, and the
                // first remainder bars get one more. Example: 17 over 3 gives 6, 6, 5.
                gshj = this.gshj / gjgs;
                gssy = this.gshj % gjgs;
            }
            string gjgg = met.gjgg(pj);
            for (int a = 0; a < gjgs; a++)
            {
                ArrayList nav = (ArrayList)data[a];
                string[] pj0 = (string[])nav[0];
                int bh = int.Parse(pj0[1]);
                int bh0 = int.Parse(pj0[2]);
                int zwhj = FanHuiDuanShu(bh);

                string[] Str = { "" , "" ,"","","","",""};
                List<int> cchd = new List<int>();
                //形状代码
                cchd.Add(bh);
                List<int> pscd = new List<int>();//形状代码
                pscd.Add(bh0);
                List<long> jtxxws = new List<long>();
                List<string> jtlxs = new List<string>();//接头类型
                double[] snzjhd = (double[])nav[1];//顶点信息
                jtcd = int.Parse(pj0[4]);

                int js = int.Parse(pj0[0]);
                int nscd = 0;
                // Segment lengths between consecutive vertices, rounded at step 5: the first zwhj
                // are left legs, the next js are straight pieces, and the rest are right legs.
                for (int i = 0; i < snzjhd.Length / 2 - 1; i++)
                {
                    double dx = Math.Abs(snzjhd[i * 2 + 2] - snzjhd[i * 2]);
                    double dy = Math.Abs(snzjhd[i * 2 + 3] - snzjhd[i * 2 + 1]);
                    int ccdz = met.ceiling(Math.Sqrt(dx * dx + dy * dy),5);
                    //计算锚固点或者弯曲点到后面角点的距离
                    if (i < zwhj)
                        cchd.Add(ccdz);
                    //添加锚固点到第一接头位置
                    else if (i >= zwhj && i < (zwhj + js))
                    {
                        nscd += ccdz;
                        //中间接头点慢加
                        if (i > zwhj && i < (zwhj + js - 1))
                        {
                            // Interior pieces carry a full joint length, a lone piece carries
                            // none, and the two end pieces carry half each.
                            jtxxws.Add(ccdz + jtcd);
                        }
                        //如果只有一个接头，加接头长度一般
                        else if (js == 1) jtxxws.Add(ccdz);
                        else jtxxws.Add(ccdz + jtcd / 2);
                        // Each piece except the last is followed by a joint labelled with the
                        // first character of jtxs.
                        if (i < (zwhj + js - 1))//不是最后一个，加上接头类型
                            jtlxs.Add(this.jtxs.Substring(0, 1));
                    }
                    else
                        pscd.Add(ccdz);
                }

                // Only the first bar of a pick carries the bar number.
                if (a == 0) Str[0] = bianhao;
                Str[3] = gjgg;
                if (bw == "单根钢筋") Str[4] = gshj + "";//数量
                else Str[4] = (gshj + ((gssy - a) > 0 ? 1 : 0)) + "";//数量
                Str[4] = (gshj + ((gssy - a) > 0 ? 1 : 0)) + "";//数量

                string js2 = pj0[5];

                if (js > 1)
                {
                    // With more than one piece, the note gives the summed piece lengths and,
                    // unless the type is 焊接, the joint type with its length.
                    Str[5] = "接头位置" + nscd;
                    if (js2 != "焊接")
                    {
                        Str[5] = Str[5] + "+" + js2 + jtcd + "mm";

                    }
                }

                // Group picks also note the bar spacing.
                if (bw != "单根钢筋")
                {
                    Str[5] = Str[5] + "+钢筋间距" + met.bjjj(pj);
                }

                // Mechanical joints get zero entries at an end whose bend leg is zero, depending
                // on the comboBox_jtms choice.
                if (js2 == "机械连接")
                {
                    if (cchd[0] == 0 && (comboBox_jtms.Text == "机械连接接头大点面" || comboBox_jtms.Text == "不取整接头点面"))
                    {
                        jtxxws.Insert(0, 0);
                        jtlxs.Insert(0, "");
                    }
                    if (pscd[0] == 0 && (comboBox_jtms.Text == "机械连接接头大点面" || comboBox_jtms.Text == "不取整接头点线"))
                    {
                        jtxxws.Add(0);
                        jtlxs.Add("");
                    }
                }

                // Each side array holds the shape code followed by its leg lengths; the row is
                // [labels, left, right, joint lengths, joint types].
                int[] nav0 = new int[zwhj + 1];
                int[] nav1 = new int[FanHuiDuanShu(bh0) + 1];
                long[] nav2 = new long[jtxxws.Count];
                ArrayList nav3 = new ArrayList();
                nav3.Add(Str);
                cchd.CopyTo(nav0);
                nav3.Add(nav0);
                pscd.CopyTo(nav1);
                nav3.Add(nav1);
                jtxxws.CopyTo(nav2);
                nav3.Add(nav2);
                string[] nav4 = new string[jtlxs.Count];
                if (jtlxs.Count > 0) jtlxs.CopyTo(nav4);
                nav3.Add(nav4);
                result.Add(nav3);
            }
            // The text height is re-read from the box after every pick.
            g_setup.bzzg = float.Parse(textBox_bzzg.Text);
            return result;
        }
        /// <summary>
        /// 获取钢筋编号右下角信息用来做顺序编号
        /// </summary>
        /// <returns>返回钢筋名称</returns>
        string[] huoqubianhao()
        {
            // Finds the first grid row whose third column is empty, or row 0 if there is none. It
            // then scans upward for a first-column cell containing 編号 and splits the number after
            // it: 编号：A12_3 gives A, 12 and 123. Without such a cell the defaults stay.
            string[] bh = new string[] { "", "右", "1_1" };
            int hs = 0;
            for (int i = 0; i < dgv.RowCount; i++)
            {
                if (dgv[2, i].Value == null || dgv[2, i].Value.ToString() == "")
                {
                    hs = i;
                    break;
                }
            }
            for (int i = hs; i >= 0; i--)
            {
                if (dgv[0, i].Value != null && dgv[0, i].Value.ToString() != "")
                {
                    if (dgv[0, i].Value.ToString().Contains("编号"))
                    {
                        Match ma = Regex.Match(dgv[0, i].Value.ToString(), @"编号：(?<fh>\D*)(?<bh>\d*)(?=_)_(?<xh>\d+)");
                        bh[0] = ma.Groups["fh"].Value;
                        if (ma.Groups["bh"].Value != "") bh[1] = ma.Groups["bh"].Value;
                        bh[2] = ma.Groups["bh"].Value + ma.Groups["xh"].Value;
                        break;
                    }
                }
            }
            return bh;
        }

        /// <summary>
        /// 分解编号
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        string[] fenjiebianhao(string txt)
        {
            // Splits a bar number only when it contains 左: 左3_2 gives 左, 3 and 32. Any other text
            // returns the defaults, whose middle part 右 makes int.Parse throw in the callers.
            string[] bh = new string[] { "", "右", "1_1" };
            if (txt.Contains("左"))
            {
                Match ma = Regex.Match(txt, @"(?<fh>\D*)(?<bh>\d*)(?=_)_(?<xh>\d+)");
                bh[0] = ma.Groups["fh"].Value;
                if (ma.Groups["bh"].Value != "") bh[1] = ma.Groups["bh"].Value;
                bh[2] = ma.Groups["bh"].Value + ma.Groups["xh"].Value;
            }
            return bh;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Opening the second tab proposes the next number after the last one found in the
            // grid; a non-numeric middle part counts as 0.
            if (tabControl1.SelectedTab.Name == "tabPage2")
            {
                string[] sh = huoqubianhao();
                int bhs;
                int.TryParse(sh[1], out bhs);
                textBox_xybh.Text = sh[0] + (bhs + 1) + sh[2];
            }
        }

        /// <summary>
        /// Container that owns the image lists, so Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container-owned components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls on both tabs, loads the shape images for the two bend combo boxes
        /// from resources, and wires the click, leave, validating, draw and tab events used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HuaFenDuanXian));
            this.textBox_pjfa2 = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.textBox_pjfa1 = new System.Windows.Forms.TextBox();
            this.拾取尺寸布筋 = new System.Windows.Forms.Button();
            this.标注尺寸 = new System.Windows.Forms.Button();
            this.comboBox_jtqy = new System.Windows.Forms.ComboBox();
            this.checkBox_sxbj = new System.Windows.Forms.CheckBox();
            this.comboBox_qscd1 = new System.Windows.Forms.ComboBox();
            this.checkBox_h3fx = new System.Windows.Forms.CheckBox();
            this.label39 = new System.Windows.Forms.Label();
            this.按方案布筋 = new System.Windows.Forms.Button();
            this.comboBox_qscd2 = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.comboBox_ckcd = new System.Windows.Forms.ComboBox();
            this.comboBox_yccd1 = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBox_pjxx = new System.Windows.Forms.ComboBox();
            this.comboBox_cdqz = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_tcj = new System.Windows.Forms.TextBox();
            this.comboBox_dbkj = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_zdlx = new System.Windows.Forms.ComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.comboBox_ydlx = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_zwzsj = new System.Windows.Forms.TextBox();
            this.textBox_ywzsj = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.拾取分段筋数据 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.comboBox_xtjg = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.textBox_xybh = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_bzzg = new System.Windows.Forms.TextBox();
            this.comboBox_bzys = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.板设置选项 = new System.Windows.Forms.Button();
            this.拾取单根分段筋 = new System.Windows.Forms.Button();
            this.拾取无梁板数据 = new System.Windows.Forms.Button();
            this.comboBox_jtms = new System.Windows.Forms.ComboBox();
            this.textBox_jtms = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_pjfa2
            // 
            this.textBox_pjfa2.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_pjfa2.ForeColor = System.Drawing.Color.Blue;
            this.textBox_pjfa2.Location = new System.Drawing.Point(22, 218);
            this.textBox_pjfa2.Multiline = true;
            this.textBox_pjfa2.Name = "textBox_pjfa2";
            this.textBox_pjfa2.Size = new System.Drawing.Size(246, 30);
            this.textBox_pjfa2.TabIndex = 109;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(10, 13);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(53, 12);
            this.label40.TabIndex = 91;
            this.label40.Text = "";
            // 
            // textBox_pjfa1
            // 
            this.textBox_pjfa1.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_pjfa1.ForeColor = System.Drawing.Color.Blue;
            this.textBox_pjfa1.Location = new System.Drawing.Point(22, 185);
            this.textBox_pjfa1.Multiline = true;
            this.textBox_pjfa1.Name = "textBox_pjfa1";
            this.textBox_pjfa1.Size = new System.Drawing.Size(246, 30);
            this.textBox_pjfa1.TabIndex = 108;
            // 
            // 拾取尺寸布筋
            // 
            this.拾取尺寸布筋.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.拾取尺寸布筋.ForeColor = System.Drawing.Color.Blue;
            this.拾取尺寸布筋.Location = new System.Drawing.Point(24, 253);
            this.拾取尺寸布筋.Name = "拾取尺寸布筋";
            this.拾取尺寸布筋.Size = new System.Drawing.Size(90, 26);
            this.拾取尺寸布筋.TabIndex = 89;
            this.拾取尺寸布筋.Text = "";
            this.拾取尺寸布筋.UseVisualStyleBackColor = true;
            this.拾取尺寸布筋.Click += new System.EventHandler(this.拾取尺寸布筋_Click);
            // 
            // 标注尺寸
            // 
            this.标注尺寸.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标注尺寸.ForeColor = System.Drawing.Color.Blue;
            this.标注尺寸.Location = new System.Drawing.Point(200, 253);
            this.标注尺寸.Name = "标注尺寸";
            this.标注尺寸.Size = new System.Drawing.Size(65, 26);
            this.标注尺寸.TabIndex = 107;
            this.标注尺寸.Text = "";
            this.标注尺寸.UseVisualStyleBackColor = true;
            this.标注尺寸.Click += new System.EventHandler(this.标注尺寸_Click);
            // 
            // comboBox_jtqy
            // 
            this.comboBox_jtqy.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_jtqy.FormattingEnabled = true;
            this.comboBox_jtqy.Items.AddRange(new object[] { "", "", "", "" });
            this.comboBox_jtqy.Location = new System.Drawing.Point(65, 10);
            this.comboBox_jtqy.Name = "comboBox_jtqy";
            this.comboBox_jtqy.Size = new System.Drawing.Size(70, 20);
            this.comboBox_jtqy.TabIndex = 90;
            // 
            // checkBox_sxbj
            // 
            this.checkBox_sxbj.AutoSize = true;
            this.checkBox_sxbj.Location = new System.Drawing.Point(200, 163);
            this.checkBox_sxbj.Name = "checkBox_sxbj";
            this.checkBox_sxbj.Size = new System.Drawing.Size(72, 16);
            this.checkBox_sxbj.TabIndex = 105;
            this.checkBox_sxbj.Text = "";
            this.checkBox_sxbj.UseVisualStyleBackColor = true;
            // 
            // comboBox_qscd1
            // 
            this.comboBox_qscd1.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_qscd1.FormattingEnabled = true;
            this.comboBox_qscd1.Location = new System.Drawing.Point(201, 9);
            this.comboBox_qscd1.Name = "comboBox_qscd1";
            this.comboBox_qscd1.Size = new System.Drawing.Size(70, 20);
            this.comboBox_qscd1.TabIndex = 92;
            // 
            // checkBox_h3fx
            // 
            this.checkBox_h3fx.AutoSize = true;
            this.checkBox_h3fx.Location = new System.Drawing.Point(127, 163);
            this.checkBox_h3fx.Name = "checkBox_h3fx";
            this.checkBox_h3fx.Size = new System.Drawing.Size(72, 16);
            this.checkBox_h3fx.TabIndex = 95;
            this.checkBox_h3fx.Text = "";
            this.checkBox_h3fx.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(142, 12);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(59, 12);
            this.label39.TabIndex = 93;
            this.label39.Text = "";
            // 
            // 按方案布筋
            // 
            this.按方案布筋.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按方案布筋.ForeColor = System.Drawing.Color.Blue;
            this.按方案布筋.Location = new System.Drawing.Point(120, 253);
            this.按方案布筋.Name = "按方案布筋";
            this.按方案布筋.Size = new System.Drawing.Size(75, 26);
            this.按方案布筋.TabIndex = 106;
            this.按方案布筋.Text = "";
            this.按方案布筋.UseVisualStyleBackColor = true;
            this.按方案布筋.Click += new System.EventHandler(this.按方案布筋_Click);
            // 
            // comboBox_qscd2
            // 
            this.comboBox_qscd2.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_qscd2.FormattingEnabled = true;
            this.comboBox_qscd2.Location = new System.Drawing.Point(201, 33);
            this.comboBox_qscd2.Name = "comboBox_qscd2";
            this.comboBox_qscd2.Size = new System.Drawing.Size(70, 20);
            this.comboBox_qscd2.TabIndex = 94;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 60);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(53, 12);
            this.label34.TabIndex = 104;
            this.label34.Text = "";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(142, 36);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(59, 12);
            this.label38.TabIndex = 96;
            this.label38.Text = "";
            // 
            // comboBox_ckcd
            // 
            this.comboBox_ckcd.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_ckcd.FormattingEnabled = true;
            this.comboBox_ckcd.Items.AddRange(new object[] { "", "", "", "", "", "", "", "", "" });
            this.comboBox_ckcd.Location = new System.Drawing.Point(65, 57);
            this.comboBox_ckcd.Name = "comboBox_ckcd";
            this.comboBox_ckcd.Size = new System.Drawing.Size(70, 20);
            this.comboBox_ckcd.TabIndex = 103;
            // 
            // comboBox_yccd1
            // 
            this.comboBox_yccd1.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_yccd1.FormattingEnabled = true;
            this.comboBox_yccd1.Location = new System.Drawing.Point(201, 57);
            this.comboBox_yccd1.Name = "comboBox_yccd1";
            this.comboBox_yccd1.Size = new System.Drawing.Size(70, 20);
            this.comboBox_yccd1.TabIndex = 97;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(10, 37);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(53, 12);
            this.label35.TabIndex = 102;
            this.label35.Text = "";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(142, 60);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(53, 12);
            this.label37.TabIndex = 98;
            this.label37.Text = "";
            // 
            // comboBox_pjxx
            // 
            this.comboBox_pjxx.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_pjxx.FormattingEnabled = true;
            this.comboBox_pjxx.Items.AddRange(new object[] { "", "", "", "", "" });
            this.comboBox_pjxx.Location = new System.Drawing.Point(65, 34);
            this.comboBox_pjxx.Name = "comboBox_pjxx";
            this.comboBox_pjxx.Size = new System.Drawing.Size(70, 20);
            this.comboBox_pjxx.TabIndex = 101;
            // 
            // comboBox_cdqz
            // 
            this.comboBox_cdqz.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_cdqz.FormattingEnabled = true;
            this.comboBox_cdqz.Items.AddRange(new object[] { "", "", "", "" });
            this.comboBox_cdqz.Location = new System.Drawing.Point(201, 81);
            this.comboBox_cdqz.Name = "comboBox_cdqz";
            this.comboBox_cdqz.Size = new System.Drawing.Size(70, 20);
            this.comboBox_cdqz.TabIndex = 99;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(142, 84);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(53, 12);
            this.label36.TabIndex = 100;
            this.label36.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 317);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 113;
            this.label2.Text = "";
            // 
            // textBox_tcj
            // 
            this.textBox_tcj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox_tcj.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_tcj.Location = new System.Drawing.Point(60, 313);
            this.textBox_tcj.Name = "textBox_tcj";
            this.textBox_tcj.Size = new System.Drawing.Size(60, 21);
            this.textBox_tcj.TabIndex = 114;
            this.textBox_tcj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_tcj.Leave += new System.EventHandler(this.textBox_tcj_Leave);
            // 
            // comboBox_dbkj
            // 
            this.comboBox_dbkj.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_dbkj.FormattingEnabled = true;
            this.comboBox_dbkj.Location = new System.Drawing.Point(65, 81);
            this.comboBox_dbkj.Name = "comboBox_dbkj";
            this.comboBox_dbkj.Size = new System.Drawing.Size(70, 20);
            this.comboBox_dbkj.TabIndex = 118;
            this.comboBox_dbkj.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_dbkj_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 120;
            this.label5.Text = "";
            // 
            // comboBox_zdlx
            // 
            this.comboBox_zdlx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_zdlx.DropDownHeight = 300;
            this.comboBox_zdlx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_zdlx.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_zdlx.FormattingEnabled = true;
            this.comboBox_zdlx.IntegralHeight = false;
            this.comboBox_zdlx.ItemHeight = 22;
            this.comboBox_zdlx.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            this.comboBox_zdlx.Location = new System.Drawing.Point(42, 104);
            this.comboBox_zdlx.MaxDropDownItems = 12;
            this.comboBox_zdlx.Name = "comboBox_zdlx";
            this.comboBox_zdlx.Size = new System.Drawing.Size(93, 28);
            this.comboBox_zdlx.TabIndex = 121;
            this.comboBox_zdlx.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_zdlx_DrawItem);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            this.imageList1.Images.SetKeyName(11, "");
            this.imageList1.Images.SetKeyName(12, "");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 106);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 24);
            this.label6.TabIndex = 122;
            this.label6.Text = "";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            this.imageList2.Images.SetKeyName(4, "");
            this.imageList2.Images.SetKeyName(5, "");
            this.imageList2.Images.SetKeyName(6, "");
            this.imageList2.Images.SetKeyName(7, "");
            this.imageList2.Images.SetKeyName(8, "");
            this.imageList2.Images.SetKeyName(9, "");
            this.imageList2.Images.SetKeyName(10, "");
            this.imageList2.Images.SetKeyName(11, "");
            this.imageList2.Images.SetKeyName(12, "");
            // 
            // comboBox_ydlx
            // 
            this.comboBox_ydlx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_ydlx.DropDownHeight = 300;
            this.comboBox_ydlx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ydlx.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_ydlx.FormattingEnabled = true;
            this.comboBox_ydlx.IntegralHeight = false;
            this.comboBox_ydlx.ItemHeight = 22;
            this.comboBox_ydlx.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            this.comboBox_ydlx.Location = new System.Drawing.Point(178, 104);
            this.comboBox_ydlx.MaxDropDownItems = 12;
            this.comboBox_ydlx.Name = "comboBox_ydlx";
            this.comboBox_ydlx.Size = new System.Drawing.Size(93, 28);
            this.comboBox_ydlx.TabIndex = 123;
            this.comboBox_ydlx.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_ydlx_DrawItem);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(145, 107);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 24);
            this.label7.TabIndex = 124;
            this.label7.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 134);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 24);
            this.label8.TabIndex = 125;
            this.label8.Text = "";
            // 
            // textBox_zwzsj
            // 
            this.textBox_zwzsj.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_zwzsj.Location = new System.Drawing.Point(42, 136);
            this.textBox_zwzsj.Name = "textBox_zwzsj";
            this.textBox_zwzsj.Size = new System.Drawing.Size(93, 21);
            this.textBox_zwzsj.TabIndex = 126;
            this.textBox_zwzsj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_ywzsj
            // 
            this.textBox_ywzsj.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_ywzsj.Location = new System.Drawing.Point(178, 136);
            this.textBox_ywzsj.Name = "textBox_ywzsj";
            this.textBox_ywzsj.Size = new System.Drawing.Size(93, 21);
            this.textBox_ywzsj.TabIndex = 128;
            this.textBox_ywzsj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(145, 134);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 24);
            this.label9.TabIndex = 127;
            this.label9.Text = "";
            // 
            // 拾取分段筋数据
            // 
            this.拾取分段筋数据.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.拾取分段筋数据.ForeColor = System.Drawing.Color.Blue;
            this.拾取分段筋数据.Location = new System.Drawing.Point(79, 23);
            this.拾取分段筋数据.Name = "拾取分段筋数据";
            this.拾取分段筋数据.Size = new System.Drawing.Size(120, 30);
            this.拾取分段筋数据.TabIndex = 132;
            this.拾取分段筋数据.Text = "";
            this.拾取分段筋数据.UseVisualStyleBackColor = true;
            this.拾取分段筋数据.Click += new System.EventHandler(this.拾取分段筋数据_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(-4, -1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(293, 310);
            this.tabControl1.TabIndex = 133;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.comboBox_xtjg);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.textBox_pjfa1);
            this.tabPage1.Controls.Add(this.textBox_pjfa2);
            this.tabPage1.Controls.Add(this.label40);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.textBox_ywzsj);
            this.tabPage1.Controls.Add(this.label36);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.标注尺寸);
            this.tabPage1.Controls.Add(this.拾取尺寸布筋);
            this.tabPage1.Controls.Add(this.按方案布筋);
            this.tabPage1.Controls.Add(this.comboBox_cdqz);
            this.tabPage1.Controls.Add(this.textBox_zwzsj);
            this.tabPage1.Controls.Add(this.comboBox_pjxx);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label37);
            this.tabPage1.Controls.Add(this.comboBox_ydlx);
            this.tabPage1.Controls.Add(this.label35);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.comboBox_yccd1);
            this.tabPage1.Controls.Add(this.comboBox_zdlx);
            this.tabPage1.Controls.Add(this.comboBox_ckcd);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label38);
            this.tabPage1.Controls.Add(this.comboBox_dbkj);
            this.tabPage1.Controls.Add(this.label34);
            this.tabPage1.Controls.Add(this.comboBox_qscd2);
            this.tabPage1.Controls.Add(this.label39);
            this.tabPage1.Controls.Add(this.checkBox_h3fx);
            this.tabPage1.Controls.Add(this.comboBox_qscd1);
            this.tabPage1.Controls.Add(this.checkBox_sxbj);
            this.tabPage1.Controls.Add(this.comboBox_jtqy);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(285, 284);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "";
            // 
            // comboBox_xtjg
            // 
            this.comboBox_xtjg.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_xtjg.FormattingEnabled = true;
            this.comboBox_xtjg.Items.AddRange(new object[] { "", "", "", "" });
            this.comboBox_xtjg.Location = new System.Drawing.Point(66, 161);
            this.comboBox_xtjg.Name = "comboBox_xtjg";
            this.comboBox_xtjg.Size = new System.Drawing.Size(50, 20);
            this.comboBox_xtjg.TabIndex = 130;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 165);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 129;
            this.label1.Text = "";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.textBox_xybh);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.textBox_bzzg);
            this.tabPage2.Controls.Add(this.comboBox_bzys);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.板设置选项);
            this.tabPage2.Controls.Add(this.拾取单根分段筋);
            this.tabPage2.Controls.Add(this.拾取无梁板数据);
            this.tabPage2.Controls.Add(this.拾取分段筋数据);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(285, 284);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "";
            // 
            // textBox_xybh
            // 
            this.textBox_xybh.Location = new System.Drawing.Point(126, 236);
            this.textBox_xybh.Name = "textBox_xybh";
            this.textBox_xybh.Size = new System.Drawing.Size(75, 21);
            this.textBox_xybh.TabIndex = 141;
            this.textBox_xybh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(67, 239);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 140;
            this.label3.Text = "";
            // 
            // textBox_bzzg
            // 
            this.textBox_bzzg.Location = new System.Drawing.Point(126, 209);
            this.textBox_bzzg.Name = "textBox_bzzg";
            this.textBox_bzzg.Size = new System.Drawing.Size(75, 21);
            this.textBox_bzzg.TabIndex = 139;
            this.textBox_bzzg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // comboBox_bzys
            // 
            this.comboBox_bzys.FormattingEnabled = true;
            this.comboBox_bzys.Items.AddRange(new object[] { "", "", "" });
            this.comboBox_bzys.Location = new System.Drawing.Point(126, 183);
            this.comboBox_bzys.Name = "comboBox_bzys";
            this.comboBox_bzys.Size = new System.Drawing.Size(75, 20);
            this.comboBox_bzys.TabIndex = 138;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(67, 212);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 137;
            this.label14.Text = "";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(67, 186);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 136;
            this.label13.Text = "";
            // 
            // 板设置选项
            // 
            this.板设置选项.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.板设置选项.ForeColor = System.Drawing.Color.Blue;
            this.板设置选项.Location = new System.Drawing.Point(79, 140);
            this.板设置选项.Name = "板设置选项";
            this.板设置选项.Size = new System.Drawing.Size(120, 30);
            this.板设置选项.TabIndex = 135;
            this.板设置选项.Text = "";
            this.板设置选项.UseVisualStyleBackColor = true;
            this.板设置选项.Click += new System.EventHandler(this.板设置选项_Click);
            // 
            // 拾取单根分段筋
            // 
            this.拾取单根分段筋.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.拾取单根分段筋.ForeColor = System.Drawing.Color.Blue;
            this.拾取单根分段筋.Location = new System.Drawing.Point(79, 101);
            this.拾取单根分段筋.Name = "拾取单根分段筋";
            this.拾取单根分段筋.Size = new System.Drawing.Size(120, 30);
            this.拾取单根分段筋.TabIndex = 134;
            this.拾取单根分段筋.Text = "";
            this.拾取单根分段筋.UseVisualStyleBackColor = true;
            this.拾取单根分段筋.Click += new System.EventHandler(this.拾取单根分段筋_Click);
            // 
            // 拾取无梁板数据
            // 
            this.拾取无梁板数据.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.拾取无梁板数据.ForeColor = System.Drawing.Color.Blue;
            this.拾取无梁板数据.Location = new System.Drawing.Point(79, 62);
            this.拾取无梁板数据.Name = "拾取无梁板数据";
            this.拾取无梁板数据.Size = new System.Drawing.Size(120, 30);
            this.拾取无梁板数据.TabIndex = 133;
            this.拾取无梁板数据.Text = "";
            this.拾取无梁板数据.UseVisualStyleBackColor = true;
            this.拾取无梁板数据.Click += new System.EventHandler(this.拾取无梁板数据_Click);
            // 
            // comboBox_jtms
            // 
            this.comboBox_jtms.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_jtms.FormattingEnabled = true;
            this.comboBox_jtms.Items.AddRange(new object[] { "", "", "" });
            this.comboBox_jtms.Location = new System.Drawing.Point(124, 314);
            this.comboBox_jtms.Name = "comboBox_jtms";
            this.comboBox_jtms.Size = new System.Drawing.Size(70, 20);
            this.comboBox_jtms.TabIndex = 131;
            // 
            // textBox_jtms
            // 
            this.textBox_jtms.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_jtms.Location = new System.Drawing.Point(196, 313);
            this.textBox_jtms.Name = "textBox_jtms";
            this.textBox_jtms.Size = new System.Drawing.Size(80, 21);
            this.textBox_jtms.TabIndex = 131;
            this.textBox_jtms.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_jtms.Leave += new System.EventHandler(this.textBox_jtms_Leave);
            // 
            // HuaFenDuanXian
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 341);
            this.Controls.Add(this.textBox_jtms);
            this.Controls.Add(this.comboBox_jtms);
            this.Controls.Add(this.textBox_tcj);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HuaFenDuanXian";
            this.Text = "";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HuaFenDuanXian_FormClosing);
            this.Load += new System.EventHandler(this.HuaFenDuanXian_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The textBox_pjfa boxes hold the two layouts as '+' separated piece lengths, which 按方案布筋
        /// redraws.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_pjfa2;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox textBox_pjfa1;
        private System.Windows.Forms.Button 拾取尺寸布筋;
        private System.Windows.Forms.Button 标注尺寸;
        private System.Windows.Forms.ComboBox comboBox_jtqy;
        private System.Windows.Forms.CheckBox checkBox_sxbj;
        private System.Windows.Forms.ComboBox comboBox_qscd1;
        private System.Windows.Forms.CheckBox checkBox_h3fx;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Button 按方案布筋;
        private System.Windows.Forms.ComboBox comboBox_qscd2;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox comboBox_ckcd;
        private System.Windows.Forms.ComboBox comboBox_yccd1;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox comboBox_pjxx;
        private System.Windows.Forms.ComboBox comboBox_cdqz;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_tcj;
        private System.Windows.Forms.ComboBox comboBox_dbkj;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_zdlx;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ComboBox comboBox_ydlx;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_zwzsj;
        private System.Windows.Forms.TextBox textBox_ywzsj;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button 拾取分段筋数据;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button 板设置选项;
        private System.Windows.Forms.Button 拾取单根分段筋;
        private System.Windows.Forms.Button 拾取无梁板数据;
        private System.Windows.Forms.ComboBox comboBox_xtjg;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_bzzg;
        private System.Windows.Forms.ComboBox comboBox_bzys;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_xybh;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_jtms;
        private System.Windows.Forms.TextBox textBox_jtms;
    }
}
