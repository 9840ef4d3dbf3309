namespace SyleLor.Process.Logic
{
    #region 交易类别

    /// <summary>
    /// 医保交易类别（值为交易编码，使用时取 ((int)ProcessKind.X).ToString()）
    /// </summary>
    public enum ProcessKind
    {
        /// <summary>
        /// 费用明细信息查询
        /// </summary>
        费用明细信息查询 = 1200,
        /// <summary>
        /// 住院上传明细（费用明细上报）
        /// </summary>
        住院上传明细 = 2310,
        /// <summary>
        /// 住院撤销明细（费用明细撤销）
        /// </summary>
        住院撤销明细 = 2320
    }

    /// <summary>
    /// 医保交易功能编码。
    /// 调用方以 ProcessFunctionEnum.X.ToString() 作为报文头的交易编码，
    /// 所以这里的成员是交易编码字符串常量（不是枚举，枚举的 ToString() 得到的是名称）。
    /// </summary>
    public static class ProcessFunctionEnum
    {
        /// <summary>
        /// 查询取患者基本信息（个人基本信息及账户信息查询）
        /// </summary>
        public const string 查询取患者基本信息1400 = "1400";

        /// <summary>
        /// 居民基本信息查询（读CPU卡）
        /// </summary>
        public const string 居民基本信息查询2100 = "2100";

        /// <summary>
        /// 门诊IP卡基本信息查询（读磁条卡）
        /// </summary>
        public const string 门诊IP卡基本信息查询2150 = "2150";

        /// <summary>
        /// 门诊登记（门诊住院登记）
        /// </summary>
        public const string 门诊登记_31_2210 = "2210";

        /// <summary>
        /// 门诊登记退挂号通知（登记挂号撤销）
        /// </summary>
        public const string 门诊登记退挂号通知2240 = "2240";
    }

    #endregion

    #region 医疗类别

    /// <summary>
    /// 需要上传费用类别的门诊医疗类别（与 Enum医疗类别_门诊 的编码一致）
    /// </summary>
    public enum SIMedicaltype
    {
        /// <summary>
        /// 工伤普通门诊（上传工伤费用类别）
        /// </summary>
        Ghost = 81,
        /// <summary>
        /// 生育普通门诊（上传生育费用类别）
        /// </summary>
        Births = 61
    }

    #endregion

    #region 接口控制参数

    /// <summary>
    /// 接口流程控制参数（Interface.QueryControlerInfo 读取，配置在 HNSIPlatform.INI 的 [PROCESS_SETTING] 节）
    /// </summary>
    public enum interfaceType
    {
        /// <summary>
        /// 门诊药品收费与医保上传同步吗：键 IS_UPLOAD_IMMEDIATE，1 收费时逐条上传，0 收费后成批上传
        /// </summary>
        门诊药品收费与医保上传同步吗 = 0
    }

    #endregion
}
