/*
 * Runs text SQL through one static OleDb connection shared by every method, built from the
 * "GALLALIAConn" connection string when the class is first used. Callers call Open before any
 * command and Close afterwards. ExecuteNonQuery, ExecuteReader and ExecuteScalar each create a
 * command on that connection. Execute, GetTable, GetRow and GetValue wrap them to return a flag, a
 * table, one row or an integer.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Configuration;

namespace GALLALIA.Common
{
    public class SqlHelper
    {
        /// <summary>
        /// Created during type initialization, so a missing connection string entry makes the first
        /// use of the class throw a type initializer exception.
        /// </summary>
        public static OleDbConnection conn = new OleDbConnection(ConfigurationManager.ConnectionStrings["GALLALIAConn"].ConnectionString);
       

        public static void Open()
        {
            // Opens only from Closed, so repeated calls are harmless; any other state is left as
            // it is.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
        }

        public static void Close()
        {
            conn.Close();
        }

        /// <summary>
        /// 执行SQL语句（返回受影响行数）
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>受影响行数</returns>
        public static int ExecuteNonQuery(string cmdText)
        {
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = cmdText;
            cmd.CommandType = CommandType.Text;
            int ret = cmd.ExecuteNonQuery();
            cmd.Dispose();
            return ret;
        }

        /// <summary>
        /// 执行SQL语句(返回数据读取对象)
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>数据读取对象</returns>
        public static OleDbDataReader ExecuteReader(string cmdText)
        {
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = cmdText;
            cmd.CommandType = CommandType.Text;
            // The reader is returned still open and the caller must close it, as GetTable and
            // GetRow do with using.
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// 执行SQL语句（返回第1行第1列的数据）
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>Object数据</returns>
        public static Object ExecuteScalar(string cmdText)
        {
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = cmdText;
            cmd.CommandType = CommandType.Text;
            Object ret = cmd.ExecuteScalar();
            cmd.Dispose();
            return ret;
        }

        /// <summary>
        /// 必须返回受影响行数，不然失败
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>成功为真</returns>
        public static bool Execute(string cmdText)
        {
            // True only when at least one row was affected; an UPDATE matching nothing gives
            // false.
            if (ExecuteNonQuery(cmdText) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 结果集，以DataTable返回
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>DataTable表</returns>
        public static DataTable GetTable(string cmdText)
        {
            DataTable dt = new DataTable();
            using (OleDbDataReader dr = ExecuteReader(cmdText))
            {
                dt.Load(dr);
            }
            return dt;
        }


        /// <summary>
        /// 获取一行数据
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>DataRow对象</returns>
        public static DataRow GetRow(string cmdText)
        {
            DataRow row = null;
            using (OleDbDataReader dr = ExecuteReader(cmdText))
            {
                if (dr.Read())
                {
                    DataTable dt = new DataTable();
                    // The row belongs to a detached table and is never added to it. Columns added
                    // by name are string-typed, so values are stored in string form, DBNull aside.
                    // A duplicate column name makes Columns.Add throw, and no rows returns null.
                    row = dt.NewRow();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        dt.Columns.Add(dr.GetName(i));
                        row[dr.GetName(i)] = dr.GetValue(i);
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// 执行SQL语句(返回统计数字)
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>统计数字</returns>
        public static int GetValue(string cmdText)
        {
            // A null result converts to 0, but DBNull, as from MAX over no rows, makes
            // Convert.ToInt32 throw.
            return Convert.ToInt32(ExecuteScalar(cmdText));
        }

        /// <summary>
        /// 单引号转义
        /// </summary>
        /// <param name="text">SQL语句</param>
        /// <returns>转义后SQL语句</returns>
        public static string Escape(string text)
        {
            // Doubles single quotes for use inside a quoted SQL literal: it's becomes it''s.
            return text.Replace("'", "''");
        }
    }
}
