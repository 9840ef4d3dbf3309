// 东软 HIS 的医保接口 Neusoft.HISFC.BizProcess.Interface.FeeInterface 的替身：
// HIS 通过这两个接口调用医保插件，成员取自插件在其 IMedcare / IMedcareTranscation 区域中的实现。
using System.Collections;
using System.Data;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;

namespace Neusoft.HISFC.BizProcess.Interface.FeeInterface
{
    /// <summary>
    /// 医保事务：连接、提交、回滚、断开
    /// </summary>
    public interface IMedcareTranscation
    {
        long Connect();
        long Disconnect();
        long Commit();
        long Rollback();
        void BeginTranscation();
        string GetInpatientNO(string idno);
        string GetRegistrationNO(string idno);
    }

    /// <summary>
    /// 医保接口：登记、上传、结算
    /// </summary>
    public interface IMedcare : IMedcareTranscation
    {
        IDbTransaction Trans { set; }
        void SetTrans(IDbTransaction t);
        string ErrCode { get; }
        string ErrMsg { get; }
        string Description { get; }
        bool IsUploadAllFeeDetailsOutpatient { get; }

        int QueryBlackLists(ref ArrayList blackLists);
        int QueryDrugLists(ref ArrayList drugLists);
        int QueryUndrugLists(ref ArrayList undrugLists);
        bool IsInBlackList(PatientInfo patient);
        bool IsInBlackList(Register r);
        int ReadIdCardInfo(ref string IdNo, ref string strName, ref string sex, ref string birthday);

        int GetRegInfoOutpatient(Register r);
        int UploadRegInfoOutpatient(Register r);
        int CancelRegInfoOutpatient(Register r);
        int UploadFeeDetailOutpatient(Register r, Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList f);
        int UploadFeeDetailsOutpatient(Register r, ref ArrayList feeDetails);
        int QueryFeeDetailsOutpatient(Register r, ref ArrayList feeDetails);
        int DeleteUploadedFeeDetailOutpatient(Register r, Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList f);
        int DeleteUploadedFeeDetailsAllOutpatient(Register r);
        int DeleteUploadedFeeDetailsOutpatient(Register r, ref ArrayList feeDetails);
        int ModifyUploadedFeeDetailOutpatient(Register r, Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList f);
        int ModifyUploadedFeeDetailsOutpatient(Register r, ref ArrayList feeDetails);
        int PreBalanceOutpatient(Register r, ref ArrayList feeDetails);
        int BalanceOutpatient(Register r, ref ArrayList feeDetails);
        int CancelBalanceOutpatient(Register r, ref ArrayList feeDetails);
        int CancelBalanceOutpatientHalf(Register r, ref ArrayList feeDetails);

        int GetRegInfoInpatient(PatientInfo patient);
        int UploadRegInfoInpatient(PatientInfo patient);
        int CancelRegInfoInpatient(PatientInfo patient);
        int RecallRegInfoInpatient(PatientInfo patient);
        int LogoutInpatient(PatientInfo patient);
        int UploadFeeDetailInpatient(PatientInfo patient, Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f);
        int UploadFeeDetailsInpatient(PatientInfo patient, ref ArrayList feeDetails);
        int QueryFeeDetailsInpatient(PatientInfo patient, ref ArrayList feeDetails);
        int DeleteUploadedFeeDetailInpatient(PatientInfo patient, Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f);
        int DeleteUploadedFeeDetailsAllInpatient(PatientInfo patient);
        int DeleteUploadedFeeDetailsInpatient(PatientInfo patient, ref ArrayList feeDetails);
        int ModifyUploadedFeeDetailInpatient(PatientInfo patient, Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f);
        int ModifyUploadedFeeDetailsInpatient(PatientInfo patient, ref ArrayList feeDetails);
        int UpdateFeeItemListInpatient(PatientInfo patient, Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f);
        int RecomputeFeeItemListInpatient(PatientInfo patient, Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f);
        int PreBalanceInpatient(PatientInfo patient, ref ArrayList feeDetails);
        int MidBalanceInpatient(PatientInfo patient, ref ArrayList feeDetails);
        int BalanceInpatient(PatientInfo patient, ref ArrayList feeDetails);
        int CancelBalanceInpatient(PatientInfo patient, ref ArrayList feeDetails);
    }
}
