using System.Data;
using System.Data.SqlClient;

namespace Publics
{
    /// <summary>SQL Server helper: connection parts {server, database, user, password}.</summary>
    public class sql_
    {
        string lj;

        public sql_(string[] cs)
        {
            lj = "Data Source=" + cs[0] + ";Initial Catalog=" + cs[1] + ";User ID=" + cs[2] + ";Password=" + cs[3];
        }

        public DataTable GetTable(string sql)
        {
            DataTable dt = new DataTable();
            using (SqlConnection c = new SqlConnection(lj)) new SqlDataAdapter(sql, c).Fill(dt);
            return dt;
        }

        /// <summary>返回受影响行数</summary>
        public int ExecSql(string sql)
        {
            using (SqlConnection c = new SqlConnection(lj))
            {
                c.Open();
                return new SqlCommand(sql, c).ExecuteNonQuery();
            }
        }
    }
}
