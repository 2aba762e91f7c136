// Another program's part: opens the password-reset dialog (Form_GetPassword_dralara), types the
// account and e-mail (arguments; admin and admin@mail.example by default), presses 重置密码 and
// prints what the dialog said and the mail it sent. SQL Server and the mail host are this
// machine's stand-ins, named in ResetExample.exe.config; the mail is written to 邮件\ beside the
// program, the database is DataBase\toolbox.xml. A second reset on the same day is refused.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

static class ResetExample
{
    [STAThread]
    static void Main(string[] args)
    {
        var set = ConfigurationManager.AppSettings;
        string[] cs = { set["server"], set["database"], set["user"], set["password"] };
        string dir = Path.Combine(Application.StartupPath, "邮件");
        var mail = new MailServer.SmtpServer(dir);
        int sent = Directory.GetFiles(dir).Length;
        var f = new Tool.Form_GetPassword_dralara(cs, cs);
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.Modal).ToList())
            {
                Console.WriteLine(m.Text + ": " + m.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(m));
                m.Close();
            }
        };
        timer.Start();
        f.Shown += (s, e) =>
        {
            if (f.IsDisposed) return;
            f.Controls["tb_account"].Text = args.Length > 0 ? args[0] : "admin";
            f.Controls["tb_email"].Text = args.Length > 1 ? args[1] : "admin@mail.example";
            f.Controls["tb_account"].Focus();
            f.Controls["tb_email"].Focus();
            f.Controls["button1"].Focus();
            ((Button)f.Controls["button1"]).PerformClick();
            f.Close();
        };
        Application.Run(f);
        mail.Stop();
        foreach (string m in Directory.GetFiles(dir).OrderBy(m => m).Skip(sent)) Console.WriteLine(m + "\n" + File.ReadAllText(m));
    }
}
