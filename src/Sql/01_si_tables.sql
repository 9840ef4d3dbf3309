-- SyleLor: the plug-in's own tables (MariaDB, run with sql_mode=ORACLE by scripts/db.sh).
-- Plainest working form: the columns that the SQL in SyleLor.Process.Logic.SQL.SQL and the inline
-- SQL of LocalManager read and write. Dates are DATE (datetime in Oracle mode); the centre's
-- catalogue fields are kept as the text the centre sends.
-- The wide tables have more utf8mb4 text columns than InnoDB's strict row-size check allows for
-- the worst case; real rows are far smaller, so the check is relaxed for this session.
set innodb_strict_mode = 0;

-- 医保登记/结算主表: one row per registration (balance_state 0), settlement (1, trans_type 1),
-- cancelled settlement (1, trans_type 2) and settlement confirmation (2). Columns 0-93 in the
-- order of LocalManager.MyInsertInMainInfoParam.
create table fin_ipr_siinmaininfo_local (
  inpatient_no        varchar2(30) not null,   -- 0  住院流水号/门诊流水号
  reg_no              varchar2(50),            -- 1  医保登记信息
  fee_times           number(6) default 0,     -- 2  费用序列号
  balance_no          number(6) default 0,     -- 3  结算次序
  invoice_no          varchar2(30),            -- 4  发票号
  medical_type        varchar2(20),            -- 5  医疗类别
  patient_no          varchar2(30),            -- 6  病历号/住院号
  card_no             varchar2(30),            -- 7  医疗证号
  mcard_no            varchar2(50),            -- 8  社会保障号
  app_no              number(10) default 0,    -- 9  申请编号
  procreate_pcno      varchar2(50),            -- 10 出院证号
  si_begindate        date,                    -- 11 医保登记日期
  si_state            varchar2(20),            -- 12 参保状态
  name                varchar2(50),            -- 13 姓名
  sex_code            varchar2(10),            -- 14 性别
  idenno              varchar2(30),            -- 15 身份证号
  spell_code          varchar2(30),            -- 16 拼音码
  birthday            date,                    -- 17 出生日期
  empl_type           varchar2(20),            -- 18 职工分类
  work_name           varchar2(200),           -- 19 工作单位
  clinic_diagnose     varchar2(500),           -- 20 门诊诊断
  dept_code           varchar2(20),            -- 21 科室
  dept_name           varchar2(100),           -- 22
  paykind_code        varchar2(10),            -- 23 结算类别
  pact_code           varchar2(10),            -- 24 合同单位
  pact_name           varchar2(100),           -- 25
  bed_no              varchar2(20),            -- 26 床号
  in_date             date,                    -- 27 入院日期
  in_diagnosedate     date,                    -- 28 入院诊断日期
  in_diagnose         varchar2(50),            -- 29 入院诊断
  in_diagnosename     varchar2(500),           -- 30
  out_date            date,                    -- 31 出院日期
  out_diagnose        varchar2(50),            -- 32 出院诊断
  out_diagnosename    varchar2(500),           -- 33
  balance_date        date,                    -- 34 结算日期
  tot_cost            number(12,2) default 0,  -- 35 总金额
  pay_cost            number(12,2) default 0,  -- 36 帐户支付
  pub_cost            number(12,2) default 0,  -- 37 统筹支付
  item_paycost        number(12,2) default 0,  -- 38 个人项目支付
  base_cost           number(12,2) default 0,  -- 39 起付线
  pub_owncost         number(12,2) default 0,  -- 40 统筹自负
  item_ylcost         number(12,2) default 0,  -- 41 个人医疗帐户支付
  own_cost            number(12,2) default 0,  -- 42 个人自负
  overtake_owncost    number(12,2) default 0,  -- 43 超限额自付
  hos_cost            number(12,2) default 0,  -- 44 医院补偿金额
  result_flag         varchar2(10),            -- 45 结算标志 O/R
  oper_code           varchar2(20),            -- 46 经办人
  oper_date           date,                    -- 47 经办日期
  year_cost           number(12,2) default 0,  -- 48 年内统筹累计
  valid_flag          varchar2(1) default '1', -- 49 1 有效 0 无效
  balance_state       varchar2(1) default '0', -- 50 0 登记 1 结算 2 确认
  individual_balance  number(12,2) default 0,  -- 51 个人帐户余额
  freeze_message      varchar2(500),           -- 52 冻结信息
  apply_sequence      varchar2(50),            -- 53 业务申请单号
  applytype_code      varchar2(50),            -- 54 业务类型
  applytype_name      varchar2(100),           -- 55
  fund_code           varchar2(50),            -- 56 基金类型
  fund_name           varchar2(100),           -- 57
  business_sequence   varchar2(50),            -- 58 业务数据流水号
  overlarge_flag      varchar2(10),            -- 59 超大额支付
  over_cost           number(12,2) default 0,  -- 60 超大额个人金额
  official_cost       number(12,2) default 0,  -- 61 公务员统筹支付
  remark              clob,                    -- 62 备注
  type_code           varchar2(1),             -- 63 1 门诊 2 住院
  trans_type          varchar2(1) default '1', -- 64 1 正交易 2 负交易
  person_type         varchar2(20),            -- 65 人员类别
  corp_code           varchar2(50),            -- 66 单位编码
  turnhos_name        varchar2(100),           -- 67 转往医院名称
  turnhos_code        varchar2(50),            -- 68 转往医院编码
  special_disease     varchar2(50),            -- 69 特殊病种
  chronic_disease     varchar2(50),            -- 70 慢性病种
  common_disease      varchar2(50),            -- 71 普通病种
  disease_applyno     varchar2(50),            -- 72 病种申请单号
  noops_approve       varchar2(50),            -- 73 无手术审批
  limitfee_apply      varchar2(50),            -- 74 限费申请
  majorops_first      varchar2(50),            -- 75 重大疾病手术先行
  turnhos_applyno     varchar2(50),            -- 76 转院申请单号
  approve_nos         varchar2(500),           -- 77 审批单号串
  inhos_times         number(4) default 0,     -- 78 住院次数
  si_pubcost          number(12,2) default 0,  -- 79 统筹支付金额
  pubown_totcost      number(12,2) default 0,  -- 80 统筹自付总额
  payadd_cost         number(12,2) default 0,  -- 81 补保统筹支付总额
  pay_year            varchar2(10),            -- 82 计算年月
  in_condition        varchar2(10),            -- 83 入院病情
  overtake_owntotcost number(12,2) default 0,  -- 84 超统筹个人自负总额
  ownadd_cost         number(12,2) default 0,  -- 85 补费个人帐户支付总额
  owncashadd_cost     number(12,2) default 0,  -- 86 补费个人自负总额
  area_code           varchar2(50),            -- 87 统筹区号
  ext_code            varchar2(50),            -- 88 自定义 (SIMainInfo.User01)
  official_logo       varchar2(10),            -- 89 公务员标志
  sys_code            varchar2(50),            -- 90 中心编码
  register_id         varchar2(50),            -- 91 医保登记检索号
  pfee_id             varchar2(50),            -- 92 医保结算检索号
  patient_type        varchar2(50),            -- 93 病人类型
  reg_bizseqno        varchar2(50),            -- 登记中心交易流水号
  reg_cycleno         varchar2(50),            -- 登记交易周期号
  reg_hisbizseqno     varchar2(50),            -- 登记HIS交易流水号
  si_invoiceno        varchar2(50),            -- 医保发票流水号
  bal_hisbizseqno     varchar2(50),            -- 结算HIS交易流水号
  bal_bizseqno        varchar2(50),            -- 结算中心交易流水号
  bal_cycleno         varchar2(50),            -- 结算交易周期号
  ydsend_flag         varchar2(1) default '0', -- 请求结算 0 未确认 1 已确认
  ydsend_oper         varchar2(20),
  ydsend_date         date
);
create index idx_siinmaininfo_inp on fin_ipr_siinmaininfo_local (inpatient_no, pact_code);
create index idx_siinmaininfo_inv on fin_ipr_siinmaininfo_local (invoice_no);

-- 医保结算费用分项: columns 0-55 in the order of LocalManager.MyInsertSIBalanceFeeInfo
create table fin_ipr_sibalancefee_platform (
  inpatient_no             varchar2(30) not null, -- 0
  pfee_id                  varchar2(50),          -- 1  医保结算检索号
  tot_cost                 number(12,2) default 0, -- 2 总费用
  account_cost             number(12,2) default 0, -- 3 个人帐户
  sipub_cost               number(12,2) default 0, -- 4 统筹支付
  seriousdisease_cost      number(12,2) default 0, -- 5 特病支付
  servant_cost_lv1         number(12,2) default 0, -- 6 公务员补助一级
  servant_cost_lv2         number(12,2) default 0, -- 7 公务员补助二级
  servant_cost             number(12,2) default 0, -- 8 公务员补助
  disability_cost          number(12,2) default 0, -- 9 残军补助
  cash_cost                number(12,2) default 0, -- 10 现金支付
  own_cost                 number(12,2) default 0, -- 11 自费
  type2self_cost           number(12,2) default 0, -- 12 自费2
  overself_pay             number(12,2) default 0, -- 13 超限价自费
  basemedical_cost         number(12,2) default 0, -- 14 起付线
  beginpayself_cost        number(12,2) default 0, -- 15 起付线自费
  beginsipub_cost          number(12,2) default 0, -- 16 起付线统筹支付
  sipubself_cost           number(12,2) default 0, -- 17 统筹自负
  beginseriousdisease_cost number(12,2) default 0, -- 18 特病起付线支付
  beginallowance_cost      number(12,2) default 0, -- 19 补助起付线支付
  seriousdiseaseself_cost  number(12,2) default 0, -- 20 特病自负
  allowanceself_cost_lv1   number(12,2) default 0, -- 21 补助自负一级
  allowanceself_cost_lv2   number(12,2) default 0, -- 22 补助自负二级
  allowanceself_cost       number(12,2) default 0, -- 23 补助自负
  overcostself_pay         number(12,2) default 0, -- 24 超统筹自负
  in_times                 varchar2(10),           -- 25 住院次数
  drug_cost                number(12,2) default 0, -- 26 药品费用
  undrug_cost              number(12,2) default 0, -- 27 非药品费用
  service_cost             number(12,2) default 0, -- 28 服务项目费用
  outpolicy_drug_cost      number(12,2) default 0, -- 29 范围外药品费用
  outpolicy_undrug_cost    number(12,2) default 0, -- 30 范围外非药品费用
  outpolicy_service_cost   number(12,2) default 0, -- 31 范围外服务项目
  antenatalcare_cost       number(12,2) default 0, -- 32 产前检查费
  remark                   varchar2(500),          -- 33 备注
  drugself_pay             number(12,2) default 0, -- 34 药品特殊门诊自费
  specialcheckself_pay     number(12,2) default 0, -- 35 检查特殊门诊自费
  specialhealself_pay      number(12,2) default 0, -- 36 治疗特殊门诊自费
  drugfeeself_pay          number(12,2) default 0, -- 37 药费
  checkfeeself_pay         number(12,2) default 0, -- 38 检查费
  treatfeeself_pay         number(12,2) default 0, -- 39 治疗费
  bedfee_overcost          number(12,2) default 0, -- 40 床位费超标自付
  allowance_std_lv1        number(12,2) default 0, -- 41 补助标准一级
  allowance_std_lv2        number(12,2) default 0, -- 42 补助标准二级
  sipub_payrate            varchar2(20),           -- 43 统筹支付比例
  allowance_rate_lv1       varchar2(20),           -- 44 补助支付比例一级
  allowance_rate_lv2       varchar2(20),           -- 45 补助支付比例二级
  sipub_upline             number(12,2) default 0, -- 46 统筹上限
  sipub_cost_total         number(12,2) default 0, -- 47 统筹费用总计
  sipubself_pay            number(12,2) default 0, -- 48 统筹自付
  bed_days                 varchar2(10),           -- 49 床位费统筹支付天数
  medical_paytype          varchar2(20),           -- 50 医疗支出类型
  account_remain           number(12,2) default 0, -- 51 个人帐户余额
  sipub_zoneno             varchar2(30),           -- 52 统筹区号
  other_owncost            number(12,2) default 0, -- 53 其他自付
  other_paycost            number(12,2) default 0, -- 54 其他机构
  oper_code                varchar2(20),           -- 55 操作员
  oper_date                date                    -- 56 操作时间
);
create index idx_sibalancefee_inp on fin_ipr_sibalancefee_platform (inpatient_no);

-- 医保费用明细 (上传明细): columns 0-60 in the order of LocalManager.GetInsertFeeDetailParam.
-- upload_flag: 0 未上传 1 已上传 2 待重传 (>2 不上传); item_type: 0 药品 1 非药品
create table fin_ipb_sifeedetail_platform (
  inpatient_no          varchar2(30) not null, -- 0  住院流水号/门诊流水号
  patient_no            varchar2(30),          -- 1  病历号
  card_no               varchar2(30),          -- 2  医疗证号
  name                  varchar2(50),          -- 3
  pact_code             varchar2(10),          -- 4
  pact_name             varchar2(100),         -- 5
  paykind_code          varchar2(10),          -- 6
  inhos_deptcode        varchar2(20),          -- 7  在院科室
  inhos_deptname        varchar2(100),         -- 8
  receipt_doctcode      varchar2(20),          -- 9  开单医师
  receipt_doctname      varchar2(50),          -- 10
  receipt_doctdeptcode  varchar2(20),          -- 11 开单科室
  receipt_doctdeptname  varchar2(100),         -- 12
  receipt_sequence      varchar2(50),          -- 13 处方交易流水号
  receipt_no            varchar2(30) not null, -- 14 处方号
  sequence_no           number(6) not null,    -- 15 处方内流水号
  trans_type            varchar2(1) not null,  -- 16 1 正 2 负
  item_type             varchar2(1),           -- 17 0 药品 1 非药品
  item_code             varchar2(30),          -- 18 院内项目编码
  item_name             varchar2(200),         -- 19
  specs                 varchar2(100),         -- 20
  pack_qty              number(10,2) default 1, -- 21
  pack_unit             varchar2(20),          -- 22
  min_unit              varchar2(20),          -- 23
  dose_form_code        varchar2(20),          -- 24
  dose_form_name        varchar2(50),          -- 25
  drug_type             varchar2(10),          -- 26
  drug_quality          varchar2(10),          -- 27
  fee_code              varchar2(10),          -- 28 最小费用
  fee_name              varchar2(50),          -- 29
  retail_price          number(12,4) default 0, -- 30
  qty                   number(12,4) default 0, -- 31
  price_unit            varchar2(20),          -- 32
  unit_price            number(12,4) default 0, -- 33
  tot_cost              number(12,2) default 0, -- 34
  own_cost              number(12,2) default 0, -- 35
  pay_cost              number(12,2) default 0, -- 36
  pub_cost              number(12,2) default 0, -- 37
  reb_cost              number(12,2) default 0, -- 38
  det_cost              number(12,2) default 0, -- 39
  fee_oper              varchar2(20),          -- 40
  fee_date              date,                  -- 41
  receipt_date          date,                  -- 42
  cancel_receipt_no     varchar2(30),          -- 43
  cancel_sequence_no    number(6) default 0,   -- 44
  upload_flag           varchar2(1) default '0', -- 45
  upload_date           date,                  -- 46
  invoice_no            varchar2(30),          -- 47
  balance_flag          varchar2(1) default '0', -- 48
  balance_oper          varchar2(20),          -- 49
  balance_date          date,                  -- 50
  his_bizseqno          varchar2(50),          -- 51
  si_cycleno            varchar2(50),          -- 52
  si_itemgrade          varchar2(10),          -- 53
  si_ownfeeflag         varchar2(10),          -- 54
  si_hos_cost           number(12,4) default 0, -- 55
  si_ownpaycost         number(12,4) default 0, -- 56
  si_owncost            number(12,4) default 0, -- 57
  si_cost               number(12,4) default 0, -- 58
  detail_id             varchar2(50),          -- 59 中心明细号
  over_selfpay          number(12,4) default 0, -- 60
  balance_id            varchar2(50),          -- 医保结算检索号
  balance_cycleno       varchar2(50),          -- 结算交易周期号
  constraint pk_fin_ipb_sifeedetail_platform primary key (inpatient_no, receipt_no, sequence_no, trans_type)
);
create index idx_sifeedetail_detail on fin_ipb_sifeedetail_platform (detail_id);

-- 签到签退
create table fin_com_sisigninfo_platform (
  oper_code           varchar2(20) not null, -- 操作员
  signin_bizseqno     varchar2(50),          -- 签到交易流水号
  signin_bizcycleno   varchar2(50),          -- 签到业务周期号
  online_flag         varchar2(1),           -- 是否联网
  signin_flag         varchar2(1),           -- 1 已签到 0 已签退
  signin_date         date,
  signout_date        date,
  signout_bizseqno    varchar2(50),
  signout_bizcycleno  varchar2(50),
  signin_hisbizseqno  varchar2(50),
  signout_hisbizseqno varchar2(50),
  mac_address         varchar2(50),
  users               clob                   -- 签到数据包
);
create index idx_sisigninfo_oper on fin_com_sisigninfo_platform (oper_code, signin_flag);

-- 项目对照: columns 0-31 in the order of LocalManager.MyInsertCompareItem.
-- center_sys_class: 1 药品 2 诊疗项目 3 服务设施
create table fin_com_compare (
  pact_code         varchar2(10) not null,  -- 0
  his_code          varchar2(30) not null,  -- 1
  his_name          varchar2(200),          -- 2
  regular_name      varchar2(200),          -- 3
  center_code       varchar2(50),           -- 4
  center_sys_class  varchar2(10),           -- 5
  center_name       varchar2(200),          -- 6
  center_ename      varchar2(200),          -- 7
  center_specs      varchar2(100),          -- 8
  center_dose       varchar2(50),           -- 9
  center_spell      varchar2(50),           -- 10
  center_fee_code   varchar2(20),           -- 11
  center_item_type  varchar2(10),           -- 12 1 甲 2 乙 3 丙
  center_item_grade varchar2(10),           -- 13
  center_rate       number(6,4) default 0,  -- 14
  center_price      number(12,4) default 0, -- 15
  center_memo       varchar2(500),          -- 16
  his_spell         varchar2(50),           -- 17
  his_wb_code       varchar2(50),           -- 18
  his_user_code     varchar2(50),           -- 19
  his_specs         varchar2(100),          -- 20
  his_price         number(12,4) default 0, -- 21
  his_dose          varchar2(50),           -- 22
  oper_code         varchar2(20),           -- 23
  oper_date         date,                   -- 24
  symptom_code      varchar2(50),           -- 25 适应症
  symptom_name      varchar2(200),          -- 26
  upload_flag       varchar2(1) default '0', -- 27 0 未上传 1 已上传
  main_diagnose     varchar2(50),           -- 28
  second_diagnose   varchar2(50),           -- 29
  clinic_diagnose   varchar2(50),           -- 30
  center_define     varchar2(50),           -- 31 医保项目定义 (Compare.User03)
  constraint pk_fin_com_compare primary key (pact_code, his_code)
);

-- 中心药品目录 (1300, data code 01): columns 0-45 = SIDrugItem P_…0-45
create table fin_com_sidurg_platform (
  drug_code          varchar2(50) not null, -- 0  药品编码
  name               varchar2(200),         -- 1  中文名称
  ename              varchar2(200),         -- 2  英文名称
  spell_code         varchar2(50),          -- 3  拼音助记码
  wb_code            varchar2(50),          -- 4  五笔助记码
  fee_class          varchar2(20),          -- 5  收费类别
  fee_grade          varchar2(10),          -- 6  收费项目等级
  recipe_flag        varchar2(10),          -- 7  处方药标志
  dose_unit          varchar2(20),          -- 8  药品剂量单位
  dose_model         varchar2(50),          -- 9  剂型
  once_dose          varchar2(20),          -- 10 每次用量
  frequency          varchar2(20),          -- 11 使用频次
  unit               varchar2(20),          -- 12 单位
  specs              varchar2(100),         -- 13 规格
  hospital_made_flag varchar2(10),          -- 14 院内制剂标志
  hospital_code      varchar2(50),          -- 15 定点医疗机构编号
  usage_name         varchar2(50),          -- 16 用法
  limit_days         varchar2(10),          -- 17 限定天数
  producer_name      varchar2(300),         -- 18 药厂名称
  approve_info       varchar2(100),         -- 19 国药准字
  limit_scope        varchar2(1000),        -- 20 限制使用范围
  approve_flag       varchar2(10),          -- 21 是否需要审批标志
  limit_flag         varchar2(10),          -- 22 限制用药标志
  min_hos_grade      varchar2(10),          -- 23 最小医院等级
  min_doc_grade      varchar2(10),          -- 24 最小医师等级
  injury_flag        varchar2(10),          -- 25 工伤使用标志
  birth_flag         varchar2(10),          -- 26 生育使用标志
  begin_date         varchar2(20),          -- 27 开始时间
  end_date           varchar2(20),          -- 28 终止时间
  valid_flag         varchar2(10),          -- 29 有效标志
  memo               varchar2(1000),        -- 30 备注
  oper_code          varchar2(50),          -- 31 经办人
  oper_date          varchar2(20),          -- 32 经办日期
  basic_flag         varchar2(10),          -- 33 基本医疗使用标志
  nation_code        varchar2(50),          -- 34 国家目录编码
  self_rate          varchar2(20),          -- 35 医保自付比例
  herb_rule          varchar2(50),          -- 36 中草药管理办法
  herb_compound_flag varchar2(10),          -- 37 草药单复方标志
  recipe_limit_qty   varchar2(20),          -- 38 单处方限制数量
  price_lv1          varchar2(20),          -- 39 一级医院限价
  price_lv2          varchar2(20),          -- 40 二级医院限价
  price_lv3          varchar2(20),          -- 41 三级医院限价
  injury_grade       varchar2(10),          -- 42 工伤收费项目等级
  birth_grade        varchar2(10),          -- 43 生育收费项目等级
  injury_rate        varchar2(20),          -- 44 工伤自付比例
  birth_rate         varchar2(20),          -- 45 生育自付比例
  pact_code          varchar2(10) default '6666'
);
create index idx_sidurg_code on fin_com_sidurg_platform (drug_code);

-- 中心诊疗项目目录 (data code 02): columns 0-36 = SIUndrugItem P_…0-36
create table fin_com_siundrug_platform (
  item_code          varchar2(50) not null, -- 0  诊疗项目编码
  name               varchar2(200),         -- 1  项目名称
  spell_code         varchar2(50),          -- 2  拼音助记码
  wb_code            varchar2(50),          -- 3  五笔助记码
  approve_flag       varchar2(10),          -- 4  是否需要审批标志
  min_hos_grade      varchar2(10),          -- 5  最小医院等级
  min_doc_grade      varchar2(10),          -- 6  最小医师等级
  injury_flag        varchar2(10),          -- 7  工伤使用标志
  birth_flag         varchar2(10),          -- 8  生育使用标志
  begin_date         varchar2(20),          -- 9  开始日期
  end_date           varchar2(20),          -- 10 终止日期
  valid_flag         varchar2(10),          -- 11 有效标志
  memo               varchar2(1000),        -- 12 备注
  fee_class          varchar2(20),          -- 13 收费类别
  fee_grade          varchar2(10),          -- 14 收费项目等级
  max_price          varchar2(20),          -- 15 最高限价
  unit               varchar2(20),          -- 16 单位
  producer           varchar2(300),         -- 17 生产厂家
  limit_scope        varchar2(1000),        -- 18 限制使用范围
  specs              varchar2(100),         -- 19 规格
  price              varchar2(20),          -- 20 价格
  use_unit           varchar2(20),          -- 21 使用单位
  oper_code          varchar2(50),          -- 22 经办人
  oper_date          varchar2(20),          -- 23 经办日期
  self_rate          varchar2(20),          -- 24 医保自付比例
  injury_rate        varchar2(20),          -- 25 工伤自付比例
  birth_rate         varchar2(20),          -- 26 生育自付比例
  price_lv1          varchar2(20),          -- 27 一级医院限价
  price_lv2          varchar2(20),          -- 28 二级医院限价
  price_lv3          varchar2(20),          -- 29 三级医院限价
  clinic_float_rate  varchar2(20),          -- 30 门诊限价上浮比例
  nation_code        varchar2(50),          -- 31 国家目录编码
  inhos_float_rate   varchar2(20),          -- 32 住院限价上浮比例
  injury_grade       varchar2(10),          -- 33 工伤收费项目等级
  birth_grade        varchar2(10),          -- 34 生育收费项目等级
  special_check_flag varchar2(10),          -- 35 特检特制标志
  resident_flag      varchar2(10),          -- 36 居民使用标志
  pact_code          varchar2(10) default '6666'
);
create index idx_siundrug_code on fin_com_siundrug_platform (item_code);

-- 中心医疗服务设施目录 (data code 03): columns 0-22 = SIServiceItem P_…0-22;
-- pact_code + kind_flag ('1' 医疗服务设施) are the keys of DeleteSIServiceItem
create table fin_com_siiservice_platform (
  icd_code       varchar2(50) not null,  -- 0  医疗服务设施编码
  icd_name       varchar2(200),          -- 1  服务设施名称
  icd_spell      varchar2(50),           -- 2  拼音助记码
  icd_wb         varchar2(50),           -- 3  五笔助记码
  approve_flag   varchar2(10),           -- 4  是否需要审批标志
  min_hos_grade  varchar2(10),           -- 5  最小医院等级
  min_doc_grade  varchar2(10),           -- 6  最小医师等级
  injury_flag    varchar2(10),           -- 7  工伤使用标志
  birth_flag     varchar2(10),           -- 8  生育使用标志
  memo           varchar2(1000),         -- 9  备注
  begin_date     varchar2(20),           -- 10 开始时间
  end_date       varchar2(20),           -- 11 终止时间
  valid_flag     varchar2(10),           -- 12 有效标志
  fee_class      varchar2(20),           -- 13 收费类别
  fee_grade      varchar2(10),           -- 14 收费项目等级
  bed_grade      varchar2(10),           -- 15 病床等级
  pay_std        varchar2(20),           -- 16 支付标准
  max_price      varchar2(20),           -- 17 最高限价
  oper_code      varchar2(50),           -- 18 经办人
  oper_date      varchar2(20),           -- 19 经办时间
  limit_scope    varchar2(1000),         -- 20 限制使用范围
  nation_code    varchar2(50),           -- 21 国家目录编码
  basic_flag     varchar2(10),           -- 22 基本医疗使用标志
  pact_code      varchar2(10) default '6666',
  kind_flag      varchar2(1) default '1'
);
create index idx_siiservice_code on fin_com_siiservice_platform (icd_code);

-- 中心疾病目录 (data code 04): columns 0-22 = SIDiagnose P_…0-22
create table fin_com_sidiagonse_platform (
  icd_code          varchar2(50) not null, -- 0  疾病编码
  icd_name          varchar2(200),         -- 1  疾病名称
  begin_date        varchar2(20),          -- 2  开始时间
  end_date          varchar2(20),          -- 3  终止时间
  icd_spell         varchar2(50),          -- 4  拼音助记码
  icd_wb            varchar2(50),          -- 5  五笔助记码
  valid_flag        varchar2(10),          -- 6  有效标志
  injury_flag       varchar2(10),          -- 7  工伤使用标志
  birth_flag        varchar2(10),          -- 8  生育使用标志
  disease_kind      varchar2(20),          -- 9  疾病种类
  disease_class     varchar2(20),          -- 10 病种类别
  special_class     varchar2(50),          -- 11 特病分类
  daybed_class      varchar2(20),          -- 12 日间病床病种分类
  oper_code         varchar2(50),          -- 13 经办人
  oper_date         varchar2(20),          -- 14 经办时间
  memo              varchar2(1000),        -- 15 备注
  treat_plan_flag   varchar2(10),          -- 16 是否使用治疗方案
  bind_base_flag    varchar2(10),          -- 17 绑定起付标准标识
  retired_flag      varchar2(10),          -- 18 离休人员使用标志
  inhos_first_flag  varchar2(10),          -- 19 是否允许先住院再特病
  limit_type        varchar2(10),          -- 20 限额类型
  limit_price       varchar2(20),          -- 21 限价金额
  deduct_base_flag  varchar2(10),          -- 22 是否扣起付金额
  pact_code         varchar2(10) default '6666'
);
create index idx_sidiagonse_code on fin_com_sidiagonse_platform (icd_code);

-- 中心病种定额目录 (data code 05): columns 0-8 = SIDiagnoseSet P_…0-8
create table fin_com_sidiagset_platform (
  icd_name     varchar2(200),              -- 0 特病分类
  hos_grade    varchar2(10),               -- 1 医院等级
  limit_type   varchar2(10),               -- 2 限额类型
  limit_price  varchar2(20),               -- 3 病种限价金额
  begin_date   varchar2(20),               -- 4 开始时间
  end_date     varchar2(20),               -- 5 终止时间
  oper_date    varchar2(20),               -- 6 经办日期
  oper_code    varchar2(50),               -- 7 经办人
  zone_code    varchar2(30),               -- 8 统筹区号
  icd_spell    varchar2(50),
  pact_code    varchar2(10) default '6666',
  kind_flag    varchar2(1) default '1'
);

-- 目录下载记录 (data code 01 药品 02 诊疗 03 服务设施 04 疾病 05 病种定额 ...)
create table fin_com_sidownload_platform (
  data_code      varchar2(10) not null,
  download_date  date,
  memo           varchar2(200),
  oper_code      varchar2(20),
  oper_date      date
);
create index idx_sidownload_code on fin_com_sidownload_platform (data_code);
