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
        /// <summary>
        /// 当前事务, 没有时为 null (命令使用)
        /// </summary>
        internal static MySqlTransaction trans;

        /// <summary>
        /// 当前事务, 没有时为 null
        /// </summary>
        public static IDbTransaction Trans
        {
            get { return trans; }
        }

        /// <summary>
        /// 开始事务; 已有事务时沿用当前事务; 打不开连接时不开事务 (命令随后报错)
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
            catch (Exception)
            {
                trans = null;
            }
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        /// <returns>1 成功 -1 失败</returns>
        public static int Commit()
        {
            return End(true);
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        /// <returns>1 成功 -1 失败</returns>
        public static int RollBack()
        {
            return End(false);
        }

        private static int End(bool commit)
        {
            if (trans == null)
            {
                return 1;
            }
            try
            {
                if (commit) trans.Commit();
                else trans.Rollback();
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                Forget();
            }
        }

        /// <summary>
        /// 丢弃事务对象 (连接断开时)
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
