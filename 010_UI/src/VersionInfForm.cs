/*
 * Shows an about box with the product version and a hidden status label over the banner image. The
 * first right-click on label4 runs the Methods checks once and may fill that label. Hovering
 * label_id then shows it, and leaving label_id clears its text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Publics;

namespace UI
{
    public class VersionInfForm : Form
    {
        /// <summary>
        /// Set after the first right-click, even when the check threw, so the check runs at most
        /// once per form.
        /// </summary>
        private bool boo = false;

        private IContainer components = null;
        private PictureBox pictureBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label_id;
        private Label label_shyzt;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VersionInfForm()
        {
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VersionInfForm_Load(object sender, EventArgs e)
        {
            label1.Text = Application.ProductVersion;
            // With the picture box as parent, the transparent background shows the image rather
            // than the form.
            label_shyzt.Parent = this.pictureBox1;
            label_shyzt.BackColor = Color.Transparent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void label4_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && !boo)
            {
                Methods met = new Methods();
                met.jcxtwj(Properties.Settings.Default.fp);
                label_shyzt.Visible = false;
                label_shyzt.Text = "";
                try
                {
                    string xinxi = met.dqszxx();
                    // A 16-character result without a dot is replaced by gxjms's value after
                    // getInof runs.
                    if ((xinxi.Length == 16) && !xinxi.Contains("."))
                    {
                        met.getInof();
                        xinxi = met.gxjms();
                    }
                    // Text is added only when the result contains "-555"; otherwise the label
                    // stays empty.
                    if (xinxi.Contains("-555"))
                        label_shyzt.Text += " √ 试用期已到";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                boo = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void label_id_MouseMove(object sender,MouseEventArgs e)
        {
            // The label is shown only after the check has run and left text in it.
            if (boo)
                if (label_shyzt.Text != "")
                    label_shyzt.Visible = true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void label_id_MouseLeave(object sender, EventArgs e)
        {
            // Only the text is cleared; once it is empty, later mouse moves no longer show the
            // label.
            if (boo)
                label_shyzt.Text = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VersionInfForm));
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label_id = new Label();
            this.label_shyzt = new Label();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = ((Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Margin = new Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(533, 125);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(113, 148);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(95, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(41, 180);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(135, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(40, 212);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(407, 18);
            this.label3.TabIndex = 3;
            this.label3.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(41, 249);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(82, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "";
            this.label4.MouseDown += new MouseEventHandler(this.label4_MouseDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(43, 148);
            this.label5.Margin = new Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(60, 15);
            this.label5.TabIndex = 6;
            this.label5.Text = "";
            // 
            // label_id
            // 
            this.label_id.AutoSize = true;
            this.label_id.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_id.ForeColor = Color.Blue;
            this.label_id.Location = new Point(136, 245);
            this.label_id.Margin = new Padding(4, 0, 4, 0);
            this.label_id.Name = "label_id";
            this.label_id.Size = new Size(128, 18);
            this.label_id.TabIndex = 7;
            this.label_id.Text = "";
            this.label_id.MouseLeave += new EventHandler(this.label_id_MouseLeave);
            this.label_id.MouseMove += new MouseEventHandler(this.label_id_MouseMove);
            // 
            // label_shyzt
            // 
            this.label_shyzt.AutoSize = true;
            this.label_shyzt.BackColor = Color.Transparent;
            this.label_shyzt.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_shyzt.ForeColor = Color.Silver;
            this.label_shyzt.Location = new Point(119, 2);
            this.label_shyzt.Margin = new Padding(4, 0, 4, 0);
            this.label_shyzt.Name = "label_shyzt";
            this.label_shyzt.Size = new Size(0, 15);
            this.label_shyzt.TabIndex = 65;
            this.label_shyzt.Visible = false;
            // 
            // VersionInfForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(531, 334);
            this.Controls.Add(this.label_shyzt);
            this.Controls.Add(this.label_id);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(549, 381);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(549, 381);
            this.Name = "VersionInfForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.Load += new EventHandler(this.VersionInfForm_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
