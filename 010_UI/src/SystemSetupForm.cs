/*
 * Lets the user pick, add, copy, rename and delete project folders under the application's
 * e\config directory, and edit global settings that are saved when the window closes. The
 * constructor fixes the config path. Load copies values from the public g_setup and essInfo
 * objects into the controls, wires the tree and menu handlers, and fills the tree from the folder
 * list. Tree clicks and menu commands change folders on disk and the current-project box, and the
 * menu handler then rebuilds the tree through ShowTreeView. Closing checks the form, copies
 * control values back, writes both XML files and loads the chosen project's mxbsz.xml into
 * t_setup.
 */
namespace UI
{
    using DataTables;
    using Publics;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class SystemSetupForm : Form
    {
        private CheckBox checkBox_ygdbwg;
        private ComboBox comboBox_bzys;
        private ComboBox comboBox_dszdbc;
        private ComboBox comboBox_gjbbfbl;
        private ComboBox comboBox_gldydx;
        private ComboBox comboBox_gssrsz;
        private ComboBox comboBox_sqhwzys;
        private ComboBox comboBox_tjbb;
        private ComboBox comboBox_yytsbz;
        private ContextMenuStrip contextMenuStrip1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ImageList imageList1;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label9;
        private TextBox textBox_bzzg;
        private TextBox textBox_bzzk;
        private TextBox textBox_dqsz;
        private TextBox textBox_hxxk;
        private TextBox textBox_1jgfh;
        private TextBox textBox_2jgfh;
        private TextBox textBox_3jgfh;
        private TextBox textBox_4jgfh;
        private TreeView treeView1;
        private IContainer components;
        /// <summary>
        /// Public so the values can be set before Load copies them into the controls; closing
        /// writes the edited values back into these same objects.
        /// </summary>
        public Publics.EssInfo essInfo;
        public Publics.GlobalSetup g_setup;
        private Methods met;
        /// <summary>
        /// Set by BeforeLabelEdit and read by AfterLabelEdit to find the folder to rename, so the
        /// two handlers must run in that order.
        /// </summary>
        private string oldName;
        /// <summary>
        /// Ends in a backslash, so a project folder path is this value plus the node text.
        /// </summary>
        private string path;
        public DataTables.TableSetup t_setup;

        public SystemSetupForm()
        {
            this.g_setup = new Publics.GlobalSetup();
            this.t_setup = new DataTables.TableSetup();
            this.essInfo = new Publics.EssInfo();
            this.met = new Methods();
            this.contextMenuStrip1 = new ContextMenuStrip();
            // Each subfolder of this directory is shown as one project node.
            this.path = Application.StartupPath + @"\e\config\";
            this.components = null;
            this.InitializeComponent();
        }

        /// <summary>
        /// Menu commands act on treeView1.SelectedNode, which NodeMouseClick sets before it opens
        /// the menu.
        /// </summary>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Picks the lowest N for which no node is named 工程N. The scan repeats because nodes
            // need not be sorted: with nodes 工程2 and 工程1, pass one moves N from 1 to 2, pass two
            // moves it to 3, and pass three finds no match, so 工程3 is created.
            if (e.ClickedItem.Text == "添加")
            {
                int num = 1;
                bool flag;
                do
                {
                    flag = false;
                    foreach (TreeNode node in this.treeView1.Nodes)
                    {
                        if (node.Text == ("工程" + num))
                        {
                            flag = true;
                            num++;
                        }
                    }
                }
                while (flag);
                // A new project is a copy of the 临时目录 template folder.
                this.met.CopyDirectory(this.path + @"临时目录", this.path + "工程" + num + @"\", "");
            }
            else if (e.ClickedItem.Text == "复制陪本")
            {
                this.met.CopyDirectory(this.path + this.treeView1.SelectedNode.Text + @"\", this.path + this.treeView1.SelectedNode.Text + "1", "");
            }
            else if (e.ClickedItem.Text == "删除")
            {
                // The folder is deleted recursively only after OK. Clearing the current-project
                // box means closing is refused until another project is chosen.
                if (MessageBox.Show("即将删除工程文件：" + this.treeView1.SelectedNode.Text + "，确定要删除吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    Directory.Delete(this.path + this.treeView1.SelectedNode.Text, true);
                    this.textBox_dqsz.Text = "";
                }
            }
            else if (e.ClickedItem.Text == "节点名称")
            {
                // Rename starts an inline edit; the return skips the tree rebuild so the edit
                // stays open, and AfterLabelEdit moves the folder.
                this.treeView1.SelectedNode.BeginEdit();
                return;
            }
            // Add, copy and delete all change the folders on disk, so the tree is rebuilt from the
            // directory listing.
            this.ShowTreeView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Only the tree and the two group boxes are added to the form itself.
        /// label2 and comboBox_tjbb are hidden, and each combo box is editable, so its Text may
        /// hold a value that is not in its item list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(SystemSetupForm));
            this.treeView1 = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.label5 = new Label();
            this.comboBox_yytsbz = new ComboBox();
            this.checkBox_ygdbwg = new CheckBox();
            this.comboBox_dszdbc = new ComboBox();
            this.label19 = new Label();
            this.comboBox_gjbbfbl = new ComboBox();
            this.label4 = new Label();
            this.comboBox_gssrsz = new ComboBox();
            this.comboBox_tjbb = new ComboBox();
            this.textBox_dqsz = new TextBox();
            this.groupBox2 = new GroupBox();
            this.label10 = new Label();
            this.textBox_bzzk = new TextBox();
            this.label13 = new Label();
            this.textBox_2jgfh = new TextBox();
            this.textBox_hxxk = new TextBox();
            this.label14 = new Label();
            this.textBox_bzzg = new TextBox();
            this.textBox_1jgfh = new TextBox();
            this.label15 = new Label();
            this.comboBox_gldydx = new ComboBox();
            this.textBox_3jgfh = new TextBox();
            this.label9 = new Label();
            this.label16 = new Label();
            this.comboBox_sqhwzys = new ComboBox();
            this.label12 = new Label();
            this.label17 = new Label();
            this.comboBox_bzys = new ComboBox();
            this.textBox_4jgfh = new TextBox();
            this.label11 = new Label();
            this.label18 = new Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.treeView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.treeView1.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.treeView1.HideSelection = false;
            this.treeView1.ItemHeight = 0x16;
            this.treeView1.Location = new Point(0x10, 15);
            this.treeView1.Margin = new System.Windows.Forms.Padding(4);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(0xf3, 0x17f);
            this.treeView1.TabIndex = 1;
            this.imageList1.ImageStream = (ImageListStreamer) manager.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Project.ico");
            this.imageList1.Images.SetKeyName(1, "Project-1.ico");
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 40);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x43, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "当前工程:";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 0x14d);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x5b, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "套价版本:";
            this.label2.Visible = false;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 0x52);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x61, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "钢筋损耗(%):";
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.comboBox_yytsbz);
            this.groupBox1.Controls.Add(this.checkBox_ygdbwg);
            this.groupBox1.Controls.Add(this.comboBox_dszdbc);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.comboBox_gjbbfbl);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboBox_gssrsz);
            this.groupBox1.Controls.Add(this.comboBox_tjbb);
            this.groupBox1.Controls.Add(this.textBox_dqsz);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new Point(0x117, 15);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new Size(0xed, 0x180);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(20, 0xc9);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x5b, 15);
            this.label5.TabIndex = 0x16;
            this.label5.Text = "浏览预提:";
            this.comboBox_yytsbz.FormattingEnabled = true;
            this.comboBox_yytsbz.Items.AddRange(new object[] { "不预提示", "单工程", "系统分析" });
            this.comboBox_yytsbz.Location = new Point(0x7b, 0xc5);
            this.comboBox_yytsbz.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_yytsbz.Name = "comboBox_yytsbz";
            this.comboBox_yytsbz.Size = new Size(0x5f, 0x17);
            this.comboBox_yytsbz.TabIndex = 0x15;
            this.checkBox_ygdbwg.AutoSize = true;
            this.checkBox_ygdbwg.CheckAlign = ContentAlignment.MiddleRight;
            this.checkBox_ygdbwg.Location = new Point(0x13, 0xed);
            this.checkBox_ygdbwg.Margin = new System.Windows.Forms.Padding(4);
            this.checkBox_ygdbwg.Name = "checkBox_ygdbwg";
            this.checkBox_ygdbwg.Size = new Size(0x77, 0x13);
            this.checkBox_ygdbwg.TabIndex = 20;
            this.checkBox_ygdbwg.Text = "圆钢保留小数点";
            this.checkBox_ygdbwg.UseVisualStyleBackColor = true;
            this.comboBox_dszdbc.FormattingEnabled = true;
            this.comboBox_dszdbc.Items.AddRange(new object[] { "不检查", "要检查", "要删除" });
            this.comboBox_dszdbc.Location = new Point(0x83, 0x9f);
            this.comboBox_dszdbc.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_dszdbc.Name = "comboBox_dszdbc";
            this.comboBox_dszdbc.Size = new Size(0x57, 0x17);
            this.comboBox_dszdbc.TabIndex = 0x11;
            this.label19.AutoSize = true;
            this.label19.Location = new Point(20, 0xa2);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new Size(0x61, 15);
            this.label19.TabIndex = 0x10;
            this.label19.Text = "短丝断点筋:";
            this.comboBox_gjbbfbl.FormattingEnabled = true;
            this.comboBox_gjbbfbl.Items.AddRange(new object[] { "不变量", "等于", "大于", "小于", "总长度比例" });
            this.comboBox_gjbbfbl.Location = new Point(0x83, 0x77);
            this.comboBox_gjbbfbl.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_gjbbfbl.Name = "comboBox_gjbbfbl";
            this.comboBox_gjbbfbl.Size = new Size(0x57, 0x17);
            this.comboBox_gjbbfbl.TabIndex = 15;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(20, 0x7a);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x61, 15);
            this.label4.TabIndex = 14;
            this.label4.Text = "工程变化方式:";
            this.comboBox_gssrsz.FormattingEnabled = true;
            this.comboBox_gssrsz.Items.AddRange(new object[] { "-10000", "0", "10000" });
            this.comboBox_gssrsz.Location = new Point(0x83, 0x4f);
            this.comboBox_gssrsz.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_gssrsz.Name = "comboBox_gssrsz";
            this.comboBox_gssrsz.Size = new Size(0x57, 0x17);
            this.comboBox_gssrsz.TabIndex = 10;
            this.comboBox_tjbb.FormattingEnabled = true;
            this.comboBox_tjbb.Items.AddRange(new object[] { "2008版", "2010前版" });
            this.comboBox_tjbb.Location = new Point(0x83, 0x14a);
            this.comboBox_tjbb.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_tjbb.Name = "comboBox_tjbb";
            this.comboBox_tjbb.Size = new Size(0x57, 0x17);
            this.comboBox_tjbb.TabIndex = 9;
            this.comboBox_tjbb.Visible = false;
            this.textBox_dqsz.Location = new Point(0x6b, 0x24);
            this.textBox_dqsz.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_dqsz.Name = "textBox_dqsz";
            this.textBox_dqsz.ReadOnly = true;
            this.textBox_dqsz.Size = new Size(0x6f, 0x19);
            this.textBox_dqsz.TabIndex = 8;
            this.textBox_dqsz.TextAlign = HorizontalAlignment.Center;
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.textBox_bzzk);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.textBox_2jgfh);
            this.groupBox2.Controls.Add(this.textBox_hxxk);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.textBox_bzzg);
            this.groupBox2.Controls.Add(this.textBox_1jgfh);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.comboBox_gldydx);
            this.groupBox2.Controls.Add(this.textBox_3jgfh);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.comboBox_sqhwzys);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.comboBox_bzys);
            this.groupBox2.Controls.Add(this.textBox_4jgfh);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Location = new Point(0x215, 15);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new Size(0xdb, 0x180);
            this.groupBox2.TabIndex = 0x1c;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "图形计算包素";
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0x10, 0x44);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x4b, 15);
            this.label10.TabIndex = 6;
            this.label10.Text = "接连方式2:";
            this.textBox_bzzk.Location = new Point(0x5f, 0xe7);
            this.textBox_bzzk.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_bzzk.Name = "textBox_bzzk";
            this.textBox_bzzk.Size = new Size(0x63, 0x19);
            this.textBox_bzzk.TabIndex = 0x1b;
            this.textBox_bzzk.TextAlign = HorizontalAlignment.Center;
            this.label13.AutoSize = true;
            this.label13.Location = new Point(0x10, 0xa9);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x43, 15);
            this.label13.TabIndex = 9;
            this.label13.Text = "柱保护层:";
            this.textBox_2jgfh.Location = new Point(0x68, 0x40);
            this.textBox_2jgfh.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_2jgfh.Name = "textBox_2jgfh";
            this.textBox_2jgfh.Size = new Size(0x59, 0x19);
            this.textBox_2jgfh.TabIndex = 0x11;
            this.textBox_2jgfh.TextAlign = HorizontalAlignment.Center;
            this.textBox_hxxk.Location = new Point(0x5f, 0x109);
            this.textBox_hxxk.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_hxxk.Name = "textBox_hxxk";
            this.textBox_hxxk.Size = new Size(0x63, 0x19);
            this.textBox_hxxk.TabIndex = 0x1a;
            this.textBox_hxxk.TextAlign = HorizontalAlignment.Center;
            this.label14.AutoSize = true;
            this.label14.Location = new Point(0x10, 0xca);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x43, 15);
            this.label14.TabIndex = 10;
            this.label14.Text = "联系扣长:";
            this.textBox_bzzg.Location = new Point(0x5f, 0xc6);
            this.textBox_bzzg.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_bzzg.Name = "textBox_bzzg";
            this.textBox_bzzg.Size = new Size(0x63, 0x19);
            this.textBox_bzzg.TabIndex = 0x19;
            this.textBox_bzzg.TextAlign = HorizontalAlignment.Center;
            this.textBox_1jgfh.Location = new Point(0x68, 30);
            this.textBox_1jgfh.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_1jgfh.Name = "textBox_1jgfh";
            this.textBox_1jgfh.Size = new Size(0x59, 0x19);
            this.textBox_1jgfh.TabIndex = 0x10;
            this.textBox_1jgfh.TextAlign = HorizontalAlignment.Center;
            this.label15.AutoSize = true;
            this.label15.Location = new Point(0x10, 0x10e);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0x43, 15);
            this.label15.TabIndex = 11;
            this.label15.Text = "拉筋长度:";
            this.comboBox_gldydx.FormattingEnabled = true;
            this.comboBox_gldydx.Items.AddRange(new object[] { "1", "3", "5", "20" });
            this.comboBox_gldydx.Location = new Point(0x89, 0x14b);
            this.comboBox_gldydx.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_gldydx.Name = "comboBox_gldydx";
            this.comboBox_gldydx.Size = new Size(0x38, 0x17);
            this.comboBox_gldydx.TabIndex = 0x17;
            this.textBox_3jgfh.Location = new Point(0x68, 0x62);
            this.textBox_3jgfh.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_3jgfh.Name = "textBox_3jgfh";
            this.textBox_3jgfh.Size = new Size(0x59, 0x19);
            this.textBox_3jgfh.TabIndex = 0x12;
            this.textBox_3jgfh.TextAlign = HorizontalAlignment.Center;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0x10, 0x22);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x4b, 15);
            this.label9.TabIndex = 5;
            this.label9.Text = "接连方式1:";
            this.label16.AutoSize = true;
            this.label16.Location = new Point(0x10, 0x130);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0x70, 15);
            this.label16.TabIndex = 12;
            this.label16.Text = "上翘角弯起度:";
            this.comboBox_sqhwzys.FormattingEnabled = true;
            this.comboBox_sqhwzys.Items.AddRange(new object[] { "0", "30", "35", "45", "60", "75", "89", "90.5(直钩)" });
            this.comboBox_sqhwzys.Location = new Point(0x89, 0x12b);
            this.comboBox_sqhwzys.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_sqhwzys.Name = "comboBox_sqhwzys";
            this.comboBox_sqhwzys.Size = new Size(0x38, 0x17);
            this.comboBox_sqhwzys.TabIndex = 0x16;
            this.label12.AutoSize = true;
            this.label12.Location = new Point(0x10, 0x87);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x4b, 15);
            this.label12.TabIndex = 8;
            this.label12.Text = "接连方式3:";
            this.label17.AutoSize = true;
            this.label17.Location = new Point(0x10, 0x152);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x61, 15);
            this.label17.TabIndex = 13;
            this.label17.Text = "锚固位置:";
            this.comboBox_bzys.FormattingEnabled = true;
            this.comboBox_bzys.Items.AddRange(new object[] { "内皮", "外皮", "中心" });
            this.comboBox_bzys.Location = new Point(0x5f, 0xa5);
            this.comboBox_bzys.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_bzys.Name = "comboBox_bzys";
            this.comboBox_bzys.Size = new Size(0x63, 0x17);
            this.comboBox_bzys.TabIndex = 0x15;
            this.textBox_4jgfh.Location = new Point(0x68, 0x83);
            this.textBox_4jgfh.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_4jgfh.Name = "textBox_4jgfh";
            this.textBox_4jgfh.Size = new Size(0x59, 0x19);
            this.textBox_4jgfh.TabIndex = 0x13;
            this.textBox_4jgfh.TextAlign = HorizontalAlignment.Center;
            this.label11.AutoSize = true;
            this.label11.Location = new Point(0x10, 0x65);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x4b, 15);
            this.label11.TabIndex = 7;
            this.label11.Text = "接连方式4:";
            this.label18.AutoSize = true;
            this.label18.Location = new Point(0x10, 0xec);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new Size(0x43, 15);
            this.label18.TabIndex = 14;
            this.label18.Text = "弯钩长度:";
            base.AutoScaleDimensions = new SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x301, 0x1a0);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.treeView1);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Margin = new System.Windows.Forms.Padding(4);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SystemSetupForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            base.TopMost = true;
            base.FormClosing += new FormClosingEventHandler(this.SystemSetupForm_FormClosing);
            base.Load += new EventHandler(this.SystemSetup_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
        }

        private void SystemSetup_Load(object sender, EventArgs e)
        {
            try
            {
                this.textBox_dqsz.Text = this.essInfo.dqsz;
                this.comboBox_tjbb.Text = this.g_setup.tjbb;
                // The stored value is 0.501 minus the displayed one, and closing applies the
                // inverse. For example, choosing 0 stores 0.501 and shows round(0.501 - 0.501, 2)
                // = 0.
                this.comboBox_gssrsz.Text = Math.Round((double) (0.501 - ((double) this.g_setup.gssrsz)), 2).ToString();
                this.comboBox_gjbbfbl.Text = this.g_setup.gjbbfbl;
                this.comboBox_dszdbc.Text = this.g_setup.dszdbc;
                this.checkBox_ygdbwg.Checked = this.g_setup.ygdbwg;
                this.comboBox_yytsbz.Text = this.g_setup.yytsbz;
                this.textBox_1jgfh.Text = this.g_setup.yjgfh;
                this.textBox_2jgfh.Text = this.g_setup.ejgfh;
                this.textBox_3jgfh.Text = this.g_setup.sjgfh;
                this.textBox_4jgfh.Text = this.g_setup.sijgfh;
                this.comboBox_bzys.Text = this.g_setup.bzys;
                this.textBox_bzzg.Text = this.g_setup.bzzg.ToString();
                this.textBox_bzzk.Text = this.g_setup.bzzk.ToString();
                this.textBox_hxxk.Text = this.g_setup.hxxk.ToString();
                this.comboBox_sqhwzys.Text = this.g_setup.sqhwzys.ToString();
                this.comboBox_gldydx.Text = this.g_setup.gldydx.ToString();
                // Handlers and menu items are added here rather than in InitializeComponent.
                // Because of the empty catch, an exception in any earlier assignment skips this
                // wiring and leaves the tree empty.
                this.treeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
                this.treeView1.BeforeLabelEdit += new NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
                this.treeView1.AfterLabelEdit += new NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
                this.contextMenuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
                string[] strArray = new string[] { "添加", "复制陪本", "删除", "节点名称" };
                foreach (string text in strArray)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem {
                        Text = text
                    };
                    this.contextMenuStrip1.Items.Add(item);
                }
                this.ShowTreeView();
                this.treeView1.LabelEdit = true;
            }
            catch
            {
            }
        }

        private void SystemSetupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled while no project is chosen, so the window cannot close without
            // a current project.
            if (string.IsNullOrEmpty(this.textBox_dqsz.Text))
            {
                MessageBox.Show("无当前工程名称，保存设置失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
            else if (this.comboBox_dszdbc.Items.Contains(this.comboBox_dszdbc.Text) || this.met.TextToInt(this.comboBox_dszdbc.Text) >= 5)
            {
                this.essInfo.dqsz = this.textBox_dqsz.Text;
                this.g_setup.tjbb = this.comboBox_tjbb.Text;
                // Inverse of the conversion in Load: a shown value of 10000 is stored as 0.501 -
                // 10000.
                this.g_setup.gssrsz = 0.501f - float.Parse(this.comboBox_gssrsz.Text);
                this.g_setup.gjbbfbl = this.comboBox_gjbbfbl.Text;
                this.g_setup.dszdbc = this.comboBox_dszdbc.Text;
                this.g_setup.ygdbwg = this.checkBox_ygdbwg.Checked;
                // Also copied to the static TableSetup field, so code that holds no TableSetup
                // instance reads the same flag.
                DataTables.TableSetup.ygdbwg = this.g_setup.ygdbwg;
                this.g_setup.yytsbz = this.comboBox_yytsbz.Text;
                // 不预提示 turns kqyyts off and leaves xtyyts unchanged; otherwise kqyyts is on, and
                // xtyyts is on only for 系统分析.
                if (this.comboBox_yytsbz.Text == "不预提示")
                {
                    this.g_setup.kqyyts = false;
                }
                else
                {
                    this.g_setup.kqyyts = true;
                    if (this.comboBox_yytsbz.Text == "系统分析")
                    {
                        this.g_setup.xtyyts = true;
                    }
                    else
                    {
                        this.g_setup.xtyyts = false;
                    }
                }
                this.g_setup.yjgfh = this.textBox_1jgfh.Text;
                this.g_setup.ejgfh = this.textBox_2jgfh.Text;
                this.g_setup.sjgfh = this.textBox_3jgfh.Text;
                this.g_setup.sijgfh = this.textBox_4jgfh.Text;
                this.g_setup.bzys = this.comboBox_bzys.Text;
                // float.Parse and int.Parse throw on text that is not a number, and nothing in
                // this handler catches the exception. The listed "90.5(直钩)" is read by its
                // leading whole number.
                this.g_setup.bzzg = float.Parse(this.textBox_bzzg.Text);
                this.g_setup.bzzk = float.Parse(this.textBox_bzzk.Text);
                this.g_setup.hxxk = float.Parse(this.textBox_hxxk.Text);
                this.g_setup.sqhwzys = this.met.TextToInt(this.comboBox_sqhwzys.Text);
                this.g_setup.gldydx = int.Parse(this.comboBox_gldydx.Text);
                this.g_setup.XmlSerialize(this.path + @"\GlobalSetup.xml", this.g_setup);
                this.essInfo.XmlSerialize(Application.StartupPath + @"\essential.xml", this.essInfo);
                // The static project path is set before t_setup is loaded, because the mxbsz.xml
                // path is built from it.
                Publics.EssInfo.dqszPath = this.path + this.textBox_dqsz.Text + @"\";
                object obj2 = this.t_setup.XmlDeserialize(Publics.EssInfo.dqszPath + "mxbsz.xml");
                // When deserialization returns null, the t_setup built in the constructor is kept.
                if (obj2 != null)
                {
                    this.t_setup = (DataTables.TableSetup) obj2;
                }
            }
            else
            {
                MessageBox.Show("懏筋长度不能小于5mm", "保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
        }

        public void ShowTreeView()
        {
            try
            {
                List<string> list = new List<string>();
                // Only the last path segment of each subdirectory becomes a node name.
                string[] directories = Directory.GetDirectories(this.path);
                foreach (string str in directories)
                {
                    list.Add(str.Substring(str.LastIndexOf(@"\") + 1));
                }
                this.treeView1.Nodes.Clear();
                // With no subfolders, the template is copied to 工程1 and made current, but the
                // method returns before any node is added.
                if (list.Count == 0)
                {
                    this.met.CopyDirectory(this.path + @"临时目录\", this.path + @"工程1\", "");
                    TreeNode node = new TreeNode {
                        Text = @"工程1"
                    };
                    this.textBox_dqsz.Text = "工程1";
                    return;
                }
                this.treeView1.ImageList = this.imageList1;
                for (int i = 0; i < list.Count; i++)
                {
                    TreeNode node2 = new TreeNode {
                        Text = list[i]
                    };
                    // Name holds the listing index. Image 0 is shown normally and image 1 when the
                    // node is selected.
                    node2.Name = i.ToString();
                    node2.ImageIndex = 0;
                    node2.SelectedImageIndex = 1;
                    this.treeView1.Nodes.Add(node2);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the user ends the edit without changing the text, so nothing is
            // renamed.
            if (!ReferenceEquals(e.Label, null))
            {
                if (e.Label.Length > 0)
                {
                    if (e.Label.IndexOfAny(new char[] { '@', '.', ',', '!' }) == -1)
                    {
                        bool flag = false;
                        e.Node.EndEdit(false);
                        // Any node with the new text blocks the rename and cancels the edit.
                        foreach (TreeNode node in this.treeView1.Nodes)
                        {
                            if (node.Text == e.Label)
                            {
                                MessageBox.Show("该名称已存在,请重新输入！", "提示");
                                flag = true;
                                e.CancelEdit = true;
                            }
                        }
                        if (!flag)
                        {
                            string str = this.path + this.oldName + @"/";
                            string destDirName = this.path + e.Label + @"/";
                            // Moves the folder from its old name to the new one; the current
                            // project becomes the renamed folder.
                            Directory.Move(str, destDirName);
                            this.textBox_dqsz.Text = e.Label;
                        }
                    }
                    else
                    {
                        // Rejected names reopen the edit so the user can correct them.
                        e.CancelEdit = true;
                        MessageBox.Show("名称里不能含有特殊字符！", "提示");
                        e.Node.BeginEdit();
                    }
                }
                else
                {
                    e.CancelEdit = true;
                    MessageBox.Show("名称不能为空！", "状态");
                    e.Node.BeginEdit();
                }
            }
        }

        private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            this.oldName = e.Node.Text;
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selecting the node first makes the menu commands act on the node under the cursor.
            this.treeView1.SelectedNode = e.Node;
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
            else
            {
                // A left click makes the node's folder the current project that is saved on close.
                this.textBox_dqsz.Text = e.Node.Text;
            }
        }
    }
}
