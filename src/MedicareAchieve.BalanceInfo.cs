/*
 * Runs the inpatient medical-insurance settlement exchanges of MedicareAchieve: pre-settlement,
 * cancelling uploaded fees, querying a finished settlement and confirming one. The four exchange
 * methods share one path: make sure the insurance connection is up, load the operator's sign-in
 * record through localManager, build a caret- and pipe-delimited request, and send it through
 * Interface.BUSINESS_HANDLE into a 2048-capacity StringBuilder. An empty reply, or one that starts
 * with '^', counts as failure before the return code is even read. Failures set errText and return
 * -1, and success returns 1. AutoPreBalance writes the center's figures onto the patient and saves
 * them through UpdateSIBalanceFeeInfo and UpdateInmainInfo, falling back to locally stored fees
 * when it cannot use the center's answer, while inparam builds the request body that
 * BalanceFeeCommit sends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.RADT;
using Neusoft.FrameWork.Management;
using Neusoft.FrameWork.Function;
using Neusoft.HISFC.Models.Fee.Inpatient;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.Fee;
using Neusoft.HISFC.BizProcess.Interface.FeeInterface;
using SyleLor.Process.Logic;
using SyleLor.Process;
using SyleLor.Process.Logic.Model;
using System.Management;
using SyleLor.Loger;
using Neusoft.HISFC.Models.SIInterface;
using Convert = SyleLor.Process.Logic.Convert;
namespace SyleLor
{
    public partial class MedicareAchieve : IMedcare,IMedcareTranscation
    {
        /// <summary>
        /// 自动预结算
        /// </summary>
        /// <param name="patient"></param>
        /// <returns></returns>
        public int AutoPreBalance(PatientInfo patient)
        {
            // Unlike the other exchange methods, this one calls InitSIConnectioin every time
            // instead of only when isInitedSIConnection is false, and it ignores the message that
            // comes back.
            string strMessage = "";
            this.InitSIConnectioin(ref strMessage);
            int returnValue = 0;
            // Without a connection the method does not fail: the else branch at the end fills the
            // patient's costs from local fee data, and UpdateInmainInfo still runs.
            if (this.isInitedSIConnection)
            {
                #region ...........原始代码...............∨

                #region 获取操作员签到信息
                Sign sign = new Sign();
                if (string.IsNullOrEmpty(this.localManager.Operator.ID) || this.localManager.Operator.ID == "000000")
                {
                    this.localManager.Operator.ID = "666665";
                    this.localManager.Operator.Name = "系统管理员";
                }
                // This overload looks up sign-in data by operator ID. Only -1 is treated as an
                // error here, whereas the other methods also reject a result of 0.
                returnValue = this.localManager.GetSignInfo(this.localManager.Operator.ID, ref sign);
                if (returnValue == -1)
                {
                    this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "签到信息", "-1", localManager.Err), true);
                    return -1;
                }
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "签到信息", "1", sign.ToString()),false);
                #endregion

                // A single timestamp is taken so that the serial in field 2 and the two time
                // fields in 4 and 5 all describe the same instant.
                DateTime dtNow = localManager.GetDateTimeFromSysDateTime();
                #region 获取登记患者信息


                PatientInfo regInfo = new PatientInfo();
                // The registration record supplies every patient-specific value in the request:
                // register ID, User01, medical type, admission diagnosis, the platform system code
                // and, later, the person type that decides how PubCost is summed.
                returnValue = localManager.GetRegPatientInfo(patient.ID, patient.Pact.ID, ref regInfo);
                if (returnValue == -1)
                {
                    this.errText = localManager.Err;
                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算获取登记信息", "", returnValue.ToString(), localManager.Err), true);
                    return -1;
                }
                #endregion

                
                StringBuilder outParam = new StringBuilder(2048);
                // The header carries the hospital ID, operator ID, transaction code "2420", the
                // sign-in business cycle number and the registration's platform system code.
                string strInParamHeader = Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, this.localManager.Operator.ID, "2420", sign.SigninBizCycleNO, regInfo.SIMainInfo.SysCodeForSIPlat);
                // Fields 0 through 27 are assigned below, so the list built from this enum must
                // have at least 28 entries or an index exception is thrown.
                List<string> ParamList = Convert.ConvertEnumToIndexStringList(EnumInIndex2420预结算.就诊流水号1);
                ParamList[0] = regInfo.SIMainInfo.RegisterID;
                ParamList[1] = regInfo.SIMainInfo.User01.ToString();
                // This value is "A", then the 14-digit timestamp, then the millisecond with no
                // padding. For example, 7 ms adds "7" and 123 ms adds "123", so the serial's
                // length can vary by two characters.
                ParamList[2] = "A" + dtNow.ToString("yyyyMMddHHmmss") + dtNow.Millisecond.ToString();
                ParamList[3] = regInfo.SIMainInfo.MedicalType.ID;
                ParamList[4] = dtNow.ToString("yyyyMMddHHmmss");
                ParamList[5] = dtNow.ToString("yyyyMMddHHmmss");
                ParamList[6] = "";
                ParamList[7] = regInfo.SIMainInfo.InDiagnose.ID;
                ParamList[8] = regInfo.SIMainInfo.InDiagnose.Name;
                ParamList[9] = "";
                ParamList[10] = "";
                ParamList[11] = "";
                ParamList[12] = "";
                ParamList[13] = "";
                ParamList[14] = "";
                ParamList[15] = "1";
                ParamList[16] = "0";
                ParamList[17] = localManager.Operator.Name;
                ParamList[18] = "";
                ParamList[19] = "";
                ParamList[20] = "";
                ParamList[21] = HISworkname;
                ParamList[22] = "";
                ParamList[23] = "";
                ParamList[24] = "";
                ParamList[25] = "";
                ParamList[26] = "";
                ParamList[27] = "";
                string strParam = "";
                // MakeParameter joins the positional fields at level Three into strParam. Blank
                // entries keep their slots, so the center reads each value by position.
                SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three, false, ref strParam, ParamList.ToArray());
                // The request is the header, then the joined fields, then "^" and the
                // isConnectValid flag, in that order.
                BizInParam inParam = new BizInParam();
                //数据合并
                inParam.SetFormatString(strInParamHeader + strParam + "^" + isConnectValid);
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院预结算设置参数", inParam.ToString(), "1", ""),false);
                returnValue = SyleLor.Process.Interface.BUSINESS_HANDLE(inParam.ToString(), outParam);
                // Length is checked first so that ToString(0, 1) never runs on an empty builder. A
                // leading '^' is treated the same as no reply at all.
                if (outParam.Length == 0 || outParam.ToString(0, 1) == "^")
                {
                    this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParam.ToString();
                    return -1;
                }

                if (returnValue != 0)
                {
                    //医保职工与居民可能患者存在病种结算后再次结算无费用情况
                    if(returnValue==-2)
                    {
                        // A return of -2 is accepted rather than treated as an error. Every SI
                        // cost field is zeroed, so the PubCost computed just below is also 0. In
                        // this branch patient.FT and the balance-detail table are not updated, and
                        // the method goes on to UpdateInmainInfo and returns 1.
                        patient.SIMainInfo.TotCost = 0;
                        patient.SIMainInfo.OwnAddCost = 0;
                        patient.SIMainInfo.YearHelpCost = 0;
                        patient.SIMainInfo.ItemPayCost = 0;
                        patient.SIMainInfo.PubOwnCost = 0;
                        patient.SIMainInfo.OverTakeOwnCost = 0;
                        patient.SIMainInfo.BaseCost = 0;
                        patient.SIMainInfo.ItemYLCost = 0;
                        patient.SIMainInfo.SiPubCost = 0;
                        patient.SIMainInfo.HosCost = 0;
                        patient.SIMainInfo.OverCost = 0;
                        patient.SIMainInfo.YearCost = 0;
                        patient.SIMainInfo.OwnCost = 0;
                        patient.SIMainInfo.PayCost = 0;
                        patient.SIMainInfo.HomeBedFeeAddCost = 0;
                        patient.SIMainInfo.OwnCashAddCost = 0;

                        patient.SIMainInfo.PubCost = patient.SIMainInfo.TotCost - patient.SIMainInfo.OwnCost - patient.SIMainInfo.PayCost;
                    }
                    else
                    {
                        // Any other non-zero code puts the center's reply in errText, but the
                        // method keeps going with local figures and can still return 1.
                        this.errText = outParam.ToString();
                        Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院预结算", inParam.ToString(), returnValue.ToString(), outParam.ToString()), true);
                        //获取费用信息失败，切换到本地数据库查询
                        FT hisFeeInfo = new FT();
                        // If the local fee lookup fails, TotCost keeps whatever value the caller
                        // already set on patient.SIMainInfo.
                        returnValue = this.localManager.GetPatientFeeInfo(patient.ID, ref hisFeeInfo);
                        if (returnValue == -1)
                        {
                        }
                        else
                        {
                            patient.SIMainInfo.TotCost = hisFeeInfo.TotCost;
                        }
                        FT tempFt = new FT();
                        // If this lookup fails, the method returns -1 without setting errText
                        // here.
                        returnValue = this.localManager.GetPatientInMainInfo(patient.ID, ref tempFt);
                        if (returnValue == -1)
                        {
                            return -1;
                        }
                        patient.SIMainInfo.PubCost = tempFt.PubCost;
                        // OwnCost is whatever part of the total the stored public cost does not
                        // cover. For example, TotCost 1200 and stored PubCost 800 give OwnCost
                        // 400.
                        patient.SIMainInfo.OwnCost = patient.SIMainInfo.TotCost - tempFt.PubCost;
                        patient.SIMainInfo.PayCost = tempFt.PayCost;
                    }
                }
                else
                {
                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院预结算", inParam.ToString(), returnValue.ToString(), outParam.ToString()),false);
                    BizOutParam outInfo = new BizOutParam();
                    outInfo.SetFormatString(outParam.ToString());
                    // The reply's Parameter part is split on '|'. Indexes 0 through 53 are read
                    // below, so a reply with fewer than 54 fields throws.
                    string[] strInfo = SyleLor.Process.Interface.SplitString(outInfo.Parameter, '|');


                    #region 医保返回信息赋值
                    // Each P-prefixed field takes the reply field at the same position. Most are
                    // converted with NConvert.ToDecimal, while IDs, counts, rates, the memo and
                    // the zone number are kept as strings.
                    patient.SIMainInfo.PFeeID = strInfo[0];
                    patient.SIMainInfo.PTotCost = NConvert.ToDecimal(strInfo[1]);
                    patient.SIMainInfo.PAccountCost = NConvert.ToDecimal(strInfo[2]);
                    patient.SIMainInfo.PSIPubCost = NConvert.ToDecimal(strInfo[3]);
                    patient.SIMainInfo.PSeriousDiseaseCost = NConvert.ToDecimal(strInfo[4]);
                    patient.SIMainInfo.PServantCostLv1 = NConvert.ToDecimal(strInfo[5]);
                    patient.SIMainInfo.PServantCostLv2 = NConvert.ToDecimal(strInfo[6]);
                    patient.SIMainInfo.PServantCost = NConvert.ToDecimal(strInfo[7]);
                    patient.SIMainInfo.PDisabilityCost = NConvert.ToDecimal(strInfo[8]);
                    patient.SIMainInfo.PCashCost = NConvert.ToDecimal(strInfo[9]);
                    patient.SIMainInfo.POwnCost = NConvert.ToDecimal(strInfo[10]);
                    patient.SIMainInfo.PType2SelfCost = NConvert.ToDecimal(strInfo[11]);
                    patient.SIMainInfo.POverSelfPay = NConvert.ToDecimal(strInfo[12]);
                    patient.SIMainInfo.PBaseMedicalCost = NConvert.ToDecimal(strInfo[13]);
                    patient.SIMainInfo.PBeginPaySelfCost = NConvert.ToDecimal(strInfo[14]);
                    patient.SIMainInfo.PBeginSIPubCost = NConvert.ToDecimal(strInfo[15]);
                    patient.SIMainInfo.PSIPubSelfCost = NConvert.ToDecimal(strInfo[16]);
                    patient.SIMainInfo.PBeginSeriousDiseaseCost = NConvert.ToDecimal(strInfo[17]);
                    patient.SIMainInfo.PBeginAllowanceCost = NConvert.ToDecimal(strInfo[18]);
                    patient.SIMainInfo.PSeriousDiseaseSelfCost = NConvert.ToDecimal(strInfo[19]);
                    patient.SIMainInfo.PAllowanceSelfCostLv1 = NConvert.ToDecimal(strInfo[20]);
                    patient.SIMainInfo.PAllowanceSelfCostLv2 = NConvert.ToDecimal(strInfo[21]);
                    patient.SIMainInfo.PAllowanceSelfCost = NConvert.ToDecimal(strInfo[22]);
                    patient.SIMainInfo.POverCostSelfPay = NConvert.ToDecimal(strInfo[23]);
                    patient.SIMainInfo.PInTimes = strInfo[24];
                    patient.SIMainInfo.PDrugCost = NConvert.ToDecimal(strInfo[25]);
                    patient.SIMainInfo.PUndrugCost = NConvert.ToDecimal(strInfo[26]);
                    patient.SIMainInfo.PServiceCost = NConvert.ToDecimal(strInfo[27]);
                    patient.SIMainInfo.POutOfPolicyDrugCost = NConvert.ToDecimal(strInfo[28]);
                    patient.SIMainInfo.POutOfPolicyUndrugCost = NConvert.ToDecimal(strInfo[29]);
                    patient.SIMainInfo.POutOfPolicyServiceCost = NConvert.ToDecimal(strInfo[30]);
                    patient.SIMainInfo.PAntenatalCareCost = NConvert.ToDecimal(strInfo[31]);
                    patient.SIMainInfo.PMemo = strInfo[32];
                    patient.SIMainInfo.PDrugSelfPay = NConvert.ToDecimal(strInfo[33]);
                    patient.SIMainInfo.PSpecialCheckSelfPay = NConvert.ToDecimal(strInfo[34]);
                    patient.SIMainInfo.PSpecialHealSelfPay = NConvert.ToDecimal(strInfo[35]);
                    patient.SIMainInfo.PDrugFeeSelfPay = NConvert.ToDecimal(strInfo[36]);
                    patient.SIMainInfo.PCheckFeeSelfPay = NConvert.ToDecimal(strInfo[37]);
                    patient.SIMainInfo.PTreatFeeSelfPay = NConvert.ToDecimal(strInfo[38]);
                    patient.SIMainInfo.PBedFeeOverCost = NConvert.ToDecimal(strInfo[39]);
                    patient.SIMainInfo.PAllowanceStandardLv1 = NConvert.ToDecimal(strInfo[40]);
                    patient.SIMainInfo.PAllowanceStandardLv2 = NConvert.ToDecimal(strInfo[41]);
                    patient.SIMainInfo.PSIPubPayRate = strInfo[42];
                    patient.SIMainInfo.PAllowanceRateLv1 = strInfo[43];
                    patient.SIMainInfo.PAllowanceRateLv2 = strInfo[44];
                    patient.SIMainInfo.PSIPubUpLine = NConvert.ToDecimal(strInfo[45]);
                    patient.SIMainInfo.PSIPubCostTotal = NConvert.ToDecimal(strInfo[46]);
                    patient.SIMainInfo.PSIPubSelfPay = NConvert.ToDecimal(strInfo[47]);
                    patient.SIMainInfo.PBedDays = strInfo[48];
                    patient.SIMainInfo.PMedicalPayType = strInfo[49];
                    patient.SIMainInfo.PAccountRemain = NConvert.ToDecimal(strInfo[50]);
                    patient.SIMainInfo.PSIPubZoneNo = strInfo[51];
                    patient.SIMainInfo.POtherOwnCost = NConvert.ToDecimal(strInfo[52]);
                    patient.SIMainInfo.POtherPayCost = NConvert.ToDecimal(strInfo[53]);
                    #endregion
                    // Person types "11" and "21" leave PSeriousDiseaseCost out of PubCost. For
                    // example, with PSIPubCost 500, PServantCost 100, PDisabilityCost 0,
                    // PAccountCost 50 and PSeriousDiseaseCost 200, those types get 650 and all
                    // others get 850.
                    if (regInfo.SIMainInfo.PersonType.ID == "11" || regInfo.SIMainInfo.PersonType.ID == "21")
                    {
                        patient.SIMainInfo.PubCost = patient.SIMainInfo.PSIPubCost +
                                              patient.SIMainInfo.PServantCost +
                                              patient.SIMainInfo.PDisabilityCost +
                                              patient.SIMainInfo.PAccountCost ;
                    }
                    else
                    {
                        patient.SIMainInfo.PubCost = patient.SIMainInfo.PSIPubCost +
                                              patient.SIMainInfo.PServantCost +
                                              patient.SIMainInfo.PDisabilityCost +
                                              patient.SIMainInfo.PSeriousDiseaseCost +
                                              patient.SIMainInfo.PAccountCost;                    
                    }
                    // PayCost is forced to 0, so everything not in PubCost lands in OwnCost. With
                    // PTotCost 1000 and PubCost 650 from the example above, OwnCost is 350.
                    patient.SIMainInfo.PayCost = 0;
                   
                    patient.SIMainInfo.TotCost = patient.SIMainInfo.PTotCost;
                    patient.SIMainInfo.OwnCost = patient.SIMainInfo.PTotCost - patient.SIMainInfo.PubCost;

                    // patient.FT is given the same four totals so that both cost views on the
                    // patient agree before they are saved.
                    patient.FT.TotCost = patient.SIMainInfo.TotCost;
                    patient.FT.OwnCost = patient.SIMainInfo.OwnCost;
                    patient.FT.PayCost = patient.SIMainInfo.PayCost;
                    patient.FT.PubCost = patient.SIMainInfo.PubCost;

                    //住院预结算保存本地数据
                    returnValue = this.UpdateSIBalanceFeeInfo(patient);
                    // UpdateSIBalanceFeeInfo stores the pre-settlement breakdown. If it fails, the
                    // method returns before UpdateInmainInfo, so the patient's main record is not
                    // updated.
                    if (returnValue == -1)
                    {
                        this.errText = this.localManager.Err;
                        Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "住院预结算本地数据", "插入医保结算明细表出错", returnValue.ToString(), localManager.Err), true);
                        return -1;
                    }
                }
                #endregion
            }
            else
            {
                    // This is the same local fallback as the rejected-call branch above: the total
                    // comes from fee data if it can be read, and the public and pay costs come
                    // from the stored main record.
                    FT hisFeeInfo = new FT();
                    returnValue = this.localManager.GetPatientFeeInfo(patient.ID, ref hisFeeInfo);
                    if (returnValue == -1)
                    {
                    }
                    else
                    {
                        patient.SIMainInfo.TotCost = hisFeeInfo.TotCost;
                    }
                    FT tempFt = new FT();
                    returnValue = this.localManager.GetPatientInMainInfo(patient.ID, ref tempFt);
                    if (returnValue == -1)
                    {
                        return -1;
                    }
                    patient.SIMainInfo.PubCost = tempFt.PubCost;
                    patient.SIMainInfo.OwnCost = patient.SIMainInfo.TotCost - tempFt.PubCost;
                    patient.SIMainInfo.PayCost = tempFt.PayCost;
            }
            // Every path that reaches here, whether it used center figures, zeroed figures or
            // local figures, saves the patient's costs through UpdateInmainInfo.
            if (this.localManager.UpdateInmainInfo(patient) == -1)
            {
                this.errText = this.localManager.Err;
                return -1;
            }
            return 1;
        }
        
        /// <summary>
        /// 撤销上传费用
        /// </summary>
        /// <param name="patient"></param>
        /// <returns></returns>
        public int DeleteUpLoadFeeDetailsInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient)
        {
            string strMessage = "";
            // The connection is only initialized when it is not already up. If it still fails, the
            // call aborts before any sign-in lookup.
            if (!this.isInitedSIConnection)
            {
                this.InitSIConnectioin(ref strMessage);
                if (!this.isInitedSIConnection)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }
            Sign sign = new Sign();
            // This overload takes no operator ID. A result of 0 (no record) is rejected as well as
            // -1, because the request needs the sign-in cycle number, HIS sequence number and MAC
            // address.
            int returnValue = localManager.GetSignInfo(ref sign);
            if (returnValue == -1)
            {
                this.errText = "获取操作员签到信息出错。" + localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", returnValue.ToString(), errText), true);

                return -1;

            }
            else if (returnValue == 0)
            {
                // A result of 0 means no sign-in record was found. It is logged and treated as an
                // error just like -1.
                this.errText = "未检索到操作员签到信息。" + localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", returnValue.ToString(), errText), true);
                return -1;
            }
            else
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", returnValue.ToString(), sign.ToString()),false);
            // Unlike the other exchanges, this one uses a fixed header string instead of one built
            // by MyGetProcessInParamHeaderForPlat.
            string strInParamHeader = "2320^100003^900003^";

            #region 撤销上传交易
            StringBuilder outParam = new StringBuilder(2048);
            string inParam = "";
            string strTransactionID = "";
            // A non-empty hospital transaction number is a precondition. A null or empty result
            // aborts before anything is sent.
            Convert.GetBusinessSeqNO("100003", ref strTransactionID);
            if (strTransactionID == null || strTransactionID == "")
            {
                this.errText = "未能获取医院交易编号！";
                return -1;
            }

            // The request is the header, the sign-in cycle and HIS sequence numbers, "0000", then
            // patient.ID with "01" appended, empty pipe fields, the operator name and the MAC
            // address. For a patient ID "ZY001" the body begins "^0000^ZY00101||||".
            inParam = strInParamHeader + sign.SigninBizCycleNO + "^" + sign.SigninHISBizSeqNO + "^0000^" + patient.ID + "01||||" + this.localManager.Operator.Name + "|^" + sign.MacAddress + "|^";
            returnValue = SyleLor.Process.Interface.BUSINESS_HANDLE(inParam, outParam);
            if (outParam.Length == 0 || outParam.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParam.ToString();
                return -1;
            }

            // Every non-zero code gets the same generic message in errText. The center's own reply
            // text only appears in the log.
            if (returnValue != 0)
            {
                this.errText = "取消上传费用失败！";
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "取消费用失败", inParam.ToString(), returnValue.ToString(), outParam.ToString()), true);

                return -1;
            }

            #endregion
            return 1;
        }
        
        #region 获取结算信息

        /// <summary>
        /// 获取医保结算信息
        /// </summary>
        /// <param name="patientID"></param>
        /// <param name="invoiceNO"></param>
        /// <param name="iFlag"></param>
        /// <param name="balInfo"></param>
        /// <returns></returns>
        public int ReadPatientInfo(string patientID, string invoiceNO, string iFlag, ref string[] balInfo)
        {
            string strMessage = "";
            if (!this.isInitedSIConnection)
            {
                this.InitSIConnectioin(ref strMessage);
                if (!this.isInitedSIConnection)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }
            // Only -1 is rejected here. A result of 0 goes on with an unfilled sign-in record, so
            // the header gets whatever cycle number Sign holds by default.
            Sign sign = new Sign();
            int returnValue = localManager.GetSignInfo(ref sign);
            if (returnValue == -1)
            {
                this.errText = "获取操作员签到信息出错。" + localManager.Err;
                return -1;
            }

            DateTime nowTime = localManager.GetDateTimeFromSysDateTime();

            int intReturnValue = 0;
            // "0" selects the original insurance serial invoice. Any other value selects the
            // re-adjudicated one.
            string FlagID = iFlag;//  0 表示原医保流水号发票 1表示重判后的医保流水号发票

            #region 获取患者医保登记信息
            PatientInfo SIPatientFee = new PatientInfo();

            // The settled record is found by patient and invoice number. A result of 0 means no
            // matching row exists and is reported separately from a query error.
            returnValue = localManager.GetSIInMainInfoByInvoiceNO(patientID, invoiceNO, ref SIPatientFee);
            if (returnValue == -1)
            {
                this.errText = localManager.Err;
                return -1;
            }
            else if (returnValue == 0)
            {
                this.errText = "未找到医保中间表中住院结算记录。";
                return -1;
            }
            #endregion

            #region 获取登记患者信息
            PatientInfo regInfo = new PatientInfo();
            // The registration is looked up with the ID and pact taken from the settled record,
            // not the raw patientID argument.
            returnValue = localManager.GetRegPatientInfo(SIPatientFee.ID, SIPatientFee.Pact.ID, ref regInfo);
            if (returnValue == -1)
            {
                this.errText = localManager.Err;
                return -1;
            }
            #endregion

            string transactionNo = string.Empty;//医院交易流水号 正判为hs对应的处方发票号，反判为fs对应的处方发票号
            // For flag "0" the serial comes from the settled record's ProceatePcNo. Otherwise it
            // comes from the registration's User01.
            if (FlagID == "0")
            {
                transactionNo = SIPatientFee.SIMainInfo.ProceatePcNo;
            }
            else
            {
                // If User01 is empty, it is filled with the registration ID before use, so the
                // re-adjudicated path always sends a non-empty serial.
                if (string.IsNullOrEmpty(regInfo.SIMainInfo.User01.ToString()))
                {
                    regInfo.SIMainInfo.User01 = regInfo.ID;
                }
                transactionNo = regInfo.SIMainInfo.User01.ToString();
            }

            #region 组织交易输入串

            BizInParam inParam = new BizInParam();
            string strInParamHeader = Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, this.localManager.Operator.ID, "2540", sign.SigninBizCycleNO, regInfo.SIMainInfo.SysCodeForSIPlat);
            List<string> ParamList = Convert.ConvertEnumToIndexStringList(EnumInIndex2540结算信息查询.就诊流水号0);
            ParamList[0] = transactionNo;
            // The second field sends the settled record's FreezeMessage alongside the serial.
            ParamList[1] = SIPatientFee.SIMainInfo.FreezeMessage;
            string strParam = "";
            SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three, false, ref strParam, ParamList.ToArray());
            // This request ends with an ender built from the MAC address and sign-in users, unlike
            // AutoPreBalance and BalanceFeeCommit, which end with "^" and isConnectValid.
            string strInParamEnder = Convert.MyGetProcessInParamEnder(sign.MacAddress, sign.Users, false);

            inParam.SetFormatString(strInParamHeader + strParam + strInParamEnder);
            #endregion

            StringBuilder outParam = new StringBuilder(2048);
            intReturnValue = SyleLor.Process.Interface.BUSINESS_HANDLE(inParam.ToString(), outParam);
            if (outParam.Length == 0 || outParam.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParam.ToString();
                return -1;
            }

            // A non-zero code returns the center's reply in errText. balInfo is left unchanged on
            // this path and on every earlier failure.
            if (intReturnValue != 0)
            {
                this.errText = outParam.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "查询患者结算信息", inParam.ToString(), intReturnValue.ToString(), outParam.ToString()), true);
                return -1;
            }

            #region 处理返回值并将结算信息反馈给HIS
            BizOutParam outInfo = new BizOutParam();
            outInfo.SetFormatString(outParam.ToString());
            // The caller gets the raw pipe-split fields with no conversion, so the caller has to
            // interpret them by position.
            string[] strInfo = SyleLor.Process.Interface.SplitString(outInfo.Parameter, '|');
            balInfo = strInfo;
            Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "查询患者结算信息", inParam.ToString(), intReturnValue.ToString(), outInfo.ToString()),false);
            #endregion
            return 1;
        }
        #endregion
        /// <summary>
        /// 更新医保中心信息
        /// </summary>
        /// <param name="patient"></param>
        /// <returns></returns>
        private int UpdateSIBalanceFeeInfo(PatientInfo patient)
        {
            // The delete is keyed by patient.ID and runs before the insert. If the delete fails,
            // the insert is never attempted.
            int returnValue = this.localManager.DeleteSIBalanceFeeInfoPlatForm(patient.ID);
            if (returnValue == -1)
            {
                return -1;
            }


            // The insert takes the whole patient object, so the P-prefixed fields must already be
            // filled, as AutoPreBalance does before it calls this.
            returnValue = this.localManager.InsertSIBalanceFeeInfo(patient);
            if (returnValue == -1)
            {
                return -1;
            }

            return 1;
        }

        #region 结算确认
        /// <summary>
        /// 费用结算确认
        /// </summary>
        /// <param name="inparamstr">结算确认入参</param>
        /// <param name="syscode">医保平台系统编码</param>
        /// <returns></returns>
        public int BalanceFeeCommit(string inparamstr,string syscode)
        {
            string strMessage = "";
            if (!this.isInitedSIConnection)
            {
                this.InitSIConnectioin(ref strMessage);
                if (!this.isInitedSIConnection)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }
            // As in DeleteUpLoadFeeDetailsInpatient, a missing sign-in record (0) is rejected
            // along with -1. The 0 case is logged as non-error.
            Sign sign = new Sign();
            int returnValue = localManager.GetSignInfo(ref sign);
            if (returnValue == -1)
            {
                this.errText = "获取操作员签到信息出错。" + localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", returnValue.ToString(), errText), true);
                return -1;
            }
            else if (returnValue == 0)
            {
                this.errText = "未检索签到信息。" + localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "未检索签到信息。", "", returnValue.ToString(), sign.ToString()),false);
                return -1;
            }
            else
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", returnValue.ToString(), sign.ToString()),false);
            // The header uses transaction code "2440" and the system code passed in by the caller,
            // not one read from a registration here.
            string strInParamHeader = Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, this.localManager.Operator.ID, "2440", sign.SigninBizCycleNO, syscode);
            BizInParam inParam = new BizInParam();
            // inparamstr is placed between the header and "^" plus isConnectValid with no further
            // formatting, so it must already be a joined body such as the one inparam produces.
            inParam.SetFormatString(strInParamHeader + inparamstr + "^"+isConnectValid);
            StringBuilder outParam = new StringBuilder(2048);            
            returnValue = SyleLor.Process.Interface.BUSINESS_HANDLE(inParam.ToString(), outParam);
            // The empty or '^'-prefixed reply check comes first, and here it is also logged as an
            // error, which AutoPreBalance does not do.
            if (outParam.Length == 0 || outParam.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParam.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算确认", inParam.ToString(), returnValue.ToString(), outParam.ToString()), true);
                return -1;
            }
            // Only a return code of 0 counts as confirmation. Any other code puts the raw reply in
            // errText and returns -1.
            if (returnValue != 0)
            {
                this.errText = outParam.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算确认", inParam.ToString(), returnValue.ToString(), outParam.ToString()), true);
                return -1;
            }
            else
            {

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算确认", inParam.ToString(), returnValue.ToString(), outParam.ToString()),false);
                return 1;
            }
        }
        public void inparam(string balanceId,string InpatientNo,string InvoiceNo,string operName,string BizCycleNo,string syscode, ref string paramIn)
        {
            #region 结算确认入参
            // Only fields 0 through 4 are set: balance ID, inpatient number, invoice number,
            // operator name and a fixed "2". Any other slots keep what
            // ConvertEnumToIndexStringList put there.
            List<string> ParamL = Convert.ConvertEnumToIndexStringList(EnumInIndex2440费用结算确认.费用结算ID0);
            ParamL[2] = InvoiceNo;
            ParamL[0] = balanceId;
            ParamL[3] = operName ;
            ParamL[1] = InpatientNo;
            ParamL[4] = "2";
            // The joined body is written into paramIn through ref, and the caller passes it to
            // BalanceFeeCommit as inparamstr.
            SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three, false, ref paramIn, ParamL.ToArray());
            #endregion
        }
        
        #endregion


    }
}
