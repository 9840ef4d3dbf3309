/*
 * Requests an outpatient pre-settlement from the medical insurance center and copies the returned
 * cost split onto the patient's SIMainInfo. Both PreBalanceOutpatient overloads take the same
 * path. They connect lazily, read the operator's sign-in record, take the database time and load
 * the registration. They then build a header plus a delimited parameter string, call
 * Process.Interface.BUSINESS_HANDLE, check the reply, parse its fields and derive PubCost, TotCost
 * and OwnCost. They share isInitedSIConnection, localManager and errText, which holds the message
 * whenever -1 is returned. The first overload sends code 2420, the second 2710. The remaining
 * members return directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Neusoft.FrameWork.Models;

using Neusoft.HISFC.Models.Registration;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Fee.Outpatient;
using Neusoft.HISFC.Models;

using SyleLor.Process.Logic.Model;


using Neusoft.HISFC.BizProcess.Integrate;

using Neusoft.HISFC.BizLogic.Fee;
using Neusoft.HISFC.BizLogic.Manager;
using Neusoft.HISFC.Models.Fee.Inpatient;
using Convert=SyleLor.Process.Logic.Convert;
using System.Data;
using Neusoft.FrameWork.Function;
using Neusoft.HISFC.BizProcess.Interface.FeeInterface;
using SyleLor.Process.Logic;
using Constant = SyleLor.Process.Logic.Constant;


namespace SyleLor
{
    public partial class MedicareAchieve : Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcare, Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcareTranscation
    {
        #region 门诊相关

        /// <summary>
        /// 门诊预结算
        /// </summary>
        /// <param name="patient">患者基本信息CommonMessage</param>
        /// <param name="feeDetails">费用原始业务记录</param>
        /// <returns>成功1 失败 －1</returns>
        public int PreBalanceOutpatient(Register patient, ref ArrayList feeDetails)
        {
            //区域医院未初始化成功
            if (!this.isInitedSIConnection)
            {
                // The connection is set up lazily: a call that finds the flag false makes one
                // attempt to connect, and later calls skip this block once the flag is set.
                string err = "";
                this.InitSIConnectioin(ref err);

                // The flag is read again after the attempt; if connecting failed, the method stops
                // with -1 before any sign-in or registration lookup runs.
                if (!this.isInitedSIConnection)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }

            #region 获取签到信息

            // The sign-in record supplies SigninBizCycleNO, which goes into the request header
            // and, after a successful reply, into AnotherCity.ID.
            Sign mySign = new Sign();

            int iReturn = this.localManager.GetSignInfo(ref mySign);

            // Only -1 counts as failure here; any other return value lets the request go on with
            // whatever mySign holds.
            if (iReturn == -1)
            {
                this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "签到信息", -1,
                    this.localManager.Err), true);

                return -1;
            }
            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "签到信息", 1,
                mySign.ToString()), false);

            #endregion

            #region 获取系统时间
            // The time is read once, so the request serial in Params[2] and the time fields in
            // Params[4] and Params[5] all carry the same instant.
            DateTime sysDateTime = localManager.GetDateTimeFromSysDateTime();
            #endregion

            #region 获取挂号信息

            PatientInfo regInfo = new PatientInfo();

            // Looks up the stored insurance registration by patient.ID and patient.Pact.ID;
            // regInfo supplies the medical type, diagnosis, person type and ApplySequence used
            // below.
            iReturn = this.localManager.GetRegPatientInfo(patient.ID, patient.Pact.ID, ref regInfo);

            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算获取登记信息", "",
                    iReturn, this.localManager.Err), true);
                return -1;
            }

            #endregion

            //是否支付帐户
            bool isPayAccount = true;

            // isPayAccount is fixed to true just above, so the flag stored under
            // OUTPATIENT_PREBALANCE_ACCOUNTPAYCOST is always "1"; checking the key first means Add
            // runs only when the key is absent, and repeat calls overwrite the existing ID.
            if (!patient.SIMainInfo.ExtendProperty.ContainsKey("OUTPATIENT_PREBALANCE_ACCOUNTPAYCOST"))
            {
                NeuObject o = new NeuObject();

                o.ID = isPayAccount ? "1" : "0";

                patient.SIMainInfo.ExtendProperty.Add("OUTPATIENT_PREBALANCE_ACCOUNTPAYCOST", o);

            }
            else
            {
                patient.SIMainInfo.ExtendProperty["OUTPATIENT_PREBALANCE_ACCOUNTPAYCOST"].ID = isPayAccount ? "1" : "0";
            }


            // Buffer that BUSINESS_HANDLE writes the center's reply or error text into, created
            // with an initial capacity of 2048 characters.
            StringBuilder outParams = new StringBuilder(2048);
            #region 1. 门诊计费预受理

            // The header carries hospital ID, operator ID, transaction code 2420, the sign-in
            // cycle number and the platform system code; the business parameter string is appended
            // to it below.
            string InParamString = "";//入参

            //技术参数
            InParamString = Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, "2420", mySign.SigninBizCycleNO, patient.SIMainInfo.SysCodeForSIPlat);

            //=========================业务参数
            List<string> Params = Convert.ConvertEnumToIndexStringList(EnumInIndex2420预结算.就诊流水号1);

            // Params is sized by ConvertEnumToIndexStringList from the 2420 input enum; slots 0 to
            // 27 are written by index, so that enum must yield at least 28 entries or these
            // assignments throw.
            Params[0] = patient.SIMainInfo.RegisterID;
            Params[1] = patient.SIMainInfo.ProceatePcNo;
            // Request serial: "A", the 14-digit timestamp, then Millisecond without padding, so 7
            // ms adds "7" and 70 ms adds "70", giving a suffix of one to three digits.
            Params[2] = "A" + sysDateTime.ToString("yyyyMMddHHmmss") + sysDateTime.Millisecond.ToString();
            // The medical type comes from the stored registration (regInfo), not from the patient
            // argument as in the 2710 request.
            Params[3] = regInfo.SIMainInfo.MedicalType.ID;//不能为空
            Params[4] = sysDateTime.ToString("yyyyMMddHHmmss");//不能为空
            Params[5] = sysDateTime.ToString("yyyyMMddHHmmss");//不能为空
            Params[6] = "";
            // Diagnosis code and name are taken from the registration's outpatient diagnosis, not
            // from the patient argument.
            Params[7] = regInfo.SIMainInfo.OutDiagnose.ID;//疾病编号
            Params[8] = regInfo.SIMainInfo.OutDiagnose.Name;//疾病名称
            Params[9] = "";
            Params[10] = "";
            Params[11] = "";
            Params[12] = "";
            Params[13] = "";
            Params[14] = "";

            Params[15] = "1";//生育标记(1是生育、0是非生育病)
            Params[16] = "0";//申报标记(1计算统筹和账户、0计算统筹

            Params[17] = this.localManager.Operator.Name;//操作人姓名
            Params[18] = "";//医疗证号
            Params[19] = "";//医疗证姓名
            Params[20] = "";//医疗证校验码
            Params[21] = this.HISworkname;//医院业务流水号
            Params[22] = "";//业务循环号密码
            Params[23] = "";//标记1
            Params[24] = "";//标记2
            Params[25] = "";//标记3
            Params[26] = "";//标记4
            Params[27] = "";//标记5

            string strParam = "";

            // MakeParameter joins Params.ToArray() into strParam at level Three, using the
            // separators listed below; the result is appended after the header.
            Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref strParam, Params.ToArray());

            //==========================业务参数
            //第一层分隔符"|"
            //第二层分隔符"="
            //第三层分隔符","
            InParamString += strParam;
            //输入参数
            BizInParam bizInParam = new BizInParam();
            // isConnectValid is appended after a '^'; the ToString() form of bizInParam is what
            // gets logged and sent, and its HISBizSeqNO is read back after the call.
            bizInParam.SetFormatString(InParamString + "^" + this.isConnectValid);

            Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊预结算设置参数", bizInParam.ToString(),
                1, ""), false);


            // Synchronous call to the center; the code treats iReturn 0 as success, and outParams
            // holds either the reply or the center's error text.
            iReturn = Process.Interface.BUSINESS_HANDLE(bizInParam.ToString(), outParams);

            // Emptiness is tested first because ToString(0, 1) on an empty builder throws
            // ArgumentOutOfRangeException; a reply whose first character is '^' is treated as
            // empty too. This check runs before iReturn is looked at.
            if (outParams.Length == 0 || outParams.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParams.ToString();
                return -1;
            }

            // Any nonzero code fails, and the raw reply becomes errText so the caller sees the
            // center's own message.
            if (iReturn != 0)
            {
                this.errText = outParams.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊预结算",
                bizInParam.ToString(), iReturn, outParams.ToString()), true);
                return -1;
            }

            Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊预结算",
                    bizInParam.ToString(), iReturn, outParams.ToString()), false);

            #region 数据解析

            BizOutParam myOut = new BizOutParam();
            // The reply is loaded into BizOutParam, whose BizSeqNO and Parameter body are read
            // below.
            myOut.SetFormatString(outParams.ToString());
            
            // ApplySequence takes the center's sequence for this pre-settlement, while
            // BusinessSequence takes the ApplySequence saved on the registration. AnotherCity
            // carries the sign-in cycle number and the HIS sequence that was sent.
            patient.SIMainInfo.ApplySequence = myOut.BizSeqNO;

            patient.SIMainInfo.BusinessSequence = regInfo.SIMainInfo.ApplySequence;
            patient.SIMainInfo.AnotherCity.ID = mySign.SigninBizCycleNO;
            patient.SIMainInfo.AnotherCity.Name = bizInParam.HISBizSeqNO;

            // Records are separated by '$' and fields within a record by '|'; only the record at
            // index 0 is copied onto the patient, and it must hold at least 54 fields (indices 0
            // to 53) or indexing throws IndexOutOfRangeException.
            string[] p = Process.Interface.SplitString(myOut.Parameter, '$');

            for (int index = 0; index <p.Length; index++)
            {
                string[] array = Process.Interface.SplitString(p[index], '|');
                if (index == 0)
                {
                    patient.SIMainInfo.PFeeID = array[0];//本次计费流水号

                    // Fields are positional: each index maps to one SIMainInfo property, so a
                    // field added to or removed from the reply shifts every later assignment.
                    patient.SIMainInfo.PTotCost = NConvert.ToDecimal(array[1]);//医疗有限费用
                    patient.SIMainInfo.PAccountCost = NConvert.ToDecimal(array[2]);//个人帐户支付
                    patient.SIMainInfo.PSIPubCost = NConvert.ToDecimal(array[3]);//医保统筹基金支付
                    patient.SIMainInfo.PSeriousDiseaseCost = NConvert.ToDecimal(array[4]);//大病救助基金支付
                    patient.SIMainInfo.PServantCostLv1 = NConvert.ToDecimal(array[5]);//公务员补助基金支付
                    patient.SIMainInfo.PServantCostLv2 = NConvert.ToDecimal(array[6]);//公务员个人自付
                    patient.SIMainInfo.PServantCost = NConvert.ToDecimal(array[7]);//公务员个人自付
                    patient.SIMainInfo.PDisabilityCost = NConvert.ToDecimal(array[8]);//公务员超公共，超统筹金额个人自付
                    patient.SIMainInfo.PCashCost = NConvert.ToDecimal(array[9]);//个人自付现金
                    patient.SIMainInfo.POwnCost = NConvert.ToDecimal(array[10]);

                    patient.SIMainInfo.PType2SelfCost = NConvert.ToDecimal(array[11]);//大额自付

                    patient.SIMainInfo.POverSelfPay = NConvert.ToDecimal(array[12]);//超限额自费合计
                    patient.SIMainInfo.PBaseMedicalCost = NConvert.ToDecimal(array[13]);//基础医疗费用

                    patient.SIMainInfo.PBeginPaySelfCost = NConvert.ToDecimal(array[14]);//起付线自付
                    patient.SIMainInfo.PBeginSIPubCost = NConvert.ToDecimal(array[15]);//起付线统筹
                    patient.SIMainInfo.PSIPubSelfCost = NConvert.ToDecimal(array[16]); //统筹自付
                    patient.SIMainInfo.PBeginSeriousDiseaseCost = NConvert.ToDecimal(array[17]);//公务员补助起付段统筹

                    patient.SIMainInfo.PBeginAllowanceCost = NConvert.ToDecimal(array[18]);//公务员补助起付段自付
                    patient.SIMainInfo.PSeriousDiseaseSelfCost = NConvert.ToDecimal(array[19]);//大额统筹
                    patient.SIMainInfo.PAllowanceSelfCostLv1 = NConvert.ToDecimal(array[20]); //大额自付
                    patient.SIMainInfo.PAllowanceSelfCostLv2 = NConvert.ToDecimal(array[21]);// 大额大病自付

                    patient.SIMainInfo.PAllowanceSelfCost = NConvert.ToDecimal(array[22]);//公务员补助大额自付
                    patient.SIMainInfo.POverCostSelfPay = NConvert.ToDecimal(array[23]);//公务员超统筹个人自付

                    // Visit count, memo, rates, bed days, pay type and zone number are kept as
                    // strings; every other field goes through NConvert.ToDecimal.
                    patient.SIMainInfo.PInTimes = array[24];//就诊次数

                    patient.SIMainInfo.PDrugCost = NConvert.ToDecimal(array[25]); //药品费
                    patient.SIMainInfo.PUndrugCost = NConvert.ToDecimal(array[26]); //诊疗经费
                    patient.SIMainInfo.PServiceCost = NConvert.ToDecimal(array[27]);//服务设施费
                    patient.SIMainInfo.POutOfPolicyDrugCost = NConvert.ToDecimal(array[28]);//目录外药品费
                    patient.SIMainInfo.POutOfPolicyUndrugCost = NConvert.ToDecimal(array[29]);//目录外诊疗经费
                    patient.SIMainInfo.POutOfPolicyServiceCost = NConvert.ToDecimal(array[30]);//目录外服务设施费
                    patient.SIMainInfo.PAntenatalCareCost = NConvert.ToDecimal(array[31]);//计划生育费



                    patient.SIMainInfo.PMemo = array[32];//备注  

                    patient.SIMainInfo.PDrugSelfPay = NConvert.ToDecimal(array[33]);//个人账户支付自负药品内金额
                    patient.SIMainInfo.PSpecialCheckSelfPay = NConvert.ToDecimal(array[34]);//个人账户支付自负特检医保自负
                    patient.SIMainInfo.PSpecialHealSelfPay = NConvert.ToDecimal(array[35]);//个人账户支付自负特治医保自负
                    patient.SIMainInfo.PDrugFeeSelfPay = NConvert.ToDecimal(array[36]);//个人账户支付药费个人自负
                    patient.SIMainInfo.PCheckFeeSelfPay = NConvert.ToDecimal(array[37]);//个人账户支付特检费个人自负
                    patient.SIMainInfo.PTreatFeeSelfPay = NConvert.ToDecimal(array[38]);//个人账户支付特治费个人自负
                    patient.SIMainInfo.PBedFeeOverCost = NConvert.ToDecimal(array[39]);//超定额病床费
                    patient.SIMainInfo.PAllowanceStandardLv1 = NConvert.ToDecimal(array[40]);//公务员补助标准线（1）
                    patient.SIMainInfo.PAllowanceStandardLv2 = NConvert.ToDecimal(array[41]);//公务员补助标准线（2）
                    patient.SIMainInfo.PSIPubPayRate = array[42];//医保自付比例
                    patient.SIMainInfo.PAllowanceRateLv1 = array[43];//公务员补助支付比例（1）
                    patient.SIMainInfo.PAllowanceRateLv2 = array[44]; //公务员补助支付比例（2）

                    patient.SIMainInfo.PSIPubUpLine = NConvert.ToDecimal(array[45]);//统筹基金支付上限
                    patient.SIMainInfo.PSIPubCostTotal = NConvert.ToDecimal(array[46]);//累进统筹基金合计
                    patient.SIMainInfo.PSIPubSelfPay = NConvert.ToDecimal(array[47]);//统筹个人自付
                    patient.SIMainInfo.PBedDays = array[48]; //住院天数
                    patient.SIMainInfo.PMedicalPayType = array[49];//医疗付款方式
                    patient.SIMainInfo.PAccountRemain = NConvert.ToDecimal(array[50]); //备案人帐户余额
                    patient.SIMainInfo.PSIPubZoneNo = array[51]; //统筹地区编号
                    
                    // Indices 52 and 53 are read only by this 2420 parser; the 2710 reply is
                    // parsed only up to index 51.
                    patient.SIMainInfo.POtherOwnCost = NConvert.ToDecimal(array[52]); //其它个人支付
                    patient.SIMainInfo.POtherPayCost = NConvert.ToDecimal(array[53]); //其它单位支付个人自理部分

                    // Person types "11" and "21" leave PSeriousDiseaseCost out of PubCost.
                    // Example: with SIPub 60, Servant 5, Disability 0, Account 20, SeriousDisease
                    // 10 and total 100, type 11 gives PubCost 85 and OwnCost 15, and any other
                    // type gives 95 and 5.
                    if (regInfo.SIMainInfo.PersonType.ID == "11" || regInfo.SIMainInfo.PersonType.ID == "21")
                    {
                        patient.SIMainInfo.PubCost = patient.SIMainInfo.PSIPubCost 
                            + patient.SIMainInfo.PServantCost + patient.SIMainInfo.PDisabilityCost
                            + patient.SIMainInfo.PAccountCost;
                    }
                    else
                    {
                        patient.SIMainInfo.PubCost = patient.SIMainInfo.PSIPubCost
                            + patient.SIMainInfo.PServantCost + patient.SIMainInfo.PDisabilityCost
                            + patient.SIMainInfo.PSeriousDiseaseCost + patient.SIMainInfo.PAccountCost;

                    }

                    //===========================================
                    patient.SIMainInfo.PayCost = 0;

                    // TotCost mirrors the center's total, and OwnCost is the part PubCost does not
                    // cover; because PAccountCost is inside PubCost, the personal-account payment
                    // is not counted in OwnCost.
                    patient.SIMainInfo.TotCost = patient.SIMainInfo.PTotCost;
                    patient.SIMainInfo.OwnCost = patient.SIMainInfo.PTotCost - patient.SIMainInfo.PubCost;

                    
                }
             

            }
        
            #endregion
            #endregion

            // 1 is returned only after the call and parsing succeed; every earlier failure returns
            // -1 with errText set.
            return 1;
        }
        #endregion

        #region 门诊预结算 + 门诊结算已经门诊对账（没有剥离为单独的一个接口）

        /// <summary>
        /// 门诊预结算 数据传入完成
        /// </summary>
        /// <param name="patient">登记</param>
        /// <param name="f">处方信息</param>
        /// <param name="feeDetails">返回结果</param>
        /// <returns></returns>
        public int PreBalanceOutpatient(Register patient, Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList f, ref ArrayList feeDetails)
        {
            //区域医院未初始化成功
            if (!this.isInitedSIConnection)
            {
                // Same lazy connection step as the 2420 overload: one attempt per call while the
                // flag is false.
                string err = "";
                this.InitSIConnectioin(ref err);

                if (!this.isInitedSIConnection)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }

            #region 获取签到信息

            Sign mySign = new Sign();

            int iReturn = this.localManager.GetSignInfo(ref mySign);

            // As in the 2420 path, only -1 from GetSignInfo stops the request.
            if (iReturn == -1)
            {
                this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "签到信息", -1,
                    this.localManager.Err), true);

                return -1;
            }
            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "签到信息", 1,
                mySign.ToString()), false);

            #endregion

            #region 获取系统时间
            // As in the 2420 request, one timestamp feeds both the serial in Params[2] and the
            // date in Params[4].
            DateTime sysDateTime = localManager.GetDateTimeFromSysDateTime();
            #endregion

            #region 获取挂号信息

            PatientInfo regInfo = new PatientInfo();

            // regInfo here supplies BusinessSequence and the person type that decides whether
            // PSeriousDiseaseCost counts in PubCost; the medical type comes from the patient
            // argument instead.
            iReturn = this.localManager.GetRegPatientInfo(patient.ID, patient.Pact.ID, ref regInfo);

            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算获取登记信息", "",
                    iReturn, this.localManager.Err), true);
                return -1;
            }

            #endregion

            //是否支付帐户
            bool isPayAccount = true;

            // Same account-payment flag as the other overload, always stored as "1".
            if (!patient.SIMainInfo.ExtendProperty.ContainsKey("OUTPATIENT_PREBALANCE_ACCOUNTPAYCOST"))
            {
                NeuObject o = new NeuObject();

                o.ID = isPayAccount ? "1" : "0";

                patient.SIMainInfo.ExtendProperty.Add("OUTPATIENT_PREBALANCE_ACCOUNTPAYCOST", o);

            }
            else
            {
                patient.SIMainInfo.ExtendProperty["OUTPATIENT_PREBALANCE_ACCOUNTPAYCOST"].ID = isPayAccount ? "1" : "0";
            }


            StringBuilder outParams = new StringBuilder(2048);
            #region 1. 门诊计费预受理

            // The header uses transaction code 2710; its other fields match the 2420 request.
            string InParamString = "";//入参

            //技术参数
            InParamString = Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, "2710", mySign.SigninBizCycleNO, patient.SIMainInfo.SysCodeForSIPlat);

            // price stays 0 for non-drug items, whose itemPrice keeps the formatted Item.Price.
            decimal price = 0;
            //单价
            string itemPrice = f.Item.Price.ToString("########.0000");
            // For drugs the package price is divided by PackQty and rounded to 4 places, e.g. 12.5
            // / 10 = 1.25, formatted "1.2500"; PackQty must be nonzero or the decimal division
            // throws DivideByZeroException. Math.Round without a mode rounds a midpoint to even,
            // so 1.23445 becomes 1.2344.
            if (f.Item.ItemType == Neusoft.HISFC.Models.Base.EnumItemType.Drug)
            {
                price = Math.Round(f.Item.Price / f.Item.PackQty, 4);//自动四舍五入4位
                // The pattern has no 0 before the point, so a value below 1 prints without a
                // leading zero, e.g. 0.5 gives ".5000".
                itemPrice = price.ToString("########.0000");
            }

            //剂型
            string dosageForm = string.Empty;
            // The cast assumes that a Drug-type item is a Pharmacy.Item at run time; any other
            // type throws InvalidCastException.
            if (f.Item.ItemType == Neusoft.HISFC.Models.Base.EnumItemType.Drug)
            {
                dosageForm = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).DosageForm.ID;//剂型
            }
            //单价单位
            string priceUnit = f.Item.PriceUnit;
            // Drugs use their dose unit in place of PriceUnit, matching the per-unit price worked
            // out above.
            if (f.Item.ItemType == Neusoft.HISFC.Models.Base.EnumItemType.Drug)
            {
                priceUnit = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).DoseUnit;//单价单位
            }

            //=========================业务参数
            List<string> Params = Convert.ConvertEnumToIndexStringList(EnumInIndex2710门诊收费预结算.就诊流水号1);
            // Params is sized from the 2710 input enum; slots 0 to 15 are written by index, so
            // that enum must yield at least 16 entries.
            Params[0] = patient.SIMainInfo.RegisterID;
            Params[1] = patient.SIMainInfo.ProceatePcNo;
            // The serial is built as in the 2420 request: "A", the timestamp, then unpadded
            // milliseconds.
            Params[2] = "A" + sysDateTime.ToString("yyyyMMddHHmmss") + sysDateTime.Millisecond.ToString();
            Params[3] = patient.SIMainInfo.MedicalType.ID;
            Params[4] = sysDateTime.ToString("yyyyMMddHHmmss");//日期
            Params[5] = "";
            Params[6] = "";
            Params[7] = "";
            Params[8] = "";
            // Slots 9 and 10 take the same "1" and "0" values that the 2420 request puts in slots
            // 15 and 16.
            Params[9] = "1";
            Params[10] = "0";
            Params[11] = this.localManager.Operator.Name;//操作人姓名
            Params[12] = "";
            Params[13] = "";
            Params[14] = "";
            Params[15] = this.HISworkname;//医院业务流水号

            string strParam = "";

            // Joined with the same level-Three MakeParameter call as the 2420 request, then
            // appended after the 2710 header.
            Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref strParam, Params.ToArray());

            //==========================业务参数
            //第一层分隔符"|"
            //第二层分隔符"="
            //第三层分隔符","
            InParamString += strParam;
            //输入参数
            BizInParam bizInParam = new BizInParam();
            bizInParam.SetFormatString(InParamString + "^" + this.isConnectValid);

            
            
            Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊预结算设置参数", bizInParam.ToString(),
                1, ""), false);


            // Same synchronous call, empty-reply check and nonzero-code check as the 2420 request,
            // in the same order.
            iReturn = Process.Interface.BUSINESS_HANDLE(bizInParam.ToString(), outParams);

            // Emptiness is tested before ToString(0, 1), so an empty reply does not throw.
            if (outParams.Length == 0 || outParams.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParams.ToString();
                return -1;
            }
           
            if (iReturn != 0)
            {
                this.errText = outParams.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊预结算",
                bizInParam.ToString(), iReturn, outParams.ToString()), true);
                return -1;
            }

            Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊预结算",
                    bizInParam.ToString(), iReturn, outParams.ToString()), false);

            #region 数据解析

            BizOutParam myOut = new BizOutParam();
            myOut.SetFormatString(outParams.ToString());

            patient.SIMainInfo.ApplySequence = myOut.BizSeqNO;

            patient.SIMainInfo.BusinessSequence = regInfo.SIMainInfo.ApplySequence;
            // Unlike the 2420 parser, AnotherCity.ID takes the cycle number from the reply
            // (BizCyclyNO) and not from the sign-in record.
            patient.SIMainInfo.AnotherCity.ID = myOut.BizCyclyNO;
            patient.SIMainInfo.AnotherCity.Name = bizInParam.HISBizSeqNO;

            // This reply is one flat record split on '|' with no '$' layer; it must carry at least
            // 52 fields (indices 0 to 51), in the same positions the 2420 record uses.
            string[] p = Process.Interface.SplitString(myOut.Parameter, '|');
            patient.SIMainInfo.PFeeID = p[0];//本次计费流水号
            patient.SIMainInfo.PTotCost = NConvert.ToDecimal(p[1]);//医疗有限费用
            patient.SIMainInfo.PAccountCost = NConvert.ToDecimal(p[2]);//个人帐户支付
            patient.SIMainInfo.PSIPubCost = NConvert.ToDecimal(p[3]);//医保统筹基金支付
            patient.SIMainInfo.PSeriousDiseaseCost = NConvert.ToDecimal(p[4]);//大病救助基金支付
            patient.SIMainInfo.PServantCostLv1 = NConvert.ToDecimal(p[5]);//公务员补助基金支付
            patient.SIMainInfo.PServantCostLv2 = NConvert.ToDecimal(p[6]);
            patient.SIMainInfo.PServantCost = NConvert.ToDecimal(p[7]);
            patient.SIMainInfo.PDisabilityCost = NConvert.ToDecimal(p[8]);
            patient.SIMainInfo.PCashCost = NConvert.ToDecimal(p[9]);//个人自付现金
            patient.SIMainInfo.POwnCost = NConvert.ToDecimal(p[10]);//个人负担总金额
            patient.SIMainInfo.PType2SelfCost = NConvert.ToDecimal(p[11]);//大额自付
            patient.SIMainInfo.POverSelfPay = NConvert.ToDecimal(p[12]);//超限额自费合计
            patient.SIMainInfo.PBaseMedicalCost = NConvert.ToDecimal(p[13]);//基础医疗费用
            patient.SIMainInfo.PBeginPaySelfCost = NConvert.ToDecimal(p[14]);//起付线自付
            patient.SIMainInfo.PBeginSIPubCost = NConvert.ToDecimal(p[15]);//起付线统筹
            patient.SIMainInfo.PSIPubSelfCost = NConvert.ToDecimal(p[16]);//统筹自付
            patient.SIMainInfo.PBeginSeriousDiseaseCost = NConvert.ToDecimal(p[17]);
            patient.SIMainInfo.PBeginAllowanceCost = NConvert.ToDecimal(p[18]);
            patient.SIMainInfo.PSeriousDiseaseSelfCost = NConvert.ToDecimal(p[19]);
            patient.SIMainInfo.PAllowanceSelfCostLv1 = NConvert.ToDecimal(p[20]);
            patient.SIMainInfo.PAllowanceSelfCostLv2 = NConvert.ToDecimal(p[21]);
            patient.SIMainInfo.PAllowanceSelfCost = NConvert.ToDecimal(p[22]);
            patient.SIMainInfo.POverCostSelfPay = NConvert.ToDecimal(p[23]);
            patient.SIMainInfo.PInTimes = p[24];//就诊次数
            patient.SIMainInfo.PDrugCost = NConvert.ToDecimal(p[25]);//药品费
            patient.SIMainInfo.PUndrugCost = NConvert.ToDecimal(p[26]);//诊疗经费
            patient.SIMainInfo.PServiceCost = NConvert.ToDecimal(p[27]);//服务设施费
            patient.SIMainInfo.POutOfPolicyDrugCost = NConvert.ToDecimal(p[28]);//目录外药品费
            patient.SIMainInfo.POutOfPolicyUndrugCost = NConvert.ToDecimal(p[29]);//目录外诊疗经费
            patient.SIMainInfo.POutOfPolicyServiceCost = NConvert.ToDecimal(p[30]);//目录外服务设施费
            patient.SIMainInfo.PAntenatalCareCost = NConvert.ToDecimal(p[31]);//计划生育费
            patient.SIMainInfo.PMemo = p[32];//备注
            patient.SIMainInfo.PDrugSelfPay = NConvert.ToDecimal(p[33]);
            patient.SIMainInfo.PSpecialCheckSelfPay = NConvert.ToDecimal(p[34]);
            patient.SIMainInfo.PSpecialHealSelfPay = NConvert.ToDecimal(p[35]);
            patient.SIMainInfo.PDrugFeeSelfPay = NConvert.ToDecimal(p[36]);
            patient.SIMainInfo.PCheckFeeSelfPay = NConvert.ToDecimal(p[37]);
            patient.SIMainInfo.PTreatFeeSelfPay = NConvert.ToDecimal(p[38]);
            patient.SIMainInfo.PBedFeeOverCost = NConvert.ToDecimal(p[39]);//超定额病床费
            patient.SIMainInfo.PAllowanceStandardLv1 = NConvert.ToDecimal(p[40]);
            patient.SIMainInfo.PAllowanceStandardLv2 = NConvert.ToDecimal(p[41]);
            patient.SIMainInfo.PSIPubPayRate = p[42];
            patient.SIMainInfo.PAllowanceRateLv1 = p[43];
            patient.SIMainInfo.PAllowanceRateLv2 = p[44];
            patient.SIMainInfo.PSIPubUpLine = NConvert.ToDecimal(p[45]);//统筹基金支付上限
            patient.SIMainInfo.PSIPubCostTotal = NConvert.ToDecimal(p[46]);//累进统筹基金合计
            patient.SIMainInfo.PSIPubSelfPay = NConvert.ToDecimal(p[47]);//统筹个人自付
            patient.SIMainInfo.PBedDays = p[48];
            patient.SIMainInfo.PMedicalPayType = p[49];//医疗付款方式
            patient.SIMainInfo.PAccountRemain = NConvert.ToDecimal(p[50]);//帐户余额
            patient.SIMainInfo.PSIPubZoneNo = p[51];//统筹地区编号

            //统筹、个人负担及总额，同门诊预结算（2420）：人员身份 11、21 不计大病救助
            patient.SIMainInfo.PubCost = patient.SIMainInfo.PSIPubCost + patient.SIMainInfo.PServantCost + patient.SIMainInfo.PDisabilityCost + patient.SIMainInfo.PAccountCost
                + (regInfo.SIMainInfo.PersonType.ID == "11" || regInfo.SIMainInfo.PersonType.ID == "21" ? 0 : patient.SIMainInfo.PSeriousDiseaseCost);
            // With the worked numbers from the 2420 branch, PubCost is 85 for type 11, so OwnCost
            // is 100 - 85 = 15; PayCost is zeroed as in that path.
            patient.SIMainInfo.PayCost = 0;
            patient.SIMainInfo.TotCost = patient.SIMainInfo.PTotCost;
            patient.SIMainInfo.OwnCost = patient.SIMainInfo.PTotCost - patient.SIMainInfo.PubCost;

            #endregion
        #endregion

            // Returns 1 only after the request and parsing succeed; every earlier failure returns
            // -1 with errText set.
            return 1;
        }
        #endregion

        #region 住院相关

        /// <summary>
        /// 住院查询病人费用明细
        /// 主要是用于中途结算的
        /// </summary>
        /// <param name="patient">患者基本信息CommonMessage</param>
        /// <param name="feeDetails">费用原始业务记录</param>
        /// <returns></returns>
        public int QueryFeeDetailsInpatient(PatientInfo patient, ref ArrayList feeDetails)
        {
            // Returns 1, the success value the pre-balance methods use, without calling
            // BUSINESS_HANDLE.
            return 1;
        }

        /// <summary>
        /// 门诊查询病人费用明细
        /// </summary>
        /// <param name="r">患者基本信息CommonMessage</param>
        /// <param name="feeDetails">费用原始业务记录</param>
        /// <returns></returns>
        public int QueryFeeDetailsOutpatient(Register r, ref ArrayList feeDetails)
        {
            // Returns 1 without sending any request to the center.
            return 1;
        }
        /// <summary>
        /// 查询黑名单
        /// </summary>
        /// <returns></returns>
        public int QueryBlackLists(ref ArrayList blackLists)
        {
            return 1;
        }
        /// <summary>
        /// 查询药品目录的医保统计类别
        /// 这个应该包含中心提供的统计类别和各医院目录
        /// </summary>
        /// <returns></returns>
        public int QueryDrugLists(ref ArrayList drugLists)
        {

            return 1;
        }
        /// <summary>
        /// 查询非药品目录的医保统计类别
        /// 这个应该包含中心提供的统计类别和各医院目录
        /// </summary>
        /// <returns></returns>
        public int QueryUndrugLists(ref ArrayList undrugLists)
        {
            return 1;
        }
        /// <summary>
        /// 住院取消登记
        /// </summary>
        /// <param name="patient"></param>
        /// <returns></returns>
        public int RecallRegInfoInpatient(PatientInfo patient)
        {
            // Returns 1 without sending any request to the center.
            return 1;
        }

        /// <summary>
        /// 费用明细信息重写
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="feeItemList"></param>
        /// <returns></returns>
        public int RecomputeFeeItemListInpatient(PatientInfo patient, Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList feeItemList)
        {
            return 1;

        }

        /// <summary>
        /// 事务
        /// </summary>
        /// <param name="t"></param>
        public void SetTrans(System.Data.IDbTransaction t)
        {


        }

        public System.Data.IDbTransaction Trans
        {
            set 
            {
            }
        }

        
        /// <summary>
        /// 费用明细信息的修改
        /// </summary>
        /// <param name="patient">患者基本信息</param>
        /// <param name="f">修改费用明细信息</param>
        /// <returns></returns>
        public int UpdateFeeItemListInpatient(PatientInfo patient, Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f)
        {
            return 1;

        }

        #endregion
    }
}
