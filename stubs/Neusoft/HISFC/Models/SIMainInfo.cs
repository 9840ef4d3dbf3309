// 东软 HIS 的医保主信息 Neusoft.HISFC.Models.SIInterface.SIMainInfo 的替身：只含 src/ 读写的字段。
using System;
using System.Collections.Generic;
using Neusoft.FrameWork.Models;

namespace Neusoft.HISFC.Models.SIInterface
{
    /// <summary>
    /// 医保登记与结算信息
    /// </summary>
    public class SIMainInfo : NeuObject
    {
        public string PFeeID { get; set; } = "";
        public string PInTimes { get; set; } = "";
        public string PMemo { get; set; } = "";
        public string PSIPubPayRate { get; set; } = "";
        public string PAllowanceRateLv1 { get; set; } = "";
        public string PAllowanceRateLv2 { get; set; } = "";
        public string PBedDays { get; set; } = "";
        public string PMedicalPayType { get; set; } = "";
        public string PSIPubZoneNo { get; set; } = "";
        public string RegNo { get; set; } = "";
        public string BalNo { get; set; } = "";
        public string InvoiceNo { get; set; } = "";
        public string ProceatePcNo { get; set; } = "";
        public string SiState { get; set; } = "";
        public string EmplType { get; set; } = "";
        public string ClinicDiagNose { get; set; } = "";
        public string FreezeMessage { get; set; } = "";
        public string ApplySequence { get; set; } = "";
        public string BusinessSequence { get; set; } = "";
        public string PayYear { get; set; } = "";
        public string AreaCode { get; set; } = "";
        public string Official_logo { get; set; } = "";
        public string SysCodeForSIPlat { get; set; } = "";
        public string RegisterID { get; set; } = "";
        public decimal PTotCost { get; set; }
        public decimal PAccountCost { get; set; }
        public decimal PSIPubCost { get; set; }
        public decimal PSeriousDiseaseCost { get; set; }
        public decimal PServantCostLv1 { get; set; }
        public decimal PServantCostLv2 { get; set; }
        public decimal PServantCost { get; set; }
        public decimal PDisabilityCost { get; set; }
        public decimal PCashCost { get; set; }
        public decimal POwnCost { get; set; }
        public decimal PType2SelfCost { get; set; }
        public decimal POverSelfPay { get; set; }
        public decimal PBaseMedicalCost { get; set; }
        public decimal PBeginPaySelfCost { get; set; }
        public decimal PBeginSIPubCost { get; set; }
        public decimal PSIPubSelfCost { get; set; }
        public decimal PBeginSeriousDiseaseCost { get; set; }
        public decimal PBeginAllowanceCost { get; set; }
        public decimal PSeriousDiseaseSelfCost { get; set; }
        public decimal PAllowanceSelfCostLv1 { get; set; }
        public decimal PAllowanceSelfCostLv2 { get; set; }
        public decimal PAllowanceSelfCost { get; set; }
        public decimal POverCostSelfPay { get; set; }
        public decimal PDrugCost { get; set; }
        public decimal PUndrugCost { get; set; }
        public decimal PServiceCost { get; set; }
        public decimal POutOfPolicyDrugCost { get; set; }
        public decimal POutOfPolicyUndrugCost { get; set; }
        public decimal POutOfPolicyServiceCost { get; set; }
        public decimal PAntenatalCareCost { get; set; }
        public decimal PDrugSelfPay { get; set; }
        public decimal PSpecialCheckSelfPay { get; set; }
        public decimal PSpecialHealSelfPay { get; set; }
        public decimal PDrugFeeSelfPay { get; set; }
        public decimal PCheckFeeSelfPay { get; set; }
        public decimal PTreatFeeSelfPay { get; set; }
        public decimal PBedFeeOverCost { get; set; }
        public decimal PAllowanceStandardLv1 { get; set; }
        public decimal PAllowanceStandardLv2 { get; set; }
        public decimal PSIPubUpLine { get; set; }
        public decimal PSIPubCostTotal { get; set; }
        public decimal PSIPubSelfPay { get; set; }
        public decimal PAccountRemain { get; set; }
        public decimal POtherOwnCost { get; set; }
        public decimal POtherPayCost { get; set; }
        public decimal PSelfCost { get; set; }
        public decimal TotCost { get; set; }
        public decimal PayCost { get; set; }
        public decimal PubCost { get; set; }
        public decimal ItemPayCost { get; set; }
        public decimal BaseCost { get; set; }
        public decimal PubOwnCost { get; set; }
        public decimal ItemYLCost { get; set; }
        public decimal OwnCost { get; set; }
        public decimal OverTakeOwnCost { get; set; }
        public decimal HosCost { get; set; }
        public decimal YearCost { get; set; }
        public decimal IndividualBalance { get; set; }
        public decimal OverCost { get; set; }
        public decimal OfficalCost { get; set; }
        public decimal SiPubCost { get; set; }
        public decimal PayAddCost { get; set; }
        public decimal OwnAddCost { get; set; }
        public decimal OwnCashAddCost { get; set; }
        public decimal YearHelpCost { get; set; }
        public decimal HomeBedFeeAddCost { get; set; }
        public NeuObject MedicalType { get; set; } = new NeuObject();
        public NeuObject Corporation { get; set; } = new NeuObject();
        public NeuObject InDiagnose { get; set; } = new NeuObject();
        public NeuObject OutDiagnose { get; set; } = new NeuObject();
        public NeuObject OperInfo { get; set; } = new NeuObject();
        public NeuObject ApplyType { get; set; } = new NeuObject();
        public NeuObject Fund { get; set; } = new NeuObject();
        public NeuObject PersonType { get; set; } = new NeuObject();
        public NeuObject AnotherCity { get; set; } = new NeuObject();
        public NeuObject Disease { get; set; } = new NeuObject();
        public int FeeTimes { get; set; }
        public int AppNo { get; set; }
        public int InHosTimes { get; set; }
        public DateTime SiBegionDate { get; set; }
        public DateTime InDiagnoseDate { get; set; }
        public DateTime BalanceDate { get; set; }
        public DateTime OperDate { get; set; }
        public bool IsValid { get; set; }
        public bool IsBalanced { get; set; }
        public Dictionary<string, NeuObject> ExtendProperty { get; set; } = new Dictionary<string, NeuObject>();
    }
}
