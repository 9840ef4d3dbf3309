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
        /// <summary>
        /// 默认连接串 (环境变量 HIS_DB 未设置时)
        /// </summary>
        public const string DefaultConnectionString = "Server=127.0.0.1;Port=3306;Database=his;User ID=his;Password=his;";

        /// <summary>
        /// 每个新连接执行的语句
        /// </summary>
        public const string SessionSql = "SET sql_mode='ORACLE,NO_BACKSLASH_ESCAPES'";

        private static string connectionString;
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
        /// 连接串: 设置后下一次访问数据库时按新连接串连接
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                if (string.IsNullOrEmpty(connectionString))
                {
                    string env = Environment.GetEnvironmentVariable("HIS_DB");
                    connectionString = string.IsNullOrEmpty(env) ? DefaultConnectionString : env;
                }
                return connectionString;
            }
            set
            {
                Close();
                connectionString = value;
            }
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
            if (connection != null)
            {
                PublicTrans.Forget();
                connection.Dispose();
                connection = null;
            }

            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(ConnectionString);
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
                cmd.CommandText = SessionSql;
                cmd.ExecuteNonQuery();
            }
            connection = conn;
            return connection;
        }

        /// <summary>
        /// 关闭共享连接 (未提交的事务回滚)
        /// </summary>
        public static void Close()
        {
            PublicTrans.Forget();
            if (connection != null)
            {
                try
                {
                    connection.Close();
                }
                catch (Exception)
                {
                }
                connection.Dispose();
                connection = null;
            }
        }
    }
}
