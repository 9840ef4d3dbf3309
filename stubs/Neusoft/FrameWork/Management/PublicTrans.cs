// Stand-in of the Neusoft HIS host's shared transaction (Neusoft.FrameWork.Management.PublicTrans):
// one transaction on the shared connection (see Connection.cs); every Database command runs in it
// while it is open, and in autocommit otherwise.
using System;
using System.Data;
using MySqlConnector;

namespace Neusoft.FrameWork.Management
{
    /// <summary>
    /// [功能描述: 公共事务]
    /// </summary>
    public static class PublicTrans
    {
        private static MySqlTransaction trans;

        /// <summary>
        /// 错误信息
        /// </summary>
        public static string Err { get; set; } = "";

        /// <summary>
        /// 当前事务, 没有时为 null
        /// </summary>
        public static IDbTransaction Trans
        {
            get { return trans; }
        }

        /// <summary>
        /// 当前事务 (命令使用)
        /// </summary>
        internal static MySqlTransaction Current
        {
            get { return trans; }
        }

        /// <summary>
        /// 开始事务; 已有事务时沿用当前事务
        /// </summary>
        public static void BeginTransaction()
        {
            if (trans != null)
            {
                return;
            }
            try
            {
                trans = Connection.Open().BeginTransaction();
            }
            catch (Exception e)
            {
                trans = null;
                Err = "开始事务出错！" + e.Message;
            }
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        /// <returns>1 成功 -1 失败</returns>
        public static int Commit()
        {
            if (trans == null)
            {
                return 1;
            }
            try
            {
                trans.Commit();
                return 1;
            }
            catch (Exception e)
            {
                Err = "提交事务出错！" + e.Message;
                return -1;
            }
            finally
            {
                Forget();
            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        /// <returns>1 成功 -1 失败</returns>
        public static int RollBack()
        {
            if (trans == null)
            {
                return 1;
            }
            try
            {
                trans.Rollback();
                return 1;
            }
            catch (Exception e)
            {
                Err = "回滚事务出错！" + e.Message;
                return -1;
            }
            finally
            {
                Forget();
            }
        }

        /// <summary>
        /// 丢弃事务对象 (连接关闭或断开时)
        /// </summary>
        internal static void Forget()
        {
            if (trans != null)
            {
                try
                {
                    trans.Dispose();
                }
                catch (Exception)
                {
                }
                trans = null;
            }
        }
    }
}
