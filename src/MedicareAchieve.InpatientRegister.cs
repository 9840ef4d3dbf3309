/*
 * Registers an inpatient with the medical insurance center and records the registration locally.
 * UploadRegInfoInpatient first makes sure the insurance connection and the operator's sign-in
 * exist. It then shows the inpatient registration dialog, whose lists InitFrmRegInfo loads once
 * per instance, and copies the chosen diagnosis, medical type and fee category onto the patient.
 * It derives a per-admission serial from the patient ID and the last stored serial, sends the
 * registration request through Process.Interface.BUSINESS_HANDLE, and copies the returned IDs onto
 * patient.SIMainInfo. Finally it builds the matching cancellation request, adds it to rollBackLine
 * and inserts the local record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SyleLor.Loger;
using System.Windows.Forms;
using SyleLor.Process.Logic;

namespace SyleLor
{
    /// <summary>
    /// 医保接口实现
    /// </summary>
    public partial class MedicareAchieve : Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcare, Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcareTranscation
    {
        #region IMedcareTranscation 成员

        /// <summary>
        /// 住院登记
        /// </summary>
        /// <param name="patient"></param>
        /// <returns></returns>
        public int UploadRegInfoInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient)
        {
            #region 基础检查

            // Returns 1 only when both the center registration and the local insert succeed; every
            // other path returns -1 with errText holding the reason. If the connection flag is
            // false, one reconnect attempt is made and the flag is read again, and a still-missing
            // connection stops the method before any dialog or request.
            if (!this.isInitedSIConnection)
            {
                string tempErr = "";
                // The error text from the reconnect attempt is discarded; only the connection flag
                // decides whether to go on.
                this.InitSIConnectioin(ref tempErr);
                if (!isInitedSIConnection)
                {
                    errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }
            }

            SyleLor.Process.Logic.Model.Sign sign = new SyleLor.Process.Logic.Model.Sign();

            // GetSignInfo fills sign and returns -1 on error, 0 when no sign-in is found, and a
            // positive value otherwise. sign.SigninBizCycleNO is later placed in both the
            // registration header and the cancellation header, so a missing sign-in has to stop
            // the method here.
            int intReturn = localManager.GetSignInfo(ref sign);
            if (intReturn == -1)
            {
                this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", intReturn.ToString(), this.errText), true);
                return -1;
            }
            else if (intReturn == 0)
            {
                this.errText = "未检索到操作员签到信息。" + this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", intReturn.ToString(), this.errText), true);
                return -1;
            }
            else
            {
                // Success is logged with the flag false, as on the other success paths, while the
                // failure paths pass true.
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", intReturn.ToString(), sign.ToString()), false);
            }

            #endregion

            #region 准备数据 和 界面数据
            // These hold the dialog's four selections. Each may be null, and only the non-null
            // ones are copied onto the patient. InitFrmRegInfo(true, ...) loads the inpatient
            // dialog's lists before it is shown.
            Neusoft.FrameWork.Models.NeuObject myMedicalTreatment = null;
            Neusoft.FrameWork.Models.NeuObject myMedicalSY = null;
            Neusoft.FrameWork.Models.NeuObject myInDiagnose = null;
            Neusoft.FrameWork.Models.NeuObject myMedicalGS = null;

            //初始化窗体
            InitFrmRegInfo(true, patient.Pact.ID);
            //赋值
            this.frmInpatientRegInfo.Patient = patient;
            this.frmInpatientRegInfo.IsDiagnoseShow = true;
            // ClearShow is called before every showing, while Clear runs only once, inside
            // InitFrmRegInfo.
            this.frmInpatientRegInfo.ClearShow();
            DialogResult result = this.frmInpatientRegInfo.ShowDialog();
            // Any result other than OK, such as closing the dialog, ends the method with -1 before
            // anything is sent or stored.
            if (result == DialogResult.OK)
            {
                myMedicalTreatment = this.frmInpatientRegInfo.SelectedMedicalTreatment;
                myInDiagnose = this.frmInpatientRegInfo.SelectedInDiagnose;
                myMedicalSY = this.frmInpatientRegInfo.SelectedMedicalSY;
                myMedicalGS = this.frmInpatientRegInfo.SelectedMedicalGS;

                if (myInDiagnose != null)
                {
                    patient.SIMainInfo.InDiagnose.ID = myInDiagnose.ID;
                    patient.SIMainInfo.InDiagnose.Name = myInDiagnose.Name;

                    // The single admission diagnosis is also written as the discharge diagnosis
                    // and as the clinic diagnosis name. Field 23 of the request later reads
                    // ClinicDiagNose.
                    patient.SIMainInfo.OutDiagnose.ID = myInDiagnose.ID;
                    patient.SIMainInfo.OutDiagnose.Name = myInDiagnose.Name;
                    patient.SIMainInfo.ClinicDiagNose = myInDiagnose.Name;
                }
                if (myMedicalTreatment != null)
                {

                    patient.SIMainInfo.MedicalType.ID = myMedicalTreatment.ID;
                    patient.SIMainInfo.MedicalType.Name = myMedicalTreatment.Name;
                }
                if (myMedicalSY != null)
                {
                    // A one-character code is left-padded to two digits, so "3" becomes "03";
                    // longer codes are kept as they are.
                    if (myMedicalSY.ID.Length == 1)
                    {
                        patient.SIMainInfo.MedicalType.User01 = myMedicalSY.ID.PadLeft(2, '0');
                    }
                    else
                    {
                        patient.SIMainInfo.MedicalType.User01 = myMedicalSY.ID;
                    }
                    patient.SIMainInfo.MedicalType.User02 = myMedicalSY.Name;
                        
                }
                // Both fee categories write the same User01 and User02 fields. When both a
                // maternity and a work-injury category are selected, the work-injury one is
                // assigned last and is the one that remains.
                if (myMedicalGS != null)
                {
                    if (myMedicalGS.ID.Length == 1)
                    {
                        patient.SIMainInfo.MedicalType.User01 = myMedicalGS.ID.PadLeft(2,'0');
                    }
                    else
                    {
                        patient.SIMainInfo.MedicalType.User01 = myMedicalGS.ID;
                    }
                    patient.SIMainInfo.MedicalType.User02 = myMedicalGS.Name;
                }

                // A non-empty SysCode from frmReadInfoChoosen replaces the patient's platform
                // system code; when it is empty, the existing value is kept. That code goes into
                // both request headers.
                if (!string.IsNullOrEmpty(this.frmReadInfoChoosen.SysCode))
                {
                    patient.SIMainInfo.SysCodeForSIPlat = this.frmReadInfoChoosen.SysCode;
                }

                patient.SIMainInfo.OperInfo = this.localManager.Operator;
                patient.SIMainInfo.OperDate = this.localManager.GetDateTimeFromSysDateTime();
            }
            else
            {
                errText = "请重新选择登记信息。";
                return -1;
            }
            #endregion

            #region 检查本地住院登记标志
            Neusoft.HISFC.Models.RADT.PatientInfo patientBrief = null;
            string outpatientNO = string.Empty;
            int intCount = 0;//标志当前住院号的住院次数
            decimal intMaxCount = 0;//最大的次数 
            // GetRegPatientInfoALL looks up an existing local insurance registration for this
            // patient ID and pact. A positive return means one was found and patientBrief holds
            // it; its SIMainInfo.User01 carries the last serial that this method stored.
            intReturn = this.localManager.GetRegPatientInfoALL(patient.ID, patient.Pact.ID, ref patientBrief);
            if (intReturn > 0)
            {
                //如果已经登记，找到最大的序号
                if (string.IsNullOrEmpty(patientBrief.SIMainInfo.User01.ToString()))
                {
                    // A found record without a stored serial starts the sequence at "01".
                    outpatientNO = patient.ID + "01";
                }
                else
                {
                    intCount = patientBrief.SIMainInfo.User01.ToString().Length;
                    // The last two characters of the stored serial are read as a number and
                    // incremented. For example, with patient ID "A100" and a stored serial
                    // "A10003", "03" gives 4.
                    intMaxCount = Neusoft.FrameWork.Function.NConvert.ToDecimal(patientBrief.SIMainInfo.User01.ToString().Substring(intCount - 2)) + 1;
                    // Values below 10 are padded to two digits, giving "A10004". From 10 on, the
                    // number is appended as it is, so a stored "A10012" gives "A10013".
                    if (intMaxCount < 10)
                    {
                        outpatientNO = patient.ID + intMaxCount.ToString().PadLeft(2, '0');
                    }
                    else
                    {
                        outpatientNO = patient.ID + intMaxCount.ToString();
                    }
                }
            }
            else
            {
                // When no local registration is found, the first serial is the patient ID plus
                // "01".
                outpatientNO = patient.ID + "01";
            }
            #endregion

            #region  住院登记
            ////门诊住院流水号|0-门诊1-住院|医院登记时间|病种编码（慢性病|门特的病种编码）|病种名称|医院自编病种编码|医院自编病种名称|
            ////科室编码|床位号|医院登记人员代码|医院登记人员姓名|工伤标志|子女医保卡号码|生育类别|门诊检查费合计|药品费合计|填报医保审核标识|
            ////填报医保审核人|填报医保审核日期|就诊ID|14周岁以下患儿的出生日期|医院等级编码|医院等级名称|科室名称|身份证号
            ////医院所在地行政区划代码|诊断|病房的房间号|病区编码|病区名称|医疗类别|病情|出院建议|城乡标志|操作员姓名
            ////特殊人群统筹类别|转诊标志|注明克休人员类别|医学生育类别|子女医保卡号码|生育类别|^备用字段^备用字段
            Process.Logic.Model.BizInParam bizIn = new SyleLor.Process.Logic.Model.BizInParam();

            // The header carries the hospital ID, the operator ID, the registration business code,
            // the sign-in cycle number and the platform system code. The same builder, called with
            // the cancellation code, makes the rollback header below.
            string inputString2210 = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID,
                this.localManager.Operator.ID,
                ((int)Constant.ProcessBusinessTypeCode.住院登记).ToString(),
                sign.SigninBizCycleNO,
                patient.SIMainInfo.SysCodeForSIPlat);

            // The list is built from the registration parameter enum, and indexes 0 to 24 are
            // filled below, so it must hold at least 25 entries or the indexer throws. Field 13
            // takes User01 only when the medical type is maternity ordinary inpatient, and field
            // 19 takes it only when the type is work-injury ordinary inpatient; otherwise both
            // fields are empty.
            List<string> parmetStringList = Process.Logic.Convert.ConvertEnumToIndexStringList(SyleLor.Process.Logic.EnumInIndex2210门诊住院登记.门诊住院流水号0);
            //门诊住院流水号
            parmetStringList[0] = outpatientNO;
            //0-门诊1-住院
            parmetStringList[1] = patient.SIMainInfo.MedicalType.ID;
            //医院登记时间
            parmetStringList[2] = patient.PVisit.InTime.ToString("yyyyMMddHHmmss");
            //病种编码（慢性病|门特的病种编码）
            parmetStringList[3] = patient.SIMainInfo.InDiagnose.ID;
            //病种名称
            parmetStringList[4] = patient.SIMainInfo.InDiagnose.Name;
            //医院自编病种编码
            parmetStringList[5] = "";
            //医院自编病种名称
            parmetStringList[6] = patient.PVisit.PatientLocation.Dept.Name;
            //科室编码
            parmetStringList[7] = patient.PVisit.PatientLocation.Bed.ID;
            //床位号
            parmetStringList[8] = this.localManager.Operator.ID;
            //医院登记人员代码
            parmetStringList[9] = this.localManager.Operator.Name;
            //医院登记人员姓名
            parmetStringList[10] = "0";
            //工伤标志
            parmetStringList[11] = "0";
            //医院所在地行政区划代码	    
            parmetStringList[20] = this.localManager.Operator.Name;
            //身份证号
            parmetStringList[21] = patient.SSN;
            //科室名称	
            parmetStringList[22] = this.HISworkname;
            //诊断
            parmetStringList[23] = patient.SIMainInfo.ClinicDiagNose;
            //病房的房间号	                   
            parmetStringList[24] = patient.PVisit.PatientLocation.Room;

            //病区编码
            parmetStringList[12] = "";
            //病区名称
            parmetStringList[13] = patient.SIMainInfo.MedicalType.ID == ((int)Enum医疗类别_住院.生育普通住院).ToString() ? patient.SIMainInfo.MedicalType.User01 : "";
            //医疗类别
            parmetStringList[14] = "";
            //病情
            parmetStringList[15] = "";
            //出院建议
            parmetStringList[16] = "";
            //城乡标志
            parmetStringList[17] = "";
            //操作员姓名
            parmetStringList[18] = "";
            //特殊人群统筹类别	 
            parmetStringList[19] = patient.SIMainInfo.MedicalType.ID == ((int)Enum医疗类别_住院.工伤普通住院).ToString() ? patient.SIMainInfo.MedicalType.User01 : "";

            string inputString = "";

            // MakeParameter joins the field list at parameter level Three into inputString, which
            // starts empty and is filled through ref.
            Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref inputString, parmetStringList.ToArray());

            // The full request is the header, then the joined fields, then "^" and isConnectValid.
            // The rollback request below uses the same layout.
            bizIn.SetFormatString(inputString2210 + inputString + "^" + this.isConnectValid);

            // The request is logged before it is sent, so it appears in the log even when the call
            // then fails.
            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "住院登记传入参数", bizIn.ToString(), "1", ""), false);

            StringBuilder returnString = new StringBuilder(2048);
            // BUSINESS_HANDLE writes the center's reply into returnString. A non-zero return is
            // treated as failure, and the reply is read on both the failure and the success paths.
            intReturn = Process.Interface.BUSINESS_HANDLE(bizIn.ToString(), returnString);

            // This check runs before the return-code check, so an empty reply, or one whose first
            // character is "^", fails with the empty-reply message whatever the code was. On an
            // empty builder the || stops before ToString(0, 1), which would otherwise throw.
            if (returnString.Length == 0 || returnString.ToString(0, 1) == "^")
            {
                errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + returnString.ToString();
                return -1;
            }

            if (intReturn != 0)
            {
                // With a non-zero code, the reply text itself becomes errText.
                this.errText = returnString.ToString();
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院登记", bizIn.ToString(), intReturn.ToString(), returnString.ToString()), true);
                return -1;
            }
            #endregion

            #region 转换出参
            SyleLor.Process.Logic.Model.BizOutParam bizOut = new SyleLor.Process.Logic.Model.BizOutParam();
            bizOut.SetFormatString(returnString.ToString());
            // The reply is parsed into bizOut, and its Parameter part is split on '|'. outParm[0]
            // goes to RegisterID, [1] to PFeeID and [2] to Official_logo, so the parameter part
            // needs at least three fields or the indexing throws.
            string[] outParm = Process.Interface.SplitString(bizOut.Parameter, '|');

            //就诊登记ID（20位】
            //门诊号NVARCHAR(20) （20位）
            //住院号NVARCHAR(20)  （20位）
            //患者ID地区码NVARCHAR(2)  （2位）

            patient.SIMainInfo.ApplySequence = bizOut.BizSeqNO;                   //就诊登记ID（20位】
            patient.SIMainInfo.BusinessSequence = "";
            // AnotherCity serves as storage here: its ID holds the sign-in cycle number, and its
            // Name holds the HISBizSeqNO read from bizIn.
            patient.SIMainInfo.AnotherCity.ID = sign.SigninBizCycleNO;                     //就诊登记ID（20位】
            patient.SIMainInfo.AnotherCity.Name = bizIn.HISBizSeqNO;                       //门诊号NVARCHAR(20) （20位）
            patient.SIMainInfo.RegisterID = outParm[0];                        //住院号NVARCHAR(20)  （20位）
            patient.SIMainInfo.Official_logo = outParm[2];                     //患者ID地区码NVARCHAR(2)  （2位）                
            patient.SIMainInfo.PFeeID = outParm[1];                             //业务流水号      

            Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院登记传出参数", bizIn.ToString(), intReturn.ToString(), bizOut.ToString()), false);

            SyleLor.Process.Logic.Model.BizInParam bizInRollBack = new SyleLor.Process.Logic.Model.BizInParam();

            string inputStringRollBack = "";
            string inputStringHeader = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID,
                this.localManager.Operator.ID,
                ((int)Constant.ProcessBusinessTypeCode.住院登记撤销).ToString(),
                sign.SigninBizCycleNO,
                patient.SIMainInfo.SysCodeForSIPlat);

            // The cancellation request is built from the registration just made: the RegisterID
            // from the reply, the same serial outpatientNO, the operator name, the medical type,
            // and the bizIn.HISBizSeqNO that the registration request carried.
            List<string> parmetStringList2 = Process.Logic.Convert.ConvertEnumToIndexStringList(SyleLor.Process.Logic.EnumInIndex2240登记挂号撤销.就诊登记ID0);
            parmetStringList2[0] = patient.SIMainInfo.RegisterID;
            parmetStringList2[1] = outpatientNO;
            parmetStringList2[2] = this.localManager.Operator.Name;
            parmetStringList2[3] = patient.SIMainInfo.MedicalType.ID;
            parmetStringList2[4] = bizIn.HISBizSeqNO;

            Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref inputStringRollBack, parmetStringList2.ToArray());

            bizInRollBack.SetFormatString(inputStringHeader + inputStringRollBack + "^" + this.isConnectValid);
            // The cancellation request is only built and added to rollBackLine here; this method
            // itself does not send it.
            rollBackLine.Add(bizInRollBack);

            Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "回滚设置住院登记撤消", bizInRollBack.ToString(), "1", ""), false);
            #endregion

            #region 插入本地信息
            //判断插入大平台返回的病人信息
            string strMaxBalanNum = localManager.GetMaxBalNo(patient.ID);

            //先写出来后台预算的这次住院号，到时候后台预算的返回就可以拿到一共住了几次院
            strMaxBalanNum = (Neusoft.FrameWork.Function.NConvert.ToInt32(strMaxBalanNum) + 1).ToString();

            // BalNo is the largest stored balance number for the patient plus one, so "3" becomes
            // "4". The record is inserted as valid and not yet balanced, and User01 keeps
            // outpatientNO so that the next registration can continue the serial.
            patient.SIMainInfo.IsBalanced = false;
            patient.SIMainInfo.IsValid = true;
            patient.SIMainInfo.BalNo = strMaxBalanNum;
            patient.SIMainInfo.User01 = outpatientNO; //住院次数写入里面
            // InsertSIInMainInfo with "1" writes the local insurance record. A return of -1 is
            // failure; any other value counts as success, and the method then returns 1.
            intReturn = this.localManager.InsertSIInMainInfo(patient, "1");
            if (intReturn == -1)
            {
                this.errText = this.localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "住院登记", "插入医保表", intReturn.ToString(), this.localManager.Err), true);
                return -1;
            }
            else
            {
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "住院登记", "插入医保表", intReturn.ToString(), "住院登记成功。"), false);
                return 1;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// 加载前端界面
        /// </summary>
        /// <param name="isInpatientFrmRegInfo">门诊或住院</param>
        /// <param name="pactCode">合同单位编码</param>
        private void InitFrmRegInfo(bool isInpatientFrmRegInfo, string pactCode)
        {
            // Fills the inpatient or outpatient registration dialog's lists from localManager and
            // from enums, hooks the dialog's selection event, and clears the dialog. This happens
            // only once per dialog because of the isInited flags, so the lists stay those loaded
            // for the pactCode of the first call and the handler is attached only once.
            System.Collections.ArrayList patientDiagList, medicalTreatmentList, medicalSYList, medicalGSList, diagnoseListApprove;

            int intReturn = 0;

            if (isInpatientFrmRegInfo)
            {
                //初始化住院登记界面    
                if (!isInitedInpatientFrmRegInfo)
                {
                    //加载疾病诊断
                    patientDiagList = this.localManager.GetDiagnoseList(pactCode);
                    // Diagnoses are loaded by pact code; the inpatient and outpatient dialogs each
                    // make their own call.
                    frmInpatientRegInfo.DiagnoseList = patientDiagList;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "疾病诊断", "", "1", "疾病诊断加载成功。" + patientDiagList.Count.ToString()), false);

                    //加载医疗类别
                    medicalTreatmentList = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(SyleLor.Process.Logic.Enum医疗类别_住院.普通住院);
                    // Each choice list is built by ConvertEnumToHISArray from an enum member,
                    // which selects the enum whose members are listed.
                    frmInpatientRegInfo.MedicalTreatmentList = medicalTreatmentList;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "医疗类别", "", "1", "医疗类别加载成功。" + medicalTreatmentList.Count.ToString()), false);

                    //加载生育费用类别
                    medicalSYList = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(SyleLor.Process.Logic.Enum生育费用类别.产前检查);
                    frmInpatientRegInfo.MedicalSYList = medicalSYList;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "生育费用类别", "", "1", "生育费用类别加载成功。" + medicalSYList.Count.ToString()), false);

                    //加载工伤费用类别
                    medicalGSList = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(SyleLor.Process.Logic.Enum工伤费用类别.工伤医疗);
                    frmInpatientRegInfo.MedicalGSList = medicalGSList;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "工伤费用类别", "", "1", "工伤费用类别加载成功。" + medicalGSList.Count.ToString()), false);

                    frmInpatientRegInfo.Clear();
                    frmInpatientRegInfo.SelectItemChanagedEvent += new Process.Controls.Inpatient.frmRegInfo.SelectItemChanagedEventHandle(frmInpatientRegInfo_SelectItemChanagedEvent);
                    isInitedInpatientFrmRegInfo = true;
                }
            }
            else
            {
                #region 门诊登记
                //初始化门诊登记界面    
                if (!isInitedOutpatientFrmRegInfo)
                {
                    //加载疾病诊断
                    patientDiagList = this.localManager.GetDiagnoseList(pactCode);
                    frmOutpatientRegInfo.DiagnoseList = patientDiagList;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "疾病诊断", "", "1", "疾病诊断加载成功。" + patientDiagList.Count.ToString()), false);

                    //加载门诊 开立慢特病的病种
                    diagnoseListApprove = this.localManager.GetDiagnoseListApprove(pactCode);
                    frmOutpatientRegInfo.DiagnoseListApprove = diagnoseListApprove;
                    intReturn = 0;
                    // The approved special-disease list may be null, and the logged count is then
                    // 0.
                    if (diagnoseListApprove != null)
                    {
                        intReturn = diagnoseListApprove.Count;
                    }
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "门诊特病诊断", "", "1", "门诊特病诊断加载成功。" + intReturn.ToString()), false);
                    //加载医疗类别
                    medicalTreatmentList = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(SyleLor.Process.Logic.Enum医疗类别_门诊.普通门诊);
                    frmOutpatientRegInfo.MedicalTreatmentList = medicalTreatmentList;


                    //加载生育费用类别
                    medicalSYList = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(SyleLor.Process.Logic.Enum生育费用类别.产前检查);
                    frmOutpatientRegInfo.MedicalSYList = medicalSYList;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "医疗类别", "", "1", "医疗类别加载成功。" + medicalTreatmentList.Count.ToString()), false);

                    //加载工伤费用类别
                    medicalGSList = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(SyleLor.Process.Logic.Enum工伤费用类别.工伤医疗);
                    frmOutpatientRegInfo.MedicalGSList = medicalGSList;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "工伤费用类别", "", "1", "工伤费用类别加载成功。" + medicalGSList.Count.ToString()), false);

                    frmOutpatientRegInfo.SelectItemChanagedEvent += new Process.Controls.Outpatient.frmRegInfo.SelectItemChanagedEventHandle(frmOutpatientRegInfo_SelectItemChanagedEvent);


                    frmOutpatientRegInfo.Clear();
                    isInitedOutpatientFrmRegInfo = true;
                }
                #endregion
            }
        }

        /// <summary>
        /// 门诊界面事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pateint"></param>
        /// <param name="medicalTreatmentType"></param>
        /// <param name="selectKind"></param>
        void frmOutpatientRegInfo_SelectItemChanagedEvent(object sender, Neusoft.HISFC.Models.Registration.Register pateint, Neusoft.FrameWork.Models.NeuObject medicalTreatmentType, SyleLor.Process.Controls.Outpatient.frmRegInfo.EnumSelectItem selectKind)
        {
            if (selectKind == SyleLor.Process.Controls.Outpatient.frmRegInfo.EnumSelectItem.MedicalTreatment)
            {
            }
            else
            {
            }
        }

        /// <summary>
        /// 住院界面事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pateint"></param>
        /// <param name="selectItem"></param>
        /// <param name="selectKind"></param>
        void frmInpatientRegInfo_SelectItemChanagedEvent(object sender, Neusoft.HISFC.Models.RADT.PatientInfo pateint, Neusoft.FrameWork.Models.NeuObject selectItem, SyleLor.Process.Controls.Inpatient.frmRegInfo.EnumSelectItem selectKind)
        {
            if (selectKind == SyleLor.Process.Controls.Inpatient.frmRegInfo.EnumSelectItem.MedicalTreatment)
            {
            }
        }
    }
}
