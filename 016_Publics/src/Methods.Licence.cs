using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Publics
{
    /// <summary>
    /// The licence state. The licence text (授权书.dat beside the program, packed) is what the
    /// licence server (EssInfo.ser) last granted this machine; without it the text is the
    /// machine code. "已授权"/"授权有效" mark a valid licence, "-555" a trial that is over.
    /// </summary>
    public partial class Methods
    {
        static string sqPath { get { return Application.StartupPath + @"\授权书.dat"; } }

        public static bool IsConnected()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>The MAC address of the first working network card ("" when none).</summary>
        public static string GetMacID()
        {
            NetworkInterface n = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(i => i.OperationalStatus == OperationalStatus.Up && i.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return n == null ? "" : string.Join("-", n.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }

        /// <summary>机器码: 16 hex characters from the MAC address.</summary>
        public string getString()
        {
            byte[] h = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(GetMacID()));
            return BitConverter.ToString(h).Replace("-", "").Substring(0, 16);
        }

        /// <summary>读授权信息: the licence text, or the machine code when there is none.</summary>
        public string dqszxx()
        {
            return File.Exists(sqPath) ? GZipDecompressString(File.ReadAllText(sqPath)) : getString();
        }

        /// <summary>获取注册信息: asks the server for this machine's licence serial (EssInfo.sh).</summary>
        public void getInof()
        {
            EssInfo.sh = EssInfo.ser.hqzcxx(getString());
        }

        /// <summary>在线授权: the server's answer for this machine; a grant or a trial end is kept
        /// as the licence text.</summary>
        public string gxjms()
        {
            string s = EssInfo.ser.zxsq(getString(), EssInfo.sh);
            if (s.Contains("已授权") || s.Contains("-555")) File.WriteAllText(sqPath, GZipCompressString(s));
            return s;
        }

        /// <summary>检查试用: false once the licence state says the trial is over.</summary>
        public bool jcsfcs()
        {
            return !dqszxx().Contains("-555");
        }

        /// <summary>授权书 line i of a valid licence text, "" without one.</summary>
        public string szdq(int i)
        {
            string s = dqszxx();
            string[] a = s.Split('\n');
            return s.Contains("授权有效") && a.Length > i ? a[i].Trim() : "";
        }

        /// <summary>
        /// 检查系统文件: fp is "hosts file;name;name...". A hosts line (not a comment) naming one of
        /// them redirects the licence server, and sets EssInfo.state to 1.
        /// </summary>
        public void jcxtwj(string fp)
        {
            string[] a = fp.Split(';');
            if (!File.Exists(a[0])) return;
            foreach (string l in File.ReadAllLines(a[0]))
                if (!l.TrimStart().StartsWith("#") && a.Skip(1).Any(x => x != "" && l.Contains(x))) EssInfo.Cal(1);
        }

        /// <summary>检查E计算: sets EssInfo.state to 2 when the trial is over.</summary>
        public void jianchaEjisuan()
        {
            if (!jcsfcs()) EssInfo.Cal(2);
        }

        /// <summary>启动调试文件: those of the listed tools (',' or ';' between) that are running.</summary>
        public string qddywj(string names)
        {
            string[] m = names.ToLower().Split(',', ';');
            return string.Join(",", Process.GetProcesses().Select(ProcessName).Where(p => p != null && m.Contains(p.ToLower())).Distinct());
        }

        // a process that has ended since the list was taken has no name any more: it is skipped
        static string ProcessName(Process p)
        {
            try { return p.ProcessName; }
            catch (InvalidOperationException) { return null; }
        }

        /// <summary>访问记录: reports the day's use to the server.</summary>
        public void fwjl(object o)
        {
            EssInfo.ser.fwjl(getString(), o + "");
        }

        /// <summary>检查更新: "OK" unless upVer is newer than this program; then upVer.</summary>
        public string jianchagengxin(string upVer)
        {
            Version v;
            return Version.TryParse(upVer, out v) && v > new Version(Application.ProductVersion) ? upVer : "OK";
        }

        /// <summary>字符对比: the licence text is valid and names this machine.</summary>
        public bool zfdb()
        {
            string s = dqszxx();
            return s.Contains("授权有效") && s.Contains(getString());
        }
    }
}
