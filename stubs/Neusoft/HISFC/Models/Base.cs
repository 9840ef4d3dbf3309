// 东软 HIS 的基础模型 Neusoft.HISFC.Models.Base 的替身：只含 src/ 读写的成员。
using System;
using Neusoft.FrameWork.Models;

namespace Neusoft.HISFC.Models.Base
{
    /// <summary>收退费类型</summary>
    public enum TransTypes
    {
        Positive = 1,
        Negative = 2
    }

    /// <summary>项目类别</summary>
    public enum EnumItemType
    {
        Drug,
        UnDrug
    }

    /// <summary>费用信息</summary>
    public class FT : NeuObject
    {
        public decimal TotCost { get; set; }
        public decimal OwnCost { get; set; }
        public decimal PayCost { get; set; }
        public decimal PubCost { get; set; }
        public decimal RebateCost { get; set; }
        public decimal DerateCost { get; set; }
    }

    /// <summary>拼音码、五笔码、自定义码</summary>
    public class Spell : NeuObject
    {
        public string SpellCode { get; set; } = "";
        public string WBCode { get; set; } = "";
        public string UserCode { get; set; } = "";
    }

    /// <summary>常数（字典）</summary>
    public class Const : Spell
    {
        public bool IsValid { get; set; } = true;
        public OperEnvironment OperEnvironment { get; set; } = new OperEnvironment();
    }

    /// <summary>合同单位</summary>
    public class PactInfo : NeuObject
    {
        public NeuObject PayKind { get; set; } = new NeuObject();
    }

    /// <summary>人员</summary>
    public class Employee : NeuObject
    {
        public NeuObject Dept { get; set; } = new NeuObject();
    }

    /// <summary>操作环境：操作员、科室、时间</summary>
    public class OperEnvironment : NeuObject
    {
        public NeuObject Dept { get; set; } = new NeuObject();
        public DateTime OperTime { get; set; }
    }

    /// <summary>项目</summary>
    public class Item : Spell
    {
        public EnumItemType ItemType { get; set; } = EnumItemType.UnDrug;
        public string Specs { get; set; } = "";
        public string PriceUnit { get; set; } = "";
        public decimal Price { get; set; }
        public decimal PackQty { get; set; } = 1;
        public decimal Qty { get; set; }
        public string NationCode { get; set; } = "";
        public string GBCode { get; set; } = "";
        public NeuObject MinFee { get; set; } = new NeuObject();
        public OperEnvironment Oper { get; set; } = new OperEnvironment();
    }
}
