namespace Floor
{
    partial class ImportData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportData));
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.板底筋 = new System.Windows.Forms.TabPage();
            this.BJ_ypj = new System.Windows.Forms.TextBox();
            this.BJ_xpj = new System.Windows.Forms.TextBox();
            this.BJ_bh = new System.Windows.Forms.TextBox();
            this.BJ_b2 = new System.Windows.Forms.TextBox();
            this.BJ_h2 = new System.Windows.Forms.TextBox();
            this.BJ_gjsl = new System.Windows.Forms.TextBox();
            this.BJ_h1 = new System.Windows.Forms.TextBox();
            this.BJ_h3 = new System.Windows.Forms.TextBox();
            this.BJ_b3 = new System.Windows.Forms.TextBox();
            this.BJ_b1 = new System.Windows.Forms.TextBox();
            this.BJ_记录数据 = new System.Windows.Forms.Button();
            this.板负筋 = new System.Windows.Forms.TabPage();
            this.FJ_cd = new System.Windows.Forms.TextBox();
            this.FJ_jk = new System.Windows.Forms.TextBox();
            this.FJ_bh = new System.Windows.Forms.TextBox();
            this.FJ_pj = new System.Windows.Forms.TextBox();
            this.FJ_gjsl = new System.Windows.Forms.TextBox();
            this.FJ_bh2 = new System.Windows.Forms.TextBox();
            this.FJ_bh1 = new System.Windows.Forms.TextBox();
            this.FJ_记录数据 = new System.Windows.Forms.Button();
            this.板分布筋 = new System.Windows.Forms.TabPage();
            this.FBJ_gjsl = new System.Windows.Forms.TextBox();
            this.FBJ_pj = new System.Windows.Forms.TextBox();
            this.FBJ_bh = new System.Windows.Forms.TextBox();
            this.FBJ_h1 = new System.Windows.Forms.TextBox();
            this.FBJ_h2 = new System.Windows.Forms.TextBox();
            this.FBJ_b1 = new System.Windows.Forms.TextBox();
            this.FBJ_b3 = new System.Windows.Forms.TextBox();
            this.FBJ_h3 = new System.Windows.Forms.TextBox();
            this.FBJ_b2 = new System.Windows.Forms.TextBox();
            this.FBJ_记录数据 = new System.Windows.Forms.Button();
            this.板温度筋 = new System.Windows.Forms.TabPage();
            this.WDJ_gjsl = new System.Windows.Forms.TextBox();
            this.WDJ_pj = new System.Windows.Forms.TextBox();
            this.WDJ_b2 = new System.Windows.Forms.TextBox();
            this.WDJ_h2 = new System.Windows.Forms.TextBox();
            this.WDJ_bh = new System.Windows.Forms.TextBox();
            this.WDJ_记录数据 = new System.Windows.Forms.Button();
            this.L型板 = new System.Windows.Forms.TabPage();
            this.LBJ_h4 = new System.Windows.Forms.TextBox();
            this.LBJ_b4 = new System.Windows.Forms.TextBox();
            this.LBJ_xpj = new System.Windows.Forms.TextBox();
            this.LBJ_ypj = new System.Windows.Forms.TextBox();
            this.LBJ_bh = new System.Windows.Forms.TextBox();
            this.LBJ_b2 = new System.Windows.Forms.TextBox();
            this.LBJ_h2 = new System.Windows.Forms.TextBox();
            this.LBJ_gjsl = new System.Windows.Forms.TextBox();
            this.LBJ_h1 = new System.Windows.Forms.TextBox();
            this.LBJ_h3 = new System.Windows.Forms.TextBox();
            this.LBJ_b3 = new System.Windows.Forms.TextBox();
            this.LBJ_b1 = new System.Windows.Forms.TextBox();
            this.LBJ_记录数据 = new System.Windows.Forms.Button();
            this.tabControl2.SuspendLayout();
            this.板底筋.SuspendLayout();
            this.板负筋.SuspendLayout();
            this.板分布筋.SuspendLayout();
            this.板温度筋.SuspendLayout();
            this.L型板.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.板底筋);
            this.tabControl2.Controls.Add(this.板负筋);
            this.tabControl2.Controls.Add(this.板分布筋);
            this.tabControl2.Controls.Add(this.板温度筋);
            this.tabControl2.Controls.Add(this.L型板);
            this.tabControl2.Location = new System.Drawing.Point(20, 16);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(418, 396);
            this.tabControl2.TabIndex = 49;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // 板底筋
            // 
            this.板底筋.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("板底筋.BackgroundImage")));
            this.板底筋.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.板底筋.Controls.Add(this.BJ_ypj);
            this.板底筋.Controls.Add(this.BJ_xpj);
            this.板底筋.Controls.Add(this.BJ_bh);
            this.板底筋.Controls.Add(this.BJ_b2);
            this.板底筋.Controls.Add(this.BJ_h2);
            this.板底筋.Controls.Add(this.BJ_gjsl);
            this.板底筋.Controls.Add(this.BJ_h1);
            this.板底筋.Controls.Add(this.BJ_h3);
            this.板底筋.Controls.Add(this.BJ_b3);
            this.板底筋.Controls.Add(this.BJ_b1);
            this.板底筋.Controls.Add(this.BJ_记录数据);
            this.板底筋.Location = new System.Drawing.Point(4, 22);
            this.板底筋.Name = "板底筋";
            this.板底筋.Padding = new System.Windows.Forms.Padding(3);
            this.板底筋.Size = new System.Drawing.Size(410, 370);
            this.板底筋.TabIndex = 0;
            this.板底筋.Text = "板底筋";
            this.板底筋.UseVisualStyleBackColor = true;
            // 
            // BJ_ypj
            // 
            this.BJ_ypj.BackColor = System.Drawing.Color.Lime;
            this.BJ_ypj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.BJ_ypj.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BJ_ypj.Location = new System.Drawing.Point(237, 123);
            this.BJ_ypj.Name = "BJ_ypj";
            this.BJ_ypj.Size = new System.Drawing.Size(65, 23);
            this.BJ_ypj.TabIndex = 9;
            this.BJ_ypj.Text = "";
            this.BJ_ypj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BJ_xpj
            // 
            this.BJ_xpj.BackColor = System.Drawing.Color.Lime;
            this.BJ_xpj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.BJ_xpj.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BJ_xpj.Location = new System.Drawing.Point(143, 173);
            this.BJ_xpj.Name = "BJ_xpj";
            this.BJ_xpj.Size = new System.Drawing.Size(65, 23);
            this.BJ_xpj.TabIndex = 8;
            this.BJ_xpj.Text = "";
            this.BJ_xpj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BJ_bh
            // 
            this.BJ_bh.BackColor = System.Drawing.Color.Lime;
            this.BJ_bh.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BJ_bh.Location = new System.Drawing.Point(102, 332);
            this.BJ_bh.Name = "BJ_bh";
            this.BJ_bh.Size = new System.Drawing.Size(65, 23);
            this.BJ_bh.TabIndex = 0;
            this.BJ_bh.Text = "";
            this.BJ_bh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BJ_b2
            // 
            this.BJ_b2.BackColor = System.Drawing.Color.Lime;
            this.BJ_b2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BJ_b2.Location = new System.Drawing.Point(195, 17);
            this.BJ_b2.Name = "BJ_b2";
            this.BJ_b2.Size = new System.Drawing.Size(52, 23);
            this.BJ_b2.TabIndex = 3;
            this.BJ_b2.Text = "";
            this.BJ_b2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BJ_h2
            // 
            this.BJ_h2.BackColor = System.Drawing.Color.Lime;
            this.BJ_h2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BJ_h2.Location = new System.Drawing.Point(7, 173);
            this.BJ_h2.Name = "BJ_h2";
            this.BJ_h2.Size = new System.Drawing.Size(52, 23);
            this.BJ_h2.TabIndex = 6;
            this.BJ_h2.Text = "";
            this.BJ_h2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BJ_gjsl
            // 
            this.BJ_gjsl.BackColor = System.Drawing.Color.Lime;
            this.BJ_gjsl.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BJ_gjsl.Location = new System.Drawing.Point(184, 332);
            this.BJ_gjsl.Name = "BJ_gjsl";
            this.BJ_gjsl.Size = new System.Drawing.Size(35, 23);
            this.BJ_gjsl.TabIndex = 1;
            this.BJ_gjsl.Text = "";
            this.BJ_gjsl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BJ_h1
            // 
            this.BJ_h1.BackColor = System.Drawing.Color.Lime;
            this.BJ_h1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BJ_h1.Location = new System.Drawing.Point(7, 302);
            this.BJ_h1.Name = "BJ_h1";
            this.BJ_h1.Size = new System.Drawing.Size(35, 23);
            this.BJ_h1.TabIndex = 5;
            this.BJ_h1.Text = "";
            this.BJ_h1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BJ_h3
            // 
            this.BJ_h3.BackColor = System.Drawing.Color.Lime;
            this.BJ_h3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BJ_h3.Location = new System.Drawing.Point(7, 53);
            this.BJ_h3.Name = "BJ_h3";
            this.BJ_h3.Size = new System.Drawing.Size(35, 23);
            this.BJ_h3.TabIndex = 7;
            this.BJ_h3.Text = "";
            this.BJ_h3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BJ_b3
            // 
            this.BJ_b3.BackColor = System.Drawing.Color.Lime;
            this.BJ_b3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BJ_b3.Location = new System.Drawing.Point(341, 11);
            this.BJ_b3.Name = "BJ_b3";
            this.BJ_b3.Size = new System.Drawing.Size(35, 23);
            this.BJ_b3.TabIndex = 4;
            this.BJ_b3.Text = "";
            this.BJ_b3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BJ_b1
            // 
            this.BJ_b1.BackColor = System.Drawing.Color.Lime;
            this.BJ_b1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BJ_b1.Location = new System.Drawing.Point(64, 11);
            this.BJ_b1.Name = "BJ_b1";
            this.BJ_b1.Size = new System.Drawing.Size(35, 23);
            this.BJ_b1.TabIndex = 2;
            this.BJ_b1.Text = "";
            this.BJ_b1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BJ_记录数据
            // 
            this.BJ_记录数据.ForeColor = System.Drawing.Color.Blue;
            this.BJ_记录数据.Location = new System.Drawing.Point(241, 329);
            this.BJ_记录数据.Name = "BJ_记录数据";
            this.BJ_记录数据.Size = new System.Drawing.Size(95, 26);
            this.BJ_记录数据.TabIndex = 10;
            this.BJ_记录数据.Text = "记录数据";
            this.BJ_记录数据.UseVisualStyleBackColor = true;
            this.BJ_记录数据.Click += new System.EventHandler(this.BJ_记录数据_Click);
            // 
            // 板负筋
            // 
            this.板负筋.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("板负筋.BackgroundImage")));
            this.板负筋.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.板负筋.Controls.Add(this.FJ_cd);
            this.板负筋.Controls.Add(this.FJ_jk);
            this.板负筋.Controls.Add(this.FJ_bh);
            this.板负筋.Controls.Add(this.FJ_pj);
            this.板负筋.Controls.Add(this.FJ_gjsl);
            this.板负筋.Controls.Add(this.FJ_bh2);
            this.板负筋.Controls.Add(this.FJ_bh1);
            this.板负筋.Controls.Add(this.FJ_记录数据);
            this.板负筋.Location = new System.Drawing.Point(4, 22);
            this.板负筋.Name = "板负筋";
            this.板负筋.Padding = new System.Windows.Forms.Padding(3);
            this.板负筋.Size = new System.Drawing.Size(410, 370);
            this.板负筋.TabIndex = 1;
            this.板负筋.Text = "板负筋";
            this.板负筋.UseVisualStyleBackColor = true;
            // 
            // FJ_cd
            // 
            this.FJ_cd.BackColor = System.Drawing.Color.Lime;
            this.FJ_cd.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FJ_cd.Location = new System.Drawing.Point(301, 94);
            this.FJ_cd.Name = "FJ_cd";
            this.FJ_cd.Size = new System.Drawing.Size(52, 23);
            this.FJ_cd.TabIndex = 3;
            this.FJ_cd.Text = "";
            this.FJ_cd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FJ_jk
            // 
            this.FJ_jk.BackColor = System.Drawing.Color.Lime;
            this.FJ_jk.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FJ_jk.Location = new System.Drawing.Point(177, 148);
            this.FJ_jk.Name = "FJ_jk";
            this.FJ_jk.Size = new System.Drawing.Size(52, 23);
            this.FJ_jk.TabIndex = 2;
            this.FJ_jk.Text = "";
            this.FJ_jk.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FJ_bh
            // 
            this.FJ_bh.BackColor = System.Drawing.Color.Lime;
            this.FJ_bh.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FJ_bh.Location = new System.Drawing.Point(98, 322);
            this.FJ_bh.Name = "FJ_bh";
            this.FJ_bh.Size = new System.Drawing.Size(65, 23);
            this.FJ_bh.TabIndex = 0;
            this.FJ_bh.Text = "";
            this.FJ_bh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FJ_pj
            // 
            this.FJ_pj.BackColor = System.Drawing.Color.Lime;
            this.FJ_pj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FJ_pj.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FJ_pj.Location = new System.Drawing.Point(294, 126);
            this.FJ_pj.Name = "FJ_pj";
            this.FJ_pj.Size = new System.Drawing.Size(65, 23);
            this.FJ_pj.TabIndex = 4;
            this.FJ_pj.Text = "";
            this.FJ_pj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FJ_gjsl
            // 
            this.FJ_gjsl.BackColor = System.Drawing.Color.Lime;
            this.FJ_gjsl.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FJ_gjsl.Location = new System.Drawing.Point(179, 322);
            this.FJ_gjsl.Name = "FJ_gjsl";
            this.FJ_gjsl.Size = new System.Drawing.Size(35, 23);
            this.FJ_gjsl.TabIndex = 1;
            this.FJ_gjsl.Text = "";
            this.FJ_gjsl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FJ_bh2
            // 
            this.FJ_bh2.BackColor = System.Drawing.Color.Lime;
            this.FJ_bh2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FJ_bh2.Location = new System.Drawing.Point(365, 170);
            this.FJ_bh2.Name = "FJ_bh2";
            this.FJ_bh2.Size = new System.Drawing.Size(35, 23);
            this.FJ_bh2.TabIndex = 6;
            this.FJ_bh2.Text = "";
            this.FJ_bh2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FJ_bh1
            // 
            this.FJ_bh1.BackColor = System.Drawing.Color.Lime;
            this.FJ_bh1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FJ_bh1.Location = new System.Drawing.Point(257, 170);
            this.FJ_bh1.Name = "FJ_bh1";
            this.FJ_bh1.Size = new System.Drawing.Size(35, 23);
            this.FJ_bh1.TabIndex = 5;
            this.FJ_bh1.Text = "";
            this.FJ_bh1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FJ_记录数据
            // 
            this.FJ_记录数据.ForeColor = System.Drawing.Color.Blue;
            this.FJ_记录数据.Location = new System.Drawing.Point(232, 319);
            this.FJ_记录数据.Name = "FJ_记录数据";
            this.FJ_记录数据.Size = new System.Drawing.Size(95, 26);
            this.FJ_记录数据.TabIndex = 7;
            this.FJ_记录数据.Text = "记录数据";
            this.FJ_记录数据.UseVisualStyleBackColor = true;
            this.FJ_记录数据.Click += new System.EventHandler(this.FJ_记录数据_Click);
            // 
            // 板分布筋
            // 
            this.板分布筋.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("板分布筋.BackgroundImage")));
            this.板分布筋.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.板分布筋.Controls.Add(this.FBJ_gjsl);
            this.板分布筋.Controls.Add(this.FBJ_pj);
            this.板分布筋.Controls.Add(this.FBJ_bh);
            this.板分布筋.Controls.Add(this.FBJ_h1);
            this.板分布筋.Controls.Add(this.FBJ_h2);
            this.板分布筋.Controls.Add(this.FBJ_b1);
            this.板分布筋.Controls.Add(this.FBJ_b3);
            this.板分布筋.Controls.Add(this.FBJ_h3);
            this.板分布筋.Controls.Add(this.FBJ_b2);
            this.板分布筋.Controls.Add(this.FBJ_记录数据);
            this.板分布筋.Location = new System.Drawing.Point(4, 22);
            this.板分布筋.Name = "板分布筋";
            this.板分布筋.Padding = new System.Windows.Forms.Padding(3);
            this.板分布筋.Size = new System.Drawing.Size(410, 370);
            this.板分布筋.TabIndex = 2;
            this.板分布筋.Text = "板分布筋";
            this.板分布筋.UseVisualStyleBackColor = true;
            // 
            // FBJ_gjsl
            // 
            this.FBJ_gjsl.BackColor = System.Drawing.Color.Lime;
            this.FBJ_gjsl.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FBJ_gjsl.Location = new System.Drawing.Point(167, 329);
            this.FBJ_gjsl.Name = "FBJ_gjsl";
            this.FBJ_gjsl.Size = new System.Drawing.Size(35, 23);
            this.FBJ_gjsl.TabIndex = 1;
            this.FBJ_gjsl.Text = "";
            this.FBJ_gjsl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FBJ_pj
            // 
            this.FBJ_pj.BackColor = System.Drawing.Color.Lime;
            this.FBJ_pj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FBJ_pj.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FBJ_pj.Location = new System.Drawing.Point(238, 250);
            this.FBJ_pj.Name = "FBJ_pj";
            this.FBJ_pj.Size = new System.Drawing.Size(65, 23);
            this.FBJ_pj.TabIndex = 8;
            this.FBJ_pj.Text = "";
            this.FBJ_pj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FBJ_bh
            // 
            this.FBJ_bh.BackColor = System.Drawing.Color.Lime;
            this.FBJ_bh.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FBJ_bh.Location = new System.Drawing.Point(92, 329);
            this.FBJ_bh.Name = "FBJ_bh";
            this.FBJ_bh.Size = new System.Drawing.Size(65, 23);
            this.FBJ_bh.TabIndex = 0;
            this.FBJ_bh.Text = "";
            this.FBJ_bh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FBJ_h1
            // 
            this.FBJ_h1.BackColor = System.Drawing.Color.Lime;
            this.FBJ_h1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FBJ_h1.Location = new System.Drawing.Point(133, 250);
            this.FBJ_h1.Name = "FBJ_h1";
            this.FBJ_h1.Size = new System.Drawing.Size(52, 23);
            this.FBJ_h1.TabIndex = 5;
            this.FBJ_h1.Text = "";
            this.FBJ_h1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FBJ_h2
            // 
            this.FBJ_h2.BackColor = System.Drawing.Color.Lime;
            this.FBJ_h2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FBJ_h2.Location = new System.Drawing.Point(9, 159);
            this.FBJ_h2.Name = "FBJ_h2";
            this.FBJ_h2.Size = new System.Drawing.Size(52, 23);
            this.FBJ_h2.TabIndex = 6;
            this.FBJ_h2.Text = "";
            this.FBJ_h2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FBJ_b1
            // 
            this.FBJ_b1.BackColor = System.Drawing.Color.Lime;
            this.FBJ_b1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FBJ_b1.Location = new System.Drawing.Point(90, 127);
            this.FBJ_b1.Name = "FBJ_b1";
            this.FBJ_b1.Size = new System.Drawing.Size(52, 23);
            this.FBJ_b1.TabIndex = 2;
            this.FBJ_b1.Text = "";
            this.FBJ_b1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FBJ_b3
            // 
            this.FBJ_b3.BackColor = System.Drawing.Color.Lime;
            this.FBJ_b3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FBJ_b3.Location = new System.Drawing.Point(288, 127);
            this.FBJ_b3.Name = "FBJ_b3";
            this.FBJ_b3.Size = new System.Drawing.Size(52, 23);
            this.FBJ_b3.TabIndex = 4;
            this.FBJ_b3.Text = "";
            this.FBJ_b3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FBJ_h3
            // 
            this.FBJ_h3.BackColor = System.Drawing.Color.Lime;
            this.FBJ_h3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FBJ_h3.Location = new System.Drawing.Point(134, 80);
            this.FBJ_h3.Name = "FBJ_h3";
            this.FBJ_h3.Size = new System.Drawing.Size(52, 23);
            this.FBJ_h3.TabIndex = 7;
            this.FBJ_h3.Text = "";
            this.FBJ_h3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FBJ_b2
            // 
            this.FBJ_b2.BackColor = System.Drawing.Color.Lime;
            this.FBJ_b2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FBJ_b2.Location = new System.Drawing.Point(182, 12);
            this.FBJ_b2.Name = "FBJ_b2";
            this.FBJ_b2.Size = new System.Drawing.Size(52, 23);
            this.FBJ_b2.TabIndex = 3;
            this.FBJ_b2.Text = "";
            this.FBJ_b2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FBJ_记录数据
            // 
            this.FBJ_记录数据.ForeColor = System.Drawing.Color.Blue;
            this.FBJ_记录数据.Location = new System.Drawing.Point(218, 326);
            this.FBJ_记录数据.Name = "FBJ_记录数据";
            this.FBJ_记录数据.Size = new System.Drawing.Size(95, 26);
            this.FBJ_记录数据.TabIndex = 9;
            this.FBJ_记录数据.Text = "记录数据";
            this.FBJ_记录数据.UseVisualStyleBackColor = true;
            this.FBJ_记录数据.Click += new System.EventHandler(this.FBJ_记录数据_Click);
            // 
            // 板温度筋
            // 
            this.板温度筋.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("板温度筋.BackgroundImage")));
            this.板温度筋.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.板温度筋.Controls.Add(this.WDJ_gjsl);
            this.板温度筋.Controls.Add(this.WDJ_pj);
            this.板温度筋.Controls.Add(this.WDJ_b2);
            this.板温度筋.Controls.Add(this.WDJ_h2);
            this.板温度筋.Controls.Add(this.WDJ_bh);
            this.板温度筋.Controls.Add(this.WDJ_记录数据);
            this.板温度筋.Location = new System.Drawing.Point(4, 22);
            this.板温度筋.Name = "板温度筋";
            this.板温度筋.Padding = new System.Windows.Forms.Padding(3);
            this.板温度筋.Size = new System.Drawing.Size(410, 370);
            this.板温度筋.TabIndex = 3;
            this.板温度筋.Text = "板温度筋";
            this.板温度筋.UseVisualStyleBackColor = true;
            // 
            // WDJ_gjsl
            // 
            this.WDJ_gjsl.BackColor = System.Drawing.Color.Lime;
            this.WDJ_gjsl.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WDJ_gjsl.Location = new System.Drawing.Point(189, 327);
            this.WDJ_gjsl.Name = "WDJ_gjsl";
            this.WDJ_gjsl.Size = new System.Drawing.Size(35, 23);
            this.WDJ_gjsl.TabIndex = 1;
            this.WDJ_gjsl.Text = "";
            this.WDJ_gjsl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // WDJ_pj
            // 
            this.WDJ_pj.BackColor = System.Drawing.Color.Lime;
            this.WDJ_pj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.WDJ_pj.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WDJ_pj.Location = new System.Drawing.Point(203, 243);
            this.WDJ_pj.Name = "WDJ_pj";
            this.WDJ_pj.Size = new System.Drawing.Size(65, 23);
            this.WDJ_pj.TabIndex = 4;
            this.WDJ_pj.Text = "";
            this.WDJ_pj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // WDJ_b2
            // 
            this.WDJ_b2.BackColor = System.Drawing.Color.Lime;
            this.WDJ_b2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WDJ_b2.Location = new System.Drawing.Point(171, 154);
            this.WDJ_b2.Name = "WDJ_b2";
            this.WDJ_b2.Size = new System.Drawing.Size(52, 23);
            this.WDJ_b2.TabIndex = 2;
            this.WDJ_b2.Text = "";
            this.WDJ_b2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // WDJ_h2
            // 
            this.WDJ_h2.BackColor = System.Drawing.Color.Lime;
            this.WDJ_h2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WDJ_h2.Location = new System.Drawing.Point(104, 129);
            this.WDJ_h2.Name = "WDJ_h2";
            this.WDJ_h2.Size = new System.Drawing.Size(52, 23);
            this.WDJ_h2.TabIndex = 3;
            this.WDJ_h2.Text = "";
            this.WDJ_h2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // WDJ_bh
            // 
            this.WDJ_bh.BackColor = System.Drawing.Color.Lime;
            this.WDJ_bh.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WDJ_bh.Location = new System.Drawing.Point(107, 327);
            this.WDJ_bh.Name = "WDJ_bh";
            this.WDJ_bh.Size = new System.Drawing.Size(65, 23);
            this.WDJ_bh.TabIndex = 0;
            this.WDJ_bh.Text = "";
            this.WDJ_bh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // WDJ_记录数据
            // 
            this.WDJ_记录数据.ForeColor = System.Drawing.Color.Blue;
            this.WDJ_记录数据.Location = new System.Drawing.Point(237, 324);
            this.WDJ_记录数据.Name = "WDJ_记录数据";
            this.WDJ_记录数据.Size = new System.Drawing.Size(95, 26);
            this.WDJ_记录数据.TabIndex = 5;
            this.WDJ_记录数据.Text = "记录数据";
            this.WDJ_记录数据.UseVisualStyleBackColor = true;
            this.WDJ_记录数据.Click += new System.EventHandler(this.WDJ_记录数据_Click);
            // 
            // L型板
            // 
            this.L型板.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("L型板.BackgroundImage")));
            this.L型板.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.L型板.Controls.Add(this.LBJ_h4);
            this.L型板.Controls.Add(this.LBJ_b4);
            this.L型板.Controls.Add(this.LBJ_xpj);
            this.L型板.Controls.Add(this.LBJ_ypj);
            this.L型板.Controls.Add(this.LBJ_bh);
            this.L型板.Controls.Add(this.LBJ_b2);
            this.L型板.Controls.Add(this.LBJ_h2);
            this.L型板.Controls.Add(this.LBJ_gjsl);
            this.L型板.Controls.Add(this.LBJ_h1);
            this.L型板.Controls.Add(this.LBJ_h3);
            this.L型板.Controls.Add(this.LBJ_b3);
            this.L型板.Controls.Add(this.LBJ_b1);
            this.L型板.Controls.Add(this.LBJ_记录数据);
            this.L型板.Location = new System.Drawing.Point(4, 22);
            this.L型板.Name = "L型板";
            this.L型板.Padding = new System.Windows.Forms.Padding(3);
            this.L型板.Size = new System.Drawing.Size(410, 370);
            this.L型板.TabIndex = 4;
            this.L型板.Text = "L型板";
            this.L型板.UseVisualStyleBackColor = true;
            // 
            // LBJ_h4
            // 
            this.LBJ_h4.BackColor = System.Drawing.Color.Lime;
            this.LBJ_h4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_h4.Location = new System.Drawing.Point(358, 127);
            this.LBJ_h4.Name = "LBJ_h4";
            this.LBJ_h4.Size = new System.Drawing.Size(52, 23);
            this.LBJ_h4.TabIndex = 9;
            this.LBJ_h4.Text = "";
            this.LBJ_h4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_b4
            // 
            this.LBJ_b4.BackColor = System.Drawing.Color.Lime;
            this.LBJ_b4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_b4.Location = new System.Drawing.Point(141, 322);
            this.LBJ_b4.Name = "LBJ_b4";
            this.LBJ_b4.Size = new System.Drawing.Size(52, 23);
            this.LBJ_b4.TabIndex = 5;
            this.LBJ_b4.Text = "";
            this.LBJ_b4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_xpj
            // 
            this.LBJ_xpj.BackColor = System.Drawing.Color.Lime;
            this.LBJ_xpj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.LBJ_xpj.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_xpj.Location = new System.Drawing.Point(230, 141);
            this.LBJ_xpj.Name = "LBJ_xpj";
            this.LBJ_xpj.Size = new System.Drawing.Size(65, 23);
            this.LBJ_xpj.TabIndex = 10;
            this.LBJ_xpj.Text = "";
            this.LBJ_xpj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_ypj
            // 
            this.LBJ_ypj.BackColor = System.Drawing.Color.Lime;
            this.LBJ_ypj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.LBJ_ypj.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_ypj.Location = new System.Drawing.Point(123, 212);
            this.LBJ_ypj.Name = "LBJ_ypj";
            this.LBJ_ypj.Size = new System.Drawing.Size(65, 23);
            this.LBJ_ypj.TabIndex = 11;
            this.LBJ_ypj.Text = "";
            this.LBJ_ypj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_bh
            // 
            this.LBJ_bh.BackColor = System.Drawing.Color.Lime;
            this.LBJ_bh.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_bh.Location = new System.Drawing.Point(303, 249);
            this.LBJ_bh.Name = "LBJ_bh";
            this.LBJ_bh.Size = new System.Drawing.Size(65, 23);
            this.LBJ_bh.TabIndex = 0;
            this.LBJ_bh.Text = "";
            this.LBJ_bh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_b2
            // 
            this.LBJ_b2.BackColor = System.Drawing.Color.Lime;
            this.LBJ_b2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_b2.Location = new System.Drawing.Point(193, 21);
            this.LBJ_b2.Name = "LBJ_b2";
            this.LBJ_b2.Size = new System.Drawing.Size(52, 23);
            this.LBJ_b2.TabIndex = 3;
            this.LBJ_b2.Text = "";
            this.LBJ_b2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_h2
            // 
            this.LBJ_h2.BackColor = System.Drawing.Color.Lime;
            this.LBJ_h2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_h2.Location = new System.Drawing.Point(4, 174);
            this.LBJ_h2.Name = "LBJ_h2";
            this.LBJ_h2.Size = new System.Drawing.Size(52, 23);
            this.LBJ_h2.TabIndex = 7;
            this.LBJ_h2.Text = "";
            this.LBJ_h2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_gjsl
            // 
            this.LBJ_gjsl.BackColor = System.Drawing.Color.Lime;
            this.LBJ_gjsl.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_gjsl.Location = new System.Drawing.Point(317, 282);
            this.LBJ_gjsl.Name = "LBJ_gjsl";
            this.LBJ_gjsl.Size = new System.Drawing.Size(35, 23);
            this.LBJ_gjsl.TabIndex = 1;
            this.LBJ_gjsl.Text = "";
            this.LBJ_gjsl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_h1
            // 
            this.LBJ_h1.BackColor = System.Drawing.Color.Lime;
            this.LBJ_h1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_h1.Location = new System.Drawing.Point(13, 291);
            this.LBJ_h1.Name = "LBJ_h1";
            this.LBJ_h1.Size = new System.Drawing.Size(35, 23);
            this.LBJ_h1.TabIndex = 6;
            this.LBJ_h1.Text = "";
            this.LBJ_h1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_h3
            // 
            this.LBJ_h3.BackColor = System.Drawing.Color.Lime;
            this.LBJ_h3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_h3.Location = new System.Drawing.Point(13, 56);
            this.LBJ_h3.Name = "LBJ_h3";
            this.LBJ_h3.Size = new System.Drawing.Size(35, 23);
            this.LBJ_h3.TabIndex = 8;
            this.LBJ_h3.Text = "";
            this.LBJ_h3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_b3
            // 
            this.LBJ_b3.BackColor = System.Drawing.Color.Lime;
            this.LBJ_b3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_b3.Location = new System.Drawing.Point(333, 15);
            this.LBJ_b3.Name = "LBJ_b3";
            this.LBJ_b3.Size = new System.Drawing.Size(35, 23);
            this.LBJ_b3.TabIndex = 4;
            this.LBJ_b3.Text = "";
            this.LBJ_b3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_b1
            // 
            this.LBJ_b1.BackColor = System.Drawing.Color.Lime;
            this.LBJ_b1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LBJ_b1.Location = new System.Drawing.Point(72, 15);
            this.LBJ_b1.Name = "LBJ_b1";
            this.LBJ_b1.Size = new System.Drawing.Size(35, 23);
            this.LBJ_b1.TabIndex = 2;
            this.LBJ_b1.Text = "";
            this.LBJ_b1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBJ_记录数据
            // 
            this.LBJ_记录数据.ForeColor = System.Drawing.Color.Blue;
            this.LBJ_记录数据.Location = new System.Drawing.Point(288, 321);
            this.LBJ_记录数据.Name = "LBJ_记录数据";
            this.LBJ_记录数据.Size = new System.Drawing.Size(95, 26);
            this.LBJ_记录数据.TabIndex = 12;
            this.LBJ_记录数据.Text = "记录数据";
            this.LBJ_记录数据.UseVisualStyleBackColor = true;
            this.LBJ_记录数据.Click += new System.EventHandler(this.LBJ_记录数据_Click);
            // 
            // ImportData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 428);
            this.Controls.Add(this.tabControl2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导入数据";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ImportData_Load);
            this.tabControl2.ResumeLayout(false);
            this.板底筋.ResumeLayout(false);
            this.板底筋.PerformLayout();
            this.板负筋.ResumeLayout(false);
            this.板负筋.PerformLayout();
            this.板分布筋.ResumeLayout(false);
            this.板分布筋.PerformLayout();
            this.板温度筋.ResumeLayout(false);
            this.板温度筋.PerformLayout();
            this.L型板.ResumeLayout(false);
            this.L型板.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage 板底筋;
        private System.Windows.Forms.TextBox BJ_ypj;
        private System.Windows.Forms.TextBox BJ_xpj;
        private System.Windows.Forms.TextBox BJ_bh;
        private System.Windows.Forms.TextBox BJ_b2;
        private System.Windows.Forms.TextBox BJ_h2;
        private System.Windows.Forms.TextBox BJ_gjsl;
        private System.Windows.Forms.TextBox BJ_h1;
        private System.Windows.Forms.TextBox BJ_h3;
        private System.Windows.Forms.TextBox BJ_b3;
        private System.Windows.Forms.TextBox BJ_b1;
        private System.Windows.Forms.Button BJ_记录数据;
        private System.Windows.Forms.TabPage 板负筋;
        private System.Windows.Forms.TextBox FJ_cd;
        private System.Windows.Forms.TextBox FJ_jk;
        private System.Windows.Forms.TextBox FJ_bh;
        private System.Windows.Forms.TextBox FJ_pj;
        private System.Windows.Forms.TextBox FJ_gjsl;
        private System.Windows.Forms.TextBox FJ_bh2;
        private System.Windows.Forms.TextBox FJ_bh1;
        private System.Windows.Forms.Button FJ_记录数据;
        private System.Windows.Forms.TabPage 板分布筋;
        private System.Windows.Forms.TextBox FBJ_gjsl;
        private System.Windows.Forms.TextBox FBJ_pj;
        private System.Windows.Forms.TextBox FBJ_bh;
        private System.Windows.Forms.TextBox FBJ_h1;
        private System.Windows.Forms.TextBox FBJ_h2;
        private System.Windows.Forms.TextBox FBJ_b1;
        private System.Windows.Forms.TextBox FBJ_b3;
        private System.Windows.Forms.TextBox FBJ_h3;
        private System.Windows.Forms.TextBox FBJ_b2;
        private System.Windows.Forms.Button FBJ_记录数据;
        private System.Windows.Forms.TabPage 板温度筋;
        private System.Windows.Forms.TextBox WDJ_gjsl;
        private System.Windows.Forms.TextBox WDJ_pj;
        private System.Windows.Forms.TextBox WDJ_b2;
        private System.Windows.Forms.TextBox WDJ_h2;
        private System.Windows.Forms.TextBox WDJ_bh;
        private System.Windows.Forms.Button WDJ_记录数据;
        private System.Windows.Forms.TabPage L型板;
        private System.Windows.Forms.TextBox LBJ_h4;
        private System.Windows.Forms.TextBox LBJ_b4;
        private System.Windows.Forms.TextBox LBJ_xpj;
        private System.Windows.Forms.TextBox LBJ_ypj;
        private System.Windows.Forms.TextBox LBJ_bh;
        private System.Windows.Forms.TextBox LBJ_b2;
        private System.Windows.Forms.TextBox LBJ_h2;
        private System.Windows.Forms.TextBox LBJ_gjsl;
        private System.Windows.Forms.TextBox LBJ_h1;
        private System.Windows.Forms.TextBox LBJ_h3;
        private System.Windows.Forms.TextBox LBJ_b3;
        private System.Windows.Forms.TextBox LBJ_b1;
        private System.Windows.Forms.Button LBJ_记录数据;
    }
}
