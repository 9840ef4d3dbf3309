/*
 * Builds a per-medical-category summary of local medicare balance records and shows it in a spread
 * sheet. It fills the StatWhere conditions into the SQL, runs it, titles the result and sizes the
 * columns. The default SQL groups by medical_type and uses the dictionary name, falling back to
 * the code. It counts visits as +1 each, with -1 for trans_type '2', and sums the cost columns.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SyleLor.Process.Controls.SIReport
{
    /// <summary>
    /// 医保结算汇总统计
    /// [功能描述: 按统计条件汇总本地医保结算记录（fin_ipr_siinmaininfo_local），每个医疗类别一行]
    /// </summary>
    public partial class ucBalanceFeeTempStat : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ucBalanceFeeTempStat()
            : this(StatSQL, "汇总")
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="statSQL">统计SQL（条件为 StatWhere）</param>
        /// <param name="statName">标题中的统计名称</param>
        protected ucBalanceFeeTempStat(string statSQL, string statName)
        {
            // A subclass can pass another SQL string that uses the same placeholders {0} to {7} as
            // StatWhere, together with its own title word.
            InitializeComponent();
            this.statSQL = statSQL;
            this.statName = statName;
        }

        #region SQL

        /// <summary>
        /// 统计条件 {0} 1 门诊/2 住院 {1} 合同单位 {2} 医疗类别/ALL {3} 人员类别条件 {4} 开始日期 {5} 结束日期+1 (yyyy-mm-dd) {6} 统筹区号/ALL {7} 报销类别(基金类型)/ALL
        /// </summary>
        protected const string StatWhere = @"
 where s.balance_state = '1'
   and s.valid_flag = '1'
   and s.type_code = '{0}'
   and s.pact_code = '{1}'
   and ('{2}' = 'ALL' or s.medical_type = '{2}')
   and {3}
   and s.balance_date >= to_date('{4}', 'yyyy-mm-dd')
   and s.balance_date < to_date('{5}', 'yyyy-mm-dd')
   and ('{6}' = 'ALL' or s.area_code = '{6}')
   and ('{7}' = 'ALL' or s.fund_code = '{7}')";

        /// <summary>
        /// 按医疗类别汇总（人次按正负交易相抵）
        /// </summary>
        private const string StatSQL = @"select nvl(max(d.name), s.medical_type) ""医疗类别"", sum(decode(s.trans_type, '2', -1, 1)) ""人次"",
       sum(s.tot_cost) ""总金额"", sum(s.pub_cost) ""统筹支付"", sum(s.pay_cost) ""帐户支付"",
       sum(s.own_cost) ""现金支付"", sum(s.official_cost) ""公务员补助"", sum(s.hos_cost) ""医院补偿""
  from fin_ipr_siinmaininfo_local s
  left join com_dictionary d on d.type = 'PLATYBLB' and d.code = s.medical_type" + StatWhere + @"
 group by s.medical_type
 order by s.medical_type";

        /// <summary>
        /// 人员类别下拉框（在职人员、退休人员、离休人员、公务员、居民(成年)、居民(母婴捆绑)、居民(未成年)、全部）的序号对应的条件
        /// </summary>
        private static readonly string[] PersonTypeWhere = {
            "s.person_type = '11'", "s.person_type = '21'", "s.person_type = '31'", "s.official_logo in ('1', '是')",
            "s.person_type = '41'", "s.person_type = '42'", "s.person_type = '43'" };

        #endregion

        #region 变量

        /// <summary>
        /// 统计SQL
        /// </summary>
        private readonly string statSQL;

        /// <summary>
        /// 标题中的统计名称
        /// </summary>
        private readonly string statName;

        #endregion

        #region 属性

        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        #endregion

        #region 方法

        /// <summary>
        /// 医保平台结算统计
        /// </summary>
        /// <param name="mzFlag">0 门诊 1 住院</param>
        /// <param name="pactCode">合同单位</param>
        /// <param name="pactName">合同单位名称</param>
        /// <param name="medicalType">医疗类别，ALL 为全部</param>
        /// <param name="medicalTypeName">医疗类别名称</param>
        /// <param name="personType">人员类别下拉框的序号，其它为全部</param>
        /// <param name="dtBegin">开始日期</param>
        /// <param name="dtEnd">结束日期</param>
        /// <param name="isAll">调用方传 "true"</param>
        /// <param name="region">统筹区号，ALL 为全部</param>
        /// <param name="sygstype">报销类别（基金类型），ALL 为全部</param>
        /// <returns>1 成功 -1 失败</returns>
        public int StatBalanceFeePlat(string mzFlag, string pactCode, string pactName, string medicalType, string medicalTypeName, string personType,
            DateTime dtBegin, DateTime dtEnd, string isAll, string region, string sygstype)
        {
            int index;
            // Picks the person-type condition by dropdown index. For example, "3" gives the
            // official_logo condition, while "7", "-1" or non-numeric text give "1 = 1", which
            // filters nothing.
            string personWhere = int.TryParse(personType, out index) && index >= 0 && index < PersonTypeWhere.Length ? PersonTypeWhere[index] : "1 = 1";
            // mzFlag "1" becomes type_code '2'; any other value becomes '1'. Empty category,
            // region or fund become ALL. The end date is moved one day forward and compared with
            // <, so the whole end day is included: an end on the 10th becomes < the 11th.
            string sql = string.Format(this.statSQL, mzFlag == "1" ? "2" : "1", pactCode, string.IsNullOrEmpty(medicalType) ? "ALL" : medicalType, personWhere,
                dtBegin.Date.ToString("yyyy-MM-dd"), dtEnd.Date.AddDays(1).ToString("yyyy-MM-dd"),
                string.IsNullOrEmpty(region) ? "ALL" : region, string.IsNullOrEmpty(sygstype) ? "ALL" : sygstype);

            DataSet ds = new DataSet();
            // If the query fails, the method returns -1 and leaves the title and the sheet as they
            // were.
            if (new Neusoft.FrameWork.Management.DataBaseManger().ExecQuery(sql, ref ds) == -1)
            {
                return -1;
            }
            // The title uses the caller's end date, not the shifted one.
            this.lblTitle.Text = string.Format("{0}医保结算{1}（{2}，{3}）{4:yyyy-MM-dd}至{5:yyyy-MM-dd}", mzFlag == "1" ? "住院" : "门诊", this.statName, pactName, medicalTypeName, dtBegin, dtEnd);
            this.neuSpread1_Sheet1.DataSource = ds.Tables[0];
            // Each column gets its preferred width plus 10 after the data is bound.
            for (int i = 0; i < this.neuSpread1_Sheet1.Columns.Count; i++)
            {
                this.neuSpread1_Sheet1.Columns[i].Width = this.neuSpread1_Sheet1.GetPreferredColumnWidth(i) + 10;
            }
            return 1;
        }

        /// <summary>
        /// 结算统计（不分报销类别）
        /// </summary>
        /// <returns>1 成功 -1 失败</returns>
        public int StatBalanceFee(string mzFlag, string pactCode, string pactName, string medicalType, string medicalTypeName, string personType,
            DateTime dtBegin, DateTime dtEnd, string isAll, string region)
        {
            // Same statistic with every fund type included.
            return this.StatBalanceFeePlat(mzFlag, pactCode, pactName, medicalType, medicalTypeName, personType, dtBegin, dtEnd, isAll, region, "ALL");
        }

        /// <summary>
        /// 导出统计结果
        /// </summary>
        public void ExportThisPlat()
        {
            // Exports what the sheet currently shows.
            this.neuSpread1.Export();
        }

        #endregion
    }
}
