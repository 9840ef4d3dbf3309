/*
 * Settles an outpatient registration with the medical insurance center and saves the result
 * locally. BalanceOutpatient connects if needed and reads the operator's sign-in record and the
 * stored registration. It then sends a 2410 settlement request, built from a header and a
 * positional parameter list, through BUSINESS_HANDLE. The '|'-separated reply is unpacked onto
 * r.SIMainInfo, mirrored onto the stored registration, and used to derive insured and self-paid
 * totals. A 2421 reversal for the same HIS sequence number is queued on rollBackLine before three
 * local writes: the settlement main record, the settlement detail and the fee-detail status. Each
 * checked failure sets errText and returns -1; success returns 1.
 */
using System;
using System.Text;
using System.Collections;
using Neusoft.HISFC.BizProcess.Interface.FeeInterface;
using Neusoft.HISFC.Models.Registration;
using Neusoft.FrameWork.Function;
using Neusoft.FrameWork.Management;
using SyleLor.Process.Logic;
using Neusoft.HISFC.Components.Common.Controls;
using Neusoft.HISFC.Models.RADT;
using Neusoft.FrameWork.Models;
using SyleLor.Process.Logic.Model;
using SyleLor.Process.Logic;
using FarPoint.Win.Spread;
using System.Collections.Generic;
using Neusoft.FrameWork.WinForms.Forms;
using System.Windows.Forms;
using System.Management;

namespace SyleLor
{
    /// <summary>
    /// [功能描述: 医保管理类]<br></br>
    /// </summary>
    public partial class MedicareAchieve : IMedcare, IMedcareTranscation
    {
        #region 挂号结算

        #region 业务逻辑

        /// <summary>
        /// 处理医保普通挂号
        /// </summary>
        /// <param name="r"></param>
        /// <param name="feeDetails"></param>
        /// <returns></returns>
        public int BalanceOutpatient(Register r, ref ArrayList feeDetails)
        {
            //发送前检验
            if (!this.isInitedSIConnection)
            {
                // The connection is set up on first use; if the flag is still false after
                // initialisation, the text left in err is not used and callers get the fixed
                // message below.
                string err = "";
                this.InitSIConnectioin(ref err);
                if (!this.isInitedSIConnection)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }

            //获取签到信息。
            Sign signInfo = new Sign();
            // Only a return of -1 stops here. The sign-in business cycle number read here goes
            // into the headers of both the 2410 and 2421 requests and is later stored as
            // AnotherCity.ID.
            int iReturn = this.localManager.GetSignInfo(ref signInfo);
            if (iReturn == -1)
            {
                this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", iReturn.ToString(), this.errText), true);
                return -1;
            }
            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", iReturn.ToString(), signInfo.ToString()), false);

            // This single timestamp is reused for the link key, both time fields of the request,
            // the balance and operation dates and the fee-detail update, so all of them record the
            // same instant.
            DateTime currentTime = this.localManager.GetDateTimeFromSysDateTime();

            //获得挂号信息
            Register regInfo = new Register();
            // The stored registration is found by the visit ID and pact ID of r. Its medical type,
            // discharge diagnosis and system code feed the request, and regInfo, not r, is the
            // object written to the local tables.
            iReturn = localManager.GetRegPatientInfo(r.ID, r.Pact.ID, ref regInfo);
            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊结算获取登记信息", "", iReturn.ToString(), this.localManager.Err), true);
                return -1;
            }

            //创建挂接
            string freezeMessage = "A" + currentTime.ToString("yyyyMMddHHmmss") + currentTime.Millisecond.ToString();
            // The link key is 'A', the 14-digit time and the unpadded millisecond, so its length
            // varies from 16 to 18 characters: a millisecond of 7 adds one digit, 123 adds three.
            // It is sent as paraIn[2] and copied to regInfo before saving.
            r.SIMainInfo.FreezeMessage = freezeMessage;

            #region 组织交易输入串
            //医院编号
            //操作员编号
            //交易编号
            //签到业务周期号
            //系统代码
            string sInParamHeader = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID, "2410", signInfo.SigninBizCycleNO, regInfo.SIMainInfo.SysCodeForSIPlat);

            //2410(结算交易)
            List<string> paraIn = Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2410结算.就诊流水号1);
            // Positions follow the 2410 input enum. The list must hold at least 28 entries,
            // because indexes 0 to 27 are assigned and a shorter list throws
            // ArgumentOutOfRangeException. Unused positions are sent as empty strings so that each
            // field keeps its place.
            paraIn[0] = r.SIMainInfo.RegisterID;
            paraIn[1] = r.SIMainInfo.User01.ToString();
            paraIn[2] = freezeMessage;
            paraIn[3] = regInfo.SIMainInfo.MedicalType.ID;
            paraIn[4] = currentTime.ToString("yyyyMMddHHmmss");
            paraIn[5] = currentTime.ToString("yyyyMMddHHmmss");
            paraIn[6] = "";
            paraIn[7] = regInfo.SIMainInfo.OutDiagnose.ID;
            paraIn[8] = regInfo.SIMainInfo.OutDiagnose.Name;
            paraIn[9] = "";
            paraIn[10] = "";
            paraIn[11] = "";
            paraIn[12] = "";
            paraIn[13] = "";
            paraIn[14] = "";
            paraIn[15] = "1";
            paraIn[16] = "0";
            paraIn[17] = localManager.Operator.Name;
            paraIn[18] = "";
            paraIn[19] = "";
            paraIn[20] = "";
            // The same workstation name is also sent at position 3 of the 2421 reversal below.
            paraIn[21] = HISworkname;
            paraIn[22] = "";
            paraIn[23] = "";
            paraIn[24] = "";
            paraIn[25] = "";
            paraIn[26] = "";
            paraIn[27] = "";

            string str2410Param = "";
            Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref str2410Param, paraIn.ToArray());

            //业务进出参实体

            BizInParam bizInfo = new BizInParam();

            // The full request is the header, the joined parameters, a '^' separator and
            // isConnectValid. bizInfo is kept because its HISBizSeqNO later ties the reversal and
            // AnotherCity.Name to this request.
            bizInfo.SetFormatString(sInParamHeader + str2410Param + "^" + this.isConnectValid);

            // The reply buffer starts with room for 2048 characters and is filled by
            // BUSINESS_HANDLE.
            StringBuilder outParam = new StringBuilder(2048);

            #endregion

            #region 发送和处理输出

            //发送
            iReturn = SyleLor.Process.Interface.BUSINESS_HANDLE(bizInfo.ToString(), outParam);

            //对输出进行检验
            if (outParam.Length == 0 || outParam.ToString(0, 1) == "^")
            {
                // An empty reply, or one starting with '^', counts as failure even when the call
                // returned 0. The length test comes first, so ToString(0, 1) is never called on an
                // empty buffer.
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParam.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊结算", bizInfo.ToString(), iReturn.ToString(), outParam.ToString()), true);
                return -1;
            }
            if (iReturn != 0)
            {

                // With a usable reply but a non-zero return code, the reply text itself becomes
                // the error message.
                this.errText = outParam.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊结算", bizInfo.ToString(), iReturn.ToString(), outParam.ToString()), true);
                return -1;
            }

            Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊结算", bizInfo.ToString(), iReturn.ToString(), outParam.ToString()), false);
            BizOutParam outInfo = new BizOutParam();
            // The reply is parsed into a BizOutParam, whose BizSeqNO is the center's sequence
            // number for this settlement and whose Parameter holds the settlement fields.
            outInfo.SetFormatString(outParam.ToString());

            // ApplySequence takes the center's new number, while BusinessSequence takes the
            // ApplySequence already stored on the registration. AnotherCity carries the sign-in
            // cycle number and this request's HIS sequence number, and all four values are copied
            // to regInfo before saving.
            r.SIMainInfo.ApplySequence = outInfo.BizSeqNO;
            r.SIMainInfo.BusinessSequence = regInfo.SIMainInfo.ApplySequence;
            r.SIMainInfo.AnotherCity.ID = signInfo.SigninBizCycleNO;//20100514改
            r.SIMainInfo.AnotherCity.Name = bizInfo.HISBizSeqNO;
            // Fields are read by fixed position 0 to 53, so the reply must split into at least 54
            // parts or an IndexOutOfRangeException is thrown.
            string[] str = Process.Interface.SplitString(outInfo.Parameter, '|');

            // Positions 0, 24, 32, 42, 43, 44, 48, 49 and 51 keep the raw text; every other
            // position goes through NConvert.ToDecimal.
            r.SIMainInfo.PFeeID = str[0];		//医疗费发票号
            r.SIMainInfo.PTotCost = NConvert.ToDecimal(str[1]);			//医疗费总额
            r.SIMainInfo.PAccountCost = NConvert.ToDecimal(str[2]);		//个人帐户支出
            r.SIMainInfo.PSIPubCost = NConvert.ToDecimal(str[3]);       //统筹支出
            r.SIMainInfo.PSeriousDiseaseCost = NConvert.ToDecimal(str[4]);	//重大疾病医疗补助
            r.SIMainInfo.PServantCostLv1 = NConvert.ToDecimal(str[5]);		//公务员医疗补助一级
            r.SIMainInfo.PServantCostLv2 = NConvert.ToDecimal(str[6]);		//公务员医疗补助二级
            r.SIMainInfo.PServantCost = NConvert.ToDecimal(str[7]);			//公务员医疗补助
            r.SIMainInfo.PDisabilityCost = NConvert.ToDecimal(str[8]);		//伤残就业补贴
            r.SIMainInfo.PCashCost = NConvert.ToDecimal(str[9]);			//现金支付
            r.SIMainInfo.POwnCost = NConvert.ToDecimal(str[10]);               //个人负担总金额(含起付标准、帐户自付、先支付统筹自付、超封锁线个人自付、部分自费、进入统筹前个人自付的药品和医疗服务项目费用、超账户支取限额个人自付等)
            r.SIMainInfo.PType2SelfCost = NConvert.ToDecimal(str[11]);		//二类医疗费区段内个人负担金额
            r.SIMainInfo.POverSelfPay = NConvert.ToDecimal(str[12]);		//先自付拨付费用
            r.SIMainInfo.PBaseMedicalCost = NConvert.ToDecimal(str[13]);	//基本医疗费核算部分
            r.SIMainInfo.PBeginPaySelfCost = NConvert.ToDecimal(str[14]);	//进入统筹前个人自付的药品和医疗服务项目费用
            r.SIMainInfo.PBeginSIPubCost = NConvert.ToDecimal(str[15]);		//起付统筹基金补偿
            r.SIMainInfo.PSIPubSelfCost = NConvert.ToDecimal(str[16]);      //统筹基金补偿前个人负担医疗费用
            r.SIMainInfo.PBeginSeriousDiseaseCost = NConvert.ToDecimal(str[17]);	//重大疾病起付补偿
            r.SIMainInfo.PBeginAllowanceCost = NConvert.ToDecimal(str[18]);			//公务员医疗补助起付补偿部分
            r.SIMainInfo.PSeriousDiseaseSelfCost = NConvert.ToDecimal(str[19]);		//重大疾病补助前个人负担金额
            r.SIMainInfo.PAllowanceSelfCostLv1 = NConvert.ToDecimal(str[20]);		//公务员医疗补助前个人自付金额（级别1）
            r.SIMainInfo.PAllowanceSelfCostLv2 = NConvert.ToDecimal(str[21]);		//公务员医疗补助前个人自付金额（级别2）
            r.SIMainInfo.PAllowanceSelfCost = NConvert.ToDecimal(str[22]);			//公务员医疗补助前个人自付金额
            r.SIMainInfo.POverCostSelfPay = NConvert.ToDecimal(str[23]);			//超封顶线个人自付部分
            r.SIMainInfo.PInTimes = str[24];										//医疗级别
            r.SIMainInfo.PDrugCost = NConvert.ToDecimal(str[25]);					//药品费合计
            r.SIMainInfo.PUndrugCost = NConvert.ToDecimal(str[26]);					//非药品费合计
            r.SIMainInfo.PServiceCost = NConvert.ToDecimal(str[27]);				//服务费合计
            r.SIMainInfo.POutOfPolicyDrugCost = NConvert.ToDecimal(str[28]);		//超出政策范围药品金额
            r.SIMainInfo.POutOfPolicyUndrugCost = NConvert.ToDecimal(str[29]);		//超出政策范围非药品金额
            r.SIMainInfo.POutOfPolicyServiceCost = NConvert.ToDecimal(str[30]);		//超出政策范围服务项目金额
            r.SIMainInfo.PAntenatalCareCost = NConvert.ToDecimal(str[31]);			//产前检查费
            r.SIMainInfo.PMemo = str[32];											//备 注
            r.SIMainInfo.PDrugSelfPay = NConvert.ToDecimal(str[33]);				// 药品费个人自理部分
            r.SIMainInfo.PSpecialCheckSelfPay = NConvert.ToDecimal(str[34]);		// 特殊检查费个人自理部分
            r.SIMainInfo.PSpecialHealSelfPay = NConvert.ToDecimal(str[35]);			// 特殊治疗费个人自理部分
            r.SIMainInfo.PDrugFeeSelfPay = NConvert.ToDecimal(str[36]);				// 药品费段内个人自理部分
            r.SIMainInfo.PCheckFeeSelfPay = NConvert.ToDecimal(str[37]);			// 检查治疗费段内个人自理部分
            r.SIMainInfo.PTreatFeeSelfPay = NConvert.ToDecimal(str[38]);			// 手术材料费段内个人自理部分
            r.SIMainInfo.PBedFeeOverCost = NConvert.ToDecimal(str[39]);				// 床位费超标准部分
            r.SIMainInfo.PAllowanceStandardLv1 = NConvert.ToDecimal(str[40]);		// 公务员医疗补助费用标准（级别1）（元）
            r.SIMainInfo.PAllowanceStandardLv2 = NConvert.ToDecimal(str[41]);		// 公务员医疗补助费用标准（级别2）（元）
            r.SIMainInfo.PSIPubPayRate = str[42];									// 统筹比例
            r.SIMainInfo.PAllowanceRateLv1 = str[43];								// 公务员医疗补助比例（级别1）
            r.SIMainInfo.PAllowanceRateLv2 = str[44];								// 公务员医疗补助比例（级别2）
            r.SIMainInfo.PSIPubUpLine = NConvert.ToDecimal(str[45]);				// 统筹基金起付标准
            r.SIMainInfo.PSIPubCostTotal = NConvert.ToDecimal(str[46]);				// 统筹基金补偿总额（20070209)
            r.SIMainInfo.PSIPubSelfPay = NConvert.ToDecimal(str[47]);				// 统筹基金自负金额
            r.SIMainInfo.PBedDays = str[48];										// 住院床日
            r.SIMainInfo.PMedicalPayType = str[49];									// 医疗付款方式
            r.SIMainInfo.PAccountRemain = NConvert.ToDecimal(str[50]);				//个人账户余额（20070207)
            r.SIMainInfo.PSIPubZoneNo = str[51];                                    // 统筹区编号（20081113）        
            r.SIMainInfo.POtherOwnCost = NConvert.ToDecimal(str[52]);               // 自费部分
            r.SIMainInfo.POtherPayCost = NConvert.ToDecimal(str[53]);               // 全公费部分

            //结算结果保存到登记信息
            regInfo.SIMainInfo.PAccountCost = r.SIMainInfo.PAccountCost;
            // The parsed result is mirrored onto regInfo field by field, because regInfo is what
            // the insert and the detail update save, while r keeps its own copy for the caller.
            regInfo.SIMainInfo.PAccountRemain = r.SIMainInfo.PAccountRemain;
            regInfo.SIMainInfo.PAllowanceRateLv1 = r.SIMainInfo.PAllowanceRateLv1;
            regInfo.SIMainInfo.PAllowanceRateLv2 = r.SIMainInfo.PAllowanceRateLv2;
            regInfo.SIMainInfo.PAllowanceSelfCost = r.SIMainInfo.PAllowanceSelfCost;
            regInfo.SIMainInfo.PAllowanceSelfCostLv1 = r.SIMainInfo.PAllowanceSelfCostLv1;
            regInfo.SIMainInfo.PAllowanceSelfCostLv2 = r.SIMainInfo.PAllowanceSelfCostLv2;
            regInfo.SIMainInfo.PAllowanceStandardLv1 = r.SIMainInfo.PAllowanceStandardLv1;
            regInfo.SIMainInfo.PAllowanceStandardLv2 = r.SIMainInfo.PAllowanceStandardLv2;
            regInfo.SIMainInfo.PAntenatalCareCost = r.SIMainInfo.PAntenatalCareCost;
            regInfo.SIMainInfo.PBaseMedicalCost = r.SIMainInfo.PBaseMedicalCost;
            regInfo.SIMainInfo.PBedDays = r.SIMainInfo.PBedDays;
            regInfo.SIMainInfo.PBedFeeOverCost = r.SIMainInfo.PBedFeeOverCost;
            regInfo.SIMainInfo.PBeginAllowanceCost = r.SIMainInfo.PBeginAllowanceCost;
            regInfo.SIMainInfo.PBeginPaySelfCost = r.SIMainInfo.PBeginPaySelfCost;
            regInfo.SIMainInfo.PBeginSeriousDiseaseCost = r.SIMainInfo.PBeginSeriousDiseaseCost;
            regInfo.SIMainInfo.PBeginSIPubCost = r.SIMainInfo.PBeginSIPubCost;
            regInfo.SIMainInfo.PCashCost = r.SIMainInfo.PCashCost;
            regInfo.SIMainInfo.PCheckFeeSelfPay = r.SIMainInfo.PCheckFeeSelfPay;
            regInfo.SIMainInfo.PDisabilityCost = r.SIMainInfo.PDisabilityCost;
            regInfo.SIMainInfo.PDrugCost = r.SIMainInfo.PDrugCost;
            regInfo.SIMainInfo.PDrugFeeSelfPay = r.SIMainInfo.PDrugFeeSelfPay;
            regInfo.SIMainInfo.PDrugSelfPay = r.SIMainInfo.PDrugSelfPay;
            regInfo.SIMainInfo.PFeeID = r.SIMainInfo.PFeeID;
            regInfo.SIMainInfo.PInTimes = r.SIMainInfo.PInTimes;
            regInfo.SIMainInfo.PMedicalPayType = r.SIMainInfo.PMedicalPayType;
            regInfo.SIMainInfo.PMemo = r.SIMainInfo.PMemo;
            regInfo.SIMainInfo.POutOfPolicyDrugCost = r.SIMainInfo.POutOfPolicyDrugCost;
            regInfo.SIMainInfo.POutOfPolicyServiceCost = r.SIMainInfo.POutOfPolicyServiceCost;
            regInfo.SIMainInfo.POutOfPolicyUndrugCost = r.SIMainInfo.POutOfPolicyUndrugCost;
            regInfo.SIMainInfo.POverCostSelfPay = r.SIMainInfo.POverCostSelfPay;
            regInfo.SIMainInfo.POverSelfPay = r.SIMainInfo.POverSelfPay;
            regInfo.SIMainInfo.PSelfCost = r.SIMainInfo.PSelfCost;
            regInfo.SIMainInfo.PSeriousDiseaseCost = r.SIMainInfo.PSeriousDiseaseCost;
            regInfo.SIMainInfo.PSeriousDiseaseSelfCost = r.SIMainInfo.PSeriousDiseaseSelfCost;
            regInfo.SIMainInfo.PServantCost = r.SIMainInfo.PServantCost;
            regInfo.SIMainInfo.PServantCostLv1 = r.SIMainInfo.PServantCostLv1;
            regInfo.SIMainInfo.PServantCostLv2 = r.SIMainInfo.PServantCostLv2;
            regInfo.SIMainInfo.PServiceCost = r.SIMainInfo.PServiceCost;
            regInfo.SIMainInfo.PSIPubCost = r.SIMainInfo.PSIPubCost;
            regInfo.SIMainInfo.PSIPubCostTotal = r.SIMainInfo.PSIPubCostTotal;
            regInfo.SIMainInfo.PSIPubPayRate = r.SIMainInfo.PSIPubPayRate;
            regInfo.SIMainInfo.PSIPubSelfCost = r.SIMainInfo.PSIPubSelfCost;
            regInfo.SIMainInfo.PSIPubSelfPay = r.SIMainInfo.PSIPubSelfPay;
            regInfo.SIMainInfo.PSIPubUpLine = r.SIMainInfo.PSIPubUpLine;
            regInfo.SIMainInfo.PSIPubZoneNo = r.SIMainInfo.PSIPubZoneNo;
            regInfo.SIMainInfo.PSpecialCheckSelfPay = r.SIMainInfo.PSpecialCheckSelfPay;
            regInfo.SIMainInfo.PSpecialHealSelfPay = r.SIMainInfo.PSpecialHealSelfPay;
            regInfo.SIMainInfo.PTotCost = r.SIMainInfo.PTotCost;
            regInfo.SIMainInfo.POwnCost = r.SIMainInfo.POwnCost;
            regInfo.SIMainInfo.POtherOwnCost = r.SIMainInfo.POtherOwnCost;
            regInfo.SIMainInfo.POtherPayCost = r.SIMainInfo.POtherPayCost;

            //医疗保险总额
            r.SIMainInfo.TotCost = r.SIMainInfo.PTotCost;

            // Person type IDs "11" and "21" leave PSeriousDiseaseCost out of the insured total.
            // Take a total of 100, pooled 50, servant 10, disability 0, serious disease 5 and
            // account 20: these two types get PubCost 80 and OwnCost 20, and the others get 85 and
            // 15, since OwnCost is TotCost minus PubCost.
            if (regInfo.SIMainInfo.PersonType.ID == "11" || regInfo.SIMainInfo.PersonType.ID == "21")//公务员
            {
                r.SIMainInfo.PubCost = r.SIMainInfo.PSIPubCost + r.SIMainInfo.PServantCost + r.SIMainInfo.PDisabilityCost + r.SIMainInfo.PAccountCost;
            }
            else
            {
                r.SIMainInfo.PubCost = r.SIMainInfo.PSIPubCost + r.SIMainInfo.PServantCost + r.SIMainInfo.PDisabilityCost + r.SIMainInfo.PSeriousDiseaseCost + r.SIMainInfo.PAccountCost;
            }

            //医疗保险个人自付总额
            r.SIMainInfo.OwnCost = r.SIMainInfo.TotCost - r.SIMainInfo.PubCost;

            // The derived totals can only be copied once they are computed; three parsed fields
            // not copied above go along with them.
            regInfo.SIMainInfo.TotCost = r.SIMainInfo.TotCost;
            regInfo.SIMainInfo.PubCost = r.SIMainInfo.PubCost;
            regInfo.SIMainInfo.OwnCost = r.SIMainInfo.OwnCost;
            regInfo.SIMainInfo.PTreatFeeSelfPay = r.SIMainInfo.PTreatFeeSelfPay;
            regInfo.SIMainInfo.PType2SelfCost = r.SIMainInfo.PType2SelfCost;
            regInfo.SIMainInfo.PUndrugCost = r.SIMainInfo.PUndrugCost;

            //2421(结算冲正)，加入回滚队列
            BizInParam rollBackInfo = new BizInParam();
            // The 2421 reversal names transaction 2410 and this request's HIS sequence number. It
            // is added to rollBackLine before any local write, so it is already queued if one of
            // the writes below returns -1.
            string sRollBackHeader = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID, "2421", signInfo.SigninBizCycleNO, r.SIMainInfo.SysCodeForSIPlat);
            List<string> rollBackParaIn = Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2421结算冲正.冲正业务交易编码0);
            rollBackParaIn[0] = "2410";
            rollBackParaIn[1] = bizInfo.HISBizSeqNO;
            rollBackParaIn[2] = "02";
            rollBackParaIn[3] = HISworkname;
            string str2421Param = "";
            Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref str2421Param, rollBackParaIn.ToArray());
            rollBackInfo.SetFormatString(sRollBackHeader + str2421Param + "^" + this.isConnectValid);
            this.rollBackLine.Add(rollBackInfo);

            #endregion

            #region 更新操作

            //第几次医保收费
            string maxNo = localManager.GetMaxBalNo(regInfo.ID);
            // The balance number is one more than the largest stored for this registration; for
            // example, a stored "3" gives "4".
            maxNo = (NConvert.ToInt32(maxNo) + 1).ToString();
            regInfo.SIMainInfo.BalNo = maxNo;

            // The flags, dates, operator, invoice and sequence values complete regInfo before it
            // is inserted.
            regInfo.SIMainInfo.IsValid = true;//是否有效
            regInfo.SIMainInfo.IsBalanced = true;//是否结算
            regInfo.SIMainInfo.BalanceDate = currentTime;//结算日期
            regInfo.SIMainInfo.OperDate = currentTime;//经办日期
            regInfo.SIMainInfo.OperInfo.ID = localManager.Operator.ID;
            regInfo.SIMainInfo.InvoiceNo = r.SIMainInfo.InvoiceNo;
            regInfo.SIMainInfo.FreezeMessage = r.SIMainInfo.FreezeMessage;
            regInfo.SIMainInfo.ApplySequence = r.SIMainInfo.ApplySequence;
            regInfo.SIMainInfo.BusinessSequence = r.SIMainInfo.BusinessSequence;
            regInfo.SIMainInfo.AnotherCity.ID = r.SIMainInfo.AnotherCity.ID;
            regInfo.SIMainInfo.AnotherCity.Name = r.SIMainInfo.AnotherCity.Name;

            //插入结算表
            iReturn = localManager.InsertSIInMainInfo(regInfo, "1");//收费 
            // The three local writes run in order: main record, detail, then fee-detail status.
            // Each stops on -1 and uses localManager.Err as the message.
            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "门诊结算本地数据", "插入医保中间表出错", iReturn.ToString(), this.localManager.Err), true);
                return -1;
            }

            // The detail update takes a PatientInfo, so the registration ID and its SIMainInfo are
            // wrapped in one.
            PatientInfo deatilInfo = new PatientInfo();
            deatilInfo.ID = regInfo.ID;
            deatilInfo.SIMainInfo = regInfo.SIMainInfo;

            //插入精简明细表
            iReturn = this.UpdateSIBalanceFeeInfo(deatilInfo);
            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "门诊结算本地数据", "插入医保结算明细表出错", iReturn.ToString(), this.localManager.Err), true);
                return -1;
            }

            //更新明细结算状态
            iReturn = this.localManager.UpdateFeeDetailBalance(regInfo.ID, localManager.Operator.ID, currentTime, r.SIMainInfo.InvoiceNo, true, regInfo.SIMainInfo.PFeeID, regInfo.SIMainInfo.AnotherCity.ID);
            // Fee details of the registration are marked balanced with the operator, the shared
            // timestamp, the invoice number, the center's fee ID and the sign-in cycle number held
            // in AnotherCity.ID.
            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "更新上传明细项目结算状态", "更新上传明细项目结算状态出错", iReturn.ToString(), this.localManager.Err), true);
                return -1;
            }

            #endregion

            // Reached only when the center settled and none of the three local writes returned -1.
            return 1;
        }

        #endregion

        #endregion
    }
}
