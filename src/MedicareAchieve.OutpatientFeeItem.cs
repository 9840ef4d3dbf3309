/*
 * Uploads one outpatient fee item to the medical-insurance center and records the result locally.
 * MyUploadFeeItemOutpatient checks the connection and loads the operator's sign-in cycle. It
 * resolves the item's center mapping, falling back to a default fee code when the item is
 * unmapped, then builds a 2310 request with MyCreateUploadOutpatientFeeItemParamIn and sends it
 * through BUSINESS_HANDLE. If the center rejects the upload, a 2320 cancel is sent straight away.
 * On success the pipe-separated reply fills an SIFeeDetail, a 2320 cancel is queued on
 * rollBackLine, and the detail is saved locally. Every failure returns -1 with errText set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Neusoft.FrameWork.Function;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.Fee.Outpatient;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;
using Neusoft.HISFC.Models.Fee  ;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.SIInterface;

namespace SyleLor
{
    /// <summary>
    /// [功能描述: 医保接口操作类，实现医保产品通用的标准接口]<br></br>
    /// </summary>
    public partial class MedicareAchieve : Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcare, Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcareTranscation
    {
        #region 私有函数集

        /// <summary>
        /// 上传门诊费用明细
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="f"></param>
        /// <param name="transTypes"></param>
        /// <returns></returns>
        private int MyUploadFeeItemOutpatient(Neusoft.HISFC.Models.Registration.Register patient, FeeItemList f, TransTypes transTypes)
        {
            // Nothing is sent unless the insurance connection was initialised; otherwise the else
            // branch sets errText and returns -1.
            if (isInitedSIConnection)
            {
                //1. 得到签到信息
                Process.Logic.Model.Sign sign = new SyleLor.Process.Logic.Model.Sign();
                // The sign-in record supplies SigninBizCycleNO, which every request header below
                // needs, so a failed lookup is logged and stops the upload.
                int iReturn = this.localManager.GetSignInfo(ref sign);
                if (iReturn == -1)
                {
                    this.errText = "获取操作员签到信息出错。" + this.localManager.Err;
                    Loger.Loger.Log(string.Format(Process.Logic.Constant.ProcessHISMessageFormat
                        , "签到信息", "", iReturn.ToString(), this.errText), true);
                    return -1;
                }
                else
                {
                    Loger.Loger.Log(string.Format(Process.Logic.Constant.ProcessHISMessageFormat
                        , "签到信息。", "", iReturn.ToString(), sign.ToString()), false);
                }

                //2.HIS收费项目视图----医保中心项目视图对照
                Neusoft.HISFC.Models.SIInterface.Compare ObjCompareItemDict = new Neusoft.HISFC.Models.SIInterface.Compare(); //项目
                // The mapping is looked up by contract ID and HIS item ID and stored on f.Compare,
                // because the parameter builder reads the center code and class from
                // f.Compare.CenterItem.
                if (this.localManager.GetCompareSingleItem(patient.Pact.ID, f.Item.ID, ref ObjCompareItemDict) == -1)
                {
                    this.errText = this.localManager.Err;
                    return -1;
                }
                f.Compare = ObjCompareItemDict;
                // An unmapped item is sent under its own HIS ID and name with grade "3". Its fee
                // code comes from the "MZ01" lookup of its minimum fee type, and the item is
                // rejected if that lookup yields "-1" or nothing.
                if (string.IsNullOrEmpty(f.Compare.CenterItem.ID))
                {
                    f.Compare.CenterItem.ID = f.Item.ID;
                    f.Compare.CenterItem.Name = f.Item.Name;
                    f.Compare.CenterItem.ItemGrade = "3";
                    //未对照的进行默认处理
                    string feeCode = this.localManager.GetCenterStat("MZ01", f.Item.MinFee.ID);
                    if (feeCode == "-1" || string.IsNullOrEmpty(feeCode))
                    {
                        this.errText = f.Item.Name + "没有进行医保对照，请联系医保办人员进行对照后再结算。";
                        return -1;
                    }
                    else
                    {
                        f.Compare.CenterItem.FeeCode = feeCode;
                        // ItemType is given the same value as the default fee code.
                        f.Compare.CenterItem.ItemType = f.Compare.CenterItem.FeeCode;
                    }
                }

                //3. 上传
                DateTime date = this.localManager.GetDateTimeFromSysDateTime();
                Neusoft.HISFC.Models.Registration.Register regInfo = patient;

                Process.Logic.Model.BizOutParam outputInfo = new SyleLor.Process.Logic.Model.BizOutParam();

                StringBuilder sbOutInfo = new StringBuilder(2048);
                Process.Logic.Model.BizInParam inputInfo = new SyleLor.Process.Logic.Model.BizInParam();
                // The header carries transaction code 2310, hospital, operator, sign-in cycle and
                // the patient's platform system code.
                string paramHead = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID
                    , localManager.Operator.ID, "2310"
                    , sign.SigninBizCycleNO, patient.SIMainInfo.SysCodeForSIPlat);
                string paramIn = "";
                MyCreateUploadOutpatientFeeItemParamIn(f, regInfo, ref paramIn);
                // The request is header + body + "^" + isConnectValid; the same layout is used for
                // both 2320 cancels below.
                inputInfo.SetFormatString(paramHead + paramIn + "^" + this.isConnectValid);
                iReturn = Process.Interface.BUSINESS_HANDLE(inputInfo.ToString(), sbOutInfo);
                // An empty reply, or one starting with "^", counts as failure whatever iReturn
                // says, and no cancel is sent in this case.
                if (sbOutInfo.Length == 0 || sbOutInfo.ToString(0, 1) == "^")
                {
                    this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + sbOutInfo.ToString();
                    Loger.Loger.Log(string.Format(Process.Logic.Constant.ProcessInfoMessageFormat
                        , "门诊上传费用明细", inputInfo.ToString(), iReturn.ToString(), sbOutInfo.ToString()), true);
                    return -1;
                }
                // A non-zero return means the center refused the detail. It is logged, a 2320
                // cancel for the same HIS business sequence is sent, and -1 is returned whatever
                // the cancel's outcome.
                if (iReturn != 0)
                {
                    this.errText = "上传明细失败" + sbOutInfo.ToString() + Environment.NewLine;
                    Loger.Loger.Log(string.Format(Process.Logic.Constant.ProcessInfoMessageFormat
                        , "门诊上传费用明细", inputInfo.ToString(), iReturn.ToString(), sbOutInfo.ToString()), true);

                    //撤销本次上传的明细
                    Process.Logic.Model.BizInParam inputInfo2 = new SyleLor.Process.Logic.Model.BizInParam();
                    string cancelHead = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID
                        , "2320"
                        , sign.SigninBizCycleNO, regInfo.SIMainInfo.SysCodeForSIPlat);
                    // Slots 3 and 5 are left empty because no reply fields exist yet; the rollback
                    // list below fills them with DetailID and ReceiptNo.
                    List<string> cancelList = Process.Logic.Convert.ConvertEnumToIndexStringList(SyleLor.Process.Logic.EnumInIndex2320费用明细撤销.住院流水号门诊流水号1);
                    cancelList[1] = regInfo.SIMainInfo.ProceatePcNo;
                    cancelList[2] = inputInfo.HISBizSeqNO;
                    cancelList[4] = this.localManager.Operator.Name;
                    cancelList[0] = regInfo.SIMainInfo.RegisterID;
                    cancelList[3] = "";
                    cancelList[5] = "";
                    string cancelParam = "";
                    Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref cancelParam, cancelList.ToArray());
                    inputInfo2.SetFormatString(cancelHead + cancelParam + "^" + this.isConnectValid);
                    iReturn = Process.Interface.BUSINESS_HANDLE(inputInfo2.ToString(), sbOutInfo);//撤销
                    if (sbOutInfo.Length == 0 || sbOutInfo.ToString(0, 1) == "^")
                    {
                        this.errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + sbOutInfo.ToString();
                        return -1;
                    }
                    // A failed cancel is only logged; the method still returns -1.
                    if (iReturn != 0)
                    {
                        Loger.Loger.Log(string.Format(Process.Logic.Constant.ProcessInfoMessageFormat
                            , "门诊上传费用明细", inputInfo.ToString(), iReturn.ToString(), sbOutInfo.ToString()), true);
                    }

                    return -1;
                }

                // The reply's Parameter is split on '|' and fields 0 to 7 are read by position:
                // detail ID, center cost, then the self-pay and grade values.
                outputInfo.SetFormatString(sbOutInfo.ToString());
                string[] info = Process.Interface.SplitString(outputInfo.Parameter, '|');

                Process.Logic.Model.SIFeeDetail feeInfo = new SyleLor.Process.Logic.Model.SIFeeDetail();
                feeInfo.UploadDate = date;
                feeInfo.UploadFlag = "1";
                feeInfo.ReceiptSeuqence = outputInfo.BizSeqNO;
                feeInfo.InvoiceNO = regInfo.SIMainInfo.InvoiceNo;
                feeInfo.His_bizseqno = inputInfo.HISBizSeqNO;
                feeInfo.Si_cycleno = inputInfo.BizCycleNO;
                feeInfo.BalanceOper = this.localManager.Operator.ID;
                feeInfo.BalanceFlag = "0";
                feeInfo.DetailID = info[0];
                // The center's cost for this item overwrites SIMainInfo.TotCost on the patient
                // passed in, so callers see the center's figure rather than the HIS figure.
                feeInfo.Si_cost = NConvert.ToDecimal(info[1]);//这个很重要，更新相关字段
                patient.SIMainInfo.TotCost = feeInfo.Si_cost;
                regInfo.SIMainInfo.TotCost = patient.SIMainInfo.TotCost;
                feeInfo.Si_ownpaycost = NConvert.ToDecimal(info[2]);
                feeInfo.Si_owncost = NConvert.ToDecimal(info[3]);
                feeInfo.OverSelfPay = NConvert.ToDecimal(info[4]);
                feeInfo.Si_itemgrade = info[5];
                feeInfo.Si_ownfeeflag = info[6];
                feeInfo.Memo = info[7];

                Loger.Loger.Log(string.Format(Process.Logic.Constant.ProcessInfoMessageFormat
                    , "门诊上传费用明细", inputInfo.ToString(), iReturn.ToString(), outputInfo.ToString()), false);

                //回退用的撤销信息
                Process.Logic.Model.BizInParam inputInfoCanclingForRollBack = new SyleLor.Process.Logic.Model.BizInParam();
                // The rollback cancel is built now, while HISBizSeqNO and the returned DetailID
                // are at hand. It is appended to rollBackLine so that a later rollback can
                // withdraw this accepted detail.
                string rollBackHead = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID
                    , "2320"
                    , sign.SigninBizCycleNO, regInfo.SIMainInfo.SysCodeForSIPlat);
                List<string> rollBackList = Process.Logic.Convert.ConvertEnumToIndexStringList(SyleLor.Process.Logic.EnumInIndex2320费用明细撤销.住院流水号门诊流水号1);
                rollBackList[1] = patient.SIMainInfo.ProceatePcNo;
                rollBackList[2] = inputInfo.HISBizSeqNO;
                rollBackList[4] = this.localManager.Operator.Name;
                rollBackList[0] = regInfo.SIMainInfo.RegisterID;
                rollBackList[3] = feeInfo.DetailID;
                rollBackList[5] = feeInfo.ReceiptNo;
                string rollBackParam = "";
                Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref rollBackParam, rollBackList.ToArray());
                inputInfoCanclingForRollBack.SetFormatString(rollBackHead + rollBackParam + "^" + this.isConnectValid);
                this.rollBackLine.Add(inputInfoCanclingForRollBack);

                //保存本地
                f.Patient = regInfo;
                // ConvertFeeItemToSIFeeDetail fills the remaining detail fields from the fee item,
                // using f.Patient set just before.
                Process.Logic.Convert.ConvertFeeItemToSIFeeDetail(f, ref feeInfo);
                //该明细已有本地记录时（如撤销结算后重传）更新其上传信息
                if (localManager.InsertFeeDetail(patient, feeInfo) == -1 && localManager.UpdateFeeDetailUploadInfo(feeInfo) < 1)
                {
                    this.errText = "保存医保费用明细出错！" + this.localManager.Err;
                    return -1;
                }
            }
            else
            {
                this.errText = "未连通医保网，不能上传费用明细。";
                return -1;
            }

            // 1 signals the detail was uploaded, queued for rollback and saved.
            return 1;
        }

        /// <summary>
        /// 上传费用参数拼装
        /// </summary>
        /// <param name="f">费用实体</param>
        /// <param name="regPatientInfo">挂号信息</param>
        /// <param name="paramIn">传出字符串</param>
        public void MyCreateUploadOutpatientFeeItemParamIn( FeeItemList f, Neusoft.HISFC.Models.Registration.Register regPatientInfo, ref string paramIn)
        {
            // GetYBExamInfo sets enterType when this recipe line is an examination or lab request;
            // its return value is not checked, so enterType stays false on failure.
            bool enterType = false;// 判断是否是检验或者检查项目
            this.localManager.GetYBExamInfo(f.RecipeNO, f.SequenceNO.ToString(), ((int)f.TransType).ToString(), regPatientInfo.ID, f.Order.ID, f.RecipeSequence, ref enterType);

            decimal price = 0;//费用单价(医嘱开立项目的单价) 
            // The format has no leading zero: 0.5 becomes ".5000".
            string item_price = f.Item.Price.ToString("########.0000");//费用单价(医嘱开立项目的单价) 
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                // A drug's package price is turned into a unit price. For example, Price 12.00
                // with PackQty 24 gives 0.5000, sent as ".5000".
                price = Math.Round(f.Item.Price / f.Item.PackQty, 4);
                item_price = price.ToString("########.0000");
            }
            string dose_form = string.Empty;//药品剂型
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                // The casts assume every drug item is a Pharmacy.Item; non-drugs keep the price
                // unit as both dose and minimum unit.
                dose_form = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).DosageForm.ID;
            }
            string dose_unit = f.Item.PriceUnit;//药品剂量单位
            string min_unit = f.Item.PriceUnit;//药品最小单位
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                dose_unit = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).DoseUnit;
                min_unit = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).MinUnit;
            }

            // The list is sized from the 2310 index enum, and each slot below must stay at its
            // position in that layout.
            List<string> indexList = Process.Logic.Convert.ConvertEnumToIndexStringList(SyleLor.Process.Logic.EnumInIndex2310费用明细上报.就诊流水号1);

            indexList[0] = regPatientInfo.SIMainInfo.RegisterID;//就诊流水号
            indexList[1] = regPatientInfo.SIMainInfo.ProceatePcNo;//处方流水号
            indexList[2] = f.Compare.CenterItem.SysClass;//医院项目自编码
            indexList[3] = f.Compare.CenterItem.FeeCode;//医保中心项目编码
            // A positive charge uses its own recipe number, sequence and transaction type. A
            // reversal uses the cancelled recipe and sequence with the Positive type, so it yields
            // the same sequence as the charge it reverses: recipe "R1", sequence 2 gives "R12"
            // followed by the numeric value of Positive.
            indexList[4] = (f.TransType == TransTypes.Positive ? f.RecipeNO + f.SequenceNO.ToString() + ((int)f.TransType).ToString() : f.CancelRecipeNO + f.CancelSequenceNO.ToString() + ((int)TransTypes.Positive).ToString());//医院业务流水号
            indexList[5] = f.FeeOper.OperTime.ToString("yyyyMMddHHmmss");//处方时间
            indexList[6] = f.Item.ID;//医院内部编码
            indexList[7] = f.Compare.CenterItem.ID;//医疗目录内部编码
            indexList[8] = f.Item.Name;//项目名称
            indexList[9] = item_price;//单价
            // Quantity is sent twice: formatted to two decimals here, and unformatted in slot 13.
            indexList[10] = f.Item.Qty.ToString("########.00");//数量
            indexList[11] = dose_form;//药品剂型
            indexList[12] = f.Item.Specs;//规格
            indexList[13] = f.Item.Qty.ToString();
            indexList[14] = f.Order.Frequency.ID;//频次
            indexList[15] = f.RecipeOper.Name;//开单医生姓名
            indexList[16] = f.RecipeOper.ID;//开单医师编码
            indexList[17] = f.Order.Usage.Name;//用法
            indexList[18] = f.Item.PriceUnit;//计价单位
            indexList[19] = regPatientInfo.DoctorInfo.Templet.Dept.Name;//开单科室名称
            indexList[20] = "1";//已收费
            // Only fee code "13" sets the external-test flag; every other code leaves it empty.
            indexList[21] = f.Compare.CenterItem.FeeCode == "13" ? "1" : "";//外检标志
            indexList[22] = f.FeeOper.ID;//收费操作员
            indexList[23] = dose_unit;//剂量单位
            indexList[24] = regPatientInfo.DoctorInfo.Templet.Dept.ID;//开单科室编码
            indexList[25] = f.User03;//问诊医师代码
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                // The total is computed from the unrounded unit price, not the four-decimal value
                // in slot 9. For example, 12.00 / 24 × 5 = 2.50; with AwayFromZero, 1.125 rounds
                // to 1.13 rather than 1.12.
                indexList[26] = Math.Round(f.Item.Price / f.Item.PackQty * f.Item.Qty, 2, MidpointRounding.AwayFromZero).ToString();//医院总金额
            }
            else
            {
                indexList[26] = Math.Round(f.Item.Price * f.Item.Qty, 2, MidpointRounding.AwayFromZero).ToString();//医院总金额
            }
            // Slot 27 carries the exam/lab flag found by GetYBExamInfo.
            if (enterType)
            {
                indexList[27] = "1";//检查检验申请单标志
            }
            else
            {
                indexList[27] = "0";//检查检验申请单标志
            }
            indexList[28] = min_unit;//最小单位
            indexList[29] = "0";
            indexList[30] = "0";

            // The slots are joined at level three into paramIn, which the caller appends after the
            // 2310 header.
            Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref paramIn, indexList.ToArray());
        }
        #endregion
    }
}
