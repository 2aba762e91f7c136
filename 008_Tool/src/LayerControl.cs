/*
 * A top-most window keeps a comma-separated list of layer names in a text box and passes that
 * list, or all layers, to the Acad object with a true or false flag. Each handler that touches CAD
 * first calls ConnectCAD with g_setup and does nothing more when it returns false. g_setup must be
 * assigned before the form loads, because Load reads tcgl from it and FormClosing writes the
 * edited text back. Newlines in the box are treated the same as commas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Publics;

namespace Tool
{
    public partial class LayerControl : Form
    {
        /// <summary>
        /// Created once in the constructor and reused; every handler reconnects through ConnectCAD
        /// before using it.
        /// </summary>
        private Acad cad;
        public GlobalSetup g_setup;

        public LayerControl()
        {
            InitializeComponent();
            cad = new Acad();
        }

        private void LayerControl_Load(object sender, EventArgs e)
        {
            int screenWidth = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
            // Pins the window to the top-right of the primary monitor; for example, a window 250
            // pixels wide on a 1920-pixel screen sits at x = 1670.
            this.Location = new Point(screenWidth - this.Width, 0);

            textBox_tcgl.Text = g_setup.tcgl;
        }

        private void LayerControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the box text so the next Load restores it.
            g_setup.tcgl = textBox_tcgl.Text;
        }

        private void 全部显示_Click(object sender, EventArgs e)
        {
            if (!cad.ConnectCAD(g_setup))
            {
                return;
            }
            cad.ShowOrOffAllLayer(true);
            Activate();
        }

        private void 全部关闭_Click(object sender, EventArgs e)
        {
            if (!cad.ConnectCAD(g_setup))
            {
                return;
            }
            // The lime background marks the call as running until it returns.
            BackColor = Color.Lime;
            cad.ShowOrOffAllLayer(false);
            BackColor = SystemColors.Control;
            Activate();
        }

        private void 加入图层_Click(object sender, EventArgs e)
        {
            if (cad.ConnectCAD(g_setup))
            {
                BackColor = Color.Lime;
                // Newlines become commas so that typed lines and joined lists split alike.
                string s = textBox_tcgl.Text.Replace(Environment.NewLine, ",");

                var arrs = cad.GetLayerName();
                if (arrs != null && arrs.Length > 0)
                {
                    // The set keeps a name that is already in the box from being added twice; for
                    // example, "A,B" plus layers B and C gives "A,B,C".
                    HashSet<string> set = new HashSet<string>();
                    // Skips empty text so that Split does not add an empty name.
                    if (s != "")
                    {
                        foreach (var item in s.Split(','))
                        {
                            set.Add(item);
                        }
                    }
                    for (int i = 0; i < arrs.Length; i++)
                    {
                        set.Add(arrs[i]);
                    }

                    textBox_tcgl.Text = string.Join(",", set);
                }
                // Lime marks the work in progress; it is restored here only when the connection
                // succeeded.
                BackColor = SystemColors.Control;
            }
        }

        private void 清空记录_Click(object sender, EventArgs e)
        {
            textBox_tcgl.Text = "";
        }

        private void 关闭图层_Click(object sender, EventArgs e)
        {
            if (cad.ConnectCAD(g_setup))
            {
                string s = textBox_tcgl.Text.Replace(Environment.NewLine, ",");
                // An empty box splits into one empty string, which is still passed on.
                string[] arrs = s.Split(',');
                cad.ShowOrOffLayer(arrs, false);
                Activate();
            }
        }

        private void 显示图层_Click(object sender, EventArgs e)
        {
            if (cad.ConnectCAD(g_setup))
            {
                string s = textBox_tcgl.Text.Replace(Environment.NewLine, ",");
                string[] arrs = s.Split(',');
                cad.ShowOrOffLayer(arrs, true);
                Activate();
            }
        }

        private void 关闭其他_Click(object sender, EventArgs e)
        {
            if (cad.ConnectCAD(g_setup))
            {
                string s = textBox_tcgl.Text.Replace(Environment.NewLine, ",");
                // Parses the text the same way as 关闭图层_Click, but sends the list to
                // CloseOtherLayer.
                string[] arrs = s.Split(',');
                cad.CloseOtherLayer(arrs, false);
                Activate();
            }
        }
    }
}
