/*
 * Resets the admin login credentials and mails them to the address stored for a typed account. The
 * form enables the reset only when another program run on this machine has not already recorded
 * one today. Field validation looks the account up through myCon2, caches its email and sets the
 * two flags that the button handler checks. Get_info then writes random credentials through
 * myCon1, and Send_email mails them. If sending fails, the previous values are written back and
 * the error is rethrown. A successful reset writes a machine-and-date record that blocks later
 * resets for the rest of that day.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Publics;

using System.Net.Mail;
using System.Net;
using System.IO;
using System.Security.Cryptography;


namespace Tool
{
    /// <summary>
    /// 软件密码发送邮件
    /// </summary>
    public class Form_GetPassword_dralara : Form
    {
        private IContainer components = null;
        private Label label1;
        private PictureBox pictureBox1;
        private Label label8;
        private Label label7;
        private Label label2;
        private TextBox tb_email;
        private Label label_email;
        private TextBox tb_account;
        private Label label_account;
        private Label label3;
        private PictureBox pb_email;
        private PictureBox pb_account;
        private Button button1;
        private ImageList imageList1;

        /// <summary>
        /// myCon1 holds the csUsers and sysPara tables that are reset; myCon2 is used only to look
        /// up the typed account in db_table.
        /// </summary>
        private Publics.sql_ myCon1;
        private Publics.sql_ myCon2;
        private string db_table = "csUsers";
        /// <summary>
        /// Set by the Validating handlers and read by button1_Click; both must be true before a
        /// reset is attempted.
        /// </summary>
        private bool boo_account = false;
        private bool boo_email = false;
        /// <summary>
        /// Email of the last account found by Check_aaount; Check_email compares against it.
        /// </summary>
        private string email_db = "";
        /// <summary>
        /// Filled by Get_info in the order old master password, new password, new second password,
        /// new master password; Send_email reads it by index.
        /// </summary>
        private string[] result;



        public Form_GetPassword_dralara(string[] cnn1_arr, string[] cnn2_arr)
        {
            myCon1 = new sql_(cnn1_arr);
            myCon2 = new sql_(cnn2_arr); 
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_GetPassword_dralara));
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label2 = new Label();
            this.tb_email = new TextBox();
            this.label_email = new Label();
            this.tb_account = new TextBox();
            this.label_account = new Label();
            this.label3 = new Label();
            this.pb_email = new PictureBox();
            this.pb_account = new PictureBox();
            this.button1 = new Button();
            this.imageList1 = new ImageList(this.components);
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pb_email)).BeginInit();
            ((ISupportInitialize)(this.pb_account)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("宋体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(23, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(89, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "找回密码";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(424, 42);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.Red;
            this.label8.Location = new Point(45, 140);
            this.label8.Name = "label8";
            this.label8.Size = new Size(11, 12);
            this.label8.TabIndex = 27;
            this.label8.Text = "*";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.Red;
            this.label7.Location = new Point(45, 83);
            this.label7.Name = "label7";
            this.label7.Size = new Size(11, 12);
            this.label7.TabIndex = 26;
            this.label7.Text = "*";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.DimGray;
            this.label2.Location = new Point(142, 106);
            this.label2.Name = "label2";
            this.label2.Size = new Size(161, 12);
            this.label2.TabIndex = 25;
            this.label2.Text = "请输入软件登录账号";
            // 
            // tb_email
            // 
            this.tb_email.Location = new Point(144, 137);
            this.tb_email.Name = "tb_email";
            this.tb_email.Size = new Size(204, 21);
            this.tb_email.TabIndex = 24;
            this.tb_email.Validating += new CancelEventHandler(this.tb_email_Validating);
            // 
            // label_email
            // 
            this.label_email.AutoSize = true;
            this.label_email.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_email.Location = new Point(53, 140);
            this.label_email.Name = "label_email";
            this.label_email.Size = new Size(72, 16);
            this.label_email.TabIndex = 23;
            this.label_email.Text = "注册邮箱";
            // 
            // tb_account
            // 
            this.tb_account.Location = new Point(144, 80);
            this.tb_account.Name = "tb_account";
            this.tb_account.Size = new Size(204, 21);
            this.tb_account.TabIndex = 22;
            this.tb_account.Validating += new CancelEventHandler(this.tb_account_Validating);
            // 
            // label_account
            // 
            this.label_account.AutoSize = true;
            this.label_account.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_account.Location = new Point(53, 83);
            this.label_account.Name = "label_account";
            this.label_account.Size = new Size(72, 16);
            this.label_account.TabIndex = 21;
            this.label_account.Text = "登录账号";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.DimGray;
            this.label3.Location = new Point(142, 163);
            this.label3.Name = "label3";
            this.label3.Size = new Size(137, 12);
            this.label3.TabIndex = 28;
            this.label3.Text = "请输入账号绑定的邮箱";
            // 
            // pb_email
            // 
            this.pb_email.Location = new Point(354, 140);
            this.pb_email.Name = "pb_email";
            this.pb_email.Size = new Size(16, 16);
            this.pb_email.TabIndex = 30;
            this.pb_email.TabStop = false;
            // 
            // pb_account
            // 
            this.pb_account.Location = new Point(354, 83);
            this.pb_account.Name = "pb_account";
            this.pb_account.Size = new Size(16, 16);
            this.pb_account.TabIndex = 29;
            this.pb_account.TabStop = false;
            // 
            // button1
            // 
            this.button1.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new Point(144, 195);
            this.button1.Name = "button1";
            this.button1.Size = new Size(135, 32);
            this.button1.TabIndex = 31;
            this.button1.Text = "重置密码";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ok.png");
            this.imageList1.Images.SetKeyName(1, "error.png");
            // 
            // Form_GetPassword_dralara
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(424, 264);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pb_email);
            this.Controls.Add(this.pb_account);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_email);
            this.Controls.Add(this.label_email);
            this.Controls.Add(this.tb_account);
            this.Controls.Add(this.label_account);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new Size(440, 302);
            this.Name = "Form_GetPassword_dralara";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "找回软件登录密码";
            this.Load += new EventHandler(this.Form_GetPassword_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pb_email)).EndInit();
            ((ISupportInitialize)(this.pb_account)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// If the reset is blocked, the form closes during Load and never appears.
        /// </summary>
        private void Form_GetPassword_Load(object sender, EventArgs e)
        {
            if (Chek_rec() == false)
            {
                MessageBox.Show("本机没有修改过登录密码，无法执行！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
                return;
            }             
            
            // Making label1 a child of the banner lets its transparent background show the banner
            // image; its location (23,11) is now relative to the picture box, which sits at (0,0),
            // so it does not move.
            pictureBox1.Controls.Add(this.label1);
            label1.BackColor = Color.Transparent;

        }


        /// <summary>
        /// Image index 0 is the "ok" icon and index 1 the "error" icon, as keyed in
        /// InitializeComponent.
        /// </summary>
        private void tb_account_Validating(object sender, CancelEventArgs e)
        {
            if (Check_aaount() == true)
            {
                pb_account.Image = imageList1.Images[0];
                boo_account = true;
            }
            else
            {
                pb_account.Image = imageList1.Images[1];
                boo_account = false;
            }
        }

        /// <summary>
        /// Check_email depends on boo_account, so this result is only true after the account field
        /// has validated successfully.
        /// </summary>
        private void tb_email_Validating(object sender, CancelEventArgs e)
        {
            if (Check_email() == true)
            {
                pb_email.Image = imageList1.Images[0];
                boo_email = true;
            }
            else
            {
                pb_email.Image = imageList1.Images[1];
                boo_email = false;
            }
        }



        private void button1_Click(object sender, EventArgs e)
        {
            // Checked again because Save_rec may have written today's record after the form
            // loaded.
            if (Chek_rec() == false)
            {
                MessageBox.Show("本机没有修改过登录密码，无法执行！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (boo_account == true && boo_email == true)
            {
                try
                {
                    Send_email();
                    MessageBox.Show("重置密码成功，请用您的邮箱查看！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Save_rec runs only if Send_email returned normally; a rethrown send error
                    // skips it, so no record is written.
                    Save_rec();
                }
                catch (System.Exception errs)
                {
                    MessageBox.Show(errs.Message);
                }
            }
            else
            {
                MessageBox.Show("重置密码不成功，请改正您的账号或者邮箱再重新执行！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 快速重置邮件密码
        /// </summary>
        public void Send_email()
        {
            // Snapshot taken before Get_info overwrites the admin row, so the catch below can
            // restore it.
            DataTable old_user = myCon1.GetTable("select * from csUsers where userId='admin'");
            Get_info();

            MailAddress from = new MailAddress("toolbox-service@mail.example");
            MailAddress to = new MailAddress(tb_email.Text.Trim());
            MailMessage myMail = new MailMessage(from, to);
            myMail.Subject = "重置 示例数据工具箱 密码的邮件 --" + tb_account.Text.Trim();//邮件标题
            string today = System.DateTime.Now.ToShortDateString();
            string body = "<!DOCTYPE html><html lang='en'><head>";
            body += "<meta charset='UTF-8'>";
            body += "<title>重置 示例数据工具箱 密码的邮件</title><style>p{line-height: 35px;;}";
            body += "</style></head><body>";
            body = body + "<p><b>亲爱的：" + tb_account.Text.Trim() + "，您好！</b></p>";
            body = body + "<p>　　重置之后的账户信息如下：</p><p>　　　　账户: " + result[0] + "</p>";
            body = body + "<p>　　　　新密码: " + result[1] + "</p><p>　　　　登录口令: " + result[2] + "</p>";
            body = body + "<p>　　　　安全密码: " + result[3] + "</p>";
            body =body+ @"<p>　　如果您并非发送此邮件，可能是由于他人正在试图重置您的账户密码时误输入了您的账户邮箱。当然，也有可能是误操作而不小心重置的，因此无需担心账户已遭到非法入侵。</p>
<p><font color='#ff0000'>如果您未执行此操作，则表示已有未经授权访问该账户的操作，强烈建议您对该 账户进行改密处理。</font></p>";

                body = body + "<p>重置完成日期：" + today + "</p></body></html>";
           
            AlternateView view = AlternateView.CreateAlternateViewFromString(body, null, "text/html");
            myMail.AlternateViews.Add(view);
            myMail.Priority = MailPriority.High;  //设置高优先级
            SmtpClient client = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["smtp"] ?? "127.0.0.1");
            client.Credentials = new NetworkCredential("toolbox-service@mail.example", "YOUR_SMTP_PASSWORD");
            try
            {
                client.Send(myMail);
            }
            catch
            {
                // Rolls the admin row back to the snapshot if one was found; result[0] still holds
                // the master password read before the reset, so writing it back restores sysPara.
                if (old_user.Rows.Count > 0)
                    myCon1.ExecSql("update csUsers set passWord='" + old_user.Rows[0]["passWord"].ToString().Replace("'", "''")
                        + "',passWordTwo='" + old_user.Rows[0]["passWordTwo"].ToString().Replace("'", "''")
                        + "',passWordJob='" + old_user.Rows[0]["passWordJob"].ToString().Replace("'", "''") + "' where userId='admin' ");
                myCon1.ExecSql("update sysPara set masterPassword='" + result[0].Replace("'", "''") + "'  where id='1'  ");
                // Rethrowing lets button1_Click show the message and skip Save_rec.
                throw;
            }
        }

        /// <summary>
        /// 生成新的软件登录密码
        /// </summary>
        public void Get_info()
        {
            // Only Next(int, int) is overridden, and it is the only Random member used here.
            Random rand = new CryptoRandom();
            string[] strs;
            strs = new string[]{ "a", "b", "c", "d", "e", "f","g","h","i","j","k","l","m","n","o",
                                       "p","q","r","s","t","u","v","w","x","y","z"};
            string newpassword, newpasswordtwo, newquestion;
            // rand.Next(0, 10) picks index 0–9, so the letters come from a–j; a result looks like
            // "cad4071", with three letters followed by four digits.
            newpassword = strs[rand.Next(0, 10)] + strs[rand.Next(0, 10)] + strs[rand.Next(0, 10)]
                                      + rand.Next(0, 10) + rand.Next(0, 10) + rand.Next(0, 10) + rand.Next(0, 10);
            // The fixed digits 9, 7 and 5 alternate with random digits, giving six characters such
            // as "927354".
            newpasswordtwo = "9" + rand.Next(0, 10) + "7" + rand.Next(0, 10) + "5" + rand.Next(0, 10);
            newquestion = "" + rand.Next(0, 10) + rand.Next(0, 10) + rand.Next(0, 10) 
                                   + rand.Next(0, 10) + rand.Next(0, 10);
            
            // Throws if sysPara has no row with id '1', before any update runs.
            DataTable dt = myCon1.GetTable("select * from sysPara where id='1'");

            string password = dt.Rows[0]["masterPassword"].ToString();

            // Always updates the row with userId 'admin', whatever account was typed; the old
            // master password moves into passWordJob.
            myCon1.ExecSql("update csUsers set passWord='" + newpassword
                   + "',passWordTwo='" + newpasswordtwo + "',passWordJob='" + password.Replace("'", "''") + "' where userId='admin' ");
            myCon1.ExecSql("update sysPara set masterPassword='" +
                newquestion + "'  where id='1'  ");

            result = new string[] { password, newpassword, newpasswordtwo,newquestion};
             
        }

        /// <summary>
        /// 检查软件登录账号是否存在
        /// </summary>
        /// <returns></returns>
        public bool Check_aaount()
        {
            bool boo = false;
             // An account counts as found when at least one row matches; the email of the first
             // matching row is cached.
             DataTable dt=myCon2.GetTable("select * from "+
                 db_table+" where userId=N'"+tb_account.Text.Trim().Replace("'", "''")+"'");
             if (dt.Rows.Count > 0)
             {
                 email_db = dt.Rows[0]["email"].ToString();
                 boo = true;
             }

            return boo;
        }
        /// <summary>
        /// 检查邮箱是否正确
        /// </summary>
        /// <returns></returns>
        public bool Check_email()
        {
            bool boo = false;
            if (boo_account == true)
            {
                // Exact, case-sensitive comparison of the untrimmed text, so surrounding spaces
                // make the check fail.
                if (tb_email.Text == email_db) boo = true;
            }
            return boo;
        }


        #region
        /// <summary>
        /// 检查是否修改过密码了
        /// </summary>
        /// <returns></returns>
        public bool Chek_rec()
        {
            bool boo = true;
            // With no record file, the reset is allowed.
            if (File.Exists(Application.StartupPath + "\\sjbd.txt") == false) return boo;
            string mac = Methods.GetMacID();
            string date = System.DateTime.Now.ToShortDateString();
            
            try
            {
                FileStream fs = File.Open(Application.StartupPath + "\\sjbd.txt", FileMode.Open, FileAccess.Read);
                StreamReader sw = new StreamReader(fs);
                string mac_file = sw.ReadLine();
                string date_file = sw.ReadLine();
                sw.Close();
                // Blocks only when both the MAC and today's short date string match; an unreadable
                // file leaves the result true.
                if (mac_file == mac && date == date_file) boo = false;
            }
            catch (System.Exception)
            { }
            return boo;
        }

        /// <summary>
        /// 保存记录
        /// </summary>
        public void Save_rec()
        {
            string mac = Methods.GetMacID();
            // Without a DataBase folder under the startup path, no record is written and later
            // checks keep allowing the reset.
            if (Directory.Exists(Application.StartupPath + "\\DataBase") == false) return;
            try
            {
                // FileMode.Create overwrites any earlier record, so only the latest reset is kept.
                FileStream fs = File.Open(Application.StartupPath + "\\sjbd.txt", FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(mac);
                sw.WriteLine(System.DateTime.Now.ToShortDateString());
                sw.Close();
            }
            catch (System.Exception)
            { }
        }
        #endregion

        /// <summary>
        /// 基于加密随机数的随机数生成器
        /// </summary>
        private class CryptoRandom : Random
        {
            private readonly RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

            /// <summary>
            /// An empty or inverted range returns minValue without drawing a random value.
            /// </summary>
            public override int Next(int minValue, int maxValue)
            {
                if (minValue >= maxValue) return minValue;
                long range = (long)maxValue - minValue;
                // Rejection sampling: for range 10, 2^32 % 10 = 6, so limit is 4294967290, and
                // values at or above it are redrawn so each residue 0–9 occurs exactly 429496729
                // times.
                long limit = (long)uint.MaxValue + 1 - ((long)uint.MaxValue + 1) % range;
                byte[] buf = new byte[4];
                long value;
                do
                {
                    rng.GetBytes(buf);
                    value = BitConverter.ToUInt32(buf, 0);
                } while (value >= limit);
                // Below limit the modulo is unbiased; the result lies in [minValue, maxValue).
                return (int)(minValue + value % range);
            }
        }

    }
}
