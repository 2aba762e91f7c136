/*
 * Reads rows of a pillar-reinforcement input table and turns each selected row into output rows of
 * an eight-column detail table. Compute keeps one Zhu, one ZhuJin and one Gujin for its whole
 * lifetime: ToDetaiTable links the calculators to that Zhu and to the setups, then for each row
 * lets Zhu.SetValue overwrite the fields before choosing which calculator methods append rows to
 * the shared table. After a row's calculations, the first row it added is labelled with position
 * plus number. PillarSetupForm edits a PillarSetup in a PropertyGrid, swallows mouse-wheel
 * messages while open, and writes the setup to Pillar.set when closing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;


namespace Pillar
{
    /// <summary>
    /// 柱筋预算数据
    /// </summary>
    public class Zhu
    {
        /// <summary>
        /// SetValue does not assign these four fields, so they keep whatever value they already
        /// hold (0 for a new object).
        /// </summary>
        public int zhjgs;
        public int bc_gs;
        public int hc_gs;
        public float jiaojin_zj;


        /// <summary>
        /// A fresh GlobalSetup owned by this object, separate from the one Compute passes to Gujin;
        /// met supplies TextToInt for the numeric columns.
        /// </summary>
        Publics.GlobalSetup g_setup = new Publics.GlobalSetup();
        Publics.Methods met = new Publics.Methods();
        public string gjfl;
        public string bianhao;
        public string wz;
        public int sl;
        public int cg;
        public int lianggao;
        public string jm;
        public string jiaojin;
        public string Bce;
        public string Hce;
        //封闭箍筋
        public string gjlx;
        public string gj1;
        public string gj2;
        public string gj3;

        //加密区(小截面箍筋)
        public string azzj;
        public string azsj;

        //梁柱箍筋
        public string gdg;

        //插筋模型字段
        public string cjmw;

        //节点内侧
        public string jcncd;
        public int jd1;
        public int jd2;

        //低码墙字段
        public string dmw;
        public string dcfdj;
        public string dcdj;
        public int djjg;

        public string bczc;
        public string sczc;
        public string zdmw;
        public string zdcj;

        public string bcjt;
        public string scjt;

        //套柱
        public string tzhzj;//套柱号柱筋

        public int jjcd;//scsl.jd_jjcg

        public string mgcs;


        /// <summary>
        /// 给柱子属性赋值
        /// </summary>
        /// <param name="dataRow"></param>
        public void SetValue(DataRow dataRow)
        {
            // Every field is overwritten from a column looked up by name, so a table without one
            // of these columns throws and the row is reported by the catch in ToDetaiTable.
            // Convert.ToString turns DBNull cells into "", which is the empty value the dispatch
            // code tests for.
            gjfl = Convert.ToString(dataRow["柱部位"]);
            bianhao = Convert.ToString(dataRow["柱编号"]);
            wz = Convert.ToString(dataRow["位置"]);

            sl = met.TextToInt(Convert.ToString(dataRow["数量"]));
            cg = met.TextToInt(Convert.ToString(dataRow["柱高"]));
            lianggao = met.TextToInt(Convert.ToString(dataRow["留根"]));

            jm = Convert.ToString(dataRow["截面"]);
            jiaojin = Convert.ToString(dataRow["上接配筋"]);

            Bce = Convert.ToString(dataRow["长度配筋"]);
            Hce = Convert.ToString(dataRow["宽度配筋"]);

            gjlx = Convert.ToString(dataRow["封闭箍筋类型"]);
            gj1 = Convert.ToString(dataRow["普通箍筋"]);
            gj2 = Convert.ToString(dataRow["加密区"]);
            // An empty 加密区 cell falls back to 普通箍筋; for example, 普通箍筋 "A8@200" with a blank 加密区
            // leaves both gj1 and gj2 as "A8@200".
            if (gj2 == "")
                gj2 = gj1;
            gj3 = Convert.ToString(dataRow["四肢箍"]);

            azzj = Convert.ToString(dataRow["矮柱筋"]);
            azsj = Convert.ToString(dataRow["矮柱箍"]);

            gdg = Convert.ToString(dataRow["梁柱箍筋"]);

            cjmw = Convert.ToString(dataRow["插筋弯折"]);

            jcncd= Convert.ToString(dataRow["节点内插入深度"]);
            jd1 = met.TextToInt(Convert.ToString(dataRow["箍筋端距1"]));
            jd2 = met.TextToInt(Convert.ToString(dataRow["箍筋端距2"]));

            dmw = Convert.ToString(dataRow["低码墙"]);
            dcfdj = Convert.ToString(dataRow["地脚封底筋"]);
            dcdj = Convert.ToString(dataRow["地脚锚固"]);
            djjg= met.TextToInt(Convert.ToString(dataRow["地脚间隔"]));

            bczc=Convert.ToString(dataRow["逐根钢筋下桩长"]);
            sczc = Convert.ToString(dataRow["逐根钢筋上桩长"]);
            zdmw = Convert.ToString(dataRow["锚弯"]);
            zdcj = Convert.ToString(dataRow["逐根钢筋"]);

            bcjt = Convert.ToString(dataRow["逐根钢筋操作"]);
            scjt = Convert.ToString(dataRow["H侧加腿"]);

            tzhzj = Convert.ToString(dataRow["逐根钢筋规格"]);


            jjcd = met.TextToInt(Convert.ToString(dataRow["箍筋加厚处长度"]));
            mgcs = Convert.ToString(dataRow["插筋根数"]);
        }
    }

    /// <summary>
    /// 柱筋预算
    /// </summary>
    public class Compute
    {
        public Publics.GlobalSetup g_setup;

        public PillarSetup p_setup;


        /// <summary>
        /// These three objects are reused for every input row; ZhuJin and Gujin hold a reference to
        /// this same Zhu, so each SetValue call changes what both calculators read.
        /// </summary>
        Zhu zhu = new Zhu();
        ZhuJin zhujin = new ZhuJin();
        Gujin gujin = new Gujin();
        /// <summary>
        /// 柱筋预算
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable ToDetaiTable(DataTable dt)
        {
            // The links must be set before the loop, because the calculator methods read zhu and
            // the setups. Only gujin receives g_setup.
            zhujin.zhu = zhu;
            gujin.zhu = zhu;

            gujin.g_setup = g_setup;

            zhujin.p_setup = p_setup;
            gujin.p_setup = p_setup;

            DataTable newdt = new DataTable();
            Publics.Methods g = new Publics.Methods();
            //增加列
            for (int i = 0; i < 8; i++)
            {
                newdt.Columns.Add("列" + i);
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string typestr = Convert.ToString(dt.Rows[i][dt.Columns.Count - 1]);
                // Only rows whose last column is "显示" and whose 数量 is above zero are
                // calculated. Other rows are skipped and add nothing to the output.
                if (Convert.ToString(dt.Rows[i][dt.Columns.Count - 1]) == "显示" && g.TextToInt(Convert.ToString(dt.Rows[i]["数量"])) > 0)
                {
                    // k keeps the loop index for the error message, which shows it 1-based: the
                    // third input row (i = 2) is reported as 3.
                    int k = i;
                    // The row count before any calculation is the index of the first output row
                    // this input row will add.
                    int row = newdt.Rows.Count;

                    #region 构造行
                    try
                    {
                        zhu.SetValue(dt.Rows[i]);
                        //柱筋计算
                        if (zhu.jm.Contains("顶交底插") && zhu.Bce == "")
                        {
                            zhujin.yz_huoquzhujinshuju();

                            if (zhu.gjfl == "顶插")//顶插柱打印
                            {
                                if (zhu.jiaojin != "")
                                    zhujin.chajin_zhujin(ref newdt, "插筋");
                                if (zhu.jm != "")
                                    gujin.yz_chajingujin(ref newdt);
                            }
                            else
                            {
                                if (zhu.jiaojin != "")
                                {
                                    // Exact names are tested before the Contains checks, and "连"
                                    // before "插": "地插" takes the 楼层 path, "地3插" falls to the "插"
                                    // branch, and a name holding both 连 and 插 goes to the 连
                                    // branch.
                                    if (zhu.gjfl == "地插" || zhu.gjfl == "地2插" || zhu.gjfl == "顶插2" || zhu.gjfl == "地2插2")
                                    {
                                        if (zhu.zdcj != "")
                                            zhujin.louceng_chajin(ref newdt, "楼层插筋");
                                        if (zhu.jiaojin != "")
                                            zhujin.louceng_zhujin(ref newdt, "楼层");
                                    }
                                    else if (zhu.gjfl.Contains("连"))
                                    {
                                        if (zhu.jiaojin != "")
                                            zhujin.chajinlianshangwan_zhujin(ref newdt, "深连上弯");
                                    }
                                    else if (zhu.gjfl.Contains("插"))
                                    {
                                        if (zhu.jiaojin != "")
                                            zhujin.chajin_zhujin(ref newdt, "插");
                                    }
                                }
                                // In this path both stirrup types always use yz_loucenggujin; the
                                // kz path chooses per 截面.
                                if (zhu.jm != "" && zhu.gj1 != "")//有箍筋模式 且 有 箍筋大样
                                    gujin.yz_loucenggujin(ref newdt, "普通箍筋", zhu.gj1);
                                if (zhu.jm != "" && zhu.gj3 != "")//有箍筋模式 且 有四肢箍筋大样
                                    gujin.yz_loucenggujin(ref newdt, "四肢箍筋", zhu.gj3);

                            }
                        }
                        else if (zhu.jiaojin != "" || zhu.jm != "")
                        {
                            // kz_huoquzhujinshuju is skipped when only 截面 is filled, so
                            // stirrup-only rows go straight to the stirrup calls.
                            if (zhu.jiaojin != "")
                                zhujin.kz_huoquzhujinshuju();

                            if (zhu.gjfl == "顶插")
                            {
                                if (zhu.jiaojin != "")
                                    zhujin.chajin_zhujin(ref newdt, "插筋");

                                if (zhu.jm != "")
                                {
                                    // For 顶插 in this path only 普通箍筋 is calculated; 截面 containing
                                    // "无箍筋" switches to yz_chajingujin.
                                    if (zhu.jm.Contains("无箍筋"))
                                        gujin.yz_chajingujin(ref newdt);
                                    else
                                        gujin.gujinjisuan(ref newdt, "普通箍筋", zhu.gj1);
                                }

                            }
                            else
                            {
                                if (zhu.gjfl == "地插" || zhu.gjfl == "地2插" || zhu.gjfl == "顶插2" || zhu.gjfl == "地2插2")
                                {
                                    if (zhu.zdcj != "")
                                        zhujin.louceng_chajin(ref newdt, "楼层插筋");
                                    if (zhu.jiaojin != "")
                                        zhujin.louceng_zhujin(ref newdt, "楼层");
                                }
                                else if (zhu.gjfl.Contains("连"))
                                {
                                    if (zhu.jiaojin != "")
                                        zhujin.chajinlianshangwan_zhujin(ref newdt, "连上弯插短筋");
                                }
                                else if (zhu.gjfl.Contains("插"))
                                {
                                    if (zhu.jiaojin != "")
                                        zhujin.chajin_zhujin(ref newdt, "插");
                                }

                                // 普通箍筋 rows are appended before 四肢箍筋 rows; a 截面 containing "箍合"
                                // selects yz_loucenggujin, any other value gujinjisuan.
                                if (zhu.gj1 != "" && zhu.jm != "")
                                {
                                    if (zhu.jm.Contains("箍合"))
                                        gujin.yz_loucenggujin(ref newdt, "普通箍筋", zhu.gj1);
                                    else
                                        gujin.gujinjisuan(ref newdt, "普通箍筋", zhu.gj1);
                                }
                                if (zhu.gj3 != "" && zhu.jm != "")
                                {
                                    if (zhu.jm.Contains("箍合"))
                                        gujin.yz_loucenggujin(ref newdt, "四肢箍筋", zhu.gj3);
                                    else
                                        gujin.gujinjisuan(ref newdt, "四肢箍筋", zhu.gj3);
                                }
                            }

                        }

                        //柱筋计算二(矮柱筋)
                        if (zhu.azzj != "" || zhu.azsj != "")
                        {
                            zhujin.az_huoquzhujinshuju();
                            if (zhu.gjfl == "顶插")
                            {
                                if (zhu.azzj != "")
                                    zhujin.chajin_zhujin(ref newdt, "矮柱插筋");
                                if (zhu.azsj != "")
                                    gujin.az_gujinjisuan(ref newdt, "矮柱箍筋");
                            }
                            else
                            {
                                if (zhu.gjfl == "地插" || zhu.gjfl == "地2插" || zhu.gjfl == "顶插2" || zhu.gjfl == "地2插2")
                                {
                                    // With 上接配筋 filled, the main section has already reached
                                    // louceng_chajin for these names, so the extra condition keeps
                                    // a second 楼层插筋 set from being added.
                                    if (zhu.zdcj != "" && zhu.jiaojin == "")//有楼层插筋时
                                        zhujin.louceng_chajin(ref newdt, "矮柱楼层插筋");
                                    if (zhu.azzj != "")
                                        zhujin.louceng_zhujin(ref newdt, "矮柱楼层");
                                }
                                else if (zhu.gjfl.Contains("连"))
                                {
                                    if (zhu.azzj != "")
                                        zhujin.chajinlianshangwan_zhujin(ref newdt, "矮柱连上弯");
                                }
                                else if (zhu.gjfl.Contains("插"))
                                {
                                    if (zhu.azzj != "")
                                        zhujin.chajin_zhujin(ref newdt, "矮柱插筋");
                                }

                                if (zhu.azsj != "")
                                    gujin.az_gujinjisuan(ref newdt, "矮柱箍筋");
                            }
                        }


                        // Row index row must exist here, so at least one call above has to have
                        // added a row; if none did, the indexer throws and the catch reports the
                        // row.
                        newdt.Rows[row][0] = zhu.wz + zhu.bianhao;//直接打印 位置+编号
                        string remark = Convert.ToString(dt.Rows[i]["备注"]);
                        // Only remarks longer than 10 characters are copied; an 8-character remark
                        // is dropped.
                        if (remark.Length > 10)
                            newdt.Rows[row][7] = remark;
                    }
                    catch (Exception ex)
                    {
                        // The exception ends only this row; rows it appended before failing stay
                        // in newdt and the loop continues with the next input row.
                        MessageBox.Show("编号为：\t" + (k + 1) + "\t柱详细数据填写有误\r\n" + ex.Message + "\r\n", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    #endregion
                }
            }


            return newdt;
        }
    }


    /// <summary>
    /// 柱计算设置
    /// </summary>
    public class PillarSetupForm : Form, IMessageFilter
    {
        public PillarSetup p_setup;
        public Publics.GlobalSetup g_setup;
        Publics.Methods met = new Publics.Methods();


        /// <summary>
        /// False while the form is open, so the filter swallows messages; set back to true in
        /// FormClosing so they pass again.
        /// </summary>
        bool boo_mouse;

        private System.ComponentModel.IContainer components = null;
        private PropertyGrid propertyGrid1;
        private Button button1;

        public bool PreFilterMessage(ref Message m)
        {
            // 0x020A is WM_MOUSEWHEEL; returning true drops it before any control sees it, and
            // because the filter is registered with Application this applies to all of the
            // application's windows.
            if (boo_mouse == false && m.Msg == 0x020A)//禁止滑动控件 获取或筛选当前 Windows 消息
                return true;
            return false;
        }
        /// <summary>
        /// p_setup must be assigned by the caller before the form loads, since Load hands that same
        /// object to the grid, which edits it in place.
        /// </summary>
        public PillarSetupForm(DataGridView dgv)
        {
            InitializeComponent();
        }

        private void PillarSetupForm_Load(object sender, EventArgs e)
        {
            Application.AddMessageFilter(this);
            boo_mouse = false;
            propertyGrid1.SelectedObject = p_setup;

        }

        private void PillarSetupForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // kzdj and tqd are reloaded from the file saved earlier, replacing whatever the grid
            // set for them, before the whole setup is saved; if the file yields null, the current
            // values are written unchanged.
            object obj = met.BinaryDeserialize(Publics.EssInfo.dqszPath + "Pillar.set");
            if (obj != null)
            {
                Pillar.PillarSetup zh = (Pillar.PillarSetup)obj;
                p_setup.kzdj = zh.kzdj;
                p_setup.tqd = zh.tqd;
            }

            met.BinarySerialize(Publics.EssInfo.dqszPath + "Pillar.set", p_setup);
            boo_mouse = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Resets only the grid item currently selected, not the whole setup.
            propertyGrid1.ResetSelectedProperty();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is anchored on all four sides so it resizes with the form, while the reset
        /// button stays at the bottom right; TopMost keeps the dialog above other windows.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PillarSetupForm));
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ActiveCaption;
            this.propertyGrid1.Location = new System.Drawing.Point(12, 12);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(320, 388);
            this.propertyGrid1.TabIndex = 78;
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(239, 403);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(93, 26);
            this.button1.TabIndex = 79;
            this.button1.Text = "恢复默认值";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // PillarSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 432);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.propertyGrid1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PillarSetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "柱计算设置";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PillarSetupForm_FormClosing);
            this.Load += new System.EventHandler(this.PillarSetupForm_Load);
            this.ResumeLayout(false);

        }
    }
}
