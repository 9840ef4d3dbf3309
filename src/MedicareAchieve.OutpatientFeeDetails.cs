/*
 * Uploads one outpatient visit's fee items to the medical-insurance center and stores the center's
 * per-item results locally. UploadFeeDetailsOutpatient sets HIS recipe numbers, then makes sure
 * the visit has a current registration with the center, re-registering when there is no local
 * record or when earlier settlements exist. It copies the registration identifiers onto the
 * Register. It then either uploads each item through the single-item overload or joins all items
 * into one "$"-separated string for the private batch method. The batch method sends transaction
 * 2310; when that fails it sends a 2320 cancel request. On success it queues a 2320 cancel request
 * on rollBackLine and saves one SIFeeDetail per returned record. The class fields isReg,
 * isReadOrNo, errText and rollBackLine carry state across these calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SyleLor.Process.Logic;
using Neusoft.FrameWork.Models;
using SyleLor.Process.Logic.Model;
using SyleLor.Loger;
using Neusoft.HISFC.Models.SIInterface;
using Neusoft.HISFC.Models.Registration;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Fee.Outpatient;
using System.Collections;
using Neusoft.HISFC.Models.Fee;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.Pharmacy;
using Neusoft.FrameWork.Management;
using Neusoft.FrameWork.Function;
using System.Windows.Forms;
using Neusoft.HISFC.Models.Order.Inpatient;
using Neusoft.HISFC.Models.Order;
using Neusoft.HISFC.BizProcess.Integrate;

namespace SyleLor
{
    public partial class MedicareAchieve
    {
        #region IMedcareTranscation 成员

        /// <summary>
        /// 上传费用明细，用于门诊
        /// </summary>
        /// <param name="r"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        public int UploadFeeDetailOutpatient(Neusoft.HISFC.Models.Registration.Register r, Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList f)
        {
            // The item's own TransType is passed through unchanged, so its direction is whatever
            // the caller set before this call.
            return MyUploadFeeItemOutpatient(r, f, f.TransType);
        }

        public int UploadFeeDetailsInpatient(PatientInfo patient, ref ArrayList feeDetails)
        {
            return 1;
        }

        public int UploadFeeDetailsOutpatient(Register r, ref ArrayList feeDetails)
        {
            // Both flags stay set for the whole upload and are cleared only at the end of a run
            // that reaches the final return 1.
            this.isReg = true;
            this.isReadOrNo = true;//医保端要获取证书必须以这个开头，无论单笔还是多笔均解释为只读取
            bool isLog = true;
            // A null or empty list fails with -1 before any local lookup or call to the center.
            if (feeDetails == null || feeDetails.Count == 0)
            {
                this.errText = "没有费用明细可以上传!";

                return -1;
            }
            // Recipe numbers are assigned first so that the items carry HIS recipe numbers when
            // their upload parameters are built below.
            if (!this.feeIntegrate.SetRecipeNOOutpatient(r, feeDetails, ref errText))
            {
                this.errText = this.feeIntegrate.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "门诊上传明细", "设置HIS处方号", "-1", this.feeIntegrate.Err), true);
                return -1;
            }
           
                // The sign-in record is only checked and logged here; the batch method reads it
                // again for its request header.
                Sign sign = new Sign();
                int intReturn = this.localManager.GetSignInfo(ref sign);
                if (intReturn == -1)
                {
                    this.errText = "获取操作员签到信息出错。" + localManager.Err;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", intReturn.ToString(), errText), true);
                    return -1;
                }
                else
                {
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", intReturn.ToString(), sign.ToString()), isLog);
                }
                DateTime uploadDateTime = this.localManager.GetDateTimeFromSysDateTime();
                Register r1 = new Register();

                // Return codes: -1 is an error, 0 means no local registration exists for this
                // visit and contract, and any other value means one was found and loaded into r1.
                intReturn = this.localManager.GetRegPatientInfo(r.ID, r.Pact.ID, ref r1);
                bool isReadCardWiter = false; //是否彩读卡导致的增加登记表业务流水号

                if (intReturn == -1)
                {
                    this.errText = this.localManager.Err;
                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊结算获取登记信息", "", intReturn.ToString(), this.localManager.Err), true);
                    return -1;
                }
                else if (intReturn == 0)
                {
                    // With no local record the patient is registered with the center, the flag is
                    // set, and the record is re-read so that r1 holds the new identifiers.
                    r.SSN = r1.SSN;
                    if (this.GetRegInfoOutpatient(r) == -1) return -1;
                    intReturn = this.UploadRegInfoOutpatient(r);
                    if (intReturn == -1)
                    {
                        return -1;
                    }
                    isReadCardWiter = true;
                    intReturn = this.localManager.GetRegPatientInfo(r.ID, r.Pact.ID, ref r1);
                    if (intReturn == -1)
                    {
                        this.errText = this.localManager.Err;
                        Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊结算获取登记信息", "", intReturn.ToString(), this.localManager.Err), true);
                        return -1;
                    }
                }
                else
                {
                    // With an existing record, only the SSN and platform system code are copied
                    // before patient info is refreshed.
                    r.SSN = r1.SSN;
                    r.SIMainInfo.SysCodeForSIPlat = r1.SIMainInfo.SysCodeForSIPlat;
                    if (this.GetRegInfoOutpatient(r) == -1) return -1;
                }

              
                // A balance count of -1 or above 0 forces a fresh registration unless one was just
                // created above. For example, a visit settled once before gives 1 and is
                // re-registered, while a count of 0 reuses r1's identifiers.
                int balanceCount = this.localManager.GetBalanceCount(r.ID, r.Pact.ID);
                if (!isReadCardWiter && (balanceCount == -1 || balanceCount > 0))//如果由于彩读卡增加了登记信息 
                {
                    r.SSN = r1.SSN;
                    if (this.GetRegInfoOutpatient(r) == -1) return -1;
                    intReturn = this.UploadRegInfoOutpatient(r);
                    if (intReturn == -1)
                    {
                        return -1;
                    }
                    isReadCardWiter = true;
                    intReturn = this.localManager.GetRegPatientInfo(r.ID, r.Pact.ID, ref r1);
                    if (intReturn == -1)
                    {
                        this.errText = this.localManager.Err;
                        Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊结算获取登记信息", "", intReturn.ToString(), this.localManager.Err), true);
                        return -1;
                    }
                }
                else
                {
                    // ProceatePcNo and RegisterID copied here are the keys that the 2320 cancel
                    // requests in the batch method read from the Register.
                    r.SIMainInfo.ProceatePcNo = r1.SIMainInfo.ProceatePcNo;
                    r.SIMainInfo.User01 = r1.SIMainInfo.ProceatePcNo;
                    r.SIMainInfo.RegisterID = r1.SIMainInfo.RegisterID;
                }
                DateTime sysDatetime = this.localManager.GetDateTimeFromSysDateTime();
                int returnValue = 0;
                int seq = 1;
                string uploadInfos = "";
                // A control setting chooses between uploading each item separately and one batch
                // call after the loop.
                bool isUploadImmediate=NConvert.ToBoolean(SyleLor.Process.Interface.QueryControlerInfo(interfaceType.门诊药品收费与医保上传同步吗));
                foreach (FeeItemList feeItem in feeDetails)
                {
                    // Every item is stamped with the same operator and the same database time, so
                    // the whole batch shares one operation time.
                    feeItem.FeeOper.OperTime = sysDatetime;
                    feeItem.FeeOper.ID = this.localManager.Operator.ID;
                    feeItem.FeeOper.Name = this.localManager.Operator.Name;
                    // The sign of the total cost picks the direction: -12.50 gives Negative, while
                    // 0 and any positive amount give Positive.
                    if (feeItem.FT.TotCost < 0)
                    {
                        feeItem.TransType = TransTypes.Negative;
                    }
                    else
                    {
                        feeItem.TransType = TransTypes.Positive;
                    }
                    // User03 holds the item's 1-based position in the list.
                    feeItem.User03 = seq.ToString();
                    if (isUploadImmediate)
                    {
                        returnValue = this.MyUploadFeeItemOutpatient(r, feeItem, feeItem.TransType);
                        if (returnValue == -1)
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        Compare compItem = new Compare();
                        // The item's insurance mapping for this contract is loaded; a lookup error
                        // aborts the whole upload.
                        if (localManager.GetCompareSingleItem(r.Pact.ID, feeItem.Item.ID,ref compItem) == -1)
                        {
                            this.errText = localManager.Err;
                            return -1;
                        }
                        feeItem.Compare = compItem;
                        // With no center item mapped, the HIS item id and name are used, grade "3"
                        // is set, and the fee code comes from the MZ01 statistic for the item's
                        // minimum fee type; if that code is "-1" or empty, the upload stops and
                        // asks for the mapping to be made.
                        if (string.IsNullOrEmpty(feeItem.Compare.CenterItem.ID))
                        {
                            feeItem.Compare.CenterItem.ID = feeItem.Item.ID;
                            feeItem.Compare.CenterItem.Name = feeItem.Item.Name;
                            feeItem.Compare.CenterItem.ItemGrade = "3";
                            string feeCode = localManager.GetCenterStat("MZ01", feeItem.Item.MinFee.ID);
                            if (feeCode == "-1" || string.IsNullOrEmpty(feeCode))
                            {
                                this.errText = feeItem.Item.Name + "没有进行医保对照，请联系医保办人员进行对照后再结算。";
                                return -1;
                            }
                            feeItem.Compare.CenterItem.FeeCode = feeCode;
                            feeItem.Compare.CenterItem.ItemType = feeItem.Compare.CenterItem.FeeCode;
                        }
                        string info = string.Empty;
                        this.MyCreateUploadOutpatientFeeItemParamIn(feeItem, r, ref info);
                        // Records are joined with "$" and no trailing separator, so three items
                        // produce "a$b$c"; seq equals Count only on the last item.
                        if (seq == feeDetails.Count)
                        {
                            uploadInfos += info;
                        }
                        else
                        {
                            uploadInfos += info + "$";
                        }
                    }
                    seq++;
                }
                if (!isUploadImmediate)
                {
                    // One call uploads the whole list, and the batch method pairs response record
                    // i with feeDetails[i], so the list order must not change after the string is
                    // built.
                    returnValue = this.MyUploadFeeItemOutpatient(r, uploadInfos, feeDetails);
                    if (returnValue == -1)
                    {
                        return -1;
                    }
                }

                this.isReg = false; //CA证书之后不再对单笔有特殊处理
                this.isReadOrNo = false;


            
            return 1;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 多笔上传费用明细，用于门诊
        /// </summary>
        /// <param name="patient">挂号实体</param>
        /// <param name="paramIn">参数串</param>
        /// <param name="feeDetailNew"></param>
        /// <returns></returns>
        private int MyUploadFeeItemOutpatient(Register patient, string paramIn, ArrayList feeDetailNew)
        {
            // Without an initialized insurance connection no request is sent and -1 is returned.
            if (this.isInitedSIConnection)
            {
                Sign sign = new Sign();
                int intReturn = this.localManager.GetSignInfo(ref sign);
                if (intReturn == -1)
                {
                    this.errText = "获取操作员签到信息出错。" + localManager.Err;
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", intReturn.ToString(), errText), true);
                    return -1;
                }
                else
                {
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", intReturn.ToString(), sign.ToString()), false);
                }

                DateTime uploadDateTime = this.localManager.GetDateTimeFromSysDateTime();
                Register r = patient;
                BizOutParam outParam = new BizOutParam();
                // The StringBuilder is the buffer BUSINESS_HANDLE writes the center's response
                // into, and its capacity bounds the expected response size.
                StringBuilder strOutparam = new StringBuilder(30048);
                BizInParam inParam = new BizInParam();
                // The request is the 2310 header (hospital id, operator id, sign-in cycle number,
                // platform system code) followed by the item records, then "^" and isConnectValid.
                string strH2310 = SyleLor.Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, "2310", sign.SigninBizCycleNO, patient.SIMainInfo.SysCodeForSIPlat);
                inParam.SetFormatString(strH2310 + paramIn + "^" + this.isConnectValid);
                intReturn = SyleLor.Process.Interface.BUSINESS_HANDLE(inParam.ToString(), strOutparam);
                // An empty response, or one starting with "^", is treated as carrying no result
                // and fails before the return code is looked at.
                if (strOutparam.Length == 0 || strOutparam.ToString(0, 1) == "^")
                {
                    this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + strOutparam.ToString();
                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊上传费用明细", inParam.ToString(), intReturn.ToString(), strOutparam.ToString()), true);
                    return -1;
                }
                // When the return code is non-zero, a 2320 cancel keyed by the failed request's
                // HIS sequence number is sent at once; its outcome is only logged or reported, and
                // the method returns -1 either way.
                if (intReturn != 0)
                {
                    this.errText = "上传明细失败" + strOutparam.ToString() + Environment.NewLine;
                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊上传费用明细", inParam.ToString(), intReturn.ToString(), strOutparam.ToString()), true);
                    BizInParam inParamRollBack = new BizInParam();
                    string strH2320 = SyleLor.Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, "2320", sign.SigninBizCycleNO, r.SIMainInfo.SysCodeForSIPlat);
                    List<string> strParam2320 = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2320费用明细撤销.住院流水号门诊流水号1);
                    strParam2320[1] = r.SIMainInfo.ProceatePcNo;//这个字段存储着挂号时彩读卡的单据流水号，撤销必须使用  --它是有效业主编号！！！！
                    strParam2320[2] = inParam.HISBizSeqNO;
                    strParam2320[4] = this.localManager.Operator.Name;
                    strParam2320[0] = r.SIMainInfo.RegisterID;   //他是必定存在的“门诊_住院登记表所在数据号”
                    strParam2320[3] = "";   //这个其实是删除的参数与Index3中的其实是一样的
                    strParam2320[5] = "";
                    string tmpParam2320 = "";
                    SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three, false, ref tmpParam2320, strParam2320.ToArray());
                    inParamRollBack.SetFormatString(strH2320 + tmpParam2320 + "^" + this.isConnectValid);
                    intReturn = SyleLor.Process.Interface.BUSINESS_HANDLE(inParamRollBack.ToString(), strOutparam);
                    if (strOutparam.Length == 0 || strOutparam.ToString(0, 1) == "^")
                    {
                        this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + strOutparam.ToString();
                        return -1;
                    }
                    if (intReturn != 0)
                    {
                        Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊上传费用明细", inParam.ToString(), intReturn.ToString(), strOutparam.ToString()), true);
                    }

                    return -1;
                }
                // From here the upload has succeeded, and the response parameter holds the
                // per-item results.
                outParam.SetFormatString(strOutparam.ToString());
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "门诊上传费用明细", inParam.ToString(), intReturn.ToString(), outParam.ToString()), false);
                // The response holds one '$' record per uploaded item, each with '|'-separated
                // fields.
                string[] uploadDetails = outParam.Parameter.Split('$');
                string[] eachDetail = null;
                #region 回滚信息存储及明细保存

                // This cancel request leaves the HIS sequence number empty and is appended to the
                // shared rollBackLine before any detail is saved, so the upload can be cancelled
                // later even if saving fails.
                BizInParam inParamForRollBack = new BizInParam();
                string strH2320ForRollBack = SyleLor.Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, "2320", sign.SigninBizCycleNO, r.SIMainInfo.SysCodeForSIPlat);
                List<string> strParam2320ForRollBack = SyleLor.Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2320费用明细撤销.住院流水号门诊流水号1);
                strParam2320ForRollBack[1] = patient.SIMainInfo.ProceatePcNo;//这个字段存储着本次业主编号及彩读卡的单据流水号，撤销必须使用  --它是有效业主编号！！！！
                strParam2320ForRollBack[2] = "";   //此为HIS的单据流水号
                strParam2320ForRollBack[4] = this.localManager.Operator.Name;
                strParam2320ForRollBack[0] = r.SIMainInfo.RegisterID;   //他是必定存在的“门诊_住院登记表所在数据号”
                strParam2320ForRollBack[3] = "";   //这个其实是删除的参数与Index3中的其实是一样的
                strParam2320ForRollBack[5] = "";
                string tmpParam2320ForRollBack = "";
                SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three, false, ref tmpParam2320ForRollBack, strParam2320ForRollBack.ToArray());
                inParamForRollBack.SetFormatString(strH2320ForRollBack + tmpParam2320ForRollBack + "^" + this.isConnectValid);
                this.rollBackLine.Add(inParamForRollBack);

                SIFeeDetail siFeeDetail = new SIFeeDetail();
                FeeItemList f = null;
                // Record i is matched to feeDetailNew[i] by position, so the response must list
                // the items in upload order and must have no more records than the list has items.
                for (int i = 0; i < uploadDetails.Length; i++)
                {
                    siFeeDetail = new SIFeeDetail();
                    f = new FeeItemList();
                    eachDetail = SyleLor.Process.Interface.SplitString(uploadDetails[i], '|');
                    f = feeDetailNew[i] as FeeItemList;
                    siFeeDetail.UploadDate = uploadDateTime;
                    siFeeDetail.UploadFlag = "1";
                    siFeeDetail.ReceiptSeuqence = outParam.BizSeqNO;
                    siFeeDetail.InvoiceNO = patient.SIMainInfo.InvoiceNo;
                    siFeeDetail.His_bizseqno = inParam.HISBizSeqNO;
                    siFeeDetail.Si_cycleno = inParam.BizCycleNO;
                    siFeeDetail.BalanceOper = this.localManager.Operator.ID;
                    siFeeDetail.BalanceFlag = "0";
                    // Fields 0 to 7 fill, in order, the center detail id, the cost, three amounts,
                    // the item grade, the own-fee flag and the memo; NConvert turns the amount
                    // fields into decimals.
                    siFeeDetail.DetailID = eachDetail[0];
                    siFeeDetail.Si_cost = NConvert.ToDecimal(eachDetail[1]);
                    // This is overwritten on each pass, so after the loop the patient's TotCost
                    // holds the cost of the last record.
                    patient.SIMainInfo.TotCost = siFeeDetail.Si_cost;
                    r.SIMainInfo.TotCost = patient.SIMainInfo.TotCost;
                    siFeeDetail.Si_ownpaycost = NConvert.ToDecimal(eachDetail[2]);
                    siFeeDetail.Si_owncost = NConvert.ToDecimal(eachDetail[3]);
                    siFeeDetail.OverSelfPay = NConvert.ToDecimal(eachDetail[4]);
                    siFeeDetail.Si_itemgrade = eachDetail[5];
                    siFeeDetail.Si_ownfeeflag = eachDetail[6];
                    siFeeDetail.Memo = eachDetail[7];
                    // The patient is attached to the fee item so that ConvertFeeItemToSIFeeDetail
                    // can read patient data while filling the rest of siFeeDetail.
                    f.Patient = r;
                    SyleLor.Process.Logic.Convert.ConvertFeeItemToSIFeeDetail(f, ref siFeeDetail);
                    //该明细已有本地记录时（如撤销结算后重传）更新其上传信息
                    if (this.localManager.InsertFeeDetail(patient, siFeeDetail) == -1 && this.localManager.UpdateFeeDetailUploadInfo(siFeeDetail) < 1)
                    {
                        // This is reached only when the insert returned -1 and the update changed
                        // no row; details saved earlier in the loop stay saved.
                        this.errText = "保存医保费用明细出错！" + this.localManager.Err;
                        return -1;
                    }
                }

                #endregion
            }
            else
            {
                this.errText = "未连通医保网，不能上传费用明细。";

                return -1;
            }
            // 1 is returned only after every response record has been inserted or updated locally.
            return 1;
        }
        #endregion
    }
}
