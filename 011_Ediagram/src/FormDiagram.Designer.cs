namespace Ediagram
{
    partial class FormDiagram
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDiagram));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsb_new = new System.Windows.Forms.ToolStripButton();
            this.tsb_mode = new System.Windows.Forms.ToolStripButton();
            this.tsdd_draw = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsdd_jt = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsdd_gjt = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsb_hide = new System.Windows.Forms.ToolStripButton();
            this.tsdd_bh = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsb_del = new System.Windows.Forms.ToolStripButton();
            this.tsb_dot = new System.Windows.Forms.ToolStripButton();
            this.tsb_thin = new System.Windows.Forms.ToolStripButton();
            this.tsb_all = new System.Windows.Forms.ToolStripButton();
            this.tsb_clear = new System.Windows.Forms.ToolStripButton();
            this.tsb_show = new System.Windows.Forms.ToolStripButton();
            this.tsl_formula = new System.Windows.Forms.ToolStripLabel();
            this.tst_formula = new System.Windows.Forms.ToolStripTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_new,
            this.tsb_mode,
            this.tsdd_draw,
            this.tsdd_jt,
            this.tsdd_gjt,
            this.tsb_hide,
            this.tsdd_bh,
            this.tsb_del,
            this.tsb_dot,
            this.tsb_thin,
            this.tsb_all,
            this.tsb_clear,
            this.tsb_show,
            this.tsl_formula,
            this.tst_formula});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(800, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // tsb_new
            // 
            this.tsb_new.Image = ((System.Drawing.Image)(resources.GetObject("tsb_new.Image")));
            this.tsb_new.Name = "tsb_new";
            this.tsb_new.Text = "新建";
            // 
            // tsb_mode
            // 
            this.tsb_mode.Image = ((System.Drawing.Image)(resources.GetObject("tsb_mode.Image")));
            this.tsb_mode.Name = "tsb_mode";
            this.tsb_mode.Text = "图形模式";
            // 
            // tsdd_draw
            // 
            this.tsdd_draw.Image = ((System.Drawing.Image)(resources.GetObject("tsdd_draw.Image")));
            this.tsdd_draw.Name = "tsdd_draw";
            this.tsdd_draw.Text = "绘图";
            this.tsdd_draw.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsdd_draw_DropDownItemClicked);
            // 
            // tsdd_jt
            // 
            this.tsdd_jt.Image = ((System.Drawing.Image)(resources.GetObject("tsdd_jt.Image")));
            this.tsdd_jt.Name = "tsdd_jt";
            this.tsdd_jt.Text = "加箭头";
            this.tsdd_jt.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsdd_jt_DropDownItemClicked);
            // 
            // tsdd_gjt
            // 
            this.tsdd_gjt.Image = ((System.Drawing.Image)(resources.GetObject("tsdd_gjt.Image")));
            this.tsdd_gjt.Name = "tsdd_gjt";
            this.tsdd_gjt.Text = "改箭头";
            this.tsdd_gjt.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsdd_gjt_DropDownItemClicked);
            // 
            // tsb_hide
            // 
            this.tsb_hide.Image = ((System.Drawing.Image)(resources.GetObject("tsb_hide.Image")));
            this.tsb_hide.Name = "tsb_hide";
            this.tsb_hide.Text = "隐藏箭头";
            // 
            // tsdd_bh
            // 
            this.tsdd_bh.Image = ((System.Drawing.Image)(resources.GetObject("tsdd_bh.Image")));
            this.tsdd_bh.Name = "tsdd_bh";
            this.tsdd_bh.Text = "变换";
            this.tsdd_bh.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsdd_bh_DropDownItemClicked);
            // 
            // tsb_del
            // 
            this.tsb_del.Image = ((System.Drawing.Image)(resources.GetObject("tsb_del.Image")));
            this.tsb_del.Name = "tsb_del";
            this.tsb_del.Text = "删除";
            // 
            // tsb_dot
            // 
            this.tsb_dot.Image = ((System.Drawing.Image)(resources.GetObject("tsb_dot.Image")));
            this.tsb_dot.Name = "tsb_dot";
            this.tsb_dot.Text = "虚线";
            // 
            // tsb_thin
            // 
            this.tsb_thin.Image = ((System.Drawing.Image)(resources.GetObject("tsb_thin.Image")));
            this.tsb_thin.Name = "tsb_thin";
            this.tsb_thin.Text = "细线";
            // 
            // tsb_all
            // 
            this.tsb_all.Image = ((System.Drawing.Image)(resources.GetObject("tsb_all.Image")));
            this.tsb_all.Name = "tsb_all";
            this.tsb_all.Text = "全选";
            // 
            // tsb_clear
            // 
            this.tsb_clear.Image = ((System.Drawing.Image)(resources.GetObject("tsb_clear.Image")));
            this.tsb_clear.Name = "tsb_clear";
            this.tsb_clear.Text = "清空";
            // 
            // tsb_show
            // 
            this.tsb_show.Image = ((System.Drawing.Image)(resources.GetObject("tsb_show.Image")));
            this.tsb_show.Name = "tsb_show";
            this.tsb_show.Text = "显示位置";
            // 
            // tsl_formula
            // 
            this.tsl_formula.Name = "tsl_formula";
            this.tsl_formula.Text = "公式";
            // 
            // tst_formula
            // 
            this.tst_formula.Name = "tst_formula";
            this.tst_formula.Size = new System.Drawing.Size(100, 25);
            this.tst_formula.TextChanged += new System.EventHandler(this.tst_formula_TextChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 425);
            this.panel1.TabIndex = 1;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.panel1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDoubleClick);
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.TabIndex = 0;
            this.textBox1.Visible = false;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // FormDiagram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormDiagram";
            this.Text = "钢筋简图";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsb_new;
        private System.Windows.Forms.ToolStripButton tsb_mode;
        private System.Windows.Forms.ToolStripDropDownButton tsdd_draw;
        private System.Windows.Forms.ToolStripDropDownButton tsdd_jt;
        private System.Windows.Forms.ToolStripDropDownButton tsdd_gjt;
        private System.Windows.Forms.ToolStripButton tsb_hide;
        private System.Windows.Forms.ToolStripDropDownButton tsdd_bh;
        private System.Windows.Forms.ToolStripButton tsb_del;
        private System.Windows.Forms.ToolStripButton tsb_dot;
        private System.Windows.Forms.ToolStripButton tsb_thin;
        private System.Windows.Forms.ToolStripButton tsb_all;
        private System.Windows.Forms.ToolStripButton tsb_clear;
        private System.Windows.Forms.ToolStripButton tsb_show;
        private System.Windows.Forms.ToolStripLabel tsl_formula;
        private System.Windows.Forms.ToolStripTextBox tst_formula;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    }
}
