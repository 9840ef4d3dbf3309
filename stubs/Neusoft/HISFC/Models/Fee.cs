// 东软 HIS 的费用与药品、非药品、医保对照模型的替身：只含 src/ 读写的成员。
using System;
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.Base;

namespace Neusoft.HISFC.Models.Fee
{
    /// <summary>费用明细基类</summary>
    public class FeeItemBase : NeuObject
    {
        public Neusoft.HISFC.Models.RADT.Patient Patient { get; set; } = new Neusoft.HISFC.Models.RADT.Patient();
        public Base.Item Item { get; set; } = new Base.Item();
        public Neusoft.HISFC.Models.SIInterface.Compare Compare { get; set; } = new Neusoft.HISFC.Models.SIInterface.Compare();
        public FT FT { get; set; } = new FT();
        public TransTypes TransType { get; set; } = TransTypes.Positive;
        public string RecipeNO { get; set; } = "";
        public int SequenceNO { get; set; }
        public string CancelRecipeNO { get; set; } = "";
        public int CancelSequenceNO { get; set; }
        public string RecipeSequence { get; set; } = "";
        public string FeePack { get; set; } = "";
        public OperEnvironment FeeOper { get; set; } = new OperEnvironment();
        public OperEnvironment RecipeOper { get; set; } = new OperEnvironment();
        public Neusoft.HISFC.Models.Order.Inpatient.Order Order { get; set; } = new Neusoft.HISFC.Models.Order.Inpatient.Order();
    }
}

namespace Neusoft.HISFC.Models.Fee.Inpatient
{
    /// <summary>住院费用明细</summary>
    public class FeeItemList : Neusoft.HISFC.Models.Fee.FeeItemBase
    {
    }
}

namespace Neusoft.HISFC.Models.Fee.Outpatient
{
    /// <summary>门诊费用明细</summary>
    public class FeeItemList : Neusoft.HISFC.Models.Fee.FeeItemBase
    {
    }
}

namespace Neusoft.HISFC.Models.Fee.Item
{
    /// <summary>非药品项目</summary>
    public class Undrug : Base.Item
    {
        public string ValidState { get; set; } = "1";
    }
}

namespace Neusoft.HISFC.Models.Pharmacy
{
    /// <summary>药品名称集合</summary>
    public class NameService : Spell
    {
        public string RegularName { get; set; } = "";
        public Spell RegularSpell { get; set; } = new Spell();
        public string InternationalCode { get; set; } = "";
    }

    /// <summary>药品价格集合</summary>
    public class PriceService : NeuObject
    {
        public decimal RetailPrice { get; set; }
    }

    /// <summary>生产厂家</summary>
    public class ProductService : NeuObject
    {
        public NeuObject Producer { get; set; } = new NeuObject();
    }

    /// <summary>药品</summary>
    public class Item : Base.Item
    {
        public Item()
        {
            this.ItemType = EnumItemType.Drug;
        }

        public string PackUnit { get; set; } = "";
        public string MinUnit { get; set; } = "";
        public string DoseUnit { get; set; } = "";
        public string ExtendData1 { get; set; } = "";
        public NeuObject DosageForm { get; set; } = new NeuObject();
        public NeuObject Type { get; set; } = new NeuObject();
        public NeuObject Quality { get; set; } = new NeuObject();
        public NameService NameCollection { get; set; } = new NameService();
        public PriceService PriceCollection { get; set; } = new PriceService();
        public ProductService Product { get; set; } = new ProductService();
    }
}

namespace Neusoft.HISFC.Models.Order
{
    /// <summary>医嘱类型</summary>
    public class OrderType : NeuObject
    {
        public bool IsDecompose { get; set; }
    }
}

namespace Neusoft.HISFC.Models.Order.Inpatient
{
    /// <summary>医嘱</summary>
    public class Order : NeuObject
    {
        public Neusoft.HISFC.Models.Order.OrderType OrderType { get; set; } = new Neusoft.HISFC.Models.Order.OrderType();
        public NeuObject Frequency { get; set; } = new NeuObject();
        public NeuObject Usage { get; set; } = new NeuObject();
    }
}

namespace Neusoft.HISFC.Models.SIInterface
{
    /// <summary>医保中心项目</summary>
    public class Item : NeuObject
    {
        public string PactCode { get; set; } = "";
        public string SysClass { get; set; } = "";
        public string EnglishName { get; set; } = "";
        public string Specs { get; set; } = "";
        public string DoseCode { get; set; } = "";
        public string FeeCode { get; set; } = "";
        public string ItemType { get; set; } = "";
        public string ItemGrade { get; set; } = "";
        public string OperCode { get; set; } = "";
        public decimal Rate { get; set; }
        public decimal Price { get; set; }
        public DateTime OperDate { get; set; }
        public ItemSpell SpellCode { get; set; } = new ItemSpell();
    }

    /// <summary>中心项目的拼音码：src/ 既以字符串读写它，也读写它的 SpellCode</summary>
    public class ItemSpell : Base.Spell
    {
        public static implicit operator ItemSpell(string spellCode)
        {
            return new ItemSpell { SpellCode = spellCode ?? "" };
        }

        public override string ToString()
        {
            return this.SpellCode;
        }
    }

    /// <summary>HIS 项目与医保中心项目的对照</summary>
    public class Compare : NeuObject
    {
        public Item CenterItem { get; set; } = new Item();
        public string HisCode { get; set; } = "";
        public string Specs { get; set; } = "";
        public string DoseCode { get; set; } = "";
        public string RegularName { get; set; } = "";
        public decimal Price { get; set; }
        public Base.Spell SpellCode { get; set; } = new Base.Spell();
        public NeuObject Practicablesymptom { get; set; } = new NeuObject();
    }
}
