// Stand-in for the SMTP mail host the password-reset dialog sends through (smtp.163.com in the
// original; the host now comes from the appSetting "smtp", by default 127.0.0.1). No mail host can
// be had here: this one listens on this machine (127.0.0.1, the given port, 25 by default) and
// writes each message it is handed, as received, to a .eml file in a folder. It asks for no login.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MailServer
{
    public class SmtpServer
    {
        TcpListener listener;
        public string Folder;

        public SmtpServer(string folder, int port = 25)
        {
            Folder = folder;
            Directory.CreateDirectory(folder);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Stop(); }

        void Serve()
        {
            try
            {
                while (true) using (TcpClient c = listener.AcceptTcpClient()) Session(c.GetStream());
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Session(Stream s)
        {
            StreamReader r = new StreamReader(s, Encoding.UTF8);
            StreamWriter w = new StreamWriter(s, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\r\n" };
            w.WriteLine("220 127.0.0.1 SMTP");
            StringBuilder data = null;
            for (string l = r.ReadLine(); l != null; l = r.ReadLine())
            {
                string c = l.ToUpperInvariant();
                if (data != null)
                {
                    if (l != ".") { data.Append(l.StartsWith("..") ? l.Substring(1) : l).Append("\r\n"); continue; }
                    File.WriteAllText(Path.Combine(Folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".eml"), data.ToString());
                    data = null;
                    w.WriteLine("250 OK");
                }
                else if (c.StartsWith("DATA")) { data = new StringBuilder(); w.WriteLine("354 End data with <CR><LF>.<CR><LF>"); }
                else if (c.StartsWith("QUIT")) { w.WriteLine("221 Bye"); return; }
                else if (c.StartsWith("EHLO") || c.StartsWith("HELO") || c.StartsWith("MAIL") || c.StartsWith("RCPT") || c.StartsWith("RSET") || c.StartsWith("NOOP"))
                    w.WriteLine("250 OK");
                else w.WriteLine("502 Command not implemented");
            }
        }
    }
}
