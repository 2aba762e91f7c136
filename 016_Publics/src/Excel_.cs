/*
 * Runs SQL through OLE DB with the Jet 4.0 provider against TXL.mdb, a path resolved against the
 * working directory. Each method takes a new, unopened connection from GetConn and closes it
 * itself. The exception is GetReader, whose connection stays open until the caller closes the
 * returned reader.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Publics
{
    class Excel_
    {
        private string CONNECTOIN_STRING = @"Provider=Microsoft.Jet.OLEDB.4.0;data source=TXL.mdb"; //Microsoft.Jet.OLEDB.4.0是提供程序

        /// <summary>
        /// 连接
        /// </summary>
        public OleDbConnection GetConn()
        {
            return new OleDbConnection(CONNECTOIN_STRING);
        }

        /// <summary>
        /// 执行增删改的SQL语句
        /// </summary>
        /// <returns>返回受影响行数</returns>
        public int ExecSql(string sql)
        {
            int result = 0;
            OleDbConnection conn = GetConn();

            // Returns the number of affected rows. Errors are passed on to the caller, and the
            // finally block closes the connection in both cases.
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally//finally无论是否异常都要执行
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            return result;
        }

        public OleDbDataReader GetReader(string sql)
        {
            OleDbDataReader rdr = null;
            OleDbConnection conn = GetConn();
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            // CloseConnection ties the connection to the reader, so the caller must close or
            // dispose the reader or the connection stays open.
            rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);//Connection被设置为关闭状态
            return rdr;
        }

        public DataTable GetTable(string sql)
        {
            DataSet ds = new DataSet();
            OleDbConnection conn = GetConn();
            OleDbDataAdapter oleDA = new OleDbDataAdapter(sql, conn);
            // Fill opens the closed connection itself and closes it again, and only the first
            // table of the result is returned.
            oleDA.Fill(ds);
            return (ds.Tables[0]);
        }
        /// <summary>
        /// 执行返回首行首列的SQL语句
        /// </summary>
        public object GetScal(string sql)
        {
            object result = null;
            OleDbConnection conn = GetConn();
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                // ExecuteScalar gives the first column of the first row, or null when the query
                // returns no rows.
                result = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
            return result;
        }
    }
}
