// Stand-in of the Neusoft HIS host's general data manager (Neusoft.FrameWork.Management.DataBaseManger):
// a Database with nothing added, used by screens for ad-hoc queries.
namespace Neusoft.FrameWork.Management
{
    /// <summary>
    /// [功能描述: 通用数据库管理类]
    /// </summary>
    public class DataBaseManger : Database
    {
    }
}
