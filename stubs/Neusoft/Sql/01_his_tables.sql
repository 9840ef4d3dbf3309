-- Stand-in of the Neusoft HIS tables that SyleLor and the host stand-in read and write.
-- Plainest working form of the HIS schema (MariaDB, run with sql_mode=ORACLE): only the tables
-- and columns that the plug-in's SQL (SyleLor.Process.Logic.SQL.SQL, LocalManager) and the
-- stand-in managers use, named as in the HIS. Loaded by scripts/db.sh.

-- 常数字典 (Constant manager; DOSAGEFORM, PLATYBLB, PLATBXLB, CENTERFEECODE, HaiNanSICityAreaCode ...)
create table com_dictionary (
  type         varchar2(30)  not null,   -- 字典类别
  code         varchar2(30)  not null,   -- 编码
  name         varchar2(100),            -- 名称
  mark         varchar2(200),            -- 备注 (Const.Memo)
  spell_code   varchar2(30),
  wb_code      varchar2(30),
  input_code   varchar2(30),             -- 自定义码 (Const.UserCode)
  sort_id      number(6) default 0,
  valid_state  varchar2(1) default '1',  -- 1 有效 0 无效
  oper_code    varchar2(20),
  oper_date    date,
  constraint pk_com_dictionary primary key (type, code)
);

-- 科室
create table com_department (
  dept_code    varchar2(20) not null,
  dept_name    varchar2(60),
  spell_code   varchar2(30),
  wb_code      varchar2(30),
  dept_type    varchar2(2),              -- C 门诊 I 住院 N 护士站 T 医技 ...
  valid_state  varchar2(1) default '1',
  sort_id      number(6) default 0,
  constraint pk_com_department primary key (dept_code)
);

-- 人员 (the logged-in operator, doctors)
create table com_employee (
  empl_code    varchar2(20) not null,
  empl_name    varchar2(40),
  spell_code   varchar2(30),
  wb_code      varchar2(30),
  sex_code     varchar2(1),
  birthday     date,
  empl_type    varchar2(2),              -- D 医生 N 护士 C 收费员 ...
  dept_code    varchar2(20),
  nurse_cell_code varchar2(20),
  idenno       varchar2(20),
  valid_state  varchar2(1) default '1',
  oper_code    varchar2(20),
  oper_date    date,
  constraint pk_com_employee primary key (empl_code)
);

-- 合同单位 (the first three columns are read by position: code, name, spell code)
create table fin_com_pactunitinfo (
  pact_code    varchar2(10) not null,
  pact_name    varchar2(50),
  spell_code   varchar2(30),
  wb_code      varchar2(30),
  paykind_code varchar2(2),              -- 01 自费 02 医保 03 公费
  price_form   varchar2(20),
  pub_ratio    number(5,2) default 0,
  pay_ratio    number(5,2) default 0,
  own_ratio    number(5,2) default 1,
  valid_state  varchar2(1) default '1',
  sort_id      number(6) default 0,
  mark         varchar2(100),
  constraint pk_fin_com_pactunitinfo primary key (pact_code)
);

-- 统计大类: report_code MZ01 (门诊) / ZY01 (住院), fee_code = 最小费用编码,
-- fee_stat_cate = 医保中心费用类别 (LocalManager.GetCenterStat)
create table fin_com_feecodestat (
  report_code   varchar2(10) not null,
  report_name   varchar2(50),
  report_type   varchar2(2),
  fee_code      varchar2(10) not null,
  fee_stat_cate varchar2(10),
  fee_stat_name varchar2(50),
  print_order   number(6) default 0,
  valid_state   varchar2(1) default '1',
  oper_code     varchar2(20),
  oper_date     date,
  constraint pk_fin_com_feecodestat primary key (report_code, fee_code)
);

-- 药品基本信息
create table pha_com_baseinfo (
  drug_code       varchar2(12) not null,
  trade_name      varchar2(100),          -- 商品名
  spell_code      varchar2(30),
  wb_code         varchar2(30),
  custom_code     varchar2(30),           -- 自定义码
  regular_name    varchar2(100),          -- 通用名
  regular_spell   varchar2(30),
  regular_wb      varchar2(30),
  international_code varchar2(30),        -- 国际编码
  gb_code         varchar2(30),           -- 国家编码
  drug_type       varchar2(2),            -- P 西药 C 中成药 Z 中草药
  drug_quality    varchar2(2),            -- 药品性质
  fee_code        varchar2(10),           -- 最小费用
  dose_model_code varchar2(10),           -- 剂型 (com_dictionary DOSAGEFORM)
  specs           varchar2(60),
  pack_unit       varchar2(10),
  pack_qty        number(10,2) default 1,
  min_unit        varchar2(10),
  dose_unit       varchar2(10),
  base_dose       number(12,4) default 0,
  retail_price    number(12,4) default 0,
  producer_code   varchar2(20),
  producer_name   varchar2(100),          -- 生产厂家
  approve_info    varchar2(60),           -- 批准文号
  valid_state     varchar2(1) default '1', -- 1 在用 0 停用 2 作废
  oper_code       varchar2(20),
  oper_date       date,
  constraint pk_pha_com_baseinfo primary key (drug_code)
);

-- 非药品
create table fin_com_undruginfo (
  item_code      varchar2(12) not null,
  item_name      varchar2(100),
  sys_class      varchar2(4),            -- 系统类别
  fee_code       varchar2(10),           -- 最小费用
  input_code     varchar2(30),           -- 自定义码
  spell_code     varchar2(30),
  wb_code        varchar2(30),
  gb_code        varchar2(30),           -- 国家编码/批准文号
  national_code  varchar2(30),           -- 国际编码
  unit_price     number(12,4) default 0,
  stock_unit     varchar2(10),           -- 计价单位
  specs          varchar2(60),
  exec_dept      varchar2(20),
  valid_state    varchar2(1) default '1',
  mark           varchar2(100),
  oper_code      varchar2(20),
  oper_date      date,
  constraint pk_fin_com_undruginfo primary key (item_code)
);

-- 住院患者主表 (in_state: R 住院登记 I 病房接诊 B 出院登记 O 出院结算 N 无费退院)
create table fin_ipr_inmaininfo (
  inpatient_no    varchar2(14) not null,  -- 住院流水号 (ZY...)
  patient_no      varchar2(10),           -- 住院号
  card_no         varchar2(10),           -- 病历号
  mcard_no        varchar2(30),           -- 医疗证号/社保号
  name            varchar2(20),
  sex_code        varchar2(1),
  idenno          varchar2(20),
  spell_code      varchar2(20),
  birthday        date,
  work_name       varchar2(60),
  home            varchar2(100),
  home_tel        varchar2(30),
  pact_code       varchar2(10),
  pact_name       varchar2(50),
  paykind_code    varchar2(2),
  dept_code       varchar2(20),
  dept_name       varchar2(60),
  nurse_cell_code varchar2(20),
  nurse_cell_name varchar2(60),
  bed_no          varchar2(10),
  in_date         date,
  out_date        date,
  in_state        varchar2(1) default 'R',
  in_source       varchar2(2),
  in_circs        varchar2(2),            -- 入院情况
  in_times        number(4) default 1,
  main_diagnose   varchar2(100),
  house_doc_code  varchar2(20),
  house_doc_name  varchar2(20),
  charge_doc_code varchar2(20),
  charge_doc_name varchar2(20),
  tot_cost        number(12,2) default 0,
  own_cost        number(12,2) default 0,
  pay_cost        number(12,2) default 0,
  pub_cost        number(12,2) default 0,
  eco_cost        number(12,2) default 0,
  prepay_cost     number(12,2) default 0,
  balance_cost    number(12,2) default 0,
  balance_no      number(6) default 0,
  balance_date    date,
  oper_code       varchar2(20),
  oper_date       date,
  constraint pk_fin_ipr_inmaininfo primary key (inpatient_no)
);
create index idx_fin_ipr_inmaininfo_idenno on fin_ipr_inmaininfo (idenno);

-- 门诊挂号
create table fin_opr_register (
  clinic_code   varchar2(14) not null,    -- 门诊流水号
  trans_type    varchar2(1) default '1',
  card_no       varchar2(10),             -- 病历号
  reg_date      date,
  noon_code     varchar2(1),
  name          varchar2(20),
  idenno        varchar2(20),
  sex_code      varchar2(1),
  birthday      date,
  rel_phone     varchar2(30),
  address       varchar2(100),
  paykind_code  varchar2(2),
  pact_code     varchar2(10),
  pact_name     varchar2(50),
  mcard_no      varchar2(30),
  reglevl_code  varchar2(4),
  reglevl_name  varchar2(20),
  dept_code     varchar2(20),
  dept_name     varchar2(60),
  doct_code     varchar2(20),
  doct_name     varchar2(20),
  reg_fee       number(12,2) default 0,
  diag_fee      number(12,2) default 0,
  oth_fee       number(12,2) default 0,
  own_cost      number(12,2) default 0,
  pub_cost      number(12,2) default 0,
  pay_cost      number(12,2) default 0,
  valid_flag    varchar2(1) default '1',  -- 1 有效 0 退号
  ynsee         varchar2(1) default '0',
  see_date      date,
  oper_code     varchar2(20),
  oper_date     date,
  constraint pk_fin_opr_register primary key (clinic_code)
);
create index idx_fin_opr_register_idenno on fin_opr_register (idenno);

-- 住院药品明细
create table fin_ipb_medicinelist (
  recipe_no         varchar2(14) not null,
  sequence_no       number(6) not null,
  trans_type        varchar2(1) not null,  -- 1 正交易 2 负交易
  inpatient_no      varchar2(14) not null,
  name              varchar2(20),
  paykind_code      varchar2(2),
  pact_code         varchar2(10),
  inhos_deptcode    varchar2(20),
  recipe_deptcode   varchar2(20),
  execute_deptcode  varchar2(20),
  recipe_doccode    varchar2(20),
  drug_code         varchar2(12),
  fee_code          varchar2(10),          -- 最小费用
  drug_name         varchar2(100),
  specs             varchar2(60),
  drug_type         varchar2(2),
  drug_quality      varchar2(2),
  dose_model_code   varchar2(10),
  unit_price        number(12,4) default 0,
  current_unit      varchar2(10),
  pack_qty          number(10,2) default 1,
  pack_unit         varchar2(10),
  qty               number(12,4) default 0,
  days              number(4) default 1,
  tot_cost          number(12,2) default 0,
  own_cost          number(12,2) default 0,
  pay_cost          number(12,2) default 0,
  pub_cost          number(12,2) default 0,
  eco_cost          number(12,2) default 0,
  fee_opercode      varchar2(20),
  fee_date          date,
  mo_order          varchar2(16),
  cancel_recipeno   varchar2(14),          -- 负交易: 原处方号
  cancel_sequenceno number(6) default 0,
  invoice_no        varchar2(12),
  balance_no        number(6) default 0,
  balance_state     varchar2(1) default '0', -- 0 未结算 1 已结算
  si_own_flag       varchar2(1) default '0', -- 1 乙类自费 (LocalManager.GetYBExamInfo)
  constraint pk_fin_ipb_medicinelist primary key (recipe_no, sequence_no, trans_type)
);
create index idx_fin_ipb_medicinelist_inp on fin_ipb_medicinelist (inpatient_no);

-- 住院非药品明细
create table fin_ipb_itemlist (
  recipe_no         varchar2(14) not null,
  sequence_no       number(6) not null,
  trans_type        varchar2(1) not null,
  inpatient_no      varchar2(14) not null,
  name              varchar2(20),
  paykind_code      varchar2(2),
  pact_code         varchar2(10),
  inhos_deptcode    varchar2(20),
  recipe_deptcode   varchar2(20),
  execute_deptcode  varchar2(20),
  recipe_doccode    varchar2(20),
  item_code         varchar2(12),
  fee_code          varchar2(10),
  item_name         varchar2(100),
  specs             varchar2(60),
  unit_price        number(12,4) default 0,
  current_unit      varchar2(10),          -- 计价单位
  pack_qty          number(10,2) default 1,
  qty               number(12,4) default 0,
  tot_cost          number(12,2) default 0,
  own_cost          number(12,2) default 0,
  pay_cost          number(12,2) default 0,
  pub_cost          number(12,2) default 0,
  eco_cost          number(12,2) default 0,
  fee_opercode      varchar2(20),
  fee_date          date,
  mo_order          varchar2(16),
  cancel_recipeno   varchar2(14),
  cancel_sequenceno number(6) default 0,
  invoice_no        varchar2(12),
  balance_no        number(6) default 0,
  balance_state     varchar2(1) default '0',
  si_own_flag       varchar2(1) default '0',
  constraint pk_fin_ipb_itemlist primary key (recipe_no, sequence_no, trans_type)
);
create index idx_fin_ipb_itemlist_inp on fin_ipb_itemlist (inpatient_no);

-- 门诊费用明细
create table fin_opb_feedetail (
  recipe_no       varchar2(14) not null,
  sequence_no     number(6) not null,
  trans_type      varchar2(1) not null,
  clinic_code     varchar2(14) not null,
  card_no         varchar2(10),
  reg_date        date,
  reg_dpcd        varchar2(20),
  doct_code       varchar2(20),
  doct_dept       varchar2(20),
  item_code       varchar2(12),
  item_name       varchar2(100),
  drug_flag       varchar2(1) default '0',   -- 1 药品 0 非药品
  specs           varchar2(60),
  drug_quality    varchar2(2),
  dose_model_code varchar2(10),
  fee_code        varchar2(10),
  class_code      varchar2(4),
  unit_price      number(12,4) default 0,
  qty             number(12,4) default 0,
  days            number(4) default 1,
  frequency_code  varchar2(10),
  usage_code      varchar2(10),
  use_name        varchar2(30),
  once_dose       number(12,4) default 0,
  dose_unit       varchar2(10),
  price_unit      varchar2(10),
  pack_qty        number(10,2) default 1,
  pub_cost        number(12,2) default 0,
  pay_cost        number(12,2) default 0,
  own_cost        number(12,2) default 0,
  exec_dpcd       varchar2(20),
  oper_code       varchar2(20),
  oper_date       date,
  pay_flag        varchar2(1) default '0',   -- 0 划价 1 收费
  cancel_flag     varchar2(1) default '1',   -- 1 正常 0 退费
  fee_cpcd        varchar2(20),
  fee_date        date,
  invoice_no      varchar2(12),
  invo_sequence   varchar2(14),
  mo_order        varchar2(16),
  recipe_seq      varchar2(14),
  si_own_flag     varchar2(1) default '0',
  constraint pk_fin_opb_feedetail primary key (recipe_no, sequence_no, trans_type)
);
create index idx_fin_opb_feedetail_clinic on fin_opb_feedetail (clinic_code);

-- 门诊发票 (check_*: 医保确认, LocalManager.InserUpdateInfo)
create table fin_opb_invoiceinfo (
  invoice_no     varchar2(12) not null,
  trans_type     varchar2(1) not null,
  card_no        varchar2(10),
  clinic_code    varchar2(14),
  reg_date       date,
  name           varchar2(20),
  paykind_code   varchar2(2),
  pact_code      varchar2(10),
  pact_name      varchar2(50),
  mcard_no       varchar2(30),
  medical_type   varchar2(4),
  tot_cost       number(12,2) default 0,
  pub_cost       number(12,2) default 0,
  own_cost       number(12,2) default 0,
  pay_cost       number(12,2) default 0,
  real_cost      number(12,2) default 0,
  oper_code      varchar2(20),
  oper_date      date,
  cancel_flag    varchar2(1) default '1',
  cancel_invoice varchar2(12),
  cancel_opcd    varchar2(20),
  cancel_date    date,
  check_flag     varchar2(1) default '0',
  check_opcd     varchar2(20),
  check_date     date,
  balance_flag   varchar2(1) default '0',
  balance_no     varchar2(14),
  balance_opcd   varchar2(20),
  balance_date   date,
  invoice_seq    varchar2(14),            -- 门诊发票序列号
  constraint pk_fin_opb_invoiceinfo primary key (invoice_no, trans_type)
);

-- 住院结算头表 (check_*: 医保确认)
create table fin_ipb_balancehead (
  invoice_no       varchar2(12) not null,
  trans_type       varchar2(1) not null,
  inpatient_no     varchar2(14),
  balance_no       number(6) default 0,
  paykind_code     varchar2(2),
  pact_code        varchar2(10),
  prepay_cost      number(12,2) default 0,
  supply_cost      number(12,2) default 0,
  return_cost      number(12,2) default 0,
  tot_cost         number(12,2) default 0,
  own_cost         number(12,2) default 0,
  pay_cost         number(12,2) default 0,
  pub_cost         number(12,2) default 0,
  eco_cost         number(12,2) default 0,
  der_cost         number(12,2) default 0,
  begin_date       date,
  end_date         date,
  balance_type     varchar2(2),
  balance_opercode varchar2(20),
  balance_date     date,
  check_flag       varchar2(1) default '0',
  check_opcd       varchar2(20),
  check_date       date,
  constraint pk_fin_ipb_balancehead primary key (invoice_no, trans_type)
);

-- 患者诊断 (main_flag 1 主诊断)
create table met_com_diagnose (
  inpatient_no  varchar2(14) not null,
  happen_no     number(6) not null,
  card_type     varchar2(1) default '1',   -- 1 住院 2 门诊
  patient_no    varchar2(10),
  diag_kind     varchar2(2),               -- 诊断类别
  icd_code      varchar2(20),
  diag_name     varchar2(100),
  diag_date     date,
  doct_code     varchar2(20),
  doct_name     varchar2(20),
  main_flag     varchar2(1) default '0',
  valid_flag    varchar2(1) default '1',
  oper_code     varchar2(20),
  oper_date     date,
  constraint pk_met_com_diagnose primary key (inpatient_no, happen_no)
);

-- 缓存版本 (CacheManager.SetDataVersion, LocalManager.UpdateCacheVersion)
create table com_cacheversion (
  cache_key  varchar2(50) not null,
  version    number(10) default 0,
  oper_date  date,
  constraint pk_com_cacheversion primary key (cache_key)
);
insert into com_cacheversion (cache_key, version, oper_date) values ('BASE', 0, sysdate);
insert into com_cacheversion (cache_key, version, oper_date) values ('FIN_COM_SIDIAGONSE_PLATFORM', 0, sysdate);

-- 处方号 (Neusoft.HISFC.BizLogic.Fee.InPatient.GetUndrugRecipeNO)
create sequence seq_fin_recipeno start with 1 increment by 1 nocache;
