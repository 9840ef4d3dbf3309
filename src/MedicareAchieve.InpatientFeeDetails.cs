/*
 * Uploads inpatient fee details to the medical insurance platform with transaction 2310 and keeps
 * the platform's reply in the local insurance fee-detail table. The single-item
 * MyUploadFeeItemInpatient overload connects if needed and reads the operator's sign-in record. It
 * checks refunds against the original upload, sends one item, and queues a matching 2320
 * cancellation request in rollBackLine. The patient overload sends the patient's stored details
 * returned by GetFeeDetail with a false flag, in batches of up to 500, and sends a 2320
 * cancellation at once when a local update fails. Both overloads build each item's fields through
 * MyCreateUploadInpatientFeeItemParamIn and share the connection flag, localManager, hospitalInfo,
 * isConnectValid and errText of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Neusoft.HISFC.BizProcess.Interface.FeeInterface;
using SyleLor.Process.Logic;
using Neusoft.FrameWork.Models;
using SyleLor.Loger;
using Neusoft.HISFC.Models.Fee;
using Neusoft.FrameWork.Function;
using SyleLor.Process.Logic.Model;
using Neusoft.HISFC.BizLogic.Manager;
using Neusoft.HISFC.Models.SIInterface;
using Neusoft.HISFC.Models.Fee.Inpatient;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Order;
using Neusoft.HISFC.Models.Pharmacy;
using Neusoft.FrameWork.Management;
using Neusoft.FrameWork.WinForms.Classes;
using Neusoft.FrameWork.Public;
using Neusoft.FrameWork.WinForms.Forms;
using Constant = SyleLor.Process.Logic.Constant;


namespace SyleLor
{
    /// <summary>
    /// 医保与医院接口
    /// </summary>
    public partial class MedicareAchieve : Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcare, Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcareTranscation
    {
        //创建平台输入参数
        #region 平台输入参数，上传费用明细
        #region 住院
        /// <summary>
        /// 住院上传费用明细
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        public int UploadFeeDetailInpatient(PatientInfo patient, FeeItemList f)
        {
            return 1;
        }

        /// <summary>
        ///  医保新框架下的上传费用明细
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        public int MyUploadFeeItemInpatient(Neusoft.HISFC.Models.RADT.PatientInfo patient, FeeItemList f, Neusoft.HISFC.Models.Base.TransTypes transTypes)
        {
            #region 初始化并获取签到信息

            // Connects lazily. The flag is read again after InitSIConnectioin, so an attempt that
            // leaves it false ends the call with -1 before anything is read or sent.
            if (!isInitedSIConnection)
            {
                #region 初始化连接

                string str = "";
                this.InitSIConnectioin(ref str);
                if (!isInitedSIConnection)
                {
                    errText = "未连接医保网络，不能进行业务操作。";
                    return -1;
                }

                #endregion
            }
            Sign sign = new Sign();
            // The sign-in record supplies SigninBizCycleNO for both the 2310 header and the queued
            // 2320 header. Only -1 counts as failure, so any other result continues with whatever
            // the Sign holds.
            int ret = localManager.GetSignInfo(localManager.Operator.ID, ref sign);
            if (ret == -1)
            {
                errText = "获取操作员签到信息出错。" + localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", ret.ToString(), errText), true);

                return -1;
            }
            else
            {
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", ret.ToString(), sign.ToString()), false);
            }
            #endregion

            #region 撤销交易检查

            SIFeeDetail siFeeItem = new SIFeeDetail();

            // A refund line is checked against the detail stored for the original charge, found by
            // CancelRecipeNO and CancelSequenceNO.
            if (f.TransType == TransTypes.Negative)
            {
                ret = localManager.GetFeeDetail(patient.ID, f.CancelRecipeNO, f.CancelSequenceNO.ToString(), ref siFeeItem);
                if (ret == -1)
                {
                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院上传费用明细", "获取原收费明细项目出错！", ret.ToString(), localManager.Err), true);
                    errText = "获取原收费明细项目出错！" + localManager.Err;
                    return -1;
                }
                else
                {
                    // Only a full refund passes. Example: an original quantity of 5 with a refund
                    // quantity of -3 gives 5 != 3 and returns -1, while -5 passes.
                    if (siFeeItem.Qty != Math.Abs(f.Item.Qty))
                    {
                        errText = "医保患者退费必须全退！";

                        return -1;
                    }
                }


            }

            #endregion

            #region 检索患者基本信息

            DateTime d = localManager.GetDateTimeFromSysDateTime();

            Neusoft.HISFC.Models.RADT.PatientInfo regPatientInfo = new Neusoft.HISFC.Models.RADT.PatientInfo();
            // Registration data supplies RegisterID, User01 and SysCodeForSIPlat for the header
            // and fields. Here only -1 is an error; the batch overload also rejects 0.
            ret = localManager.GetRegPatientInfo(patient.ID, patient.Pact.ID, ref regPatientInfo);
            if (ret == -1)
            {
                errText = localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院结算获取登记信息", "", ret.ToString(), localManager.Err), true);

                return -1;
            }

            #endregion

            #region 创建交易输入参数

            BizOutParam bizOutParam = new BizOutParam();
            SIFeeDetail siFeeDetail = new SIFeeDetail();


            if (this.isInitedSIConnection)
            {
                bool isSIPact = true;
                //判断项目与医保目录对照情况
                if (isSIPact)
                {
                    #region 项目目录对照情况检查
                    Neusoft.HISFC.Models.SIInterface.Compare compare = new Neusoft.HISFC.Models.SIInterface.Compare();
                    // The catalogue mapping is attached to f because
                    // MyCreateUploadInpatientFeeItemParamIn reads the CenterItem fields from
                    // f.Compare.
                    ret = localManager.GetCompareSingleItem(patient.Pact.ID, f.Item.ID, ref compare);
                    if (ret == -1)
                    {
                        errText = localManager.Err;
                        return -1;
                    }
                    //目录没有对照，中心目录为空
                    f.Compare = compare;
                    if (string.IsNullOrEmpty(f.Compare.CenterItem.ID))
                    {
                        //目录不对照的，对照目录编码等于项目编码（这样做是为了方便取医保目录。）
                        f.Compare.CenterItem.ID = f.Item.ID;
                        f.Compare.CenterItem.Name = f.Item.Name;
                        string typeKind = "";
                        //取目录对应的费用类别
                        typeKind = localManager.GetCenterStat("ZY01", f.Item.MinFee.ID);
                        // The category comes from the ZY01 statistic for the item's minimum fee
                        // code. A "-1" or empty result stops the upload before FeeCode and
                        // ItemType are set.
                        if (typeKind == "-1" || string.IsNullOrEmpty(typeKind))
                        {
                            errText = "最小费用【" + f.Item.MinFee.ID + "】没有进行维护医保费用类别，请对【ZY01】统计大类进行维护。";

                            return -1;
                        }
                        f.Compare.CenterItem.FeeCode = typeKind;
                        f.Compare.CenterItem.ItemType = f.Compare.CenterItem.FeeCode;
                    }
                    #endregion
                    //如果已经连接医保中心，则采用在线的方式计算返回值
                    BizInParam bizInParam = new BizInParam();
                    // The header for process 2310 is built from the hospital, operator, sign-in
                    // cycle and the patient's platform system code. The request is the header,
                    // then the item fields, then "^" plus isConnectValid.
                    string processInParamHeader = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID,
                        localManager.Operator.ID, "2310",
                        sign.SigninBizCycleNO, regPatientInfo.SIMainInfo.SysCodeForSIPlat);
                    string paramIn = "";
                    this.MyCreateUploadInpatientFeeItemParamIn(f, regPatientInfo, ref paramIn);
                    bizInParam.SetFormatString(processInParamHeader + paramIn + "^" + this.isConnectValid);

                    StringBuilder outStr = new StringBuilder(2048);
                    ret = Process.Interface.BUSINESS_HANDLE(bizInParam.ToString(), outStr);
                    // The reply buffer holds 2048 characters. An empty reply, or one that starts
                    // with "^", ends the call with -1 before anything is saved locally.
                    if (outStr.Length == 0 || outStr.ToString(0, 1) == "^")
                    {
                        errText = "医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outStr.ToString();
                        return -1;
                    }
                    // A non-zero result does not return. errText is set and logged, UploadFlag
                    // stays "0", and the detail is still saved below, so the method can end with
                    // 1.
                    if (ret != 0)
                    {
                        siFeeDetail.UploadFlag = "0";
                        errText = outStr.ToString();

                        Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院上传费用明细", bizInParam.ToString(), ret.ToString(), outStr.ToString()), true);
                    }
                    else
                    {
                        bizOutParam.SetFormatString(outStr.ToString());
                        Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院上传费用明细", bizInParam.ToString(), ret.ToString(), bizOutParam.ToString()), false);

                        // The reply parameter is '|'-separated. Positions 0 to 7 hold the detail
                        // ID, insurance cost, self-pay part, own cost, over-cap self pay, item
                        // grade, own-fee flag and memo.
                        string[] outArray = Process.Interface.SplitString(bizOutParam.Parameter, '|');
                        siFeeDetail.DetailID = outArray[0];
                        siFeeDetail.Si_cost = Neusoft.FrameWork.Function.NConvert.ToDecimal(outArray[1]);
                        siFeeDetail.Si_ownpaycost = Neusoft.FrameWork.Function.NConvert.ToDecimal(outArray[2]);
                        siFeeDetail.Si_owncost = Neusoft.FrameWork.Function.NConvert.ToDecimal(outArray[3]);
                        //超过大病保险封顶线自负部分 
                        siFeeDetail.OverSelfPay = Neusoft.FrameWork.Function.NConvert.ToDecimal(outArray[4]);
                        siFeeDetail.Si_itemgrade = outArray[5];
                        siFeeDetail.Si_ownfeeflag = outArray[6];
                        siFeeDetail.Memo = outArray[7];
                        // The platform sequence and cycle numbers and this request's HIS sequence
                        // number are kept with the detail. BalanceFlag starts at "0" with an empty
                        // balance operator.
                        siFeeDetail.ReceiptSeuqence = bizOutParam.BizSeqNO;
                        siFeeDetail.UploadFlag = "1";
                        siFeeDetail.UploadDate = f.FeeOper.OperTime;
                        siFeeDetail.His_bizseqno = bizInParam.HISBizSeqNO;
                        siFeeDetail.Si_cycleno = bizOutParam.BizCyclyNO;
                        siFeeDetail.BalanceOper = "";
                        siFeeDetail.BalanceFlag = "0";

                        #region 成功则保存上传成功业务流，便于处理撤销、异常问题。
                        //组合上传数据
                        BizInParam bizInParamRoll = new BizInParam();
                        string paramHeaderRoll = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID,
                        localManager.Operator.ID, "2320",
                        sign.SigninBizCycleNO, patient.SIMainInfo.SysCodeForSIPlat);

                        List<string> indexStrList = Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2320费用明细撤销.住院流水号门诊流水号1);

                        indexStrList[2] = bizInParam.HISBizSeqNO;
                        indexStrList[4] = localManager.Operator.Name;
                        indexStrList[1] = regPatientInfo.SIMainInfo.User01.ToString();
                        indexStrList[0] = regPatientInfo.SIMainInfo.RegisterID;
                        indexStrList[3] = siFeeDetail.DetailID;
                        indexStrList[5] = siFeeDetail.ReceiptNo;

                        string paramInRoll = "";
                        Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref paramInRoll, indexStrList.ToArray());
                        bizInParamRoll.SetFormatString(paramHeaderRoll + paramInRoll + "^" + this.isConnectValid);

                        rollBackLine.Add(bizInParamRoll);
                        #endregion
                    }
                }
            }

            #endregion

            #region 插入费用明细和处方明细对照表数据
            //不管医保返回成功失败，都插入一条数据
            f.Patient = patient;
            // f.Patient is set first so the conversion can read the patient. The conversion runs
            // on the siFeeDetail that already carries either the platform fields or UploadFlag
            // "0".
            Process.Logic.Convert.ConvertFeeItemToSIFeeDetail(f, ref siFeeDetail);
            // The row is inserted first. If the insert returns -1, the existing row's upload
            // fields are updated instead, and the call fails only if that update errors or changes
            // no row.
            ret = localManager.InsertFeeDetail(patient, siFeeDetail);
            //该明细已有本地记录时更新其上传信息
            if (ret == -1 && localManager.UpdateFeeDetailUploadInfo(siFeeDetail) < 1)
            {
                errText = "保存医保费用明细出错！" + localManager.Err;
                return -1;
            }
            #endregion

            return 1;
        }

        /// <summary>
        /// 医保新框架下的上传费用明细
        /// </summary>
        /// <param name="currentPatientInfo"></param>
        /// <returns></returns>
        public int MyUploadFeeItemInpatient(Neusoft.HISFC.Models.RADT.PatientInfo currentPatientInfo)
        {
            #region 初始化并获取签到信息
            // str receives InitSIConnectioin's message and, at the end, the empty error text. It
            // is local and never reaches the caller.
            string str = "";
            if (!isInitedSIConnection)
            {
                #region 初始化连接

                this.InitSIConnectioin(ref str);
                if (!isInitedSIConnection)
                {
                    errText = "未连接医保网络，不能进行业务操作。";
                    Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "连接信息", "", "", errText), true);
                    return -1;
                }

                #endregion
            }

            Sign sign = new Sign();

            // An empty operator ID or "000000" is replaced on the shared localManager.Operator
            // before the sign-in lookup. The sign-in record and both the 2310 and 2320 headers
            // then use this ID and name, and the change stays on localManager after the call.
            if (string.IsNullOrEmpty(localManager.Operator.ID) || localManager.Operator.ID == "000000")
            {
                localManager.Operator.ID = "666665";
                localManager.Operator.Name = "系统管理员";
            }

            int ret = localManager.GetSignInfo(localManager.Operator.ID, ref sign);
            if (ret == -1)
            {
                errText = "获取操作员签到信息出错。" + localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息", "", ret.ToString(), errText), true);
                return -1;
            }
            else
            {
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "签到信息。", "", ret.ToString(), sign.ToString()), false);
            }
            #endregion

            #region 检索未上传费用明细

            List<SIFeeDetail> siFeeItemList = new List<SIFeeDetail>();
            // An empty list skips to the final else and returns 1, without reading registration
            // data or contacting the platform.
            ret = localManager.GetFeeDetail(currentPatientInfo.ID, false, ref siFeeItemList);
            if (ret == -1)
            {
                this.errText = "检索未上传费用明细项目出错，请手工确定是否有未上传费用，及时上传费用明细。" + localManager.Err;
                Loger.Loger.Log(string.Format(Constant.ProcessHISMessageFormat, "检索上传费用明细信息", "", ret.ToString(), this.errText), true);
                return -1;
            }
            else if (siFeeItemList.Count > 0)
            {
                #endregion

                #region 上传未上传的费用明细
                DateTime d = localManager.GetDateTimeFromSysDateTime();

                Neusoft.HISFC.Models.RADT.PatientInfo regPatientInfo = new Neusoft.HISFC.Models.RADT.PatientInfo();
                // Unlike the single-item overload, 0 (no registration found) is also an error
                // here.
                ret = localManager.GetRegPatientInfo(currentPatientInfo.ID, currentPatientInfo.Pact.ID, ref regPatientInfo);
                if (ret == -1)
                {
                    this.errText = "获取患者登记信息出错！" + localManager.Err;
                    return -1;
                }
                else if (ret == 0)
                {
                    this.errText = "未查询到患者登记信息！";
                    return -1;
                }

                // User01 from the registration record is copied onto the caller's patient object.
                currentPatientInfo.SIMainInfo.User01 = regPatientInfo.SIMainInfo.User01;

                // This local errText shadows the field. It collects the failure messages of
                // batches and local updates, and is copied into this.errText only at the end.
                string errText = "";
                #region 参数组合

                BizInParam bizInParam = new BizInParam();
                string paramHeader = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, localManager.Operator.ID, "2310",
                    sign.SigninBizCycleNO, regPatientInfo.SIMainInfo.SysCodeForSIPlat);

                //创建paramIn
                string paramIn = "";
                string detailsIn = string.Empty;
                // Batch requests end with the ender built from the sign-in MAC address and users,
                // not with the "^" plus isConnectValid tail of single uploads.
                string paramEnd = Process.Logic.Convert.MyGetProcessInParamEnder(sign.MacAddress, sign.Users, false);

                // This value is replaced by SetFormatString when each batch is sent.
                bizInParam.Parameter = paramHeader;

                #endregion

                #region 分次循环一次上传500条明细及其以下

                bool hasDetails = false;

                // fee_seq numbers items across the whole run and reaches field 25 through
                // f.User03. It is not reset between batches, so the first item of the second batch
                // gets 501.
                int fee_seq = 1;
                bool isEnd = false;


                // indexInBatch is the 1-based position within the current batch. A batch is sent
                // when that position reaches 500, or when batchIndex*500+indexInBatch equals the
                // list count. Example with 1203 details: lastBatchIndex is 2, and requests go out
                // after items 500, 1000 and 1203, the last one holding 203 items.
                int lastBatchIndex = siFeeItemList.Count / 500;//密度
                int batchSize = 500;//本次上传循环控制
                int batchIndex = 0;//明细数量密度索引
                int indexInBatch = 1;

                foreach (SIFeeDetail feeDetail in siFeeItemList)
                {
                    Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f = new FeeItemList();
                    // Each stored detail is turned back into a FeeItemList so it can go through
                    // the same field builder as a single upload.
                    Process.Logic.Convert.ConvertSIFeeDetailToFeeItem(feeDetail, ref f);

                    Neusoft.HISFC.Models.SIInterface.Compare compared = new Neusoft.HISFC.Models.SIInterface.Compare();
                    ret = localManager.GetCompareSingleItem(regPatientInfo.Pact.ID, f.Item.ID, ref compared);

                    //目录没有对照，中心目录为空
                    f.Compare = compared;
                    // Only an empty CenterItem.ID stops the run, and unlike the single upload
                    // there is no fallback to the hospital item. Returning -1 here leaves earlier
                    // batches already sent and recorded.
                    if (string.IsNullOrEmpty(f.Compare.CenterItem.ID))
                    {
                        this.errText = "院内项目编码【" + f.Item.ID + "】院内项目名称【" + f.Item.Name + "】没有进行项目对照，请进行对照。";
                        return -1;
                    }
                    f.User03 = fee_seq.ToString();
                    bizInParam.ProcessKind = "2310";

                    // Item fields are built into detailsIn and then joined into paramIn, with "$"
                    // between items of the same batch.
                    MyCreateUploadInpatientFeeItemParamIn(f, regPatientInfo, ref detailsIn);

                    #region 每次循环控制

                    if (batchIndex <= lastBatchIndex)//最后一次遍历 目的上个大if
                    {
                        if (indexInBatch <= batchSize)//明细控制
                        {
                            if (!hasDetails)
                            {
                                paramIn = detailsIn;
                            }
                            else
                            {
                                paramIn = paramIn + "$" + detailsIn;
                            }
                            hasDetails = true;
                            fee_seq++;
                            if (indexInBatch == batchSize || batchIndex * batchSize + indexInBatch == siFeeItemList.Count)
                            {
                                isEnd = true;

                            }
                            if (isEnd)
                            {
                                bizInParam.SetFormatString(paramHeader + paramIn + paramEnd);
                                isEnd = false;
                                #region 调用上传交易
                                // The buffer is far larger than the 2048 used for one item because
                                // the reply carries one entry per item.
                                StringBuilder outStr = new StringBuilder(30048);
                                ret = Process.Interface.BUSINESS_HANDLE(bizInParam.ToString(), outStr);
                                // A failed batch is logged and its message appended, and the loop
                                // goes on with the next batch. The details of the failed batch get
                                // no upload fields.
                                if (ret != 0)
                                {

                                    errText += "上传明细调用交易不成功： " + outStr.ToString() + Environment.NewLine;
                                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院上传费用明细", bizInParam.ToString(), ret.ToString(), outStr.ToString()), true);

                                }
                                else
                                {
                                    BizOutParam bizOutParam = new BizOutParam();
                                    bizOutParam.SetFormatString(outStr.ToString());
                                    Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院上传费用明细", bizInParam.ToString(), ret.ToString(), bizOutParam.ToString()), false);

                                    // Reply entries are '$'-separated and matched by order: entry
                                    // i updates siFeeItemList[batchIndex*500+i]. For example,
                                    // entry 3 of the second batch updates list index 503. Each
                                    // entry has the same eight '|'-separated fields as a single
                                    // upload.
                                    string[] resultArrays = bizOutParam.Parameter.Split('$');
                                    string[] outArray = null;

                                    SIFeeDetail siFeeDetail = new SIFeeDetail();
                                    #region 解析返回的集合到SIFeeDetail
                                    for (int i = 0; i < resultArrays.Length; i++)
                                    {
                                        outArray = Process.Interface.SplitString(resultArrays[i], '|');

                                        siFeeDetail = siFeeItemList[(batchIndex * batchSize + i)];
                                        siFeeDetail.DetailID = outArray[0];
                                        siFeeDetail.Si_cost = Neusoft.FrameWork.Function.NConvert.ToDecimal(outArray[1]);
                                        siFeeDetail.Si_ownpaycost = Neusoft.FrameWork.Function.NConvert.ToDecimal(outArray[2]);
                                        siFeeDetail.Si_owncost = Neusoft.FrameWork.Function.NConvert.ToDecimal(outArray[3]);
                                        //超过大病保险封顶线自负部分 
                                        siFeeDetail.OverSelfPay = Neusoft.FrameWork.Function.NConvert.ToDecimal(outArray[4]);
                                        siFeeDetail.Si_itemgrade = outArray[5];
                                        siFeeDetail.Si_ownfeeflag = outArray[6];
                                        siFeeDetail.Memo = outArray[7];
                                        siFeeDetail.ReceiptSeuqence = bizOutParam.BizSeqNO;
                                        siFeeDetail.UploadFlag = "1";
                                        // The upload date is the detail's fee date, not the
                                        // operator time used by the single upload.
                                        siFeeDetail.UploadDate = siFeeDetail.FeeDate;
                                        siFeeDetail.His_bizseqno = bizInParam.HISBizSeqNO;
                                        siFeeDetail.Si_cycleno = bizOutParam.BizCyclyNO;
                                        ret = localManager.UpdateFeeDetailUploadInfo(siFeeDetail);
                                        //失败则回滚
                                        if (ret == -1 || ret == 0)
                                        {

                                            #region 成功后直接调用撤销接口

                                            //组合上传数据
                                            BizInParam bizInParamRoll = new BizInParam();
                                            string paramHeaderRoll = Process.Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID,
                                            localManager.Operator.ID, "2320",
                                            sign.SigninBizCycleNO, regPatientInfo.SIMainInfo.SysCodeForSIPlat);

                                            List<string> indexStrList = Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2320费用明细撤销.住院流水号门诊流水号1);

                                            indexStrList[0] = regPatientInfo.SIMainInfo.RegisterID;
                                            indexStrList[1] = regPatientInfo.SIMainInfo.User01.ToString();
                                            indexStrList[2] = bizInParam.HISBizSeqNO;
                                            indexStrList[3] = siFeeDetail.DetailID;
                                            indexStrList[4] = localManager.Operator.Name;
                                            indexStrList[5] = "";

                                            string paramInRoll = "";
                                            Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref paramInRoll, indexStrList.ToArray());
                                            // The tail is "^1" instead of isConnectValid, and the
                                            // cancel call reuses the batch's outStr buffer for its
                                            // reply.
                                            string rollBackKey = "1";
                                            bizInParamRoll.SetFormatString(paramHeaderRoll + paramInRoll + "^" + rollBackKey);

                                            ret = Process.Interface.BUSINESS_HANDLE(bizInParamRoll.ToString(), outStr);
                                            if (ret != 0)
                                            {
                                                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院撤销费用明细失败", bizInParamRoll.ToString(), ret.ToString(), outStr.ToString()), true);
                                            }
                                            else
                                            {
                                                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "住院撤销费用明细成功", bizInParamRoll.ToString(), ret.ToString(), outStr.ToString()), false);
                                            }


                                            #endregion
                                            // The cancel's outcome is only logged. The failed
                                            // update is reported through errText whether or not
                                            // the cancel succeeded.
                                            errText += "更新本地上传记录时失败";
                                        }
                                    }
                                    #endregion
                                }
                                // These reset the counters for the next batch. indexInBatch
                                // becomes 0, and the increment below brings it to 1 for the next
                                // item.
                                hasDetails = false;
                                batchIndex++;
                                indexInBatch = 0;
                                #endregion
                            }
                            indexInBatch++;
                        }
                    }
                    #endregion
                }
                #endregion

                // Any collected message turns the whole call into -1, even when other batches were
                // recorded.
                if (string.IsNullOrEmpty(errText))
                {
                    str = errText;
                    return 1;
                }
                else
                {
                    this.errText = "上传费用失败！以下项目未正确上传。" + Environment.NewLine + errText;
                    return -1;
                }
            }
            else return 1;

            #endregion
        }


        /// <summary>
        /// 住院上传费用明细操作函数 公用部分在2310接口文档
        /// </summary>
        /// <param name="f"></param>
        /// <param name="regPatientInfo"></param>
        /// <param name="paramIn"></param>
        public void  MyCreateUploadInpatientFeeItemParamIn(FeeItemList f, Neusoft.HISFC.Models.RADT.PatientInfo regPatientInfo, ref string paramIn)
        {
            bool YBFlag = false;
            //是否属于医保加收项目
            localManager.GetYBExamInfo(f.RecipeNO, f.SequenceNO.ToString(), ((int)f.TransType).ToString(), regPatientInfo.ID, "", "", ref YBFlag);
            // The format has no leading-zero placeholder, so a price of 0.5 becomes ".5000" and 12
            // becomes "12.0000".
            string price = f.Item.Price.ToString("########.0000");
            //住院物资价格超小数点4位被截
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                // Dividing by PackQty gives the drug's price per smallest unit, rounded to 4
                // places with Math.Round's default to-even rule. Example: 12.00 per pack of 10
                // gives 1.2000.
                decimal Dprice = Math.Round(f.Item.Price / f.Item.PackQty, 4);
                price = Dprice.ToString("########.0000");
            }
            //剂型
            string doseCode = string.Empty;
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                // Drug items are cast to the pharmacy Item to read the dosage form and units, so
                // every EnumItemType.Drug item must be that type or the cast throws.
                doseCode = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).DosageForm.ID;
            }
            // Non-drug items send PriceUnit as both units. Drugs send DoseUnit as field 23 and
            // MinUnit as field 28.
            string stockUnit = f.Item.PriceUnit;
            string dosageUnit = f.Item.PriceUnit;
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                dosageUnit = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).DoseUnit;
                stockUnit = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).MinUnit;
            }

            // Fields are placed by position in the list made from the 2310 enum. Indices 0 to 30
            // are filled, then MakeParameter joins them at level three into paramIn.
            List<string> indexStrList = Process.Logic.Convert.ConvertEnumToIndexStringList(EnumInIndex2310费用明细上报.就诊流水号1);
            indexStrList[0] = regPatientInfo.SIMainInfo.RegisterID;
            indexStrList[1] = regPatientInfo.SIMainInfo.User01.ToString();
            indexStrList[2] = f.Compare.CenterItem.SysClass;
            indexStrList[3] = f.Compare.CenterItem.FeeCode;
            // Field 4 is the detail key: recipe number, sequence and numeric trans type for a
            // charge. A refund rebuilds the key of the charge it cancels from CancelRecipeNO,
            // CancelSequenceNO and the Positive code, so both refer to the same uploaded line.
            indexStrList[4] = f.TransType == TransTypes.Positive ? f.RecipeNO + f.SequenceNO.ToString() + ((int)f.TransType).ToString() : f.CancelRecipeNO + f.CancelSequenceNO.ToString() + ((int)TransTypes.Positive).ToString();
            indexStrList[5] = f.FeeOper.OperTime.ToString("yyyyMMddHHmmss");
            indexStrList[6] = f.Item.ID;
            indexStrList[7] = f.Compare.CenterItem.ID;
            indexStrList[8] = f.Item.Name;
            indexStrList[9] = price;
            // Quantity is sent twice: with two decimals in field 10 and in default form in field
            // 13.
            indexStrList[10] = f.Item.Qty.ToString("########.00");
            indexStrList[11] = doseCode;
            indexStrList[12] = f.Item.Specs;
            indexStrList[13] = f.Item.Qty.ToString();
            indexStrList[14] = f.Order.Frequency.ID;
            indexStrList[15] = f.RecipeOper.Name;
            indexStrList[16] = f.RecipeOper.ID;
            indexStrList[17] = f.Order.Usage.Name;
            indexStrList[18] = f.Item.PriceUnit;
            indexStrList[19] = f.RecipeOper.Dept.Name;
            indexStrList[20] = "1";
            // Field 21 is "1" only when the catalogue fee code is "13"; otherwise it is empty.
            indexStrList[21] = f.Compare.CenterItem.FeeCode == "13" ? "1" : "";
            indexStrList[22] = f.FeeOper.ID;
            indexStrList[23] = dosageUnit;
            indexStrList[24] = regPatientInfo.PVisit.PatientLocation.Dept.ID;
            indexStrList[25] = f.User03;
            // Field 26 is the line amount, rounded half away from zero to 2 places. Drug example:
            // 12.00 / 10 * 3 = 3.60. It uses the unrounded unit price, so 10.00 / 3 * 3 gives
            // 10.00 while field 9 shows 3.3333.
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                indexStrList[26] = Math.Round(f.Item.Price / f.Item.PackQty * f.Item.Qty, 2, MidpointRounding.AwayFromZero).ToString();
            }
            else
            {
                // Non-drug example: a price of 2.345 with quantity 1 gives 2.35, because the
                // midpoint rounds away from zero.
                indexStrList[26] = Math.Round(f.Item.Price * f.Item.Qty, 2, MidpointRounding.AwayFromZero).ToString();
            }
            if (YBFlag)
                indexStrList[27] = "1";
            else
                indexStrList[27] = "0";

            indexStrList[28] = stockUnit;
            indexStrList[29] = "0";
            indexStrList[30] = "0";
            Process.Interface.MakeParameter(Process.Interface.EnumParameterLevel.Three, false, ref paramIn, indexStrList.ToArray());

        }

        #endregion
        #endregion
    }
}
