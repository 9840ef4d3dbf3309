namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// 业务参数接口
    /// </summary>
    public interface IBizParam
    {
        /// <summary>
        /// 读参数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        string this[string key] { get;}

        /// <summary>
        /// 给参数赋值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        void SetParam(string key,string value);
    }
}
