/*
 * Lets the user enter rebar records for five slab bar types, one per tab, and writes each record
 * as a new row in one of two grids passed to the constructor: the negative-bar tab writes to dgv2
 * and the other four tabs write to dgv1. Each tab's SetValue method finds the first row whose
 * first cell is empty and stores its index in the shared newRow field. It then prefills that tab's
 * boxes from the nearest earlier row of the same kind and proposes the next bar number. Each
 * record button fills row newRow, scrolls to it and calls the same SetValue again, so the next
 * proposal accounts for the row just written. Loading the form and switching tabs also run the
 * matching SetValue.
 */
using System;
using System.Windows.Forms;
using Publics;

namespace Floor
{
    public partial class ImportData : Form
    {
        /// <summary>
        /// Only the temperature-bar handler reads this field, copying UnmarkedSlabThickness into
        /// four cells. It must be assigned before that button is clicked.
        /// </summary>
        public FloorSetup f_setup;
        public GlobalSetup g_setup;
        /// <summary>
        /// TextToInt turns the previous row's number text into the integer from which the next
        /// proposed number is built.
        /// </summary>
        private Methods met = new Methods();
        /// <summary>
        /// Target of the bottom, distribution, temperature and L-shaped bar tabs; rows are told
        /// apart by the 位置代码 column.
        /// </summary>
        private DataGridView dgv1;
        /// <summary>
        /// Target of the negative-bar tab only; its columns are named differently from dgv1's.
        /// </summary>
        private DataGridView dgv2;
        /// <summary>
        /// Set only by the SetValue methods, from whichever grid was scanned last. If a scan finds
        /// no empty first cell, it keeps its earlier value.
        /// </summary>
        private int newRow = 0;

        /// <summary>
        /// Both grids must already have every column name the handlers write. Each new row's last
        /// column receives false.
        /// </summary>
        public ImportData(DataGridView dgv1, DataGridView dgv2)
        {
            InitializeComponent();
            this.dgv1 = dgv1;
            this.dgv2 = dgv2;
        }

        /// <summary>
        /// The bottom-bar tab is the initially selected page, so its proposal is prepared before
        /// the user sees the form.
        /// </summary>
        private void ImportData_Load(object sender, EventArgs e)
        {
            BJ_SetValue(dgv1);
        }

        private void BJ_记录数据_Click(object sender, EventArgs e)
        {
            // The cells below are written at newRow, the empty row found by the last BJ_SetValue,
            // not necessarily at the row Rows.Add just appended.
            dgv1.Rows.Add();
            dgv1["筋号", newRow].Value = BJ_bh.Text;
            // The fixed "板" is the key BJ_SetValue searches for, so this row becomes the template
            // for the next bottom-bar entry.
            dgv1["位置代码", newRow].Value = "板";
            dgv1["根数", newRow].Value = BJ_gjsl.Text;
            dgv1["B1", newRow].Value = BJ_b1.Text;
            dgv1["B2", newRow].Value = BJ_b2.Text;
            dgv1["B3", newRow].Value = BJ_b3.Text;
            dgv1["H1", newRow].Value = BJ_h1.Text;
            dgv1["H2", newRow].Value = BJ_h2.Text;
            dgv1["H3", newRow].Value = BJ_h3.Text;
            dgv1["X偏差", newRow].Value = BJ_xpj.Text;
            dgv1["Y偏差", newRow].Value = BJ_ypj.Text;
            dgv1[dgv1.ColumnCount - 1, newRow].Value = false;

            // After scrolling to the written row, BJ_SetValue rescans: newRow moves to the next
            // empty row and this row's number becomes d.
            dgv1.FirstDisplayedScrollingRowIndex = newRow;
            BJ_SetValue(dgv1);
        }

        private void FJ_记录数据_Click(object sender, EventArgs e)
        {
            dgv2.Rows.Add();
            dgv2["钢筋编号", newRow].Value = FJ_bh.Text;
            // FJ_SetValue matches on this fixed text. The FJ_gjsl box is stored under 跨数 here
            // rather than under a count column.
            dgv2["钢筋层位", newRow].Value = "板负筋";
            dgv2["跨数", newRow].Value = FJ_gjsl.Text;
            dgv2["横向长(mm)", newRow].Value = FJ_jk.Text;
            dgv2["直钩长(mm)", newRow].Value = FJ_cd.Text;
            dgv2["板筋规格", newRow].Value = FJ_pj.Text;
            dgv2["第一端伸长", newRow].Value = FJ_bh1.Text;
            dgv2["第二端伸长", newRow].Value = FJ_bh2.Text;
            dgv2[dgv2.ColumnCount - 1, newRow].Value = false;

            dgv2.FirstDisplayedScrollingRowIndex = newRow;
            FJ_SetValue(dgv2);
        }

        private void FBJ_记录数据_Click(object sender, EventArgs e)
        {
            dgv1.Rows.Add();
            dgv1["筋号", newRow].Value = FBJ_bh.Text;
            dgv1["位置代码", newRow].Value = "板分布筋";
            dgv1["根数", newRow].Value = FBJ_gjsl.Text;
            dgv1["B1", newRow].Value = FBJ_b1.Text;
            dgv1["B2", newRow].Value = FBJ_b2.Text;
            dgv1["B3", newRow].Value = FBJ_b3.Text;
            dgv1["H1", newRow].Value = FBJ_h1.Text;
            dgv1["H2", newRow].Value = FBJ_h2.Text;
            dgv1["H3", newRow].Value = FBJ_h3.Text;
            dgv1["偏距", newRow].Value = FBJ_pj.Text;
            dgv1[dgv1.ColumnCount - 1, newRow].Value = false;

            dgv1.FirstDisplayedScrollingRowIndex = newRow;
            FBJ_SetValue(dgv1);
        }

        private void WDJ_记录数据_Click(object sender, EventArgs e)
        {
            dgv1.Rows.Add();
            dgv1["筋号", newRow].Value = WDJ_bh.Text;
            dgv1["位置代码", newRow].Value = "温度筋";
            dgv1["根数", newRow].Value = WDJ_gjsl.Text;
            // The temperature tab has inputs only for B2 and H2. B1, B3, H1 and H3 all take the
            // slab thickness from f_setup.
            dgv1["B1", newRow].Value = f_setup.UnmarkedSlabThickness;
            dgv1["B2", newRow].Value = WDJ_b2.Text;
            dgv1["B3", newRow].Value = f_setup.UnmarkedSlabThickness;
            dgv1["H1", newRow].Value = f_setup.UnmarkedSlabThickness;
            dgv1["H2", newRow].Value = WDJ_h2.Text;
            dgv1["H3", newRow].Value = f_setup.UnmarkedSlabThickness;
            dgv1["偏距", newRow].Value = WDJ_pj.Text;
            dgv1[dgv1.ColumnCount - 1, newRow].Value = false;

            dgv1.FirstDisplayedScrollingRowIndex = newRow;
            WDJ_SetValue(dgv1);
        }

        private void LBJ_记录数据_Click(object sender, EventArgs e)
        {
            dgv1.Rows.Add();
            dgv1["筋号", newRow].Value = LBJ_bh.Text;
            dgv1["位置代码", newRow].Value = "L型板";
            dgv1["根数", newRow].Value = LBJ_gjsl.Text;
            dgv1["B1", newRow].Value = LBJ_b1.Text;
            dgv1["B2", newRow].Value = LBJ_b2.Text;
            dgv1["B3", newRow].Value = LBJ_b3.Text;
            dgv1["B4", newRow].Value = LBJ_b4.Text;
            dgv1["H1", newRow].Value = LBJ_h1.Text;
            dgv1["H2", newRow].Value = LBJ_h2.Text;
            dgv1["H3", newRow].Value = LBJ_h3.Text;
            dgv1["H4", newRow].Value = LBJ_h4.Text;
            dgv1["X偏差", newRow].Value = LBJ_xpj.Text;
            dgv1["Y偏差", newRow].Value = LBJ_ypj.Text;
            dgv1[dgv1.ColumnCount - 1, newRow].Value = false;

            dgv1.FirstDisplayedScrollingRowIndex = newRow;
            LBJ_SetValue(dgv1);
        }

        /// <summary>
        /// Tabs are matched by the Name strings set when the pages are built. A page whose name
        /// matches no branch gets no prefill. Only the negative-bar tab scans dgv2.
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl2.SelectedTab.Name == "板底筋")
            {
                BJ_SetValue(dgv1);
            }
            else if (this.tabControl2.SelectedTab.Name == "板负筋")
            {
                FJ_SetValue(dgv2);
            }
            else if (this.tabControl2.SelectedTab.Name == "板分布筋")
            {
                FBJ_SetValue(dgv1);
            }
            else if (this.tabControl2.SelectedTab.Name == "板温度筋")
            {
                WDJ_SetValue(dgv1);
            }
            else if (this.tabControl2.SelectedTab.Name == "L型板")
            {
                LBJ_SetValue(dgv1);
            }
        }

        #region BJ_SetValue  自动赋值
        /// <summary>
        /// Works in two passes. The first fixes newRow, and the second copies dimensions from the
        /// latest "板" row above it. Every row above newRow needs a non-null 位置代码, and the matched
        /// row needs values in every copied column, because ToString is called on them directly.
        /// </summary>
        private void BJ_SetValue(DataGridView dgv)
        {
            int i;
            for (i = 0; i < dgv.RowCount; i++)
            {
                // A row counts as free when its first cell is null or whitespace. For example,
                // with rows 0 to 2 filled and row 3 blank, newRow becomes 3.
                if (dgv[0, i].Value == null || string.IsNullOrWhiteSpace(dgv[0, i].Value.ToString()))
                {
                    this.newRow = i;
                    break;
                }
            }

            int d = 0;
            // Walking backwards from newRow - 1 selects the most recent matching row, and the
            // break stops at that one. 根数 is reset to "1" instead of being copied.
            for (i = newRow - 1; i >= 0; i--)
            {
                if (dgv["位置代码", i].Value.ToString() == "板")
                {
                    d = met.TextToInt(dgv["筋号", i].Value.ToString());
                    BJ_gjsl.Text = "1";
                    BJ_b1.Text = dgv["B1", i].Value.ToString();
                    BJ_b2.Text = dgv["B2", i].Value.ToString();
                    BJ_b3.Text = dgv["B3", i].Value.ToString();
                    BJ_h1.Text = dgv["H1", i].Value.ToString();
                    BJ_h2.Text = dgv["H2", i].Value.ToString();
                    BJ_h3.Text = dgv["H3", i].Value.ToString();
                    BJ_xpj.Text = dgv["X偏差", i].Value.ToString();
                    BJ_ypj.Text = dgv["Y偏差", i].Value.ToString();
                    break;
                }
            }

            // With 筋号 parsed as 3 the proposal is "4-d". With no earlier "板" row, d stays 0,
            // giving "1-d", and the other fields keep whatever text they had.
            BJ_bh.Text = (d + 1) + "-d";
        }

        #endregion

        #region LBJ_SetValue  自动赋值
        /// <summary>
        /// Same two passes as BJ_SetValue, but matching "L型板" and also filling the B4 and H4 boxes.
        /// </summary>
        private void LBJ_SetValue(DataGridView dgv)
        {
            int i;
            for (i = 0; i < dgv.RowCount; i++)
            {
                if (dgv[0, i].Value == null || string.IsNullOrWhiteSpace(dgv[0, i].Value.ToString()))
                {
                    this.newRow = i;
                    break;
                }
            }

            int d = 0;
            for (i = newRow - 1; i >= 0; i--)
            {
                if (dgv["位置代码", i].Value.ToString() == "L型板")
                {
                    d = met.TextToInt(dgv["筋号", i].Value.ToString());
                    LBJ_gjsl.Text = "1";
                    LBJ_b1.Text = dgv["B1", i].Value.ToString();
                    LBJ_b2.Text = dgv["B2", i].Value.ToString();
                    LBJ_b3.Text = dgv["B3", i].Value.ToString();
                    // B4 and H4 are copied only when present. A matched row with either cell empty
                    // leaves that box showing its previous text.
                    if (dgv["B4", i].Value != null)
                        LBJ_b4.Text = dgv["B4", i].Value.ToString();
                    LBJ_h1.Text = dgv["H1", i].Value.ToString();
                    LBJ_h2.Text = dgv["H2", i].Value.ToString();
                    LBJ_h3.Text = dgv["H3", i].Value.ToString();
                    if (dgv["H4", i].Value != null)
                        LBJ_h4.Text = dgv["H4", i].Value.ToString();
                    LBJ_xpj.Text = dgv["X偏差", i].Value.ToString();
                    LBJ_ypj.Text = dgv["Y偏差", i].Value.ToString();
                    break;
                }
            }

            // The suffix is "-d", the same as for bottom bars, although the numbering counts only
            // L-shaped rows.
            LBJ_bh.Text = (d + 1) + "-d";
        }

        #endregion

        #region FBJ_SetValue  自动赋值
        /// <summary>
        /// Matches "板分布筋" rows and copies 偏距 into FBJ_pj. The proposed number uses the "-ff"
        /// suffix.
        /// </summary>
        private void FBJ_SetValue(DataGridView dgv)
        {
            int i;
            for (i = 0; i < dgv.RowCount; i++)
            {
                if (dgv[0, i].Value == null || string.IsNullOrWhiteSpace(dgv[0, i].Value.ToString()))
                {
                    this.newRow = i;
                    break;
                }
            }

            int d = 0;
            for (i = newRow - 1; i >= 0; i--)
            {
                if (dgv["位置代码", i].Value.ToString() == "板分布筋")
                {
                    d = met.TextToInt(dgv["筋号", i].Value.ToString());
                    FBJ_gjsl.Text = "1";
                    FBJ_b1.Text = dgv["B1", i].Value.ToString();
                    FBJ_b2.Text = dgv["B2", i].Value.ToString();
                    FBJ_b3.Text = dgv["B3", i].Value.ToString();
                    FBJ_h1.Text = dgv["H1", i].Value.ToString();
                    FBJ_h2.Text = dgv["H2", i].Value.ToString();
                    FBJ_h3.Text = dgv["H3", i].Value.ToString();
                    FBJ_pj.Text = dgv["偏距", i].Value.ToString();
                    break;
                }
            }

            FBJ_bh.Text = (d + 1) + "-ff";
        }

        #endregion

        #region FJ_SetValue  自动赋值
        /// <summary>
        /// Same pattern on dgv2, matching "板负筋" rows.
        /// </summary>
        private void FJ_SetValue(DataGridView dgv)
        {
            int i;
            for (i = 0; i < dgv.RowCount; i++)
            {
                if (dgv[0, i].Value == null || string.IsNullOrWhiteSpace(dgv[0, i].Value.ToString()))
                {
                    this.newRow = i;
                    break;
                }
            }

            int d = 0;
            for (i = newRow - 1; i >= 0; i--)
            {
                // This grid uses 钢筋层位 and 钢筋编号 where dgv1 uses 位置代码 and 筋号. The free-row test in
                // the first loop still checks column 0.
                if (dgv["钢筋层位", i].Value.ToString() == "板负筋")
                {
                    d = met.TextToInt(dgv["钢筋编号", i].Value.ToString());
                    FJ_gjsl.Text = "1";
                    FJ_jk.Text = dgv["横向长(mm)", i].Value.ToString();
                    FJ_cd.Text = dgv["直钩长(mm)", i].Value.ToString();
                    FJ_pj.Text = dgv["板筋规格", i].Value.ToString();
                    FJ_bh1.Text = dgv["第一端伸长", i].Value.ToString();
                    FJ_bh2.Text = dgv["第二端伸长", i].Value.ToString();
                    break;
                }
            }

            // For example, a previous 钢筋编号 of 2 gives "3-f".
            FJ_bh.Text = (d + 1) + "-f";
        }

        #endregion

        #region WDJ_SetValue  自动赋值
        /// <summary>
        /// Copies only B2, H2 and 偏距, because the other four dimensions are filled from f_setup
        /// when the row is recorded. The suffix is "-dd".
        /// </summary>
        private void WDJ_SetValue(DataGridView dgv)
        {
            int i;
            for (i = 0; i < dgv.RowCount; i++)
            {
                if (dgv[0, i].Value == null || string.IsNullOrWhiteSpace(dgv[0, i].Value.ToString()))
                {
                    this.newRow = i;
                    break;
                }
            }

            int d = 0;
            for (i = newRow - 1; i >= 0; i--)
            {
                if (dgv["位置代码", i].Value.ToString() == "温度筋")
                {
                    // The sequence number is parsed from 筋号.
                    d = met.TextToInt(dgv["筋号", i].Value.ToString());
                    WDJ_gjsl.Text = "1";
                    WDJ_b2.Text = dgv["B2", i].Value.ToString();
                    WDJ_h2.Text = dgv["H2", i].Value.ToString();
                    WDJ_pj.Text = dgv["偏距", i].Value.ToString();
                    break;
                }
            }

            WDJ_bh.Text = (d + 1) + "-dd";
        }

        #endregion
    }
}
