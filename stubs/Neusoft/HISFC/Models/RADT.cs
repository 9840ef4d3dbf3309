// 东软 HIS 的患者模型 Neusoft.HISFC.Models.RADT / Registration 的替身：只含 src/ 读写的成员。
using System;
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.SIInterface;

namespace Neusoft.HISFC.Models.RADT
{
    /// <summary>患者号码</summary>
    public class PID : NeuObject
    {
        public string PatientNO { get; set; } = "";
        public string CardNO { get; set; } = "";
    }

    /// <summary>患者位置</summary>
    public class Location : NeuObject
    {
        public NeuObject Dept { get; set; } = new NeuObject();
        public NeuObject Bed { get; set; } = new NeuObject();
        public string Room { get; set; } = "";
    }

    /// <summary>就诊信息</summary>
    public class PVisit : NeuObject
    {
        public Location PatientLocation { get; set; } = new Location();
        public DateTime InTime { get; set; }
        public DateTime OutTime { get; set; }
        public NeuObject InState { get; set; } = new NeuObject();
    }

    /// <summary>患者基本信息</summary>
    public class Patient : NeuObject
    {
        public PID PID { get; set; } = new PID();
        public PactInfo Pact { get; set; } = new PactInfo();
        public NeuObject Sex { get; set; } = new NeuObject();
        public DateTime Birthday { get; set; }
        public string SSN { get; set; } = "";
        public string IDCard { get; set; } = "";
        public string SpellCode { get; set; } = "";
        public NeuObject Nationality { get; set; } = new NeuObject();
        public NeuObject PayKind { get; set; } = new NeuObject();
    }

    /// <summary>住院患者信息</summary>
    public class PatientInfo : Patient
    {
        public PVisit PVisit { get; set; } = new PVisit();
        public FT FT { get; set; } = new FT();
        public SIMainInfo SIMainInfo { get; set; } = new SIMainInfo();
        public NeuObject DoctorReceiver { get; set; } = new NeuObject();
    }
}

namespace Neusoft.HISFC.Models.Registration
{
    /// <summary>挂号科室、医生</summary>
    public class Schema : NeuObject
    {
        public NeuObject Dept { get; set; } = new NeuObject();
        public NeuObject Doct { get; set; } = new NeuObject();
    }

    /// <summary>看诊信息</summary>
    public class DoctorInfo : NeuObject
    {
        public DateTime SeeDate { get; set; }
        public Schema Templet { get; set; } = new Schema();
    }

    /// <summary>门诊挂号信息</summary>
    public class Register : Neusoft.HISFC.Models.RADT.PatientInfo
    {
        public DoctorInfo DoctorInfo { get; set; } = new DoctorInfo();
    }
}
