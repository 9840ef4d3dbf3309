// Stand-in of the Neusoft HIS host's database connection (Neusoft.FrameWork.Management.Connection):
// one shared MariaDB connection (NuGet MySqlConnector) that every Database and PublicTrans use,
// and the logged-in operator. The connection string is the environment variable HIS_DB, by default
// Server=127.0.0.1;Port=3306;Database=his;User ID=his;Password=his; every new connection runs
// SET sql_mode='ORACLE,NO_BACKSLASH_ESCAPES' so that the HIS's Oracle SQL runs as written.
using System;
using MySqlConnector;

namespace Neusoft.FrameWork.Management
{
    /// <summary>
    /// [功能描述: 数据库连接与当前操作员]
    /// </summary>
    public static class Connection
    {
        private static MySqlConnection connection;
        private static Neusoft.HISFC.Models.Base.Employee oper = new Neusoft.HISFC.Models.Base.Employee();

        /// <summary>
        /// 当前登录的操作员 (宿主登录后设置)
        /// </summary>
        public static Neusoft.HISFC.Models.Base.Employee Operator
        {
            get { return oper; }
            set { oper = value ?? new Neusoft.HISFC.Models.Base.Employee(); }
        }

        /// <summary>
        /// 共享连接, 未打开或已断开时重新连接
        /// </summary>
        internal static MySqlConnection Open()
        {
            if (connection != null && connection.State == System.Data.ConnectionState.Open)
            {
                return connection;
            }
            Close();

            string env = Environment.GetEnvironmentVariable("HIS_DB");
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(
                string.IsNullOrEmpty(env) ? "Server=127.0.0.1;Port=3306;Database=his;User ID=his;Password=his;" : env);
            if (string.IsNullOrEmpty(builder.CharacterSet))
            {
                builder.CharacterSet = "utf8mb4";
            }
            builder.AllowUserVariables = true;
            builder.ConvertZeroDateTime = true;
            builder.TreatTinyAsBoolean = false;
            builder.GuidFormat = MySqlGuidFormat.None;

            MySqlConnection conn = new MySqlConnection(builder.ConnectionString);
            conn.Open();
            using (MySqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SET sql_mode='ORACLE,NO_BACKSLASH_ESCAPES'";
                cmd.ExecuteNonQuery();
            }
            connection = conn;
            return connection;
        }

        /// <summary>
        /// 关闭共享连接 (未提交的事务回滚), 下一次访问数据库时重新连接
        /// </summary>
        public static void Close()
        {
            PublicTrans.Forget();
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }
    }
}
