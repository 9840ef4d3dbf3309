// 东软 HIS 框架 Neusoft.FrameWork.Models 的替身：只含 src/ 调用的成员。
namespace Neusoft.FrameWork.Models
{
    /// <summary>
    /// 基本实体：编码、名称、备注和三个用户字段
    /// </summary>
    public class NeuObject
    {
        public virtual string ID { get; set; } = "";
        public virtual string Name { get; set; } = "";
        public string Memo { get; set; } = "";
        public string User01 { get; set; } = "";
        public string User02 { get; set; } = "";
        public string User03 { get; set; } = "";

        public override string ToString()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// 通用信息实体
    /// </summary>
    public class NeuInfo : NeuObject
    {
    }

    /// <summary>
    /// 缓存数据类别
    /// </summary>
    public enum CacheDataType
    {
        BASE
    }
}
