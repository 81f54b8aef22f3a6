/*
 * Runs SQL against the SQLite database named by the CONN connection string. Each call opens a new
 * connection and disposes it afterwards. Arguments are bound by position as @p0, @p1 and so on, so
 * the SQL must use those names.
 */
using System.Data.SQLite;

namespace ABC.Tools
{
    /// <summary>
    /// 本地 SQLite 库(must.dll)。参数按顺序绑定到 @p0, @p1, ...
    /// </summary>
    public static class DataBase
    {
        /// <summary>
        /// Must be set before any query, because Open builds each connection from it.
        /// </summary>
        public static string CONN;

        public static bool HasColumns(string table, string column)
        {
            return System.Convert.ToInt64(ExecuteScalar("select count(*) from pragma_table_info(@p0) where name = @p1 collate nocase", table, column)) > 0;
        }

        public static int ExecuteNonQuery(string sql, params object[] args)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string sql, params object[] args)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, args))
            {
                return cmd.ExecuteScalar();
            }
        }

        private static SQLiteConnection Open()
        {
            SQLiteConnection conn = new SQLiteConnection(CONN);
            conn.Open();
            return conn;
        }

        private static SQLiteCommand Command(SQLiteConnection conn, string sql, object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; args != null && i < args.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, args[i]);
            }
            return cmd;
        }
    }
}
