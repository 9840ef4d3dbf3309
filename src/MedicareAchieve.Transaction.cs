/*
 * Registers an outpatient visit with the medical insurance centre and wraps the remote calls in a
 * commit/rollback protocol. UploadRegInfoOutpatient makes sure a connection exists through
 * InitSIConnectioin, reads the operator sign-in record and allocates an upload number. It then
 * collects visit details in a dialog, sends the registration through
 * Process.Interface.BUSINESS_HANDLE, queues a matching cancel request in rollBackLine and finally
 * writes the local record. Commit discards the queued cancel requests, while Rollback sends them
 * newest first and may queue local follow-up updates in finallyProcessLine, which Disconnect
 * applies and then clears. The calls share isInitedSIConnection, hospitalInfo, HISworkname,
 * errText and the two queues.
 */
namespace SyleLor
{
    using Neusoft.FrameWork.Function;
    using Neusoft.FrameWork.Models;
    using Neusoft.HISFC.BizProcess.Interface.FeeInterface;
    using Neusoft.HISFC.Models.Registration;
    using Neusoft.HISFC.Models.SIInterface;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using SyleLor.Process.Logic;
    using SyleLor.Process.Logic.Model;
    using SyleLor.Process.Controls.Outpatient;
    using Convert = SyleLor.Process.Logic.Convert;

    /// <summary>
    /// 医保流程接口
    /// </summary>
    public partial class MedicareAchieve : IMedcare, IMedcareTranscation
    {
        #region IMedcare成员

        /// <summary>
        /// 门诊登记
        /// </summary>
        /// <param name="r">门诊挂号信息实体</param>
        /// <returns></returns>
        public int UploadRegInfoOutpatient(Register r)
        {
            // When isReg is off, the method returns 1, so the caller treats registration as done
            // without contacting the centre.
            if (!this.isReg)
            {
                return 1;
            }

            // Connects lazily on first use. InitSIConnectioin reports through
            // isInitedSIConnection, so the flag is checked again after the call instead of its
            // return value, and any path that leaves the flag false ends here with -1.
            if (this.isInitedSIConnection == false)
            {
                string message = "";
                this.InitSIConnectioin(ref message);
                if (this.isInitedSIConnection == false)
                {
                    this.errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }

            #region 数据
            // 医保上传门诊号
            string pcNo = "";
            #endregion

            #region 获取操作员签到信息
            // The sign-in record supplies SigninBizCycleNO, which goes into both the registration
            // and the cancel request headers and is stored in AnotherCity.ID.
            Sign sign = new Sign();
            int iReturn = this.localManager.GetSignInfo(ref sign);
            if (iReturn == -1)
            {
                this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", iReturn.ToString(), this.errText), true);
                return -1;
            }
            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", iReturn.ToString(), sign.ToString()), false);
            #endregion

            // Assigned before the upload number is created, so Register already holds this patient
            // even if a later step returns -1.
            this.Register = r;
            #region 获取医保上传门诊号

            // CreateSIPID fills pcNo. The same value becomes ProceatePcNo and User01 and is later
            // sent as the 住院号 field of both the registration and the cancel request.
            iReturn = this.localManager.CreateSIPID(ref pcNo);
            if (iReturn == -1)
            {
                this.errText = "生成医保上传门诊号出错！";
                return -1;
            }
            r.SIMainInfo.ProceatePcNo = pcNo;
            r.SIMainInfo.User01 = pcNo;
            #endregion

            #region 显示登记信息框，收集病种等信息

            NeuObject medicalType = null;//就诊类型
            NeuObject diagInfo = null;//诊断信息
            NeuObject medicalSY = null;//门特类型
            NeuObject medicalGS = null;//门特类型
            // Prepares the dialog for this contract (r.Pact.ID), hides the diagnosis area and
            // clears earlier input before showing it modally.
            this.InitFrmRegInfo(false, r.Pact.ID);
            this.frmOutpatientRegInfo.Patient = r;
            this.frmOutpatientRegInfo.IsDiagnoseShow = false;
            this.frmOutpatientRegInfo.ClearShow();
            DialogResult dg = this.frmOutpatientRegInfo.ShowDialog();
            // Any result other than OK returns -1 before anything reaches the centre, so nothing
            // is queued for rollback.
            if (dg == DialogResult.OK)
            {
                medicalType = this.frmOutpatientRegInfo.SelectedMedicalTreatment;
                diagInfo = this.frmOutpatientRegInfo.SelectedInDiagnose;
                medicalSY = this.frmOutpatientRegInfo.SelectedMedicalSY;
                medicalGS = this.frmOutpatientRegInfo.SelectedMedicalGS;

                // Each selection is optional, and a null one leaves the matching SIMainInfo fields
                // as they were. The single chosen diagnosis fills the in, out and clinic diagnosis
                // fields alike.
                if (diagInfo != null)
                {
                    r.SIMainInfo.InDiagnose.ID = diagInfo.ID;
                    r.SIMainInfo.InDiagnose.Name = diagInfo.Name;
                    r.SIMainInfo.OutDiagnose.ID = diagInfo.ID;
                    r.SIMainInfo.OutDiagnose.Name = diagInfo.Name;
                    r.SIMainInfo.ClinicDiagNose = diagInfo.Name;
                }
                if (medicalType != null)
                {
                    r.SIMainInfo.MedicalType.ID = medicalType.ID;
                    r.SIMainInfo.MedicalType.Name = medicalType.Name;
                }
                if (medicalSY != null)
                {
                    // A one-character code is left-padded to two digits, so "3" becomes "03";
                    // longer codes are kept as they are.
                    if (medicalSY.ID.Length == 1)
                    {
                       
                        r.SIMainInfo.MedicalType.User01 = medicalSY.ID.PadLeft(2, '0');
                       
                    }
                    else
                    {
                        r.SIMainInfo.MedicalType.User01 = medicalSY.ID;
                    }
                    r.SIMainInfo.MedicalType.User02 = medicalSY.Name;
                }
                // If both medicalSY and medicalGS are chosen, medicalGS is applied second and
                // overwrites User01 and User02.
                if (medicalGS != null)
                {
                    if (medicalGS.ID.Length == 1)
                    {
                        r.SIMainInfo.MedicalType.User01 = medicalGS.ID.PadLeft(2, '0');
                    }
                    else
                    {
                        r.SIMainInfo.MedicalType.User01 = medicalGS.ID;
                    }
                    r.SIMainInfo.MedicalType.User02 = medicalGS.Name;
                }
                r.SIMainInfo.OperInfo = this.localManager.Operator;
                // The database time becomes both the operation time and the visit in-time.
                r.SIMainInfo.OperDate = this.localManager.GetDateTimeFromSysDateTime();
                r.PVisit.InTime = r.SIMainInfo.OperDate;

            }
            else
            {
                this.errText = "请重新选择登记信息。";
                return -1;
            }
            #endregion

            #region 门诊登记
            // The request header carries the hospital code set in InitSIConnectioin, the operator
            // id, the 门急诊登记 business code, the sign-in cycle number and the platform system code.
            string inPara = Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, localManager.Operator.ID, ((int)Convert.ENUM_SI_BizCode.门急诊登记).ToString(),
                    sign.SigninBizCycleNO, r.SIMainInfo.SysCodeForSIPlat);

            // The list is addressed by casting each enum member to int, so the position of each
            // field in the request follows the enum's order.
            List<string> inPut = Convert.ConvertEnumToIndexStringList(EnumInIndex2210门诊住院登记.门诊住院流水号0);
            inPut[(int)EnumInIndex2210门诊住院登记.住院号] = r.SIMainInfo.ProceatePcNo;//住院号
            inPut[(int)EnumInIndex2210门诊住院登记.就诊类型] = r.SIMainInfo.MedicalType.ID;//就诊类型
            // Only the date part of SeeDate is sent. Six zeros are appended, giving a 14-character
            // timestamp at midnight.
            inPut[(int)EnumInIndex2210门诊住院登记.门诊时间_入院时间] = r.DoctorInfo.SeeDate.ToString("yyyyMMdd") + "000000";//入院时间（门诊时间）
            inPut[(int)EnumInIndex2210门诊住院登记.住院诊断编码_门诊诊断编码] = r.SIMainInfo.InDiagnose.ID;//入院诊断编码（门诊诊断编码）
            inPut[(int)EnumInIndex2210门诊住院登记.住院诊断名称_门诊诊断名称] = r.SIMainInfo.InDiagnose.Name;//入院诊断名称（门诊诊断名称）
            inPut[(int)EnumInIndex2210门诊住院登记.出院诊断编码] = "";//出院诊断编码
            inPut[(int)EnumInIndex2210门诊住院登记.科室名称] = r.DoctorInfo.Templet.Dept.Name;//科室名称
            inPut[(int)EnumInIndex2210门诊住院登记.床号_房间号] = r.PVisit.PatientLocation.Bed.ID;//床号（房间号）
            inPut[(int)EnumInIndex2210门诊住院登记.生成医生代码] = r.DoctorInfo.Templet.Doct.ID;//生成医生代码
            inPut[(int)EnumInIndex2210门诊住院登记.生成医生姓名] = r.DoctorInfo.Templet.Doct.Name;//生成医生姓名
            inPut[(int)EnumInIndex2210门诊住院登记.医师职称] = "0";//医师职称
            inPut[(int)EnumInIndex2210门诊住院登记.专家号脉] = "0";//专家号脉
            inPut[(int)EnumInIndex2210门诊住院登记.挂号员] = this.localManager.Operator.Name;
            inPut[(int)EnumInIndex2210门诊住院登记.公民身份证号码] = r.SSN;//公民身份证号码
            // HISworkname is chosen from the hospital code inside InitSIConnectioin, so it is
            // filled only after a connection attempt has reached that branch.
            inPut[(int)EnumInIndex2210门诊住院登记.医疗就诊号_门诊上传号] = HISworkname;//医疗就诊号（门诊上传号）
            inPut[(int)EnumInIndex2210门诊住院登记.门诊诊断名称] = r.SIMainInfo.ClinicDiagNose;//门诊诊断名称
            inPut[(int)EnumInIndex2210门诊住院登记.房屋编码] = r.PVisit.PatientLocation.Room;//房屋编码

            inPut[(int)EnumInIndex2210门诊住院登记.外伤标记] = "";
            // These two fields copy MedicalType.User01, the padded code taken from the dialog,
            // only when the visit type equals Ghost or Births respectively. Otherwise they are
            // sent empty.
            inPut[(int)EnumInIndex2210门诊住院登记.孕产妇接受生育方式代码] = r.SIMainInfo.MedicalType.ID==((Int32)SIMedicaltype.Ghost).ToString()?r.SIMainInfo.MedicalType.User01:"";
            inPut[(int)EnumInIndex2210门诊住院登记.出生医学证号码] = "";
            inPut[(int)EnumInIndex2210门诊住院登记.计划生育服务证号码] = "";
            inPut[(int)EnumInIndex2210门诊住院登记.出生医院] = "";
            inPut[(int)EnumInIndex2210门诊住院登记.发生计划生育费用类别] = "";
            inPut[(int)EnumInIndex2210门诊住院登记.生育类别] = "";
            inPut[(int)EnumInIndex2210门诊住院登记.生育子女序号] = r.SIMainInfo.MedicalType.ID == ((Int32)SIMedicaltype.Births).ToString() ? r.SIMainInfo.MedicalType.User01 : "";

            string par = "";
            // MakeParameter joins the field array at level Three into par. The header, par, "^"
            // and isConnectValid are then concatenated into the full request.
            Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref par, inPut.ToArray());//得到2210上传参数
            BizInParam pzin = new BizInParam();
            pzin.SetFormatString(inPara + par + "^" + isConnectValid);//组装门诊上传外部系统完整参数

            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "门诊登记传入参数", pzin.ToString(), "1", ""), false);

            StringBuilder sbOut = new StringBuilder(2048);

            // BUSINESS_HANDLE returns a status code and writes the centre's response text into
            // sbOut.
            iReturn = Process.Interface.BUSINESS_HANDLE(pzin.ToString(), sbOut);//尝试上传读取处理结果

            // An empty response, or one starting with "^", counts as failure even when iReturn is
            // 0. This check runs first, so its message wins over the non-zero-code branch.
            if (sbOut.Length == 0 || sbOut.ToString(0, 1) == "^")
            {
                this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + sbOut.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊登记失败", pzin.ToString(), iReturn.ToString(), sbOut.ToString()), true);
                return -1;
            }
            else if (iReturn != 0)
            {
                this.errText = sbOut.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊登记失败", pzin.ToString(), iReturn.ToString(), sbOut.ToString()), true);
                return -1;
            }
            else
            {

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊登记成功", pzin.ToString(), iReturn.ToString(), sbOut.ToString()), false);

                BizOutParam bizOut = new BizOutParam();
                bizOut.SetFormatString(sbOut.ToString());

                #region 处理回参

                //对回参进行分割处理
                string[] result = Process.Interface.SplitString(bizOut.Parameter, '|');

                // Response values are stored as follows: BizSeqNO becomes ApplySequence, the
                // request's HISBizSeqNO goes to AnotherCity.Name, and the first '|' field becomes
                // RegisterID. The three cost amounts are reset to zero.
                r.SIMainInfo.ApplySequence = bizOut.BizSeqNO;
                r.SIMainInfo.BusinessSequence = "";//业务流水号
                r.SIMainInfo.AnotherCity.ID = sign.SigninBizCycleNO;//业务周期记录号
                r.SIMainInfo.AnotherCity.Name = pzin.HISBizSeqNO;//HIS业务流水号
                r.SIMainInfo.RegisterID = result[0];//挂号编码
                r.SIMainInfo.OwnCost = 0M;//自付金额
                r.SIMainInfo.PubCost = 0M;//统筹支付金额
                r.SIMainInfo.PayCost = 0M;//帐户支付金额

                #endregion

                #region 保存回滚对象

                // The cancel request is built now from the values just returned, so a later
                // Rollback can undo the registration without the register object.
                BizInParam pzinCancel = new BizInParam();
                string inParaCancel = Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, localManager.Operator.ID, ((int)Convert.ENUM_SI_BizCode.门急诊登记撤销).ToString(),
                    sign.SigninBizCycleNO, r.SIMainInfo.SysCodeForSIPlat);

                // The cancel identifies the registration by RegisterID, the upload number, the
                // visit type and AnotherCity.Name, which is the HIS sequence number of the
                // registration request.
                List<string> inPutCancel = Convert.ConvertEnumToIndexStringList(EnumInIndex2240登记挂号撤销.就诊登记ID0);
                //被撤销的登记业务生成的交易流水号
                inPutCancel[(int)EnumInIndex2240登记挂号撤销.就诊登记ID] = r.SIMainInfo.RegisterID;
                inPutCancel[(int)EnumInIndex2240登记挂号撤销.住院号] = r.SIMainInfo.ProceatePcNo;
                inPutCancel[(int)EnumInIndex2240登记挂号撤销.操作员姓名] = localManager.Operator.Name;
                inPutCancel[(int)EnumInIndex2240登记挂号撤销.病人类型] = r.SIMainInfo.MedicalType.ID;
                inPutCancel[(int)EnumInIndex2240登记挂号撤销.业务交易流水号] = r.SIMainInfo.AnotherCity.Name;
                string parCancel = "";
                Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref parCancel, inPutCancel.ToArray());//得到2240上传参数

                pzinCancel.SetFormatString(inParaCancel + parCancel + "^" + isConnectValid);//组装门诊上传外部系统完整参数

                // An entry is queued only after a successful upload. If the local insert below
                // fails, the entry stays queued, so the caller's Rollback can still cancel the
                // registration at the centre. Commit clears it.
                this.rollBackLine.Add(pzinCancel);//保存回滚数据

                #endregion

                #region 写入门诊医保登记信息
                // The next settlement number is the stored maximum for this register plus one, so
                // a maximum of "2" gives "3".
                string BalNo = this.localManager.GetMaxBalNo(r.ID);
                BalNo = (NConvert.ToInt32(BalNo) + 1).ToString();

                r.SIMainInfo.IsBalanced = false;//是否结算
                r.SIMainInfo.IsValid = true;//是否有效
                r.SIMainInfo.BalNo = BalNo;//结算序号

                // On failure the method returns -1 with localManager.Err in errText, even though
                // the registration already exists at the centre at this point.
                iReturn = this.localManager.InsertSIInMainInfo(r, "1");//写入d表（门诊医保登记关系表）

                if (iReturn == -1)
                {
                    this.errText = this.localManager.Err;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "门诊登记", "插入医保表登记参数", iReturn.ToString(), this.localManager.Err), true);
                    return -1;
                }
                else
                {
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "门诊登记", "插入医保表登记参数", iReturn.ToString(), "门诊登记成功。"), false);
                    return 1;
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Splits Memo on '|' and returns the field at index 14 only when it equals "410". Any
        /// other value, or a Memo with 15 or fewer fields, gives an empty string. For example, 16
        /// fields with "410" at index 14 return "410".
        /// </summary>
        private string GetMedicareXztypeInfo(SIMainInfo sIMainInfo)
        {
            string[] infos = sIMainInfo.Memo.Split('|');
            string xztype = string.Empty;
            if (infos != null && infos.Length > 15)
                xztype = infos[14];

            if (xztype != "410")
                xztype = string.Empty;
            return xztype;
        }
        #endregion

        #region IMedcareTranscation 成员

        /// <summary>
        /// Does nothing. Cancel requests are queued by each business method at the moment its
        /// remote call succeeds.
        /// </summary>
        public void BeginTranscation()
        {

        }

        /// <summary>
        /// Clears rollBackLine so the recorded cancel requests can no longer be sent.
        /// finallyProcessLine is left untouched.
        /// </summary>
        public long Commit()
        {
            this.rollBackLine.Clear();
            return 1;
        }

        /// <summary>
        /// Returns the result of InitSIConnectioin, which is -1 or 1. The message text is dropped.
        /// </summary>
        public long Connect()
        {
            string message = "";
            int iReturn = this.InitSIConnectioin(ref message);
            return iReturn;
        }

        /// <summary>
        /// 初始化医保中心连接
        /// </summary>
        /// <returns></returns>
        private int InitSIConnectioin(ref string message)
        {
            #region 连接初始化

            // Reads IS_CONN from HNSIPlatform.INI in the application path. A missing or empty
            // value, or "1", means the connection must be initialised; any other value skips
            // initialisation.
            string strIsConnect = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("PROCESS_SETTING", "IS_CONN", Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");

            if (string.IsNullOrEmpty(strIsConnect))
            {
                this.isNeedInitSIConnection = true;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "配置文件", "需要初始化连接", "1", ""), false);
            }
            else if (strIsConnect == "1")
            {
                this.isNeedInitSIConnection = true;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "配置文件。", "1：需要初始化连接", "1", ""), false);
            }
            else
            {
                this.isNeedInitSIConnection = false;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "配置文件。", strIsConnect + "：不需要初始化连接", "1", ""), false);
            }

            if (this.isNeedInitSIConnection == true)
            {
                #region 初始化医保连接参数

                // Initialisation happens at most once per instance. Once isInitedSIConnection is
                // true, later calls skip straight to the result.
                if (this.isInitedSIConnection == false)
                {
                    string strHosCode = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("LOCAL", "HOSCODE",
                        Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");
                    string strHosName = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("LOCAL", "HOSNAME",
                        Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");

                    // The hospital code is required, while the hospital name may be empty. Without
                    // a code, the method returns -1 before INIT is called.
                    if (string.IsNullOrEmpty(strHosCode))
                    {
                        this.errText = "请配置好配置文件HNSIPlatform.INI文件中医院编码后再进行业务操作。";
                        this.isInitedSIConnection = false;

                        Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "配置文件", "", "-1", this.errText), true);
                        return -1;
                    }
                    else
                    {
                        this.hospitalInfo.ID = strHosCode;//医院编码
                        this.hospitalInfo.Name = strHosName;//医院名称

                        // HISworkname depends only on the hospital code: the two listed codes get
                        // one name, and every other code gets the other.
                        if (hospitalInfo.ID == "100003" || hospitalInfo.ID == "900005")
                        {
                            this.HISworkname = "Neusoft";//医院工作号名称
                        }
                        else
                        {
                            this.HISworkname = "HISDV";//医院工作号名称
                        }

                        Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "配置文件。", "", "1", this.hospitalInfo.ToString()), false);
                    }

                    StringBuilder errInfo = new StringBuilder(1024);
                    // INIT writes any error text into errInfo, which is handed back through
                    // message in every case. A non-zero return leaves the connection marked as not
                    // initialised and copies the text into errText.
                    int iReturn = Process.Interface.INIT(errInfo, "", "");


                    #region 初始化HIS系统方式的医保中心连接参数
                    
                    message = errInfo.ToString();
                    if (iReturn != 0)
                    {
                        this.isInitedSIConnection = false;
                        this.errText = message;
                        Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "连接医保", "", iReturn.ToString(), message), true);
                    }
                    else
                    {
                        this.isInitedSIConnection = true;
                        Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "连接医保", "", iReturn.ToString(), "连接医保成功。"), false);
                    }
                    #endregion
                    
                }
                #endregion
            }
            #endregion

            // Returns -1 only when initialisation is required and not achieved. If IS_CONN is "0",
            // for example, it returns 1 without connecting and without setting
            // isInitedSIConnection.
            return this.isNeedInitSIConnection && !this.isInitedSIConnection ? -1 : 1;
        }

        /// <summary>
        /// Applies the local updates that Rollback deferred, choosing the action by each entry's
        /// ID. Each update has its own try block, so one failure does not stop the rest, and the
        /// method returns 1 whatever happens.
        /// </summary>
        public long Disconnect()
        {
            int iReturn = 0;
            foreach (BizParam item in this.finallyProcessLine)
            {
                switch (item.ID)
                {
                    case "FKEY_UPDATE_REG_BIZSEQNO":
                        #region 更新登记交易流水号

                        try
                        {
                            // Keys "0" to "4" are passed in numeric order, as set by Rollback's
                            // registration branch.
                            iReturn = this.localManager.UpdateSIMainInfoRegBizSeqNO(item["0"], item["1"], item["2"], item["3"], item["4"]);
                            if (iReturn == -1)
                            {
                                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "业务结束处理", "更新报审单号，出错", iReturn.ToString(), this.localManager.Err), true);
                            }
                            else
                            {
                                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "业务结束处理", "更新报审单号，成功", iReturn.ToString(), "成功"), true);
                            }
                        }
                        catch (Exception exp)
                        {
                            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "业务结束处理", "更新报审单号，异常", "-1", exp.Message), true);
                        }
                        #endregion
                        break;
                    case "FKEY_UPDATE_BALANCE_BIZSEQNO":
                        #region 更新结算交易流水号

                        try
                        {
                            // Keys go in the order 0, 1, 2, 6, 5, 3, 4. Keys 3 and 4 hold the
                            // cancel response's sequence and cycle numbers set by Rollback's
                            // settlement branch; the other keys are Memo fields.
                            iReturn = this.localManager.UpdateSIMainInfoBalanceBizSeqNO(item["0"], item["1"], item["2"], item["6"], item["5"], item["3"], item["4"]);
                            if (iReturn == -1)
                            {
                                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "业务结束处理", "更新结算交易流水号信息，出错", iReturn.ToString(), this.localManager.Err), true);
                            }
                            else
                            {
                                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "业务结束处理", "更新结算交易流水号信息，成功", iReturn.ToString(), "成功"), true);
                            }
                        }
                        catch (Exception exp)
                        {
                            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "业务结束处理", "更新结算交易流水号信息，异常", "-1", exp.Message), true);
                        }
                        #endregion

                        break;
                    default:
                        break;
                }
            }
            // The queue is cleared even when updates failed, because failures are only logged.
            this.finallyProcessLine.Clear();
            return 1;
        }

        /// <summary>
        /// With nothing queued, the method returns 1 without touching the connection.
        /// </summary>
        public long Rollback()
        {
            if (this.rollBackLine.Count > 0)
            {
                // A failed reconnect is only logged, and the queued requests are still sent.
                if (this.isInitedSIConnection == false)
                {
                    string message = "";
                    this.InitSIConnectioin(ref message);

                    if (this.isInitedSIConnection == false)
                    {
                        Loger.Loger.Log("回滚时初始化连接不成功", true);
                    }
                }
                // sbOut is created once and reused for every queued request.
                StringBuilder sbOut = new StringBuilder(2048);
                int iReturn = 0;
                long rollbackReturn = 1;
                BizInParam pzin = null;
                // Walks from the newest entry to the oldest, so the most recent operation is
                // cancelled first.
                for (int i = this.rollBackLine.Count - 1; i >= 0; i--)
                {
                    pzin = this.rollBackLine[i];
                    iReturn = Process.Interface.BUSINESS_HANDLE(pzin.ToString(), sbOut);//尝试上传读取处理结果

                    // An empty response only sets errText. Only a non-zero iReturn marks the
                    // rollback as failed, and the loop goes on with the remaining entries either
                    // way.
                    if (sbOut.Length == 0 || sbOut.ToString(0, 1) == "^")
                    {
                        this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + sbOut.ToString();
                    }

                    if (iReturn != 0)
                    {
                        rollbackReturn = -1;
                        Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "回滚撤消失败", pzin.ToString(), iReturn.ToString(), sbOut.ToString()), true);
                    }
                    else
                    {
                        BizOutParam bizOut = new BizOutParam();
                        bizOut.SetFormatString(sbOut.ToString());
                        string[] result = Process.Interface.SplitString(bizOut.Parameter, '|');
                        // After a successful cancel, registration and settlement entries that have
                        // the matching Name and a non-empty Memo queue a BizParam for Disconnect.
                        // It combines Memo fields with the cancel response's BizSeqNO and
                        // BizCyclyNO.
                        if (pzin.ProcessKind == ((int)Convert.ENUM_SI_BizCode.门急诊登记).ToString())
                        {
                            #region 门诊登记
                            if (pzin.Name == "FKEY_UPDATE_REG_BIZSEQNO")
                            {
                                if (!string.IsNullOrEmpty(pzin.Memo))
                                {
                                    BizParam bc = new BizParam();
                                    bc.ID = "FKEY_UPDATE_REG_BIZSEQNO";
                                    try
                                    {
                                        // The Memo must have at least five '|' fields, since index
                                        // 4 is read. A shorter Memo throws, which is caught and
                                        // logged, and no update is queued.
                                        string[] parts = Process.Interface.SplitString(pzin.Memo, '|');
                                        bc.SetParam("0", parts[0]);//医院门诊号
                                        bc.SetParam("2", bizOut.BizSeqNO);//业务流水号
                                        bc.SetParam("3", bizOut.BizCyclyNO);//业务周期记录号
                                        bc.SetParam("1", parts[1]);//发生医疗服务机构标记
                                        bc.SetParam("4", parts[4]);//收费员代码
                                        this.finallyProcessLine.Add(bc);
                                    }
                                    catch (Exception exp)
                                    {
                                        Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "更新登记交易流水号信息", pzin.Memo, "-1", "赋值数据出现异常。" + exp.Message), true);
                                    }
                                }
                            }
                            #endregion
                        }
                        else if (pzin.ProcessKind == ((int)Convert.ENUM_SI_BizCode.收费结算).ToString())
                        {
                            #region 结算
                            if (pzin.Name == "FKEY_UPDATE_BALANCE_BIZSEQNO")
                            {
                                if (!string.IsNullOrEmpty(pzin.Memo))
                                {
                                    BizParam bc = new BizParam();
                                    bc.ID = "FKEY_UPDATE_BALANCE_BIZSEQNO";
                                    try
                                    {
                                        // This Memo must have at least seven '|' fields, since
                                        // index 6 is read; otherwise the exception is logged and
                                        // nothing is queued.
                                        string[] parts = Process.Interface.SplitString(pzin.Memo, '|');
                                        bc.SetParam("2", parts[2]);//交易业务编码
                                        bc.SetParam("1", parts[1]);
                                        bc.SetParam("5", parts[5]);
                                        bc.SetParam("3", bizOut.BizSeqNO);//业务流水号
                                        bc.SetParam("4", bizOut.BizCyclyNO);//业务周期记录号
                                        bc.SetParam("6", parts[6]);//发生医疗服务机构标记
                                        bc.SetParam("0", parts[0]);//病人ID
                                        this.finallyProcessLine.Add(bc);
                                    }
                                    catch (Exception exp)
                                    {
                                        Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "更新结算交易流水号信息", pzin.Memo, "-1", "赋值数据出现异常。" + exp.Message), true);
                                    }
                                }
                            }
                            #endregion
                        }
                        else if (pzin.ProcessKind == ((int)Convert.ENUM_SI_BizCode.医保数据上传).ToString())
                        {
                            #region 数据上传
                            // For a data-upload entry, the fourth '|' field of Parameter is used
                            // as the person id whose upload flag UpdateSIUploadFlagto2 resets. Any
                            // failure is only logged.
                            try
                            {
                                //撤消数据上传时需要更新标志为待上传状态
                                string[] parts = pzin.Parameter.Split('|');
                                string personId = parts[3].ToString();
                                int flagReturn = this.localManager.UpdateSIUploadFlagto2(personId);
                                if (flagReturn == -1)
                                {
                                    this.errText = this.localManager.Err;
                                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "更新上传标记失败", "", iReturn.ToString(), this.localManager.Err), true);
                                }
                            }
                            catch (Exception)
                            {
                                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "更新上传标记失败", "", iReturn.ToString(), this.localManager.Err), true);
                            }
                            #endregion
                        }
                        Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "回滚撤消成功", pzin.ToString(), iReturn.ToString(), sbOut.ToString()), false);
                    }
                }
                // The queue is cleared after every entry has been tried. The method returns -1 if
                // any cancel returned a non-zero code, otherwise 1.
                this.rollBackLine.Clear();
                return rollbackReturn;
            }
            return 1;
        }

        #endregion
    }
}
