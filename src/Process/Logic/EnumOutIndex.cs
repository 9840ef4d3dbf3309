namespace SyleLor.Process.Logic
{
    #region 输出信息索引
    /// <summary>
    /// 费用明细信息查询 1200输出文件（GB2312，每行一条明细，字段以制表符分隔，至少27个字段）显示列索引（11列）
    /// 列名用中心文件的字段名；括号内为取自文件的字段序号
    /// </summary>
    public enum EnumOutIndex1200费用明细信息查询_文件格式
    {
        /// <summary>
        /// 医保项目等级（文件字段13；3 为自费，整行红色显示）
        /// </summary>
        medinsur_indi_code = 0,
        /// <summary>
        /// 费用发生时间（文件字段5）
        /// </summary>
        fee_time = 1,
        /// <summary>
        /// 中心项目编码（文件字段7）
        /// </summary>
        item_code = 2,
        /// <summary>
        /// 中心项目名称（文件字段26）
        /// </summary>
        item_name = 3,
        /// <summary>
        /// 单价（文件字段15）
        /// </summary>
        price = 4,
        /// <summary>
        /// 数量（文件字段16）
        /// </summary>
        quantity = 5,
        /// <summary>
        /// 金额（文件字段17；合计行累加此列）
        /// </summary>
        amount = 6,
        /// <summary>
        /// 自付金额（文件字段18）
        /// </summary>
        selfpay_amount = 7,
        /// <summary>
        /// 自付比例（文件字段21；1.0000 为全自付，整行红色显示）
        /// </summary>
        ships = 8,
        /// <summary>
        /// 自费金额（文件字段20）
        /// </summary>
        ownpay_amount = 9,
        /// <summary>
        /// 上传时间（文件字段10）
        /// </summary>
        upload_time = 10
    }

    /// <summary>
    /// 批量数据查询下载 1300药品信息下载文件字段索引（46个，与 SIDrugItem 的属性一致）
    /// </summary>
    public enum EnumOutIndex1300批量数据查询下载_药品信息下载文件
    {
        /// <summary>
        /// 药品编码0
        /// </summary>
        药品编码0 = 0,
        /// <summary>
        /// 中文名称1
        /// </summary>
        中文名称1 = 1,
        /// <summary>
        /// 英文名称2
        /// </summary>
        英文名称2 = 2,
        /// <summary>
        /// 拼音助记码3
        /// </summary>
        拼音助记码3 = 3,
        /// <summary>
        /// 五笔助记码4
        /// </summary>
        五笔助记码4 = 4,
        /// <summary>
        /// 收费类别5
        /// </summary>
        收费类别5 = 5,
        /// <summary>
        /// 收费项目等级6
        /// </summary>
        收费项目等级6 = 6,
        /// <summary>
        /// 处方药标志7
        /// </summary>
        处方药标志7 = 7,
        /// <summary>
        /// 药品剂量单位8
        /// </summary>
        药品剂量单位8 = 8,
        /// <summary>
        /// 剂型9
        /// </summary>
        剂型9 = 9,
        /// <summary>
        /// 每次用量10
        /// </summary>
        每次用量10 = 10,
        /// <summary>
        /// 使用频次11
        /// </summary>
        使用频次11 = 11,
        /// <summary>
        /// 单位12
        /// </summary>
        单位12 = 12,
        /// <summary>
        /// 规格13
        /// </summary>
        规格13 = 13,
        /// <summary>
        /// 院内制剂标志14
        /// </summary>
        院内制剂标志14 = 14,
        /// <summary>
        /// 定点医疗机构编号15
        /// </summary>
        定点医疗机构编号15 = 15,
        /// <summary>
        /// 用法16
        /// </summary>
        用法16 = 16,
        /// <summary>
        /// 限定天数17
        /// </summary>
        限定天数17 = 17,
        /// <summary>
        /// 药厂名称18
        /// </summary>
        药厂名称18 = 18,
        /// <summary>
        /// 国药准字19
        /// </summary>
        国药准字19 = 19,
        /// <summary>
        /// 限制使用范围20
        /// </summary>
        限制使用范围20 = 20,
        /// <summary>
        /// 是否需要审批标志21
        /// </summary>
        是否需要审批标志21 = 21,
        /// <summary>
        /// 限制用药标志22
        /// </summary>
        限制用药标志22 = 22,
        /// <summary>
        /// 最小医院等级23
        /// </summary>
        最小医院等级23 = 23,
        /// <summary>
        /// 最小医师等级24
        /// </summary>
        最小医师等级24 = 24,
        /// <summary>
        /// 工伤使用标志25
        /// </summary>
        工伤使用标志25 = 25,
        /// <summary>
        /// 生育使用标志26
        /// </summary>
        生育使用标志26 = 26,
        /// <summary>
        /// 开始时间27
        /// </summary>
        开始时间27 = 27,
        /// <summary>
        /// 终止时间28
        /// </summary>
        终止时间28 = 28,
        /// <summary>
        /// 有效标志29
        /// </summary>
        有效标志29 = 29,
        /// <summary>
        /// 备注30
        /// </summary>
        备注30 = 30,
        /// <summary>
        /// 经办人31
        /// </summary>
        经办人31 = 31,
        /// <summary>
        /// 经办日期32
        /// </summary>
        经办日期32 = 32,
        /// <summary>
        /// 基本医疗使用标志33
        /// </summary>
        基本医疗使用标志33 = 33,
        /// <summary>
        /// 国家目录编码34
        /// </summary>
        国家目录编码34 = 34,
        /// <summary>
        /// 医保自付比例35
        /// </summary>
        医保自付比例35 = 35,
        /// <summary>
        /// 中草药管理办法36
        /// </summary>
        中草药管理办法36 = 36,
        /// <summary>
        /// 草药单复方标志37
        /// </summary>
        草药单复方标志37 = 37,
        /// <summary>
        /// 单处方限制数量38
        /// </summary>
        单处方限制数量38 = 38,
        /// <summary>
        /// 一级医院限价39
        /// </summary>
        一级医院限价39 = 39,
        /// <summary>
        /// 二级医院限价40
        /// </summary>
        二级医院限价40 = 40,
        /// <summary>
        /// 三级医院限价41
        /// </summary>
        三级医院限价41 = 41,
        /// <summary>
        /// 工伤收费项目等级42
        /// </summary>
        工伤收费项目等级42 = 42,
        /// <summary>
        /// 生育收费项目等级43
        /// </summary>
        生育收费项目等级43 = 43,
        /// <summary>
        /// 工伤自付比例44
        /// </summary>
        工伤自付比例44 = 44,
        /// <summary>
        /// 生育自付比例45
        /// </summary>
        生育自付比例45 = 45
    }

    /// <summary>
    /// 批量数据查询下载 1300诊疗项目下载文件字段索引（37个，与 SIUndrugItem 的属性一致）
    /// </summary>
    public enum EnumOutIndex1300批量数据查询下载_诊疗项目下载文件
    {
        /// <summary>
        /// 诊疗项目编码0
        /// </summary>
        诊疗项目编码0 = 0,
        /// <summary>
        /// 项目名称1
        /// </summary>
        项目名称1 = 1,
        /// <summary>
        /// 拼音助记码2
        /// </summary>
        拼音助记码2 = 2,
        /// <summary>
        /// 五笔助记码3
        /// </summary>
        五笔助记码3 = 3,
        /// <summary>
        /// 是否需要审批标志4
        /// </summary>
        是否需要审批标志4 = 4,
        /// <summary>
        /// 最小医院等级5
        /// </summary>
        最小医院等级5 = 5,
        /// <summary>
        /// 最小医师等级6
        /// </summary>
        最小医师等级6 = 6,
        /// <summary>
        /// 工伤使用标志7
        /// </summary>
        工伤使用标志7 = 7,
        /// <summary>
        /// 生育使用标志8
        /// </summary>
        生育使用标志8 = 8,
        /// <summary>
        /// 开始日期9
        /// </summary>
        开始日期9 = 9,
        /// <summary>
        /// 终止日期10
        /// </summary>
        终止日期10 = 10,
        /// <summary>
        /// 有效标志11
        /// </summary>
        有效标志11 = 11,
        /// <summary>
        /// 备注12
        /// </summary>
        备注12 = 12,
        /// <summary>
        /// 收费类别13
        /// </summary>
        收费类别13 = 13,
        /// <summary>
        /// 收费项目等级14
        /// </summary>
        收费项目等级14 = 14,
        /// <summary>
        /// 最高限价15
        /// </summary>
        最高限价15 = 15,
        /// <summary>
        /// 单位16
        /// </summary>
        单位16 = 16,
        /// <summary>
        /// 生产厂家17
        /// </summary>
        生产厂家17 = 17,
        /// <summary>
        /// 限制使用范围18
        /// </summary>
        限制使用范围18 = 18,
        /// <summary>
        /// 规格19
        /// </summary>
        规格19 = 19,
        /// <summary>
        /// 价格20
        /// </summary>
        价格20 = 20,
        /// <summary>
        /// 使用单位21
        /// </summary>
        使用单位21 = 21,
        /// <summary>
        /// 经办人22
        /// </summary>
        经办人22 = 22,
        /// <summary>
        /// 经办日期23
        /// </summary>
        经办日期23 = 23,
        /// <summary>
        /// 医保自付比例24
        /// </summary>
        医保自付比例24 = 24,
        /// <summary>
        /// 工伤自付比例25
        /// </summary>
        工伤自付比例25 = 25,
        /// <summary>
        /// 生育自付比例26
        /// </summary>
        生育自付比例26 = 26,
        /// <summary>
        /// 一级医院限价27
        /// </summary>
        一级医院限价27 = 27,
        /// <summary>
        /// 二级医院限价28
        /// </summary>
        二级医院限价28 = 28,
        /// <summary>
        /// 三级医院限价29
        /// </summary>
        三级医院限价29 = 29,
        /// <summary>
        /// 门诊限价上浮比例30
        /// </summary>
        门诊限价上浮比例30 = 30,
        /// <summary>
        /// 国家目录编码31
        /// </summary>
        国家目录编码31 = 31,
        /// <summary>
        /// 住院限价上浮比例32
        /// </summary>
        住院限价上浮比例32 = 32,
        /// <summary>
        /// 工伤收费项目等级33
        /// </summary>
        工伤收费项目等级33 = 33,
        /// <summary>
        /// 生育收费项目等级34
        /// </summary>
        生育收费项目等级34 = 34,
        /// <summary>
        /// 特检特制标志35
        /// </summary>
        特检特制标志35 = 35,
        /// <summary>
        /// 居民使用标志36
        /// </summary>
        居民使用标志36 = 36
    }

    /// <summary>
    /// 批量数据查询下载 1300服务设施下载文件字段索引（23个，与 SIServiceItem 的属性一致）
    /// </summary>
    public enum EnumOutIndex1300批量数据查询下载_服务设施下载文件
    {
        /// <summary>
        /// 医疗服务设施编码0
        /// </summary>
        医疗服务设施编码0 = 0,
        /// <summary>
        /// 服务设施名称1
        /// </summary>
        服务设施名称1 = 1,
        /// <summary>
        /// 拼音助记码2
        /// </summary>
        拼音助记码2 = 2,
        /// <summary>
        /// 五笔助记码3
        /// </summary>
        五笔助记码3 = 3,
        /// <summary>
        /// 是否需要审批标志4
        /// </summary>
        是否需要审批标志4 = 4,
        /// <summary>
        /// 最小医院等级5
        /// </summary>
        最小医院等级5 = 5,
        /// <summary>
        /// 最小医师等级6
        /// </summary>
        最小医师等级6 = 6,
        /// <summary>
        /// 工伤使用标志7
        /// </summary>
        工伤使用标志7 = 7,
        /// <summary>
        /// 生育使用标志8
        /// </summary>
        生育使用标志8 = 8,
        /// <summary>
        /// 备注9
        /// </summary>
        备注9 = 9,
        /// <summary>
        /// 开始时间10
        /// </summary>
        开始时间10 = 10,
        /// <summary>
        /// 终止时间11
        /// </summary>
        终止时间11 = 11,
        /// <summary>
        /// 有效标志12
        /// </summary>
        有效标志12 = 12,
        /// <summary>
        /// 收费类别13
        /// </summary>
        收费类别13 = 13,
        /// <summary>
        /// 收费项目等级14
        /// </summary>
        收费项目等级14 = 14,
        /// <summary>
        /// 病床等级15
        /// </summary>
        病床等级15 = 15,
        /// <summary>
        /// 支付标准16
        /// </summary>
        支付标准16 = 16,
        /// <summary>
        /// 最高限价17
        /// </summary>
        最高限价17 = 17,
        /// <summary>
        /// 经办人18
        /// </summary>
        经办人18 = 18,
        /// <summary>
        /// 经办时间19
        /// </summary>
        经办时间19 = 19,
        /// <summary>
        /// 限制使用范围20
        /// </summary>
        限制使用范围20 = 20,
        /// <summary>
        /// 国家目录编码21
        /// </summary>
        国家目录编码21 = 21,
        /// <summary>
        /// 基本医疗使用标志22
        /// </summary>
        基本医疗使用标志22 = 22
    }

    /// <summary>
    /// 批量数据查询下载 1300疾病信息下载文件字段索引（23个，与 SIDiagnose 的属性一致）
    /// </summary>
    public enum EnumOutIndex1300批量数据查询下载_疾病信息下载文件
    {
        /// <summary>
        /// 疾病编码0
        /// </summary>
        疾病编码0 = 0,
        /// <summary>
        /// 疾病名称1
        /// </summary>
        疾病名称1 = 1,
        /// <summary>
        /// 开始时间2
        /// </summary>
        开始时间2 = 2,
        /// <summary>
        /// 终止时间3
        /// </summary>
        终止时间3 = 3,
        /// <summary>
        /// 拼音助记码4
        /// </summary>
        拼音助记码4 = 4,
        /// <summary>
        /// 五笔助记码5
        /// </summary>
        五笔助记码5 = 5,
        /// <summary>
        /// 有效标志6
        /// </summary>
        有效标志6 = 6,
        /// <summary>
        /// 工伤使用标志7
        /// </summary>
        工伤使用标志7 = 7,
        /// <summary>
        /// 生育使用标志8
        /// </summary>
        生育使用标志8 = 8,
        /// <summary>
        /// 疾病种类9
        /// </summary>
        疾病种类9 = 9,
        /// <summary>
        /// 病种类别10
        /// </summary>
        病种类别10 = 10,
        /// <summary>
        /// 特病分类11
        /// </summary>
        特病分类11 = 11,
        /// <summary>
        /// 日间病床病种分类12
        /// </summary>
        日间病床病种分类12 = 12,
        /// <summary>
        /// 经办人13
        /// </summary>
        经办人13 = 13,
        /// <summary>
        /// 经办时间14
        /// </summary>
        经办时间14 = 14,
        /// <summary>
        /// 备注15
        /// </summary>
        备注15 = 15,
        /// <summary>
        /// 是否使用治疗方案16
        /// </summary>
        是否使用治疗方案16 = 16,
        /// <summary>
        /// 绑定起付标准标识17
        /// </summary>
        绑定起付标准标识17 = 17,
        /// <summary>
        /// 离休人员使用标志18
        /// </summary>
        离休人员使用标志18 = 18,
        /// <summary>
        /// 是否允许先住院再特病19
        /// </summary>
        是否允许先住院再特病19 = 19,
        /// <summary>
        /// 限额类型20
        /// </summary>
        限额类型20 = 20,
        /// <summary>
        /// 限价金额21
        /// </summary>
        限价金额21 = 21,
        /// <summary>
        /// 是否扣起付金额22
        /// </summary>
        是否扣起付金额22 = 22
    }

    /// <summary>
    /// 批量数据查询下载 1300收费大类信息下载文件字段索引（4个）
    /// </summary>
    public enum EnumOutIndex1300批量数据查询下载_收费大类信息下载文件
    {
        /// <summary>
        /// 费用类别编码0
        /// </summary>
        费用类别编码0 = 0,
        /// <summary>
        /// 费用类别名称1
        /// </summary>
        费用类别名称1 = 1,
        /// <summary>
        /// 助记码2
        /// </summary>
        助记码2 = 2,
        /// <summary>
        /// 备注3
        /// </summary>
        备注3 = 3
    }

    /// <summary>
    /// 批量数据查询下载 1300病种定额信息下载文件字段索引（9个，与 SIDiagnoseSet 的属性一致）
    /// </summary>
    public enum EnumOutIndex1300批量数据查询下载_病种定额信息下载文件
    {
        /// <summary>
        /// 特病分类0
        /// </summary>
        特病分类0 = 0,
        /// <summary>
        /// 医院等级1
        /// </summary>
        医院等级1 = 1,
        /// <summary>
        /// 限额类型2
        /// </summary>
        限额类型2 = 2,
        /// <summary>
        /// 病种限价金额3
        /// </summary>
        病种限价金额3 = 3,
        /// <summary>
        /// 开始时间4
        /// </summary>
        开始时间4 = 4,
        /// <summary>
        /// 终止时间5
        /// </summary>
        终止时间5 = 5,
        /// <summary>
        /// 经办日期6
        /// </summary>
        经办日期6 = 6,
        /// <summary>
        /// 经办人7
        /// </summary>
        经办人7 = 7,
        /// <summary>
        /// 统筹区号8
        /// </summary>
        统筹区号8 = 8
    }

    /// <summary>
    /// 个人基本信息及账户信息查询 1400输出信息索引（42个，每条记录以 | 分隔，多条记录以 $ 分隔）
    /// 0～30 与读卡 2100 相同
    /// </summary>
    public enum EnumOutIndex1400个人基本信息及账户信息查询
    {
        /// <summary>
        /// 个人编号
        /// </summary>
        个人编号0 = 0,
        /// <summary>
        /// 单位编号
        /// </summary>
        单位编号1 = 1,
        /// <summary>
        /// 身份证号
        /// </summary>
        身份证号2 = 2,
        /// <summary>
        /// 姓名
        /// </summary>
        姓名3 = 3,
        /// <summary>
        /// 性别
        /// </summary>
        性别4 = 4,
        /// <summary>
        /// 民族
        /// </summary>
        民族5 = 5,
        /// <summary>
        /// 出生日期 yyyyMMdd
        /// </summary>
        出生日期6 = 6,
        /// <summary>
        /// 社会保障卡卡号
        /// </summary>
        社会保障卡卡号7 = 7,
        /// <summary>
        /// 人员身份
        /// </summary>
        人员身份8 = 8,
        /// <summary>
        /// 统筹区号
        /// </summary>
        统筹区号9 = 9,
        /// <summary>
        /// 医疗人员类别
        /// </summary>
        医疗人员类别10 = 10,
        /// <summary>
        /// 医疗证号
        /// </summary>
        医疗证号11 = 11,
        /// <summary>
        /// 参保状态
        /// </summary>
        参保状态12 = 12,
        /// <summary>
        /// 异地人员标志
        /// </summary>
        异地人员标志13 = 13,
        /// <summary>
        /// 基金类型（险种类型代码，再次检索时作为险种类型入参）
        /// </summary>
        基金类型14 = 14,
        /// <summary>
        /// 年度
        /// </summary>
        年度15 = 15,
        /// <summary>
        /// 在院状态
        /// </summary>
        在院状态16 = 16,
        /// <summary>
        /// 帐户余额
        /// </summary>
        帐户余额17 = 17,
        /// <summary>
        /// 本年医疗费累计
        /// </summary>
        本年医疗费累计18 = 18,
        /// <summary>
        /// 本年帐户支出累计
        /// </summary>
        本年帐户支出累计19 = 19,
        /// <summary>
        /// 本年统筹支出累计
        /// </summary>
        本年统筹支出累计20 = 20,
        /// <summary>
        /// 本年大病支付累计
        /// </summary>
        本年大病支付累计21 = 21,
        /// <summary>
        /// 伤残军人补助累计
        /// </summary>
        伤残军人补助累计22 = 22,
        /// <summary>
        /// 进入统筹费用累计
        /// </summary>
        进入统筹费用累计23 = 23,
        /// <summary>
        /// 进入大病费用累计
        /// </summary>
        进入大病费用累计24 = 24,
        /// <summary>
        /// 进入公补费用累计
        /// </summary>
        进入公补费用累计25 = 25,
        /// <summary>
        /// 本年起付标准累计
        /// </summary>
        本年起付标准累计26 = 26,
        /// <summary>
        /// 本年住院次数累计
        /// </summary>
        本年住院次数累计27 = 27,
        /// <summary>
        /// 公补自付累计
        /// </summary>
        公补自付累计28 = 28,
        /// <summary>
        /// 所属系统标识（SysCode）
        /// </summary>
        所属系统标识29 = 29,
        /// <summary>
        /// 单位名称
        /// </summary>
        单位名称30 = 30,
        /// <summary>
        /// 家庭编号
        /// </summary>
        家庭编号31 = 31,
        /// <summary>
        /// 联系电话
        /// </summary>
        联系电话32 = 32,
        /// <summary>
        /// 家庭地址
        /// </summary>
        家庭地址33 = 33,
        /// <summary>
        /// 参保日期
        /// </summary>
        参保日期34 = 34,
        /// <summary>
        /// 参加工作日期
        /// </summary>
        参加工作日期35 = 35,
        /// <summary>
        /// 缴费年限
        /// </summary>
        缴费年限36 = 36,
        /// <summary>
        /// 退休标志
        /// </summary>
        退休标志37 = 37,
        /// <summary>
        /// 本年门诊次数
        /// </summary>
        本年门诊次数38 = 38,
        /// <summary>
        /// 卡状态
        /// </summary>
        卡状态39 = 39,
        /// <summary>
        /// 密码修改时间
        /// </summary>
        密码修改时间40 = 40,
        /// <summary>
        /// 参保状态说明
        /// </summary>
        参保状态说明41 = 41
    }
    #endregion
}
