// Stand-in for SQL Server behind Publics.sql_, the helper the password form connects through.
// No SQL Server can be had here: the server is this machine
// (the connection's server must be 127.0.0.1, localhost, "." or "(local)"), each database a DataSet
// kept in <program folder>\DataBase\<database>.xml, and the statements the program sends -
// select * from T [where c='v'] and update T set c='v',... where c='v' - are run on it. Values
// compare as SQL Server's default collation compares them: case ignored.
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Publics
{
    /// <summary>SQL Server helper: connection parts {server, database, user, password}.</summary>
    public class sql_
    {
        string server, path;
        const string Lit = @"\s*=\s*N?'((?:[^']|'')*)'";

        public sql_(string[] cs)
        {
            server = cs[0];
            path = Application.StartupPath + "\\DataBase\\" + cs[1] + ".xml";
        }

        DataSet Open()
        {
            if (!new[] { "127.0.0.1", "localhost", ".", "(local)" }.Contains(server.ToLower()))
                throw new InvalidOperationException("无法连接到服务器 " + server);
            DataSet ds = new DataSet();
            ds.ReadXml(path);
            return ds;
        }

        static DataRow[] Where(DataTable t, string col, string v)
        {
            return t.Rows.Cast<DataRow>().Where(r => col == "" || string.Equals(r[col].ToString(), v.Replace("''", "'"), StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        public DataTable GetTable(string sql)
        {
            Match m = Regex.Match(sql, @"^\s*select\s+\*\s+from\s+(\w+)(?:\s+where\s+(\w+)" + Lit + @")?\s*$", RegexOptions.IgnoreCase);
            if (!m.Success) throw new NotSupportedException(sql);
            DataTable t = Open().Tables[m.Groups[1].Value], dt = t.Clone();
            foreach (DataRow r in Where(t, m.Groups[2].Value, m.Groups[3].Value)) dt.ImportRow(r);
            return dt;
        }

        /// <summary>返回受影响行数</summary>
        public int ExecSql(string sql)
        {
            Match m = Regex.Match(sql, @"^\s*update\s+(\w+)\s+set\s+(.*?)\s+where\s+(\w+)" + Lit + @"\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) throw new NotSupportedException(sql);
            DataSet ds = Open();
            DataRow[] rows = Where(ds.Tables[m.Groups[1].Value], m.Groups[3].Value, m.Groups[4].Value);
            foreach (Match s in Regex.Matches(m.Groups[2].Value, @"(\w+)" + Lit))
                foreach (DataRow r in rows) r[s.Groups[1].Value] = s.Groups[2].Value.Replace("''", "'");
            ds.WriteXml(path);
            return rows.Length;
        }
    }
}
