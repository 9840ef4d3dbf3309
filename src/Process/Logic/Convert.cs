/*
 * Converts between the fee-line models and the insurance fee-detail record, and builds the
 * positional string arrays and headers for insurance transactions. The inpatient and outpatient
 * converters copy fields both ways, and only the drug path reads pharmacy attributes. The upload
 * builders start from an index-addressed list made from an enum's names, overwrite fixed positions
 * with fee data, and pass the array to Interface.MakeParameter. Header builders stamp each call
 * with a fresh business number from GetBusinessSeqNO. Every method is static, and no state is
 * shared between calls.
 */
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.Fee.Inpatient;
using Neusoft.HISFC.Models.Fee.Outpatient;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;
using Neusoft.HISFC.Models.Fee;
using SyleLor.Process.Logic.Model;
using System.Collections;
using System;
using System.Collections.Generic;
using Neusoft.HISFC.Models.Pharmacy;
using System.Management;

namespace SyleLor.Process.Logic
{
    /// <summary>
    /// [类型名]： 数据转换类
    /// </summary>
    public class Convert 
    {
        /// <summary>医保业务交易编码（回滚队列按 ProcessKind 比较）</summary>
        public enum ENUM_SI_BizCode { 门急诊登记 = 2210, 门急诊登记撤销 = 2240, 医保数据上传 = 2320, 收费结算 = 2421 }

        /// <summary>
        /// his项目转SI结构类
        /// </summary>
        /// <param name="feeItem"></param>
        /// <param name="feeDetail"></param>
        /// <returns></returns>
        public static int ConvertFeeItemToSIFeeDetail(Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList feeItem, ref SIFeeDetail feeDetail)
        {
            // Falls back to a new PatientInfo carrying only the ID, so the department lookups
            // below still have an object when Patient is some other type. Only a real PatientInfo
            // supplies the ward department.
            PatientInfo p = new PatientInfo();
            p.ID = feeItem.Patient.ID;
            if (feeItem.Patient is PatientInfo)
            {
                p = feeItem.Patient as PatientInfo;
            }

            // Identity, card and contract fields come straight from feeItem.Patient, whatever its
            // runtime type.
            feeDetail.InpatientNo = feeItem.Patient.ID;
            feeDetail.PatientNo = feeItem.Patient.PID.PatientNO;
            feeDetail.CardNo = feeItem.Patient.PID.CardNO;
            feeDetail.Name = feeItem.Patient.Name;
            feeDetail.PactCode = feeItem.Patient.Pact.ID;
            feeDetail.PactName = feeItem.Patient.Pact.Name;
            feeDetail.PaykindCode = feeItem.Patient.Pact.PayKind.ID;
            feeDetail.InhosDeptCode = p.PVisit.PatientLocation.Dept.ID;
            feeDetail.InhosDeptName = p.PVisit.PatientLocation.Dept.Name;
            feeDetail.ReceiptDoctCode = feeItem.RecipeOper.ID;
            feeDetail.ReceiptDoctName = feeItem.RecipeOper.Name;
            feeDetail.ReceiptDoctDeptcode = feeItem.RecipeOper.Dept.ID;
            feeDetail.ReceiptDoctDeptname = feeItem.RecipeOper.Dept.Name;
            feeDetail.ReceiptNo = feeItem.RecipeNO;
            feeDetail.SequenceNo = feeItem.SequenceNO;
            // Codes used in the insurance record: Positive becomes "1" and every other trans type
            // becomes "2". A drug is "0" and any other item type is "1".
            // ConvertSIFeeDetailToFeeItem reads these same codes back.
            feeDetail.TransType = feeItem.TransType == TransTypes.Positive ? "1" : "2";
            feeDetail.ItemType = feeItem.Item.ItemType == EnumItemType.Drug ? "0" : "1";
            feeDetail.ItemCode = feeItem.Item.ID;
            feeDetail.ItemName = feeItem.Item.Name;
            feeDetail.Specs = feeItem.Item.Specs;
            feeDetail.PackQty = feeItem.Item.PackQty;
            // PackUnit and MinUnit both start as the price unit. MinUnit is replaced only when the
            // drug item really is a Pharmacy.Item.
            feeDetail.PackUnit = feeItem.Item.PriceUnit;
            feeDetail.MinUnit = feeItem.Item.PriceUnit;
            feeDetail.DoseFormCode = "";
            feeDetail.DoseFormName = "";
            //--处理药品上报属性

            feeDetail.DrugType = "";
            feeDetail.DrugQuality = "";
            // Uses `as`, so a drug-typed item that is not a Pharmacy.Item keeps the empty dosage,
            // type and quality fields instead of throwing.
            if (feeItem.Item.ItemType == EnumItemType.Drug)
            {
                Neusoft.HISFC.Models.Pharmacy.Item item = feeItem.Item as Neusoft.HISFC.Models.Pharmacy.Item;
                if (item != null)
                {
                    feeDetail.MinUnit = item.MinUnit;
                    feeDetail.DoseFormCode = item.DosageForm.ID;
                    feeDetail.DoseFormName = item.DosageForm.Name;
                    feeDetail.DrugType = item.Type.ID;
                    feeDetail.DrugQuality = item.Quality.ID;
                }
            }

            feeDetail.FeeCode = feeItem.Item.MinFee.ID;
            feeDetail.FeeName =feeItem.Item.MinFee.Name;
            feeDetail.RetailPrice = feeItem.Item.Price;
            feeDetail.Qty = feeItem.Item.Qty;
            feeDetail.PriceUnit = feeItem.Item.PriceUnit;
            // RetailPrice keeps the package price. For drugs, UnitPrice is the per-minimum-unit
            // price instead, for example Price 12 with PackQty 10 gives 1.2, passed to
            // FormatNumber with 4 decimals. PackQty must be nonzero for drugs, because decimal
            // division by zero throws.
            feeDetail.UnitPrice = feeItem.Item.Price;
            if (feeItem.Item.ItemType == EnumItemType.Drug)
            {
                feeDetail.UnitPrice = Neusoft.FrameWork.Public.String.FormatNumber(feeItem.Item.Price / feeItem.Item.PackQty, 4);
            }
            // All six cost buckets are copied as they are. The reverse converter restores only
            // TotCost, OwnCost, PubCost and PayCost.
            feeDetail.TotCost = feeItem.FT.TotCost;
            feeDetail.OwnCost = feeItem.FT.OwnCost;
            feeDetail.PayCost = feeItem.FT.PayCost;
            feeDetail.PubCost = feeItem.FT.PubCost;
            feeDetail.RebCost = feeItem.FT.RebateCost;
            feeDetail.DetCost = feeItem.FT.DerateCost;
            feeDetail.FeeOper = feeItem.FeeOper.ID;
            feeDetail.FeeDate = feeItem.FeeOper.OperTime;
            feeDetail.ReceiptDate = feeItem.RecipeOper.OperTime;
            feeDetail.CancelReceiptNo = feeItem.CancelRecipeNO;
            feeDetail.CancelSequenceNo = feeItem.CancelSequenceNO;
            // The result is always 1. There is no failure path other than an exception.
            return 1;
        }

        /// <summary>
        /// 转换医保结构到his项目
        /// </summary>
        /// <param name="feeDetail"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static int ConvertSIFeeDetailToFeeItem(SIFeeDetail feeDetail, ref Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList item)
        {
            // For drugs, a fresh Pharmacy.Item replaces whatever item the caller's list held. Only
            // pack, price, dosage-form code and minimum-unit data are set on it here.
            if (feeDetail.ItemType == "0")//药品
            {
                Neusoft.HISFC.Models.Pharmacy.Item myItem = new Neusoft.HISFC.Models.Pharmacy.Item();
                myItem.PackQty = feeDetail.PackQty;
                myItem.PackUnit = feeDetail.PackUnit;
                myItem.Price = feeDetail.RetailPrice;
                myItem.DosageForm.ID = feeDetail.DoseFormCode;
                myItem.MinUnit = feeDetail.MinUnit;
                myItem.ItemType = EnumItemType.Drug;
                item.Item = myItem;
            }
            else//非药品
            {
                // For non-drugs, the caller's existing item.Item is reused. It must not be null,
                // and any fields not written below keep their earlier values.
                item.Item.ItemType = EnumItemType.UnDrug;
            }

            // Price is taken from RetailPrice, the package price, not from the derived UnitPrice.
            // RebCost, DetCost, FeeName and the patient fields are not copied back.
            item.Item.Price = feeDetail.RetailPrice;
            item.Item.PackQty = feeDetail.PackQty;
            item.RecipeNO = feeDetail.ReceiptNo;
            item.SequenceNO = feeDetail.SequenceNo;
            item.Item.ID = feeDetail.ItemCode;
            item.Item.Name = feeDetail.ItemName;
            item.Item.Specs = feeDetail.Specs;
            item.Item.Qty = feeDetail.Qty;
            item.FT.TotCost = feeDetail.TotCost;
            item.FT.OwnCost = feeDetail.OwnCost;
            item.FT.PubCost = feeDetail.PubCost;
            item.FT.PayCost = feeDetail.PayCost;
            item.FeeOper.ID = feeDetail.FeeOper;
            item.FeeOper.OperTime = feeDetail.FeeDate;
            item.FeePack = "0";
            item.CancelRecipeNO = feeDetail.CancelReceiptNo;
            item.CancelSequenceNO = feeDetail.CancelSequenceNo;
            // Only "1" maps to Positive. "2", empty or any other text becomes Negative.
            if (feeDetail.TransType == "1")
            {
                //1－正交易
                item.TransType = TransTypes.Positive;
            }
            else
            {
                item.TransType = TransTypes.Negative;
            }
            item.Item.PriceUnit = feeDetail.PriceUnit;
            item.RecipeOper.ID = feeDetail.ReceiptDoctCode;
            item.RecipeOper.Name = feeDetail.ReceiptDoctName;
            item.RecipeOper.Dept.ID = feeDetail.ReceiptDoctDeptcode;
            item.RecipeOper.Dept.Name = feeDetail.ReceiptDoctDeptname;
            item.RecipeOper.OperTime = feeDetail.ReceiptDate;
            item.Item.MinFee.ID = feeDetail.FeeCode;

            //拆零项目
            Neusoft.HISFC.Models.Order.Inpatient.Order order = new Neusoft.HISFC.Models.Order.Inpatient.Order();
            // Attaches a new order with decomposition switched off, so the rebuilt item never
            // counts as a split-package line.
            order.OrderType.IsDecompose = false;
            item.Order = order;

            return 1;
        }

        /// <summary>
        /// his项目转SI结构类
        /// </summary>
        /// <param name="feeItem"></param>
        /// <param name="feeDetail"></param>
        /// <returns></returns>
        public static int ConvertFeeItemToSIFeeDetail(Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList feeItem, ref SIFeeDetail feeDetail)
        {
            // Same fallback as the inpatient version: a new Register that holds only the ID is
            // used when Patient is not a Register.
            Register r = new Register();
            r.ID = feeItem.Patient.ID;
            if (feeItem.Patient is Register)
            {
                r = feeItem.Patient as Register;
            }

            // The record's InpatientNo slot carries the registration ID on this outpatient path.
            feeDetail.InpatientNo = r.ID;
            feeDetail.PatientNo = r.PID.PatientNO;
            feeDetail.CardNo = r.PID.CardNO;
            feeDetail.Name = r.Name;
            // Contract and pay-kind data are read from feeItem.Patient directly, not from r, so
            // they are present whether or not the cast succeeded.
            feeDetail.PactCode = feeItem.Patient.Pact.ID;
            feeDetail.PactName = feeItem.Patient.Pact.Name;
            feeDetail.PaykindCode = feeItem.Patient.Pact.PayKind.ID;
            feeDetail.InhosDeptCode = r.PVisit.PatientLocation.Dept.ID;
            feeDetail.InhosDeptName = r.PVisit.PatientLocation.Dept.Name;
            feeDetail.ReceiptDoctCode = feeItem.RecipeOper.ID;
            feeDetail.ReceiptDoctName = feeItem.RecipeOper.Name;
            feeDetail.ReceiptDoctDeptcode = feeItem.RecipeOper.Dept.ID;
            feeDetail.ReceiptDoctDeptname = feeItem.RecipeOper.Dept.Name;
            feeDetail.ReceiptNo = feeItem.RecipeNO;
            feeDetail.SequenceNo = feeItem.SequenceNO;
            feeDetail.TransType = feeItem.TransType == TransTypes.Positive ? "1" : "2";
            feeDetail.ItemType = feeItem.Item.ItemType == EnumItemType.Drug ? "0" : "1";
            feeDetail.ItemCode = feeItem.Item.ID;
            feeDetail.ItemName = feeItem.Item.Name;
            feeDetail.Specs = feeItem.Item.Specs;
            feeDetail.PackQty = feeItem.Item.PackQty;
            feeDetail.PackUnit = feeItem.Item.PriceUnit;
            feeDetail.MinUnit = feeItem.Item.PriceUnit;
            feeDetail.DoseFormCode = "";
            feeDetail.DoseFormName = "";
            //--处理药品上报属性

            feeDetail.DrugType = "";
            feeDetail.DrugQuality = "";
            if (feeItem.Item.ItemType == EnumItemType.Drug)
            {
                Neusoft.HISFC.Models.Pharmacy.Item item = feeItem.Item as Neusoft.HISFC.Models.Pharmacy.Item;
                if (item != null)
                {
                    feeDetail.MinUnit = item.MinUnit;
                    feeDetail.DoseFormCode = item.DosageForm.ID;
                    feeDetail.DoseFormName = item.DosageForm.Name;
                    feeDetail.DrugType = item.Type.ID;
                    feeDetail.DrugQuality = item.Quality.ID;
                }
            }

            feeDetail.FeeCode = feeItem.Item.MinFee.ID;
            feeDetail.FeeName = feeItem.Item.MinFee.Name;
            feeDetail.RetailPrice = feeItem.Item.Price;
            feeDetail.Qty = feeItem.Item.Qty;
            feeDetail.PriceUnit = feeItem.Item.PriceUnit;
            feeDetail.UnitPrice = feeItem.Item.Price;
            // Same per-minimum-unit rule as the inpatient converter. PackQty must be nonzero for
            // drug lines.
            if (feeItem.Item.ItemType == EnumItemType.Drug)
            {
                feeDetail.UnitPrice = Neusoft.FrameWork.Public.String.FormatNumber(feeItem.Item.Price / feeItem.Item.PackQty, 4);
            }
            feeDetail.TotCost = feeItem.FT.TotCost;
            feeDetail.OwnCost = feeItem.FT.OwnCost;
            feeDetail.PayCost = feeItem.FT.PayCost;
            feeDetail.PubCost = feeItem.FT.PubCost;
            feeDetail.RebCost = feeItem.FT.RebateCost;
            feeDetail.DetCost = feeItem.FT.DerateCost;
            feeDetail.FeeOper = feeItem.FeeOper.ID;
            feeDetail.FeeDate = feeItem.FeeOper.OperTime;
            feeDetail.ReceiptDate = feeItem.RecipeOper.OperTime;
            feeDetail.CancelReceiptNo = feeItem.CancelRecipeNO;
            feeDetail.CancelSequenceNo = feeItem.CancelSequenceNO;
            return 1;
        }

        /// <summary>
        /// 转换医保结构到his项目
        /// </summary>
        /// <param name="feeDetail"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static int ConvertSIFeeDetailToFeeItem(SIFeeDetail feeDetail, ref Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList item)
        {
            // Unlike the inpatient overload, this one discards the caller's object and starts from
            // a new FeeItemList. Every field not written below therefore has its default value.
            item = new Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList();
            if (feeDetail.ItemType == "0")//药品
            {
                Neusoft.HISFC.Models.Pharmacy.Item myItem = new Neusoft.HISFC.Models.Pharmacy.Item();
                myItem.PackQty = feeDetail.PackQty;
                myItem.PackUnit = feeDetail.PackUnit;
                myItem.Price = feeDetail.RetailPrice;
                myItem.DosageForm.ID = feeDetail.DoseFormCode;
                myItem.MinUnit = feeDetail.MinUnit;
                myItem.ItemType = EnumItemType.Drug;
                item.Item = myItem;
            }
            else//非药品
            {
                // The non-drug branch writes into the Item the new FeeItemList creates by default.
                item.Item.ItemType = EnumItemType.UnDrug;
            }

            item.Item.Price = feeDetail.RetailPrice;
            item.Item.PackQty = feeDetail.PackQty;
            item.RecipeNO = feeDetail.ReceiptNo;
            item.SequenceNO = feeDetail.SequenceNo;
            item.Item.ID = feeDetail.ItemCode;
            item.Item.Name = feeDetail.ItemName;
            item.Item.Specs = feeDetail.Specs;
            item.Item.Qty = feeDetail.Qty;
            item.FT.TotCost = feeDetail.TotCost;
            item.FT.OwnCost = feeDetail.OwnCost;
            item.FT.PubCost = feeDetail.PubCost;
            item.FT.PayCost = feeDetail.PayCost;
            item.FeeOper.ID = feeDetail.FeeOper;
            item.FeeOper.OperTime = feeDetail.FeeDate;
            item.FeePack = "0";
            item.CancelRecipeNO = feeDetail.CancelReceiptNo;
            item.CancelSequenceNO = feeDetail.CancelSequenceNo;
            if (feeDetail.TransType == "1")
            {
                //1－正交易
                item.TransType = TransTypes.Positive;
            }
            else
            {
                item.TransType = TransTypes.Negative;
            }
            item.Item.PriceUnit = feeDetail.PriceUnit;
            item.RecipeOper.ID = feeDetail.ReceiptDoctCode;
            item.RecipeOper.Name = feeDetail.ReceiptDoctName;
            item.RecipeOper.Dept.ID = feeDetail.ReceiptDoctDeptcode;
            item.RecipeOper.Dept.Name = feeDetail.ReceiptDoctDeptname;
            item.RecipeOper.OperTime = feeDetail.ReceiptDate;
            item.Item.MinFee.ID = feeDetail.FeeCode;
            
            //拆零项目
            Neusoft.HISFC.Models.Order.Inpatient.Order order = new Neusoft.HISFC.Models.Order.Inpatient.Order();
            order.OrderType.IsDecompose = false;
            // An inpatient Order instance is attached to the outpatient item, with decomposition
            // off.
            item.Order = order;

            return 1;
        }

        #region 枚举与字符串转换

        /// <summary>
        /// 将一个枚举转换为字符串List，可以通过索引号获得字符串。
        /// </summary>
        /// <param name="enumType">枚举</param>
        /// <returns>转换后的字符串列表</returns>
        public static List<string> ConvertEnumToIndexStringList(Enum enumType)
        {
            // Only the argument's type is used, so any member of the enum can be passed to
            // describe the whole enum.
            Type typeEnum = enumType.GetType();
            string[] enumStringArray = Enum.GetNames(typeEnum);
            
            int iMaxIndex = 0;
            foreach (string sEnumString in enumStringArray)
            {
                // Unboxing to int requires the enum's underlying type to be int. Other underlying
                // types throw InvalidCastException.
                int i = (int)Enum.Parse(typeEnum, sEnumString);
                if (i > iMaxIndex)
                {
                    iMaxIndex = i;
                }
            }
            // For an enum with values 0, 2 and 5, the maximum is 5 and the array has 6 slots.
            // Slots 1, 3 and 4 stay null, so callers can index by value.
            iMaxIndex++;            //数组长度要比最大索引大一

            string[] sResultArray = new string[iMaxIndex];//数组元素的个数要比最大索引大1，因为第0个也是要枚举出来的。
            foreach (string sEnumString in enumStringArray)
            {
                // A negative value would index outside the array. When two names share a value,
                // the one later in GetNames order overwrites the slot.
                sResultArray[(int)Enum.Parse(typeEnum, sEnumString)] = sEnumString;
            }
            List<string> result = new List<string>(sResultArray);
            return result;
        }

        /// <summary>
        /// 将一个枚举转换为Neusoft.FrameWork.Models.NeuObject的ArrayList，
        /// 每个对象的ID属性是枚举值的值，Name是枚举值的名字。
        /// </summary>
        /// <param name="enumType">枚举</param>
        /// <returns>转换后的ArrayList</returns>
        public static ArrayList ConvertEnumToHISArray(Enum enumType)
        {
            // The result follows GetNames order, which is sorted by value. ID holds the numeric
            // value as text, and Name holds the member name.
            Type typeEnum = enumType.GetType();
            string[] enumStringArray = Enum.GetNames(typeEnum);
            ArrayList result = new ArrayList();
            foreach (string sEnumString in enumStringArray)
            {
                NeuObject obj = new NeuObject();
                obj.ID = ((int)Enum.Parse(typeEnum, sEnumString)).ToString();
                obj.Name = sEnumString;
                result.Add(obj);
            }
            return result;
        }

        /// <summary>
        /// 将一个枚举转换为Neusoft.FrameWork.Models.NeuObject的List，
        /// 每个对象的ID属性是枚举值的值，Name是枚举值的名字。
        /// </summary>
        /// <param name="enumType">枚举</param>
        /// <returns>转换后的List</returns>
        public static List<NeuObject> ConvertEnumToHISList(Enum enumType)
        {
            List<NeuObject> result = new List<NeuObject>();
            ArrayList arrayList = ConvertEnumToHISArray(enumType);
            // Copies the ArrayList result into a typed list. Ordering and contents are identical.
            foreach (NeuObject obj in arrayList)
            {
                result.Add(obj);
            }
            return result;
        }
        /// <summary>
        /// 值转换
        /// </summary>
        /// <param name="zg"></param>
        /// <returns></returns>
        public static string ConvertHISZGToZG(string zg)
        {
            int med = 0;
            // Maps input codes "3" to "1", "4" to "6" and "6" to "3". Codes "1", "2" and "5", any
            // unknown code, and null all yield "0".
            switch (zg)
            {
                case "1"://专科
                    med = 0;
                    break;
                case "2"://本科
                    med = 0;
                    break;
                case "3"://硕士研究生
                    med = 1;
                    break;
                case "4"://博士研究生
                    med = 6;
                    break;
                case "5"://职工
                    med = 0;
                    break;
                case "6"://其它
                    med = 3;
                    break;
                default:
                    med = 0;
                    break;
            
            }

            return med.ToString();
        }

        /// <summary>
        /// 获取系统物理地址
        /// </summary>
        /// <returns></returns>
        public static string GetMACAddress()
        {
            //获取网卡硬件地址 
            string mac = "";
            // Queries WMI for every network adapter configuration. Both the searcher and each
            // adapter object are disposed through the using blocks.
            using (ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration"))
            using (ManagementObjectCollection queryCollection = query.Get())
            foreach (ManagementObject mo in queryCollection)
            using (mo)
            {
                // Each IP-enabled adapter overwrites mac, so the last one enumerated wins. With
                // none, the result stays an empty string.
                if (mo["IPEnabled"].ToString() == "True")
                    mac = mo["MacAddress"].ToString();
            }
            return mac;
        }

        /// <summary>
        /// 枚举转换
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static string ConvertReadInfoKind(Enum读取基本信息类别 kind)
        {
            // Only the CPU and IP kinds have a text form. Any other member returns "NONE".
            switch (kind)
            {
                case Enum读取基本信息类别.CPU:
                    return "CPU";
                case Enum读取基本信息类别.IP:
                    return "IP";
                default:
                    return "NONE";
            }
        }

        #endregion

        #region 上传费用
        /// <summary>
        /// 上传门诊费用明细
        /// </summary>
        /// <param name="f"></param>
        /// <param name="regPatientInfo"></param>
        /// <param name="paramIn"></param>
        public static void MyCreateUploadOutpatientFeeItemParamIn(Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList f, Register regPatientInfo, ref string paramIn)
        {
            #region 赋值
            //换算为最小价格
            string mPrice = f.Item.Price.ToString("########.0000");
            //处理药品上报属性
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                // Drug prices are reported per minimum unit, rounded to 4 decimals. The custom
                // format drops a leading zero, so 0.5 prints as ".5000" and 12.34567 as "12.3457".
                // PackQty must be nonzero.
                decimal price = Math.Round(f.Item.Price / f.Item.PackQty, 4);
                mPrice = price.ToString("########.0000");
            }

            //处理剂型
            string sDoseFormCode = string.Empty;

            if (f.Item.ItemType == EnumItemType.Drug)
            {
                // A direct cast is used here, so a drug-typed item must be a Pharmacy.Item, or an
                // InvalidCastException is thrown.
                sDoseFormCode = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).DosageForm.ID;
            }


            //处理非药品"单价单位"
            string sUnit = f.Item.PriceUnit;
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                sUnit = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).DoseUnit;
            }

            // The list length is the enum's largest value plus one, so that enum must reach at
            // least index 23. Index 0 is not assigned here, and it keeps whatever
            // ConvertEnumToIndexStringList put there: the member name for value 0, or null.
            List<string> paramList = ConvertEnumToIndexStringList(EnumInIndex2310费用明细上报.就诊流水号1);
            paramList[1] = regPatientInfo.ID;
            paramList[2] = f.Compare.CenterItem.SysClass;
            paramList[3] = f.Compare.CenterItem.FeeCode;
            // A positive line is keyed on its own recipe, sequence and integer trans type, for
            // example "R100", 3 and type t give "R1003t". Any other line is keyed on the recipe
            // and sequence it cancels, followed by a fixed "1".
            paramList[4] = f.TransType == TransTypes.Positive ? f.RecipeNO + f.SequenceNO.ToString() + ((int)f.TransType).ToString() : f.CancelRecipeNO + f.CancelSequenceNO.ToString() + 1.ToString();
            paramList[5] = f.FeeOper.OperTime.ToString("yyyyMMddHHmmss");
            paramList[6] = f.Item.ID;
            paramList[7] = f.Compare.CenterItem.ID;
            paramList[8] = f.Item.Name;
            paramList[9] = mPrice;
            // Position 10 uses the two-decimal custom format. Position 13 repeats the same
            // quantity in its default text form.
            paramList[10] = f.Item.Qty.ToString("########.00");
            paramList[11] = sDoseFormCode;
            paramList[12] = f.Item.Specs;
            paramList[13] = f.Item.Qty.ToString();
            paramList[14] = f.Order.Frequency.ID;
            paramList[15] = f.RecipeOper.Name;
            paramList[16] = f.RecipeOper.ID;
            paramList[17] = f.Order.Usage.Name;
            paramList[18] = f.Item.PriceUnit;
            paramList[19] = f.RecipeOper.Dept.Name;
            paramList[20] = "1";
            // Set to "1" only when the center fee code is "13", and left empty otherwise.
            paramList[21] = f.Compare.CenterItem.FeeCode == "13" ? "1" : "";
            paramList[22] = f.FeeOper.ID;
            paramList[23] = sUnit;

            // The whole array is handed to MakeParameter at level Three, and the result is written
            // into the caller's paramIn.
            Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref paramIn, paramList.ToArray());
            #endregion
        }

        /// <summary>
        /// 上传住院费用明细
        /// </summary>
        /// <param name="f"></param>
        /// <param name="regPatientInfo"></param>
        /// <param name="paramIn"></param>
        public static void MyCreateUploadInpatientFeeItemParamIn(Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f, PatientInfo regPatientInfo, ref string paramIn)
        {
            #region 赋值
            //判断当前这条收费记录是否乙类自费
            bool isYLFlag = false;
            // GetYBExamInfo sets isYLFlag through its ref argument for this recipe, sequence,
            // trans type and patient. The flag later decides position 27.
            LocalManager manager = new LocalManager();
            manager.GetYBExamInfo(f.RecipeNO, f.SequenceNO.ToString(), ((int)f.TransType).ToString(), regPatientInfo.ID, "", "", ref isYLFlag);

            //换算为最小价格
            string mPrice = f.Item.Price.ToString("########.0000");
            //处理药品上报属性
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                // Same per-minimum-unit rounding and leading-zero-free format as the outpatient
                // builder.
                decimal price =Math.Round( f.Item.Price / f.Item.PackQty,4);
                mPrice = price.ToString("########.0000");
            }


            //处理剂型
            string sDoseFormCode = string.Empty;

            if (f.Item.ItemType == EnumItemType.Drug)
            {
                sDoseFormCode = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).DosageForm.ID;
            }


            //处理非药品"单价单位"和"数量单位"
            string sDoseUnit = f.Item.PriceUnit;
            string sMinUnit = f.Item.PriceUnit;
            // For drugs, both the dose unit and the minimum unit come from the Pharmacy.Item
            // through a direct cast. Other items use the price unit for both.
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                sDoseUnit = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).DoseUnit;
                sMinUnit = ((Neusoft.HISFC.Models.Pharmacy.Item)f.Item).MinUnit;
            }

            // This layout fills positions 0 through 30, so the enum's largest value must be at
            // least 30. Unlike the outpatient builder, position 0 is written here.
            List<string> paramList = ConvertEnumToIndexStringList(EnumInIndex2310费用明细上报.就诊流水号1);
            paramList[0] = regPatientInfo.SIMainInfo.RegisterID;
            paramList[1] = regPatientInfo.SIMainInfo.User01.ToString();
            paramList[2] = f.Compare.CenterItem.SysClass;
            paramList[3] = f.Compare.CenterItem.FeeCode;
            // Same key rule as the outpatient builder: a positive line uses its own recipe,
            // sequence and type, and any other line uses the cancelled recipe and sequence
            // followed by "1".
            paramList[4] = f.TransType == TransTypes.Positive ? f.RecipeNO + f.SequenceNO.ToString() + ((int)f.TransType).ToString() : f.CancelRecipeNO + f.CancelSequenceNO.ToString() + 1.ToString();
            paramList[5] = f.FeeOper.OperTime.ToString("yyyyMMddHHmmss");
            paramList[6] = f.Item.ID;
            paramList[7] = f.Compare.CenterItem.ID;
            paramList[8] = f.Item.Name;
            paramList[9] = mPrice;
            paramList[10] = f.Item.Qty.ToString("########.00");
            paramList[11] = sDoseFormCode;
            paramList[12] = f.Item.Specs;
            paramList[13] = f.Item.Qty.ToString();
            paramList[14] = f.Order.Frequency.ID;
            paramList[15] = f.RecipeOper.Name;//开医嘱医师
            paramList[16] = f.RecipeOper.ID;
            paramList[17] = f.Order.Usage.Name;
            paramList[18] = f.Item.PriceUnit;
            paramList[19] = f.RecipeOper.Dept.Name;//开医嘱科室
            paramList[20] = "1";
            paramList[21] = f.Compare.CenterItem.FeeCode == "13" ? "1" : "";
            paramList[22] = f.FeeOper.ID;
            paramList[23] = sDoseUnit;
            paramList[24] = regPatientInfo.PVisit.PatientLocation.Dept.ID;
            paramList[25] = f.User03;
            #region 金额保留两位小数
            if (f.Item.ItemType == EnumItemType.Drug)
            {
                // The line amount is computed from the unrounded unit price and rounded once, away
                // from zero. For example, a non-drug Price of 2.01 times Qty 0.5 gives 1.005,
                // which becomes 1.01. Banker's rounding would give 1.00.
                paramList[26] = Math.Round(f.Item.Price / f.Item.PackQty * f.Item.Qty, 2, MidpointRounding.AwayFromZero).ToString();
            }
            else
            {
                paramList[26] = Math.Round(f.Item.Price * f.Item.Qty, 2, MidpointRounding.AwayFromZero).ToString();
            }
            #endregion
            // Reports "1" when GetYBExamInfo set the flag, and "0" otherwise.
            if (isYLFlag)
            {
                paramList[27] = "1";
            }
            else
            {
                paramList[27] = "0";
            }
            paramList[28] = sMinUnit;
            // Positions 29 and 30 are always sent as "0".
            paramList[29] = "0";
            paramList[30] = "0";
            Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref paramIn, paramList.ToArray());
            #endregion
        }
        
        /// <summary>
        /// 生成医保中使用的收费处方号
        /// 会对本机收费处方号进行加工后再上传。
        /// </summary>
        /// <param name="f">住院费用明细</param>
        /// <returns></returns>
        public static string CreateSIRecipeNO(Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList f)
        {
            // Both overloads feed the same three fields into MyCreateSIRecipeNO, so inpatient and
            // outpatient numbers follow one format.
            return MyCreateSIRecipeNO(f.RecipeNO, f.SequenceNO, f.TransType);
        }

        /// <summary>
        /// 生成医保中使用的收费处方号
        /// 会对本机收费处方号进行加工后再上传。
        /// </summary>
        /// <param name="f">门诊费用明细</param>
        /// <returns></returns>
        public static string CreateSIRecipeNO(Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList f)
        {
            return MyCreateSIRecipeNO(f.RecipeNO, f.SequenceNO, f.TransType);
        }

        /// <summary>
        /// 生成医保中使用的收费处方号
        /// 会对本机收费处方号进行加工后再上传。
        /// </summary>
        /// <param name="RecipeNO">收费处方号</param>
        /// <param name="SequenceNO">处方内部序列号</param>
        /// <param name="transTypes">交易类型</param>
        /// <returns></returns>
        private static string MyCreateSIRecipeNO(string RecipeNO, int SequenceNO, TransTypes transTypes)
        {
            //医保中的处方号说明：
            //1、长度16位
            //2、前15位采用数字，不足时前补零。
            //3、最后一位为交易类型，1－正交易；2－逆交易；3－补录； 4－冲正；
            string result = "";
            // The first character is kept, and zeros after it are trimmed. The rest plus the
            // sequence and type is left-padded to 15. For example, "M000123" with sequence 2 and
            // type value 1 gives "12321", then "000000000012321", then "M000000000012321". PadLeft
            // never shortens, so longer input gives more than 16 characters.
            if (RecipeNO.Length > 0)
            {
                string sFirstChar = RecipeNO.Substring(0, 1);
                string sRecipeNOWithoutFirstChar = RecipeNO.Substring(1).TrimStart('0');
                string sSequenceNO = SequenceNO.ToString();
                string sTransType = ((int)transTypes).ToString();
                result = sRecipeNOWithoutFirstChar + sSequenceNO + sTransType;
                result = result.PadLeft(15, '0');
                result = sFirstChar + result;
            }
            else
            {
                // An empty recipe number yields just the sequence followed by the type digits, for
                // example "21".
                result = RecipeNO + SequenceNO.ToString() + ((int)transTypes).ToString();//如果首字母不存在就直接相加处方号
            }
            return result;
        }
        #endregion

        #region 公用业务数据交易报文体数组
        /// <summary>
        /// 获得医保业务流水号
        /// </summary>
        /// <param name="hospitalNO">医院编码</param>
        /// <param name="businessSeqNO">医保业务流水号</param>
        /// <returns>成功1 失败-1</returns>
        public static int GetBusinessSeqNO(string hospitalNO, ref string businessSeqNO)
        {
            // The number is the 14-digit local timestamp, then the hospital code, then the
            // milliseconds padded to 4 digits. For example, millisecond 37 contributes "0037".
            System.DateTime dtNow = System.DateTime.Now;
            string sDateTime = dtNow.ToString("yyyyMMddHHmmss");
            string sRunSeconds = dtNow.Millisecond.ToString();
            businessSeqNO = sDateTime + hospitalNO + sRunSeconds.PadLeft(4, '0');
            return 1;
        }

        /// <summary>
        /// 生成接口参数节点
        /// </summary>
        /// <param name="macAddress"></param>
        /// <param name="users"></param>
        /// <param name="isSignInProcess"></param>
        /// <returns></returns>
        public static string MyGetProcessInParamEnder(string macAddress, string users, bool isSignInProcess)
        {
            string result = "";
            // Sign-in calls carry both the MAC address and the users value. All other calls carry
            // only the MAC address.
            if (isSignInProcess)
            {
                Interface.MakeParameter(Interface.EnumParameterLevel.Two, false, ref result, macAddress, users);
            }
            else
            {
                Interface.MakeParameter(Interface.EnumParameterLevel.Two, false, ref result, macAddress);
            }
            // The level-two output is passed back as the only value of a level-zero call with the
            // flag set to true, and that second output is returned.
            Interface.MakeParameter(Interface.EnumParameterLevel.Zero, true, ref result, result);
            return result;
        }

        /// <summary>
        /// 生成公共交易报文体节点
        /// </summary>
        /// <param name="hospitalCode"></param>
        /// <param name="operCode"></param>
        /// <param name="processCode"></param>
        /// <param name="signBizCycleNO"></param>
        /// <returns></returns>
        public static string MyGetProcessInParamHeader(string hospitalCode, string operCode, string processCode, string signBizCycleNO)
        {
            string businessSeqNO = "";
            // Each header gets a fresh business number, so building two headers gives two numbers.
            GetBusinessSeqNO(hospitalCode, ref businessSeqNO);
            string result = "";
            // The field order is process code, hospital code, operator, sign-in cycle number,
            // business number, then a fixed "0000".
            Interface.MakeParameter(Interface.EnumParameterLevel.Zero, false, ref result, processCode, hospitalCode, operCode,
                signBizCycleNO, businessSeqNO, "0000");
            return result;
        }

        /// <summary>
        /// 生成公共交易报文体节点
        /// </summary>
        /// <param name="hospitalCode"></param>
        /// <param name="operCode"></param>
        /// <param name="processCode"></param>
        /// <param name="signBizCycleNO"></param>
        /// <param name="sysCode"></param>
        /// <returns></returns>
        public static string MyGetProcessInParamHeaderForPlat(string hospitalCode, string operCode, string processCode, string signBizCycleNO, string sysCode)
        {
            string businessSeqNO = "";
            GetBusinessSeqNO(hospitalCode, ref businessSeqNO);
            string result = "";
            // Identical to MyGetProcessInParamHeader, except that the caller's sysCode replaces
            // the fixed "0000" in the last position.
            Interface.MakeParameter(Interface.EnumParameterLevel.Zero, false, ref result, processCode, hospitalCode, operCode,
                signBizCycleNO, businessSeqNO, sysCode);
            return result;
        }
        #endregion


    }
}
