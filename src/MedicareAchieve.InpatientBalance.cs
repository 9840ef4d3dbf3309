/*
 * Settles an inpatient's medical-insurance account with the insurance center through the native
 * BUSINESS_HANDLE call, then records the result in local tables. BalanceInpatient first makes sure
 * the connection and the operator's sign-in exist, and loads the patient's registration record
 * into patientAll. It then uploads any pending fee details in one batched 2310 request and writes
 * the reply back detail by detail. Next it sends the 2410 settlement request, parses the reply
 * into patient.SIMainInfo, mirrors those figures onto patientAll, derives the public and own-pay
 * totals, and writes the settlement, fee-detail and balance states locally. Failures return -1,
 * mostly with errText set, and reversal requests (2320 for one detail, 2421 for the settlement)
 * are only queued on rollBackLine, not sent here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Neusoft.FrameWork.Management;
using Neusoft.FrameWork.Function;

using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.RADT;

using Neusoft.HISFC.Models.Order;
using Neusoft.HISFC.Models.Fee.Inpatient;
using Neusoft.HISFC.Models.Fee.Outpatient;
using Neusoft.HISFC.Models.Fee;
using Neusoft.HISFC.Models.Pharmacy;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.SIInterface;




using Neusoft.HISFC.BizLogic.Manager;
using Neusoft.HISFC.BizLogic.Fee;
using SyleLor.Process;
using SyleLor.Process.Logic;
using SyleLor.Process.Logic.Model;
using SyleLor.Loger;
using Interface = SyleLor.Process.Interface;
using Constant = SyleLor.Process.Logic.Constant;
namespace SyleLor
{
    public partial class MedicareAchieve : Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcare, Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcareTranscation
    {
        #region 住院结算

        /// <summary>
        /// 住院结算
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="feeDetails"></param>
        /// <returns></returns>
        public int BalanceInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient, ref ArrayList feeDetails)
        {
            // The connection is initialised lazily on the first call. If isInitedSIConnection is
            // still false after InitSIConnectioin, the method stops before touching any local
            // data, and the fixed message below is what gets reported rather than the text the
            // init call wrote into the local errText.
            if (!isInitedSIConnection)
            {
                string errText = "";

                InitSIConnectioin(ref errText);

                if (!isInitedSIConnection)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";

                    return -1;
                }
            }

            //签到信息
            Sign signInfo = new Sign();
            // GetSignInfo returns -1 on error, 0 when no sign-in record is found, and any other
            // value on success. Both -1 and 0 abort, because signInfo.SigninBizCycleNO goes into
            // the header of every request built below, including the queued reversals.
            int iRes = this.localManager.GetSignInfo(ref signInfo);

            if (iRes == -1)
            {
                this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", iRes.ToString(), this.errText), true);

                return -1;
            }
            else if (iRes == 0)
            {
                this.errText = "未检索签到信息。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "未检索签到信息。", "", iRes.ToString(), signInfo.ToString()), false);

                return -1;
            }
            else
            {
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", iRes.ToString(), signInfo.ToString()), false);
            }

            // The database time is read once and reused for the freeze identifier, the settlement
            // time field, and the balance and operation dates, so all of them agree to the second.
            DateTime sysDateTime = this.localManager.GetDateTimeFromSysDateTime();

            Neusoft.HISFC.Models.RADT.PatientInfo patientAll = new Neusoft.HISFC.Models.RADT.PatientInfo();
            // patientAll is the registration record for this patient ID and pact. Its SIMainInfo
            // supplies the register ID, local serial number, medical type, diagnosis and platform
            // code for the requests, and it is the object finally inserted into the local table.
            // Only a -1 result is treated as failure.
            iRes = this.localManager.GetRegPatientInfo(patient.ID, patient.Pact.ID, ref patientAll);

            if (iRes == -1)
            {
                this.errText = this.localManager.Err;

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算获取登记信息", "", iRes.ToString(), this.localManager.Err), true);

                return -1;
            }

            // UpdatePatientInfo runs before any fee details are read; on -1 this method returns
            // without setting an errText of its own.
            iRes = this.UpdatePatientInfo(patient, patientAll);

            if (iRes == -1)
            {
                return -1;
            }

            // The same buffer receives the native replies for both the fee upload and the
            // settlement; its capacity is the room offered to the native call for writing its
            // reply.
            StringBuilder request = new StringBuilder(30048);
            List<SIFeeDetail> alFeeDetails = new List<SIFeeDetail>();

            // Per the error text, this lookup yields fee details that have not been uploaded yet.
            // When the list is empty, the whole upload block is skipped and control goes straight
            // to the settlement request.
            iRes = this.localManager.GetFeeDetail(patient.ID, false, ref alFeeDetails);

            if (iRes == -1)
            {
                this.errText = "检索未上传费用明细项目出错，请手工确定是否有未上传费用，及时上传费用明细。" + this.localManager.Err;

                return -1;
            }
            else if (alFeeDetails.Count > 0)
            {
                #region 费用上账

                BizInParam inParam = new BizInParam();

                // The header is built from the hospital ID, operator ID, transaction code 2310,
                // the sign-in cycle number and the patient's platform system code. The same five
                // inputs, with other transaction codes, build every other header in this method.
                string paramHead = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(
                                                    this.hospitalInfo.ID,
                                                    this.localManager.Operator.ID,
                                                    "2310",
                                                    signInfo.SigninBizCycleNO,
                                                    patientAll.SIMainInfo.SysCodeForSIPlat);
                string paramInBody = "";

                bool isSplit = false;

                // The body is still empty here, so this call only sets up the header part; the
                // loop below writes the batched item bodies directly into inParam.Parameter.
                inParam.SetFormatString(paramHead + paramInBody + "^" + this.isConnectValid);

                // seqNO numbers the details from 1 in the order of alFeeDetails and reaches each
                // item through User03. The reply is later matched back to the details by that same
                // order.
                int seqNO = 1;

                //组织费用明细数据
                foreach (SIFeeDetail feeDetail in alFeeDetails)
                {
                    SIFeeDetail feeDetailTemp = feeDetail;

                    Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList item = new Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList();

                    item.Patient = patient;

                    Process.Logic.Convert.ConvertSIFeeDetailToFeeItem(feeDetailTemp, ref item);

                    Compare compare = new Compare();

                    // A lookup error on any single item aborts the whole settlement before
                    // anything is sent.
                    if (this.localManager.GetCompareSingleItem(patient.Pact.ID, item.Item.ID, ref compare) == -1)
                    {
                        this.errText = this.localManager.Err;

                        return -1;
                    }

                    item.Compare = compare;

                    // An item with no center mapping is sent under its own local ID and name with
                    // grade "3". Its fee code, which also becomes its ItemType, is taken from the
                    // ZY01 statistic class of the item's minimum fee. A result of "-1" or empty
                    // aborts, so every unmapped minimum fee must be maintained under ZY01 before
                    // settlement.
                    if (string.IsNullOrEmpty(item.Compare.CenterItem.ID))
                    {
                        item.Compare.CenterItem.ID = item.Item.ID;
                        item.Compare.CenterItem.Name = item.Item.Name;
                        item.Compare.CenterItem.ItemGrade = "3";

                        string feeCode = this.localManager.GetCenterStat("ZY01", item.Item.MinFee.ID);

                        if (feeCode == "-1" || string.IsNullOrEmpty(feeCode))
                        {
                            this.errText = "最小费用【" + item.Item.MinFee.ID + "】没有进行维护医保费用类别，请对【ZY01】统计大类进行维护。";

                            return -1;
                        }

                        item.Compare.CenterItem.FeeCode = feeCode;
                        item.Compare.CenterItem.ItemType = item.Compare.CenterItem.FeeCode;
                    }

                    item.User03 = seqNO.ToString();//用作费用明细的序列号

                    // paramInBody holds the body for this one item, built from the item and the
                    // registration record.
                    this.MyCreateUploadInpatientFeeItemParamIn(item, patientAll, ref paramInBody);

                    // Item bodies are joined with "$": the first replaces Parameter and each later
                    // one is appended, so three items give "b1$b2$b3". isSplit only marks whether
                    // a body has been placed yet.
                    if (!isSplit)
                    {
                        inParam.Parameter = paramInBody;
                    }
                    else
                    {
                        inParam.Parameter = inParam.Parameter + "$" + paramInBody;
                    }

                    isSplit = true;

                    seqNO++;

                }


                //进行HIS与医保接口的交互，并判断交易是否成功
                iRes = Interface.BUSINESS_HANDLE(inParam.ToString(), request);
                #endregion

                #region  错误返回值处理
                // A reply that is empty or starts with "^" is treated as no answer from the
                // center. This is checked before the return code, and the raw reply is logged in
                // both cases.
                if (request.Length == 0 || request.ToString(0, 1) == "^")
                {
                    //交易结果
                    this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + request.ToString();

                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算时上传明细失败", "", iRes.ToString(), request.ToString()), true);
                    return -1;
                }

                // A non-zero return code stops settlement. Nothing from this batch is reverted or
                // queued here; the user is told to upload the remaining details by hand.
                if (iRes != 0)
                {
                    this.errText = "仍有未上传的费用明细，请手动上传后再进行结算操作。";

                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算时上传明细失败", "", iRes.ToString(), request.ToString()), true);
                    return -1;
                }


                #endregion

                #region 解析反写费用明细子表数据

                BizOutParam outParam = new BizOutParam();

                outParam.SetFormatString(request.ToString());

                // The reply parameter carries one "$"-separated segment per uploaded detail, and
                // segment i is written onto alFeeDetails[i]. The loop therefore relies on the
                // center answering in the order the details were sent, and the number of segments,
                // not the list, decides how many details are updated.
                string[] feeNos = outParam.Parameter.Split('$');

                string[] feeNoDetail = null;

                SIFeeDetail feeDetail2 = null;

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算补传费用", inParam.ToString(), iRes.ToString(), outParam.ToString()), false);

                for (int i = 0; i < feeNos.Length; i++)
                {
                    // Each segment is "|"-separated and read at indexes 0 to 7: detail serial
                    // number, center total, three amount fields, item grade, own-fee flag and
                    // memo. A segment with fewer than eight fields throws while being read.
                    feeNoDetail = Interface.SplitString(feeNos[i], '|');//补传明细反写字段
                    feeDetail2 = alFeeDetails[i];
                    feeDetail2.DetailID = feeNoDetail[0];//医保返回的明细项目流水号。
                    feeDetail2.Si_cost = NConvert.ToDecimal(feeNoDetail[1]);//中心结算的总金额
                    feeDetail2.Si_ownpaycost = NConvert.ToDecimal(feeNoDetail[2]);//个人自负金额
                    feeDetail2.Si_owncost = NConvert.ToDecimal(feeNoDetail[3]);//个人自费金额
                    feeDetail2.OverSelfPay = NConvert.ToDecimal(feeNoDetail[4]);//个人自负金额
                    feeDetail2.Si_itemgrade = feeNoDetail[5];//医保项目等级
                    feeDetail2.Si_ownfeeflag = feeNoDetail[6];//个人自付标志
                    feeDetail2.Memo = feeNoDetail[7];//备注
                    // Besides its own values, every detail gets the same reply serial number and
                    // cycle number and the same HIS serial number of the request. Its upload date
                    // is set to its own fee date rather than the current time.
                    feeDetail2.ReceiptSeuqence = outParam.BizSeqNO;
                    feeDetail2.UploadFlag = "1";//上传成功
                    feeDetail2.UploadDate = feeDetail2.FeeDate;
                    feeDetail2.His_bizseqno = inParam.HISBizSeqNO;
                    feeDetail2.Si_cycleno = outParam.BizCyclyNO;

                    iRes = this.localManager.UpdateFeeDetailUploadInfo(feeDetail2);

                    // When the local write for one detail fails, a 2320 request for that detail
                    // alone is built from the registration record and the returned DetailID, then
                    // queued on rollBackLine. Details updated earlier in this loop keep their new
                    // local state and get no queued request.
                    if (iRes == -1)
                    {
                        BizInParam rollBackInparam = new BizInParam();

                        string paramHeadRollback = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(
                                                            this.hospitalInfo.ID,
                                                            this.localManager.Operator.ID,
                                                            "2320",
                                                            signInfo.SigninBizCycleNO,
                                                            patientAll.SIMainInfo.SysCodeForSIPlat);
                        // ConvertEnumToIndexStringList supplies a list laid out for the 2320
                        // input, and the slots are filled by index; slots 2 and 4 both take the
                        // patient's SSN.
                        List<string> paramInList = Process.Logic.Convert.ConvertEnumToIndexStringList(Process.Logic.EnumInIndex2320费用明细撤销.住院流水号门诊流水号1);
                        paramInList[1] = patientAll.SIMainInfo.User01.ToString();//本地交易流水号
                        paramInList[2] = patientAll.SSN;//病历号
                        paramInList[4] = patientAll.SSN;//病历号
                        paramInList[0] = patientAll.SIMainInfo.RegisterID;

                        paramInList[3] = feeDetail2.DetailID;
                        paramInList[5] = feeDetail2.ReceiptNo;//事前申请单流水号

                        string paramInBodyRollback = "";

                        // MakeParameter at level Three ends every value with "|" and adds no
                        // leading separator, so six values v0..v5 become "v0|v1|v2|v3|v4|v5|".
                        Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref paramInBodyRollback, paramInList.ToArray());

                        rollBackInparam.SetFormatString(paramHeadRollback + paramInBodyRollback + "^" + this.isConnectValid);

                        this.rollBackLine.Add(rollBackInparam);
                        this.errText = "上传明细时，更新本地表出错，请更正后在进行结算！";
                        return -1;
                    }
                }

                #endregion

            }

            #region  结算数据拼串
            string paramInHeaderBalance = "";

            //结算唯一节点，不允许重传，正式上传时必须保持与服务器的一致性
            string freezeMessage = "";
            // The freeze identifier is "A", then the fourteen-digit time, then the unpadded
            // millisecond. A millisecond of 7 adds one digit and 123 adds three, giving 16 to 18
            // characters. It is stored on patient, later copied to patientAll, and sent in slot 2
            // as the settlement identifier.
            freezeMessage = "A" + sysDateTime.ToString("yyyyMMddHHmmss") + sysDateTime.Millisecond.ToString();
            patient.SIMainInfo.FreezeMessage = freezeMessage;

            paramInHeaderBalance = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(
                                                this.hospitalInfo.ID,
                                                this.localManager.Operator.ID,
                                                "2410",
                                                signInfo.SigninBizCycleNO,
                                               patientAll.SIMainInfo.SysCodeForSIPlat);

            string paramInBodyBalance = "";

            // The 2410 list is filled by index from 0 to 27. Optional fields are sent as empty
            // strings, slot 15 is fixed to "1" and slot 16 to "0".
            List<string> paramInListBalance = Process.Logic.Convert.ConvertEnumToIndexStringList(Process.Logic.EnumInIndex2410结算.就诊流水号1);

            //组织入参
            paramInListBalance[0] = patientAll.SIMainInfo.RegisterID;//就诊流水号
            paramInListBalance[1] = patientAll.SIMainInfo.User01.ToString();//本地交易流水号
            paramInListBalance[2] = freezeMessage;//申请结算唯一标识（正式结算时之前申请的结算唯一标识）
            paramInListBalance[3] = patientAll.SIMainInfo.MedicalType.ID;//医疗类别（与身份识别时的医疗类别保持一致）
            paramInListBalance[4] = sysDateTime.ToString("yyyyMMddHHmmss");//结算时间
            paramInListBalance[5] = patient.PVisit.OutTime.ToString("yyyyMMddHHmmss");//出院时间
            paramInListBalance[6] = "";//中途结算标志0 中途结算 1普通结算 9出院结算
            paramInListBalance[7] = patientAll.SIMainInfo.OutDiagnose.ID;//出院诊断编码
            paramInListBalance[8] = patientAll.SIMainInfo.OutDiagnose.Name;//出院诊断名称
            paramInListBalance[9] = "";//出院情况(0 好转 1 未好转 2 死亡)
            paramInListBalance[10] = "";//病是否能站立(0能站立 1不能站立)
            paramInListBalance[11] = "";//有无工伤证明和交通事故证明(0 无 1 有)
            paramInListBalance[12] = "";//有无创收(0 无 1 有)
            paramInListBalance[13] = "";//是否一线工人(0 不是 1 是)
            paramInListBalance[14] = "";//单病种病种名称
            paramInListBalance[15] = "1";//事前结算标志0 申请结算 1正式结算
            paramInListBalance[16] = "0";//出院31天再住院病人标志(0未发生 1已发生）
            paramInListBalance[17] = this.localManager.Operator.Name;//经办人
            paramInListBalance[18] = "";//修改人（修改结算信息时需填写该参数）
            paramInListBalance[19] = "";//修改原因
            paramInListBalance[20] = "";//申请结算批次
            paramInListBalance[21] = this.HISworkname;//发盘单位名称
            paramInListBalance[22] = "";//转院标志 1是 否
            paramInListBalance[23] = "";//入院时间 精确到秒
            paramInListBalance[24] = "";//出院情况说明
            paramInListBalance[25] = "";//病理诊断编号
            paramInListBalance[26] = "";//病理诊断名称
            paramInListBalance[27] = "";//扩展字段



            // With 28 values and no leading separator the body is "v0|...|v27|", ending in "|"
            // after the last field even when that field is empty.
            Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref paramInBodyBalance, paramInListBalance.ToArray());

            BizInParam inParamBalance = new BizInParam();

            inParamBalance.SetFormatString(paramInHeaderBalance + paramInBodyBalance + "^" + this.isConnectValid);

            // The settlement request is reached only after every pending detail has been uploaded
            // and written back, since the upload block returns -1 on any failure before this
            // point.
            iRes = Interface.BUSINESS_HANDLE(inParamBalance.ToString(), request);

            if (request.Length == 0 || request.ToString(0, 1) == "^")
            {
                //交易结果
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + request.ToString();

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算", inParamBalance.ToString(), iRes.ToString(), request.ToString()), true);

                return -1;
            }

            // On a non-zero code the center's reply text itself becomes errText, unlike the upload
            // step, which shows a fixed message.
            if (iRes != 0)
            {
                this.errText = request.ToString();

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算", inParamBalance.ToString(), iRes.ToString(), request.ToString()), true);

                return -1;
            }
            else
            {
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算", inParamBalance.ToString(), iRes.ToString(), request.ToString()), false);
            }

            BizOutParam outParamBalance = new BizOutParam();

            outParamBalance.SetFormatString(request.ToString());

            // ApplySequence takes the serial number of this settlement reply, while
            // BusinessSequence takes the ApplySequence already held in the registration record.
            // Both, with the two AnotherCity values, are copied onto patientAll before the local
            // insert, and AnotherCity.ID is also passed to UpdateFeeDetailBalance.
            patient.SIMainInfo.ApplySequence = outParamBalance.BizSeqNO;
            patient.SIMainInfo.BusinessSequence = patientAll.SIMainInfo.ApplySequence;
            patient.SIMainInfo.AnotherCity.ID = signInfo.SigninBizCycleNO;//缓存本次医保交易周期号
            patient.SIMainInfo.AnotherCity.Name = inParamBalance.HISBizSeqNO;//缓存本次HIS交易流水号


            // The reply parameter is split on "|" and read at fixed indexes 0 to 53, so it must
            // hold at least 54 fields. An empty or shorter reply throws IndexOutOfRangeException
            // here, before the reversal request below is queued.
            string[] balanceParam = Interface.SplitString(outParamBalance.Parameter, '|');

            // PFeeID, PInTimes, PMemo, the three rate fields, PBedDays, PMedicalPayType and
            // PSIPubZoneNo keep the raw text; every other field goes through NConvert.ToDecimal.
            patient.SIMainInfo.PFeeID = balanceParam[0]; //结算单据
            patient.SIMainInfo.PTotCost = NConvert.ToDecimal(balanceParam[1]); //总费用
            patient.SIMainInfo.PAccountCost = NConvert.ToDecimal(balanceParam[2]); //个人账户预结分析
            patient.SIMainInfo.PSIPubCost = NConvert.ToDecimal(balanceParam[3]); //公务员补助预结分析
            patient.SIMainInfo.PSeriousDiseaseCost = NConvert.ToDecimal(balanceParam[4]);//大病互助预结分析
            patient.SIMainInfo.PServantCostLv1 = NConvert.ToDecimal(balanceParam[5]);//职工补助1预结分析
            patient.SIMainInfo.PServantCostLv2 = NConvert.ToDecimal(balanceParam[6]);//职工补助2预结分析
            patient.SIMainInfo.PServantCost = NConvert.ToDecimal(balanceParam[7]);//职工补助预结分析
            patient.SIMainInfo.PDisabilityCost = NConvert.ToDecimal(balanceParam[8]);//伤残人员补助预结分析
            patient.SIMainInfo.PCashCost = NConvert.ToDecimal(balanceParam[9]);//现金支付预结分析
            patient.SIMainInfo.POwnCost = NConvert.ToDecimal(balanceParam[10]);//个人自费预结分析
            patient.SIMainInfo.PType2SelfCost = NConvert.ToDecimal(balanceParam[11]);//自付二预结分析
            patient.SIMainInfo.POverSelfPay = NConvert.ToDecimal(balanceParam[12]);//超限价自费预结分析
            patient.SIMainInfo.PBaseMedicalCost = NConvert.ToDecimal(balanceParam[13]);//医疗费用结算基金起付标准累积
            patient.SIMainInfo.PBeginPaySelfCost = NConvert.ToDecimal(balanceParam[14]);//自付起付线以下自付金额累积
            patient.SIMainInfo.PBeginSIPubCost = NConvert.ToDecimal(balanceParam[15]);//住院医疗基金统筹起付线以下金额累积
            patient.SIMainInfo.PSIPubSelfCost = NConvert.ToDecimal(balanceParam[16]);//住院医疗基金统筹起付线以下自付累积
            patient.SIMainInfo.PBeginSeriousDiseaseCost = NConvert.ToDecimal(balanceParam[17]);//大病互助基金起付线以下金额累积
            patient.SIMainInfo.PBeginAllowanceCost = NConvert.ToDecimal(balanceParam[18]);//补助基金结算起付标准以下金额累积
            patient.SIMainInfo.PSeriousDiseaseSelfCost = NConvert.ToDecimal(balanceParam[19]);//大病互助年度起付线以下自付累积
            patient.SIMainInfo.PAllowanceSelfCostLv1 = NConvert.ToDecimal(balanceParam[20]);//职工补助第一类人员结算起付标准以下自付累积
            patient.SIMainInfo.PAllowanceSelfCostLv2 = NConvert.ToDecimal(balanceParam[21]);//职工补助第二类人员结算起付标准以下自付累积
            patient.SIMainInfo.PAllowanceSelfCost = NConvert.ToDecimal(balanceParam[22]);//补助基金结算起付标准以下自付
            patient.SIMainInfo.POverCostSelfPay = NConvert.ToDecimal(balanceParam[23]);//超出医疗费最高限额的医疗费用
            patient.SIMainInfo.PInTimes = balanceParam[24];//住院次数
            patient.SIMainInfo.PDrugCost = NConvert.ToDecimal(balanceParam[25]);//药品总额
            patient.SIMainInfo.PUndrugCost = NConvert.ToDecimal(balanceParam[26]);//非药品总额
            patient.SIMainInfo.PServiceCost = NConvert.ToDecimal(balanceParam[27]);//医疗服务总额
            patient.SIMainInfo.POutOfPolicyDrugCost = NConvert.ToDecimal(balanceParam[28]);//医保目录外药品
            patient.SIMainInfo.POutOfPolicyUndrugCost = NConvert.ToDecimal(balanceParam[29]);//医保目录外非药品
            patient.SIMainInfo.POutOfPolicyServiceCost = NConvert.ToDecimal(balanceParam[30]);//医保目录外服务
            patient.SIMainInfo.PAntenatalCareCost = NConvert.ToDecimal(balanceParam[31]);//生育医疗费用
            patient.SIMainInfo.PMemo = balanceParam[32];//备注
            patient.SIMainInfo.PDrugSelfPay = NConvert.ToDecimal(balanceParam[33]);//药品自负
            patient.SIMainInfo.PSpecialCheckSelfPay = NConvert.ToDecimal(balanceParam[34]);//特检自负
            patient.SIMainInfo.PSpecialHealSelfPay = NConvert.ToDecimal(balanceParam[35]);//特殊医疗自负
            patient.SIMainInfo.PDrugFeeSelfPay = NConvert.ToDecimal(balanceParam[36]);//药事费自负
            patient.SIMainInfo.PCheckFeeSelfPay = NConvert.ToDecimal(balanceParam[37]);//检查收费自负
            patient.SIMainInfo.PTreatFeeSelfPay = NConvert.ToDecimal(balanceParam[38]);//治疗收费自负
            patient.SIMainInfo.PBedFeeOverCost = NConvert.ToDecimal(balanceParam[39]);//床位费超支金额累积
            patient.SIMainInfo.PAllowanceStandardLv1 = NConvert.ToDecimal(balanceParam[40]);//职工补助1起付线
            patient.SIMainInfo.PAllowanceStandardLv2 = NConvert.ToDecimal(balanceParam[41]);//职工补助2起付线
            patient.SIMainInfo.PSIPubPayRate = balanceParam[42];//基金分段支付比例
            patient.SIMainInfo.PAllowanceRateLv1 = balanceParam[43];//职工补助1段支付比例
            patient.SIMainInfo.PAllowanceRateLv2 = balanceParam[44];//职工补助2段支付比例
            patient.SIMainInfo.PSIPubUpLine = NConvert.ToDecimal(balanceParam[45]);//住院医疗基金统筹年度最高限额
            patient.SIMainInfo.PSIPubCostTotal = NConvert.ToDecimal(balanceParam[46]);//住院医疗基金统筹费用累计
            patient.SIMainInfo.PSIPubSelfPay = NConvert.ToDecimal(balanceParam[47]);//住院医疗基金统筹自付金额
            patient.SIMainInfo.PBedDays = balanceParam[48];//床位天数
            patient.SIMainInfo.PMedicalPayType = balanceParam[49];//医疗待遇类型
            patient.SIMainInfo.PAccountRemain = NConvert.ToDecimal(balanceParam[50]);//医保账户余额
            patient.SIMainInfo.PSIPubZoneNo = balanceParam[51];//基金支付区段
            patient.SIMainInfo.POtherOwnCost = NConvert.ToDecimal(balanceParam[52]);//其他自费费用
            patient.SIMainInfo.POtherPayCost = NConvert.ToDecimal(balanceParam[53]);//其他享受统筹赔付的费用

            // patientAll is the object written by InsertSIInMainInfo and UpdateSIBalanceFeeInfo,
            // so each parsed settlement figure is mirrored onto it from patient.
            patientAll.SIMainInfo.PAccountCost = patient.SIMainInfo.PAccountCost;//帐户支付金额
            patientAll.SIMainInfo.PAccountRemain = patient.SIMainInfo.PAccountRemain;//帐户余额
            patientAll.SIMainInfo.PAllowanceRateLv1 = patient.SIMainInfo.PAllowanceRateLv1;//职工补助支付1比例
            patientAll.SIMainInfo.PAllowanceRateLv2 = patient.SIMainInfo.PAllowanceRateLv2;//职工家属补助支付2比例
            patientAll.SIMainInfo.PAllowanceSelfCost = patient.SIMainInfo.PAllowanceSelfCost;//补助基金自负金额
            patientAll.SIMainInfo.PAllowanceSelfCostLv1 = patient.SIMainInfo.PAllowanceSelfCostLv1;//职工补助起付金额1
            patientAll.SIMainInfo.PAllowanceSelfCostLv2 = patient.SIMainInfo.PAllowanceSelfCostLv2;//自付起付线金额积累2
            patientAll.SIMainInfo.PAllowanceStandardLv1 = patient.SIMainInfo.PAllowanceStandardLv1;//补助1起付标准
            patientAll.SIMainInfo.PAllowanceStandardLv2 = patient.SIMainInfo.PAllowanceStandardLv2;//补助2起付标准
            patientAll.SIMainInfo.PAntenatalCareCost = patient.SIMainInfo.PAntenatalCareCost;
            patientAll.SIMainInfo.PBaseMedicalCost = patient.SIMainInfo.PBaseMedicalCost;
            patientAll.SIMainInfo.PBedDays = patient.SIMainInfo.PBedDays;
            patientAll.SIMainInfo.PBedFeeOverCost = patient.SIMainInfo.PBedFeeOverCost;
            patientAll.SIMainInfo.PBeginAllowanceCost = patient.SIMainInfo.PBeginAllowanceCost;
            patientAll.SIMainInfo.PBeginPaySelfCost = patient.SIMainInfo.PBeginPaySelfCost;
            patientAll.SIMainInfo.PBeginSeriousDiseaseCost = patient.SIMainInfo.PBeginSeriousDiseaseCost;
            patientAll.SIMainInfo.PBeginSIPubCost = patient.SIMainInfo.PBeginSIPubCost;
            patientAll.SIMainInfo.PCashCost = patient.SIMainInfo.PCashCost;
            patientAll.SIMainInfo.PCheckFeeSelfPay = patient.SIMainInfo.PCheckFeeSelfPay;
            patientAll.SIMainInfo.PDisabilityCost = patient.SIMainInfo.PDisabilityCost;
            patientAll.SIMainInfo.PDrugCost = patient.SIMainInfo.PDrugCost;
            patientAll.SIMainInfo.PDrugFeeSelfPay = patient.SIMainInfo.PDrugFeeSelfPay;
            patientAll.SIMainInfo.PDrugSelfPay = patient.SIMainInfo.PDrugSelfPay;
            patientAll.SIMainInfo.PFeeID = patient.SIMainInfo.PFeeID;
            patientAll.SIMainInfo.PInTimes = patient.SIMainInfo.PInTimes;
            patientAll.SIMainInfo.PMedicalPayType = patient.SIMainInfo.PMedicalPayType;
            patientAll.SIMainInfo.PMemo = patient.SIMainInfo.PMemo;
            patientAll.SIMainInfo.POutOfPolicyDrugCost = patient.SIMainInfo.POutOfPolicyDrugCost;
            patientAll.SIMainInfo.POutOfPolicyServiceCost = patient.SIMainInfo.POutOfPolicyServiceCost;
            patientAll.SIMainInfo.POutOfPolicyUndrugCost = patient.SIMainInfo.POutOfPolicyUndrugCost;
            patientAll.SIMainInfo.POverCostSelfPay = patient.SIMainInfo.POverCostSelfPay;
            patientAll.SIMainInfo.POverSelfPay = patient.SIMainInfo.POverSelfPay;
            patientAll.SIMainInfo.PSelfCost = patient.SIMainInfo.PSelfCost;
            patientAll.SIMainInfo.PSeriousDiseaseCost = patient.SIMainInfo.PSeriousDiseaseCost;
            patientAll.SIMainInfo.PSeriousDiseaseSelfCost = patient.SIMainInfo.PSeriousDiseaseSelfCost;
            patientAll.SIMainInfo.PServantCost = patient.SIMainInfo.PServantCost;
            patientAll.SIMainInfo.PServantCostLv1 = patient.SIMainInfo.PServantCostLv1;
            patientAll.SIMainInfo.PServantCostLv2 = patient.SIMainInfo.PServantCostLv2;
            patientAll.SIMainInfo.PServiceCost = patient.SIMainInfo.PServiceCost;
            patientAll.SIMainInfo.PSIPubCost = patient.SIMainInfo.PSIPubCost;
            patientAll.SIMainInfo.PSIPubCostTotal = patient.SIMainInfo.PSIPubCostTotal;
            patientAll.SIMainInfo.PSIPubPayRate = patient.SIMainInfo.PSIPubPayRate;
            patientAll.SIMainInfo.PSIPubSelfCost = patient.SIMainInfo.PSIPubSelfCost;
            patientAll.SIMainInfo.PSIPubSelfPay = patient.SIMainInfo.PSIPubSelfPay;
            patientAll.SIMainInfo.PSIPubUpLine = patient.SIMainInfo.PSIPubUpLine;
            patientAll.SIMainInfo.PSIPubZoneNo = patient.SIMainInfo.PSIPubZoneNo;
            patientAll.SIMainInfo.PSpecialCheckSelfPay = patient.SIMainInfo.PSpecialCheckSelfPay;
            patientAll.SIMainInfo.PSpecialHealSelfPay = patient.SIMainInfo.PSpecialHealSelfPay;
            patientAll.SIMainInfo.PTotCost = patient.SIMainInfo.PTotCost;
            patientAll.SIMainInfo.PTreatFeeSelfPay = patient.SIMainInfo.PTreatFeeSelfPay;
            patientAll.SIMainInfo.PType2SelfCost = patient.SIMainInfo.PType2SelfCost;
            patientAll.SIMainInfo.PUndrugCost = patient.SIMainInfo.PUndrugCost;
            patientAll.SIMainInfo.POwnCost = patient.SIMainInfo.POwnCost;//个人负担总金额

            patientAll.SIMainInfo.POtherOwnCost = patient.SIMainInfo.POtherOwnCost;//其他自费费用
            patientAll.SIMainInfo.POtherPayCost = patient.SIMainInfo.POtherPayCost;//其他享受统筹赔付的费用

            // For person types "11" and "21" the serious-disease amount is left out of PubCost;
            // for all others it is added. With PSIPubCost 500, PServantCost 100, PDisabilityCost
            // 0, PSeriousDiseaseCost 200 and PAccountCost 50, PubCost is 650 for type "11" and 850
            // otherwise. The personal account payment counts as public in both cases.
            if (patientAll.SIMainInfo.PersonType.ID == "11" || patientAll.SIMainInfo.PersonType.ID == "21")
            {
                //不支持补助基金大病大额
                patient.SIMainInfo.PubCost = patient.SIMainInfo.PSIPubCost + patient.SIMainInfo.PServantCost + patient.SIMainInfo.PDisabilityCost + patient.SIMainInfo.PAccountCost;
            }
            else
            {
                //支持补助基金大病大额
                patient.SIMainInfo.PubCost = patient.SIMainInfo.PSIPubCost + patient.SIMainInfo.PServantCost + patient.SIMainInfo.PDisabilityCost + patient.SIMainInfo.PSeriousDiseaseCost + patient.SIMainInfo.PAccountCost;
            }
            // PayCost is fixed at 0, so OwnCost below takes the whole remainder: with PTotCost
            // 1000 and PubCost 650, OwnCost is 350.
            patient.SIMainInfo.PayCost = 0;
         

            patient.SIMainInfo.TotCost = patient.SIMainInfo.PTotCost;

            patient.SIMainInfo.OwnCost = patient.SIMainInfo.PTotCost - patient.SIMainInfo.PubCost;

            patientAll.SIMainInfo.PubCost = patient.SIMainInfo.PubCost;
            patientAll.SIMainInfo.PayCost = patient.SIMainInfo.PayCost;
            patientAll.SIMainInfo.TotCost = patient.SIMainInfo.TotCost;
            patientAll.SIMainInfo.OwnCost = patient.SIMainInfo.OwnCost;

            // The FT totals carry the same four values back to the caller through the patient
            // object.
            patient.FT.TotCost = patient.SIMainInfo.TotCost;
            patient.FT.OwnCost = patient.SIMainInfo.OwnCost;
            patient.FT.PayCost = patient.SIMainInfo.PayCost;
            patient.FT.PubCost = patient.SIMainInfo.PubCost;

            // The 2421 request references transaction 2410 and this settlement's HIS serial
            // number, with "02" in slot 2. It is only queued on rollBackLine, and it is queued
            // before the local writes below, so it is on the line whether or not they succeed.
            BizInParam rollBackInparamTemp = new BizInParam();

            string paramHeadRollbackTemp = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(
                                                this.hospitalInfo.ID,
                                                this.localManager.Operator.ID,
                                                "2421",
                                                signInfo.SigninBizCycleNO,
                                                patientAll.SIMainInfo.SysCodeForSIPlat);
            List<string> paramInListRollbackTemp = Process.Logic.Convert.ConvertEnumToIndexStringList(Process.Logic.EnumInIndex2421结算冲正.冲正业务交易编码0);
            paramInListRollbackTemp[0] = "2410";
            paramInListRollbackTemp[1] = inParamBalance.HISBizSeqNO;//本地交易流水号
            paramInListRollbackTemp[2] = "02";//置撤销标志
            paramInListRollbackTemp[3] = this.HISworkname;//发盘单位

            string paramInBodyRollbackTemp = "";

            Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref paramInBodyRollbackTemp, paramInListRollbackTemp.ToArray());

            rollBackInparamTemp.SetFormatString(paramHeadRollbackTemp + paramInBodyRollbackTemp + "^" + this.isConnectValid);

            this.rollBackLine.Add(rollBackInparamTemp);
            #endregion

            // The new balance number is one more than the largest recorded for this patient, so
            // "3" becomes "4".
            string balNo = this.localManager.GetMaxBalNo(patientAll.ID);

            balNo = (NConvert.ToInt32(balNo) + 1).ToString();

            // InvoiceNo comes from the caller's patient object and is not set anywhere in this
            // method. The same value is passed to UpdateFeeDetailBalance below.
            patientAll.SIMainInfo.InvoiceNo = patient.SIMainInfo.InvoiceNo;

            patientAll.SIMainInfo.BalNo = balNo;

            patientAll.SIMainInfo.IsValid = true;

            patientAll.SIMainInfo.IsBalanced = true;
            patientAll.SIMainInfo.BalanceDate = sysDateTime;
            patientAll.SIMainInfo.OperDate = sysDateTime;
            patientAll.SIMainInfo.OperInfo.ID = this.localManager.Operator.ID;

            patientAll.SIMainInfo.FreezeMessage = patient.SIMainInfo.FreezeMessage;
            patientAll.SIMainInfo.ApplySequence = patient.SIMainInfo.ApplySequence;
            patientAll.SIMainInfo.BusinessSequence = patient.SIMainInfo.BusinessSequence;
            patientAll.SIMainInfo.AnotherCity.ID = patient.SIMainInfo.AnotherCity.ID;
            patientAll.SIMainInfo.AnotherCity.Name = patient.SIMainInfo.AnotherCity.Name;
            // The three local writes run in sequence, and each returns -1 on failure without
            // undoing the ones before it. By this point the center has already accepted the
            // settlement, and its reversal request sits on rollBackLine.
            iRes = this.localManager.InsertSIInMainInfo(patientAll, "1");

            if (iRes == -1)
            {
                this.errText = this.localManager.Err;

                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "住院结算本地数据", "插入医保中间表出错", iRes.ToString(), this.localManager.Err), true);

                return -1;
            }
            #region


            iRes = this.UpdateSIBalanceFeeInfo(patientAll);

            if (iRes == -1)
            {
                this.errText = this.localManager.Err;

                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "住院结算本地数据", "插入医保结算明细表出错", iRes.ToString(), this.localManager.Err), true);

                return -1;
            }

            #endregion

            // Marks the patient's uploaded fee details as balanced. It records the operator, the
            // shared time, the invoice number, the center's settlement document number PFeeID and
            // the cycle number cached in AnotherCity.ID.
            iRes = this.localManager.UpdateFeeDetailBalance(patientAll.ID, this.localManager.Operator.ID, sysDateTime, patient.SIMainInfo.InvoiceNo, true, patientAll.SIMainInfo.PFeeID, patientAll.SIMainInfo.AnotherCity.ID);

            if (iRes == -1)
            {
                this.errText = this.localManager.Err;

                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "更新上传明细项目结算状态", "更新上传明细项目结算状态出错", iRes.ToString(), this.localManager.Err), true);

                return -1;
            }

            // 1 signals success; every failure path above returns -1.
            return 1;
        }

        #endregion
    }
}
