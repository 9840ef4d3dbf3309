/*
 * Reverses medical-insurance settlements and registrations on the insurance platform and then
 * records each reversal in the local tables through localManager. The three working methods follow
 * the same order of steps. They make sure the platform connection is up, read the operator's
 * sign-in record for its cycle number, and load the stored settlement or registration row. They
 * then build a header plus a parameter string, send it through BUSINESS_HANDLE and check the reply
 * before any local write. Every failure sets the shared errText field and returns -1, and success
 * returns 1. Registration cancellation also queues a rebuilt registration request on the shared
 * rollBackLine list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Neusoft.HISFC.Models.RADT;
using SyleLor.Process.Logic;
using Neusoft.HISFC.Models.Registration;
using Neusoft.FrameWork.Models;
using SyleLor.Process.Logic.Model;
using System.Windows.Forms;
using Neusoft.HISFC.Models.Fee.Inpatient;
using Neusoft.HISFC.Models.Fee;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.Fee.Outpatient;
using Neusoft.FrameWork.Function;
using Neusoft.HISFC.Models.Base;
using System.Drawing.Printing;

namespace SyleLor
{
    /// <summary>
    /// 医保业务的实现过程。
    /// </summary>
    public partial class MedicareAchieve : Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcare, Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcareTranscation
    {
        #region IMedcareTranscation 成员

        /// <summary>
        /// Sends transaction 2430 to revoke the inpatient settlement for patient.ID and
        /// patient.SIMainInfo.InvoiceNo. It then inserts a cancel record under the next balance
        /// number and updates the settlement state of the uploaded fee details for that invoice.
        /// The platform call comes before both local writes, so if a local write fails, the 2430
        /// request has already been sent and accepted.
        /// </summary>
        public int CancelBalanceInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient, ref ArrayList feeDetails)
        {
            // The connection is set up lazily and retried once. The message that InitSIConnectioin
            // writes into err is thrown away; only the isInitedSIConnection flag decides whether
            // to go on.
            if (this.isInitedSIConnection == false)
            {
                string err = "";
                this.InitSIConnectioin(ref err);
                if (this.isInitedSIConnection == false)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }

            //获取操作员签到时流水号。
            Sign sign = new Sign();
            // A return of -1 means the sign-in row could not be read. sign.SigninBizCycleNO is
            // passed into the transaction header below.
            int iReturn = this.localManager.GetSignInfo(ref sign);
            if (iReturn == -1)
            {
                this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                return -1;
            }

            //获取系统时间。
            System.DateTime sysTime = this.localManager.GetDateTimeFromSysDateTime();

            //取病人结算记录。
            PatientInfo tempPatient = new PatientInfo();
            // The lookup returns -1 on error and 0 when no row exists; any other value means
            // tempPatient was filled. That record, not the patient argument, supplies PFeeID,
            // FreezeMessage, SysCodeForSIPlat and the card number sent to the platform.
            iReturn = this.localManager.GetSIInMainInfoByInvoiceNO(patient.ID, patient.SIMainInfo.InvoiceNo, ref tempPatient);
            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                return -1;
            }
            else
                if (iReturn == 0)
                {
                    this.errText = "未找到医保中间表中住院结算记录。";
                    return -1;
                }
            //如果入参中医保卡为空则使用试点医院内部号，（来自于医生站上传）
            string patientCardNo = string.Empty;
            // User01 holds the insurance card number. When it is empty, the record's own ID is
            // sent in its place, so User01 "" with ID "ZY001" sends "ZY001".
            if (string.IsNullOrEmpty(tempPatient.SIMainInfo.User01.ToString()))
            {
                patientCardNo = tempPatient.ID;
            }
            else
            {
                patientCardNo = tempPatient.SIMainInfo.User01;
            }

            #region 发医保平台交易 =====================================================

            // SetFormatString loads biz from the combined request string, and biz.HISBizSeqNO is
            // read back from it after the call succeeds.
            BizInParam biz = new BizInParam();

            //进行交易。
            string businessHeader = SyleLor.Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, this.localManager.Operator.ID, "2430", sign.SigninBizCycleNO, tempPatient.SIMainInfo.SysCodeForSIPlat);

            // The list comes from the 2430 input enum, and slots 0 to 6 are written below, so it
            // must hold at least seven entries. In order, the slots are the visit serial, the card
            // number, the freeze message, a blank, the operator name, the print flag and the
            // workstation name.
            List<String> inParamList = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2430结算撤销.就诊流水号1);
            inParamList[0] = tempPatient.SIMainInfo.PFeeID;
            //返回医保机构个体编码
            inParamList[1] = patientCardNo;
            inParamList[2] = tempPatient.SIMainInfo.FreezeMessage;
            inParamList[3] = "";
            inParamList[4] = this.localManager.Operator.Name;
            inParamList[5] = "1"; //按发票打印下载。
            inParamList[6] = this.HISworkname;
            string inParamStr = String.Empty; //一级三级参数混合结构。
            // At level Three the array is packed into inParamStr. The full request is then the
            // header, the parameters, "^" and the isConnectValid value, in that order.
            SyleLor.Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three,
                false, ref inParamStr, inParamList.ToArray());

            //拼成交易的入参。

            biz.SetFormatString(businessHeader + inParamStr + "^" + this.isConnectValid);

            // The platform writes its reply into this 2048-capacity buffer.
            StringBuilder infoReturn = new StringBuilder(2048); //返回信息
            // Only a return code of 0 counts as success in the checks that follow.
            iReturn = SyleLor.Process.Interface.BUSINESS_HANDLE(biz.ToString(), infoReturn);
            // An empty reply, or one whose first character is "^", is treated as failure even when
            // the return code is 0. The length test comes first and || short-circuits, so
            // ToString(0, 1) is never called on an empty buffer.
            if (infoReturn.Length == 0 || infoReturn.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + infoReturn.ToString();
                Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "结算召回失败", biz.ToString(), iReturn.ToString(), infoReturn.ToString()));
                return -1;
            }
            // When the code is not 0, the raw reply text becomes the error message shown to the
            // caller.
            if (iReturn != 0)
            {
                this.errText = infoReturn.ToString();

                //插入错误日志信息。
                Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "结算召回失败", biz.ToString(), iReturn.ToString(), infoReturn.ToString()));

                //发生错误。
                return -1;
            }
            //交易成功。
            else
            {
                Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "结算召回成功", biz.ToString(), iReturn.ToString(), infoReturn.ToString()), false);
            }


            //处理返回值。
            BizOutParam bizOut = new BizOutParam();

            // The reply is parsed so that its platform serial and cycle numbers can be stored with
            // the local cancel record.
            bizOut.SetFormatString(infoReturn.ToString());

            // These three values link the local cancel row to this platform transaction: the
            // HIS-side serial from the request and the platform serial and cycle number from the
            // reply.
            string hisBizSeqNO = biz.HISBizSeqNO;
            string bizSeqNO = bizOut.BizSeqNO;
            string tradeCycelNO = bizOut.BizCyclyNO;

            Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "结算召回", biz.ToString(), iReturn.ToString(), bizOut.ToString()), false);

            #endregion 发医保平台交易 ==================================================

            // The new balance number is the current maximum plus one, so a stored maximum of "3"
            // gives "4" for the cancel row.
            string tempBalanceNo = localManager.GetMaxBalNo(patient.ID);
            tempBalanceNo = (NConvert.ToInt32(tempBalanceNo) + 1).ToString();

            //新增一条结算作废信息。
            iReturn = this.localManager.InsertCancelBalanceSIMainInfo(patient.ID, patient.SIMainInfo.InvoiceNo, tempBalanceNo, sysTime, this.localManager.Operator.ID, hisBizSeqNO, bizSeqNO, tradeCycelNO);

            // A failed insert stops before the fee details are touched, but the 2430 revocation
            // has already been accepted.
            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;

                //记录错误日志。
                Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessHISMessageFormat, "结算召回", biz.ToString(), iReturn.ToString(), this.localManager.Err));

                return -1;
            }

            //记录日志。
            Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessHISMessageFormat, "结算召回", biz.ToString(), iReturn.ToString(), "结算召回成功"), false);

            // This runs only after the cancel row exists. It is keyed by the stored record's ID
            // and invoice number and passes false for the settlement state.
            iReturn = this.localManager.UpdateFeeDetailBalance(tempPatient.ID, this.localManager.Operator.ID, sysTime, tempPatient.SIMainInfo.InvoiceNo, false);
            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                //记录错误日志。
                Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessHISMessageFormat, "更新上传明细项目结算状态", "更新上传明细项目结算状态出错", iReturn.ToString(), this.localManager.Err));
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Sends two platform transactions in sequence, 1400 and then 2430, before writing the same
        /// two local records as the inpatient path. If 1400 fails, 2430 is never sent. Slot 1 of
        /// the 2430 request carries ProceatePcNo rather than a card number, and the stored cycle
        /// number comes from the sign-in record rather than from the reply.
        /// </summary>
        public int CancelBalanceOutpatient(Neusoft.HISFC.Models.Registration.Register patient, ref ArrayList feeDetails)
        {
            if (this.isInitedSIConnection == false)
            {
                string err = "";
                this.InitSIConnectioin(ref err);

                if (this.isInitedSIConnection == false)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }

            //获取操作员签到时流水号。
            Sign sign = new Sign();
            int iReturn = this.localManager.GetSignInfo(ref sign);

            if (iReturn == -1)
            {
                this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                return -1;
            }

            //获取系统时间。
            System.DateTime sysTime = this.localManager.GetDateTimeFromSysDateTime();

            //取病人结算记录。
            Register tempPatient = new Register();
            // As in the inpatient path, -1 means an error, 0 means no outpatient settlement row
            // was found, and any other value means tempPatient was filled.
            iReturn = this.localManager.GetSIInMainInfoByInvoiceNO(patient.ID, patient.SIMainInfo.InvoiceNo, ref tempPatient);
            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                return -1;
            }
            else
                if (iReturn == 0)
                {
                    this.errText = "未找到医保中间表中门诊结算记录。";
                    return -1;
                }

            // One buffer variable serves both transactions and is reallocated before each call, so
            // the 1400 reply is never read as the 2430 reply.
            StringBuilder infoReturn = null; //返回信息

            #region 发医保平台交易.单病种评 ==========================================
            BizInParam biz = new BizInParam();
            //进行交易。
            string businessHeader = SyleLor.Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, this.localManager.Operator.ID, "1400", sign.SigninBizCycleNO, tempPatient.SIMainInfo.SysCodeForSIPlat);

            //获取入参信息列表。
            string inParamStr = ""; //一级三级参数混合结构。
            string strXzType = "";

            // The type string is derived from the stored SIMainInfo and is passed as the fourth
            // 1400 parameter, after the SSN and two blanks.
            strXzType = GetMedicareXztypeInfo(tempPatient.SIMainInfo);

            SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three,
                false, ref inParamStr, tempPatient.SSN, "", "",
                 strXzType);

            //拼成交易的入参。
            biz.SetFormatString(businessHeader + inParamStr + "^" + this.isConnectValid);

            infoReturn = new StringBuilder(2048); //返回信息
            iReturn = SyleLor.Process.Interface.BUSINESS_HANDLE(biz.ToString(), infoReturn);
            // This empty-reply branch returns without logging, unlike the non-zero code branch
            // below.
            if (infoReturn.Length == 0 || infoReturn.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + infoReturn.ToString();
                return -1;
            }
            // A failed 1400 ends the method, so no settlement revocation is attempted.
            if (iReturn != 0)
            {
                this.errText = infoReturn.ToString();

                //记录错误日志。
                Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessHISMessageFormat, "读取信息", biz.ToString(), iReturn.ToString(), this.errText));

                //发生错误。
                return -1;
            }

            #endregion 发医保平台交易.单病种上传
            #region 发医保平台交易.结算撤销 ==================================================

            // A separate request object is used so that the HISBizSeqNO stored locally belongs to
            // the 2430 request and not to the 1400 one.
            BizInParam bizCancel = new BizInParam();

            //进行交易。
            string businessHeaderCancel = SyleLor.Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, this.localManager.Operator.ID, "2430", sign.SigninBizCycleNO, tempPatient.SIMainInfo.SysCodeForSIPlat);

            List<String> inParamList = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2430结算撤销.就诊流水号1);
            inParamList[0] = tempPatient.SIMainInfo.PFeeID;
            // Slot 1 takes ProceatePcNo here, whereas the inpatient path puts the card number or
            // the ID fallback in this slot.
            inParamList[1] = tempPatient.SIMainInfo.ProceatePcNo;
            inParamList[2] = tempPatient.SIMainInfo.FreezeMessage;
            inParamList[3] = "";
            inParamList[4] = this.localManager.Operator.Name;
            inParamList[5] = "1";
            inParamList[6] = this.HISworkname;
            string inParamStrCancel = ""; //一级三级参数混合结构。
            SyleLor.Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three,
                false, ref inParamStrCancel, inParamList.ToArray());

            //拼成交易的入参。
            bizCancel.SetFormatString(businessHeaderCancel + inParamStrCancel + "^" + this.isConnectValid);

            // A fresh buffer keeps any text left from the 1400 reply out of the 2430 reply check.
            infoReturn = new StringBuilder(2048); //返回信息
            iReturn = SyleLor.Process.Interface.BUSINESS_HANDLE(bizCancel.ToString(), infoReturn);

            if (infoReturn.Length == 0 || infoReturn.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + infoReturn.ToString();
                return -1;
            }
            if (iReturn != 0)
            {
                this.errText = infoReturn.ToString();

                //插入错误日志信息。
                Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "结算召回", bizCancel.ToString(), iReturn.ToString(), infoReturn.ToString()));

                //发生错误。
                return -1;
            }


            //处理返回值。
            BizOutParam bizOut = new BizOutParam();

            bizOut.SetFormatString(infoReturn.ToString());

            string hisBizSeqNO = bizCancel.HISBizSeqNO;
            string bizSeqNO = bizOut.BizSeqNO;
            // The cycle number is taken from the sign-in record, while the inpatient path uses
            // bizOut.BizCyclyNO from the reply.
            string tradeCycelNO = sign.SigninBizCycleNO;

            Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "结算召回", bizCancel.ToString(), iReturn.ToString(), bizOut.ToString()), true);

            #endregion 发医保平台交易 ==================================================

            // The next balance number is derived as max plus one, in the same way as the inpatient
            // path.
            string tempBalanceNo = this.localManager.GetMaxBalNo(patient.ID);
            tempBalanceNo = (NConvert.ToInt32(tempBalanceNo) + 1).ToString();

            //新增一条结算作废信息。
            iReturn = this.localManager.InsertCancelBalanceSIMainInfo(patient.ID, patient.SIMainInfo.InvoiceNo, tempBalanceNo, sysTime, this.localManager.Operator.ID, hisBizSeqNO, bizSeqNO, tradeCycelNO);

            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                return -1;
            }

            // This runs only after the cancel row was inserted, with the stored record's ID and
            // invoice number and false as the state.
            iReturn = this.localManager.UpdateFeeDetailBalance(tempPatient.ID, this.localManager.Operator.ID, sysTime, tempPatient.SIMainInfo.InvoiceNo, false);

            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Returns -1 at once without setting errText, so callers get a failure with no message.
        /// </summary>
        public int CancelBalanceOutpatientHalf(Neusoft.HISFC.Models.Registration.Register r, ref ArrayList feeDetails)
        {
            return -1;
        }

        /// <summary>
        /// Cancels an inpatient registration that has no fees. It sends 2320 to revoke the fee
        /// details, then 2240 to revoke the registration. It then builds a 2210 registration
        /// request from the stored data and adds it to rollBackLine without sending it. Last, it
        /// marks the local registration row invalid with "0".
        /// </summary>
        public int CancelRegInfoInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient)
        {
            if (this.isInitedSIConnection == false)
            {
                string err = "";
                this.InitSIConnectioin(ref err);

                if (this.isInitedSIConnection == false)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }

            //获取操作员签到时流水号。
            Sign sign = new Sign();
            // Unlike the settlement methods, this path logs both a failed and a successful sign-in
            // read.
            int iReturn = this.localManager.GetSignInfo(ref sign);

            if (iReturn == -1)
            {
                this.errText = "获取操作员签到信息出错。" + this.localManager.Err;

                //记录错误日志。
                Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessHISMessageFormat, "签到信息", "", iReturn.ToString(), this.errText));

                return -1;
            }

            //记录签到内容日志。
            Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessHISMessageFormat, "签到信息。", "", iReturn.ToString(), sign.ToString()), false);


            //获取系统时间。
            System.DateTime sysTime = this.localManager.GetDateTimeFromSysDateTime();

            //取病人登记信息。
            Neusoft.HISFC.Models.RADT.PatientInfo tempPatient = new Neusoft.HISFC.Models.RADT.PatientInfo();
            // The stored registration is looked up by patient ID and contract (Pact) ID. Only -1
            // stops the method here; no separate not-found branch exists.
            iReturn = this.localManager.GetRegPatientInfo(patient.ID, patient.Pact.ID, ref tempPatient);
            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;

                //记录错误日志。
                Loger.Loger.Log(string.Format(SyleLor.Process.Logic.Constant.ProcessInfoMessageFormat, "无费退院获取登记信息", "", iReturn.ToString(), this.localManager.Err));

                return -1;
            }

            #region 发医保平台交易.费用明细撤销 =====================================================

            // The 2320 request is built field by field rather than through
            // MyGetProcessInParamHeaderForPlat, so its header slots are set directly below.
            BizInParam biz = new BizInParam();

            //判断签到是否成功。
            if (sign != null)

            {
                //医保业务相关入参集合。
                List<string> inParamP = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumIndex交易入参.操作员编号);
                // Header slots carry the hospital ID at 1, the operator ID at 2, the sign-in cycle
                // number at 3, the platform system code at 5 and "1" at 7; the other slots stay
                // blank.
                inParamP[0] = "";
                inParamP[1] = hospitalInfo.ID;
                inParamP[2] = this.localManager.Operator.ID;
                inParamP[3] = sign.SigninBizCycleNO;
                inParamP[4] = "";
                inParamP[5] = tempPatient.SIMainInfo.SysCodeForSIPlat;
                inParamP[6] = "";
                inParamP[7] = "1";

                string inParamStr = ""; //一级三级参数混合结构。
                // The header is packed at level One, while the transaction body below is packed at
                // level Three.
                SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.One, false, ref inParamStr, inParamP.ToArray());


                biz.SetFormatString(inParamStr);
            }

            // The transaction kind and a serial number from GetBusinessSeqNO are assigned directly
            // on biz after it was loaded from the header.
            biz.ProcessKind = "2320";
            //交易流水号
            string hisBizSeqNO = string.Empty;
            SyleLor.Process.Logic.Convert.GetBusinessSeqNO(hospitalInfo.ID, ref hisBizSeqNO);
            biz.HISBizSeqNO = hisBizSeqNO;

            //处理交易入参。
            List<String> inParamList = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2320费用明细撤销.住院流水号门诊流水号1);
            inParamList[1] = tempPatient.SIMainInfo.User01;
            inParamList[2] = "";
            inParamList[4] = this.localManager.Operator.Name;

            inParamList[0] = tempPatient.SIMainInfo.RegisterID;
            inParamList[3] = "";
            inParamList[5] = "";

            string inParamStrDetail = ""; //一级三级参数混合结构。
            SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three, false, ref inParamStrDetail, inParamList.ToArray());

            //交易入参。
            biz.Parameter = inParamStrDetail;

            StringBuilder infoReturn = new StringBuilder(2048); //返回信息
            iReturn = SyleLor.Process.Interface.BUSINESS_HANDLE(biz.ToString(), infoReturn);
            // For 2320, only the empty or "^"-led reply stops the method. The return code is not
            // checked, so a non-zero code still goes on to the 2240 cancellation.
            if (infoReturn.Length == 0 || infoReturn.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + infoReturn.ToString();
                return -1;
            }

            #endregion 发医保平台交易.费用明细撤销

            #region 发医保平台交易.登记挂号撤销.

            // A new object replaces biz, so no 2320 field carries over into the 2240 request.
            biz = new BizInParam();

            //进行交易。
            string businessHeader = SyleLor.Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, this.localManager.Operator.ID, "2240", sign.SigninBizCycleNO, tempPatient.SIMainInfo.SysCodeForSIPlat);

            //获取入参信息列表。
            List<String> tempInParamList = SyleLor.Process.Logic.Convert.
                ConvertEnumToIndexStringList(EnumInIndex2240登记挂号撤销.就诊登记ID0);
            // The 2240 request needs the registration ID, the card number, the operator name, the
            // medical type and the AnotherCity name, in that slot order.
            tempInParamList[0] = tempPatient.SIMainInfo.RegisterID;
            tempInParamList[1] = tempPatient.SIMainInfo.User01;
            tempInParamList[2] = this.localManager.Operator.Name;
            tempInParamList[3] = tempPatient.SIMainInfo.MedicalType.ID;
            tempInParamList[4] = tempPatient.SIMainInfo.AnotherCity.Name;

            string tempInParamStr = ""; //一级三级参数混合结构。
            SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three,
                false, ref tempInParamStr, tempInParamList.ToArray());

            //拼成交易的入参。
            biz.SetFormatString(businessHeader + tempInParamStr + "^" + this.isConnectValid);

            infoReturn = new StringBuilder(2048); //返回信息
            iReturn = SyleLor.Process.Interface.BUSINESS_HANDLE(biz.ToString(), infoReturn);
            if (infoReturn.Length == 0 || infoReturn.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + infoReturn.ToString();
                return -1;
            }
            // A failed 2240 returns before the rollback entry is queued and before the local
            // registration is updated.
            if (iReturn != 0)
            {
                this.errText = infoReturn.ToString();

                //插入日志信息。
                Loger.Loger.Log(string.Format(Process.Logic.Constant.ProcessInfoMessageFormat, "无费退院", biz.ToString(), iReturn.ToString(), infoReturn.ToString()));

                return -1;
            }

            //处理返回值。
            BizOutParam bizOut = new BizOutParam();

            bizOut.SetFormatString(infoReturn.ToString());

            Loger.Loger.Log(string.Format(Process.Logic.Constant.ProcessInfoMessageFormat, "无费退院", biz.ToString(), iReturn.ToString(), bizOut.ToString()), false);
            #endregion

            //交易成功。

            #region {C17EE0ED-1628-4a6c-96D1-06249110C07F} （作废登记事务交易流水号）


            BizInParam rollBackBiz = new BizInParam();

            //进行交易。
            string businessHeaderRollBack = SyleLor.Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, this.localManager.Operator.ID, "2210", sign.SigninBizCycleNO, tempPatient.SIMainInfo.SysCodeForSIPlat);

            // Slots 0 to 22 are all assigned, so the list must hold at least 23 entries. The
            // request rebuilds the original registration from stored data: card number, medical
            // type, admission time, admission diagnosis, ward, bed, operator, SSN and workstation.
            List<string> rollBackInParamList = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2210门诊住院登记.病历信息5);
            rollBackInParamList[0] = tempPatient.SIMainInfo.User01;
            rollBackInParamList[1] = tempPatient.SIMainInfo.MedicalType.ID;
            // The admission time is formatted as yyyyMMddHHmmss, so a time of 14:05:09 ends the
            // string with "140509".
            rollBackInParamList[2] = tempPatient.PVisit.InTime.ToString("yyyyMMddHHmmss");
            rollBackInParamList[3] = tempPatient.SIMainInfo.InDiagnose.ID;
            rollBackInParamList[4] = tempPatient.SIMainInfo.InDiagnose.Name;
            rollBackInParamList[5] = "";
            rollBackInParamList[6] = tempPatient.PVisit.PatientLocation.Dept.Name;
            rollBackInParamList[7] = tempPatient.PVisit.PatientLocation.Bed.ID;
            rollBackInParamList[8] = this.localManager.Operator.ID;
            rollBackInParamList[9] = this.localManager.Operator.Name;
            rollBackInParamList[10] = "0";
            rollBackInParamList[11] = "0";
            rollBackInParamList[20] = this.localManager.Operator.Name;
            rollBackInParamList[21] = tempPatient.SSN;
            rollBackInParamList[22] = this.HISworkname;
            rollBackInParamList[12] = "";
            rollBackInParamList[13] = "";
            rollBackInParamList[14] = "";
            rollBackInParamList[15] = "";
            rollBackInParamList[16] = "";
            rollBackInParamList[17] = "";
            rollBackInParamList[18] = "";
            rollBackInParamList[19] = "";

            string rollBackInParamStr = ""; //一级三级参数混合结构。
            SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three,
                false, ref rollBackInParamStr, rollBackInParamList.ToArray());

            
            // The memo packs the patient ID, the contract ID, two blanks and the HISBizSeqNO value
            // that rollBackBiz holds at this point.
            List<string> rollBackMemoList = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.住院号);
            rollBackMemoList[0] = tempPatient.ID;
            rollBackMemoList[1] = tempPatient.Pact.ID;
            rollBackMemoList[2] = "";
            rollBackMemoList[3] = "";
            rollBackMemoList[4] = rollBackBiz.HISBizSeqNO;

            string rollBackMemo = ""; //一级三级参数混合结构。
            SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three,
                false, ref rollBackMemo, rollBackMemoList.ToArray());

            // The name and memo label the queued entry. This method only adds rollBackBiz to
            // rollBackLine and never sends it through BUSINESS_HANDLE itself.
            rollBackBiz.Name = "FKEY_UPDATE_REG_BIZSEQNO";
            rollBackBiz.Memo = rollBackMemo;

            //拼成交易的入参。
            rollBackBiz.SetFormatString(businessHeaderRollBack + rollBackInParamStr + "^" + this.isConnectValid);

            //添加到回滚列表里面。
            this.rollBackLine.Add(rollBackBiz);


            #endregion

            // The registration row is marked invalid with "0" only after 2240 has succeeded. If
            // this update fails, the platform cancellation stands and the rollback entry stays
            // queued.
            iReturn = this.localManager.UpdateSIMainInfoRegvalid(patient.ID, patient.Pact.ID, "0");
            if (iReturn == -1)
            {
                this.errText = this.localManager.Err;

                //插入错误日志信息。
                Loger.Loger.Log(string.Format(Process.Logic.Constant.ProcessHISMessageFormat, "住院取消登记", "更新医保表登记参数", iReturn.ToString(), this.localManager.Err));

                return -1;
            }
            else
            {
                Loger.Loger.Log(string.Format(Process.Logic.Constant.ProcessHISMessageFormat, "住院取消登记", "更新医保表登记参数", iReturn.ToString(), "住院取消登记成功。"), false);
            }
            // Success is reported only after both platform cancellations and the local update have
            // completed.
            return 1;
        }
        #endregion
    }
}
