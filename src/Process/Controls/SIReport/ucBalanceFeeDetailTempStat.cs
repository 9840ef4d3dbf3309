namespace SyleLor.Process.Controls.SIReport
{
    /// <summary>
    /// 医保结算明细统计
    /// [功能描述: 按统计条件列出本地医保结算记录（fin_ipr_siinmaininfo_local），每次结算一行；界面和统计方法同 ucBalanceFeeTempStat]
    /// </summary>
    public class ucBalanceFeeDetailTempStat : ucBalanceFeeTempStat
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ucBalanceFeeDetailTempStat()
            : base(StatSQL, "明细")
        {
        }

        #region SQL

        /// <summary>
        /// 结算明细
        /// </summary>
        private const string StatSQL = @"select s.inpatient_no ""流水号"", s.invoice_no ""发票号"", s.name ""姓名"", s.idenno ""身份证号"",
       s.mcard_no ""社会保障号"", s.pact_name ""合同单位"", nvl(d.name, s.medical_type) ""医疗类别"", s.person_type ""人员类别"",
       s.area_code ""统筹区号"", decode(s.trans_type, '2', '负交易', '正交易') ""交易类型"", s.tot_cost ""总金额"",
       s.pub_cost ""统筹支付"", s.pay_cost ""帐户支付"", s.own_cost ""现金支付"", s.official_cost ""公务员补助"",
       s.hos_cost ""医院补偿"", to_char(s.balance_date, 'yyyy-mm-dd hh24:mi:ss') ""结算时间"", s.oper_code ""经办人""
  from fin_ipr_siinmaininfo_local s
  left join com_dictionary d on d.type = 'PLATYBLB' and d.code = s.medical_type" + StatWhere + @"
 order by s.balance_date, s.inpatient_no, s.balance_no";

        #endregion
    }
}
