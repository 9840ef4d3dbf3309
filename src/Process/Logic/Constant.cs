namespace SyleLor.Process.Logic
{
    /// <summary>
    /// [类型名]：接口常量
    /// [功能描述]：日志格式和业务交易编码
    /// </summary>
    public static class Constant
    {
        #region 日志格式

        /// <summary>
        /// HIS 端处理日志格式：{0} 业务名称，{1} 参数，{2} 返回值，{3} 信息
        /// </summary>
        public static readonly string ProcessHISMessageFormat = "HIS处理【{0}】参数【{1}】返回值【{2}】信息【{3}】";

        /// <summary>
        /// 医保交易日志格式：{0} 业务名称，{1} 入参，{2} 返回值，{3} 出参
        /// </summary>
        public static readonly string ProcessInfoMessageFormat = "医保交易【{0}】入参【{1}】返回值【{2}】出参【{3}】";

        #endregion

        #region 业务交易编码

        /// <summary>
        /// 业务交易编码
        /// </summary>
        public enum ProcessBusinessTypeCode
        {
            /// <summary>
            /// 住院登记（门诊住院登记）
            /// </summary>
            住院登记 = 2210,
            /// <summary>
            /// 住院登记撤销（登记挂号撤销）
            /// </summary>
            住院登记撤销 = 2240
        }

        #endregion
    }
}
