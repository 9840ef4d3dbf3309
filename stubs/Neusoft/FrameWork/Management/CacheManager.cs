// Stand-in of the Neusoft HIS host's cache manager (Neusoft.FrameWork.Management.CacheManager):
// a data version is a counter in the HIS table com_cacheversion.
using Neusoft.FrameWork.Models;

namespace Neusoft.FrameWork.Management
{
    /// <summary>
    /// [功能描述: 缓存版本管理]
    /// </summary>
    public static class CacheManager
    {
        /// <summary>
        /// 数据版本加一, 让客户端重新加载该类缓存
        /// </summary>
        /// <returns>1 成功 -1 失败</returns>
        public static int SetDataVersion(CacheDataType type)
        {
            Database db = new Database();
            string key = type.ToString();
            int rows = db.ExecNoQuery("update com_cacheversion set version = version + 1, oper_date = sysdate where cache_key = '" + key + "'");
            if (rows == 0)
            {
                rows = db.ExecNoQuery("insert into com_cacheversion (cache_key, version, oper_date) values ('" + key + "', 1, sysdate)");
            }
            return rows == -1 ? -1 : 1;
        }
    }
}
