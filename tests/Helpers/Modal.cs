using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs an action that may show modal dialogs (MessageBox, ShowDialog) and closes each one as it
    /// opens, so a test does not block. Returns what each closed dialog said: its caption, and for a
    /// MessageBox under Mono also its message text.
    /// </summary>
    public static class Modal
    {
        public static List<string> Closing(Action action, DialogResult answer = DialogResult.Cancel)
        {
            var said = new List<string>();
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as string;
                    said.Add(form.Text + (text == null ? "" : ": " + text));
                    form.DialogResult = answer;
                    form.Close();
                }
            };
            Application.DoEvents(); // nothing left queued by an earlier test may answer this dialog
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return said;
        }
    }
}
