/*
 * Lets an operator look up one inpatient, list that patient's local insurance fee details, and
 * exchange them with the insurance center through Interface.BUSINESS_HANDLE. Load reads the
 * operator sign-in and the hospital code from HNSIPlatform.INI, then builds the shared request
 * header in inparam. Every transaction reuses that header and only overwrites ProcessKind,
 * HISBizSeqNO, SysCode and Parameter, so Load has to run before any button works. QueryPatientInfo
 * sets currentPatientInfo, fills the local grid and records one price-adjustment candidate in the
 * valid* fields. The upload, re-upload, regenerate, center-query and pre-balance handlers all read
 * that state, and ValidTotCost later uses it to close any gap between the local and center totals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.Fee;
using Neusoft.HISFC.Models.Fee.Inpatient;
using Neusoft.FrameWork.WinForms.Classes;
using Neusoft.HISFC.Models.RADT;
using SyleLor.Process.Logic.Model;
using SyleLor.Loger;
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.BizLogic.Manager;
using SyleLor.Process.Logic;
using Neusoft.FrameWork.Function;
using Neusoft.FrameWork.Public;

namespace SyleLor.Process.Controls
{
    /// <summary>
    /// [功能描述: 住院中心端接口界面]<br></br>
    /// </summary>
    public partial class ucProcessSI : Neusoft.FrameWork.WinForms.Controls.ucBaseControl
    {
        /// <summary>
        /// 构造
        /// </summary>
        public ucProcessSI()
        {
            // Creates the designer controls and wires every button, the tree view, the inpatient
            // query box and the Load event to the handlers below.
            InitializeComponent();
        }

        #region 变量和声明

        /// <summary>
        /// 是否已经连接了社保网络
        /// </summary>
        private bool isInitedSIConnection = false;
        /// <summary>
        /// 签到信息
        /// </summary>
        private Sign sign = null;
        /// <summary>
        /// 医院信息
        /// </summary>
        private Neusoft.FrameWork.Models.NeuObject hospitalInfo = new NeuObject();
        /// <summary>
        /// 交易入参
        /// </summary>
        private BizInParam inparam = null;
        /// <summary>
        /// 本地业务层
        /// </summary>
        private LocalManager localManager = new LocalManager();
        /// <summary>
        /// 保险接口管理
        /// </summary>
        private Neusoft.HISFC.BizLogic.Fee.Interface siInterfaceManager = new Neusoft.HISFC.BizLogic.Fee.Interface();
        /// <summary>
        /// 住院业务层
        /// </summary>
        private Neusoft.HISFC.BizProcess.Integrate.RADT radtManger = new Neusoft.HISFC.BizProcess.Integrate.RADT();
        /// <summary>
        /// 患者基本信息
        /// </summary>
        private Neusoft.HISFC.Models.RADT.PatientInfo currentPatientInfo = null;

        /// <summary>
        /// 患者信息格式
        /// </summary>
        private string info = "姓名：{0} 个人编号：{4} 住院号：{1} 科室：{2} 入院时间：{3} 合同单位：{5}";

        /// <summary>
        /// 本地费用合计金额
        /// </summary>
        private decimal validTotCost = 0;
        /// <summary>
        /// 不合规记录的费用单价
        /// </summary>
        private decimal validPrice = 0;
        /// <summary>
        /// 不合规记录的费用交易类型
        /// </summary>
        private string validTransType = string.Empty;
        /// <summary>
        /// 不合规费用记录发票号
        /// </summary>
        private string validReceiptNo = string.Empty;
        /// <summary>
        /// 不合规费用记录序号
        /// </summary>
        private string validSeuqNo = string.Empty;
        /// <summary>
        /// 不合规费用记录项目类型
        /// </summary>
        private string validType = string.Empty;
        /// <summary>
        /// 已找无合规记录
        /// </summary>
        private bool bFind = false;
        /// <summary>
        /// 正在按费用校验规则重传（这次重传后不再校验）
        /// </summary>
        private bool isValidReUpload = false;
        #endregion

        #region 业务
        /// <summary>
        /// 初始化社保网络连接
        /// </summary>
        /// <returns></returns>
        private int InitSIConnectioin()
        {
            // The INI is read and INIT is called only while no connection is recorded; once
            // connected, the method returns 1 at once, so callers may call it freely before each
            // transaction.
            if (!this.isInitedSIConnection)
            {
                // Both values come from section LOCAL of HNSIPlatform.INI in the program's current
                // path; the code (HOSCODE) later seeds every business sequence number and the
                // request header.
                string hospitalID = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("LOCAL", "HOSCODE", Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");
                string hospitalName = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("LOCAL", "HOSNAME", Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");

                // A missing hospital code stops the method before any network call, and the
                // connection stays marked as not initialised.
                if (string.IsNullOrEmpty(hospitalID))
                {
                    MessageBox.Show("请配置好医保配置文件HNSIPlatform.INI文件中医院编码后再进行业务操作。");
                    this.isInitedSIConnection = false;
                    return -1;
                }
                else
                {
                    this.hospitalInfo.ID = hospitalID;
                    this.hospitalInfo.Name = hospitalName;
                }

                // INIT writes its error text into this 1024-character buffer, which is shown to
                // the user when initialisation fails.
                StringBuilder strErr = new StringBuilder(1024);
                //初始化
                int returnValue = Interface.INIT(strErr, "", "");

                // Any non-zero return from INIT counts as failure, and the flag stays false so the
                // next call tries again.
                if (returnValue != 0)
                {
                    //提示初始化网络不成功
                    MessageBox.Show("连接医保网络失败。" + strErr.ToString());
                    this.isInitedSIConnection = false;
                    return -1;
                }

                // Setting the flag only after INIT returns 0 lets later uploads and queries skip
                // re-initialisation.
                this.isInitedSIConnection = true;
            }
            // 1 means the connection is ready, whether it was just opened or already open.
            return 1;
        }

        /// <summary>
        /// 检索患者信息
        /// </summary>
        /// <param name="inpatientNo">住院号</param>
        private void QueryPatientInfo(string inpatientNo)
        {
            //不合规记录按本次检索的患者重找
            this.bFind = false;
            //取患者基本信息
            this.currentPatientInfo = this.radtManger.QueryPatientInfoByInpatientNO(inpatientNo);
            
            //得到合同单位代码
            Neusoft.HISFC.Models.RADT.PatientInfo patientInfo = new Neusoft.HISFC.Models.RADT.PatientInfo();
            // The wait form is shown and DoEvents runs so it paints before the blocking database
            // call.
            Neusoft.FrameWork.WinForms.Classes.Function.ShowWaitForm("正在检索患者登记信息...");
            System.Windows.Forms.Application.DoEvents();
            // A result of 0 (not registered) and a negative result (error) are treated the same
            // way, with one "not found" message and no grid refresh.
            int returnValue = this.localManager.GetRegPatientInfo(this.currentPatientInfo.ID, this.currentPatientInfo.Pact.ID, ref patientInfo);

            // On this branch the grid, the totals label and the button states keep the previous
            // patient's content; only currentPatientInfo has changed.
            if (returnValue <= 0)
            {
                Neusoft.FrameWork.WinForms.Classes.Function.HideWaitForm();
                MessageBox.Show("没有在医保主表中找到该患者！" + "\n住院号：" + this.currentPatientInfo.ID);
            }
            else
            {
                // The registration memo holds '|'-separated fields, and its first field is taken
                // as the personal number shown in the label; an empty split leaves SSN unchanged.
                string[] val = Interface.SplitString(patientInfo.SIMainInfo.Memo.ToString().Trim(), '|');
                if (val.Length > 0)
                {
                    this.currentPatientInfo.SSN = val[0];
                }

                // These registration identifiers are copied onto currentPatientInfo because later
                // transactions, such as the center fee query, read SysCodeForSIPlat from it rather
                // than querying registration again.
                this.currentPatientInfo.SIMainInfo.ApplySequence = patientInfo.SIMainInfo.ApplySequence;
                this.currentPatientInfo.SIMainInfo.RegisterID = patientInfo.SIMainInfo.RegisterID;
                this.currentPatientInfo.SIMainInfo.SysCodeForSIPlat = patientInfo.SIMainInfo.SysCodeForSIPlat;

                // The format string numbers its placeholders out of label order, so the arguments
                // go name {0}, inpatient number {1}, department {2}, admission time {3}, personal
                // number {4}, then contract unit as Name[ID|PayKind].
                this.lblPatientInfo.Text = string.Format(info, this.currentPatientInfo.Name,
                                                             this.currentPatientInfo.ID,
                                                             this.currentPatientInfo.PVisit.PatientLocation.Dept.Name,
                                                             this.currentPatientInfo.PVisit.InTime.ToString("yyyy-MM-dd HH:mm:ss"),
                                                             this.currentPatientInfo.SSN,
                                                             this.currentPatientInfo.Pact.Name + "[" + this.currentPatientInfo.Pact.ID + "|" + this.currentPatientInfo.Pact.PayKind.ID + "]"
                                                             );

                //费用明细
                Neusoft.FrameWork.WinForms.Classes.Function.ShowWaitForm("正在检索患者本地费用信息...");
                // DoEvents again lets the changed wait-form text paint before the fee-detail query
                // runs.
                System.Windows.Forms.Application.DoEvents();
                // The two-argument GetFeeDetail overload is used here, while UploadFeeDetail uses
                // the overload with a false flag to fetch only details still to be sent.
                List<SIFeeDetail> lstFeeDetail = new List<SIFeeDetail>();
                // -1 is the only failure value checked; on failure the old grid rows stay and the
                // totals label is not updated.
                if (this.localManager.GetFeeDetail(currentPatientInfo.ID, ref lstFeeDetail) == -1)
                {
                    Neusoft.FrameWork.WinForms.Classes.Function.HideWaitForm();
                    MessageBox.Show("检索数据出错！" + this.localManager.Err);
                }
                else
                {
                    // All existing rows are removed first so that a re-query replaces the grid
                    // rather than appending to it.
                    if (this.neuSpread1_Sheet1.RowCount > 0)
                    {
                        // Rows.Remove is called only when rows exist, since the sheet may be empty
                        // on the first query.
                        this.neuSpread1_Sheet1.Rows.Remove(0, this.neuSpread1_Sheet1.RowCount);
                    }
                    decimal sum = 0;
                    foreach (SIFeeDetail feedetail in lstFeeDetail)
                    {
                        // Each detail adds one row at the bottom, and RowCount - 1 then addresses
                        // that new row for every cell.
                        this.neuSpread1_Sheet1.RowCount++;
                        // Cells are addressed through ColFeeDetail, so the enum order decides
                        // which column each value lands in.
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.处方号].Value = feedetail.ReceiptNo;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.处方交易流水号].Value = feedetail.ReceiptSeuqence;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.处方序号].Value = feedetail.SequenceNo;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.单价].Value = feedetail.RetailPrice;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.单位].Value = feedetail.PriceUnit;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.规格].Value = feedetail.Specs;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.交易类型].Value = feedetail.TransType;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.金额].Value = feedetail.TotCost;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.上传标志].Value = feedetail.UploadFlag;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.收费人].Value = feedetail.FeeOper;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.收费时间].Value = feedetail.FeeDate.ToString("yyyy-MM-dd HH:mm:ss");
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.数量].Value = feedetail.Qty;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.项目编码].Value = feedetail.ItemCode;
                        this.neuSpread1_Sheet1.Cells[neuSpread1_Sheet1.RowCount - 1, (int)ColFeeDetail.项目名称].Value = feedetail.ItemName;

                        // The row Tag keeps the SIFeeDetail object itself, so code that reads the
                        // row gets the full record, not just the shown cells.
                        this.neuSpread1_Sheet1.Rows[neuSpread1_Sheet1.RowCount - 1].Tag = feedetail;

                        // Rows with UploadFlag "0" are painted red to mark details not yet
                        // accepted by the center; after a successful upload the flag becomes "1".
                        if (feedetail.UploadFlag == "0")
                        {
                            this.neuSpread1_Sheet1.Rows[neuSpread1_Sheet1.RowCount - 1].ForeColor = Color.Red;
                        }
                        // This running sum is replaced at the later totals step by the figure from
                        // getTotCostByInpatientNO, so that value decides the label and
                        // validTotCost.
                        sum += feedetail.TotCost;
                        //取最近一次最合理一次记录
                        bool isCanceled = false;
                        // bFind is reset at the top of this method, so each query searches afresh,
                        // and the first match ends the search for the rest of the loop.
                        if (!bFind)
                        {
                            // Only quantity-1 rows of item type "1" qualify, so changing their
                            // unit price in ValidTotCost moves the total by exactly the price
                            // change.
                            if (feedetail.Qty == 1 && feedetail.ItemType == "1")
                            {
                                // Each candidate is checked against the whole list for a type "2"
                                // transaction that cancels it by receipt and sequence number.
                                foreach (SIFeeDetail tdetail in lstFeeDetail)
                                {
                                    // Example: a row with receipt R1, sequence 3 is skipped when
                                    // another row has CancelReceiptNo R1, CancelSequenceNo 3,
                                    // TransType "2" and ItemType "1".
                                    if (tdetail.CancelReceiptNo == feedetail.ReceiptNo && tdetail.CancelSequenceNo == feedetail.SequenceNo && tdetail.TransType == "2" && tdetail.ItemType == "1")
                                    {
                                        isCanceled = true;
                                        break;
                                    }
                                }
                                if (!isCanceled)
                                {
                                    // The candidate's transaction type, item type, receipt,
                                    // sequence number and price are kept so ValidTotCost can
                                    // rewrite this one record's price.
                                    validTransType = feedetail.TransType;
                                    validType = feedetail.ItemType;
                                    validReceiptNo = feedetail.ReceiptNo;
                                    validSeuqNo = feedetail.SequenceNo.ToString();
                                    validPrice = feedetail.RetailPrice;
                                    bFind = true;
                                }
                            }
                        }
                    }

                    // The total comes from a separate database query rather than the loop sum, and
                    // it is stored in validTotCost for the comparison in ValidTotCost.
                    sum = this.localManager.getTotCostByInpatientNO(this.currentPatientInfo.ID);
                    this.lblFeeDetailMessage.Text = "合计金额：" + sum.ToString();
                    validTotCost = sum;

                    // Each column is sized to its preferred width once all rows are filled, so the
                    // widths fit the widest value.
                    for (int i = 0; i < neuSpread1_Sheet1.Columns.Count; i++)
                    {
                        this.neuSpread1_Sheet1.Columns[i].Width = this.neuSpread1_Sheet1.GetPreferredColumnWidth(i);
                    }
                }
                //已出院的不查询
                if (this.currentPatientInfo.PVisit.InState.ID.ToString() == "O")
                {
                    // State "O" disables upload, regenerate and re-upload, so no fee changes are
                    // sent for that patient.
                    this.btUpload.Enabled = false;
                    this.btReCreateSIFeeDetail.Enabled = false;
                    this.btReUpload.Enabled = false;

                }
                else
                {
                    // Any other state enables the three upload buttons again, even if a previous
                    // patient had disabled them.
                    this.btUpload.Enabled = true;
                    this.btReCreateSIFeeDetail.Enabled = true;
                    this.btReUpload.Enabled = true;
                }
                // The wait form is closed here on both the success and the fee-query-failure
                // paths.
                Neusoft.FrameWork.WinForms.Classes.Function.HideWaitForm();
            }
        }
        /// <summary>
        /// 上传费用明细信息
        /// </summary>
        /// <returns></returns>
        private int UploadFeeDetail(ref string message)
        {
            // Without a sign-in record, inparam was never built in Load, so the upload stops
            // before any database or network work.
            if (this.sign == null)
            {
                message = "未检索到操作员签到信息，请签到后进行业务操作。";
                return -1;
            }

            //1.检索患者费用明细
            List<SIFeeDetail> lstFeeDetail = new List<SIFeeDetail>();

            // The false flag selects the overload that fetches details still to be uploaded; its
            // error message asks the operator to check by hand for unsent fees.
            int returnValue = this.localManager.GetFeeDetail(currentPatientInfo.ID, false, ref lstFeeDetail);
            if (returnValue == -1)
            {
                MessageBox.Show("检索未上传费用明细项目出错，请手工确定是否有未上传费用，及时上传费用明细。" + this.localManager.Err);
                return -1;
            }
            // With nothing to send, the method reports success without opening the insurance
            // connection.
            if (lstFeeDetail.Count == 0)
            {
                return 1;
            }

            //2.初始化
            if (!this.isInitedSIConnection)
            {
                // The connection is opened only when needed; a failure returns -1 with message
                // unchanged, and InitSIConnectioin has already shown its own message box.
                if (this.InitSIConnectioin() == -1)
                {
                    return -1;
                }
            }

            //3.得到系统时间
            DateTime sysTime = this.localManager.GetDateTimeFromSysDateTime();

            //4.检索患者登记信息
            Neusoft.HISFC.Models.RADT.PatientInfo patientInfo = new Neusoft.HISFC.Models.RADT.PatientInfo();
            // Registration is read again here, not taken from currentPatientInfo, because the
            // request needs its SysCodeForSIPlat and User01 values; -1 and 0 give different
            // messages.
            returnValue = this.localManager.GetRegPatientInfo(this.currentPatientInfo.ID, this.currentPatientInfo.Pact.ID, ref patientInfo);
            if (returnValue == -1)
            {
                message = "获取患者登记信息出错！" + this.localManager.Err;
                return -1;
            }
            else if (returnValue == 0)
            {
                message = "未查询到患者登记信息！";
                return -1;
            }
            // User01 from registration is copied because the per-detail cancel below sends it as
            // the second serial number.
            this.currentPatientInfo.SIMainInfo.User01 = patientInfo.SIMainInfo.User01;


            //5.上传费用明细信息
            string errorMessage = "";
            string bizSerialNo = "";
            // A sequence number is taken at once, but each batch takes a fresh one before sending,
            // and that fresh value replaces this one.
            SyleLor.Process.Logic.Convert.GetBusinessSeqNO(this.hospitalInfo.ID, ref bizSerialNo);
            this.inparam.HISBizSeqNO = bizSerialNo;
            this.inparam.SysCode=patientInfo.SIMainInfo.SysCodeForSIPlat;

            // isParametered says whether the current batch already holds a parameter, which
            // decides between replacing and appending.
            bool isParametered = false;
            // This counter starts at 1 and rises once per detail across all batches, giving each
            // detail a running number in User03.
            int batchNoForDataUpload = 1;
            bool isDataUploadOver = false;
            // Details go out in batches of up to 500 per BUSINESS_HANDLE call.
            int batchSize = 500;
            // lastBatchIndex is the zero-based index of the last batch. Example: 1200 details give
            // 1200 / 500 = 2, so batches 0, 1 and 2 hold 500, 500 and 200 details.
            int lastBatchIndex = lstFeeDetail.Count / batchSize;
            // inCount is the index of the current batch, and it also locates the batch's first
            // detail as inCount * 500 in lstFeeDetail.
            int inCount = 0;
            // outCount is the 1-based position within the current batch; after each send it is set
            // to 0 and at once raised to 1.
            int outCount = 1;

            foreach (SIFeeDetail feeDetail in lstFeeDetail)
            {
                FeeItemList fee = new FeeItemList();
                //将HIS项目转换为医保项目
                SyleLor.Process.Logic.Convert.ConvertSIFeeDetailToFeeItem(feeDetail, ref fee);
                Neusoft.HISFC.Models.SIInterface.Compare compare=new Neusoft.HISFC.Models.SIInterface.Compare();
                // The center mapping is looked up by the patient's contract unit and the local
                // item code.
                this.localManager.GetCompareSingleItem(patientInfo.Pact.ID, fee.Item.ID, ref compare);
                fee.Compare = compare;
                // An unmapped item aborts the whole call at once; batches already sent stay sent,
                // and errors collected so far are replaced by this mapping message.
                if (string.IsNullOrEmpty(fee.Compare.CenterItem.ID))
                {
                    message += "院内项目编码【" + fee.Item.ID + "】院内项目名称【" + fee.Item.Name + "】没有进行项目对照，请进行对照。";
                    return -1;
                }

                // The running detail number travels in User03, which the parameter builder can
                // read.
                fee.User03 = batchNoForDataUpload.ToString();
                this.inparam.ProcessKind = ((int)ProcessKind.住院上传明细).ToString();
                string parameter = "";
                // Builds the parameter text for this single detail; the batch string joins these
                // pieces.
                SyleLor.Process.Logic.Convert.MyCreateUploadInpatientFeeItemParamIn( fee, patientInfo, ref parameter);

                //如果此笔明细最后一条则更新批次号
                if (inCount <= lastBatchIndex)
                {
                    // Batch positions run from 1 to 500; after a send outCount goes back to 1, so
                    // this check holds for every detail.
                    if (outCount <= batchSize)
                    {
                        if (!isParametered)
                        {
                            // The first detail of a batch replaces Parameter, which clears the
                            // previous batch's content.
                            this.inparam.Parameter = parameter;
                        }
                        else
                        {
                            // Later details in the same batch are joined with '$', the same
                            // separator the response uses between its per-detail segments.
                            this.inparam.Parameter += "$" + parameter;
                        }

                        isParametered = true;
                        batchNoForDataUpload++;
                        // A batch is sent when it reaches 500 details or when it holds the last
                        // detail. Example with 1200 details: the third batch sends at outCount
                        // 200, because 2 * 500 + 200 = 1200.
                        if (outCount == batchSize || ((inCount * batchSize + outCount) == lstFeeDetail.Count))
                        {
                            isDataUploadOver = true;
                        }
                        if (isDataUploadOver)
                        {
                            isDataUploadOver = false;
                            // Every batch gets its own HIS business sequence number, which is
                            // saved on each detail and reused by any cancel sent for that batch.
                            SyleLor.Process.Logic.Convert.GetBusinessSeqNO(this.hospitalInfo.ID, ref bizSerialNo);
                            this.inparam.HISBizSeqNO = bizSerialNo;
                            // The response buffer holds 30048 characters, enough for one segment
                            // per detail in a 500-detail batch.
                            StringBuilder interfaceMessageString = new StringBuilder(30048);
                            returnValue = Interface.BUSINESS_HANDLE(this.inparam.ToString(), interfaceMessageString);
                            // A failed batch is logged and noted in errorMessage, but the loop
                            // goes on with the next batch, so one bad batch does not stop the
                            // rest.
                            if (returnValue != 0)
                            {
                                errorMessage += "上传明细调用交易不成功： " + interfaceMessageString.ToString() + Environment.NewLine;
                                SyleLor.Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "住院上传费用明细", this.inparam.ToString(), returnValue.ToString(), interfaceMessageString.ToString()), true);
                            }
                            else
                            {
                                // The response is parsed into a BizOutParam whose Parameter holds
                                // one '$'-separated segment per uploaded detail, in the order they
                                // were sent.
                                BizOutParam bizOutParam = new BizOutParam();
                                bizOutParam.SetFormatString(interfaceMessageString.ToString());
                                SyleLor.Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "住院上传费用明细", this.inparam.ToString(), returnValue.ToString(), bizOutParam.ToString()), false);
                                string[] siFeeDetailParameters = bizOutParam.Parameter.Split('$');
                                string[] parameterArr = null;
                                SIFeeDetail siFeeDetail = new SIFeeDetail();
                                
                                for (int i = 0; i < siFeeDetailParameters.Length; i++)
                                {
                                    // A response with more segments than the patient has details
                                    // is logged as an error, but mapping still goes ahead segment
                                    // by segment.
                                    if (siFeeDetailParameters.Length > lstFeeDetail.Count)
                                    {
                                        errorMessage += "上传明细调用交易不成功： 患者费用总费用明细" + lstFeeDetail.Count + "条，社保系统返回" + siFeeDetailParameters.Length + "条！";
                                        SyleLor.Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "住院上传费用明细", this.inparam.ToString(), returnValue.ToString(), interfaceMessageString.ToString()), true);
                                    }
                                    // Each segment splits on '|' into eight fields: center detail
                                    // ID, insured cost, own-pay cost, own cost, over-limit
                                    // self-pay, item grade, own-fee flag and memo.
                                    parameterArr = Interface.SplitString(siFeeDetailParameters[i], '|');
                                    // Segment i maps to the detail at inCount * 500 + i. Example:
                                    // segment 3 of the second batch (inCount 1) updates
                                    // lstFeeDetail[503].
                                    siFeeDetail = lstFeeDetail[((inCount) * batchSize) + i];
                                    siFeeDetail.DetailID = parameterArr[0];
                                    siFeeDetail.Si_cost = NConvert.ToDecimal(parameterArr[1]);
                                    siFeeDetail.Si_ownpaycost = NConvert.ToDecimal(parameterArr[2]);
                                    siFeeDetail.Si_owncost = NConvert.ToDecimal(parameterArr[3]);
                                    siFeeDetail.OverSelfPay = NConvert.ToDecimal(parameterArr[4]);
                                    siFeeDetail.Si_itemgrade = parameterArr[5];
                                    siFeeDetail.Si_ownfeeflag = parameterArr[6];
                                    siFeeDetail.Memo = parameterArr[7];
                                    // The center's business sequence and cycle numbers and this
                                    // batch's HIS sequence number are kept on the detail, so later
                                    // cancels can name it.
                                    siFeeDetail.ReceiptSeuqence = bizOutParam.BizSeqNO;
                                    // Flag "1" marks the detail as uploaded, so the next
                                    // GetFeeDetail(..., false) call skips it and the grid stops
                                    // painting it red.
                                    siFeeDetail.UploadFlag = "1";
                                    siFeeDetail.UploadDate = siFeeDetail.FeeDate;
                                    siFeeDetail.His_bizseqno = this.inparam.HISBizSeqNO;
                                    siFeeDetail.Si_cycleno = bizOutParam.BizCyclyNO;
                                    // Both -1 and 0 count as failure, so an update that matched no
                                    // local row is treated like an error.
                                    returnValue = this.localManager.UpdateFeeDetailUploadInfo(siFeeDetail);
                                    // When the local record cannot be marked, a cancel for this
                                    // one center detail ID is sent, and the error is recorded
                                    // whatever the cancel returns.
                                    if (returnValue == -1 || returnValue == 0)
                                    {
                                        BizInParam biParam = new BizInParam();
                                        // The cancel builds its own header from the sign-in cycle
                                        // number instead of reusing inparam, so the batch request
                                        // held in inparam is left untouched.
                                        string bizManagerHeaderParams = SyleLor.Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, ((int)ProcessKind.住院撤销明细).ToString(), this.sign.SigninBizCycleNO, patientInfo.SIMainInfo.SysCodeForSIPlat);
                                        // The list is sized from the cancel-transaction enum, and
                                        // each field is then set by its enum index.
                                        List<string> bizManagerParamslist = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2320费用明细撤销.住院流水号门诊流水号1);
                                        bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.住院流水号门诊流水号1] = patientInfo.SIMainInfo.RegisterID;
                                        bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.住院流水号门诊流水号2] = patientInfo.SIMainInfo.User01.ToString();
                                        bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.HIS业务序列号] = this.inparam.HISBizSeqNO;
                                        bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.Si每笔费用明细号] = siFeeDetail.DetailID;
                                        bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.经办人] = this.localManager.Operator.Name;
                                        bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.经办科室] = "";
                                        string bizParams = "";
                                        // Level Three joins the cancel fields, and the result is
                                        // appended after the header and followed by "^1".
                                        Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref bizParams, bizManagerParamslist.ToArray());
                                        string paramString = "1";
                                        biParam.SetFormatString(bizManagerHeaderParams + bizParams + "^" + paramString);
                                        // The cancel response is written into the batch response
                                        // buffer; the batch segments were already split into an
                                        // array, so the loop's data is unaffected.
                                        returnValue = Interface.BUSINESS_HANDLE(biParam.ToString(), interfaceMessageString);
                                        if (returnValue != 0)
                                        {
                                            SyleLor.Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "住院撤销费用明细失败", biParam.ToString(), returnValue.ToString(), interfaceMessageString.ToString()), true);
                                        }
                                        else
                                        {
                                            SyleLor.Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "住院撤销费用明细成功", biParam.ToString(), returnValue.ToString(), interfaceMessageString.ToString()), false);
                                        }

                                        errorMessage += "更新本地上传记录时失败";
                                    }
                                }
                            }
                            // Resetting these three values makes the next detail start a new batch
                            // with a fresh Parameter at position 1.
                            isParametered = false;
                            inCount++;
                            outCount = 0;
                        }
                        outCount++;
                    }
                }
            }

            // Only a run with no collected errors returns 1, and message is then set to the empty
            // string.
            if (string.IsNullOrEmpty(errorMessage))
            {
                message = errorMessage;
                return 1;
            }
            else
            {
                // A partial failure returns -1 with every collected batch and update error listed
                // after a fixed header.
                message = "上传费用失败！以下项目未正确上传。" + Environment.NewLine + errorMessage;
            }
            return -1;
        }
        #endregion

        #region 事件
        /// <summary>
        /// 查询住院号事件触发
        /// </summary>
        private void ucQueryInpatientNo1_myEvent()
        {
            // An empty inpatient number disables all six action buttons, so no handler runs on a
            // stale or missing patient.
            if (string.IsNullOrEmpty(this.ucQueryInpatientNo1.InpatientNo))
            {
                this.btHisData.Enabled = false;
                this.btReCreateSIFeeDetail.Enabled = false;
                this.btReUpload.Enabled = false;
                this.btUpload.Enabled = false;
                this.btGetCenterFeeDetail.Enabled = false;
                this.btPreBalance.Enabled = false;
                MessageBox.Show("未找到该患者！");
            }
            else
            {
                // The query runs first because the discharge check below reads currentPatientInfo,
                // which QueryPatientInfo sets.
                this.QueryPatientInfo(this.ucQueryInpatientNo1.InpatientNo);
                this.btHisData.Enabled = true;
                //已出院的不查询
                if (this.currentPatientInfo.PVisit.InState.ID.ToString() == "O")
                {
                    // A discharged patient ("O") keeps the three upload buttons off;
                    // QueryPatientInfo applies the same rule itself.
                    this.btReCreateSIFeeDetail.Enabled = false;
                    this.btReUpload.Enabled = false;
                    this.btUpload.Enabled = false;
                }
                else
                {
                    this.btReCreateSIFeeDetail.Enabled = true;
                    this.btReUpload.Enabled = true;
                    this.btUpload.Enabled = true;
                }
                // Fetching center details and pre-balancing stay allowed for discharged patients
                // too.
                this.btGetCenterFeeDetail.Enabled = true;
                this.btPreBalance.Enabled = true;
            }
        }

        /// <summary>
        /// TreeView选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neuTreeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The root node's Tag is "ROOT", so selecting it does nothing; only patient nodes,
            // whose Tag holds the inpatient number, trigger a query.
            if (e.Node.Tag != null && e.Node.Tag.ToString() != "ROOT")
            {
                // The number is also copied into the query box so the box shows the selected
                // patient.
                this.ucQueryInpatientNo1.TextBox.Text = e.Node.Tag.ToString();
                this.QueryPatientInfo(e.Node.Tag.ToString());
            }
        }

        /// <summary>
        /// 补传按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btUpload_Click(object sender, EventArgs e)
        {
            string message = "";
            int returnValue=0;

            // Pending drug and non-drug details are generated first with a false flag (regenerate
            // uses true after deleting), so the upload below has records to send.
            this.localManager.CreateDrugFeeDetail(currentPatientInfo.ID, false);
            this.localManager.CreateUndrugFeeDetail(currentPatientInfo.ID, false);
            // UploadFeeDetail returns -1 or 1; on 1 the message is empty, so the success box shows
            // only its header line.
            returnValue = this.UploadFeeDetail(ref message);
            if (returnValue == -1)
            {
                MessageBox.Show("上传费用不成功！" + Environment.NewLine + message);
            }
            else
            {
                MessageBox.Show("上传费用成功！" + Environment.NewLine + message);
            }
            // The patient is queried again whatever the result, so the grid shows the new upload
            // flags.
            this.QueryPatientInfo(this.currentPatientInfo.ID);
        }
        /// <summary>
        /// 重传按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btReUpload_Click(object sender, EventArgs e)
        {
            // Re-upload needs the network before its cancel transaction, so a failed init ends the
            // handler with no changes.
            if (!this.isInitedSIConnection)
            {
                if (this.InitSIConnectioin() == -1)
                {
                    return;
                }
            }
            // The sign check comes after init, so a missing sign-in can still leave the network
            // connection open.
            if (this.sign == null)
            {
                MessageBox.Show("未检索到操作员签到信息，请签到后进行业务操作。");
                return;
            }
            Neusoft.HISFC.Models.RADT.PatientInfo patienInfo = new Neusoft.HISFC.Models.RADT.PatientInfo();
            Neusoft.FrameWork.WinForms.Classes.Function.ShowWaitForm("正在检索登记信息......");
            System.Windows.Forms.Application.DoEvents();
            DateTime sysTime = this.localManager.GetDateTimeFromSysDateTime();
            // Registration supplies the serial numbers and SysCode for the cancel request; -1 and
            // 0 give different messages.
            int returnValue = this.localManager.GetRegPatientInfo(this.currentPatientInfo.ID, this.currentPatientInfo.Pact.ID, ref patienInfo);
            if (returnValue == -1)
            {
                Neusoft.FrameWork.WinForms.Classes.Function.HideWaitForm();
                System.Windows.Forms.Application.DoEvents();
                MessageBox.Show("获取患者登记信息出错！" + this.localManager.Err);
                return;
            }
            else if (returnValue == 0)
            {
                Neusoft.FrameWork.WinForms.Classes.Function.HideWaitForm();
                System.Windows.Forms.Application.DoEvents();
                MessageBox.Show("未查询到患者登记信息！");
                return;
            }

            //撤销
            Neusoft.FrameWork.WinForms.Classes.Function.ShowWaitForm("正在撤消中心费用明细上传信息");
            System.Windows.Forms.Application.DoEvents();


            // The cancel reuses the shared header with ProcessKind set to cancel and a fresh
            // sequence number.
            this.inparam.ProcessKind = ((int)ProcessKind.住院撤销明细).ToString();
            string res="";
            SyleLor.Process.Logic.Convert.GetBusinessSeqNO(this.hospitalInfo.ID, ref res);
            this.inparam.HISBizSeqNO = res;
            List<string> bizManagerParamslist = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2320费用明细撤销.住院流水号门诊流水号1);
            bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.住院流水号门诊流水号1] = patienInfo.SIMainInfo.RegisterID;
            bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.住院流水号门诊流水号2] = patienInfo.SIMainInfo.User01.ToString();
            // HIS sequence number and detail ID are left empty here, so no single detail is named,
            // unlike the per-detail cancel inside UploadFeeDetail.
            bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.HIS业务序列号] = "";
            bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.Si每笔费用明细号] = "";
            bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.经办人] = this.localManager.Operator.Name;
            bizManagerParamslist[(int)EnumInIndex2320费用明细撤销.经办科室] = "";
            string param = "";
            // Level Three builds the cancel body, which replaces any Parameter left from an
            // earlier transaction.
            Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref param, bizManagerParamslist.ToArray());
            this.inparam.Parameter = param;
            this.inparam.SysCode = patienInfo.SIMainInfo.SysCodeForSIPlat;
            StringBuilder interfaceMessageString = new StringBuilder(2048);
            returnValue = Interface.BUSINESS_HANDLE(this.inparam.ToString(), interfaceMessageString);
            // If the center cancel fails, the handler stops before resetting local flags, so local
            // and center records stay as they were.
            if (returnValue != 0)
            {
                Neusoft.FrameWork.WinForms.Classes.Function.HideWaitForm();
                System.Windows.Forms.Application.DoEvents();
                SyleLor.Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "住院撤销费用明细失败", this.inparam.ToString(), returnValue.ToString(), interfaceMessageString.ToString()), true);
                MessageBox.Show("撤消中心费用明细上传信息出错！" + interfaceMessageString.ToString());
                return;
            }
            else
            {
                SyleLor.Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "住院撤销费用明细成功", this.inparam.ToString(), returnValue.ToString(), interfaceMessageString.ToString()), false);
            }

            // An empty message clears the previous wait text before the next stage shows its own.
            Neusoft.FrameWork.WinForms.Classes.Function.ShowWaitForm("");
            System.Windows.Forms.Application.DoEvents();



            //进行本地明细状态完成
            Neusoft.FrameWork.WinForms.Classes.Function.ShowWaitForm("正在撤消本地费用明细上传信息......");
            System.Windows.Forms.Application.DoEvents();
            // Local upload flags are reset only after the center cancel succeeded, so the
            // following upload fetches every detail again.
            returnValue = this.localManager.ResetFeeDetailUploadInfo(patienInfo.ID);
            if (returnValue == -1)
            {
                Neusoft.FrameWork.WinForms.Classes.Function.HideWaitForm();
                System.Windows.Forms.Application.DoEvents();
                MessageBox.Show("撤消本地费用明细上传信息出错！" + this.localManager.Err);
                return;
            }

            //上传
            Neusoft.FrameWork.WinForms.Classes.Function.ShowWaitForm("正在检索费用明细......");
            System.Windows.Forms.Application.DoEvents();
            // Re-querying shows the reset flags and reruns the candidate search before the upload.
            this.QueryPatientInfo(this.currentPatientInfo.ID);

            Neusoft.FrameWork.WinForms.Classes.Function.ShowWaitForm("正在上传费用明细......");
            System.Windows.Forms.Application.DoEvents();
            string message = "";
            // The upload sends all details whose flags were just reset, in batches of 500.
            returnValue = this.UploadFeeDetail(ref message);

            if (returnValue == -1)
            {
                Neusoft.FrameWork.WinForms.Classes.Function.HideWaitForm();
                System.Windows.Forms.Application.DoEvents();
                MessageBox.Show("上传明细不成功！" + Environment.NewLine + message);
            }
            else
            {
                Neusoft.FrameWork.WinForms.Classes.Function.HideWaitForm();
                System.Windows.Forms.Application.DoEvents();
                MessageBox.Show("重新上传明细成功！");
               
                // A fresh query after a successful upload refreshes validTotCost and the candidate
                // record used by ValidTotCost.
                this.QueryPatientInfo(this.currentPatientInfo.ID);

                // ValidTotCost may delete, regenerate and re-upload once more if the center total
                // differs from the local one.
                ValidTotCost();

                //预结算
                MedicareAchieve ach = new MedicareAchieve();
                // A pre-balance runs again after ValidTotCost, which may have re-uploaded with an
                // adjusted price.
                ach.AutoPreBalance(this.currentPatientInfo);
            }
        }

        //费用校验规则
        private void ValidTotCost()
        {
            //预结算
            MedicareAchieve ach = new MedicareAchieve();
            // The comparison below reads currentPatientInfo.SIMainInfo.TotCost after this
            // pre-balance call.
            ach.AutoPreBalance(this.currentPatientInfo);

            // num is the local total minus the center total. Example: local 1000.00 and center
            // 999.70 give num 0.30.
            decimal num = this.validTotCost - currentPatientInfo.SIMainInfo.TotCost;
            // The adjustment runs only when the totals differ and no adjusting re-upload is
            // already in progress, which stops the nested call from repeating it.
            if (num != 0 && !this.isValidReUpload)
            {

                // Local details are deleted and rebuilt with the true flag, the same steps as the
                // regenerate button.
                int iDelete = this.localManager.DeleteFeeDetail(currentPatientInfo.ID);
                if (iDelete == -1)
                {
                    MessageBox.Show("删除已有患者费用明细失败！");
                    return;
                }
                else
                {
                    this.localManager.CreateDrugFeeDetail(currentPatientInfo.ID, true);
                    this.localManager.CreateUndrugFeeDetail(currentPatientInfo.ID, true);

                    // The whole gap moves onto the single quantity-1 candidate. Example: price
                    // 12.00 plus num 0.30 gives 12.30, raising the line total by 0.30.
                    decimal newPrice = validPrice + num;
                    // The candidate fields come from the last QueryPatientInfo search; when that
                    // search found nothing, they keep whatever values they held before.
                    this.localManager.UpdateUndrugSingFeePrice(this.currentPatientInfo.ID, validReceiptNo, validSeuqNo, validTransType, newPrice);
                    // The flag is set around PerformClick so the re-upload's own call to
                    // ValidTotCost skips the adjustment, then cleared for later runs.
                    this.isValidReUpload = true;
                    this.btReUpload.PerformClick();
                    this.isValidReUpload = false;

                    // The grid is refreshed to show the adjusted price and the new upload flags.
                    this.QueryPatientInfo(this.currentPatientInfo.ID);

                }
            }
            // bFind is cleared so the next query searches for a candidate again.
            this.bFind = false;
        }
        /// <summary>
        /// 重新生成上传明细按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btReCreateSIFeeDetail_Click(object sender, EventArgs e)
        {
            // The operator must confirm, because the next steps delete the patient's existing
            // detail records.
            if (MessageBox.Show("是否确定重新生成上传明细？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {

                return;
            }

            // If the delete fails, nothing is regenerated and the grid is left unchanged.
            int iDelete = this.localManager.DeleteFeeDetail(currentPatientInfo.ID);
            if (iDelete == -1)
            {
                MessageBox.Show("删除已有患者费用明细失败！");
                return;
            }

            // Drug and non-drug details are rebuilt with the true flag, in place of the false used
            // before uploads.
            this.localManager.CreateDrugFeeDetail(currentPatientInfo.ID, true);
            this.localManager.CreateUndrugFeeDetail(currentPatientInfo.ID, true);
            
            
            // The grid is re-queried so the rebuilt details and their flags appear.
            this.QueryPatientInfo(this.currentPatientInfo.ID);
           
        }

        /// <summary>
        /// 系统载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucProcessSI_Load(object sender, EventArgs e)
        {

            // -1 (error) and 0 (no record) both leave sign null; later this blocks uploads and
            // keeps inparam unbuilt.
            this.sign = new Sign();
            int iResult = this.localManager.GetSignInfo(ref sign);
            if (iResult == -1)
            {
                this.sign = null;
                MessageBox.Show("获取操作员签到信息出错。" + this.localManager.Err);
            }
            else if (iResult == 0)
            {
                this.sign = null;
                MessageBox.Show("未检索到操作员签到信息，请签到后进行业务操作。");
            }

            //医院信息
            string hospitalID = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("LOCAL", "HOSCODE", Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");
            // The same INI values as in InitSIConnectioin are read here, so hospitalInfo is set
            // even before any network connection.
            string hospitalName = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("LOCAL", "HOSNAME", Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");
            // A missing code is both shown and logged; hospitalInfo.ID then stays unset for later
            // sequence numbers.
            if (string.IsNullOrEmpty(hospitalID))
            {
                MessageBox.Show("请配置医保配置文件HNSIPlatform.INI文件中医院编码后再进行业务操作。");
                this.isInitedSIConnection = false;
                SyleLor.Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessHISMessageFormat, "配置文件", "", "-1", "请配置好医保配置文件HNSIPlatform.INI文件中医院编码后再进行业务操作。"), true);
            }
            else
            {
                this.hospitalInfo.ID = hospitalID;
                this.hospitalInfo.Name = hospitalName;
                SyleLor.Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessHISMessageFormat, "配置文件。", "", "1", this.hospitalInfo.ToString()), false);
            }
            // The request header is built only with a sign-in, so inparam stays null otherwise and
            // the center query refuses to run.
            if (this.sign != null)
            {
                this.inparam = new BizInParam();
                // The list is sized from the header enum, and each field is then set by its enum
                // index.
                List<string> inParamsList = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumIndex交易入参.操作员编号);
                // Index 0 is cleared explicitly before the named fields are filled.
                inParamsList[0] = "";
                inParamsList[(int)EnumIndex交易入参.医院编号] = this.hospitalInfo.ID;
                inParamsList[(int)EnumIndex交易入参.操作员编号] = this.localManager.Operator.ID;
                inParamsList[(int)EnumIndex交易入参.签到序列号] = this.sign.SigninBizCycleNO;
                inParamsList[(int)EnumIndex交易入参.HIS业务序列号] = "";
                inParamsList[(int)EnumIndex交易入参.交易流水号] = "";
                inParamsList[(int)EnumIndex交易入参.备用] = "";
                // The rule index is fixed at "1" for every transaction sent with this header.
                inParamsList[(int)EnumIndex交易入参.规则索引值] = "1";

                string bizParams = "";
                // Level One joins the header fields, and SetFormatString loads them into inparam.
                Interface.MakeParameter(Interface.EnumParameterLevel.One, false, ref bizParams, inParamsList.ToArray());
                this.inparam.SetFormatString(bizParams);
            }
            //c初始化业务单元格
            string[] feeHeaders = Enum.GetNames(typeof(ColFeeDetail));
            // The grid's columns and labels come from ColFeeDetail's names, so the enum order is
            // the column order used when rows are filled.
            neuSpread1_Sheet1.Columns.Count = feeHeaders.Length;
            for (int i = 0; i < feeHeaders.Length; i++)
            {
                neuSpread1_Sheet1.Columns[i].Label = feeHeaders[i];
            }

            // One text and one number cell type are shared by several columns.
            FarPoint.Win.Spread.CellType.TextCellType textTp = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.NumberCellType numTp = new FarPoint.Win.Spread.CellType.NumberCellType();
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.处方号].CellType = textTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.处方序号].CellType = textTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.项目编码].CellType = textTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.单价].CellType = numTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.单位].CellType = textTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.规格].CellType = textTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.交易类型].CellType = textTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.金额].CellType = numTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.上传标志].CellType = textTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.收费人].CellType = textTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.收费时间].CellType = textTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.数量].CellType = numTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.项目名称].CellType = textTp;
            neuSpread1_Sheet1.Columns[(int)ColFeeDetail.处方交易流水号].CellType = textTp;

            // The local grid is locked so its cells cannot be edited.
            neuSpread1_Sheet1.DefaultStyle.Locked = true;

            // The center grid's columns and labels come from the 1200 response enum's names, all
            // as text cells.
            string[] feeHeaders1 = Enum.GetNames(typeof(EnumOutIndex1200费用明细信息查询_文件格式));
            spCenterFeeList_Sheet1.Columns.Count = feeHeaders1.Length;
            for (int i = 0; i < feeHeaders1.Length; i++)
            {
                spCenterFeeList_Sheet1.Columns[i].Label = feeHeaders1[i];
                spCenterFeeList_Sheet1.Columns[i].CellType = textTp;
            }
            spCenterFeeList_Sheet1.DefaultStyle.Locked = true;
            // Only these two columns of the center grid allow sorting on click.
            spCenterFeeList_Sheet1.Columns[(int)EnumOutIndex1200费用明细信息查询_文件格式.ships].AllowAutoSort = true;
            spCenterFeeList_Sheet1.Columns[(int)EnumOutIndex1200费用明细信息查询_文件格式.medinsur_indi_code].AllowAutoSort = true;
           
            //检索患者列表
            this.QueryPatientList();
        }

        /// <summary>
        /// 检索患者列表
        /// </summary>
        private void QueryPatientList()
        {
            // The tree is cleared first so repeated calls do not stack patient lists.
            this.tvPatientList.Nodes.Clear();
            List<NeuObject> list = new List<NeuObject>();
            // GetUnuploadPatientList fills list; on -1 the tree stays empty and the error is
            // shown.
            int iReturn = this.localManager.GetUnuploadPatientList(ref list);
            if (iReturn == -1)
            {
                MessageBox.Show("检索未上传费用患者列表出现失败。" + this.localManager.Err);
            }
            else
            {
                // The root's Tag "ROOT" is what neuTreeView1_AfterSelect checks to ignore the
                // root.
                TreeNode root = new TreeNode();
                root.Tag = "ROOT";
                root.Text = "患者列表";
                foreach (NeuObject obj in list)
                {
                    TreeNode node = new TreeNode();
                    node.Tag = obj.ID;
                    // Each node shows name【Memo】【ID】, and its Tag holds the ID that AfterSelect
                    // sends to QueryPatientInfo.
                    node.Text = obj.Name + "【" + obj.Memo + "】【" + obj.ID + "】";
                  
                    root.Nodes.Add(node);
                }

                this.tvPatientList.Nodes.Add(root);
                this.tvPatientList.ExpandAll();
            }
        }

        /// <summary>
        /// 从医保中心端检索费用明细项目【1200】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btGetCenterFeeDetail_Click(object sender, EventArgs e)
        {
            // The handler needs a queried patient, since it uses its contract unit and
            // registration numbers.
            if (this.currentPatientInfo == null)
            {
                MessageBox.Show("请检索患者后再进行操作！");
                return;
            }

            // Init returns 1 at once when already connected, so this call costs nothing on
            // repeated queries.
            int returnValue = this.InitSIConnectioin();
            if (returnValue == -1)
            {
                return;
            }

            //检索患者登记信息
            Neusoft.HISFC.Models.RADT.PatientInfo patienInfo = new Neusoft.HISFC.Models.RADT.PatientInfo();
            // Registration is re-read to obtain the current User01 value sent as the query key.
            returnValue = this.localManager.GetRegPatientInfo(this.currentPatientInfo.ID, this.currentPatientInfo.Pact.ID, ref patienInfo);
            if (returnValue == -1)
            {
                MessageBox.Show("获取患者登记信息出错！" + this.localManager.Err);
                return;
            }
            else if (returnValue == 0)
            {
                MessageBox.Show("未查询到患者登记信息！");
                return;
            }
            // inparam is null when Load found no sign-in, so the query cannot build its header.
            if (this.inparam == null)
            {
                MessageBox.Show("未检索到操作员签到信息，请签到后进行业务操作。");
                return;
            }
            this.currentPatientInfo.SIMainInfo.User01 = patienInfo.SIMainInfo.User01;
            this.inparam.ProcessKind = ((int)ProcessKind.费用明细信息查询).ToString();
            string res="";
            SyleLor.Process.Logic.Convert.GetBusinessSeqNO(this.hospitalInfo.ID, ref res);
            this.inparam.HISBizSeqNO =res;
            this.inparam.SysCode = this.currentPatientInfo.SIMainInfo.SysCodeForSIPlat;
            // The query parameter is User01 followed by '|'.
            this.inparam.Parameter = this.currentPatientInfo.SIMainInfo.User01.ToString() + "|";
            StringBuilder interfaceMessageString = new StringBuilder(2048);
            returnValue = Interface.BUSINESS_HANDLE(this.inparam.ToString(), interfaceMessageString);
            if (returnValue != 0)
            {
                // On failure the raw response text is shown as it came, and the grid is left
                // unchanged.
                MessageBox.Show(interfaceMessageString.ToString());
            }
            else
            {
                BizOutParam bizOutParam = new BizOutParam();
                bizOutParam.SetFormatString(interfaceMessageString.ToString());
                // The first '|' field of the response is a file path; the center details are read
                // from that file, not from the response text.
                string[] interfaceParameters = Interface.SplitString(bizOutParam.Parameter, '|');
                string fileName = interfaceParameters[0];
                // A missing file ends the handler without a message, and the old grid rows stay.
                if (System.IO.File.Exists(fileName))
                {
                    // The file is read as GB2312, one fee detail per line.
                    string[] msgLines = System.IO.File.ReadAllLines(fileName, Encoding.GetEncoding("GB2312"));
                    // Rows are cleared before filling, in place of the Remove call used for the
                    // local grid.
                    this.spCenterFeeList_Sheet1.RowCount = 0;
                    decimal num = 0;
                    foreach (string msg in msgLines)
                    {
                        // Each line splits on tabs and must hold at least 27 fields, since index
                        // 26 is read.
                        string[] param = Interface.SplitString(msg, '\t');
                        this.spCenterFeeList_Sheet1.RowCount++;
                        // Grid columns 0 to 10 take file fields 13, 5, 7, 26, 15, 16, 17, 18, 21,
                        // 20 and 10 in that order.
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 0].Value = param[13];
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 1].Value = param[5];
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 2].Value = param[7];
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 3].Value = param[26];
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 4].Value = param[15];
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 5].Value = param[16];
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 6].Value = param[17];
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 7].Value = param[18];
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 8].Value = param[21];
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 9].Value = param[20];
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 10].Value = param[10];
                        // The sum adds field 17, which is shown in grid column 6.
                        num += NConvert.ToDecimal(param[17]);
                        // The row Tag keeps the raw line, so every field stays available after
                        // display.
                        this.spCenterFeeList_Sheet1.Rows[spCenterFeeList_Sheet1.RowCount - 1].Tag = msg;
                        // A row is red when column 0 reads "3" or field 21 is exactly the text
                        // "1.0000"; "1" or "1.00" would not match.
                        if (this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 0].Text == "3" || param[21] == "1.0000")
                        {
                            this.spCenterFeeList_Sheet1.Rows[spCenterFeeList_Sheet1.RowCount - 1].ForeColor = System.Drawing.Color.Red;
                        }
                    }

                    // The total row is added only when there is at least one detail. Example:
                    // field 17 values 10.00, 20.50 and 4.50 give a 合  计 row with 35 in column 6.
                    if (this.spCenterFeeList_Sheet1.RowCount > 0)
                    {
                        this.spCenterFeeList_Sheet1.RowCount++;
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 0].Text = "合  计";
                        this.spCenterFeeList_Sheet1.Cells[spCenterFeeList_Sheet1.RowCount - 1, 6].Text = num.ToString();
                    }

                    // Columns are sized after the total row is added, so widths fit the total too.
                    for (int i = 0; i < spCenterFeeList_Sheet1.Columns.Count; i++)
                    {
                        this.spCenterFeeList_Sheet1.Columns[i].Width = this.spCenterFeeList_Sheet1.GetPreferredColumnWidth(i);
                    }
                }
            }
        }

        /// <summary>
        /// HIS项目费用明细刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btHisData_Click(object sender, EventArgs e)
        {
            // Refresh only: currentPatientInfo must already be set, since its ID drives the query.
            this.QueryPatientInfo(this.currentPatientInfo.ID);
        }

        /// <summary>
        /// SpreadSheet保存至表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="neuObject"></param>
        /// <returns></returns>
        public override int Export(object sender, object neuObject)
        {
            // Export writes the center-detail grid, not the local grid, before the base export
            // runs.
            this.spCenterFeeList.Export();

            return base.Export(sender, neuObject);
        }
        /// <summary>
        /// 预结算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPreBalance_Click(object sender, EventArgs e)
        {
            string message = "";
            int returnValue=0;

            // As in btUpload_Click, pending details are generated first so the upload has records
            // to send.
            this.localManager.CreateDrugFeeDetail(currentPatientInfo.ID, false);
            this.localManager.CreateUndrugFeeDetail(currentPatientInfo.ID, false);
            returnValue = this.UploadFeeDetail(ref message);
            
            // An upload failure is reported, but the pre-balance still runs on whatever the center
            // already holds.
            if (returnValue == -1)
            {
                MessageBox.Show("上传费用不成功！" + Environment.NewLine + message);
            }
            MedicareAchieve ach = new MedicareAchieve();
            ach.AutoPreBalance(this.currentPatientInfo);
            // Total, reimbursed and self-paid amounts are read from SIMainInfo after
            // AutoPreBalance returns.
            MessageBox.Show("患者的总金额：" + currentPatientInfo.SIMainInfo.TotCost.ToString() + "  患者报销金额："+currentPatientInfo.SIMainInfo.PubCost.ToString()+"  患者自费金额："+currentPatientInfo.SIMainInfo.OwnCost.ToString(), "报销信息");
        }
        #endregion

        #region 控件变量定义和赋值

        /// <summary>
        /// Load labels the local grid's columns from these names, and QueryPatientInfo fills cells
        /// by them, so the member order fixes the column order.
        /// </summary>
        private enum ColFeeDetail
        {
            处方号, //0
            处方序号,//1
            交易类型,//2
            处方交易流水号,
            项目编码,
            项目名称,
            规格,
            单价,
            数量,
            单位,
            金额,
            收费人,
            收费时间,
            /// <summary>
            /// The 上传标志 column shows UploadFlag, whose "0" value also turns the whole row red.
            /// </summary>
            上传标志
        }

        #endregion

    }
}
