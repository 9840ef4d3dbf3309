using System;

namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// [类型名]：医保费用明细
    /// [功能描述]：本地医保费用明细表的一行：HIS费用信息和上传医保中心后的返回信息
    /// </summary>
    [Serializable]
    public class SIFeeDetail
    {
        #region 变量

        /// <summary>
        /// 住院号（门诊为挂号流水号）
        /// </summary>
        private string inpatientNo = string.Empty;

        /// <summary>
        /// 病历号
        /// </summary>
        private string patientNo = string.Empty;

        /// <summary>
        /// 医疗证号（就诊卡号）
        /// </summary>
        private string cardNo = string.Empty;

        /// <summary>
        /// 病人姓名
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// 合同单位编码
        /// </summary>
        private string pactCode = string.Empty;

        /// <summary>
        /// 合同单位名称
        /// </summary>
        private string pactName = string.Empty;

        /// <summary>
        /// 付款方式编码
        /// </summary>
        private string paykindCode = string.Empty;

        /// <summary>
        /// 在院科室编码
        /// </summary>
        private string inhosDeptCode = string.Empty;

        /// <summary>
        /// 在院科室名称
        /// </summary>
        private string inhosDeptName = string.Empty;

        /// <summary>
        /// 开单医师编码
        /// </summary>
        private string receiptDoctCode = string.Empty;

        /// <summary>
        /// 开单医师名称
        /// </summary>
        private string receiptDoctName = string.Empty;

        /// <summary>
        /// 开单科室编码
        /// </summary>
        private string receiptDoctDeptcode = string.Empty;

        /// <summary>
        /// 开单科室名称
        /// </summary>
        private string receiptDoctDeptname = string.Empty;

        /// <summary>
        /// 本次处方顺序号（上传交易的中心业务流水号）
        /// </summary>
        private string receiptSeuqence = string.Empty;

        /// <summary>
        /// 处方单号
        /// </summary>
        private string receiptNo = string.Empty;

        /// <summary>
        /// 处方内流水号
        /// </summary>
        private int sequenceNo = 0;

        /// <summary>
        /// 交易类型：1正交易 2反交易
        /// </summary>
        private string transType = string.Empty;

        /// <summary>
        /// 项目类别：0药品 1非药品
        /// </summary>
        private string itemType = string.Empty;

        /// <summary>
        /// 项目编码
        /// </summary>
        private string itemCode = string.Empty;

        /// <summary>
        /// 项目名称
        /// </summary>
        private string itemName = string.Empty;

        /// <summary>
        /// 规格
        /// </summary>
        private string specs = string.Empty;

        /// <summary>
        /// 包装数量
        /// </summary>
        private decimal packQty = 0m;

        /// <summary>
        /// 包装单位
        /// </summary>
        private string packUnit = string.Empty;

        /// <summary>
        /// 最小单位
        /// </summary>
        private string minUnit = string.Empty;

        /// <summary>
        /// 剂型编码
        /// </summary>
        private string doseFormCode = string.Empty;

        /// <summary>
        /// 剂型名称
        /// </summary>
        private string doseFormName = string.Empty;

        /// <summary>
        /// 药品类别
        /// </summary>
        private string drugType = string.Empty;

        /// <summary>
        /// 药品性质
        /// </summary>
        private string drugQuality = string.Empty;

        /// <summary>
        /// 最小费用编码（统筹费用分类）
        /// </summary>
        private string feeCode = string.Empty;

        /// <summary>
        /// 最小费用名称
        /// </summary>
        private string feeName = string.Empty;

        /// <summary>
        /// 零售价
        /// </summary>
        private decimal retailPrice = 0m;

        /// <summary>
        /// 数量
        /// </summary>
        private decimal qty = 0m;

        /// <summary>
        /// 计价单位
        /// </summary>
        private string priceUnit = string.Empty;

        /// <summary>
        /// 单价（最小单位价格）
        /// </summary>
        private decimal unitPrice = 0m;

        /// <summary>
        /// 总费用
        /// </summary>
        private decimal totCost = 0m;

        /// <summary>
        /// 自费金额
        /// </summary>
        private decimal ownCost = 0m;

        /// <summary>
        /// 自付金额
        /// </summary>
        private decimal payCost = 0m;

        /// <summary>
        /// 统筹支付金额
        /// </summary>
        private decimal pubCost = 0m;

        /// <summary>
        /// 优惠金额
        /// </summary>
        private decimal rebCost = 0m;

        /// <summary>
        /// 减免金额
        /// </summary>
        private decimal detCost = 0m;

        /// <summary>
        /// 划价人
        /// </summary>
        private string feeOper = string.Empty;

        /// <summary>
        /// 划价日期
        /// </summary>
        private DateTime feeDate = DateTime.MinValue;

        /// <summary>
        /// 处方日期
        /// </summary>
        private DateTime receiptDate = DateTime.MinValue;

        /// <summary>
        /// 退费原处方号
        /// </summary>
        private string cancelReceiptNo = string.Empty;

        /// <summary>
        /// 退费原处方内流水号
        /// </summary>
        private int cancelSequenceNo = 0;

        /// <summary>
        /// 上传标志：0未上传 1已上传 2待重新上传
        /// </summary>
        private string uploadFlag = string.Empty;

        /// <summary>
        /// 上传时间
        /// </summary>
        private DateTime uploadDate = DateTime.MinValue;

        /// <summary>
        /// 发票号
        /// </summary>
        private string invoiceNO = string.Empty;

        /// <summary>
        /// 结算标志：0未结算 1已结算
        /// </summary>
        private string balanceFlag = string.Empty;

        /// <summary>
        /// 结算操作员
        /// </summary>
        private string balanceOper = string.Empty;

        /// <summary>
        /// 结算时间
        /// </summary>
        private DateTime balanceDate = DateTime.MinValue;

        /// <summary>
        /// 上传交易的HIS业务序列号
        /// </summary>
        private string his_bizseqno = string.Empty;

        /// <summary>
        /// 上传交易的业务周期号
        /// </summary>
        private string si_cycleno = string.Empty;

        /// <summary>
        /// 医保项目等级
        /// </summary>
        private string si_itemgrade = string.Empty;

        /// <summary>
        /// 个人自付标志
        /// </summary>
        private string si_ownfeeflag = string.Empty;

        /// <summary>
        /// 医院补偿金额
        /// </summary>
        private decimal si_hos_cost = 0m;

        /// <summary>
        /// 个人自负金额
        /// </summary>
        private decimal si_ownpaycost = 0m;

        /// <summary>
        /// 个人自费金额
        /// </summary>
        private decimal si_owncost = 0m;

        /// <summary>
        /// 中心结算的总金额
        /// </summary>
        private decimal si_cost = 0m;

        /// <summary>
        /// 超限价自付金额
        /// </summary>
        private decimal overSelfPay = 0m;

        /// <summary>
        /// 医保返回的费用明细流水号
        /// </summary>
        private string detailID = string.Empty;

        /// <summary>
        /// 备注（中心返回）
        /// </summary>
        private string memo = string.Empty;

        #endregion

        #region 属性

        /// <summary>
        /// 住院号（门诊为挂号流水号）
        /// </summary>
        public string InpatientNo
        {
            get { return this.inpatientNo; }
            set { this.inpatientNo = value ?? string.Empty; }
        }

        /// <summary>
        /// 病历号
        /// </summary>
        public string PatientNo
        {
            get { return this.patientNo; }
            set { this.patientNo = value ?? string.Empty; }
        }

        /// <summary>
        /// 医疗证号（就诊卡号）
        /// </summary>
        public string CardNo
        {
            get { return this.cardNo; }
            set { this.cardNo = value ?? string.Empty; }
        }

        /// <summary>
        /// 病人姓名
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value ?? string.Empty; }
        }

        /// <summary>
        /// 合同单位编码
        /// </summary>
        public string PactCode
        {
            get { return this.pactCode; }
            set { this.pactCode = value ?? string.Empty; }
        }

        /// <summary>
        /// 合同单位名称
        /// </summary>
        public string PactName
        {
            get { return this.pactName; }
            set { this.pactName = value ?? string.Empty; }
        }

        /// <summary>
        /// 付款方式编码
        /// </summary>
        public string PaykindCode
        {
            get { return this.paykindCode; }
            set { this.paykindCode = value ?? string.Empty; }
        }

        /// <summary>
        /// 在院科室编码
        /// </summary>
        public string InhosDeptCode
        {
            get { return this.inhosDeptCode; }
            set { this.inhosDeptCode = value ?? string.Empty; }
        }

        /// <summary>
        /// 在院科室名称
        /// </summary>
        public string InhosDeptName
        {
            get { return this.inhosDeptName; }
            set { this.inhosDeptName = value ?? string.Empty; }
        }

        /// <summary>
        /// 开单医师编码
        /// </summary>
        public string ReceiptDoctCode
        {
            get { return this.receiptDoctCode; }
            set { this.receiptDoctCode = value ?? string.Empty; }
        }

        /// <summary>
        /// 开单医师名称
        /// </summary>
        public string ReceiptDoctName
        {
            get { return this.receiptDoctName; }
            set { this.receiptDoctName = value ?? string.Empty; }
        }

        /// <summary>
        /// 开单科室编码
        /// </summary>
        public string ReceiptDoctDeptcode
        {
            get { return this.receiptDoctDeptcode; }
            set { this.receiptDoctDeptcode = value ?? string.Empty; }
        }

        /// <summary>
        /// 开单科室名称
        /// </summary>
        public string ReceiptDoctDeptname
        {
            get { return this.receiptDoctDeptname; }
            set { this.receiptDoctDeptname = value ?? string.Empty; }
        }

        /// <summary>
        /// 本次处方顺序号（上传交易的中心业务流水号）
        /// </summary>
        public string ReceiptSeuqence
        {
            get { return this.receiptSeuqence; }
            set { this.receiptSeuqence = value ?? string.Empty; }
        }

        /// <summary>
        /// 处方单号
        /// </summary>
        public string ReceiptNo
        {
            get { return this.receiptNo; }
            set { this.receiptNo = value ?? string.Empty; }
        }

        /// <summary>
        /// 处方内流水号
        /// </summary>
        public int SequenceNo
        {
            get { return this.sequenceNo; }
            set { this.sequenceNo = value; }
        }

        /// <summary>
        /// 交易类型：1正交易 2反交易
        /// </summary>
        public string TransType
        {
            get { return this.transType; }
            set { this.transType = value ?? string.Empty; }
        }

        /// <summary>
        /// 项目类别：0药品 1非药品
        /// </summary>
        public string ItemType
        {
            get { return this.itemType; }
            set { this.itemType = value ?? string.Empty; }
        }

        /// <summary>
        /// 项目编码
        /// </summary>
        public string ItemCode
        {
            get { return this.itemCode; }
            set { this.itemCode = value ?? string.Empty; }
        }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName
        {
            get { return this.itemName; }
            set { this.itemName = value ?? string.Empty; }
        }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specs
        {
            get { return this.specs; }
            set { this.specs = value ?? string.Empty; }
        }

        /// <summary>
        /// 包装数量
        /// </summary>
        public decimal PackQty
        {
            get { return this.packQty; }
            set { this.packQty = value; }
        }

        /// <summary>
        /// 包装单位
        /// </summary>
        public string PackUnit
        {
            get { return this.packUnit; }
            set { this.packUnit = value ?? string.Empty; }
        }

        /// <summary>
        /// 最小单位
        /// </summary>
        public string MinUnit
        {
            get { return this.minUnit; }
            set { this.minUnit = value ?? string.Empty; }
        }

        /// <summary>
        /// 剂型编码
        /// </summary>
        public string DoseFormCode
        {
            get { return this.doseFormCode; }
            set { this.doseFormCode = value ?? string.Empty; }
        }

        /// <summary>
        /// 剂型名称
        /// </summary>
        public string DoseFormName
        {
            get { return this.doseFormName; }
            set { this.doseFormName = value ?? string.Empty; }
        }

        /// <summary>
        /// 药品类别
        /// </summary>
        public string DrugType
        {
            get { return this.drugType; }
            set { this.drugType = value ?? string.Empty; }
        }

        /// <summary>
        /// 药品性质
        /// </summary>
        public string DrugQuality
        {
            get { return this.drugQuality; }
            set { this.drugQuality = value ?? string.Empty; }
        }

        /// <summary>
        /// 最小费用编码（统筹费用分类）
        /// </summary>
        public string FeeCode
        {
            get { return this.feeCode; }
            set { this.feeCode = value ?? string.Empty; }
        }

        /// <summary>
        /// 最小费用名称
        /// </summary>
        public string FeeName
        {
            get { return this.feeName; }
            set { this.feeName = value ?? string.Empty; }
        }

        /// <summary>
        /// 零售价
        /// </summary>
        public decimal RetailPrice
        {
            get { return this.retailPrice; }
            set { this.retailPrice = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty
        {
            get { return this.qty; }
            set { this.qty = value; }
        }

        /// <summary>
        /// 计价单位
        /// </summary>
        public string PriceUnit
        {
            get { return this.priceUnit; }
            set { this.priceUnit = value ?? string.Empty; }
        }

        /// <summary>
        /// 单价（最小单位价格）
        /// </summary>
        public decimal UnitPrice
        {
            get { return this.unitPrice; }
            set { this.unitPrice = value; }
        }

        /// <summary>
        /// 总费用
        /// </summary>
        public decimal TotCost
        {
            get { return this.totCost; }
            set { this.totCost = value; }
        }

        /// <summary>
        /// 自费金额
        /// </summary>
        public decimal OwnCost
        {
            get { return this.ownCost; }
            set { this.ownCost = value; }
        }

        /// <summary>
        /// 自付金额
        /// </summary>
        public decimal PayCost
        {
            get { return this.payCost; }
            set { this.payCost = value; }
        }

        /// <summary>
        /// 统筹支付金额
        /// </summary>
        public decimal PubCost
        {
            get { return this.pubCost; }
            set { this.pubCost = value; }
        }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal RebCost
        {
            get { return this.rebCost; }
            set { this.rebCost = value; }
        }

        /// <summary>
        /// 减免金额
        /// </summary>
        public decimal DetCost
        {
            get { return this.detCost; }
            set { this.detCost = value; }
        }

        /// <summary>
        /// 划价人
        /// </summary>
        public string FeeOper
        {
            get { return this.feeOper; }
            set { this.feeOper = value ?? string.Empty; }
        }

        /// <summary>
        /// 划价日期
        /// </summary>
        public DateTime FeeDate
        {
            get { return this.feeDate; }
            set { this.feeDate = value; }
        }

        /// <summary>
        /// 处方日期
        /// </summary>
        public DateTime ReceiptDate
        {
            get { return this.receiptDate; }
            set { this.receiptDate = value; }
        }

        /// <summary>
        /// 退费原处方号
        /// </summary>
        public string CancelReceiptNo
        {
            get { return this.cancelReceiptNo; }
            set { this.cancelReceiptNo = value ?? string.Empty; }
        }

        /// <summary>
        /// 退费原处方内流水号
        /// </summary>
        public int CancelSequenceNo
        {
            get { return this.cancelSequenceNo; }
            set { this.cancelSequenceNo = value; }
        }

        /// <summary>
        /// 上传标志：0未上传 1已上传 2待重新上传
        /// </summary>
        public string UploadFlag
        {
            get { return this.uploadFlag; }
            set { this.uploadFlag = value ?? string.Empty; }
        }

        /// <summary>
        /// 上传时间
        /// </summary>
        public DateTime UploadDate
        {
            get { return this.uploadDate; }
            set { this.uploadDate = value; }
        }

        /// <summary>
        /// 发票号
        /// </summary>
        public string InvoiceNO
        {
            get { return this.invoiceNO; }
            set { this.invoiceNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 结算标志：0未结算 1已结算
        /// </summary>
        public string BalanceFlag
        {
            get { return this.balanceFlag; }
            set { this.balanceFlag = value ?? string.Empty; }
        }

        /// <summary>
        /// 结算操作员
        /// </summary>
        public string BalanceOper
        {
            get { return this.balanceOper; }
            set { this.balanceOper = value ?? string.Empty; }
        }

        /// <summary>
        /// 结算时间
        /// </summary>
        public DateTime BalanceDate
        {
            get { return this.balanceDate; }
            set { this.balanceDate = value; }
        }

        /// <summary>
        /// 上传交易的HIS业务序列号
        /// </summary>
        public string His_bizseqno
        {
            get { return this.his_bizseqno; }
            set { this.his_bizseqno = value ?? string.Empty; }
        }

        /// <summary>
        /// 上传交易的业务周期号
        /// </summary>
        public string Si_cycleno
        {
            get { return this.si_cycleno; }
            set { this.si_cycleno = value ?? string.Empty; }
        }

        /// <summary>
        /// 医保项目等级
        /// </summary>
        public string Si_itemgrade
        {
            get { return this.si_itemgrade; }
            set { this.si_itemgrade = value ?? string.Empty; }
        }

        /// <summary>
        /// 个人自付标志
        /// </summary>
        public string Si_ownfeeflag
        {
            get { return this.si_ownfeeflag; }
            set { this.si_ownfeeflag = value ?? string.Empty; }
        }

        /// <summary>
        /// 医院补偿金额
        /// </summary>
        public decimal Si_hos_cost
        {
            get { return this.si_hos_cost; }
            set { this.si_hos_cost = value; }
        }

        /// <summary>
        /// 个人自负金额
        /// </summary>
        public decimal Si_ownpaycost
        {
            get { return this.si_ownpaycost; }
            set { this.si_ownpaycost = value; }
        }

        /// <summary>
        /// 个人自费金额
        /// </summary>
        public decimal Si_owncost
        {
            get { return this.si_owncost; }
            set { this.si_owncost = value; }
        }

        /// <summary>
        /// 中心结算的总金额
        /// </summary>
        public decimal Si_cost
        {
            get { return this.si_cost; }
            set { this.si_cost = value; }
        }

        /// <summary>
        /// 超限价自付金额
        /// </summary>
        public decimal OverSelfPay
        {
            get { return this.overSelfPay; }
            set { this.overSelfPay = value; }
        }

        /// <summary>
        /// 医保返回的费用明细流水号
        /// </summary>
        public string DetailID
        {
            get { return this.detailID; }
            set { this.detailID = value ?? string.Empty; }
        }

        /// <summary>
        /// 备注（中心返回）
        /// </summary>
        public string Memo
        {
            get { return this.memo; }
            set { this.memo = value ?? string.Empty; }
        }

        #endregion
    }
}
