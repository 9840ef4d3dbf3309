namespace SyleLor.Process.Logic
{
    #region 操作类型定义
    /// <summary>
    /// 交易编码定义
    /// </summary>
    public enum EnumProcessKind
    {

        /// <summary>
        /// 读CPU卡
        /// </summary>
        读CPU卡2100 = 2100,

        /// <summary>
        /// 修改CPU卡密码
        /// </summary>
        修改CPU卡密码2110 = 2110,

        /// <summary>
        /// 无卡人员获取基本信息
        /// </summary>
        无卡人员获取基本信息2140 = 2140,

        /// <summary>
        /// 读磁条卡
        /// </summary>
        读磁条卡2150 = 2150,

        /// <summary>
        /// 修改磁条卡的密码
        /// </summary>
        修改磁条卡密码2160 = 2160,

        /// <summary>
        /// 修改无卡人员密码
        /// </summary>
        修改无卡人员密码2170 = 2170,

        /// <summary>
        /// 门诊住院登记
        /// </summary>
        门诊住院登记2210 = 2210,

        /// <summary>
        /// 出院登记
        /// </summary>
        出院登记2220 = 2220,

        /// <summary>
        /// 登记挂号信息修改
        /// </summary>
        登记挂号信息修改2230 = 2230,
        
        /// <summary>
        /// 登记挂号撤销
        /// </summary>
        登记挂号撤销2240 = 2240,
        /// <summary>
        /// 登记挂号冲正
        /// </summary>
        登记挂号冲正2250 = 2250,

        /// <summary>
        /// 费用明细上报
        /// </summary>
        费用明细上报2310 = 2310,

        /// <summary>
        /// 费用明细撤销
        /// </summary>
        费用明细撤销2320 = 2320,

        /// <summary>
        /// 费用明细更改
        /// </summary>
        费用明细更改2330 = 2330,

        /// <summary>
        /// 结算
        /// </summary>
        结算2410 = 2410,

        /// <summary>
        /// 预结算
        /// </summary>
        预结算2420 = 2420,

        /// <summary>
        /// 结算撤销
        /// </summary>
        结算撤销2430 = 2430,

        /// <summary>
        /// 结算冲正
        /// </summary>
        结算冲正2421 = 2421,

        /// <summary>
        /// 费用结算确认
        /// </summary>
        费用结算确认2440 = 2440,

        /// <summary>
        /// 请求结算
        /// </summary>
        请求结算2450 = 2450,

        /// <summary>
        /// 结算信息查询
        /// </summary>
        结算信息查询2540 = 2540,

        /// <summary>
        /// 药店收费预结算
        /// </summary>
        药店收费预结算2610 = 2610,

        /// <summary>
        /// 药店收费结算
        /// </summary>
        药店收费结算2620 = 2620,

        /// <summary>
        /// 门诊收费预结算
        /// </summary>
        门诊收费预结算2710 = 2710,

        /// <summary>
        /// 门诊收费结算
        /// </summary>
        门诊收费结算2720 = 2720,
        /// <summary>
        /// 医院审批信息上报
        /// </summary>
        医院审批信息上报3110 = 3110,
        /// <summary>
        /// 医院审批信息上报撤销
        /// </summary>
        医院审批信息上报撤销3120 = 3120,
        /// <summary>
        /// 医院项目对照上报
        /// </summary>
        医院项目对照上报3300 = 3300,
        
        /// <summary>
        /// 医院项目对照上报撤销
        /// </summary>
        医院项目对照上报撤销3460 = 3460,
        /// <summary>
        /// 医院项目医生上报信息
        /// </summary>
        医院项目医生上报信息3220 = 3220,
        /// <summary>
        /// 医疗费用信息查询
        /// </summary>
        医疗费用信息查询1100 = 1100,
        /// <summary>
        /// Transaction code 1101. Its name shares the text 结算信息查询 with 结算信息查询2540, and only the
        /// digit suffix tells them apart. Lookups by member name must use the full name with the
        /// suffix, and the suffix must stay equal to the value, as it does for every other coded
        /// member here.
        /// </summary>
        结算信息查询1101 = 1101,
        /// <summary>
        /// 医疗费用信息汇总
        /// </summary>
        医疗费用信息汇总1110 = 1110,

        /// <summary>
        /// 费用明细对账请求
        /// </summary>
        明细对帐请求1210 = 1210,

        /// <summary>
        /// 费用明细信息查询
        /// </summary>
        费用明细信息查询1200 = 1200,

        /// <summary>
        /// 批量下载
        /// </summary>
        信息批量下载1300 = 1300,

        /// <summary>
        /// 查询个人基本信息及账户信息
        /// </summary>
        个人基本信息及账户信息查询1400 = 1400,

        /// <summary>
        /// 查询医疗待遇资格
        /// </summary>
        查询医疗待遇资格1500 = 1500,

        /// <summary>
        /// 个人审批信息查询
        /// </summary>
        个人审批信息查询1600 = 1600,

        /// <summary>
        /// 住院登记信息查询
        /// </summary>
        住院登记信息查询1700 = 1700,

        /// <summary>
        /// 身份证号查询
        /// </summary>
        身份证号查询1800 = 1800,

        /// <summary>
        /// 当天消费查询
        /// </summary>
        当天消费查询1900 = 1900,

        /// <summary>
        /// 签到
        /// </summary>
        签到9100 = 9100,

        /// <summary>
        /// 签退
        /// </summary>
        签退9110 = 9110,

        /// <summary>
        /// 获取中心系统时间
        /// </summary>
        获取中心系统时间9120 = 9120,
        /// <summary>
        /// Transaction code 2232. It is declared after 获取中心系统时间9120 but belongs numerically beside
        /// 登记挂号信息修改2230. Every member has an explicit value, so declaration order changes no value.
        /// Enum.GetValues and Enum.GetNames return members sorted by value, so this member is
        /// listed between 2231 and 2240 no matter where it is declared.
        /// </summary>
        诊断信息撤销2232 = 2232,
        /// <summary>
        /// Transaction code 2231. It is declared after 2232 but sorts before it, for the same
        /// reason. A new code can go anywhere in this list without shifting other members. Each
        /// value must still be unique: a second member with 2231 would make ToString on that value
        /// return either name, and parsing by number could not say which was meant.
        /// </summary>
        诊断信息维护2231 = 2231,
        /// <summary>
        /// Zero is default(EnumProcessKind). An unassigned field, a new array element, or the out
        /// value of a failed Enum.TryParse all read as NONE, and Enum.IsDefined on 0 returns true.
        /// Keep NONE at 0 so that an unset kind can be told apart from every real transaction code,
        /// which all lie between 1100 and 9120. Enum读取基本信息类别 also has a NONE member, but its value
        /// is 2, so an integer from one enum must not be cast to the other to test for NONE.
        /// </summary>
        NONE = 0
    }

    /// <summary>
    /// 医疗类别_门诊
    /// </summary>
    public enum Enum医疗类别_门诊
    {
        /// <summary>
        /// 生育普通门诊
        /// </summary>
        生育普通门诊=61,
        /// <summary>
        /// 工伤普通门诊
        /// </summary>
        工伤普通门诊=81,
        /// <summary>
        /// 普通门诊
        /// </summary>
        普通门诊 = 11,
        /// <summary>
        /// 门诊慢性病
        /// </summary>
        门诊慢性病 = 13,
        /// <summary>
        /// 急诊抢救
        /// </summary>
        急诊抢救 = 14,
        /// <summary>
        /// 异地特定病种门诊
        /// </summary>
        异地特定病种门诊 = 16,
    }

    /// <summary>
    /// 医疗类别_住院
    /// </summary>
    public enum Enum医疗类别_住院
    {
        /// <summary>
        /// 生育普通住院
        /// </summary>
        生育普通住院=64,
        /// <summary>
        /// 工伤普通住院
        /// </summary>
        工伤普通住院=84,
        /// <summary>
        /// 普通住院
        /// </summary>
        普通住院 = 21,
        /// <summary>
        /// 日间病床
        /// </summary>
        日间病床 = 22,
        /// <summary>
        /// 转省外住院
        /// </summary>
        转省外住院 = 23,
        /// <summary>
        /// 精神病住院
        /// </summary>
        精神病住院 = 24,
        /// <summary>
        /// 异地就医
        /// </summary>
        异地就医 = 25,
    }

    /// <summary>
    /// 出院原因
    /// </summary>
    public enum Enum出院原因
    {
        /// <summary>
        /// 正常治愈出院
        /// </summary>
        正常治愈出院 = 0,
        /// <summary>
        /// 未治愈出院
        /// </summary>
        未治愈出院 = 1,
        /// <summary>
        /// 医院要求转院
        /// </summary>
        医院要求转院 = 2,
        /// <summary>
        /// 病人要求转院
        /// </summary>
        病人要求转院 = 3,
        /// <summary>
        /// 院内相关疾病转科治疗
        /// </summary>
        院内相关疾病转科治疗 = 4,
        /// <summary>
        /// 院内无关疾病专科治疗
        /// </summary>
        院内无关疾病专科治疗 = 5,
        /// <summary>
        /// 死亡
        /// </summary>
        死亡 = 6,
    }
    /// <summary>
    /// 工伤费用类别
    /// </summary>
    public enum Enum工伤费用类别
    {
        /// <summary>
        /// 工伤医疗
        /// </summary>
        工伤医疗 = 1,
        /// <summary>
        /// 工伤康复
        /// </summary>
        工伤康复 = 2,
    }
    /// <summary>
    /// 生育费用类别
    /// </summary>
    public enum Enum生育费用类别
    {
        /// <summary>
        /// 产前检查
        /// </summary>
        产前检查 = 1,
        /// <summary>
        /// 生育分娩
        /// </summary>
        生育分娩 = 2,
        /// <summary>
        /// 计划生育
        /// </summary>
        计划生育 = 3,
        /// <summary>
        /// 生育疾病
        /// </summary>
        生育疾病 = 4,
    }
    /// <summary>
    /// 读取基本信息类别
    /// </summary>
    public enum Enum读取基本信息类别
    {
        /// <summary>
        /// CPU
        /// </summary>
        CPU = 0,
        /// <summary>
        /// 磁卡
        /// </summary>
        IP = 1,
        /// <summary>
        /// 无
        /// </summary>
        NONE = 2,
        /// <summary>
        /// 身份证
        /// </summary>
        IDCard = 3,
    }
    #endregion
    #region 输出信息索引
    /// <summary>
    /// 医疗费用信息汇总1110  输出信息索引
    /// </summary>
    public enum EnumOutIndex医疗费信息汇总1110
    {
        /// <summary>
        /// 医疗费总额 0 
        /// </summary>
        医疗费总额0 = 0,
        /// <summary>
        /// 帐户支付合计 1 
        /// </summary>
        帐户支付合计1 = 1,
        /// <summary>
        /// 现金支付合计 2 
        /// </summary>
        现金支付合计2 = 2,
        /// <summary>
        /// 统筹基金支付合计 3 
        /// </summary>
        统筹基金支付合计3 = 3,
        /// <summary>
        /// 救助金支付合计 4 
        /// </summary>
        救助金支付合计4 = 4,
        /// <summary>
        /// 公务员补助合计 5 
        /// </summary>
        公务员补助合计5 = 5,
        /// <summary>
        /// 医院负担金额合计 6 
        /// </summary>
        医院负担金额合计6 = 6,
        /// <summary>
        /// 离休统筹支付合计 7 
        /// </summary>
        离休统筹支付合计7 = 7,
        /// <summary>
        /// 伤残军人统筹支付合计 8 
        /// </summary>
        伤残军人统筹支付合计8 = 8,
    }

    /// <summary>
    /// 获取中心系统时间 9120输出信息索引
    /// </summary>
    public enum EnumOutIndex9120获取中心系统时间
    {
        /// <summary>
        /// 服务器系统时间 0
        /// </summary>
        中心服务器系统时间 = 0,
    }
    /// <summary>
    /// 读取CPU卡 2100输出信息索引
    /// </summary>
    public enum EnumOutIndex2100读卡
    {
        /// <summary>
        /// 个人编号 0
        /// </summary>
        个人编号0 = 0,
        /// <summary>
        /// 单位编号 1
        /// </summary>
        单位编号1 = 1,
        /// <summary>
        /// 身份证号 2
        /// </summary>
        身份证号2 = 2,
        /// <summary>
        /// 姓名 3
        /// </summary>
        姓名3 = 3,
        /// <summary>
        /// 性别 4
        /// </summary>
        性别4 = 4,
        /// <summary>
        /// 民族 5
        /// </summary>
        民族5 = 5,
        /// <summary>
        /// 出生日期 6
        /// </summary>
        出生日期6 = 6,
        /// <summary>
        /// 社会保障卡号 7
        /// </summary>
        社会保障卡卡号7 = 7,
        /// <summary>
        /// 人员身份 8
        /// </summary>
        人员身份8 = 8,
        /// <summary>
        /// 统筹区号 9
        /// </summary>
        统筹区号9 = 9,
        /// <summary>
        /// 医疗人员类别 10 
        /// </summary>
        医疗人员类别10 = 10,
        /// <summary>
        /// 医疗证号 11 
        /// </summary>
        医疗证号11 = 11,
        /// <summary>
        /// 参保状态 12 
        /// </summary>
        参保状态12 = 12,
        /// <summary>
        /// 异地人员标志 13 
        /// </summary>
        异地人员标志13 = 13,
        /// <summary>
        /// 基金类型 14 
        /// </summary>
        基金类型14 = 14,
        /// <summary>
        /// 年度 15 
        /// </summary>
        年度15 = 15,
        /// <summary>
        /// 在院状态 16 
        /// </summary>
        在院状态16 = 16,
        /// <summary>
        /// 帐户余额 17 
        /// </summary>
        帐户余额17 = 17,
        /// <summary>
        /// 本年医疗费累计 18 
        /// </summary>
        本年医疗费累计18 = 18,
        /// <summary>
        /// 本年帐户支出累计 19 
        /// </summary>
        本年帐户支出累计19 = 19,
        /// <summary>
        /// 本年统筹支出累计 20 
        /// </summary>
        本年统筹支出累计20 = 20,
        /// <summary>
        /// 本年大病支付累计 21 
        /// </summary>
        本年大病支付累计21 = 21,
        /// <summary>
        /// 伤残军人补助累计 22 
        /// </summary>
        伤残军人补助累计22 = 22,
        /// <summary>
        /// 进入统筹费用累计 23 
        /// </summary>
        进入统筹费用累计23 = 23,
        /// <summary>
        /// 进入大病费用累计 24 
        /// </summary>
        进入大病费用累计24 = 24,
        /// <summary>
        /// 进入公补费用累计 25 
        /// </summary>
        进入公补费用累计25 = 25,
        /// <summary>
        /// 本年起付标准累计 26 
        /// </summary>
        本年起付标准累计26 = 26,
        /// <summary>
        /// 本年住院次数累计 27 
        /// </summary>
        本年住院次数累计27 = 27,
        /// <summary>
        /// 公补自付累计 28
        /// </summary>
        公补自付累计28 = 28,
        /// <summary>
        /// 所属系统标识
        /// </summary>
        所属系统标识29 = 29,
        /// <summary>
        /// 单位名称
        /// </summary>
        单位名称30 = 30,
    }

    /// <summary>
    /// 门诊住院登记 2210输出信息索引
    /// </summary>
    public enum EnumOutIndex2210门诊住院登记
    {
        /// <summary>
        /// 就诊登记ID 0 
        /// </summary>
        就诊登记ID0 = 0,
        /// <summary>
        /// 费用结算ID 1 
        /// </summary>
        费用结算ID1 = 1,
        /// <summary>
        /// 医疗待遇类别 2 
        /// </summary>
        医疗待遇类别2 = 2,
        /// <summary>
        /// 医保疾病编码 3 
        /// </summary>
        医保疾病编码3 = 3,
        /// <summary>
        /// 医保疾病名称 4 
        /// </summary>
        医保疾病名称4 = 4
    }

    /// <summary>
    /// 费用明细上报 2310输出信息索引 
    /// </summary>
    public enum EnumOutIndex2310费用明细上报
    {
        /// <summary>
        /// 处方明细ID 0 
        /// </summary>
        处方明细ID0 = 0,
        /// <summary>
        /// 金额 1 
        /// </summary>
        金额1 = 1,
        /// <summary>
        /// 自理金额 2 
        /// </summary>
        自理金额2 = 2,
        /// <summary>
        /// 自费金额 3 
        /// </summary>
        自费金额3 = 3,
        /// <summary>
        /// 超限价自付金额 4 
        /// </summary>
        超限价自付金额4 = 4,
        /// <summary>
        /// 收费项目等级 5 
        /// </summary>
        收费项目等级5 = 5,
        /// <summary>
        /// 全额自费标志 6 
        /// </summary>
        全额自费标志6 = 6,
        /// <summary>
        /// 自费原因 7 
        /// </summary>
        自费原因7 = 7,
        /// <summary>
        /// 医保限价 8 
        /// </summary>
        医保限价8 = 8,
        /// <summary>
        /// 自付比例 9 
        /// </summary>
        自付比例9 = 9,
    }
    /// <summary>
    /// 结算 2410 输出信息索引
    /// </summary>
    public enum EnumOutIndex2410结算
    {
        /// <summary>
        /// 费用结算ID 0
        /// </summary>
        费用结算ID0 = 0,
        /// <summary>
        /// 医疗费用总额 1
        /// </summary>
        医疗费用总额1 = 1,
        /// <summary>
        /// 本次帐户支付 2
        /// </summary>
        本次帐户支付2 = 2,
        /// <summary>
        /// 统筹支付金额 3
        /// </summary>
        统筹支付金额3 = 3,
        /// <summary>
        /// 大病支付 4
        /// </summary>
        大病支付4 = 4,
        /// <summary>
        /// 公务员补助一档支付 5
        /// </summary>
        公务员补助一档支付5 = 5,
        /// <summary>
        /// 公务员补助二档支付 6
        /// </summary>
        公务员补助二档支付6 = 6,
        /// <summary>
        /// 公务员补助支付 7
        /// </summary>
        公务员补助支付7 = 7,
        /// <summary>
        /// 伤残补助支付 8
        /// </summary>
        伤残补助支付8 = 8,
        /// <summary>
        /// 本次现金支付 9
        /// </summary>
        本次现金支付9 = 9,
        /// <summary>
        /// 自费费用 10
        /// </summary>
        自费费用10 = 10,
        /// <summary>
        /// 乙类自理费用 11
        /// </summary>
        乙类自理费用11 = 11,
        /// <summary>
        /// 超限价自付费用 12
        /// </summary>
        超限价自付费用12 = 12,
        /// <summary>
        /// 符合基本医疗费用 13
        /// </summary>
        符合基本医疗费用13 = 13,
        /// <summary>
        /// 起付标准自付 14
        /// </summary>
        起付标准自付14 = 14,
        /// <summary>
        /// 进入统筹费用 15
        /// </summary>
        进入统筹费用15 = 15,
        /// <summary>
        /// 统筹分段自付 16
        /// </summary>
        统筹分段自付16 = 16,
        /// <summary>
        /// 进入大病费用 17
        /// </summary>
        进入大病费用17 = 17,
        /// <summary>
        /// 进入公补费用 18
        /// </summary>
        进入公补费用18 = 18,
        /// <summary>
        /// 大病自付 19
        /// </summary>
        大病自付19 = 19,
        /// <summary>
        /// 公补第一档个人自付 20
        /// </summary>
        公补第一档个人自付20 = 20,
        /// <summary>
        /// 公补第二档个人自付 21
        /// </summary>
        公补第二档个人自付21 = 21,
        /// <summary>
        /// 公补个人自付 22
        /// </summary>
        公补个人自付22 = 22,
        /// <summary>
        /// 超封顶线自付 23
        /// </summary>
        超封顶线自付23 = 23,
        /// <summary>
        /// 住院次数 24
        /// </summary>
        住院次数24 = 24,
        /// <summary>
        /// 药品费用 25
        /// </summary>
        药品费用25 = 25,
        /// <summary>
        /// 诊疗项目费用 26
        /// </summary>
        诊疗项目费用26 = 26,
        /// <summary>
        /// 服务设施费用 27
        /// </summary>
        服务设施费用27 = 27,
        /// <summary>
        /// 政策外药品 28
        /// </summary>
        政策外药品28 = 28,
        /// <summary>
        /// 政策外诊疗项目 29
        /// </summary>
        政策外诊疗项目29 = 29,
        /// <summary>
        /// 政策外服务设施 30
        /// </summary>
        政策外服务设施30 = 30,
        /// <summary>
        /// 产前检查费 31
        /// </summary>
        产前检查费31 = 31,
        /// <summary>
        /// 备注 32
        /// </summary>
        备注32 = 32,
        /// <summary>
        /// 药品自理费用 33
        /// </summary>
        药品自理费用33 = 33,
        /// <summary>
        /// 特检自理费用 34
        /// </summary>
        特检自理费用34 = 34,
        /// <summary>
        /// 特治自理费用 35
        /// </summary>
        特治自理费用35 = 35,
        /// <summary>
        /// 药品自费费用 36
        /// </summary>
        药品自费费用36 = 36,
        /// <summary>
        /// 检查自费费用 37
        /// </summary>
        检查自费费用37 = 37,
        /// <summary>
        /// 治疗自费费用 38
        /// </summary>
        治疗自费费用38 = 38,
        /// <summary>
        /// 床位费超限价金额 39
        /// </summary>
        床位费超限价金额39 = 39,
        /// <summary>
        /// 公补第一档标准 40
        /// </summary>
        公补第一档标准40 = 40,
        /// <summary>
        /// 公补第二档标准 41
        /// </summary>
        公补第二档标准41 = 41,
        /// <summary>
        /// 统筹基金支付比例 42
        /// </summary>
        统筹基金支付比例42 = 42,
        /// <summary>
        /// 公补第一档比例 43
        /// </summary>
        公补第一档比例43 = 43,
        /// <summary>
        /// 公补第二档比例 44
        /// </summary>
        公补第二档比例44 = 44,
        /// <summary>
        /// 统筹封顶线 45
        /// </summary>
        统筹封顶线45 = 45,
        /// <summary>
        /// 本年统筹支付累计 46
        /// </summary>
        本年统筹支付累计46 = 46,
        /// <summary>
        /// 统筹分段个人实际支付 47
        /// </summary>
        统筹分段个人实际支付47 = 47,
        /// <summary>
        /// 住院床日 48
        /// </summary>
        住院床日48 = 48,
        /// <summary>
        /// 医疗待遇类别 49
        /// </summary>
        医疗待遇类别49 = 49,
        /// <summary>
        /// 账户余额 50
        /// </summary>
        账户余额50 = 50,
        /// <summary>
        /// 统筹区号 51
        /// </summary>
        统筹区号51 = 51,
        /// <summary>
        /// 其他个人自费金额 52
        /// </summary>
        其他个人自费金额52 = 52,
        /// <summary>
        /// 其他个人自付金额 53
        /// </summary>
        其他个人自付金额53 = 53
    }

    /// <summary>
    /// 预结算 2420 输出信息索引
    /// </summary>
    public enum EnumOutIndex2420预结算
    {
        /// <summary>
        /// 费用结算ID 0
        /// </summary>
        费用结算ID0 = 0,
        /// <summary>
        /// 医疗费用总额 1
        /// </summary>
        医疗费用总额1 = 1,
        /// <summary>
        /// 本次帐户支付 2
        /// </summary>
        本次帐户支付2 = 2,
        /// <summary>
        /// 统筹支付金额 3
        /// </summary>
        统筹支付金额3 = 3,
        /// <summary>
        /// 大病支付 4
        /// </summary>
        大病支付4 = 4,
        /// <summary>
        /// 公务员补助一档支付 5
        /// </summary>
        公务员补助一档支付5 = 5,
        /// <summary>
        /// 公务员补助二档支付 6
        /// </summary>
        公务员补助二档支付6 = 6,
        /// <summary>
        /// 公务员补助支付 7
        /// </summary>
        公务员补助支付7 = 7,
        /// <summary>
        /// 伤残补助支付 8
        /// </summary>
        伤残补助支付8 = 8,
        /// <summary>
        /// 本次现金支付 9
        /// </summary>
        本次现金支付9 = 9,
        /// <summary>
        /// 自费费用 10
        /// </summary>
        自费费用10 = 10,
        /// <summary>
        /// 乙类自理费用 11
        /// </summary>
        乙类自理费用11 = 11,
        /// <summary>
        /// 超限价自付费用 12
        /// </summary>
        超限价自付费用12 = 12,
        /// <summary>
        /// 符合基本医疗费用 13
        /// </summary>
        符合基本医疗费用13 = 13,
        /// <summary>
        /// 起付标准自付 14
        /// </summary>
        起付标准自付14 = 14,
        /// <summary>
        /// 进入统筹费用 15
        /// </summary>
        进入统筹费用15 = 15,
        /// <summary>
        /// 统筹分段自付 16
        /// </summary>
        统筹分段自付16 = 16,
        /// <summary>
        /// 进入大病费用 17
        /// </summary>
        进入大病费用17 = 17,
        /// <summary>
        /// 进入公补费用 18
        /// </summary>
        进入公补费用18 = 18,
        /// <summary>
        /// 大病自付 19
        /// </summary>
        大病自付19 = 19,
        /// <summary>
        /// 公补第一档个人自付 20
        /// </summary>
        公补第一档个人自付20 = 20,
        /// <summary>
        /// 公补第二档个人自付 21
        /// </summary>
        公补第二档个人自付21 = 21,
        /// <summary>
        /// 公补个人自付 22
        /// </summary>
        公补个人自付22 = 22,
        /// <summary>
        /// 超封顶线自付 23
        /// </summary>
        超封顶线自付23 = 23,
        /// <summary>
        /// 住院次数 24
        /// </summary>
        住院次数24 = 24,
        /// <summary>
        /// 药品费用 25
        /// </summary>
        药品费用25 = 25,
        /// <summary>
        /// 诊疗项目费用 26
        /// </summary>
        诊疗项目费用26 = 26,
        /// <summary>
        /// 服务设施费用 27
        /// </summary>
        服务设施费用27 = 27,
        /// <summary>
        /// 政策外药品 28
        /// </summary>
        政策外药品28 = 28,
        /// <summary>
        /// 政策外诊疗项目 29
        /// </summary>
        政策外诊疗项目29 = 29,
        /// <summary>
        /// 政策外服务设施 30
        /// </summary>
        政策外服务设施30 = 30,
        /// <summary>
        /// 产前检查费 31
        /// </summary>
        产前检查费31 = 31,
        /// <summary>
        /// 备注 32
        /// </summary>
        备注32 = 32,
        /// <summary>
        /// 药品自理费用 33
        /// </summary>
        药品自理费用33 = 33,
        /// <summary>
        /// 特检自理费用 34
        /// </summary>
        特检自理费用34 = 34,
        /// <summary>
        /// 特治自理费用 35
        /// </summary>
        特治自理费用35 = 35,
        /// <summary>
        /// 药品自费费用 36
        /// </summary>
        药品自费费用36 = 36,
        /// <summary>
        /// 检查自费费用 37
        /// </summary>
        检查自费费用37 = 37,
        /// <summary>
        /// 治疗自费费用 38
        /// </summary>
        治疗自费费用38 = 38,
        /// <summary>
        /// 床位费超限价金额 39
        /// </summary>
        床位费超限价金额39 = 39,
        /// <summary>
        /// 公补第一档标准 40
        /// </summary>
        公补第一档标准40 = 40,
        /// <summary>
        /// 公补第二档标准 41
        /// </summary>
        公补第二档标准41 = 41,
        /// <summary>
        /// 统筹基金支付比例 42
        /// </summary>
        统筹基金支付比例42 = 42,
        /// <summary>
        /// 公补第一档比例 43
        /// </summary>
        公补第一档比例43 = 43,
        /// <summary>
        /// 公补第二档比例 44
        /// </summary>
        公补第二档比例44 = 44,
        /// <summary>
        /// 统筹封顶线 45
        /// </summary>
        统筹封顶线45 = 45,
        /// <summary>
        /// 本年统筹支付累计 46
        /// </summary>
        本年统筹支付累计46 = 46,
        /// <summary>
        /// 统筹分段个人实际支付 47
        /// </summary>
        统筹分段个人实际支付47 = 47,
        /// <summary>
        /// 住院床日 48
        /// </summary>
        住院床日48 = 48,
        /// <summary>
        /// 医疗待遇类别 49
        /// </summary>
        医疗待遇类别49 = 49,
        /// <summary>
        /// 账户余额 50
        /// </summary>
        账户余额50 = 50,
        /// <summary>
        /// 统筹区号 51
        /// </summary>
        统筹区号51 = 51,
        /// <summary>
        /// 其他个人自费金额 52
        /// </summary>
        其他个人自费金额52 = 52,
        /// <summary>
        /// 其他个人自付金额 53
        /// </summary>
        其他个人自付金额53 = 53
    }
    /// <summary>
    /// 结算信息查询 2540输出信息索引
    /// </summary>
    public enum EnumOutIndex2540结算信息查询
    {
        /// <summary>
        /// 医疗费用总额
        /// </summary>
        医疗费用总额0 = 0,

        /// <summary>
        /// 享受待遇费用总额
        /// </summary>
        享受待遇费用总额1 = 1,

        /// <summary>
        /// 不享受待遇费用总额
        /// </summary>
        不享受待遇费用总额2 = 2,

        /// <summary>
        /// 符合基本医疗费用
        /// </summary>
        符合基本医疗费用3 = 3,

        /// <summary>
        /// 自付总金额
        /// </summary>
        自付总金额4 = 4,

        /// <summary>
        /// 自费累计
        /// </summary>
        自费累计5 = 5,

        /// <summary>
        /// 甲类金额
        /// </summary>
        甲类总金额6 = 6,

        /// <summary>
        /// 乙类药品自付
        /// </summary>
        乙类药品自付7 = 7,

        /// <summary>
        /// 药品自费
        /// </summary>
        药品自费金额8 = 8,

        /// <summary>
        /// 离休伤残支付
        /// </summary>
        离休伤残支付9 = 9,

        /// <summary>
        /// 离休伤残自付
        /// </summary>
        离休伤残自付10 = 10,

        /// <summary>
        /// 检查费自付
        /// </summary>
        检查费自付11 = 11,

        /// <summary>
        /// 检查自费
        /// </summary>
        检查自费12 = 12,

        /// <summary>
        /// 特殊检查费自付
        /// </summary>
        特殊检查费自付13 = 13,

        /// <summary>
        /// 起付线
        /// </summary>
        起付线14 = 14,

        /// <summary>
        /// 特殊检查费自费
        /// </summary>
        特殊检查费自费15 = 15,

        /// <summary>
        /// 治疗自付
        /// </summary>
        治疗自付16 = 16,

        /// <summary>
        /// 治疗自费
        /// </summary>
        治疗自费17 = 17,

        /// <summary>
        /// 特殊治疗自付
        /// </summary>
        特殊治疗自付18 = 18,

        /// <summary>
        /// 特殊治疗自费
        /// </summary>
        特殊治疗自费19 = 19,

        /// <summary>
        /// 床位自费
        /// </summary>
        床位自费20 = 20,

        /// <summary>
        /// 其它自费
        /// </summary>
        其他自费21 = 21,

        /// <summary>
        /// 基本医疗统筹基金支付
        /// </summary>
        基本医疗统筹基金支付22 = 22,

        /// <summary>
        /// 公务员补助基金支付
        /// </summary>
        公务员补助支付23 = 23,

        /// <summary>
        /// 大额支付
        /// </summary>
        大额支付24 = 24,

        /// <summary>
        /// 医院负担
        /// </summary>
        医院负担25 = 25,

        /// <summary>
        /// 分段自理费用
        /// </summary>
        分段自理费用26 = 26,

        /// <summary>
        /// 生育保险基金支付金额
        /// </summary>
        生育保险基金支付金额27 = 27,

        /// <summary>
        /// 离休统筹支付
        /// </summary>
        离休统筹支付28 = 28,

        /// <summary>
        /// 残疾军人统筹支付
        /// </summary>
        残疾军人统筹支付29 = 29,

        /// <summary>
        /// 个人现金支付
        /// </summary>
        个人现金支付30 = 30,

        /// <summary>
        /// 个人账户支付
        /// </summary>
        个人账户支付31 = 31,

        /// <summary>
        /// 缴费年限
        /// </summary>
        缴费年限32 = 32,

        /// <summary>
        /// 分段自付比例
        /// </summary>
        分段自付比例33 = 33,

        /// <summary>
        /// 统筹支付比例
        /// </summary>
        统筹支付比例34 = 34,

        /// <summary>
        /// 出院诊断疾病名称
        /// </summary>
        出院诊断疾病名称35 = 35,

        /// <summary>
        /// 审核扣款金额
        /// </summary>
        审核扣款金额36 = 36,

        /// <summary>
        /// 累计超统筹封顶金额
        /// </summary>
        累计超统筹封顶金额37 = 37,

        /// <summary>
        /// 个人自付总额
        /// </summary>
        个人自付总额38 = 38,

        /// <summary>
        /// 实际报销总额
        /// </summary>
        实际报销总额39 = 39,

        /// <summary>
        /// 定点医疗机构编号
        /// </summary>
        定点医疗机构编号40 = 40,

        /// <summary>
        /// 定点医疗机构名称
        /// </summary>
        定点医疗机构名称41 = 41,

        /// <summary>
        /// 费用所属期
        /// </summary>
        费用所属期42 = 42,

        /// <summary>
        /// 经办日期
        /// </summary>
        经办日期43 = 43,

        /// <summary>
        /// 姓名
        /// </summary>
        姓名44 = 44,

        /// <summary>
        /// 性别
        /// </summary>
        性别45 = 45,

        /// <summary>
        /// 年龄
        /// </summary>
        年龄46 = 46,

        /// <summary>
        /// 单位名称
        /// </summary>
        单位名称47 = 47,

        /// <summary>
        /// 个人编号
        /// </summary>
        个人编号48 = 48,

        /// <summary>
        /// 单位编号
        /// </summary>
        单位编号49 = 49,

        /// <summary>
        /// 社会保障卡号
        /// </summary>
        社会保障卡号50 = 50,

        /// <summary>
        /// 人员状态
        /// </summary>
        人员状态51 = 51,

        /// <summary>
        /// 身份证号
        /// </summary>
        身份证号52 = 52,

        /// <summary>
        /// 银行帐号
        /// </summary>
        银行帐号53 = 53,

        /// <summary>
        /// 医疗类别
        /// </summary>
        医疗类别54 = 54,

        /// <summary>
        /// 医院等级
        /// </summary>
        医院等级55 = 55,

        /// <summary>
        /// 科室名称
        /// </summary>
        科室名称56 = 56,

        /// <summary>
        /// 入院日期
        /// </summary>
        入院日期57 = 57,

        /// <summary>
        /// 出院日期
        /// </summary>
        出院日期58 = 58,

        /// <summary>
        /// 住院天数
        /// </summary>
        住院天数59 = 59,

        /// <summary>
        /// 本年住院次数
        /// </summary>
        本年住院次数60 = 60,

        /// <summary>
        /// 本年已报销累计
        /// </summary>
        本年已报销累计61 = 61,

        /// <summary>
        /// 起付标准
        /// </summary>
        起付标准62 = 62,

        /// <summary>
        /// 超限价扣款
        /// </summary>
        超限价扣款63 = 63,

        /// <summary>
        /// 特检统筹基金支付
        /// </summary>
        特检统筹基金支付64 = 64,

        /// <summary>
        /// 特检统筹个人自付
        /// </summary>
        特检统筹个人自付65 = 65,

        /// <summary>
        /// 特检统筹支付比例
        /// </summary>
        特检统筹支付比例66 = 66,

        /// <summary>
        /// 特检统筹自付比例
        /// </summary>
        特检统筹自付比例67 = 67,

        /// <summary>
        /// 特治统筹基金支付
        /// </summary>
        特治统筹基金支付68 = 68,

        /// <summary>
        /// 特治统筹个人自付
        /// </summary>
        特治统筹个人自付69 = 69,

        /// <summary>
        /// 特治统筹支付比例
        /// </summary>
        特治统筹支付比例70 = 70,

        /// <summary>
        /// 特治统筹自付比例
        /// </summary>
        特治统筹自付比例71 = 71,

        /// <summary>
        /// 贵重药品统筹基金支付
        /// </summary>
        贵重药品统筹基金支付72 = 72,

        /// <summary>
        /// 贵重药品个人自付
        /// </summary>
        贵重药品个人自付73 = 73,

        /// <summary>
        /// 贵重药品统筹基金支付比例
        /// </summary>
        贵重药品统筹基金支付比例74 = 74,

        /// <summary>
        /// 贵重药品统筹基金自付比例
        /// </summary>
        贵重药品统筹基金自付比例75 = 75,

        /// <summary>
        /// 出院副诊断1
        /// </summary>
        出院副诊断176 = 76,

        /// <summary>
        /// 出院副诊断2
        /// </summary>
        出院副诊断277 = 77,

        /// <summary>
        /// 出院副诊断3
        /// </summary>
        出院副诊断378 = 78,

        /// <summary>
        /// 出院副诊断4
        /// </summary>
        出院副诊断479 = 79,

        /// <summary>
        /// 乙类药品基金支付
        /// </summary>
        乙类药品基金支付80 = 80,

        /// <summary>
        /// 乙类药品个人自付
        /// </summary>
        乙类药品个人自付81 = 81,

        /// <summary>
        /// 乙类药品统筹支付比例
        /// </summary>
        乙类药品统筹支付比例82 = 82,

        /// <summary>
        /// 乙类药品个人自付比例
        /// </summary>
        乙类药品个人自付比例83 = 83,

        /// <summary>
        /// 甲类药品基金支付
        /// </summary>
        甲类药品基金支付84 = 84,

        /// <summary>
        /// 甲类药品个人自付
        /// </summary>
        甲类药品个人自付85 = 85,

        /// <summary>
        /// 甲类药品基金支付比例
        /// </summary>
        甲类药品基金支付比例86 = 86,

        /// <summary>
        /// 甲类药品个人支付比例
        /// </summary>
        甲类药品个人支付比例87 = 87,

        /// <summary>
        /// 其他费用统筹支付
        /// </summary>
        其他费用统筹支付88 = 88,

        /// <summary>
        /// 其他费用个人自付
        /// </summary>
        其他费用个人自付89 = 89,

        /// <summary>
        /// 其他费用自付
        /// </summary>
        其他费用自付90 = 90,

        /// <summary>
        /// 其他费用统筹支付比例
        /// </summary>
        其他费用统筹支付比例91 = 91,

        /// <summary>
        /// 其他费用个人自付比例
        /// </summary>
        其他费用个人自付比例92 = 92,

        /// <summary>
        /// 统筹基金可支付（不考虑触顶）
        /// </summary>
        统筹基金可支付不考虑触顶93 = 93,

        /// <summary>
        /// 统筹基金个人自付总额（不考虑超封顶）
        /// </summary>
        统筹基金个人自付总额不考虑超封顶94 = 94
    }
    /// <summary>
    /// 门诊收费预结算 2710 输出信息索引
    /// </summary>
    public enum EnumOutIndex2710门诊收费预结算
    {
        /// <summary>
        /// 费用结算ID 0
        /// </summary>
        费用结算ID0 = 0,
        /// <summary>
        /// 医疗费用总额 1
        /// </summary>
        医疗费用总额1 = 1,
        /// <summary>
        /// 本次帐户支付 2
        /// </summary>
        本次帐户支付2 = 2,
        /// <summary>
        /// 统筹支付金额 3
        /// </summary>
        统筹支付金额3 = 3,
        /// <summary>
        /// 大病支付 4
        /// </summary>
        大病支付4 = 4,
        /// <summary>
        /// 公务员补助一档支付 5
        /// </summary>
        公务员补助一档支付5 = 5,
        /// <summary>
        /// 公务员补助二档支付 6
        /// </summary>
        公务员补助二档支付6 = 6,
        /// <summary>
        /// 公务员补助支付 7
        /// </summary>
        公务员补助支付7 = 7,
        /// <summary>
        /// 伤残补助支付 8
        /// </summary>
        伤残补助支付8 = 8,
        /// <summary>
        /// 本次现金支付 9
        /// </summary>
        本次现金支付9 = 9,
        /// <summary>
        /// 自费费用 10
        /// </summary>
        自费费用10 = 10,
        /// <summary>
        /// 乙类自理费用 11
        /// </summary>
        乙类自理费用11 = 11,
        /// <summary>
        /// 超限价自付费用 12
        /// </summary>
        超限价自付费用12 = 12,
        /// <summary>
        /// 符合基本医疗费用 13
        /// </summary>
        符合基本医疗费用13 = 13,
        /// <summary>
        /// 起付标准自付 14
        /// </summary>
        起付标准自付14 = 14,
        /// <summary>
        /// 进入统筹费用 15
        /// </summary>
        进入统筹费用15 = 15,
        /// <summary>
        /// 统筹分段自付 16
        /// </summary>
        统筹分段自付16 = 16,
        /// <summary>
        /// 进入大病费用 17
        /// </summary>
        进入大病费用17 = 17,
        /// <summary>
        /// 进入公补费用 18
        /// </summary>
        进入公补费用18 = 18,
        /// <summary>
        /// 大病报销费用(黑龙江为差额部分)
        /// </summary>
        大病报销费用19 = 19,
        /// <summary>
        /// 公补第一档个人自付 20
        /// </summary>
        公补第一档个人自付20 = 20,
        /// <summary>
        /// 公补第二档个人自付 21
        /// </summary>
        公补第二档个人自付21 = 21,
        /// <summary>
        /// 公补个人自付 22
        /// </summary>
        公补个人自付22 = 22,
        /// <summary>
        /// 超封顶线自付 23
        /// </summary>
        超封顶线自付23 = 23,
        /// <summary>
        /// 产前检查费 24
        /// </summary>
        产前检查费24 = 24,
        /// <summary>
        /// 公补第一档标准 25
        /// </summary>
        公补第一档标准25 = 25,
        /// <summary>
        /// 公补第二档标准 26
        /// </summary>
        公补第二档标准26 = 26,
        /// <summary>
        /// 统筹基金支付比例 27
        /// </summary>
        统筹基金支付比例27 = 27,
        /// <summary>
        /// 公补第一档比例 28
        /// </summary>
        公补第一档比例28 = 28,
        /// <summary>
        /// 公补第二档比例 29
        /// </summary>
        公补第二档比例29 = 29,
        /// <summary>
        /// 统筹封顶线 30
        /// </summary>
        统筹封顶线30 = 30,
        /// <summary>
        /// 本年统筹支付累计 31
        /// </summary>
        本年统筹支付累计31 = 31,
        /// <summary>
        /// 备注 32
        /// </summary>
        备注32 = 32,
        /// <summary>
        /// 统筹分段个人实际支付 33
        /// </summary>
        统筹分段个人实际支付33 = 33,
        /// <summary>
        /// 账户余额 34
        /// </summary>
        账户余额34 = 34,
        /// <summary>
        /// 统筹区号 35
        /// </summary>
        统筹区号35 = 35,
        /// <summary>
        /// 金额 36
        /// </summary>
        金额36 = 36,
        /// <summary>
        /// 自理金额 37
        /// </summary>
        自理金额37 = 37,
        /// <summary>
        /// 自费金额 38
        /// </summary>
        自费金额38 = 38,
        /// <summary>
        /// 超限价自付金额 39
        /// </summary>
        超限价自付金额39 = 39,
        /// <summary>
        /// 收费项目等级 40
        /// </summary>
        收费项目等级40 = 40,
        /// <summary>
        /// 全额自费标志 41
        /// </summary>
        全额自费标志41 = 41,
        /// <summary>
        /// 自费原因 42
        /// </summary>
        自费原因42 = 42,
    }

    /// <summary>
    /// 门诊收费结算 2720 输出信息索引
    /// </summary>
    public enum EnumOutIndex2720门诊收费结算
    {
        /// <summary>
        /// 费用结算ID 0
        /// </summary>
        费用结算ID0 = 0,
        /// <summary>
        /// 医疗费用总额 1
        /// </summary>
        医疗费用总额1 = 1,
        /// <summary>
        /// 本次帐户支付 2
        /// </summary>
        本次帐户支付2 = 2,
        /// <summary>
        /// 统筹支付金额 3
        /// </summary>
        统筹支付金额3 = 3,
        /// <summary>
        /// 大病支付 4
        /// </summary>
        大病支付4 = 4,
        /// <summary>
        /// 公务员补助一档支付 5
        /// </summary>
        公务员补助一档支付5 = 5,
        /// <summary>
        /// 公务员补助二档支付 6
        /// </summary>
        公务员补助二档支付6 = 6,
        /// <summary>
        /// 公务员补助支付 7
        /// </summary>
        公务员补助支付7 = 7,
        /// <summary>
        /// 伤残补助支付 8
        /// </summary>
        伤残补助支付8 = 8,
        /// <summary>
        /// 本次现金支付 9
        /// </summary>
        本次现金支付9 = 9,
        /// <summary>
        /// 自费费用 10
        /// </summary>
        自费费用10 = 10,
        /// <summary>
        /// 乙类自理费用 11
        /// </summary>
        乙类自理费用11 = 11,
        /// <summary>
        /// 超限价自付费用 12
        /// </summary>
        超限价自付费用12 = 12,
        /// <summary>
        /// 符合基本医疗费用 13
        /// </summary>
        符合基本医疗费用13 = 13,
        /// <summary>
        /// 起付标准自付 14
        /// </summary>
        起付标准自付14 = 14,
        /// <summary>
        /// 进入统筹费用 15
        /// </summary>
        进入统筹费用15 = 15,
        /// <summary>
        /// 统筹分段自付 16
        /// </summary>
        统筹分段自付16 = 16,
        /// <summary>
        /// 进入大病费用 17
        /// </summary>
        进入大病费用17 = 17,
        /// <summary>
        /// 进入公补费用 18
        /// </summary>
        进入公补费用18 = 18,
        /// <summary>
        /// 大病报销费用(黑龙江为差额部分)
        /// </summary>
        大病报销费用19 = 19,
        /// <summary>
        /// 公补第一档个人自付 20
        /// </summary>
        公补第一档个人自付20 = 20,
        /// <summary>
        /// 公补第二档个人自付 21
        /// </summary>
        公补第二档个人自付21 = 21,
        /// <summary>
        /// 公补个人自付 22
        /// </summary>
        公补个人自付22 = 22,
        /// <summary>
        /// 超封顶线自付 23
        /// </summary>
        超封顶线自付23 = 23,
        /// <summary>
        /// 产前检查费 24
        /// </summary>
        产前检查费24 = 24,
        /// <summary>
        /// 公补第一档标准 25
        /// </summary>
        公补第一档标准25 = 25,
        /// <summary>
        /// 公补第二档标准 26
        /// </summary>
        公补第二档标准26 = 26,
        /// <summary>
        /// 统筹基金支付比例 27
        /// </summary>
        统筹基金支付比例27 = 27,
        /// <summary>
        /// 公补第一档比例 28
        /// </summary>
        公补第一档比例28 = 28,
        /// <summary>
        /// 公补第二档比例 29
        /// </summary>
        公补第二档比例29 = 29,
        /// <summary>
        /// 统筹封顶线 30
        /// </summary>
        统筹封顶线30 = 30,
        /// <summary>
        /// 本年统筹支付累计 31
        /// </summary>
        本年统筹支付累计31 = 31,
        /// <summary>
        /// 备注 32
        /// </summary>
        备注32 = 32,
        /// <summary>
        /// 统筹分段个人实际支付 33
        /// </summary>
        统筹分段个人实际支付33 = 33,
        /// <summary>
        /// 账户余额 34
        /// </summary>
        账户余额34 = 34,
        /// <summary>
        /// 统筹区号 35
        /// </summary>
        统筹区号35 = 35,
        /// <summary>
        /// 金额 36
        /// </summary>
        金额36 = 36,
        /// <summary>
        /// 自理金额 37
        /// </summary>
        自理金额37 = 37,
        /// <summary>
        /// 自费金额 38
        /// </summary>
        自费金额38 = 38,
        /// <summary>
        /// 超限价自付金额 39
        /// </summary>
        超限价自付金额39 = 39,
        /// <summary>
        /// 收费项目等级 40
        /// </summary>
        收费项目等级40 = 40,
        /// <summary>
        /// 全额自费标志 41
        /// </summary>
        全额自费标志41 = 41,
        /// <summary>
        /// 自费原因 42
        /// </summary>
        自费原因42 = 42,
    }
    #endregion
}
