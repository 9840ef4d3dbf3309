// Stand-in of the Neusoft HIS host's data access base class (Neusoft.FrameWork.Management.Database),
// doing the real work on MariaDB through MySqlConnector: every instance uses the shared connection
// (Connection.cs) and the open PublicTrans transaction. ExecQuery reads the whole result into memory
// and offers it as Reader, so a reader left open never blocks the shared connection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MySqlConnector;

namespace Neusoft.FrameWork.Management
{
    /// <summary>
    /// [功能描述: 数据库操作基类]
    /// </summary>
    public class Database
    {
        private IDataReader reader;

        /// <summary>
        /// 最近一次 ExecQuery 的结果
        /// </summary>
        public IDataReader Reader
        {
            get { return this.reader; }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Err { get; set; } = "";

        /// <summary>
        /// 错误编码
        /// </summary>
        public string ErrCode { get; set; } = "";

        /// <summary>
        /// 当前操作员
        /// </summary>
        public Neusoft.HISFC.Models.Base.Employee Operator
        {
            get { return Connection.Operator; }
        }

        /// <summary>
        /// 设置事务: 不必保存, 命令总在 PublicTrans 的当前事务中执行
        /// </summary>
        public void SetTrans(IDbTransaction trans)
        {
        }

        /// <summary>
        /// 执行查询, 结果在 Reader 中
        /// </summary>
        /// <returns>0 成功 -1 失败</returns>
        public int ExecQuery(string strSql)
        {
            return this.ExecQuery(strSql, (IDictionary<string, object>)null);
        }

        /// <summary>
        /// 格式化后执行查询
        /// </summary>
        /// <returns>0 成功 -1 失败</returns>
        public int ExecQuery(string strSql, params string[] args)
        {
            string sql;
            try
            {
                sql = string.Format(strSql, args ?? new string[0]);
            }
            catch (Exception e)
            {
                this.Err = "格式化SQL语句出错！" + e.Message;
                this.ErrCode = e.Message;
                return -1;
            }
            return this.ExecQuery(sql);
        }

        /// <summary>
        /// 执行查询, 值按参数绑定 (语句中写 @名称, 不拼入语句; 无参数时为 null), 结果在 Reader 中
        /// </summary>
        /// <returns>0 成功 -1 失败</returns>
        public int ExecQuery(string strSql, IDictionary<string, object> parameters)
        {
            this.CloseReader();
            try
            {
                using (MySqlCommand cmd = this.CreateCommand(strSql))
                {
                    if (parameters != null)
                    {
                        foreach (KeyValuePair<string, object> parameter in parameters)
                        {
                            cmd.Parameters.AddWithValue(parameter.Key, parameter.Value);
                        }
                        cmd.Prepare();
                    }
                    using (MySqlDataReader dr = cmd.ExecuteReader())
                    {
                        this.reader = Load(dr).CreateDataReader();
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                this.SetErr(e, strSql);
                return -1;
            }
        }

        /// <summary>
        /// 执行查询, 结果填入 DataSet
        /// </summary>
        /// <returns>0 成功 -1 失败</returns>
        public int ExecQuery(string strSql, ref DataSet dataSet)
        {
            try
            {
                if (dataSet == null)
                {
                    dataSet = new DataSet();
                }
                DataTable table;
                using (MySqlCommand cmd = this.CreateCommand(strSql))
                using (MySqlDataReader dr = cmd.ExecuteReader())
                {
                    table = Load(dr);
                }
                string name = "Table";
                for (int i = 1; dataSet.Tables.Contains(name); i++)
                {
                    name = "Table" + i.ToString();
                }
                table.TableName = name;
                dataSet.Tables.Add(table);
                return 0;
            }
            catch (Exception e)
            {
                this.SetErr(e, strSql);
                return -1;
            }
        }

        /// <summary>
        /// 执行更新
        /// </summary>
        /// <returns>影响的行数, -1 失败</returns>
        public int ExecNoQuery(string strSql)
        {
            this.CloseReader();
            try
            {
                using (MySqlCommand cmd = this.CreateCommand(strSql))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                this.SetErr(e, strSql);
                return -1;
            }
        }

        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        /// <returns>值 (空值为 ""), 没有数据或出错为 "-1"</returns>
        public string ExecSqlReturnOne(string strSql)
        {
            string value = this.ReturnOne(strSql, null);
            return value ?? "-1";
        }

        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        /// <returns>值, 没有数据或空值为 defaultValue, 出错为 "-1"</returns>
        public string ExecSqlReturnOne(string strSql, string defaultValue)
        {
            string value = this.ReturnOne(strSql, defaultValue);
            return value ?? "-1";
        }

        /// <summary>
        /// 数据库时间 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string GetSysDateTime()
        {
            return this.GetDateTimeFromSysDateTime().ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 数据库时间, 按 .NET 格式串
        /// </summary>
        public string GetSysDateTime(string format)
        {
            return this.GetDateTimeFromSysDateTime().ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 数据库时间 (出错时为本机时间, Err 有信息)
        /// </summary>
        public DateTime GetDateTimeFromSysDateTime()
        {
            try
            {
                using (MySqlCommand cmd = this.CreateCommand("select sysdate from dual"))
                {
                    object o = cmd.ExecuteScalar();
                    return System.Convert.ToDateTime(o, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e)
            {
                this.SetErr(e, "select sysdate from dual");
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 记录错误信息
        /// </summary>
        public void WriteErr()
        {
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " +
                this.GetType().FullName + " [" + this.ErrCode + "] " + this.Err);
        }

        #region 内部方法

        private string ReturnOne(string strSql, string defaultValue)
        {
            this.CloseReader();
            try
            {
                using (MySqlCommand cmd = this.CreateCommand(strSql))
                using (MySqlDataReader dr = cmd.ExecuteReader())
                {
                    if (!dr.Read())
                    {
                        return defaultValue;
                    }
                    object o = dr.IsDBNull(0) ? null : dr.GetValue(0);
                    if (o == null)
                    {
                        return defaultValue ?? "";
                    }
                    return System.Convert.ToString(o, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e)
            {
                this.SetErr(e, strSql);
                return null;
            }
        }

        private MySqlCommand CreateCommand(string strSql)
        {
            MySqlConnection conn = Connection.Open();
            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = strSql;
            cmd.Transaction = PublicTrans.trans;
            return cmd;
        }

        private void SetErr(Exception e, string strSql)
        {
            MySqlException me = e as MySqlException;
            this.ErrCode = me == null ? "-1" : me.Number.ToString();
            this.Err = e.Message;
            System.Diagnostics.Trace.WriteLine("Database: " + e.Message + Environment.NewLine + strSql);
        }

        private void CloseReader()
        {
            if (this.reader != null)
            {
                if (!this.reader.IsClosed)
                {
                    this.reader.Close();
                }
                this.reader = null;
            }
        }

        /// <summary>
        /// 把结果读入内存 (列名重复时加序号)
        /// </summary>
        private static DataTable Load(MySqlDataReader dr)
        {
            DataTable table = new DataTable();
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < dr.FieldCount; i++)
            {
                string name = dr.GetName(i);
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (i + 1).ToString();
                }
                string unique = name;
                for (int n = 1; !names.Add(unique); n++)
                {
                    unique = name + n.ToString();
                }
                Type type;
                try
                {
                    type = dr.GetFieldType(i) ?? typeof(object);
                }
                catch (Exception)
                {
                    type = typeof(object);
                }
                table.Columns.Add(unique, type);
            }

            object[] values = new object[dr.FieldCount];
            table.BeginLoadData();
            while (dr.Read())
            {
                dr.GetValues(values);
                table.Rows.Add(values);
            }
            table.EndLoadData();
            return table;
        }

        #endregion
    }
}
