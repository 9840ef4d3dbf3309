namespace SyleLor.Process.Logic.SQL
{
    /// <summary>
    /// [功能描述: 本地数据库SQL语句 (LocalManager)]<br></br>
    /// 语句为 Oracle 风格 (在 MariaDB sql_mode=ORACLE 下执行), {n} 为 string.Format 参数;
    /// 表结构见 src/Sql/*.sql 与 stubs/Neusoft/Sql/*.sql
    /// </summary>
    internal partial class SQL
    {
        /// <summary>
        /// 插入医保登记/结算主表的前 94 列 (0-93, 同 InsertSIMainInfoPlatForm 的参数顺序), 后接 ")" 或其他列
        /// </summary>
        private const string SIMainInfoInsert = @"insert into fin_ipr_siinmaininfo_local
      (inpatient_no, reg_no, fee_times, balance_no, invoice_no, medical_type,
       patient_no, card_no, mcard_no, app_no, procreate_pcno, si_begindate,
       si_state, name, sex_code, idenno, spell_code, birthday,
       empl_type, work_name, clinic_diagnose, dept_code, dept_name, paykind_code,
       pact_code, pact_name, bed_no, in_date, in_diagnosedate, in_diagnose,
       in_diagnosename, out_date, out_diagnose, out_diagnosename, balance_date, tot_cost,
       pay_cost, pub_cost, item_paycost, base_cost, pub_owncost, item_ylcost,
       own_cost, overtake_owncost, hos_cost, result_flag, oper_code, oper_date,
       year_cost, valid_flag, balance_state, individual_balance, freeze_message, apply_sequence,
       applytype_code, applytype_name, fund_code, fund_name, business_sequence, overlarge_flag,
       over_cost, official_cost, remark, type_code, trans_type, person_type,
       corp_code, turnhos_name, turnhos_code, special_disease, chronic_disease, common_disease,
       disease_applyno, noops_approve, limitfee_apply, majorops_first, turnhos_applyno, approve_nos,
       inhos_times, si_pubcost, pubown_totcost, payadd_cost, pay_year, in_condition,
       overtake_owntotcost, ownadd_cost, owncashadd_cost, area_code, ext_code, official_logo,
       sys_code, register_id, pfee_id, patient_type";

        /// <summary>
        /// 由 HIS 住院费用明细插入医保费用明细的列, 后接 select
        /// </summary>
        private const string FeeItemToSIFeeDetail = @"insert into fin_ipb_sifeedetail_platform
      (inpatient_no, patient_no, card_no, name, pact_code, pact_name,
       paykind_code, inhos_deptcode, inhos_deptname, receipt_doctcode, receipt_doctname, receipt_doctdeptcode,
       receipt_doctdeptname, receipt_sequence, receipt_no, sequence_no, trans_type, item_type,
       item_code, item_name, specs, pack_qty, pack_unit, min_unit,
       dose_form_code, dose_form_name, drug_type, drug_quality, fee_code, fee_name,
       retail_price, qty, price_unit, unit_price, tot_cost, own_cost,
       pay_cost, pub_cost, reb_cost, det_cost, fee_oper, fee_date,
       receipt_date, cancel_receipt_no, cancel_sequence_no, upload_flag, invoice_no, balance_flag)
";

        /// <summary>
        /// 条件: 医保费用明细中尚无该条 HIS 费用明细 (别名 m)
        /// </summary>
        private const string NotInSIFeeDetail = @"
   and not exists (select 1
          from fin_ipb_sifeedetail_platform f
         where f.inpatient_no = m.inpatient_no
           and f.receipt_no = m.recipe_no
           and f.sequence_no = m.sequence_no
           and f.trans_type = m.trans_type)";

        /// <summary>
        /// 生成拼音码 {0} 表 {1} 名称列 {2} 拼音码列 {3} 五笔码列 {4} 长度
        /// </summary>
        public const string CreateQuerySpellCode = @"update {0} set {2} = substr(fun_get_querycode({1}, 0), 1, {4})";

        /// <summary>
        /// 生成五笔码 {0} 表 {1} 名称列 {2} 拼音码列 {3} 五笔码列 {4} 长度
        /// </summary>
        public const string CreateQueryWBCode = @"update {0} set {3} = substr(fun_get_querycode({1}, 1), 1, {4})";

        /// <summary>
        /// 删除对照 {0} 合同单位 {1} 院内项目编码
        /// </summary>
        public const string DeleteCompareItem = @"delete from fin_com_compare where pact_code = '{0}' and his_code = '{1}'";

        /// <summary>
        /// 删除常数 {0} 字典类别
        /// </summary>
        public const string DeleteConstant = @"delete from com_dictionary where type = '{0}'";

        /// <summary>
        /// 删除未结算的医保费用明细 {0} 住院流水号
        /// </summary>
        public const string DeleteFeeDetailForPlat = @"delete from fin_ipb_sifeedetail_platform
 where inpatient_no = '{0}'
   and nvl(balance_flag, '0') in ('0', '')";

        /// <summary>
        /// 删除医保结算费用分项 {0} 住院流水号
        /// </summary>
        public const string DeleteSIBalanceFeeInfoPlatForm = @"delete from fin_ipr_sibalancefee_platform
 where inpatient_no = '{0}'";

        /// <summary>
        /// 删除中心疾病目录
        /// </summary>
        public const string DeleteSIDiagnoseItem = @"delete from fin_com_sidiagonse_platform";

        /// <summary>
        /// 删除中心病种定额目录 {0} 合同单位 {1} 类别 1
        /// </summary>
        public const string DeleteSIDiagSetItem = @"delete from fin_com_sidiagset_platform where pact_code = '{0}' and kind_flag = '{1}'";

        /// <summary>
        /// 删除中心药品目录
        /// </summary>
        public const string DeleteSIDrugItem = @"delete from fin_com_sidurg_platform";

        /// <summary>
        /// 删除门诊登记记录 (再次登记前) {0} 门诊流水号
        /// </summary>
        public const string DeleteSIMainInfo = @"delete from fin_ipr_siinmaininfo_local
 where inpatient_no = '{0}'
   and type_code = '1'
   and balance_state = '0'";

        /// <summary>
        /// 删除中心医疗服务设施目录 {0} 合同单位 {1} 类别 1
        /// </summary>
        public const string DeleteSIServiceItem = @"delete from fin_com_siiservice_platform where pact_code = '{0}' and kind_flag = '{1}'";

        /// <summary>
        /// 删除中心诊疗项目目录
        /// </summary>
        public const string DeleteSIUndrugItem = @"delete from fin_com_siundrug_platform";

        /// <summary>
        /// 当前登记之后的有效结算次数 {0} 门诊流水号 {1} 合同单位
        /// </summary>
        public const string GetBalanceCountPlatForm = @"select count(*)
  from fin_ipr_siinmaininfo_local s
 where s.inpatient_no = '{0}'
   and s.pact_code = '{1}'
   and s.trans_type = '1'
   and s.balance_state = '1'
   and s.valid_flag = '1'
   and s.balance_no > (select nvl(max(r.balance_no), 0)
                         from fin_ipr_siinmaininfo_local r
                        where r.inpatient_no = '{0}'
                          and r.pact_code = '{1}'
                          and r.balance_state = '0'
                          and r.valid_flag = '1')";

        /// <summary>
        /// 医保结算确认列表 (20 列: 0 选择 1 状态 … 16 流水号 17 病历号 19 发票号) {0} 门诊 all/空 {1} 住院 all/空 {2} 开始日期 yyyy-MM-dd {3} 截止日期+1 {4} 合同单位/all {5} 医疗类别/all {6} 确认状态/all {7} 中心编码/all
        /// </summary>
        public const string GetBalnceInfoSQL = @"select 'false' ""选择"", decode(nvl(v.check_flag, '0'), '1', '已确认', '未确认') ""状态"", '门诊' ""类别"", s.name ""姓名"",
       s.pact_name ""合同单位"", s.medical_type ""医疗类别"", s.tot_cost ""总金额"", s.pub_cost ""统筹支付"",
       s.pay_cost ""帐户支付"", s.own_cost ""现金支付"", s.balance_date ""结算日期"", s.oper_code ""结算员"",
       v.check_opcd ""确认人"", v.check_date ""确认时间"", s.sys_code ""中心编码"", s.idenno ""身份证号"",
       s.inpatient_no ""流水号"", s.card_no ""病历号"", s.register_id ""医保登记号"", s.invoice_no ""发票号""
  from fin_ipr_siinmaininfo_local s
  left join fin_opb_invoiceinfo v on v.invoice_no = s.invoice_no and v.trans_type = '1'
 where '{0}' = 'all'
   and s.type_code = '1'
   and s.trans_type = '1'
   and s.balance_state = '1'
   and s.valid_flag = '1'
   and not exists (select 1
          from fin_ipr_siinmaininfo_local c
         where c.inpatient_no = s.inpatient_no
           and c.invoice_no = s.invoice_no
           and c.trans_type = '2')
   and s.balance_date >= to_date('{2}', 'yyyy-mm-dd')
   and s.balance_date < to_date('{3}', 'yyyy-mm-dd')
   and ('{4}' = 'all' or s.pact_code = '{4}')
   and ('{5}' = 'all' or s.medical_type = '{5}')
   and ('{6}' = 'all' or nvl(v.check_flag, '0') = '{6}' or decode(nvl(v.check_flag, '0'), '1', '已确认', '未确认') = '{6}')
   and ('{7}' = 'all' or s.sys_code = '{7}')
union all
select 'false' ""选择"", decode(nvl(b.check_flag, '0'), '1', '已确认', '未确认') ""状态"", '住院' ""类别"", s.name ""姓名"",
       s.pact_name ""合同单位"", s.medical_type ""医疗类别"", s.tot_cost ""总金额"", s.pub_cost ""统筹支付"",
       s.pay_cost ""帐户支付"", s.own_cost ""现金支付"", s.balance_date ""结算日期"", s.oper_code ""结算员"",
       b.check_opcd ""确认人"", b.check_date ""确认时间"", s.sys_code ""中心编码"", s.idenno ""身份证号"",
       s.inpatient_no ""流水号"", s.card_no ""病历号"", s.register_id ""医保登记号"", s.invoice_no ""发票号""
  from fin_ipr_siinmaininfo_local s
  left join fin_ipb_balancehead b on b.invoice_no = s.invoice_no and b.trans_type = '1'
 where '{1}' = 'all'
   and s.type_code = '2'
   and s.trans_type = '1'
   and s.balance_state = '1'
   and s.valid_flag = '1'
   and not exists (select 1
          from fin_ipr_siinmaininfo_local c
         where c.inpatient_no = s.inpatient_no
           and c.invoice_no = s.invoice_no
           and c.trans_type = '2')
   and s.balance_date >= to_date('{2}', 'yyyy-mm-dd')
   and s.balance_date < to_date('{3}', 'yyyy-mm-dd')
   and ('{4}' = 'all' or s.pact_code = '{4}')
   and ('{5}' = 'all' or s.medical_type = '{5}')
   and ('{6}' = 'all' or nvl(b.check_flag, '0') = '{6}' or decode(nvl(b.check_flag, '0'), '1', '已确认', '未确认') = '{6}')
   and ('{7}' = 'all' or s.sys_code = '{7}')
 order by 11";

        /// <summary>
        /// 院内诊断编码对应的中心诊断 (编码相同) {0} 合同单位 {1} 院内诊断编码
        /// </summary>
        public const string GetCenterDiagnoseForPlatForm = @"select d.icd_code, d.icd_name
  from fin_com_sidiagonse_platform d
 where d.pact_code = '{0}'
   and d.icd_code = '{1}'";

        /// <summary>
        /// 中心药品 (19 列: 合同单位 编码 项目类别1 名称 英文名 规格 剂型 拼音码 费用类别 目录级别 等级 自付比例 价格 备注 经办人 经办日期 限制标志 国药准字 开始时间)
        /// </summary>
        public const string GetCenterDrugItem = @"select d.pact_code, d.drug_code, '1', d.name, d.ename, d.specs, d.dose_model, d.spell_code, d.fee_class,
       d.fee_grade, d.fee_grade, d.self_rate, d.price_lv3, d.limit_scope, d.oper_code, d.oper_date,
       d.limit_flag, d.approve_info, d.begin_date
  from fin_com_sidurg_platform d
 order by d.drug_code";

        /// <summary>
        /// 按拼音码/编码/名称查中心药品 (19 列) 参数 @pycode 查询码
        /// </summary>
        public const string GetCenterDrugItembyPY = @"select d.pact_code, d.drug_code, '1', d.name, d.ename, d.specs, d.dose_model, d.spell_code, d.fee_class,
       d.fee_grade, d.fee_grade, d.self_rate, d.price_lv3, d.limit_scope, d.oper_code, d.oper_date,
       d.limit_flag, d.approve_info, d.begin_date
  from fin_com_sidurg_platform d
 where d.spell_code like @pycode || '%'
    or d.drug_code like @pycode || '%'
    or d.name like '%' || @pycode || '%'
 order by d.drug_code";

        /// <summary>
        /// 一个合同单位某项目类别的中心项目 (19 列同中心药品) {0} 合同单位 {1} {2} 项目类别 1 药品 2 诊疗 3 服务设施
        /// </summary>
        public const string GetCenterItem = @"select d.pact_code, d.drug_code, '1', d.name, d.ename, d.specs, d.dose_model, d.spell_code, d.fee_class,
       d.fee_grade, d.fee_grade item_grade, d.self_rate, d.price_lv3, d.limit_scope, d.oper_code, d.oper_date,
       d.limit_flag, d.approve_info, d.begin_date
  from fin_com_sidurg_platform d
 where d.pact_code = '{0}'
   and '1' in ('{1}', '{2}')
union all
select u.pact_code, u.item_code, '2', u.name, '', u.specs, '', u.spell_code, u.fee_class,
       u.fee_grade, u.fee_grade, u.self_rate, u.price, u.limit_scope, u.oper_code, u.oper_date,
       u.approve_flag, '', u.begin_date
  from fin_com_siundrug_platform u
 where u.pact_code = '{0}'
   and '2' in ('{1}', '{2}')
union all
select v.pact_code, v.icd_code, '3', v.icd_name, '', '', '', v.icd_spell, v.fee_class,
       v.fee_grade, v.fee_grade, '', v.max_price, v.limit_scope, v.oper_code, v.oper_date,
       v.approve_flag, '', v.begin_date
  from fin_com_siiservice_platform v
 where v.pact_code = '{0}'
   and '3' in ('{1}', '{2}')
 order by 2";

        /// <summary>
        /// 最小费用对应的中心费用类别 {0} 统计大类 MZ01/ZY01 {1} 最小费用编码
        /// </summary>
        public const string GetCenterStat = @"select s.fee_stat_cate
  from fin_com_feecodestat s
 where s.report_code = '{0}'
   and s.fee_code = '{1}'
   and s.valid_state = '1'";

        /// <summary>
        /// 中心诊疗项目 (项目类别2) 与服务设施 (项目类别3), 19 列同中心药品
        /// </summary>
        public const string GetCenterUndrugItem = @"select u.pact_code, u.item_code, '2', u.name, '' ename, u.specs, '' dose_model, u.spell_code, u.fee_class,
       u.fee_grade, u.fee_grade item_grade, u.self_rate, u.price, u.limit_scope, u.oper_code, u.oper_date,
       u.approve_flag, '' approve_info, u.begin_date
  from fin_com_siundrug_platform u
union all
select v.pact_code, v.icd_code, '3', v.icd_name, '', '', '', v.icd_spell, v.fee_class,
       v.fee_grade, v.fee_grade, '', v.max_price, v.limit_scope, v.oper_code, v.oper_date,
       v.approve_flag, '', v.begin_date
  from fin_com_siiservice_platform v
 order by 2";

        /// <summary>
        /// 对照列表 (28 列) {0} 合同单位 {1} 药品项目类别/ALL {2} 非药品项目类别
        /// </summary>
        public const string GetCompareItem = @"select c.pact_code, c.his_code, c.center_code, c.center_sys_class, c.center_name, c.center_ename, c.center_specs,
       c.center_dose, c.center_spell, c.center_fee_code, c.center_item_type, c.center_item_grade, c.center_rate,
       c.center_price, c.center_memo, c.his_spell, c.his_wb_code, c.his_user_code, c.his_specs, c.his_price,
       c.his_dose, c.oper_code, c.oper_date, c.his_name, c.regular_name, c.symptom_code, c.symptom_name,
       c.center_define
  from fin_com_compare c
 where c.pact_code = '{0}'
   and ('{1}' = 'ALL' or c.center_sys_class in ('{1}', '{2}'))
 order by c.his_code";

        /// <summary>
        /// 一个院内项目的对照 (同 GetItemCompare) {0} 合同单位 {1} 院内项目编码
        /// </summary>
        public const string GetCompareSingleItemPlatForm = GetItemCompare;

        /// <summary>
        /// 患者诊断, 主诊断在前 {0} 住院流水号 {1} 合同单位; 中心编码 名称 诊断类别 主诊断标志 诊断日期 医生 院内编码
        /// </summary>
        public const string GetDiagnoseByInpatientALL = @"select g.icd_code,
       nvl((select max(d.icd_name)
              from fin_com_sidiagonse_platform d
             where d.icd_code = g.icd_code
               and d.pact_code = '{1}'), g.diag_name),
       g.diag_kind, g.main_flag, to_char(g.diag_date, 'yyyy-mm-dd hh24:mi:ss'), g.doct_name, g.icd_code
  from met_com_diagnose g
 where g.inpatient_no = '{0}'
   and g.valid_flag = '1'
 order by decode(g.main_flag, '1', 0, 1), g.happen_no";

        /// <summary>
        /// 患者主诊断 {0} 住院流水号 {1} 合同单位; 中心编码 名称 诊断类别 主诊断标志
        /// </summary>
        public const string GetDiagnoseByInpatientZY = @"select g.icd_code,
       nvl((select max(d.icd_name)
              from fin_com_sidiagonse_platform d
             where d.icd_code = g.icd_code
               and d.pact_code = '{1}'), g.diag_name),
       g.diag_kind, g.main_flag, to_char(g.diag_date, 'yyyy-mm-dd hh24:mi:ss'), g.doct_name, g.icd_code
  from met_com_diagnose g
 where g.inpatient_no = '{0}'
   and g.valid_flag = '1'
   and g.main_flag = '1'
 order by g.happen_no";

        /// <summary>
        /// 需审批的病种 (有特病分类) {0} 合同单位; 序号 编码 名称 拼音码
        /// </summary>
        public const string GetDiagnosebyPactApprove = @"select rownum, t.* from (select d.icd_code, d.icd_name, d.icd_spell
  from fin_com_sidiagonse_platform d
 where d.pact_code = '{0}'
   and length(d.special_class) > 0
 order by d.icd_code) t";

        /// <summary>
        /// 中心疾病目录 {0} 合同单位; 序号 编码 名称 拼音码
        /// </summary>
        public const string GetDiagnosebyPactForPlatForm = @"select rownum, t.* from (select d.icd_code, d.icd_name, d.icd_spell
  from fin_com_sidiagonse_platform d
 where d.pact_code = '{0}'
   and nvl(d.valid_flag, '1') <> '0'
 order by d.icd_code) t";

        /// <summary>
        /// 条件 {0} 住院流水号
        /// </summary>
        public const string GetFeeDetailByInpatientNO = @" where f.inpatient_no = '{0}'
 order by f.fee_date, f.receipt_no, f.sequence_no, f.trans_type";

        /// <summary>
        /// 条件 {0} 住院流水号 {1} 发票号
        /// </summary>
        public const string GetFeeDetailByInpatientNOAndInvoiceNO = @" where f.inpatient_no = '{0}'
   and f.invoice_no = '{1}'
 order by f.fee_date, f.receipt_no, f.sequence_no, f.trans_type";

        /// <summary>
        /// 条件 {0} 住院流水号 {1} 处方号 {2} 处方内流水号
        /// </summary>
        public const string GetFeeDetailByInpatientNOAndReciptInfo = @" where f.inpatient_no = '{0}'
   and f.receipt_no = '{1}'
   and f.sequence_no = '{2}'
 order by f.trans_type";

        /// <summary>
        /// 条件 {0} 住院流水号 {1} 1 已上传 0 未上传 (含待重传 2; 大于 2 的不上传), 未结算
        /// </summary>
        public const string GetFeeDetailByInpatientNOAndUploadFlag = @" where f.inpatient_no = '{0}'
   and nvl(f.balance_flag, '0') in ('0', '')
   and (case when f.upload_flag = '1' then '1'
             when nvl(f.upload_flag, '0') in ('0', '2', '') then '0'
             else 'X' end) = '{1}'
 order by f.fee_date, f.receipt_no, f.sequence_no, f.trans_type";

        /// <summary>
        /// 医保费用明细查询 (同 GetFeeDetailMainPlatForm); 后接条件
        /// </summary>
        public const string GetFeeDetailMain = GetFeeDetailMainPlatForm;

        /// <summary>
        /// 医保费用明细查询 (60 列: 0-58 同插入顺序, 59 超限价自付); 后接条件
        /// </summary>
        public const string GetFeeDetailMainPlatForm = @"select f.inpatient_no, f.patient_no, f.card_no, f.name, f.pact_code, f.pact_name,
       f.paykind_code, f.inhos_deptcode, f.inhos_deptname, f.receipt_doctcode, f.receipt_doctname, f.receipt_doctdeptcode,
       f.receipt_doctdeptname, f.receipt_sequence, f.receipt_no, f.sequence_no, f.trans_type, f.item_type,
       f.item_code, f.item_name, f.specs, f.pack_qty, f.pack_unit, f.min_unit,
       f.dose_form_code, f.dose_form_name, f.drug_type, f.drug_quality, f.fee_code, f.fee_name,
       f.retail_price, f.qty, f.price_unit, f.unit_price, f.tot_cost, f.own_cost,
       f.pay_cost, f.pub_cost, f.reb_cost, f.det_cost, f.fee_oper, f.fee_date,
       f.receipt_date, f.cancel_receipt_no, f.cancel_sequence_no, f.upload_flag, f.upload_date, f.invoice_no,
       f.balance_flag, f.balance_oper, f.balance_date, f.his_bizseqno, f.si_cycleno, f.si_itemgrade,
       f.si_ownfeeflag, f.si_hos_cost, f.si_ownpaycost, f.si_owncost, f.si_cost, f.over_selfpay
  from fin_ipb_sifeedetail_platform f";

        /// <summary>
        /// 条件 {0} 住院流水号, 最近的在前
        /// </summary>
        public const string GetFeeInfoByInpatient = @" where f.inpatient_no = '{0}'
 order by f.oper_date desc";

        /// <summary>
        /// 医保结算费用分项查询 (57 列: 0-55 同插入顺序, 56 操作时间); 后接条件
        /// </summary>
        public const string GetFeeInfoPlatForm = @"select f.inpatient_no, f.pfee_id, f.tot_cost, f.account_cost, f.sipub_cost, f.seriousdisease_cost,
       f.servant_cost_lv1, f.servant_cost_lv2, f.servant_cost, f.disability_cost, f.cash_cost, f.own_cost,
       f.type2self_cost, f.overself_pay, f.basemedical_cost, f.beginpayself_cost, f.beginsipub_cost, f.sipubself_cost,
       f.beginseriousdisease_cost, f.beginallowance_cost, f.seriousdiseaseself_cost, f.allowanceself_cost_lv1, f.allowanceself_cost_lv2, f.allowanceself_cost,
       f.overcostself_pay, f.in_times, f.drug_cost, f.undrug_cost, f.service_cost, f.outpolicy_drug_cost,
       f.outpolicy_undrug_cost, f.outpolicy_service_cost, f.antenatalcare_cost, f.remark, f.drugself_pay, f.specialcheckself_pay,
       f.specialhealself_pay, f.drugfeeself_pay, f.checkfeeself_pay, f.treatfeeself_pay, f.bedfee_overcost, f.allowance_std_lv1,
       f.allowance_std_lv2, f.sipub_payrate, f.allowance_rate_lv1, f.allowance_rate_lv2, f.sipub_upline, f.sipub_cost_total,
       f.sipubself_pay, f.bed_days, f.medical_paytype, f.account_remain, f.sipub_zoneno, f.other_owncost,
       f.other_paycost, f.oper_code, f.oper_date
  from fin_ipr_sibalancefee_platform f";

        /// <summary>
        /// 一个院内项目的对照 (28 列) {0} 合同单位 {1} 院内项目编码
        /// </summary>
        public const string GetItemCompare = @"select c.pact_code, c.his_code, c.center_code, c.center_sys_class, c.center_name, c.center_ename, c.center_specs,
       c.center_dose, c.center_spell, c.center_fee_code, c.center_item_type, c.center_item_grade, c.center_rate,
       c.center_price, c.center_memo, c.his_spell, c.his_wb_code, c.his_user_code, c.his_specs, c.his_price,
       c.his_dose, c.oper_code, c.oper_date, c.his_name, c.regular_name, c.symptom_code, c.symptom_name,
       c.center_define
  from fin_com_compare c
 where c.pact_code = '{0}'
   and c.his_code = '{1}'";

        /// <summary>
        /// 最大结算序号 {0} 住院流水号/门诊流水号
        /// </summary>
        public const string GetMaxBalNoForPlat = @"select nvl(max(s.balance_no), 0)
  from fin_ipr_siinmaininfo_local s
 where s.inpatient_no = '{0}'";

        /// <summary>
        /// 未对照的药品 (17 列) {0} 合同单位 {1} 药品类别 P/C/Z, ALL 或 DrugAndUndrug 为全部
        /// </summary>
        public const string GetNoCompareDrugItem = @"select b.drug_code, b.trade_name, b.spell_code, b.wb_code, b.custom_code, b.specs, b.regular_name,
       b.regular_spell, b.regular_wb, b.international_code, b.gb_code, b.retail_price, b.drug_type,
       b.dose_model_code, b.producer_name, b.oper_date,
       decode(b.valid_state, '1', '在用', '0', '停用', '2', '作废', b.valid_state)
  from pha_com_baseinfo b
 where ('{1}' in ('ALL', 'DrugAndUndrug') or b.drug_type = '{1}')
   and not exists (select 1
          from fin_com_compare c
         where c.pact_code = '{0}'
           and c.his_code = b.drug_code)
 order by b.drug_code";

        /// <summary>
        /// 未对照的非药品 (12 列) {0} 合同单位
        /// </summary>
        public const string GetNoCompareUndrugItem = @"select u.item_code, u.item_name, u.spell_code, u.wb_code, u.input_code, u.specs, u.national_code,
       u.gb_code, u.unit_price, u.stock_unit, u.oper_date,
       decode(u.valid_state, '1', '在用', '0', '停用', '2', '作废', u.valid_state)
  from fin_com_undruginfo u
 where not exists (select 1
          from fin_com_compare c
         where c.pact_code = '{0}'
           and c.his_code = u.item_code)
 order by u.item_code";

        /// <summary>
        /// HIS 住院未结费用合计 {0} 住院流水号; 总费用 自费 自付 公费
        /// </summary>
        public const string GetPatientFeeInfo = @"select nvl(sum(t.tot_cost), 0), nvl(sum(t.own_cost), 0), nvl(sum(t.pay_cost), 0), nvl(sum(t.pub_cost), 0)
  from (select m.tot_cost, m.own_cost, m.pay_cost, m.pub_cost
          from fin_ipb_medicinelist m
         where m.inpatient_no = '{0}'
           and m.balance_state = '0'
        union all
        select l.tot_cost, l.own_cost, l.pay_cost, l.pub_cost
          from fin_ipb_itemlist l
         where l.inpatient_no = '{0}'
           and l.balance_state = '0') t";

        /// <summary>
        /// 人员类别 (PLATYBLB); 编码 名称 拼音码
        /// </summary>
        public const string GetPersonInfoSQL = @"select d.code, d.name, d.spell_code
  from com_dictionary d
 where d.type = 'PLATYBLB'
   and d.valid_state = '1'
 order by d.sort_id, d.code";

        /// <summary>
        /// 明细的处方交易流水号 {0} 住院流水号/门诊流水号 {1} 处方号 {2} 处方内流水号 {3} 交易类型
        /// </summary>
        public const string GetReceiptBizNO = @"select f.receipt_sequence
  from fin_ipb_sifeedetail_platform f
 where f.inpatient_no = '{0}'
   and f.receipt_no = '{1}'
   and f.sequence_no = '{2}'
   and f.trans_type = '{3}'";

        /// <summary>
        /// 日结: 交易周期内的结算合计 (结算记录的周期号在 turnhos_code, 召回记录的在 bal_cycleno) {0} 操作员 (空为全院) {1} 交易周期号 {2} ALL/1 门诊/2 住院; 周期号 总费用 自费 自付 公费 医院补偿 0
        /// </summary>
        public const string GetSignCheckAccountFeeInfo = @"select '{1}', nvl(sum(s.tot_cost), 0), nvl(sum(s.own_cost), 0), nvl(sum(s.pay_cost), 0),
       nvl(sum(s.pub_cost), 0), nvl(sum(s.hos_cost), 0), 0
  from fin_ipr_siinmaininfo_local s
 where s.balance_state = '1'
   and s.valid_flag = '1'
   and nvl(s.bal_cycleno, s.turnhos_code) = '{1}'
   and ('{0}' is null or '{0}' = '' or s.oper_code = '{0}')
   and ('{2}' = 'ALL' or s.type_code = '{2}')";

        /// <summary>
        /// 条件 {0} 操作员 {1} 1 签到 0 签退, 最近的在前
        /// </summary>
        public const string GetSignInfoByOperAndSigninFlag = @" where s.oper_code = '{0}'
   and s.signin_flag = '{1}'
 order by s.signin_date desc";

        /// <summary>
        /// 条件 {0} 操作员 {1} 1 签到 0 签退 {2} 签到时间起 {3} 签到时间止
        /// </summary>
        public const string GetSignInfoByOperAndSigninFlagAndSignDate = @" where s.oper_code = '{0}'
   and s.signin_flag = '{1}'
   and s.signin_date >= to_date('{2}', 'yyyy-mm-dd hh24:mi:ss')
   and s.signin_date <= to_date('{3}', 'yyyy-mm-dd hh24:mi:ss')
 order by s.signin_date desc";

        /// <summary>
        /// 签到签退查询 (13 列); 后接条件
        /// </summary>
        public const string GetSignInfoMain = @"select s.oper_code, s.signin_bizseqno, s.signin_bizcycleno, s.online_flag, s.signin_flag, s.signin_date,
       s.signout_date, s.signout_bizseqno, s.signout_bizcycleno, s.signin_hisbizseqno, s.signout_hisbizseqno,
       s.mac_address, s.users
  from fin_com_sisigninfo_platform s";

        /// <summary>
        /// 条件: 发票的有效结算记录 (未被冲销) {0} 住院流水号 {1} 发票号
        /// </summary>
        public const string GetSIInMainInfoByInvoiceNO = @" where s.inpatient_no = '{0}'
   and s.invoice_no = '{1}'
   and s.trans_type = '1'
   and s.balance_state = '1'
   and s.valid_flag = '1'
   and not exists (select 1
          from fin_ipr_siinmaininfo_local c
         where c.inpatient_no = s.inpatient_no
           and c.invoice_no = s.invoice_no
           and c.trans_type = '2'
           and c.balance_no > s.balance_no)
 order by s.balance_no desc";

        /// <summary>
        /// 医保登记/结算主表查询 (92 列: 0-88 同插入顺序, 89 中心编码, 90 医保登记检索号, 91 医保结算检索号); 后接条件
        /// </summary>
        public const string GetSIInmainInfoPlatForm = @"select s.inpatient_no, s.reg_no, s.fee_times, s.balance_no, s.invoice_no, s.medical_type,
       s.patient_no, s.card_no, s.mcard_no, s.app_no, s.procreate_pcno, s.si_begindate,
       s.si_state, s.name, s.sex_code, s.idenno, s.spell_code, s.birthday,
       s.empl_type, s.work_name, s.clinic_diagnose, s.dept_code, s.dept_name, s.paykind_code,
       s.pact_code, s.pact_name, s.bed_no, s.in_date, s.in_diagnosedate, s.in_diagnose,
       s.in_diagnosename, s.out_date, s.out_diagnose, s.out_diagnosename, s.balance_date, s.tot_cost,
       s.pay_cost, s.pub_cost, s.item_paycost, s.base_cost, s.pub_owncost, s.item_ylcost,
       s.own_cost, s.overtake_owncost, s.hos_cost, s.result_flag, s.oper_code, s.oper_date,
       s.year_cost, s.valid_flag, s.balance_state, s.individual_balance, s.freeze_message, s.apply_sequence,
       s.applytype_code, s.applytype_name, s.fund_code, s.fund_name, s.business_sequence, s.overlarge_flag,
       s.over_cost, s.official_cost, s.remark, s.type_code, s.trans_type, s.person_type,
       s.corp_code, s.turnhos_name, s.turnhos_code, s.special_disease, s.chronic_disease, s.common_disease,
       s.disease_applyno, s.noops_approve, s.limitfee_apply, s.majorops_first, s.turnhos_applyno, s.approve_nos,
       s.inhos_times, s.si_pubcost, s.pubown_totcost, s.payadd_cost, s.pay_year, s.in_condition,
       s.overtake_owntotcost, s.ownadd_cost, s.owncashadd_cost, s.area_code, s.ext_code, s.sys_code,
       s.register_id, s.pfee_id
  from fin_ipr_siinmaininfo_local s";

        /// <summary>
        /// 条件: 有效的登记记录, 最近的在前 {0} 住院流水号/门诊流水号 {1} 合同单位
        /// </summary>
        public const string GetSIInmainInfoRegPlatForm = @" where s.inpatient_no = '{0}'
   and s.pact_code = '{1}'
   and s.valid_flag = '1'
   and s.balance_state = '0'
 order by s.balance_no desc";

        /// <summary>
        /// 条件: 患者的全部记录, 最近的在前 {0} 住院流水号 {1} 合同单位
        /// </summary>
        public const string GetSIInmainInfoRegPlatFormALL = @" where s.inpatient_no = '{0}'
   and s.pact_code = '{1}'
 order by s.balance_no desc";

        /// <summary>
        /// 条件: 按临时发票号取登记记录 {0} 门诊流水号 {1} 合同单位 {2} 发票号
        /// </summary>
        public const string GetSIInmainInfoRegTempForPlat = @" where s.inpatient_no = '{0}'
   and s.pact_code = '{1}'
   and s.invoice_no = '{2}'
   and s.valid_flag = '1'
 order by s.balance_no desc";

        /// <summary>
        /// 有未上传费用的在院医保患者; 住院流水号 姓名 合同单位 科室名称
        /// </summary>
        public const string GetUnuploadPatientList = @"select i.inpatient_no, i.name, i.pact_code, i.dept_name
  from fin_ipr_inmaininfo i
 where i.in_state in ('R', 'I', 'B')
   and exists (select 1
          from fin_ipr_siinmaininfo_local s
         where s.inpatient_no = i.inpatient_no
           and s.type_code = '2'
           and s.valid_flag = '1'
           and s.balance_state = '0')
   and (exists (select 1
           from fin_ipb_sifeedetail_platform f
          where f.inpatient_no = i.inpatient_no
            and nvl(f.balance_flag, '0') in ('0', '')
            and nvl(f.upload_flag, '0') in ('0', '2', ''))
        or exists (select 1
           from fin_ipb_medicinelist m
          where m.inpatient_no = i.inpatient_no
            and m.balance_state = '0'
            and not exists (select 1
                   from fin_ipb_sifeedetail_platform f
                  where f.inpatient_no = m.inpatient_no
                    and f.receipt_no = m.recipe_no
                    and f.sequence_no = m.sequence_no
                    and f.trans_type = m.trans_type))
        or exists (select 1
           from fin_ipb_itemlist l
          where l.inpatient_no = i.inpatient_no
            and l.balance_state = '0'
            and not exists (select 1
                   from fin_ipb_sifeedetail_platform f
                  where f.inpatient_no = l.inpatient_no
                    and f.receipt_no = l.recipe_no
                    and f.sequence_no = l.sequence_no
                    and f.trans_type = l.trans_type)))
 order by i.inpatient_no";

        /// <summary>
        /// 待上报的对照 (3300, 15 列) {0} 合同单位 {1} 项目类别列表 'X','C','Z','1' {2} 0 只取未上传, ALL 全部
        /// </summary>
        public const string GetUploadCompareListForPlat = @"select c.center_sys_class, c.center_code, c.his_code, c.his_name, c.his_dose, c.his_specs, c.his_price,
       nvl(b.producer_name, ''), c.oper_code, to_char(c.oper_date, 'yyyymmddhh24miss'),
       to_char(c.oper_date, 'yyyymmdd'), '20991231', c.center_fee_code, nvl(b.producer_name, ''),
       nvl(b.approve_info, nvl(u.gb_code, ''))
  from fin_com_compare c
  left join pha_com_baseinfo b on b.drug_code = c.his_code
  left join fin_com_undruginfo u on u.item_code = c.his_code
 where c.pact_code = '{0}'
   and c.center_sys_class in ({1})
   and ('{2}' = 'ALL' or nvl(c.upload_flag, '0') = '{2}')
 order by c.his_code";

        /// <summary>
        /// 请求结算列表 (20 列同 GetBalnceInfoSQL) {0} 开始日期 yyyy-MM-dd {1} 截止日期+1 {2} 合同单位/all {3} 状态/all {4} 中心编码/all
        /// </summary>
        public const string GetYDSendInfo = @"select 'false' ""选择"", decode(nvl(s.ydsend_flag, '0'), '1', '已确认', '未确认') ""状态"", '住院' ""类别"",
       s.name ""姓名"", s.pact_name ""合同单位"", s.medical_type ""医疗类别"", s.tot_cost ""总金额"",
       s.pub_cost ""统筹支付"", s.pay_cost ""帐户支付"", s.own_cost ""现金支付"", s.si_begindate ""登记日期"",
       s.oper_code ""登记员"", s.ydsend_oper ""确认人"", s.ydsend_date ""确认时间"", s.sys_code ""中心编码"",
       s.idenno ""身份证号"", s.inpatient_no ""流水号"", s.card_no ""病历号"", s.register_id ""医保登记号"",
       s.invoice_no ""发票号""
  from fin_ipr_siinmaininfo_local s
 where s.type_code = '2'
   and s.trans_type = '1'
   and s.balance_state = '0'
   and s.valid_flag = '1'
   and s.si_begindate >= to_date('{0}', 'yyyy-mm-dd')
   and s.si_begindate < to_date('{1}', 'yyyy-mm-dd')
   and ('{2}' = 'all' or s.pact_code = '{2}')
   and ('{3}' = 'all' or nvl(s.ydsend_flag, '0') = '{3}'
        or decode(nvl(s.ydsend_flag, '0'), '1', '已确认', '未确认') = '{3}')
   and ('{4}' = 'all' or s.sys_code = '{4}')
 order by s.si_begindate";

        /// <summary>
        /// 结算召回: 复制发票的结算记录为负交易 {0} 住院流水号 {1} 发票号 {2} 新结算序号 {3} 操作日期 {4} 操作员 {5} 中心交易流水号 {6} HIS交易流水号 {7} 交易周期号
        /// </summary>
        public const string InsertCancelBalanceSIMainInfoPlatForm = SIMainInfoInsert + @", bal_bizseqno, bal_hisbizseqno,
       bal_cycleno)
select s.inpatient_no, s.reg_no, s.fee_times, '{2}', s.invoice_no, s.medical_type,
       s.patient_no, s.card_no, s.mcard_no, s.app_no, s.procreate_pcno, s.si_begindate,
       s.si_state, s.name, s.sex_code, s.idenno, s.spell_code, s.birthday,
       s.empl_type, s.work_name, s.clinic_diagnose, s.dept_code, s.dept_name, s.paykind_code,
       s.pact_code, s.pact_name, s.bed_no, s.in_date, s.in_diagnosedate, s.in_diagnose,
       s.in_diagnosename, s.out_date, s.out_diagnose, s.out_diagnosename, to_date('{3}', 'yyyy-mm-dd hh24:mi:ss'), -s.tot_cost,
       -s.pay_cost, -s.pub_cost, -s.item_paycost, -s.base_cost, -s.pub_owncost, -s.item_ylcost,
       -s.own_cost, -s.overtake_owncost, -s.hos_cost, s.result_flag, '{4}', to_date('{3}', 'yyyy-mm-dd hh24:mi:ss'),
       s.year_cost, s.valid_flag, s.balance_state, s.individual_balance, s.freeze_message, s.apply_sequence,
       s.applytype_code, s.applytype_name, s.fund_code, s.fund_name, s.business_sequence, s.overlarge_flag,
       -s.over_cost, -s.official_cost, s.remark, s.type_code, '2', s.person_type,
       s.corp_code, s.turnhos_name, s.turnhos_code, s.special_disease, s.chronic_disease, s.common_disease,
       s.disease_applyno, s.noops_approve, s.limitfee_apply, s.majorops_first, s.turnhos_applyno, s.approve_nos,
       s.inhos_times, -s.si_pubcost, -s.pubown_totcost, -s.payadd_cost, s.pay_year, s.in_condition,
       -s.overtake_owntotcost, -s.ownadd_cost, -s.owncashadd_cost, s.area_code, s.ext_code, s.official_logo,
       s.sys_code, s.register_id, s.pfee_id, s.patient_type, '{5}', '{6}',
       '{7}'
  from fin_ipr_siinmaininfo_local s
 where s.inpatient_no = '{0}'
   and s.invoice_no = '{1}'
   and s.trans_type = '1'
   and s.balance_state = '1'
   and s.valid_flag = '1'
   and s.balance_no = (select max(t.balance_no)
                         from fin_ipr_siinmaininfo_local t
                        where t.inpatient_no = '{0}'
                          and t.invoice_no = '{1}'
                          and t.trans_type = '1'
                          and t.balance_state = '1'
                          and t.valid_flag = '1')";

        /// <summary>
        /// 插入对照 {0}-{31} 见 MyInsertCompareItem ({24} yyyyMMddHHmmss)
        /// </summary>
        public const string InsertCompareItem = @"insert into fin_com_compare
      (pact_code, his_code, his_name, regular_name, center_code, center_sys_class,
       center_name, center_ename, center_specs, center_dose, center_spell, center_fee_code,
       center_item_type, center_item_grade, center_rate, center_price, center_memo, his_spell,
       his_wb_code, his_user_code, his_specs, his_price, his_dose, oper_code,
       oper_date, symptom_code, symptom_name, upload_flag, main_diagnose, second_diagnose,
       clinic_diagnose, center_define)
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}',
       '{6}', '{7}', '{8}', '{9}', '{10}', '{11}',
       '{12}', '{13}', '{14}', '{15}', '{16}', '{17}',
       '{18}', '{19}', '{20}', '{21}', '{22}', '{23}',
       to_date('{24}', 'yyyymmddhh24miss'), '{25}', '{26}', '{27}', '{28}', '{29}',
       '{30}', '{31}')";

        /// <summary>
        /// 下载记录 {0} 数据编码 {1} 下载时间 yyyyMMddHHmmss {2} 备注 {3} 操作员
        /// </summary>
        public const string InsertDownloadInfo = @"insert into fin_com_sidownload_platform (data_code, download_date, memo, oper_code, oper_date)
values ('{0}', to_date('{1}', 'yyyymmddhh24miss'), '{2}', '{3}', sysdate)";

        /// <summary>
        /// 插入医保结算费用分项 {0}-{55} 见 MyInsertSIBalanceFeeInfo
        /// </summary>
        public const string InsertSIBalanceFeeInfoPlatForm = @"insert into fin_ipr_sibalancefee_platform
      (inpatient_no, pfee_id, tot_cost, account_cost, sipub_cost, seriousdisease_cost,
       servant_cost_lv1, servant_cost_lv2, servant_cost, disability_cost, cash_cost, own_cost,
       type2self_cost, overself_pay, basemedical_cost, beginpayself_cost, beginsipub_cost, sipubself_cost,
       beginseriousdisease_cost, beginallowance_cost, seriousdiseaseself_cost, allowanceself_cost_lv1, allowanceself_cost_lv2, allowanceself_cost,
       overcostself_pay, in_times, drug_cost, undrug_cost, service_cost, outpolicy_drug_cost,
       outpolicy_undrug_cost, outpolicy_service_cost, antenatalcare_cost, remark, drugself_pay, specialcheckself_pay,
       specialhealself_pay, drugfeeself_pay, checkfeeself_pay, treatfeeself_pay, bedfee_overcost, allowance_std_lv1,
       allowance_std_lv2, sipub_payrate, allowance_rate_lv1, allowance_rate_lv2, sipub_upline, sipub_cost_total,
       sipubself_pay, bed_days, medical_paytype, account_remain, sipub_zoneno, other_owncost,
       other_paycost, oper_code, oper_date)
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}',
       '{6}', '{7}', '{8}', '{9}', '{10}', '{11}',
       '{12}', '{13}', '{14}', '{15}', '{16}', '{17}',
       '{18}', '{19}', '{20}', '{21}', '{22}', '{23}',
       '{24}', '{25}', '{26}', '{27}', '{28}', '{29}',
       '{30}', '{31}', '{32}', '{33}', '{34}', '{35}',
       '{36}', '{37}', '{38}', '{39}', '{40}', '{41}',
       '{42}', '{43}', '{44}', '{45}', '{46}', '{47}',
       '{48}', '{49}', '{50}', '{51}', '{52}', '{53}',
       '{54}', '{55}', sysdate)";

        /// <summary>
        /// 插入中心疾病目录 {0}-{22} = SIDiagnose P_…0-22 {23} 合同单位
        /// </summary>
        public const string InsertSIDiagnoseItem = @"insert into fin_com_sidiagonse_platform
      (icd_code, icd_name, begin_date, end_date, icd_spell, icd_wb,
       valid_flag, injury_flag, birth_flag, disease_kind, disease_class, special_class,
       daybed_class, oper_code, oper_date, memo, treat_plan_flag, bind_base_flag,
       retired_flag, inhos_first_flag, limit_type, limit_price, deduct_base_flag, pact_code)
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}',
       '{6}', '{7}', '{8}', '{9}', '{10}', '{11}',
       '{12}', '{13}', '{14}', '{15}', '{16}', '{17}',
       '{18}', '{19}', '{20}', '{21}', '{22}', '{23}')";

        /// <summary>
        /// 插入中心病种定额目录 {0}-{8} = SIDiagnoseSet P_…0-8 {9} 合同单位, 类别 1 (同 DeleteSIDiagSetItem)
        /// </summary>
        public const string InsertSIDiagSetItem = @"insert into fin_com_sidiagset_platform
      (icd_name, hos_grade, limit_type, limit_price, begin_date, end_date,
       oper_date, oper_code, zone_code, pact_code, kind_flag)
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}',
       '{6}', '{7}', '{8}', '{9}', '1')";

        /// <summary>
        /// 插入中心药品目录 {0}-{45} = SIDrugItem P_…0-45
        /// </summary>
        public const string InsertSIDrugItem = @"insert into fin_com_sidurg_platform
      (drug_code, name, ename, spell_code, wb_code, fee_class,
       fee_grade, recipe_flag, dose_unit, dose_model, once_dose, frequency,
       unit, specs, hospital_made_flag, hospital_code, usage_name, limit_days,
       producer_name, approve_info, limit_scope, approve_flag, limit_flag, min_hos_grade,
       min_doc_grade, injury_flag, birth_flag, begin_date, end_date, valid_flag,
       memo, oper_code, oper_date, basic_flag, nation_code, self_rate,
       herb_rule, herb_compound_flag, recipe_limit_qty, price_lv1, price_lv2, price_lv3,
       injury_grade, birth_grade, injury_rate, birth_rate)
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}',
       '{6}', '{7}', '{8}', '{9}', '{10}', '{11}',
       '{12}', '{13}', '{14}', '{15}', '{16}', '{17}',
       '{18}', '{19}', '{20}', '{21}', '{22}', '{23}',
       '{24}', '{25}', '{26}', '{27}', '{28}', '{29}',
       '{30}', '{31}', '{32}', '{33}', '{34}', '{35}',
       '{36}', '{37}', '{38}', '{39}', '{40}', '{41}',
       '{42}', '{43}', '{44}', '{45}')";

        /// <summary>
        /// 由 HIS 住院药品明细生成医保费用明细 (全部未结算的) {0} 住院流水号
        /// </summary>
        public const string InsertSIFeeDetailFromDrugFeeItemForPlat = FeeItemToSIFeeDetail + @"select m.inpatient_no, i.patient_no, i.card_no, i.name, i.pact_code, i.pact_name,
       i.paykind_code, m.inhos_deptcode, d1.dept_name, m.recipe_doccode, e.empl_name, m.recipe_deptcode,
       d2.dept_name, '', m.recipe_no, m.sequence_no, m.trans_type, '0',
       m.drug_code, m.drug_name, m.specs, m.pack_qty, m.pack_unit, m.current_unit,
       m.dose_model_code, g.name, m.drug_type, m.drug_quality, m.fee_code, s.fee_stat_name,
       m.unit_price, m.qty, m.current_unit, m.unit_price, m.tot_cost, m.own_cost,
       m.pay_cost, m.pub_cost, m.eco_cost, 0, m.fee_opercode, m.fee_date,
       m.fee_date, m.cancel_recipeno, m.cancel_sequenceno, '0', m.invoice_no, '0'
  from fin_ipb_medicinelist m
  join fin_ipr_inmaininfo i on i.inpatient_no = m.inpatient_no
  left join com_department d1 on d1.dept_code = m.inhos_deptcode
  left join com_department d2 on d2.dept_code = m.recipe_deptcode
  left join com_employee e on e.empl_code = m.recipe_doccode
  left join fin_com_feecodestat s on s.report_code = 'ZY01' and s.fee_code = m.fee_code
  left join com_dictionary g on g.type = 'DOSAGEFORM' and g.code = m.dose_model_code
 where m.inpatient_no = '{0}'
   and m.balance_state = '0'";

        /// <summary>
        /// 由 HIS 住院非药品明细生成医保费用明细 (全部未结算的) {0} 住院流水号
        /// </summary>
        public const string InsertSIFeeDetailFromUndrugFeeItemForPlat = FeeItemToSIFeeDetail + @"select m.inpatient_no, i.patient_no, i.card_no, i.name, i.pact_code, i.pact_name,
       i.paykind_code, m.inhos_deptcode, d1.dept_name, m.recipe_doccode, e.empl_name, m.recipe_deptcode,
       d2.dept_name, '', m.recipe_no, m.sequence_no, m.trans_type, '1',
       m.item_code, m.item_name, m.specs, m.pack_qty, m.current_unit, m.current_unit,
       '', '', '', '', m.fee_code, s.fee_stat_name,
       m.unit_price, m.qty, m.current_unit, m.unit_price, m.tot_cost, m.own_cost,
       m.pay_cost, m.pub_cost, m.eco_cost, 0, m.fee_opercode, m.fee_date,
       m.fee_date, m.cancel_recipeno, m.cancel_sequenceno, '0', m.invoice_no, '0'
  from fin_ipb_itemlist m
  join fin_ipr_inmaininfo i on i.inpatient_no = m.inpatient_no
  left join com_department d1 on d1.dept_code = m.inhos_deptcode
  left join com_department d2 on d2.dept_code = m.recipe_deptcode
  left join com_employee e on e.empl_code = m.recipe_doccode
  left join fin_com_feecodestat s on s.report_code = 'ZY01' and s.fee_code = m.fee_code
 where m.inpatient_no = '{0}'
   and m.balance_state = '0'";

        /// <summary>
        /// 插入医保费用明细 {0}-{60} 见 GetInsertFeeDetailParam
        /// </summary>
        public const string InsertSIFeedetailPlatForm = @"insert into fin_ipb_sifeedetail_platform
      (inpatient_no, patient_no, card_no, name, pact_code, pact_name,
       paykind_code, inhos_deptcode, inhos_deptname, receipt_doctcode, receipt_doctname, receipt_doctdeptcode,
       receipt_doctdeptname, receipt_sequence, receipt_no, sequence_no, trans_type, item_type,
       item_code, item_name, specs, pack_qty, pack_unit, min_unit,
       dose_form_code, dose_form_name, drug_type, drug_quality, fee_code, fee_name,
       retail_price, qty, price_unit, unit_price, tot_cost, own_cost,
       pay_cost, pub_cost, reb_cost, det_cost, fee_oper, fee_date,
       receipt_date, cancel_receipt_no, cancel_sequence_no, upload_flag, upload_date, invoice_no,
       balance_flag, balance_oper, balance_date, his_bizseqno, si_cycleno, si_itemgrade,
       si_ownfeeflag, si_hos_cost, si_ownpaycost, si_owncost, si_cost, detail_id,
       over_selfpay)
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}',
       '{6}', '{7}', '{8}', '{9}', '{10}', '{11}',
       '{12}', '{13}', '{14}', '{15}', '{16}', '{17}',
       '{18}', '{19}', '{20}', '{21}', '{22}', '{23}',
       '{24}', '{25}', '{26}', '{27}', '{28}', '{29}',
       '{30}', '{31}', '{32}', '{33}', '{34}', '{35}',
       '{36}', '{37}', '{38}', '{39}', '{40}', to_date('{41}', 'yyyy-mm-dd hh24:mi:ss'),
       to_date('{42}', 'yyyy-mm-dd hh24:mi:ss'), '{43}', '{44}', '{45}', to_date('{46}', 'yyyy-mm-dd hh24:mi:ss'), '{47}',
       '{48}', '{49}', to_date('{50}', 'yyyy-mm-dd hh24:mi:ss'), '{51}', '{52}', '{53}',
       '{54}', '{55}', '{56}', '{57}', '{58}', '{59}',
       '{60}')";

        /// <summary>
        /// 插入签到信息 {0}-{12} 见 MyGetInsertSignParam
        /// </summary>
        public const string InsertSignInfo = @"insert into fin_com_sisigninfo_platform
      (oper_code, signin_bizseqno, signin_bizcycleno, online_flag, signin_flag, signin_date,
       signout_date, signout_bizseqno, signout_bizcycleno, signin_hisbizseqno, signout_hisbizseqno, mac_address,
       users)
values ('{0}', '{1}', '{2}', '{3}', '{4}', to_date('{5}', 'yyyy-mm-dd hh24:mi:ss'),
       to_date('{6}', 'yyyy-mm-dd hh24:mi:ss'), '{7}', '{8}', '{9}', '{10}', '{11}',
       '{12}')";

        /// <summary>
        /// 插入医保登记/结算主表 {0}-{93} 见 MyInsertInMainInfoParam
        /// </summary>
        public const string InsertSIMainInfoPlatForm = SIMainInfoInsert + @")
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}',
       '{6}', '{7}', '{8}', '{9}', '{10}', to_date('{11}', 'yyyy-mm-dd hh24:mi:ss'),
       '{12}', '{13}', '{14}', '{15}', '{16}', to_date('{17}', 'yyyy-mm-dd hh24:mi:ss'),
       '{18}', '{19}', '{20}', '{21}', '{22}', '{23}',
       '{24}', '{25}', '{26}', to_date('{27}', 'yyyy-mm-dd hh24:mi:ss'), to_date('{28}', 'yyyy-mm-dd hh24:mi:ss'), '{29}',
       '{30}', to_date('{31}', 'yyyy-mm-dd hh24:mi:ss'), '{32}', '{33}', to_date('{34}', 'yyyy-mm-dd hh24:mi:ss'), '{35}',
       '{36}', '{37}', '{38}', '{39}', '{40}', '{41}',
       '{42}', '{43}', '{44}', '{45}', '{46}', to_date('{47}', 'yyyy-mm-dd hh24:mi:ss'),
       '{48}', '{49}', '{50}', '{51}', '{52}', '{53}',
       '{54}', '{55}', '{56}', '{57}', '{58}', '{59}',
       '{60}', '{61}', '{62}', '{63}', '{64}', '{65}',
       '{66}', '{67}', '{68}', '{69}', '{70}', '{71}',
       '{72}', '{73}', '{74}', '{75}', '{76}', '{77}',
       '{78}', '{79}', '{80}', '{81}', '{82}', '{83}',
       '{84}', '{85}', '{86}', '{87}', '{88}', '{89}',
       '{90}', '{91}', '{92}', '{93}')";

        /// <summary>
        /// 插入中心医疗服务设施目录 {0}-{22} = SIServiceItem P_…0-22 {23} 合同单位, 类别 1 (同 DeleteSIServiceItem)
        /// </summary>
        public const string InsertSIServiceItem = @"insert into fin_com_siiservice_platform
      (icd_code, icd_name, icd_spell, icd_wb, approve_flag, min_hos_grade,
       min_doc_grade, injury_flag, birth_flag, memo, begin_date, end_date,
       valid_flag, fee_class, fee_grade, bed_grade, pay_std, max_price,
       oper_code, oper_date, limit_scope, nation_code, basic_flag, pact_code, kind_flag)
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}',
       '{6}', '{7}', '{8}', '{9}', '{10}', '{11}',
       '{12}', '{13}', '{14}', '{15}', '{16}', '{17}',
       '{18}', '{19}', '{20}', '{21}', '{22}', '{23}', '1')";

        /// <summary>
        /// 插入中心诊疗项目目录 {0}-{36} = SIUndrugItem P_…0-36
        /// </summary>
        public const string InsertSIUndrugItem = @"insert into fin_com_siundrug_platform
      (item_code, name, spell_code, wb_code, approve_flag, min_hos_grade,
       min_doc_grade, injury_flag, birth_flag, begin_date, end_date, valid_flag,
       memo, fee_class, fee_grade, max_price, unit, producer,
       limit_scope, specs, price, use_unit, oper_code, oper_date,
       self_rate, injury_rate, birth_rate, price_lv1, price_lv2, price_lv3,
       clinic_float_rate, nation_code, inhos_float_rate, injury_grade, birth_grade, special_check_flag,
       resident_flag)
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}',
       '{6}', '{7}', '{8}', '{9}', '{10}', '{11}',
       '{12}', '{13}', '{14}', '{15}', '{16}', '{17}',
       '{18}', '{19}', '{20}', '{21}', '{22}', '{23}',
       '{24}', '{25}', '{26}', '{27}', '{28}', '{29}',
       '{30}', '{31}', '{32}', '{33}', '{34}', '{35}',
       '{36}')";

        /// <summary>
        /// 插入差额明细 {0}-{46} 同 InsertSIFeedetailPlatForm 的前 47 列
        /// </summary>
        public const string InsertSIValidFeeDetail = @"insert into fin_ipb_sifeedetail_platform
      (inpatient_no, patient_no, card_no, name, pact_code, pact_name,
       paykind_code, inhos_deptcode, inhos_deptname, receipt_doctcode, receipt_doctname, receipt_doctdeptcode,
       receipt_doctdeptname, receipt_sequence, receipt_no, sequence_no, trans_type, item_type,
       item_code, item_name, specs, pack_qty, pack_unit, min_unit,
       dose_form_code, dose_form_name, drug_type, drug_quality, fee_code, fee_name,
       retail_price, qty, price_unit, unit_price, tot_cost, own_cost,
       pay_cost, pub_cost, reb_cost, det_cost, fee_oper, fee_date,
       receipt_date, cancel_receipt_no, cancel_sequence_no, upload_flag, upload_date)
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}',
       '{6}', '{7}', '{8}', '{9}', '{10}', '{11}',
       '{12}', '{13}', '{14}', '{15}', '{16}', '{17}',
       '{18}', '{19}', '{20}', '{21}', '{22}', '{23}',
       '{24}', '{25}', '{26}', '{27}', '{28}', '{29}',
       '{30}', '{31}', '{32}', '{33}', '{34}', '{35}',
       '{36}', '{37}', '{38}', '{39}', '{40}', to_date('{41}', 'yyyy-mm-dd hh24:mi:ss'),
       to_date('{42}', 'yyyy-mm-dd hh24:mi:ss'), '{43}', '{44}', '{45}', to_date('{46}', 'yyyy-mm-dd hh24:mi:ss'))";

        /// <summary>
        /// 由 HIS 住院药品明细生成医保费用明细 (只生成尚无的) {0} 住院流水号
        /// </summary>
        public const string InsertUnUploadSIFeeDetailFromDrugFeeItemForPlat = InsertSIFeeDetailFromDrugFeeItemForPlat + NotInSIFeeDetail;

        /// <summary>
        /// 由 HIS 住院非药品明细生成医保费用明细 (只生成尚无的) {0} 住院流水号
        /// </summary>
        public const string InsertUnUploadSIFeeDetailFromUndrugFeeItemForPlat = InsertSIFeeDetailFromUndrugFeeItemForPlat + NotInSIFeeDetail;

        /// <summary>
        /// 门诊发票序列号 {0} 发票号
        /// </summary>
        public const string myGetInvoiceClinic = @"select v.invoice_seq
  from fin_opb_invoiceinfo v
 where v.invoice_no = '{0}'
   and v.trans_type = '1'";

        /// <summary>
        /// 住院主表的统筹与帐户金额 {0} 住院流水号; 公费 自付
        /// </summary>
        public const string myGetPatientInMainInfo = @"select i.pub_cost, i.pay_cost
  from fin_ipr_inmaininfo i
 where i.inpatient_no = '{0}'";

        /// <summary>
        /// 未结算医保明细的总金额 {0} 住院流水号
        /// </summary>
        public const string myGetTotCostByInPatientNO = @"select nvl(sum(f.tot_cost), 0)
  from fin_ipb_sifeedetail_platform f
 where f.inpatient_no = '{0}'
   and nvl(f.balance_flag, '0') in ('0', '')";

        /// <summary>
        /// 结算确认记录 (balance_state 2) {0} 流水号 {1} 病历号 {2} 发票号 {3} 结算序号 {4} 操作员 {5}-{7} 操作时间 {8} 合同单位 {9} 合同单位名称
        /// </summary>
        public const string myInsertCommitSQL = @"insert into fin_ipr_siinmaininfo_local
      (inpatient_no, card_no, invoice_no, balance_no, oper_code, oper_date,
       balance_date, si_begindate, pact_code, pact_name, type_code, trans_type,
       valid_flag, balance_state)
values ('{0}', '{1}', '{2}', '{3}', '{4}', to_date('{5}', 'yyyy-mm-dd hh24:mi:ss'),
       to_date('{6}', 'yyyy-mm-dd hh24:mi:ss'), to_date('{7}', 'yyyy-mm-dd hh24:mi:ss'), '{8}', '{9}', decode(instr('{0}', 'ZY'), 0, '1', '2'), '1',
       '1', '2')";

        /// <summary>
        /// HIS 收费记录的乙类自费标志 {0} 处方号 {1} 处方内流水号 {2} 交易类型 {3} 住院流水号/门诊流水号 {4} 医嘱号 (可空) {5} 处方序号 (可空)
        /// </summary>
        public const string myYBExamInfo = @"select nvl(t.si_own_flag, '0')
  from (select m.recipe_no, m.sequence_no, m.trans_type, m.inpatient_no pid, m.mo_order, '' recipe_seq, m.si_own_flag
          from fin_ipb_medicinelist m
        union all
        select l.recipe_no, l.sequence_no, l.trans_type, l.inpatient_no, l.mo_order, '', l.si_own_flag
          from fin_ipb_itemlist l
        union all
        select d.recipe_no, d.sequence_no, d.trans_type, d.clinic_code, d.mo_order, d.recipe_seq, d.si_own_flag
          from fin_opb_feedetail d) t
 where t.recipe_no = '{0}'
   and t.sequence_no = '{1}'
   and t.trans_type = '{2}'
   and t.pid = '{3}'
   and ('{4}' is null or '{4}' = '' or t.mo_order = '{4}')
   and ('{5}' is null or '{5}' = '' or t.recipe_seq = '{5}')";

        /// <summary>
        /// 最近下载时间 yyyyMMddHHmmss {0} 数据编码
        /// </summary>
        public const string QueryDownloadTime = @"select to_char(max(t.download_date), 'yyyymmddhh24miss')
  from fin_com_sidownload_platform t
 where t.data_code = '{0}'";

        /// <summary>
        /// 未结算明细恢复未上传 {0} 住院流水号
        /// </summary>
        public const string ResetFeeDetailUploadInfoForPlat = @"update fin_ipb_sifeedetail_platform
   set upload_flag = '0',
       upload_date = null,
       receipt_sequence = '',
       his_bizseqno = '',
       si_cycleno = '',
       detail_id = ''
 where inpatient_no = '{0}'
   and nvl(balance_flag, '0') in ('0', '')";

        /// <summary>
        /// 请求结算确认 {0} 操作员 {1} 操作时间 {2} 住院流水号
        /// </summary>
        public const string sqlUpdateYDSendInfo = @"update fin_ipr_siinmaininfo_local
   set ydsend_flag = '1',
       ydsend_oper = '{0}',
       ydsend_date = to_date('{1}', 'yyyy-mm-dd hh24:mi:ss')
 where inpatient_no = '{2}'
   and type_code = '2'
   and valid_flag = '1'
   and balance_state = '0'";

        /// <summary>
        /// 住院结算确认 {0} 确认人 {1} 确认时间 {2} 发票号
        /// </summary>
        public const string UpdateBalanceBedInfoSQL = @"update fin_ipb_balancehead
   set check_flag = '1',
       check_opcd = '{0}',
       check_date = to_date('{1}', 'yyyy-mm-dd hh24:mi:ss')
 where invoice_no = '{2}'
   and trans_type = '1'";

        /// <summary>
        /// 缓存版本加一 {0} 缓存键
        /// </summary>
        public const string UpdateCacheVersion = @"update com_cacheversion
   set version = version + 1,
       oper_date = sysdate
 where cache_key = '{0}'";

        /// <summary>
        /// 对照上传标志 {0} 合同单位 {1} 院内项目编码 {2} 中心编码 {3} 1 已上传 0 未上传
        /// </summary>
        public const string UpdateCompareUploadForPlat = @"update fin_com_compare
   set upload_flag = '{3}'
 where pact_code = '{0}'
   and his_code = '{1}'
   and center_code = '{2}'";

        /// <summary>
        /// 已上传明细结算 {0} 住院流水号 {1} 发票号 {2} 结算人 {3} 结算时间
        /// </summary>
        public const string UpdateFeeDetailBalancePlatForm = @"update fin_ipb_sifeedetail_platform
   set balance_flag = '1',
       invoice_no = '{1}',
       balance_oper = '{2}',
       balance_date = to_date('{3}', 'yyyy-mm-dd hh24:mi:ss')
 where inpatient_no = '{0}'
   and upload_flag = '1'
   and nvl(balance_flag, '0') in ('0', '')";

        /// <summary>
        /// 已上传明细结算 {0} 住院流水号 {1} 发票号 {2} 结算人 {3} 结算时间 {4} 医保结算检索号 {5} 交易周期号
        /// </summary>
        public const string UpdateFeeDetailBalancePlatForm2 = @"update fin_ipb_sifeedetail_platform
   set balance_flag = '1',
       invoice_no = '{1}',
       balance_oper = '{2}',
       balance_date = to_date('{3}', 'yyyy-mm-dd hh24:mi:ss'),
       balance_id = '{4}',
       balance_cycleno = '{5}'
 where inpatient_no = '{0}'
   and upload_flag = '1'
   and nvl(balance_flag, '0') in ('0', '')";

        /// <summary>
        /// 结算召回: 发票的明细恢复未结算 {0} 住院流水号 {1} 发票号 {2} 操作员 {3} 操作时间
        /// </summary>
        public const string UpdateFeeDetailUnBalancePlatForm = @"update fin_ipb_sifeedetail_platform
   set balance_flag = '0',
       balance_oper = '{2}',
       balance_date = to_date('{3}', 'yyyy-mm-dd hh24:mi:ss'),
       balance_id = ''
 where inpatient_no = '{0}'
   and invoice_no = '{1}'
   and balance_flag = '1'";

        /// <summary>
        /// 上传结果 键 {0} 住院流水号 {1} 处方号 {2} 处方内流水号 {3} 交易类型; {4} 处方交易流水号 {5} 上传标志 {6} 上传时间 {7} HIS交易流水号 {8} 交易周期号 {9} 项目等级 {10} 自费标记 {11} 医院补偿 {12} 自理 {13} 自费 {14} 金额 {15} 中心明细号 {16} 超限价自付
        /// </summary>
        public const string UpdateFeeDetailUploadInfoPlatForm = @"update fin_ipb_sifeedetail_platform
   set receipt_sequence = '{4}',
       upload_flag = '{5}',
       upload_date = to_date('{6}', 'yyyy-mm-dd hh24:mi:ss'),
       his_bizseqno = '{7}',
       si_cycleno = '{8}',
       si_itemgrade = '{9}',
       si_ownfeeflag = '{10}',
       si_hos_cost = '{11}',
       si_ownpaycost = '{12}',
       si_owncost = '{13}',
       si_cost = '{14}',
       detail_id = '{15}',
       over_selfpay = '{16}'
 where inpatient_no = '{0}'
   and receipt_no = '{1}'
   and sequence_no = '{2}'
   and trans_type = '{3}'";

        /// <summary>
        /// 出院登记信息 {0} 住院流水号 {1} 合同单位 {2} 医疗类别 {3} 科室 {4} 科室名称 {5} 床号 {6} 出院日期 yyyyMMddHHmmss {7} 出院诊断 {8} 出院诊断名称 {9}-{12} 特殊/慢性/普通病种 病种申请单号 {13}-{16} 无手术审批 限费申请 重大疾病手术先行 转院申请单号 {17} 审批单号串 {18} 入院病情
        /// </summary>
        public const string UpdateInpatientLogOutInfoPlatForm = @"update fin_ipr_siinmaininfo_local
   set medical_type = '{2}',
       dept_code = '{3}',
       dept_name = '{4}',
       bed_no = '{5}',
       out_date = to_date('{6}', 'yyyymmddhh24miss'),
       out_diagnose = '{7}',
       out_diagnosename = '{8}',
       special_disease = '{9}',
       chronic_disease = '{10}',
       common_disease = '{11}',
       disease_applyno = '{12}',
       noops_approve = '{13}',
       limitfee_apply = '{14}',
       majorops_first = '{15}',
       turnhos_applyno = '{16}',
       approve_nos = '{17}',
       in_condition = '{18}'
 where inpatient_no = '{0}'
   and pact_code = '{1}'
   and type_code = '2'
   and valid_flag = '1'
   and balance_state = '0'";

        /// <summary>
        /// 门诊结算确认 {0} 确认人 {1} 确认时间 {2} 发票号
        /// </summary>
        public const string UpdateInvoiceInfoSQL = @"update fin_opb_invoiceinfo
   set check_flag = '1',
       check_opcd = '{0}',
       check_date = to_date('{1}', 'yyyy-mm-dd hh24:mi:ss')
 where invoice_no = '{2}'
   and trans_type = '1'";

        /// <summary>
        /// 预结算金额写回住院主表 {0} 住院流水号 {1} 总费用 {2} 自费 {3} 自付 {4} 公费
        /// </summary>
        public const string UpdatePreBalanceInfoSQL = @"update fin_ipr_inmaininfo
   set tot_cost = '{1}',
       own_cost = '{2}',
       pay_cost = '{3}',
       pub_cost = '{4}'
 where inpatient_no = '{0}'";

        /// <summary>
        /// 签退 {0} 操作员 {1} 签到交易周期号 {2} 是否签到 {3} 签退时间 {4} 签退交易流水号 {5} 签退业务周期号 {6} 签退HIS交易流水号
        /// </summary>
        public const string UpdateSignOutInfo = @"update fin_com_sisigninfo_platform
   set signin_flag = '{2}',
       signout_date = to_date('{3}', 'yyyy-mm-dd hh24:mi:ss'),
       signout_bizseqno = '{4}',
       signout_bizcycleno = '{5}',
       signout_hisbizseqno = '{6}'
 where oper_code = '{0}'
   and signin_bizcycleno = '{1}'";

        /// <summary>
        /// 结算交易流水号 {0} 住院流水号/门诊流水号 {1} 合同单位 {2} 发票号 {3} 医保发票流水号 {4} HIS交易流水号 {5} 中心交易流水号 {6} 交易周期号
        /// </summary>
        public const string UpdateSIMainInfoBalanceBizSeqNO = @"update fin_ipr_siinmaininfo_local
   set si_invoiceno = '{3}',
       bal_hisbizseqno = '{4}',
       bal_bizseqno = '{5}',
       bal_cycleno = '{6}'
 where inpatient_no = '{0}'
   and pact_code = '{1}'
   and invoice_no = '{2}'
   and trans_type = '1'
   and balance_state = '1'";

        /// <summary>
        /// 登记交易流水号 {0} 住院流水号/门诊流水号 {1} 合同单位 {2} 中心交易流水号 {3} 交易周期号 {4} HIS交易流水号
        /// </summary>
        public const string UpdateSIMainInfoRegBizSeqNO = @"update fin_ipr_siinmaininfo_local
   set reg_bizseqno = '{2}',
       reg_cycleno = '{3}',
       reg_hisbizseqno = '{4}'
 where inpatient_no = '{0}'
   and pact_code = '{1}'
   and valid_flag = '1'
   and balance_state = '0'";

        /// <summary>
        /// 登记记录有效标志 {0} 住院流水号/门诊流水号 {1} 合同单位 {2} 1 有效 0 无效
        /// </summary>
        public const string UpdateSIMainInfoRegvalid = @"update fin_ipr_siinmaininfo_local
   set valid_flag = '{2}'
 where inpatient_no = '{0}'
   and pact_code = '{1}'
   and balance_state = '0'";

        /// <summary>
        /// 中心撤销的明细置为待重传 {0} 中心明细号
        /// </summary>
        public const string UpdateSIUploadFlagto2 = @"update fin_ipb_sifeedetail_platform
   set upload_flag = '2'
 where detail_id = '{0}'";

        /// <summary>
        /// 调整一条明细的单价与金额 {0} 住院流水号 {1} 处方号 {2} 处方内流水号 {3} 交易类型 {4} 新单价
        /// </summary>
        public const string UpdateUndrugSingFeePrice = @"update fin_ipb_sifeedetail_platform
   set retail_price = '{4}',
       unit_price = '{4}',
       tot_cost = round('{4}' * qty, 2)
 where inpatient_no = '{0}'
   and receipt_no = '{1}'
   and sequence_no = '{2}'
   and trans_type = '{3}'";
    }
}
