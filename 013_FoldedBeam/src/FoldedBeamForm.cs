/*
 * A small window with two buttons. One button opens the stirrup size window, which shares this
 * form's settings objects. The other button has a ZheLiang pick the span sizes, then a text point,
 * and then draw the folded continuous beam. The hooping settings are read from "Hooping.set" under
 * EssInfo.dqszPath when the form loads and written back when it closes, so whatever the stirrup
 * window does to the shared h_setup is what gets saved. g_setup is never set here; it is passed on
 * exactly as the caller assigned it.
 */
using System;
using System.Windows.Forms;
using Publics;

namespace FoldedBeam
{
    /// <summary>
    /// 斜梁配筋窗体：打开箍筋尺寸窗，或拾取跨距、标高后绘制折线连续梁；箍筋尺寸的设置随窗体读写
    /// </summary>
    public class FoldedBeamForm : Form
    {
        public GlobalSetup g_setup;
        public HoopingSetup h_setup;
        Methods met = new Methods();
        Button button_gjcc = new Button();
        Button button_zxlxl = new Button();

        public FoldedBeamForm()
        {
            button_gjcc.Text = "箍筋尺寸";
            button_gjcc.SetBounds(12, 12, 110, 26);
            button_gjcc.Click += new EventHandler(箍筋尺寸_Click);
            button_zxlxl.Text = "折线连续梁";
            button_zxlxl.SetBounds(12, 44, 110, 26);
            button_zxlxl.Click += new EventHandler(折线连续梁_Click);
            Controls.Add(button_gjcc);
            Controls.Add(button_zxlxl);
            ClientSize = new System.Drawing.Size(134, 82);
            MaximizeBox = false;
            Text = "斜梁配筋";
            Load += new EventHandler(FoldedBeamForm_Load);
            FormClosing += new FormClosingEventHandler(FoldedBeamForm_FormClosing);
        }

        private void FoldedBeamForm_Load(object sender, EventArgs e)
        {
            // If the deserialized object is not a HoopingSetup, the "as" cast gives null, and the
            // next line replaces it with a default instance.
            h_setup = met.BinaryDeserialize(EssInfo.dqszPath + "Hooping.set") as HoopingSetup;
            if (h_setup == null) h_setup = new HoopingSetup();
        }

        private void FoldedBeamForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the same instance that was handed to any stirrup window opened from this form.
            met.BinarySerialize(EssInfo.dqszPath + "Hooping.set", h_setup);
        }

        private void 箍筋尺寸_Click(object sender, EventArgs e)
        {
            HoopingForm hf = new HoopingForm();
            hf.g_setup = g_setup;
            // The stirrup window gets a reference to this form's settings object, not a copy. Show
            // is modeless, so this form can close and save while that window is still open.
            hf.h_setup = h_setup;
            hf.Show();
        }

        private void 折线连续梁_Click(object sender, EventArgs e)
        {
            ZheLiang zl = new ZheLiang();
            zl.g_setup = g_setup;
            // Picking the spans must succeed before the text point is picked and the beam is
            // drawn. A false result ends the command with nothing drawn.
            if (!zl.PickEachSpanSize()) return;
            zl.PickPoint_Text();
            zl.DrawLine();
        }
    }
}
