/*
 * Reads an outpatient's medical-insurance record, sends inpatient diagnosis changes to the
 * insurance center, registers discharge from the outpatient side, and works out a pre-settlement
 * from local data alone. Each method that talks to the center follows the same path. It makes sure
 * the connection is initialised and loads the operator's sign-in record through localManager. It
 * then builds a request string from a Convert header, Interface.MakeParameter values and a
 * trailer, and passes it to Interface.BUSINESS_HANDLE. A reply that is empty or starts with '^'
 * counts as failure before the return code is checked. Failures put a message into the shared
 * errText and return -1, and Loger records requests and replies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Neusoft.FrameWork.Function;
using SyleLor.Process;
using SyleLor.Process.Logic;
using SyleLor.Process.Logic.Model;
using SyleLor.Process.Controls;
using Convert = SyleLor.Process.Logic.Convert;

namespace SyleLor
{
    /// <summary>
    /// Achieve
    /// </summary>
    public partial class MedicareAchieve : Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcare, Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcareTranscation
    {
        #region 接口已经实现的方法（已完成）

        /// <summary>
        /// 读取患者医保信息（门诊）
        /// </summary>
        /// <param name="r">挂号实体</param>
        /// <returns>1 成功 0 取消操作 -1 失败或未实现</returns>
        public int GetRegInfoOutpatient(Neusoft.HISFC.Models.Registration.Register r)
        {
            // When isReadOrNo is false the method reports success at once, leaves r unchanged and
            // contacts nothing.
            if (!isReadOrNo)
            {
                return 1;
            }

            // The connection is set up lazily. InitSIConnectioin is expected to set
            // isInitedSIConnection, so the flag is tested again afterwards, and a failed setup
            // ends the call with -1 before any request is built.
            if (!isInitedSIConnection)
            {
                string sOut = "";
                InitSIConnectioin(ref sOut);

                if (!isInitedSIConnection)
                {
                    errText = "未连接医保网络，不能进行业务操作。";

                    return -1;
                }
            }

            #region 检查操作员签到状态

            //==================================================

            Sign sign = new Sign();

            // GetSignInfo fills sign, whose SigninBizCycleNO goes into every request header below.
            // A result of -1 means the lookup failed and 0 means the operator has no sign-in
            // record; both stop the method with -1 and are logged as errors.
            int iRe = localManager.GetSignInfo(ref sign);

            if (iRe == -1)
            {
                errText = "获取操作员签到信息出错。" + localManager.Err;

                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到", "", iRe.ToString(), errText), true);

                return -1;
            }
            
            if (iRe == 0)
            {
                errText = "未检索到操作员的签到信息，进行业务操作前请进行【签到】。";

                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到", "", iRe.ToString(), errText), true);

                return -1;
            }

            //==================================================

            #endregion

            if (!string.IsNullOrEmpty(r.SSN))
            {
                #region 读取方式为“无卡读取”

                // A non-empty SSN means the patient is read from the center without a card. rOld
                // receives the registration stored for r.ID and r.Pact.ID, and its fund name
                // chooses which request is sent.
                Neusoft.HISFC.Models.Registration.Register rOld = new Neusoft.HISFC.Models.Registration.Register();

                #region 取得老病人登记时传输数据

                // Only -1 counts as failure here; any other result carries on with whatever rOld
                // holds.
                iRe = localManager.GetRegPatientInfo(r.ID, r.Pact.ID, ref rOld);

                if (iRe == -1)
                {
                    errText = localManager.Err;

                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "获取登记信息", "", iRe.ToString(), localManager.Err), true);

                    return -1;
                }

                #endregion

                #region 调用读取信息接口

                // The contract-unit name stored at registration picks the header code. "CPU" and
                // "IP" send the header alone, while "NONE" and any other name also append the SSN
                // as a level-two parameter.
                string sContractunit = rOld.SIMainInfo.Fund.Name;                                 //合同单位

                BizInParam myInParam = new BizInParam();

                if (sContractunit == "CPU")                                                  //地税城镇
                {
                    // Unlike the other three branches, this header gets an empty string rather
                    // than r.SIMainInfo.SysCodeForSIPlat as its last argument.
                    string head = Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID, "2100", sign.SigninBizCycleNO, "");

                    // Every request in this method has the same layout: header, optional
                    // parameters, then "^" followed by isConnectValid.
                    myInParam.SetFormatString(head + "^" + isConnectValid);
                }
                else if (sContractunit == "IP")                                         //省直机关住院
                {
                    string head = Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID, "2150", sign.SigninBizCycleNO, r.SIMainInfo.SysCodeForSIPlat);

                    myInParam.SetFormatString(head + "^" + isConnectValid);
                }
                else if (sContractunit == "NONE")                                          //三江一农，等其他自定义单位
                {
                    string head = Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID, "1400", sign.SigninBizCycleNO, r.SIMainInfo.SysCodeForSIPlat);

                    string param = "";
                    // After the SSN come two empty values and the value that GetMedicareXztypeInfo
                    // returns for the stored registration's SIMainInfo, not for r.
                    Interface.MakeParameter(Interface.EnumParameterLevel.Two, false, ref param, r.SSN, "", "", GetMedicareXztypeInfo(rOld.SIMainInfo));

                    myInParam.SetFormatString(head + param + "^" + isConnectValid);
                }
                else                                                                    //省直机关门诊
                {
                    // Any contract-unit name other than the three tested above ends up here,
                    // including an empty one.
                    string head = Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID, "2140", sign.SigninBizCycleNO, r.SIMainInfo.SysCodeForSIPlat);

                    string param = "";
                    Interface.MakeParameter(Interface.EnumParameterLevel.Two, false, ref param, r.SSN);

                    myInParam.SetFormatString(head + param + "^" + isConnectValid);
                }

                // Output buffer handed to BUSINESS_HANDLE, created with an initial capacity of
                // 2048 characters.
                System.Text.StringBuilder outParam = new System.Text.StringBuilder(2048);

                iRe = Interface.BUSINESS_HANDLE(myInParam.ToString(), outParam);

                // The empty or leading-'^' test runs before iRe is looked at. Such a reply
                // therefore fails with the generic center message even when iRe is 0, and it is
                // not logged.
                if (outParam.Length == 0 || outParam.ToString(0, 1) == "^")
                {
                    errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParam;
                    return -1;
                }

                // A non-zero iRe with a real reply uses the reply text itself as errText and logs
                // the request next to it.
                if (iRe != 0)
                {
                    errText = outParam.ToString();

                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat,
                        "读取信息", myInParam.ToString(), iRe.ToString(), errText), true);

                    return -1;
                }

                BizOutParam myOutParam = new BizOutParam();

                myOutParam.SetFormatString(outParam.ToString());

                // Only the Parameter part of the parsed reply is kept. The shared field mapping
                // after both branches reads the record back from Memo.
                r.SIMainInfo.Memo = myOutParam.Parameter;

                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat,
                    "读取信息", myInParam.ToString(), iRe.ToString(), outParam.ToString()), false);

                #endregion

                #endregion
            }
            else
            {
                #region 读取方式为“弹出窗口数据读取”
                // Without an SSN the operator picks the patient in a dialog. The form is prepared,
                // cleared of any earlier pick and given r before it is shown.
                this.InitFrmReadInfoChoosen();

                frmReadInfoChoosen.Clear();

                frmReadInfoChoosen.ROld = r;

                if (frmReadInfoChoosen.ShowDialog() == DialogResult.OK)
                {
                    // The chosen read kind is turned into a fund name, and the selected line takes
                    // the place of the center reply. Both branches therefore leave a '|'-separated
                    // record in Memo.
                    r.SIMainInfo.Fund.Name = Convert.ConvertReadInfoKind(frmReadInfoChoosen.ReadInfokind);
                    r.SIMainInfo.Memo = frmReadInfoChoosen.ReadInfoLine;
                }
                else
                {
                    // Cancelling the dialog is reported as -1 rather than the 0 the return
                    // description allows.
                    errText = "请重新选择患者！";
                    return -1;
                }

                #endregion
            }

            //== 将数据置入挂号实体中
            string[] out_param = Interface.SplitString(r.SIMainInfo.Memo, '|');

            // The record is split on '|' and read by fixed position up to index 30, so it must
            // hold at least 31 fields. Positions 3, 4, 7, 8 and 13 to 16 are not read here. The
            // SSN in r is overwritten by field 0.
            r.SIMainInfo.SysCodeForSIPlat = out_param[29];
            r.SSN = out_param[0];
            r.SIMainInfo.Corporation.ID = out_param[1];
            r.IDCard = out_param[2];
            r.Nationality.ID = out_param[5];

            if (!string.IsNullOrEmpty(out_param[6]))
            {
                // Field 6 is parsed as yyyyMMdd. A date whose year is 1800 or earlier fails the >
                // 1800 test and leaves r.Birthday as it was. A non-empty value not in that form
                // makes ParseExact throw FormatException out of this method.
                if (DateTime.ParseExact(out_param[6], "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture).Year > 1800)
                {
                    //如果不是1800-01-01之类的转换实体日期，则转换
                    r.Birthday = DateTime.ParseExact(out_param[6], "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                }
            }

            r.SIMainInfo.PersonType.ID = out_param[10];
            r.SIMainInfo.RegNo = out_param[11];
            r.SIMainInfo.SiState = out_param[12];
            r.SIMainInfo.AreaCode = out_param[9];
            r.SIMainInfo.Corporation.Name = out_param[30];

            // Field 17 becomes the individual balance and field 27 the inpatient-stay count, both
            // converted through NConvert.
            r.SIMainInfo.IndividualBalance = NConvert.ToDecimal(out_param[17]);
            r.SIMainInfo.InHosTimes = NConvert.ToInt32(out_param[27]);              //住院次数

            return 1;
        }

        /// <summary>
        /// 判断病人是否为黑名单（门诊）
        /// </summary>
        /// <param name="r">挂号实体</param>
        /// <returns>true 是 false 否</returns>
        public bool IsInBlackList(Neusoft.HISFC.Models.Registration.Register r)
        {
            // The result rests only on CancelRegInfoOutpatient: a result of -1 gives false and any
            // other result gives true.
            if (CancelRegInfoOutpatient(r) == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断病人是否为黑名单（住院）
        /// </summary>
        /// <param name="patient">患者基本信息</param>
        /// <returns>true 是 false 否</returns>
        public bool IsInBlackList(Neusoft.HISFC.Models.RADT.PatientInfo patient)
        {
            // The inpatient overload reports no patient as blacklisted and contacts nothing.
            return false;
        }

        /// <summary>
        /// 是否需要每笔费用收费后都上传
        /// </summary>
        public bool IsUploadAllFeeDetailsOutpatient
        {
            // Returning false means fee details are not uploaded after each single charge.
            get { return false; }
        }

        /// <summary>
        /// 住院出院登记
        /// </summary>
        /// <param name="patient">HisPatient实体</param>
        /// <returns>1 可以办理 0 取消操作 -1 不可办理</returns>
        public int LogoutInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient)
        {
            // Inpatient discharge is allowed without any check or center request.
            return 1;
        }

        /// <summary>
        /// 更新医保的诊断信息
        /// </summary>
        /// <param name="patient">HisPatient实体</param>
        /// <param name="regPatientInfo">传输的病人实体</param>
        /// <returns>1 可以办理 0 取消操作 -1 不可办理</returns>
        public int UpdatePatientInfo(Neusoft.HISFC.Models.RADT.PatientInfo patient, Neusoft.HISFC.Models.RADT.PatientInfo regPatientInfo)
        {
            // Same lazy connection and sign-in checks as the outpatient read, except that a
            // successful sign-in record is also logged here.
            if (!isInitedSIConnection)
            {
                string sOut = "";
                InitSIConnectioin(ref sOut);

                if (!isInitedSIConnection)
                {
                    errText = "未连接医保网络，不能进行业务操作。";

                    return -1;
                }
            }

            #region 检查操作员签到状态

            //==================================================

            Sign sign = new Sign();

            int iRe = localManager.GetSignInfo(ref sign);

            if (iRe == -1)
            {
                errText = "获取操作员签到信息出错。" + localManager.Err;

                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", iRe.ToString(), errText), true);

                return -1;
            }

            if (iRe == 0)
            {
                errText = "未检索到操作员的签到信息，进行业务操作前请进行【签到】。";

                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到", "", iRe.ToString(), errText), true);

                return -1;
            }

            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", iRe.ToString(), sign.ToString()), false);

            //==================================================

            #endregion

            #region 取得公用数据
            //----------------------------------------------------
            System.Collections.ArrayList constList
                = localManager.GetDiagnoseByInpatientList(regPatientInfo.ID, "6666");

            // The doctor's diagnoses are loaded for regPatientInfo.ID with the filter "6666". A
            // null or empty list ends the call, so at least one diagnosis must exist before
            // anything is sent.
            if (constList == null || constList.Count == 0)
            {
                errText = "获取医生诊断信息出错，请录入患者的诊断信息!";
                return -1;
            }


            //如果上面查询不出来则用HIS传过来的出院诊断
            regPatientInfo.SIMainInfo.OutDiagnose.ID = constList.Count >= 1 ? (constList[0] as Neusoft.HISFC.Models.Base.Const).ID : regPatientInfo.SIMainInfo.OutDiagnose.ID;
            regPatientInfo.SIMainInfo.OutDiagnose.Name = constList.Count >= 1 ? (constList[0] as Neusoft.HISFC.Models.Base.Const).Name : regPatientInfo.SIMainInfo.OutDiagnose.Name;

            // Entries two to five fill the disease and apply-type fields as code/name pairs. For
            // example, with three diagnoses, entry 2 fills Disease.User01/User02 and entry 3 fills
            // Disease.User03/Memo, while both ApplyType pairs become empty strings.
            regPatientInfo.SIMainInfo.Disease.User01 = constList.Count >= 2 ? (constList[1] as Neusoft.HISFC.Models.Base.Const).ID : "";
            regPatientInfo.SIMainInfo.Disease.User02 = constList.Count >= 2 ? (constList[1] as Neusoft.HISFC.Models.Base.Const).Name : "";

            regPatientInfo.SIMainInfo.Disease.User03 = constList.Count >= 3 ? (constList[2] as Neusoft.HISFC.Models.Base.Const).ID : "";
            regPatientInfo.SIMainInfo.Disease.Memo = constList.Count >= 3 ? (constList[2] as Neusoft.HISFC.Models.Base.Const).Name : "";

            regPatientInfo.SIMainInfo.ApplyType.User01 = constList.Count >= 4 ? (constList[3] as Neusoft.HISFC.Models.Base.Const).ID : "";
            regPatientInfo.SIMainInfo.ApplyType.User02 = constList.Count >= 4 ? (constList[3] as Neusoft.HISFC.Models.Base.Const).Name : "";

            regPatientInfo.SIMainInfo.ApplyType.User03 = constList.Count >= 5 ? (constList[4] as Neusoft.HISFC.Models.Base.Const).ID : "";
            regPatientInfo.SIMainInfo.ApplyType.Memo = constList.Count >= 5 ? (constList[4] as Neusoft.HISFC.Models.Base.Const).Name : "";


            //----------------------------------------------------
            #endregion


            string return_string = "";
            // These locals are shared by both center requests below.
            string head = "";
            List<string> listParams = null;
            StringBuilder outParam = null;
            BizInParam myInParam = null;

            #region 转到医保端的诊断信息

            // Any platform code other than "5" sends the visit update and then writes the local
            // discharge info. Code "5" skips both, and it also skips the diagnosis block, which
            // needs "0", so nothing at all is sent for it.
            if (regPatientInfo.SIMainInfo.SysCodeForSIPlat != "5")
            {
                head = Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID, "2230", sign.SigninBizCycleNO, regPatientInfo.SIMainInfo.SysCodeForSIPlat);

                // The list must have at least 30 slots because positions 0 to 29 are all written.
                // Slots 24 and 25 take diagnoses six and seven, and the remaining slots without a
                // source are set to empty strings.
                listParams = Convert.ConvertEnumToIndexStringList(EnumInIndex2230登记挂号信息修改.就诊流水号1);

                listParams[0] = regPatientInfo.SIMainInfo.RegisterID;                               //就诊流水号  
                listParams[1] = regPatientInfo.SIMainInfo.User01;                                   //医保操作员
                listParams[2] = regPatientInfo.SIMainInfo.InDiagnose.Memo;                          //入院诊断名称
                listParams[3] = regPatientInfo.PVisit.PatientLocation.Dept.Name;                    //病人病区名称
                listParams[4] = regPatientInfo.PVisit.PatientLocation.Bed.ID;                       //床位代码
                listParams[5] = regPatientInfo.DoctorReceiver.ID;                                   //医生代码
                listParams[6] = regPatientInfo.DoctorReceiver.Name;                                 //医生姓名
                listParams[7] = localManager.Operator.Name;                                         //操作员名称
                listParams[8] = constList.Count >= 1 ? (constList[0] as Neusoft.HISFC.Models.Base.Const).ID : regPatientInfo.SIMainInfo.OutDiagnose.ID; //主要诊断代码
                listParams[9] = constList.Count >= 1 ? (constList[0] as Neusoft.HISFC.Models.Base.Const).Name : regPatientInfo.SIMainInfo.OutDiagnose.Name;//主要诊断名称
                listParams[10] = "";                                                                  //主要诊断类型
                listParams[11] = "";                                                                //疾病大类
                // Slots 12 to 15 carry only the names of diagnoses two to five, not their codes.
                listParams[12] = constList.Count >= 2 ? (constList[1] as Neusoft.HISFC.Models.Base.Const).Name : "";   //疾病分类-特定疾病
                listParams[13] = constList.Count >= 3 ? (constList[2] as Neusoft.HISFC.Models.Base.Const).Name : "";   //合并症大类，精神病类型
                listParams[14] = constList.Count >= 4 ? (constList[3] as Neusoft.HISFC.Models.Base.Const).Name : "";   //医院自定义门特申报大类
                listParams[15] = constList.Count >= 5 ? (constList[4] as Neusoft.HISFC.Models.Base.Const).Name : "";  //医院自定义门特类中类
                listParams[24] = constList.Count >= 6 ? (constList[5] as Neusoft.HISFC.Models.Base.Const).Name : "";   //以下自定义使用
                listParams[25] = constList.Count >= 7 ? (constList[6] as Neusoft.HISFC.Models.Base.Const).Name : "";   //以下自定义使用
                listParams[16] = "";                                                                //是否三级甲等
                listParams[17] = "";
                listParams[18] = "";
                listParams[19] = "";
                listParams[20] = "";
                listParams[21] = "";
                listParams[22] = "";
                listParams[23] = "";
                listParams[26] = "";                                                                //以下自定义使用
                listParams[27] = "";                                                                //以下自定义使用
                // By this point the outpatient-diagnosis pair holds the first diagnosis copied
                // above, so slots 8/9 and 28/29 carry the same values.
                listParams[28] = regPatientInfo.SIMainInfo.OutDiagnose.ID;                          //门诊诊断代码
                listParams[29] = regPatientInfo.SIMainInfo.OutDiagnose.Name;                        //门诊诊断名称

                // Slot values are joined at level Three and the result is written into
                // return_string, which then sits between the header and the "^" trailer.
                Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref return_string, listParams.ToArray());

                myInParam = new BizInParam();
                myInParam.SetFormatString(head + return_string + "^" + isConnectValid);

                outParam = new System.Text.StringBuilder(2048);

                iRe = Interface.BUSINESS_HANDLE(myInParam.ToString(), outParam);

                if (outParam.Length == 0 || outParam.ToString(0, 1) == "^")
                {
                    errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParam.ToString();
                    return -1;
                }

                if (iRe != 0)
                {
                    errText = "更新中心就诊信息失败！" + outParam.ToString();
                    return -1;
                }

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "更新中心就诊信息成功", myInParam.ToString(), iRe.ToString(), outParam.ToString()), false);

                BizOutParam myOutParam = new BizOutParam();

                myOutParam.SetFormatString(outParam.ToString());

                //更新HIS出院信息
                regPatientInfo.PVisit.PatientLocation.Bed.ID = patient.PVisit.PatientLocation.Bed.ID;

                // The local discharge record is written only after the center has accepted the
                // update, and the bed taken from patient replaces the stored one first.
                iRe = localManager.UpdateInpatientLogOutInfo(regPatientInfo);
                if (iRe == -1)
                {
                    errText = "更新出院信息出错！" + localManager.Err;

                    return -1;
                }
            }

            #endregion


            #region 诊断信息整理为一行维护到医保

            // Only platform code "0" also sends each diagnosis in full. Because "0" differs from
            // "5", the block above has always run by then, and myInParam is the instance built
            // there, reused with a new format string.
            if (regPatientInfo.SIMainInfo.SysCodeForSIPlat == "0")
            {
                // isSecondTime lets the first record stand alone and puts "$" before each later
                // one. With three diagnoses, param becomes record1$record2$record3, all sent in
                // one request.
                bool isSecondTime = false;                 //控制参数

                string param = string.Empty;

                head = Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID, "2231", sign.SigninBizCycleNO, regPatientInfo.SIMainInfo.SysCodeForSIPlat);

                foreach (Neusoft.HISFC.Models.Base.Const con in constList)
                {
                    // A fresh slot list is taken for each diagnosis, so no values carry over from
                    // the previous record.
                    listParams = Convert.ConvertEnumToIndexStringList(EnumInIndex2231诊断信息维护.就诊流水号1);

                    listParams[0] = regPatientInfo.SIMainInfo.RegisterID;   //就诊流水号
                    listParams[1] = regPatientInfo.SIMainInfo.User01;       //医保操作员工号
                    listParams[2] = con.User02;                             //诊断类别，门诊1、住院2
                    listParams[3] = con.User03;                             //诊断类型，入院2、出院3
                    listParams[4] = con.ID;                                 //诊断代码
                    listParams[5] = con.Name;                               //诊断名称
                    listParams[6] = con.UserCode;                           //诊断简码
                    listParams[7] = "";                                     //备注

                    Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref return_string, listParams.ToArray());

                    if (!isSecondTime)
                    {
                        param = return_string;
                    }
                    else
                    {
                        param = param + "$" + return_string;
                    }

                    isSecondTime = true;
                }

                // Every diagnosis record travels in this single request; there is no request per
                // record.
                myInParam.SetFormatString(head + param + "^" + isConnectValid);

                outParam = new System.Text.StringBuilder(2048);

                iRe = Interface.BUSINESS_HANDLE(myInParam.ToString(), outParam);

                // Unlike the visit update, failures of the diagnosis request are logged as errors
                // before returning.
                if (outParam.Length == 0 || outParam.ToString(0, 1) == "^")
                {
                    errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParam.ToString();

                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "诊断信息维护失败", myInParam.ToString(), iRe.ToString(), outParam.ToString()), true);

                    return -1;
                }

                if (iRe != 0)
                {
                    errText = "诊断信息维护失败！" + outParam.ToString();

                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "诊断信息维护失败", myInParam.ToString(), iRe.ToString(), outParam.ToString()), true);

                    return -1;
                }

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "诊断信息维护成功", myInParam.ToString(), iRe.ToString(), outParam.ToString()), false);
            }

            #endregion

            // 1 is returned even when neither block ran, as happens for platform code "5".
            return 1;
        }

        /// <summary>
        /// 出院登记（门诊）
        /// </summary>
        /// <param name="r">门诊登记实体</param>
        /// <returns>1 可以办理 0 取消操作 -1 不可办理</returns>
        public int MZLogoutInpatient(Neusoft.HISFC.Models.Registration.Register r)
        {
            // Only a -1 from GetSignInfo stops this method. A result of 0, meaning no sign-in
            // record, carries on with whatever sign then holds, and the sign record is logged
            // either way.
            if (!isInitedSIConnection)
            {
                string sOut = "";
                InitSIConnectioin(ref sOut);

                if (!isInitedSIConnection)
                {
                    errText = "未连接医保网络，不能进行业务操作。";

                    return -1;
                }
            }

            #region 检查操作员签到状态

            //==================================================

            Sign sign = new Sign();

            int iRe = localManager.GetSignInfo(ref sign);

            if (iRe == -1)
            {
                errText = "获取操作员签到信息出错。" + localManager.Err;

                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", iRe.ToString(), errText), true);

                return -1;
            }

            Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", iRe.ToString(), sign.ToString()), false);

            //==================================================

            #endregion

            DateTime now = this.localManager.GetDateTimeFromSysDateTime();

            #region 取得公用数据

            // The registration stored for r.ID and r.Pact.ID is loaded into a PatientInfo, which
            // supplies every request value. Only -1 stops the call.
            Neusoft.HISFC.Models.RADT.PatientInfo regPatientInfo = new Neusoft.HISFC.Models.RADT.PatientInfo();

            iRe = localManager.GetRegPatientInfo(r.ID, r.Pact.ID, ref regPatientInfo);

            if (iRe == -1)
            {
                errText = localManager.Err;

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "获取登记信息", "", iRe.ToString(), localManager.Err), true);

                return -1;
            }

            #endregion

            //住院流水号
            //病种分类 
            //入院诊断
            //病区
            //床号
            //操作员
            //出院日期
            //医保国家统筹类型代码
            //出院诊断代码
            //出院诊断名称
            //特定病种名称
            //特定病种备注
            //申请类型名称
            //申请类型备注


            #region 转到HNPlatDLL

            string head = Convert.MyGetProcessInParamHeader(hospitalInfo.ID, localManager.Operator.ID, "2220", sign.SigninBizCycleNO);

            // The discharge request uses the header builder that takes no platform code. It ends
            // with a trailer built from the sign-in's MAC address and users, not with "^" and
            // isConnectValid.
            List<string> listParams = Convert.ConvertEnumToIndexStringList(EnumInIndex2220出院登记.住院流水号0);

            listParams[0] = regPatientInfo.SIMainInfo.User01.ToString();                            //住院流水号
            listParams[1] = regPatientInfo.SIMainInfo.MedicalType.ID;                               //病种分类 
            listParams[2] = regPatientInfo.SIMainInfo.InDiagnose.Memo;                              //入院诊断
            listParams[3] = regPatientInfo.PVisit.PatientLocation.Dept.Name;                        //病区
            listParams[4] = regPatientInfo.PVisit.PatientLocation.Bed.ID;                           //床号
            listParams[5] = localManager.Operator.Name;                                             //操作员
            // The discharge time is the time from GetDateTimeFromSysDateTime, written as 14 digits
            // from year down to second.
            listParams[6] = now.ToString("yyyyMMddHHmmss");                                         //出院日期
            // This slot is always sent as the literal "0", whatever the patient's record holds.
            listParams[7] = "0";                                                                    //医保国家统筹类型代码
            listParams[8] = regPatientInfo.SIMainInfo.OutDiagnose.ID;                               //出院诊断代码
            listParams[9] = regPatientInfo.SIMainInfo.OutDiagnose.Name;                             //出院诊断名称
            // Slots 10 to 13 reuse the disease and apply-type names and memos, which
            // UpdatePatientInfo fills from diagnoses two to five.
            listParams[10] = regPatientInfo.SIMainInfo.Disease.User02;                              //特定病种名称
            listParams[11] = regPatientInfo.SIMainInfo.Disease.Memo;                                //特定病种备注
            listParams[12] = regPatientInfo.SIMainInfo.ApplyType.User02;                            //申请类型名称
            listParams[13] = regPatientInfo.SIMainInfo.ApplyType.Memo;                              //申请类型备注

            string param = "";
            Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref param, listParams.ToArray());

            // The false flag is passed through to the trailer builder as given.
            string end = Convert.MyGetProcessInParamEnder(sign.MacAddress, sign.Users, false);

            BizInParam myInParam = new BizInParam();

            myInParam.SetFormatString(head + param + end);

            System.Text.StringBuilder outParam = new StringBuilder(2048);

            iRe = Interface.BUSINESS_HANDLE(myInParam.ToString(), outParam);

            // Same reply checks as the other requests. Only a non-zero return code is logged, and
            // the empty-reply case is not.
            if (outParam.Length == 0 || outParam.ToString(0, 1) == "^")
            {
                errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outParam.ToString();
                return -1;
            }

            if (iRe != 0)
            {
                errText = "住院结算时出院登记出错！" + outParam.ToString();

                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat,
                    "住院结算时出院登记", myInParam.ToString(), iRe.ToString(), outParam.ToString()), true);

                return -1;
            }

            #endregion

            // The reply is never parsed; success means only that the center accepted the request.
            return 1;
        }


        #endregion

        #region 接口未实现的方法

        /// <summary>
        /// 中途结算（住院）
        /// </summary>
        /// <param name="patient">HisPatient实体</param>
        /// <param name="feeDetails">费用集合</param>
        /// <returns>1 成功 0 取消操作 -1 失败或未实现</returns>
        public int MidBalanceInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient, ref ArrayList feeDetails)
        {
            // Reports success without touching patient or feeDetails.
            return 1;
        }

        /// <summary>
        /// 修改已传输的汇总信息(住院）
        /// </summary>
        /// <param name="patient">HisPatient实体</param>
        /// <param name="f">已经上传的费用实体</param>
        /// <returns>1 成功 0 取消操作 -1 失败或未实现</returns>
        public int ModifyUploadedFeeDetailInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient, Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f)
        {
            // Reports success without sending anything for f.
            return 1;
        }

        /// <summary>
        /// 修改已传输的汇总信息（门诊）
        /// </summary>
        /// <param name="r">HisPatient实体</param>
        /// <param name="f">已经上传的费用实体</param>
        /// <returns>1 成功 0 取消操作 -1 失败或未实现</returns>
        public int ModifyUploadedFeeDetailOutpatient(Neusoft.HISFC.Models.Registration.Register r, Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList f)
        {
            // Reports success without sending anything for f.
            return 1;
        }

        /// <summary>
        /// 修改病人已上传的费用明细集合(住院）
        /// </summary>
        /// <param name="patient">HisPatient实体</param>
        /// <param name="feeDetails">费用集合</param>
        /// <returns>1 成功 0 取消操作 -1 失败或未实现</returns>
        public int ModifyUploadedFeeDetailsInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient, ref ArrayList feeDetails)
        {
            // Reports success and leaves feeDetails as it was passed in.
            return 1;
        }

        /// <summary>
        /// 修改病人已上传的费用明细集合(门诊）
        /// </summary>
        /// <param name="r">HisPatient实体</param>
        /// <param name="feeDetails">费用集合</param>
        /// <returns>1 成功 0 取消操作 -1 失败或未实现</returns>
        public int ModifyUploadedFeeDetailsOutpatient(Neusoft.HISFC.Models.Registration.Register r, ref ArrayList feeDetails)
        {
            // Reports success and leaves feeDetails as it was passed in.
            return 1;
        }

        /// <summary>
        /// 预结算--住院(低起付线)
        /// </summary>
        /// <param name="patient">HisPatient实体</param>
        /// <param name="feeDetails">费用集合</param>
        /// <returns>1 成功 0 取消操作 -1 失败或未实现</returns>
        public int PreBalanceInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient, ref ArrayList feeDetails)
        {
            #region HIS内部实现

            // Pre-settlement works only from local HIS data. No center request is made and
            // feeDetails is not read.
            Neusoft.HISFC.Models.Base.FT f = new Neusoft.HISFC.Models.Base.FT();

            // The total comes from the patient's local fee summary. If that lookup fails, the
            // method returns -1 before changing any SIMainInfo amount.
            int iReturn = localManager.GetPatientFeeInfo(patient.ID, ref f);

            if (iReturn == -1)
            {
                this.errText = "取得本地汇总金额错误，预结算金额默认为0！";

                return -1;
            }
            else
            {
                patient.SIMainInfo.TotCost = f.TotCost;
            }

            Neusoft.HISFC.Models.Base.FT ft = new Neusoft.HISFC.Models.Base.FT();

            // The pooled and payment amounts come from the inpatient main record. A failure here
            // returns -1 after TotCost has already been set.
            iReturn = localManager.GetPatientInMainInfo(patient.ID, ref ft);

            if (iReturn == -1)
            {
                this.errText = "取得住院主表统筹、自付金额错误，预结算金额默认为0！";

                return -1;
            }

            patient.SIMainInfo.PubCost = ft.PubCost;

            // The own-pay part is the local total minus the pooled part. For example, TotCost 1000
            // and PubCost 700 give OwnCost 300, while PayCost is copied as it is and not
            // subtracted.
            patient.SIMainInfo.OwnCost = patient.SIMainInfo.TotCost - ft.PubCost;

            patient.SIMainInfo.PayCost = ft.PayCost;

            return 1;

            #endregion
        }


        #endregion
    }
}
