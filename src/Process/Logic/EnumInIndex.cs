namespace SyleLor.Process.Logic
{
    #region 输入参数索引
    /// <summary>
    /// 门诊住院登记 2210输入参数索引（25个）
    /// </summary>
    public enum EnumInIndex2210门诊住院登记
    {
        /// <summary>
        /// 门诊住院流水号（医保上传门诊号/住院号）
        /// </summary>
        门诊住院流水号0 = 0,
        /// <summary>
        /// 住院号（同 门诊住院流水号0）
        /// </summary>
        住院号 = 0,
        /// <summary>
        /// 医疗类别
        /// </summary>
        医疗类别1 = 1,
        /// <summary>
        /// 就诊类型（同 医疗类别1）
        /// </summary>
        就诊类型 = 1,
        /// <summary>
        /// 发生日期时间 yyyyMMddHHmmss
        /// </summary>
        发生日期时间2 = 2,
        /// <summary>
        /// 门诊时间（入院时间），同 发生日期时间2
        /// </summary>
        门诊时间_入院时间 = 2,
        /// <summary>
        /// 慢性病（诊断编码）
        /// </summary>
        慢性病3 = 3,
        /// <summary>
        /// 入院诊断编码（门诊诊断编码），同 慢性病3
        /// </summary>
        住院诊断编码_门诊诊断编码 = 3,
        /// <summary>
        /// 特殊病种（诊断名称）
        /// </summary>
        特殊病种4 = 4,
        /// <summary>
        /// 入院诊断名称（门诊诊断名称），同 特殊病种4
        /// </summary>
        住院诊断名称_门诊诊断名称 = 4,
        /// <summary>
        /// 家床标志
        /// </summary>
        家床标志5 = 5,
        /// <summary>
        /// 病历信息，同 家床标志5
        /// </summary>
        病历信息5 = 5,
        /// <summary>
        /// 出院诊断编码，同 家床标志5
        /// </summary>
        出院诊断编码 = 5,
        /// <summary>
        /// 病区科室
        /// </summary>
        病区科室代码6 = 6,
        /// <summary>
        /// 科室名称，同 病区科室代码6
        /// </summary>
        科室名称 = 6,
        /// <summary>
        /// 病区号（床号）
        /// </summary>
        病区号7 = 7,
        /// <summary>
        /// 床号（房间号），同 病区号7
        /// </summary>
        床号_房间号 = 7,
        /// <summary>
        /// 医师代码
        /// </summary>
        医师代码8 = 8,
        /// <summary>
        /// 生成医生代码，同 医师代码8
        /// </summary>
        生成医生代码 = 8,
        /// <summary>
        /// 医师姓名
        /// </summary>
        医师姓名9 = 9,
        /// <summary>
        /// 生成医生姓名，同 医师姓名9
        /// </summary>
        生成医生姓名 = 9,
        /// <summary>
        /// 住院次数
        /// </summary>
        住院次数10 = 10,
        /// <summary>
        /// 医师职称，同 住院次数10
        /// </summary>
        医师职称 = 10,
        /// <summary>
        /// 住院次数（备用）
        /// </summary>
        住院次数11 = 11,
        /// <summary>
        /// 专家号脉，同 住院次数11
        /// </summary>
        专家号脉 = 11,
        /// <summary>
        /// 外伤标记
        /// </summary>
        外伤标记 = 12,
        /// <summary>
        /// 孕产妇接受生育方式代码（生育/工伤费用类别）
        /// </summary>
        孕产妇接受生育方式代码 = 13,
        /// <summary>
        /// 出生医学证号码
        /// </summary>
        出生医学证号码 = 14,
        /// <summary>
        /// 计划生育服务证号码
        /// </summary>
        计划生育服务证号码 = 15,
        /// <summary>
        /// 出生医院
        /// </summary>
        出生医院 = 16,
        /// <summary>
        /// 发生计划生育费用类别
        /// </summary>
        发生计划生育费用类别 = 17,
        /// <summary>
        /// 生育类别
        /// </summary>
        生育类别 = 18,
        /// <summary>
        /// 生育子女序号（生育/工伤费用类别）
        /// </summary>
        生育子女序号 = 19,
        /// <summary>
        /// 登记操作员姓名
        /// </summary>
        登记操作员姓名20 = 20,
        /// <summary>
        /// 挂号员，同 登记操作员姓名20
        /// </summary>
        挂号员 = 20,
        /// <summary>
        /// 医疗证号
        /// </summary>
        医疗证号21 = 21,
        /// <summary>
        /// 公民身份证号码，同 医疗证号21
        /// </summary>
        公民身份证号码 = 21,
        /// <summary>
        /// HIS工作站名称
        /// </summary>
        HIS工作站名称C36 = 22,
        /// <summary>
        /// 医疗就诊号（门诊上传号），同 HIS工作站名称C36
        /// </summary>
        医疗就诊号_门诊上传号 = 22,
        /// <summary>
        /// 门诊诊断名称
        /// </summary>
        门诊诊断名称 = 23,
        /// <summary>
        /// 房屋编码
        /// </summary>
        房屋编码 = 24
    }

    /// <summary>
    /// 出院登记 2220输入参数索引（14个）
    /// </summary>
    public enum EnumInIndex2220出院登记
    {
        /// <summary>
        /// 住院流水号0
        /// </summary>
        住院流水号0 = 0,
        /// <summary>
        /// 病种分类1
        /// </summary>
        病种分类1 = 1,
        /// <summary>
        /// 入院诊断2
        /// </summary>
        入院诊断2 = 2,
        /// <summary>
        /// 病区3
        /// </summary>
        病区3 = 3,
        /// <summary>
        /// 床号4
        /// </summary>
        床号4 = 4,
        /// <summary>
        /// 操作员5
        /// </summary>
        操作员5 = 5,
        /// <summary>
        /// 出院日期6
        /// </summary>
        出院日期6 = 6,
        /// <summary>
        /// 医保国家统筹类型代码7
        /// </summary>
        医保国家统筹类型代码7 = 7,
        /// <summary>
        /// 出院诊断代码8
        /// </summary>
        出院诊断代码8 = 8,
        /// <summary>
        /// 出院诊断名称9
        /// </summary>
        出院诊断名称9 = 9,
        /// <summary>
        /// 特定病种名称10
        /// </summary>
        特定病种名称10 = 10,
        /// <summary>
        /// 特定病种备注11
        /// </summary>
        特定病种备注11 = 11,
        /// <summary>
        /// 申请类型名称12
        /// </summary>
        申请类型名称12 = 12,
        /// <summary>
        /// 申请类型备注13
        /// </summary>
        申请类型备注13 = 13
    }

    /// <summary>
    /// 登记挂号信息修改 2230输入参数索引（30个）
    /// </summary>
    public enum EnumInIndex2230登记挂号信息修改
    {
        /// <summary>
        /// 就诊流水号1
        /// </summary>
        就诊流水号1 = 0,
        /// <summary>
        /// 医保操作员
        /// </summary>
        医保操作员 = 1,
        /// <summary>
        /// 入院诊断名称
        /// </summary>
        入院诊断名称 = 2,
        /// <summary>
        /// 病人病区名称
        /// </summary>
        病人病区名称 = 3,
        /// <summary>
        /// 床位代码
        /// </summary>
        床位代码 = 4,
        /// <summary>
        /// 医生代码
        /// </summary>
        医生代码 = 5,
        /// <summary>
        /// 医生姓名
        /// </summary>
        医生姓名 = 6,
        /// <summary>
        /// 操作员名称
        /// </summary>
        操作员名称 = 7,
        /// <summary>
        /// 主要诊断代码
        /// </summary>
        主要诊断代码 = 8,
        /// <summary>
        /// 主要诊断名称
        /// </summary>
        主要诊断名称 = 9,
        /// <summary>
        /// 主要诊断类型
        /// </summary>
        主要诊断类型 = 10,
        /// <summary>
        /// 疾病大类
        /// </summary>
        疾病大类 = 11,
        /// <summary>
        /// 疾病分类_特定疾病
        /// </summary>
        疾病分类_特定疾病 = 12,
        /// <summary>
        /// 合并症大类_精神病类型
        /// </summary>
        合并症大类_精神病类型 = 13,
        /// <summary>
        /// 医院自定义门特申报大类
        /// </summary>
        医院自定义门特申报大类 = 14,
        /// <summary>
        /// 医院自定义门特类中类
        /// </summary>
        医院自定义门特类中类 = 15,
        /// <summary>
        /// 是否三级甲等
        /// </summary>
        是否三级甲等 = 16,
        /// <summary>
        /// 备用17
        /// </summary>
        备用17 = 17,
        /// <summary>
        /// 备用18
        /// </summary>
        备用18 = 18,
        /// <summary>
        /// 备用19
        /// </summary>
        备用19 = 19,
        /// <summary>
        /// 备用20
        /// </summary>
        备用20 = 20,
        /// <summary>
        /// 备用21
        /// </summary>
        备用21 = 21,
        /// <summary>
        /// 备用22
        /// </summary>
        备用22 = 22,
        /// <summary>
        /// 备用23
        /// </summary>
        备用23 = 23,
        /// <summary>
        /// 自定义24
        /// </summary>
        自定义24 = 24,
        /// <summary>
        /// 自定义25
        /// </summary>
        自定义25 = 25,
        /// <summary>
        /// 自定义26
        /// </summary>
        自定义26 = 26,
        /// <summary>
        /// 自定义27
        /// </summary>
        自定义27 = 27,
        /// <summary>
        /// 门诊诊断代码
        /// </summary>
        门诊诊断代码 = 28,
        /// <summary>
        /// 门诊诊断名称
        /// </summary>
        门诊诊断名称 = 29
    }

    /// <summary>
    /// 诊断信息维护 2231输入参数索引（8个）
    /// </summary>
    public enum EnumInIndex2231诊断信息维护
    {
        /// <summary>
        /// 就诊流水号
        /// </summary>
        就诊流水号1 = 0,
        /// <summary>
        /// 医保操作员工号
        /// </summary>
        医保操作员工号 = 1,
        /// <summary>
        /// 诊断类别：门诊1、住院2
        /// </summary>
        诊断类别 = 2,
        /// <summary>
        /// 诊断类型：入院2、出院3
        /// </summary>
        诊断类型 = 3,
        /// <summary>
        /// 诊断代码
        /// </summary>
        诊断代码 = 4,
        /// <summary>
        /// 诊断名称
        /// </summary>
        诊断名称 = 5,
        /// <summary>
        /// 诊断简码
        /// </summary>
        诊断简码 = 6,
        /// <summary>
        /// 备注
        /// </summary>
        备注 = 7
    }

    /// <summary>
    /// 登记挂号撤销 2240输入参数索引（5个）
    /// </summary>
    public enum EnumInIndex2240登记挂号撤销
    {
        /// <summary>
        /// 就诊登记ID（登记交易返回的挂号编码）
        /// </summary>
        就诊登记ID0 = 0,
        /// <summary>
        /// 就诊登记ID，同 就诊登记ID0
        /// </summary>
        就诊登记ID = 0,
        /// <summary>
        /// 查询PK（门诊住院流水号）
        /// </summary>
        查询PK_I01 = 1,
        /// <summary>
        /// 住院号，同 查询PK_I01
        /// </summary>
        住院号 = 1,
        /// <summary>
        /// 挂号操作员姓名
        /// </summary>
        挂号操作员姓名C30 = 2,
        /// <summary>
        /// 操作员姓名，同 挂号操作员姓名C30
        /// </summary>
        操作员姓名 = 2,
        /// <summary>
        /// 医疗类别
        /// </summary>
        医疗类别C3医疗类别代码文件计划生育类 = 3,
        /// <summary>
        /// 病人类型，同 医疗类别C3医疗类别代码文件计划生育类
        /// </summary>
        病人类型 = 3,
        /// <summary>
        /// 被撤销登记交易的HIS业务序列号
        /// </summary>
        异地居住类别C5 = 4,
        /// <summary>
        /// 业务交易流水号（被撤销登记交易的HIS业务序列号），同 异地居住类别C5
        /// </summary>
        业务交易流水号 = 4
    }

    /// <summary>
    /// 费用明细上报 2310输入参数索引（31个）
    /// </summary>
    public enum EnumInIndex2310费用明细上报
    {
        /// <summary>
        /// 就诊流水号（就诊登记ID）
        /// </summary>
        就诊流水号1 = 0,
        /// <summary>
        /// 就诊流水号（门诊住院流水号/交易流水号）
        /// </summary>
        就诊流水号2 = 1,
        /// <summary>
        /// 项目类别（中心项目系统类别）
        /// </summary>
        项目类别 = 2,
        /// <summary>
        /// 费用类别（中心费用编码）
        /// </summary>
        费用类别 = 3,
        /// <summary>
        /// 处方号：处方号+处方内序号+交易类型
        /// </summary>
        处方号 = 4,
        /// <summary>
        /// 处方时间 yyyyMMddHHmmss
        /// </summary>
        处方时间 = 5,
        /// <summary>
        /// 医院内部编码
        /// </summary>
        医院内部编码 = 6,
        /// <summary>
        /// 医疗目录内部编码（中心项目编码）
        /// </summary>
        医疗目录内部编码 = 7,
        /// <summary>
        /// 项目名称
        /// </summary>
        项目名称 = 8,
        /// <summary>
        /// 单价（最小单位价格）
        /// </summary>
        单价 = 9,
        /// <summary>
        /// 数量
        /// </summary>
        数量 = 10,
        /// <summary>
        /// 药品剂型
        /// </summary>
        药品剂型 = 11,
        /// <summary>
        /// 规格
        /// </summary>
        规格 = 12,
        /// <summary>
        /// 每次用量
        /// </summary>
        每次用量 = 13,
        /// <summary>
        /// 频次
        /// </summary>
        频次 = 14,
        /// <summary>
        /// 开单医生姓名
        /// </summary>
        开单医生姓名 = 15,
        /// <summary>
        /// 开单医师编码
        /// </summary>
        开单医师编码 = 16,
        /// <summary>
        /// 用法
        /// </summary>
        用法 = 17,
        /// <summary>
        /// 计价单位
        /// </summary>
        计价单位 = 18,
        /// <summary>
        /// 开单科室名称
        /// </summary>
        开单科室名称 = 19,
        /// <summary>
        /// 收费标志：1已收费
        /// </summary>
        收费标志 = 20,
        /// <summary>
        /// 外检标志
        /// </summary>
        外检标志 = 21,
        /// <summary>
        /// 收费操作员
        /// </summary>
        收费操作员 = 22,
        /// <summary>
        /// 剂量单位
        /// </summary>
        剂量单位 = 23,
        /// <summary>
        /// 开单科室编码
        /// </summary>
        开单科室编码 = 24,
        /// <summary>
        /// 批次序号（本次上传内的序号）
        /// </summary>
        批次序号 = 25,
        /// <summary>
        /// 医院总金额
        /// </summary>
        医院总金额 = 26,
        /// <summary>
        /// 检查检验申请单标志
        /// </summary>
        检查检验申请单标志 = 27,
        /// <summary>
        /// 最小单位
        /// </summary>
        最小单位 = 28,
        /// <summary>
        /// 备用
        /// </summary>
        备用29 = 29,
        /// <summary>
        /// 备用
        /// </summary>
        备用30 = 30
    }

    /// <summary>
    /// 费用明细撤销 2320输入参数索引（6个）
    /// </summary>
    public enum EnumInIndex2320费用明细撤销
    {
        /// <summary>
        /// 住院流水号/门诊流水号（就诊登记ID）
        /// </summary>
        住院流水号门诊流水号1 = 0,
        /// <summary>
        /// 住院流水号/门诊流水号（交易流水号）
        /// </summary>
        住院流水号门诊流水号2 = 1,
        /// <summary>
        /// 被撤销上报交易的HIS业务序列号
        /// </summary>
        HIS业务序列号 = 2,
        /// <summary>
        /// 医保每笔费用明细号，空为全部
        /// </summary>
        Si每笔费用明细号 = 3,
        /// <summary>
        /// 经办人
        /// </summary>
        经办人 = 4,
        /// <summary>
        /// 经办科室（事前申请单流水号）
        /// </summary>
        经办科室 = 5
    }

    /// <summary>
    /// 结算 2410输入参数索引（28个）
    /// </summary>
    public enum EnumInIndex2410结算
    {
        /// <summary>
        /// 就诊流水号（就诊登记ID）
        /// </summary>
        就诊流水号1 = 0,
        /// <summary>
        /// 本地交易流水号
        /// </summary>
        本地交易流水号 = 1,
        /// <summary>
        /// 申请结算唯一标识
        /// </summary>
        申请结算唯一标识 = 2,
        /// <summary>
        /// 医疗类别（与登记时一致）
        /// </summary>
        医疗类别 = 3,
        /// <summary>
        /// 结算时间
        /// </summary>
        结算时间 = 4,
        /// <summary>
        /// 出院时间
        /// </summary>
        出院时间 = 5,
        /// <summary>
        /// 中途结算标志：0中途结算 1普通结算 9出院结算
        /// </summary>
        中途结算标志 = 6,
        /// <summary>
        /// 出院诊断编码
        /// </summary>
        出院诊断编码 = 7,
        /// <summary>
        /// 出院诊断名称
        /// </summary>
        出院诊断名称 = 8,
        /// <summary>
        /// 出院情况：0好转 1未好转 2死亡
        /// </summary>
        出院情况 = 9,
        /// <summary>
        /// 病人是否能站立：0能 1不能
        /// </summary>
        病人是否能站立 = 10,
        /// <summary>
        /// 有无工伤证明和交通事故证明：0无 1有
        /// </summary>
        有无工伤证明和交通事故证明 = 11,
        /// <summary>
        /// 有无创收：0无 1有
        /// </summary>
        有无创收 = 12,
        /// <summary>
        /// 是否一线工人：0不是 1是
        /// </summary>
        是否一线工人 = 13,
        /// <summary>
        /// 单病种病种名称
        /// </summary>
        单病种病种名称 = 14,
        /// <summary>
        /// 事前结算标志：0申请结算 1正式结算
        /// </summary>
        事前结算标志 = 15,
        /// <summary>
        /// 出院31天再住院病人标志：0未发生 1已发生
        /// </summary>
        出院31天再住院病人标志 = 16,
        /// <summary>
        /// 经办人
        /// </summary>
        经办人 = 17,
        /// <summary>
        /// 修改人
        /// </summary>
        修改人 = 18,
        /// <summary>
        /// 修改原因
        /// </summary>
        修改原因 = 19,
        /// <summary>
        /// 申请结算批次
        /// </summary>
        申请结算批次 = 20,
        /// <summary>
        /// 发盘单位名称（HIS工作站名称）
        /// </summary>
        发盘单位名称 = 21,
        /// <summary>
        /// 转院标志
        /// </summary>
        转院标志 = 22,
        /// <summary>
        /// 入院时间
        /// </summary>
        入院时间 = 23,
        /// <summary>
        /// 出院情况说明
        /// </summary>
        出院情况说明 = 24,
        /// <summary>
        /// 病理诊断编号
        /// </summary>
        病理诊断编号 = 25,
        /// <summary>
        /// 病理诊断名称
        /// </summary>
        病理诊断名称 = 26,
        /// <summary>
        /// 扩展字段
        /// </summary>
        扩展字段 = 27
    }

    /// <summary>
    /// 预结算 2420输入参数索引（28个，与结算 2410相同）
    /// </summary>
    public enum EnumInIndex2420预结算
    {
        /// <summary>
        /// 就诊流水号（就诊登记ID）
        /// </summary>
        就诊流水号1 = 0,
        /// <summary>
        /// 本地交易流水号
        /// </summary>
        本地交易流水号 = 1,
        /// <summary>
        /// 申请结算唯一标识
        /// </summary>
        申请结算唯一标识 = 2,
        /// <summary>
        /// 医疗类别（与登记时一致）
        /// </summary>
        医疗类别 = 3,
        /// <summary>
        /// 结算时间
        /// </summary>
        结算时间 = 4,
        /// <summary>
        /// 出院时间
        /// </summary>
        出院时间 = 5,
        /// <summary>
        /// 中途结算标志：0中途结算 1普通结算 9出院结算
        /// </summary>
        中途结算标志 = 6,
        /// <summary>
        /// 出院诊断编码
        /// </summary>
        出院诊断编码 = 7,
        /// <summary>
        /// 出院诊断名称
        /// </summary>
        出院诊断名称 = 8,
        /// <summary>
        /// 出院情况：0好转 1未好转 2死亡
        /// </summary>
        出院情况 = 9,
        /// <summary>
        /// 病人是否能站立：0能 1不能
        /// </summary>
        病人是否能站立 = 10,
        /// <summary>
        /// 有无工伤证明和交通事故证明：0无 1有
        /// </summary>
        有无工伤证明和交通事故证明 = 11,
        /// <summary>
        /// 有无创收：0无 1有
        /// </summary>
        有无创收 = 12,
        /// <summary>
        /// 是否一线工人：0不是 1是
        /// </summary>
        是否一线工人 = 13,
        /// <summary>
        /// 单病种病种名称
        /// </summary>
        单病种病种名称 = 14,
        /// <summary>
        /// 事前结算标志：0申请结算 1正式结算
        /// </summary>
        事前结算标志 = 15,
        /// <summary>
        /// 出院31天再住院病人标志：0未发生 1已发生
        /// </summary>
        出院31天再住院病人标志 = 16,
        /// <summary>
        /// 经办人
        /// </summary>
        经办人 = 17,
        /// <summary>
        /// 修改人
        /// </summary>
        修改人 = 18,
        /// <summary>
        /// 修改原因
        /// </summary>
        修改原因 = 19,
        /// <summary>
        /// 申请结算批次
        /// </summary>
        申请结算批次 = 20,
        /// <summary>
        /// 发盘单位名称（HIS工作站名称）
        /// </summary>
        发盘单位名称 = 21,
        /// <summary>
        /// 转院标志
        /// </summary>
        转院标志 = 22,
        /// <summary>
        /// 入院时间
        /// </summary>
        入院时间 = 23,
        /// <summary>
        /// 出院情况说明
        /// </summary>
        出院情况说明 = 24,
        /// <summary>
        /// 病理诊断编号
        /// </summary>
        病理诊断编号 = 25,
        /// <summary>
        /// 病理诊断名称
        /// </summary>
        病理诊断名称 = 26,
        /// <summary>
        /// 扩展字段
        /// </summary>
        扩展字段 = 27
    }

    /// <summary>
    /// 结算冲正 2421输入参数索引（4个）
    /// </summary>
    public enum EnumInIndex2421结算冲正
    {
        /// <summary>
        /// 被冲正的业务交易编码
        /// </summary>
        冲正业务交易编码0 = 0,
        /// <summary>
        /// 被冲正交易的HIS业务序列号
        /// </summary>
        原HIS业务序列号1 = 1,
        /// <summary>
        /// 冲正标志：02撤销
        /// </summary>
        冲正标志2 = 2,
        /// <summary>
        /// 发盘单位名称（HIS工作站名称）
        /// </summary>
        发盘单位名称3 = 3
    }

    /// <summary>
    /// 结算撤销 2430输入参数索引（7个）
    /// </summary>
    public enum EnumInIndex2430结算撤销
    {
        /// <summary>
        /// 计费流水号（结算返回的本次计费流水号）
        /// </summary>
        就诊流水号1 = 0,
        /// <summary>
        /// 就诊流水号（卡号/门诊住院流水号）
        /// </summary>
        就诊流水号2 = 1,
        /// <summary>
        /// 申请结算唯一标识
        /// </summary>
        申请结算唯一标识 = 2,
        /// <summary>
        /// 备用
        /// </summary>
        备用 = 3,
        /// <summary>
        /// 经办人
        /// </summary>
        经办人 = 4,
        /// <summary>
        /// 打印标志：1按发票打印下载
        /// </summary>
        打印标志 = 5,
        /// <summary>
        /// 发盘单位名称（HIS工作站名称）
        /// </summary>
        发盘单位名称 = 6
    }

    /// <summary>
    /// 费用结算确认 2440输入参数索引（5个）
    /// </summary>
    public enum EnumInIndex2440费用结算确认
    {
        /// <summary>
        /// 费用结算ID0
        /// </summary>
        费用结算ID0 = 0,
        /// <summary>
        /// 住院号1
        /// </summary>
        住院号1 = 1,
        /// <summary>
        /// 发票号2
        /// </summary>
        发票号2 = 2,
        /// <summary>
        /// 操作员姓名3
        /// </summary>
        操作员姓名3 = 3,
        /// <summary>
        /// 确认标志4
        /// </summary>
        确认标志4 = 4
    }

    /// <summary>
    /// 请求结算 2450输入参数索引（4个）
    /// </summary>
    public enum EnumInIndex2450请求结算
    {
        /// <summary>
        /// 就诊流水号（住院号）
        /// </summary>
        就诊流水号0 = 0,
        /// <summary>
        /// 请求结算流水号：Y+时间+毫秒
        /// </summary>
        请求结算流水号1 = 1,
        /// <summary>
        /// 请求时间：时间+毫秒
        /// </summary>
        请求时间2 = 2,
        /// <summary>
        /// 操作员姓名
        /// </summary>
        操作员姓名3 = 3
    }

    /// <summary>
    /// 结算信息查询 2540输入参数索引（2个）
    /// </summary>
    public enum EnumInIndex2540结算信息查询
    {
        /// <summary>
        /// 就诊流水号（交易流水号）
        /// </summary>
        就诊流水号0 = 0,
        /// <summary>
        /// 申请结算唯一标识
        /// </summary>
        申请结算唯一标识1 = 1
    }

    /// <summary>
    /// 门诊收费预结算 2710输入参数索引（16个）
    /// </summary>
    public enum EnumInIndex2710门诊收费预结算
    {
        /// <summary>
        /// 就诊流水号（就诊登记ID）
        /// </summary>
        就诊流水号1 = 0,
        /// <summary>
        /// 就诊流水号（门诊住院流水号）
        /// </summary>
        就诊流水号2 = 1,
        /// <summary>
        /// 申请结算唯一标识
        /// </summary>
        申请结算唯一标识 = 2,
        /// <summary>
        /// 医疗类别
        /// </summary>
        医疗类别 = 3,
        /// <summary>
        /// 结算时间
        /// </summary>
        结算时间 = 4,
        /// <summary>
        /// 备用
        /// </summary>
        备用5 = 5,
        /// <summary>
        /// 备用
        /// </summary>
        备用6 = 6,
        /// <summary>
        /// 备用
        /// </summary>
        备用7 = 7,
        /// <summary>
        /// 备用
        /// </summary>
        备用8 = 8,
        /// <summary>
        /// 事前结算标志：1正式结算
        /// </summary>
        事前结算标志 = 9,
        /// <summary>
        /// 再住院标志
        /// </summary>
        再住院标志 = 10,
        /// <summary>
        /// 经办人
        /// </summary>
        经办人 = 11,
        /// <summary>
        /// 备用
        /// </summary>
        备用12 = 12,
        /// <summary>
        /// 备用
        /// </summary>
        备用13 = 13,
        /// <summary>
        /// 备用
        /// </summary>
        备用14 = 14,
        /// <summary>
        /// 发盘单位名称（HIS工作站名称）
        /// </summary>
        发盘单位名称 = 15
    }

    /// <summary>
    /// 医院项目对照上报 3300输入参数索引（15个，与 SICompare 的属性一致）
    /// </summary>
    public enum EnumInIndex3300医院项目对照上报
    {
        /// <summary>
        /// 收费项目种类0
        /// </summary>
        收费项目种类0 = 0,
        /// <summary>
        /// 中心编码1
        /// </summary>
        中心编码1 = 1,
        /// <summary>
        /// 医院项目内码2
        /// </summary>
        医院项目内码2 = 2,
        /// <summary>
        /// 医院项目名称3
        /// </summary>
        医院项目名称3 = 3,
        /// <summary>
        /// 定点医疗机构药品剂型4
        /// </summary>
        定点医疗机构药品剂型4 = 4,
        /// <summary>
        /// 规格5
        /// </summary>
        规格5 = 5,
        /// <summary>
        /// 医院端价格6
        /// </summary>
        医院端价格6 = 6,
        /// <summary>
        /// 医院端产地7
        /// </summary>
        医院端产地7 = 7,
        /// <summary>
        /// 对照经办人8
        /// </summary>
        对照经办人8 = 8,
        /// <summary>
        /// 对照操作时间9
        /// </summary>
        对照操作时间9 = 9,
        /// <summary>
        /// 开始日期10
        /// </summary>
        开始日期10 = 10,
        /// <summary>
        /// 终止日期11
        /// </summary>
        终止日期11 = 11,
        /// <summary>
        /// 收费类别12
        /// </summary>
        收费类别12 = 12,
        /// <summary>
        /// 药厂名称13
        /// </summary>
        药厂名称13 = 13,
        /// <summary>
        /// 国药准字14
        /// </summary>
        国药准字14 = 14
    }

    /// <summary>
    /// 业务结束处理“更新登记交易流水号信息”的参数索引（5个，存于回滚对象的 Memo）
    /// </summary>
    public enum EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息
    {
        /// <summary>
        /// 住院号（医院门诊号）
        /// </summary>
        住院号 = 0,
        /// <summary>
        /// 医疗类别（合同单位）
        /// </summary>
        医疗类别 = 1,
        /// <summary>
        /// 业务流水号
        /// </summary>
        业务流水号 = 2,
        /// <summary>
        /// 参保状态
        /// </summary>
        参保状态 = 3,
        /// <summary>
        /// HIS业务序列号
        /// </summary>
        HIS业务序列号 = 4
    }

    /// <summary>
    /// 交易入参报文各节点索引（8个，^ 分隔，与 BizInParam 的节点一致）
    /// </summary>
    public enum EnumIndex交易入参
    {
        /// <summary>
        /// 交易编号（ProcessKind）
        /// </summary>
        交易编号 = 0,
        /// <summary>
        /// 医院编号（HospitalNO）
        /// </summary>
        医院编号 = 1,
        /// <summary>
        /// 操作员编号（OperCode）
        /// </summary>
        操作员编号 = 2,
        /// <summary>
        /// 签到序列号（BizCycleNO）
        /// </summary>
        签到序列号 = 3,
        /// <summary>
        /// HIS业务序列号（HISBizSeqNO）
        /// </summary>
        HIS业务序列号 = 4,
        /// <summary>
        /// 交易流水号（SysCode 节点）
        /// </summary>
        交易流水号 = 5,
        /// <summary>
        /// 备用（Parameter 节点）
        /// </summary>
        备用 = 6,
        /// <summary>
        /// 规则索引值（IsConnect 节点）
        /// </summary>
        规则索引值 = 7
    }
    #endregion
}
