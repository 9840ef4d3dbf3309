/*
 * Sends medical-insurance center requests and reads the results, using the state shared across
 * this partial class: the connection flag, `errText`, `localManager`, `hospitalInfo` and
 * `isConnectValid`. `YBSendFee` and `ReadIdCardInfo` follow the same path. Each makes sure the
 * center connection is up, loads the operator's sign-in record, and builds a platform header from
 * the hospital ID, operator ID, function code and sign-in cycle number. It then calls
 * `BUSINESS_HANDLE` and checks the reply. Both return 1 on success or -1 with `errText` set.
 * `Ybsendinparam` builds a three-level parameter string, and the `IMedcareTranscation` members
 * look up numbers through `localManager`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management;
using SyleLor.Process.Logic;
using SyleLor.Process.Logic.Model;
using Convert = SyleLor.Process.Logic.Convert;
using Interface = SyleLor.Process.Interface;
namespace SyleLor
{
    /// <summary>
    /// MedicareAchieve<br></br>
    /// [功能描述: 医保监管平台接口业务实现类]<br></br>
    /// </summary>
    public partial class MedicareAchieve : Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcare, Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcareTranscation
    {
        /// <summary>
        /// 交易确认
        /// </summary>
        /// <param name="inparamstr">输入参数字串</param>
        /// <returns>1成功 -1失败</returns>
        public int YBSendFee(string inparamstr, string syscode)
        {
            #region 医保中心连接初始化
            // The connection is tried once lazily. If `InitSIConnectioin` still leaves the flag
            // false, the call fails without reaching the center, and `tmpErr` is discarded.
            if (!isInitedSIConnection)
            {
                string tmpErr = "";
                InitSIConnectioin(ref tmpErr);
                if (!isInitedSIConnection)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }
            #endregion

            #region 前置过程

            #region 获取签到信息,出参sign
            Sign sign = new Sign();
            // `GetSignInfo` returns -1 on a lookup error and 0 when no sign-in exists; any other
            // value counts as found. The cycle number from `sign` is needed in the request header
            // below.
            int iret = this.localManager.GetSignInfo(ref sign);

            if (iret == -1)
            {
                this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", iret, errText), true);
                return -1;
            }
            else if (iret == 0)
            {
                this.errText = "未检索签到信息。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "未检索签到信息。", "", iret, sign), false);
                return -1;
            }

            #endregion

            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", iret, sign), false);

            // The function code is passed as the literal "2450" together with the caller's
            // `syscode`. `ReadIdCardInfo` instead uses an enum value and an empty system code.
            string bizpublicinparam = Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, "2450",
                sign.SigninBizCycleNO,syscode);

            BizInParam bizinparam = new BizInParam();
            // The request is the header, then the caller's payload, then "^" and the
            // `isConnectValid` flag.
            bizinparam.SetFormatString(bizpublicinparam + inparamstr + "^" + this.isConnectValid);
            System.Text.StringBuilder outparam = new System.Text.StringBuilder(2048);
            // The center writes its reply into `outparam`. The initial capacity of 2048 only sizes
            // the builder's buffer.
            int returnvalue = Interface.BUSINESS_HANDLE(bizinparam.ToString(), outparam);
            // The length test short-circuits before `Substring(0, 1)`, so an empty reply never
            // reaches the substring call. A reply starting with "^" is treated as empty even when
            // `returnvalue` is 0.
            if (outparam.Length == 0 || outparam.ToString().Substring(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因："+outparam.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算确认", bizinparam.ToString(), returnvalue, outparam), true);
                return -1;
            }
            else if (returnvalue != 0)
            {
                // On a nonzero return code, the center's raw reply becomes the error text shown to
                // the caller.
                this.errText = outparam.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "请求结算确认", bizinparam.ToString(), returnvalue, outparam), true);
                return -1;
            }
            else
            {
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "请求结算确认", bizinparam.ToString(), returnvalue, outparam), false);
                return 1;
            }
            #endregion
        }


        /// <summary>
        /// 组织医保中心业务确入参
        /// </summary>
        /// <param name="balanceId">结算序号</param>
        /// <param name="InpatientNo">住院号</param>
        /// <param name="InvoiceNo">发票号</param>
        /// <param name="operName">操作员姓名</param>
        /// <param name="BizCycleNo">当前周期号</param>
        /// <param name="paramIn">入参</param>
        public void Ybsendinparam(string balanceId, string InpatientNo, string InvoiceNo, string operName, string BizCycleNo,string syscode, ref string paramIn)
        {
            // The time is read once, so the two stamps below always share the same instant.
            DateTime now = this.localManager.GetDateTimeFromSysDateTime();
            //业务输入
            List<string> sendinlist = Convert.ConvertEnumToIndexStringList(EnumInIndex2450请求结算.就诊流水号0);
            sendinlist[0] = InpatientNo;
            // `Millisecond` is appended without padding. For example, 45 ms adds "45" after the
            // 14-digit stamp, so the value's length varies with the millisecond count.
            sendinlist[1] = "Y" + now.ToString("yyyyMMddHHmmss") + now.Millisecond.ToString();
            // This is the same stamp as index 1 without the "Y" prefix. Only indices 0–3 are set;
            // any other entries keep what `ConvertEnumToIndexStringList` produced.
            sendinlist[2] = now.ToString("yyyyMMddHHmmss") + now.Millisecond.ToString();
            sendinlist[3] = operName;

            Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref paramIn, sendinlist.ToArray());
        }
        #region IMedcare 成员

        /// <summary>
        /// Queries the center for the resident's basic information and copies ID number, name, sex
        /// and birthday into the ref arguments. They are assigned only when the whole call
        /// succeeds.
        /// </summary>
        public int ReadIdCardInfo(ref string IdNo, ref string strName, ref string sex, ref string birthday)
        {
            try
            {
                #region 医保中心连接初始化
                if (!isInitedSIConnection)
                {
                    string tmpErr = "";
                    InitSIConnectioin(ref tmpErr);
                    if (!isInitedSIConnection)
                    {
                        this.errText = "未连接医保网络，不能进行业务操作。";
                        return -1;
                    }
                }
                #endregion

                #region 前置过程

                #region 获取签到信息,出参sign
                Sign sign = new Sign();
                int iret = this.localManager.GetSignInfo(ref sign);

                if (iret == -1)
                {
                    this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到", "", iret, errText), true);
                    return -1;
                }
                else if (iret == 0)
                {
                    this.errText = "未检索到操作员的签到信息，进行业务操作前请进行【签到】。";
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到", "", iret, errText), true);
                    return -1;
                }

                #endregion

                // An empty system code is passed because this query has no business payload.
                string bizpublicinparam = Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, ProcessFunctionEnum.居民基本信息查询2100,
                    sign.SigninBizCycleNO,"");

                BizInParam bizinparam = new BizInParam();
                // Only the header and the connection flag are sent; no fields are appended.
                bizinparam.SetFormatString(bizpublicinparam + "^" + this.isConnectValid);
                string strReturn = string.Empty;
                System.Text.StringBuilder outparam = new System.Text.StringBuilder(2048);
                iret = Interface.BUSINESS_HANDLE(bizinparam.ToString(), outparam);
                if (outparam.Length == 0 || outparam.ToString().Substring(0, 1) == "^")
                {
                    this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outparam.ToString();
                    return -1;
                }
                else if (iret != 0)
                {
                    this.errText = outparam.ToString();
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "读取信息", bizinparam.ToString(), iret, errText), true);
                    return -1;
                }
                else
                {
                    // `BizOutParam` parses the raw reply, and its `Parameter` holds the
                    // '|'-separated fields read below.
                    BizOutParam bizoutpam = new BizOutParam();
                    bizoutpam.SetFormatString(outparam.ToString());
                    strReturn = bizoutpam.Parameter;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "读取信息", bizinparam.ToString(), iret, outparam), false);
                }
                #endregion

                // Fields 2, 3, 4 and 6 are read by position. A reply with fewer fields throws an
                // index exception, which the catch turns into -1.
                string[] tempStr = Interface.SplitString(strReturn, '|');

                IdNo = tempStr[2];
                strName = tempStr[3];
                // Only "1" maps to "M"; every other value, including an empty field, maps to "F".
                sex = tempStr[4] == "1" ? "M" : "F";
                birthday = Interface.ConvertDateTime(tempStr[6]);

            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, becomes the error message.
                this.errText = ex.ToString();
                return -1;
            }
            return 1;
        }

        #endregion

        #region IMedcareTranscation 成员

        public string GetInpatientNO(string idno)
        {
            string InpatientNO = string.Empty;
            // The lookup's return value is ignored, so a failed or empty lookup yields an empty
            // string unless `localManager` assigns something else.
            localManager.GetInpatientNO(idno, ref InpatientNO);
            return InpatientNO;
        }

        public string GetRegistrationNO(string idno)
        {
            string RegistrationNO = string.Empty;
            // This works like `GetInpatientNO`: the result stays empty unless `GetRegisterNO`
            // fills it.
            localManager.GetRegisterNO(idno, ref RegistrationNO);
            return RegistrationNO;
        }

        #endregion

    }
}
