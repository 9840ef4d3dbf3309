/*
 * Handles outpatient registration cancellation and inpatient registration lookup against the
 * medical insurance platform for MedicareAchieve. The two cancellation methods and
 * GetRegInfoInpatient follow the same pattern. Each makes sure the insurance connection is up and
 * loads the operator's sign-in record. It then builds a request from a function header plus a
 * delimited field list and sends it through Interface.BUSINESS_HANDLE. The reply is checked and
 * parsed with BizOutParam. On failure each sets errText, which ErrMsg exposes, and returns -1. The
 * cancellation methods also queue a rebuilt registration request on rollBackLine. The lookup gets
 * a '|' separated patient line, from the platform or from a chooser dialog, and copies fixed
 * positions of it onto the patient.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using Neusoft.FrameWork.Function; 
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.BizLogic.Manager;
using Neusoft.HISFC.BizProcess.Interface.FeeInterface;

using SyleLor.Process;
using SyleLor.Process.Controls;
using SyleLor.Process.Logic.Model;
using SyleLor.Process.Logic;
using Neusoft.HISFC.Models.Fee;
using System.Windows.Forms;
using Neusoft.FrameWork.WinForms.Classes;
using Convert = SyleLor.Process.Logic.Convert;
using Constant = SyleLor.Process.Logic.Constant;

namespace SyleLor
{
    /// <summary>
    /// IMedcare 是医保的接口 IMedcareInterface.basic 是医保函数的接口
    /// </summary>
    public partial class MedicareAchieve : IMedcare, IMedcareTranscation
    {
        #region IMedicare 接口的方法
        #region 门诊部分

        /// <summary>
        /// Sends the 2240 registration-cancel notice for an outpatient, queues a registration
        /// request for rollback and then clears the local valid flag; returns 1 on success and -1
        /// with errText set on any failure.
        /// </summary>
        public int CancelRegInfoOutpatient(Neusoft.HISFC.Models.Registration.Register patient)
        {
            // The connection is set up lazily on first use, so each business call repeats this
            // check before touching the platform.
            if (!this.isInitedSIConnection)
            {
                string err = "";
                // The error text from the init call is thrown away; success is judged only by
                // isInitedSIConnection afterwards.
                InitSIConnectioin(ref err);

                if (!isInitedSIConnection)
                {
                    errText = "未连接医保网络，不能进行业务操作。";

                    return -1;
                }
            }

            //获取签到信息
            Sign sign = new Sign();
            // GetSignInfo returns -1 on a query error, 0 when the operator has no sign-in record,
            // and a positive value when sign is filled; the sign-in cycle number is needed in
            // every request header below.
            int iReturn = this.localManager.GetSignInfo(ref sign);

            if (iReturn == -1)
            {
                errText = "获取操作员签到信息出错。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", iReturn.ToString(), errText), true);//LOG2 输出错误信息
                return -1;
            }
            else if (iReturn == 0)
            {
                // Without a sign-in record there is no SigninBizCycleNO for the header, so the
                // operator must sign in first.
                errText = "未检索到操作员的签到信息，进行业务操作前请进行【签到】。";
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到", "", iReturn.ToString(), errText), true);
                return -1;
            }
            else
            {
                // The sign-in record is written to the log as a non-error entry for tracing.
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", iReturn.ToString(), sign.ToString()), false);
            }
                DateTime dtNow = this.localManager.GetDateTimeFromSysDateTime();

                Neusoft.HISFC.Models.Registration.Register p = new Neusoft.HISFC.Models.Registration.Register();

                //根据SOFT_HOS_PATIENT表中的pk取医保信息
                iReturn = this.localManager.GetRegPatientInfo(patient.ID, patient.Pact.ID, ref p);
                // Only -1 aborts here; any other return value goes on to build the notice from
                // whatever p holds.
                if (iReturn == -1)
                {
                    errText = localManager.Err;
                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "无费退院获取登记信息", "", iReturn.ToString(), this.localManager.Err), true);
                    return -1;
                }

            //调用挂号通知取消接口
                BizInParam inParam = new BizInParam();

                // The header combines hospital ID, operator ID, the function code name, the
                // sign-in cycle number and the platform system code stored with the registration.
                string strInParam = Convert.MyGetProcessInParamHeaderForPlat(
                             hospitalInfo.ID,
                             localManager.Operator.ID,
                             ProcessFunctionEnum.门诊登记退挂号通知2240.ToString(),
                             sign.SigninBizCycleNO,
                             p.SIMainInfo.SysCodeForSIPlat);

                // The list is built from the enum and then filled by casting each enum member to
                // its index, so field order follows the enum's numeric values.
                List<string> strList = Convert.ConvertEnumToIndexStringList(EnumInIndex2240登记挂号撤销.就诊登记ID0);

                strList[(int)EnumInIndex2240登记挂号撤销.就诊登记ID0] = p.SIMainInfo.RegisterID;
                strList[(int)EnumInIndex2240登记挂号撤销.查询PK_I01] = p.SIMainInfo.User01;
                strList[(int)EnumInIndex2240登记挂号撤销.挂号操作员姓名C30] = this.localManager.Operator.Name;
                strList[(int)EnumInIndex2240登记挂号撤销.医疗类别C3医疗类别代码文件计划生育类] = p.SIMainInfo.MedicalType.ID;
                // The remote-residence field is sent only in this method;
                // MyCancelRegInfoOutpatient leaves it as created.
                strList[(int)EnumInIndex2240登记挂号撤销.异地居住类别C5] = p.SIMainInfo.AnotherCity.Name;
        
                string InParamTemp = "";
                // Level Three joins the field array into one parameter string written back into
                // InParamTemp.
                Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref InParamTemp, strList.ToArray());

                // The final request is header, then field block, then "^" and the isConnectValid
                // value; the rollback request below uses the same shape.
                inParam.SetFormatString(strInParam + InParamTemp + "^" + isConnectValid);


                //调业务处理函数
                System.Text.StringBuilder bufOutParam = new System.Text.StringBuilder(2048);
                // BUSINESS_HANDLE writes the platform reply into this buffer, which starts with
                // 2048 characters of capacity.
                iReturn = Interface.BUSINESS_HANDLE(inParam.ToString(), bufOutParam);

                // The empty-reply test runs before the return code test, so an empty reply or one
                // starting with "^" gives the generic message even when iReturn is non-zero, and
                // it is not logged.
                if (bufOutParam.Length == 0 || bufOutParam.ToString(0, 1) == "^")
                {
                    errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + bufOutParam.ToString();
                    return -1;
                }
                else if (iReturn != 0)
                {
                    // On a non-zero return code, the platform's reply text itself becomes the
                    // error message.
                    errText = bufOutParam.ToString();
                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "无费退院", inParam.ToString(), iReturn.ToString(), bufOutParam.ToString()), true);
                    return -1;
                }

                BizOutParam outParam = new BizOutParam();

                // The parsed reply is used only for the success log entry; no field of it is read
                // here.
                outParam.SetFormatString(bufOutParam.ToString());

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "无费退院", inParam.ToString(), iReturn.ToString(), outParam.ToString()), false);

                //生成回滚用的登记更新参数
                BizInParam bLine = new BizInParam();

                // The rollback request is a 2210 registration call rebuilt from the stored
                // registration p, and it reuses the current sign-in cycle.
                string strInParamUpdata = Convert.MyGetProcessInParamHeaderForPlat(
                             hospitalInfo.ID,
                             this.localManager.Operator.ID,
                             ProcessFunctionEnum.门诊登记_31_2210.ToString(),
                             sign.SigninBizCycleNO,
                             p.SIMainInfo.SysCodeForSIPlat);

                List<string> strListUpdata = Convert.ConvertEnumToIndexStringList(EnumInIndex2210门诊住院登记.门诊住院流水号0);

                // Fields come from the stored registration rather than the passed patient, apart
                // from operator identity, which is the current operator.
                strListUpdata[(int)EnumInIndex2210门诊住院登记.门诊住院流水号0] = p.ID;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.医疗类别1] = p.SIMainInfo.MedicalType.ID;
                // The visit time is formatted as 14 digits, year through seconds, with no
                // separators.
                strListUpdata[(int)EnumInIndex2210门诊住院登记.发生日期时间2] = p.PVisit.InTime.ToString("yyyyMMddHHmmss");
                strListUpdata[(int)EnumInIndex2210门诊住院登记.慢性病3] = p.SIMainInfo.InDiagnose.ID;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.特殊病种4] = p.SIMainInfo.InDiagnose.Name;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.家床标志5] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.病区科室代码6] = p.PVisit.PatientLocation.Dept.Name;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.病区号7] = p.PVisit.PatientLocation.Bed.ID;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.医师代码8] = this.localManager.Operator.ID;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.医师姓名9] = this.localManager.Operator.Name;
                // Both admission-count slots get "0"; enum indices 12 to 19 are not assigned here
                // and keep the values set when the list was created.
                strListUpdata[(int)EnumInIndex2210门诊住院登记.住院次数10] = "0";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.住院次数11] = "0";
           
                strListUpdata[(int)EnumInIndex2210门诊住院登记.登记操作员姓名20] = this.localManager.Operator.Name;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.医疗证号21] = p.SIMainInfo.RegNo;//医疗证号
                // HISworkname supplies the workstation name field.
                strListUpdata[(int)EnumInIndex2210门诊住院登记.HIS工作站名称C36] = HISworkname;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.外伤标记] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.孕产妇接受生育方式代码] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.出生医学证号码] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.计划生育服务证号码] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.出生医院] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.发生计划生育费用类别] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.生育类别] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.生育子女序号] = "";

                string InParamUpdata = "";
                Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref InParamUpdata, strListUpdata.ToArray());

                //存储交易方代码
                List<string> strListUpdataTransCode = Convert.ConvertEnumToIndexStringList(EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.住院号);
                // This second field list carries the admission number and pact ID, with business
                // serial and insured status left empty; it travels in Memo alongside the 2210
                // request.
                strListUpdataTransCode[(int)EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.住院号] = p.ID;
                strListUpdataTransCode[(int)EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.医疗类别] = p.Pact.ID;
                strListUpdataTransCode[(int)EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.业务流水号] = "";
                strListUpdataTransCode[(int)EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.参保状态] = "";
                string strParamTransCode = "";
                Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref strParamTransCode, strListUpdataTransCode.ToArray());

                // The Name tag marks the kind of rollback line, so whatever processes rollBackLine
                // can tell it from other queued lines.
                bLine.Name = "FKEY_UPDATE_REG_BIZSEQNO";
                bLine.Memo = strParamTransCode;


                // The queued line holds the full 2210 request text in the same header + fields +
                // "^" + isConnectValid form as the notice above.
                bLine.SetFormatString(strInParamUpdata + InParamUpdata + "^" + isConnectValid);

                // The line is queued before the local flag update, so it stays on rollBackLine
                // even if that update fails and -1 is returned.
                rollBackLine.Add(bLine);

                //更新医保病人有效标志
            iReturn = this.localManager.UpdateSIMainInfoRegvalid(patient.ID, patient.Pact.ID,"0");

                // The flag is set to "0" for the row keyed by the patient's ID and pact ID; only
                // -1 is treated as failure.
                if (iReturn == -1)
                {
                    errText = localManager.Err;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "门诊取消登记", "更新医保表登记参数", iReturn.ToString(), this.localManager.Err), true);
                    return -1;
                }
                else
                {
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "门诊取消登记", "更新医保表登记参数", iReturn.ToString(), "门诊登记成功。"), false);
                }
                // 1 means the platform accepted the cancel notice and the local flag was cleared.
                return 1;
        }
        /// <summary>
        /// 门诊取消登记通知（不更新医保表有效标志）
        /// </summary>
        /// <param name="patient">病人实体</param>
        /// <returns></returns>
        public int MyCancelRegInfoOutpatient(Neusoft.HISFC.Models.Registration.Register patient)
        {
            // Same flow as CancelRegInfoOutpatient up to queuing the rollback line, but the local
            // valid flag is left untouched.
            if (!this.isInitedSIConnection)
            {
                string err = "";
                InitSIConnectioin(ref err);

                if (!isInitedSIConnection)
                {
                    errText = "未连接医保网络，不能进行业务操作。";

                    return -1;
                }
            }

            //获取签到信息
            Sign sign = new Sign();
            int iReturn = this.localManager.GetSignInfo(ref sign);

            // Only -1 is rejected here; unlike CancelRegInfoOutpatient, a sign-in return of 0 is
            // not turned away.
            if (iReturn == -1)
            {
                errText = "获取操作员签到信息出错。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", iReturn.ToString(), errText), true);//LOG2 输出错误信息
                return -1;
            }
            else
            {
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", iReturn.ToString(), sign.ToString()), false);
            }
                DateTime dtNow = this.localManager.GetDateTimeFromSysDateTime();

                Neusoft.HISFC.Models.Registration.Register p = new Neusoft.HISFC.Models.Registration.Register();

                //根据SOFT_HOS_PATIENT表中的pk取医保信息
                iReturn = this.localManager.GetRegPatientInfo(patient.ID, patient.Pact.ID, ref p);
                if (iReturn == -1)
                {
                    errText = localManager.Err;
                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "无费退院获取登记信息", "", iReturn.ToString(), this.localManager.Err), true);
                    return -1;
                }

                //调用挂号通知取消接口
                BizInParam inParam = new BizInParam();

                string strInParam = Convert.MyGetProcessInParamHeaderForPlat(
                             hospitalInfo.ID,
                             localManager.Operator.ID,
                             ProcessFunctionEnum.门诊登记退挂号通知2240.ToString(),
                             sign.SigninBizCycleNO,
                             p.SIMainInfo.SysCodeForSIPlat);

                // Four of the 2240 fields are filled; the remote-residence field keeps its initial
                // value.
                List<string> strList = Convert.ConvertEnumToIndexStringList(EnumInIndex2240登记挂号撤销.就诊登记ID0);

                strList[(int)EnumInIndex2240登记挂号撤销.就诊登记ID0] = p.SIMainInfo.RegisterID;
                strList[(int)EnumInIndex2240登记挂号撤销.查询PK_I01] = p.SIMainInfo.User01;
                strList[(int)EnumInIndex2240登记挂号撤销.挂号操作员姓名C30] = this.localManager.Operator.Name;
                strList[(int)EnumInIndex2240登记挂号撤销.医疗类别C3医疗类别代码文件计划生育类] = p.SIMainInfo.MedicalType.ID;

                string InParamTemp = "";
                Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref InParamTemp, strList.ToArray());

                inParam.SetFormatString(strInParam + InParamTemp + "^" + isConnectValid);

                //调业务处理函数
                System.Text.StringBuilder bufOutParam = new System.Text.StringBuilder(2048);
                iReturn = Interface.BUSINESS_HANDLE(inParam.ToString(), bufOutParam);

                if (bufOutParam.Length == 0 || bufOutParam.ToString(0, 1) == "^")
                {
                    errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + bufOutParam.ToString();
                    return -1;
                }
                else if (iReturn != 0)
                {
                    errText = bufOutParam.ToString();
                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "无费退院", inParam.ToString(), iReturn.ToString(), bufOutParam.ToString()), true);
                    return -1;
                }

                BizOutParam outParam = new BizOutParam();

                outParam.SetFormatString(bufOutParam.ToString());


                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "无费退院", inParam.ToString(), iReturn.ToString(), outParam.ToString()), false);

                //生成回滚用的登记更新参数
                BizInParam bLine = new BizInParam();

                // The rollback header takes the platform system code from the passed patient,
                // while the notice header above took it from the stored registration p.
                string strInParamUpdata = Convert.MyGetProcessInParamHeaderForPlat(
                             hospitalInfo.ID,
                             this.localManager.Operator.ID,
                             ProcessFunctionEnum.门诊登记_31_2210.ToString(),
                             sign.SigninBizCycleNO,
                             patient.SIMainInfo.SysCodeForSIPlat);

                List<string> strListUpdata = Convert.ConvertEnumToIndexStringList(EnumInIndex2210门诊住院登记.门诊住院流水号0);

                strListUpdata[(int)EnumInIndex2210门诊住院登记.门诊住院流水号0] = p.ID;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.医疗类别1] = p.SIMainInfo.MedicalType.ID;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.发生日期时间2] = p.PVisit.InTime.ToString("yyyyMMddHHmmss");
                strListUpdata[(int)EnumInIndex2210门诊住院登记.慢性病3] = p.SIMainInfo.InDiagnose.ID;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.特殊病种4] = p.SIMainInfo.InDiagnose.Name;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.家床标志5] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.病区科室代码6] = p.PVisit.PatientLocation.Dept.Name;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.病区号7] = p.PVisit.PatientLocation.Bed.ID;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.医师代码8] = this.localManager.Operator.ID;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.医师姓名9] = this.localManager.Operator.Name;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.住院次数10] = "0";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.住院次数11] = "0";
                
                strListUpdata[(int)EnumInIndex2210门诊住院登记.登记操作员姓名20] = this.localManager.Operator.Name;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.医疗证号21] = p.SIMainInfo.RegNo;//医疗证号
                strListUpdata[(int)EnumInIndex2210门诊住院登记.HIS工作站名称C36] = HISworkname;
                strListUpdata[(int)EnumInIndex2210门诊住院登记.外伤标记] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.孕产妇接受生育方式代码] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.出生医学证号码] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.计划生育服务证号码] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.出生医院] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.发生计划生育费用类别] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.生育类别] = "";
                strListUpdata[(int)EnumInIndex2210门诊住院登记.生育子女序号] = "";

                string InParamUpdata = "";
                Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref InParamUpdata, strListUpdata.ToArray());
    
                //存储交易方代码
                List<string> strListUpdataTransCode = Convert.ConvertEnumToIndexStringList(EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.住院号);
                strListUpdataTransCode[(int)EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.住院号] = p.ID;
                strListUpdataTransCode[(int)EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.医疗类别] = p.Pact.ID;
                strListUpdataTransCode[(int)EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.业务流水号] = "";
                strListUpdataTransCode[(int)EnumInIndexFINLLYOPERKEY_更新登记交易流水号信息.参保状态] = "";
                string strParamTransCode = "";
                Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref strParamTransCode, strListUpdataTransCode.ToArray());

                bLine.Name = "FKEY_UPDATE_REG_BIZSEQNO";
                bLine.Memo = strParamTransCode;

                bLine.SetFormatString(strInParamUpdata + InParamUpdata + "^" + isConnectValid);

                rollBackLine.Add(bLine);
                // Returns right after queuing, so success here means only that the platform
                // accepted the notice.
                return 1;
        }

        public int DeleteUploadedFeeDetailInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient,
            Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f)
        {
            return 1;
        }

        public int DeleteUploadedFeeDetailOutpatient(Neusoft.HISFC.Models.Registration.Register r,
            Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList f)
        {
            return 1;
        }

        public int DeleteUploadedFeeDetailsAllInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient)
        {
            return 1;
        }

        public int DeleteUploadedFeeDetailsAllOutpatient(Neusoft.HISFC.Models.Registration.Register r)
        {
            return 1;
        }

        public int DeleteUploadedFeeDetailsInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient,
            ref ArrayList feeDetails)
        {
            return 1;
        }

        public int DeleteUploadedFeeDetailsOutpatient(Neusoft.HISFC.Models.Registration.Register r,
            ref ArrayList feeDetails)
        {
            return 1;
        }

        public string Description
        {
            get { return "海南新省保接口待遇算法"; }
        }

        public string ErrCode
        {
            // Returns errCode as currently stored; none of the methods in this part assign it.
            get { return errCode; }
        }

        public string ErrMsg
        {
            // Every message gets the insurance prefix, and it shows the errText left by the most
            // recent failing call.
            get { return "【医保】" + errText; }
        }

        /// <summary>
        /// Fills the patient's insurance fields from a '|' separated info line; the line is fetched
        /// from the platform when a local registration exists, or taken from the chooser dialog
        /// when none exists.
        /// </summary>
        public int GetRegInfoInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient)
        {
            if (!this.isInitedSIConnection)
            {
                string err = "";
                InitSIConnectioin(ref err);

                if (!isInitedSIConnection)
                {
                    errText = "未连接医保网络，不能进行业务操作。";

                    return -1;
                }
            }
            //获取签到信息
            Sign sign = new Sign();
            // Both -1 and 0 abort, as in CancelRegInfoOutpatient, because the query headers need
            // the sign-in cycle number.
            int iReturn = this.localManager.GetSignInfo(ref sign);
            if (iReturn == -1)
            {
                errText = "获取操作员签到信息出错。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到", "", iReturn.ToString(), errText), true);//LOG2 输出错误信息
                return -1;
            }
            else if (iReturn == 0)
            {
                errText = "未检索到操作员的签到信息，进行业务操作前请进行【签到】。";
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到", "", iReturn.ToString(), errText), true);
                return -1;
            }

            //该病人是否已经登记医保
            //登记类别，医保(取系统的)，医保（换患者的)，其他 系统的慢病
            Neusoft.HISFC.Models.Registration.Register regTemp = new Neusoft.HISFC.Models.Registration.Register();
            // A positive result means a stored registration was found, 0 means none was found, and
            // a negative value is a lookup error; the three branches below follow that.
            int retGetRegInfo = this.localManager.GetRegPatientInfo(patient.ID, patient.Pact.ID, ref regTemp);
            //判断是否在医保登记
            if (retGetRegInfo > 0)//匹配到数据
            {
                //返回医保卡号（可能没有对照的还是身份证号）
                patient.SSN = regTemp.SSN;

                // The system code is copied onto the patient first, so the CPU and IP headers
                // below, which read it from the patient, carry the stored value.
                patient.SIMainInfo.SysCodeForSIPlat = regTemp.SIMainInfo.SysCodeForSIPlat;

                // The stored card type picks the query: "CPU" uses 2100, "IP" uses 2150 and "NONE"
                // uses 1400.
                string tradeType = regTemp.SIMainInfo.Fund.Name;
                BizInParam inParam = new BizInParam();
                if (tradeType == "CPU")
                {
                    string strInParem = Convert.MyGetProcessInParamHeaderForPlat(
                            hospitalInfo.ID,
                            this.localManager.Operator.ID,
                            ProcessFunctionEnum.居民基本信息查询2100.ToString(),
                            sign.SigninBizCycleNO,
                            patient.SIMainInfo.SysCodeForSIPlat);
                    // The CPU and IP queries send only the header and the "^" + isConnectValid
                    // tail, with no field block.
                    inParam.SetFormatString(strInParem + "^" + isConnectValid);
                }
                else if (tradeType == "IP")
                {
                    string strInParem = Convert.MyGetProcessInParamHeaderForPlat(
                        hospitalInfo.ID,
                        this.localManager.Operator.ID,
                        ProcessFunctionEnum.门诊IP卡基本信息查询2150.ToString(),
                        sign.SigninBizCycleNO,
                        patient.SIMainInfo.SysCodeForSIPlat);
                    inParam.SetFormatString(strInParem + "^" + isConnectValid);
                }
                else if (tradeType == "NONE")
                {
                    string strInParem = Convert.MyGetProcessInParamHeaderForPlat(
                        hospitalInfo.ID,
                        this.localManager.Operator.ID,
                        ProcessFunctionEnum.查询取患者基本信息1400.ToString(),
                        sign.SigninBizCycleNO,
                        regTemp.SIMainInfo.SysCodeForSIPlat);
                    string errInfo = "";
                    // The NONE query sends a level Two block of four fields: the SSN just copied
                    // from the registration, two empty fields, and the value GetMedicareXztypeInfo
                    // derives from the stored insurance info.
                    Interface.MakeParameter(Interface.EnumParameterLevel.Two, false, ref errInfo, patient.SSN, "", "", GetMedicareXztypeInfo(regTemp.SIMainInfo));

                    inParam.SetFormatString(strInParem + errInfo + "^" + isConnectValid);
                }

                System.Text.StringBuilder bufOutParam = new System.Text.StringBuilder(2048);
                //调业务处理函数
                iReturn = Interface.BUSINESS_HANDLE(inParam.ToString(), bufOutParam);
                
                // The same empty-reply and return-code checks as the cancel methods, in the same
                // order.
                if (bufOutParam.Length == 0 || bufOutParam.ToString(0, 1) == "^")
                {
                    errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + bufOutParam.ToString();
                    return -1;
                }
                //以下是对返回值的处理
                //出错
                if (iReturn != 0)
                {
                    errText = bufOutParam.ToString();
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "读取信息", inParam.ToString(), iReturn.ToString(), errText), true);
                    return -1;
                }

                BizOutParam outParam = new BizOutParam();

                outParam.SetFormatString(bufOutParam.ToString());

                //返回参数，患者信息
                patient.SIMainInfo.Memo = outParam.Parameter;
                // The raw reply line in Memo is what gets split below, and the card type is stored
                // on the patient for later reading and registration lookup.
                patient.SIMainInfo.Fund.Name = tradeType;//为读IC卡传值保存，查询登记表用
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "读取信息", inParam.ToString(), iReturn.ToString(), bufOutParam.ToString()), false);
            }
            else if (retGetRegInfo == 0)
            {
                // With no stored registration, the operator picks the read method in the dialog;
                // the handler is wired once and the form is cleared before each use.
                InitFrmReadInfoChoosen();
                frmReadInfoChoosen.Clear();
                // The dialog is given the current patient before it is shown.
                frmReadInfoChoosen.PatientOld = patient;

                // On OK the dialog's read kind is converted into the card-type name, and its info
                // line becomes the Memo that is parsed below.
                if (frmReadInfoChoosen.ShowDialog() == DialogResult.OK)
                {
                    patient.SIMainInfo.Fund.Name = Convert.ConvertReadInfoKind(frmReadInfoChoosen.ReadInfokind);//为读IC卡传值保存，查询登记表用
                    patient.SIMainInfo.Memo = frmReadInfoChoosen.ReadInfoLine; // ReadInfoLine;
                }
                else
                {
                    // Closing the dialog without OK cancels the lookup.
                    errText = "请重新选择患者！";
                    return -1;
                }

            }
            else
            {
                // A negative lookup result passes the manager's error text on to the caller.
                errText = localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "获取登记信息", "", iReturn.ToString(), this.localManager.Err), true);
                return -1;
            }
            // Memo is split on '|'; the highest index read is 30, so the line needs at least 31
            // fields or array indexing throws.
            string[] retQ = Interface.SplitString(patient.SIMainInfo.Memo, '|');
            //返回参数，患者信息
            patient.SSN = retQ[0];
            // The field mapping is fixed by position: 0 SSN, 1 treatment flag, 2 ID card, 5
            // nationality, 6 birthday, 8 person type, 9 area code, 11 registration number, 12
            // insured state, 17 individual balance, 27 admission count, 30 unit name; the other
            // positions are ignored.
            patient.SIMainInfo.Corporation.ID = retQ[1];//待遇标识
            patient.IDCard = retQ[2];
            patient.Nationality.ID = retQ[5];
            // The birthday text goes through Interface.ConvertDateTime before NConvert turns it
            // into a DateTime.
            patient.Birthday = NConvert.ToDateTime(Interface.ConvertDateTime(retQ[6]));
            patient.SIMainInfo.PersonType.ID = retQ[8];
            patient.SIMainInfo.RegNo = retQ[11];
            patient.SIMainInfo.SiState = retQ[12];
            patient.SIMainInfo.AreaCode = retQ[9];
            patient.SIMainInfo.Corporation.Name = retQ[30];
            // Balance and admission count are converted from text with NConvert, the framework's
            // conversion helpers.
            patient.SIMainInfo.IndividualBalance = NConvert.ToDecimal(retQ[17]);
            patient.SIMainInfo.InHosTimes = NConvert.ToInt32(retQ[27]);
            // 1 means the patient fields were filled from the info line.
            return 1;
        }

        #endregion

        #endregion

        #region 交易逆向方法实现部分
        private void InitFrmReadInfoChoosen()
        {
            // The flag makes the setup run only once; repeating it would attach the ReadInfoEvent
            // handler again, and the handler would then run once per extra subscription.
            if (!this.isInitedFrmReadInfoChoosen)
            {
                this.frmReadInfoChoosen.IsProcessInner = true;
                // The handler is attached only inside this one-time block, so a single
                // subscription is ever made.
                this.frmReadInfoChoosen.ReadInfoEvent += new frmReadInfoChoosen.ReadInfoEventHandle(frmReadInfoChoosen_ReadInfoEvent);
                this.isInitedFrmReadInfoChoosen = true;
            }
        }

        private void frmReadInfoChoosen_ReadInfoEvent(object sender, Enum读取基本信息类别 kind, ReadInfoEventArgs args)
        {

        }

        #endregion
    }

}
