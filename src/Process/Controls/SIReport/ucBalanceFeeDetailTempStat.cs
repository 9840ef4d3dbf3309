using System;
using System.Windows.Forms;

namespace SyleLor.Process.Controls.SIReport
{
    /// <summary>
    /// 医保结算明细统计
    /// [功能描述: 按统计条件列出本地医保结算记录（fin_ipr_siinmaininfo_local），每次结算一行]
    /// </summary>
    public partial class ucBalanceFeeDetailTempStat : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ucBalanceFeeDetailTempStat()
        {
            InitializeComponent();
        }

        #region SQL

        /// <summary>
        /// 结算明细，条件同 ucBalanceFeeTempStat.StatWhere
        /// </summary>
        private const string StatSQL = @"select s.inpatient_no ""流水号"", s.invoice_no ""发票号"", s.name ""姓名"", s.idenno ""身份证号"",
       s.mcard_no ""社会保障号"", s.pact_name ""合同单位"", nvl(d.name, s.medical_type) ""医疗类别"", s.person_type ""人员类别"",
       s.area_code ""统筹区号"", decode(s.trans_type, '2', '负交易', '正交易') ""交易类型"", s.tot_cost ""总金额"",
       s.pub_cost ""统筹支付"", s.pay_cost ""帐户支付"", s.own_cost ""现金支付"", s.official_cost ""公务员补助"",
       s.hos_cost ""医院补偿"", to_char(s.balance_date, 'yyyy-mm-dd hh24:mi:ss') ""结算时间"", s.oper_code ""经办人""
  from fin_ipr_siinmaininfo_local s
  left join com_dictionary d on d.type = 'PLATYBLB' and d.code = s.medical_type" + ucBalanceFeeTempStat.StatWhere + @"
 order by s.balance_date, s.inpatient_no, s.balance_no";

        #endregion

        #region 属性

        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Err { get; set; }

        #endregion

        #region 方法

        /// <summary>
        /// 医保平台结算明细统计，参数同 ucBalanceFeeTempStat.StatBalanceFeePlat
        /// </summary>
        /// <returns>1 成功 -1 失败</returns>
        public int StatBalanceFeePlat(string mzFlag, string pactCode, string pactName, string medicalType, string medicalTypeName, string personType,
            DateTime dtBegin, DateTime dtEnd, string isAll, string region, string sygstype)
        {
            string err = "";
            string sql = string.Format(StatSQL, ucBalanceFeeTempStat.StatParams(mzFlag, pactCode, medicalType, personType, dtBegin, dtEnd, region, sygstype));
            string titleText = string.Format("{0}医保结算明细（{1}，{2}）{3:yyyy-MM-dd}至{4:yyyy-MM-dd}", mzFlag == "1" ? "住院" : "门诊", pactName, medicalTypeName, dtBegin, dtEnd);
            int ret = ucBalanceFeeTempStat.Fill(this.neuSpread1, this.lblTitle, sql, titleText, ref err);
            this.Err = err;
            return ret;
        }

        /// <summary>
        /// 导出统计结果
        /// </summary>
        public void ExportThisPlat()
        {
            this.neuSpread1.Export();
        }

        #endregion
    }
}
