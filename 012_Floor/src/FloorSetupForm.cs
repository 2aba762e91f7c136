/*
 * Shows a property grid over the caller's FloorSetup object; edits go straight into that object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Floor
{
    /// <summary>
    /// 板计算设置：属性表直接编辑调用者的 f_setup
    /// </summary>
    public class FloorSetupForm : Form
    {
        public FloorSetup f_setup;
        public Publics.GlobalSetup g_setup;
        private PropertyGrid propertyGrid1;

        public FloorSetupForm()
        {
            InitializeComponent();
        }

        private void FloorSetupForm_Load(object sender, EventArgs e)
        {
            // Binding happens on Load, so f_setup must be assigned before the form is shown.
            propertyGrid1.SelectedObject = f_setup;
        }

        private void InitializeComponent()
        {
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.ToolbarVisible = false;
            this.ClientSize = new System.Drawing.Size(344, 432);
            this.Controls.Add(this.propertyGrid1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FloorSetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "板计算设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FloorSetupForm_Load);
        }
    }
}
