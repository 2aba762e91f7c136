// Stand-in for Publics.FW1, the SOAP proxy of the licence and update web service (EJService with
// its header EHeader). No licence or update server is reachable here: this stand-in is that
// server and refuses every request - no update information, no registration, no licence.
// Its address comes from the appSetting "EJService", by default this machine (127.0.0.1).
using System.Configuration;
using System.Data;

namespace Publics.FW1
{
    public partial class EJService
    {
        public string Url = ConfigurationManager.AppSettings["EJService"] ?? "http://127.0.0.1/EJService.asmx";

        /// <summary>获取更新信息: the update table, with no row (refused).</summary>
        public DataTable hqgxxx()
        {
            DataTable dt = new DataTable();
            foreach (string c in new string[] { "updateInfo", "updateVersion", "Update_Data", "fileLength", "upVer", "minVer", "dm", "sh", "requir" })
                dt.Columns.Add(c);
            return dt;
        }

        /// <summary>获取注册信息 of a machine: "" (refused).</summary>
        public string hqzcxx(string jqm)
        {
            return "";
        }

        /// <summary>在线授权 of a machine: refused.</summary>
        public string zxsq(string jqm, string sh)
        {
            return "未授权";
        }

        /// <summary>访问记录: refused.</summary>
        public bool fwjl(string jqm, string xx)
        {
            return false;
        }
    }

    /// <summary>The SOAP header with the account of the program.</summary>
    public partial class EHeader
    {
        public string UserName;
        public string PassWord;
    }
}
