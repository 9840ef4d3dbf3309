// Issue 2: Convert building the centre's request and BizInParam reading it (the centre's answers are read in
// every job's test), and the fee-item conversions between the HIS fee lines and the plug-in's SIFeeDetail.
using System;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;
using SyleLor.Process.Logic;
using SyleLor.Process.Logic.Model;
using Xunit;
using Conv = SyleLor.Process.Logic.Convert;
using SI = SyleLor.Process.Interface;

namespace SyleLor.Tests
{
    /// <summary>
    /// Each test builds its inputs itself and reads results back through the same public
    /// conversions, so a change to one side of a conversion shows up as a mismatch on the other
    /// side.
    /// </summary>
    public class ConvertTests
    {
        [Fact]
        public void RequestEnvelope_PlatformAndDllForms_ParseAndRebuild()
        {
            // The hospital H0001, operator 000001, process 2421, cycle CYC01 and system code SYS9
            // go into the header. The header also carries a HIS business sequence number: 14
            // digits, then H0001, then 4 more digits, as the pattern checked below shows.
            string head = Conv.MyGetProcessInParamHeaderForPlat("H0001", "000001", "2421", "CYC01", "SYS9");
            // The list comes back with every slot already holding its enum member's name, so slot
            // 1 of the 2421 list reads 原HIS业务序列号1 until it is overwritten.
            var body = Conv.ConvertEnumToIndexStringList(EnumInIndex2421结算冲正.冲正业务交易编码0);
            Assert.Equal("原HIS业务序列号1", body[1]);
            Assert.Equal(31, Conv.ConvertEnumToIndexStringList(EnumInIndex2310费用明细上报.就诊流水号1).Count); // upload fills [0]..[30]
            // Only the first four slots are overwritten and the rest keep their member names,
            // which is why only the prefix of Parameter is checked below.
            body[0] = "2410"; body[1] = "SEQ"; body[2] = "02"; body[3] = "WS";
            string param = "";
            // Level Three joins the body fields into param with '|' after each field, giving
            // 2410|SEQ|02|WS|... .
            SI.MakeParameter(SI.EnumParameterLevel.Three, false, ref param, body.ToArray());

            // The trailing ^1 is the online flag that SetFormatString reads into IsConnect.
            string platform = head + param + "^1";
            var bin = new BizInParam();
            bin.SetFormatString(platform);
            Assert.Equal(new[] { "2421", "H0001", "000001", "CYC01", "SYS9", "1" },
                new[] { bin.ProcessKind, bin.HospitalNO, bin.OperCode, bin.BizCycleNO, bin.SysCode, bin.IsConnect });
            Assert.Matches(@"^\d{14}H0001\d{4}$", bin.HISBizSeqNO);
            Assert.StartsWith("2410|SEQ|02|WS|", bin.Parameter);
            // ToString rebuilds exactly the string that was parsed, so the header, parameter and
            // flag are all kept without loss.
            Assert.Equal(platform, bin.ToString());

            // the older form ends with the MAC node instead of the online flag
            string dll = head + param + Conv.MyGetProcessInParamEnder("00-11-22", "U1", true);
            bin.SetFormatString(dll);
            Assert.Equal("00-11-22|U1|", bin.DllParam);
            // The same BizInParam is reused, so this checks that SetFormatString clears the
            // earlier IsConnect of "1" when the string ends with the MAC node instead.
            Assert.Equal("", bin.IsConnect);
            Assert.Equal(dll, bin.ToString());
        }

        [Fact]
        public void CentreAnswer_ParsedByBizOutParam()
        {
            TestEnv.Init();
            var err = new System.Text.StringBuilder(1024);
            // INIT returns 0 on success and otherwise writes its reason into err, which becomes
            // the assertion message.
            Assert.True(SI.INIT(err, "", "") == 0, err.ToString());

            string head = Conv.MyGetProcessInParamHeaderForPlat("H0001", "000001", "1400", "CYC02", "0");
            string param = "";
            // Level Two sends the person number P0001 followed by three empty fields.
            SI.MakeParameter(SI.EnumParameterLevel.Two, false, ref param, "P0001", "", "", "");
            var bin = new BizInParam();
            bin.SetFormatString(head + param + "^1");
            var outParam = new System.Text.StringBuilder(2048);
            Assert.Equal(0, SI.BUSINESS_HANDLE(bin.ToString(), outParam));

            var bout = new BizOutParam();
            bout.SetFormatString(outParam.ToString());
            Assert.NotEqual("", bout.BizSeqNO);
            // The centre echoes back the cycle number sent in the header (CYC02), while it
            // supplies the sequence number itself.
            Assert.Equal("CYC02", bout.BizCyclyNO);
            // The answer's fields are split on '|' and indexed by the 1400 output enum.
            string[] person = SI.SplitString(bout.Parameter, '|');
            Assert.Equal("P0001", person[(int)EnumOutIndex1400个人基本信息及账户信息查询.个人编号0]);
            Assert.Equal("张三", person[(int)EnumOutIndex1400个人基本信息及账户信息查询.姓名3]);
            Assert.Equal(outParam.ToString(), bout.ToString());
        }

        [Fact]
        public void FeeItems_ToSIFeeDetailAndBack_InpatientDrugAndOutpatientItem()
        {
            // Price 12 buys a pack of 24, so the unit price checked below is 12 / 24 = 0.5. The
            // quantity 48 is carried through unchanged.
            var drug = new Neusoft.HISFC.Models.Pharmacy.Item { ID = "TD01", Price = 12m, PackQty = 24m, Qty = 48m, PriceUnit = "盒", MinUnit = "粒" };
            drug.DosageForm.ID = "JN"; drug.Type.ID = "P"; drug.MinFee.ID = "001";
            var inPatient = new PatientInfo { ID = "TZY01" };
            inPatient.PID.PatientNO = "TP01"; inPatient.PVisit.PatientLocation.Dept.ID = "D01";
            // A Negative trade on a drug maps to TransType "2" and ItemType "0" in the detail.
            var inItem = new Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList
            { Patient = inPatient, Item = drug, RecipeNO = "TR01", SequenceNO = 3, TransType = TransTypes.Negative, CancelRecipeNO = "TR00" };
            inItem.FT.TotCost = 24m; inItem.FeeOper.OperTime = new DateTime(2024, 5, 6, 7, 8, 9);

            var d = new SIFeeDetail();
            // The conversion returns 1 on success.
            Assert.Equal(1, Conv.ConvertFeeItemToSIFeeDetail(inItem, ref d));
            Assert.Equal(new object[] { "TZY01", "TP01", "D01", "TR01", 3, "2", "0", "TD01", "粒", "JN", "P", "001", "TR00", 12m, 0.5m, 24m },
                new object[] { d.InpatientNo, d.PatientNo, d.InhosDeptCode, d.ReceiptNo, d.SequenceNo, d.TransType, d.ItemType, d.ItemCode,
                               d.MinUnit, d.DoseFormCode, d.DrugType, d.FeeCode, d.CancelReceiptNo, d.RetailPrice, d.UnitPrice, d.TotCost });

            var back = new Neusoft.HISFC.Models.Fee.Inpatient.FeeItemList();
            Assert.Equal(1, Conv.ConvertSIFeeDetailToFeeItem(d, ref back));
            // ItemType "0" makes the conversion rebuild the item as a Pharmacy.Item, so the pack,
            // dosage form and minimum unit survive the round trip.
            var bd = Assert.IsType<Neusoft.HISFC.Models.Pharmacy.Item>(back.Item);
            Assert.Equal(new object[] { "TD01", 12m, 24m, 48m, "JN", "粒", "TR01", 3, TransTypes.Negative, 24m, "TR00", inItem.FeeOper.OperTime },
                new object[] { bd.ID, bd.Price, bd.PackQty, bd.Qty, bd.DosageForm.ID, bd.MinUnit, back.RecipeNO, back.SequenceNO,
                               back.TransType, back.FT.TotCost, back.CancelRecipeNO, back.FeeOper.OperTime });

            // For an outpatient, the register's ID fills InpatientNo and its card number fills
            // CardNo, not PatientNo.
            var reg = new Register { ID = "TMZ01" };
            reg.PID.CardNO = "TC01"; reg.PVisit.PatientLocation.Dept.ID = "D02";
            var outItem = new Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList { Patient = reg, RecipeNO = "TR02" };
            outItem.Item.ID = "TU01"; outItem.Item.Price = 30m; outItem.Item.Qty = 2m; outItem.Item.PriceUnit = "次";
            // d is reused from the inpatient case, so only the fields this conversion writes are
            // checked. The unit price stays 30 here: no pack division shows for this line.
            Conv.ConvertFeeItemToSIFeeDetail(outItem, ref d);
            Assert.Equal(new object[] { "TMZ01", "TC01", "D02", "1", "1", "次", 30m },
                new object[] { d.InpatientNo, d.CardNo, d.InhosDeptCode, d.TransType, d.ItemType, d.MinUnit, d.UnitPrice });

            // Passing null shows that the conversion creates the outpatient line itself, since ob
            // is read right after.
            Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList ob = null;
            Conv.ConvertSIFeeDetailToFeeItem(d, ref ob);
            // ItemType "1" comes back as UnDrug and TransType "1" as Positive.
            Assert.Equal(new object[] { EnumItemType.UnDrug, "TU01", 30m, 2m, "次", TransTypes.Positive, "TR02" },
                new object[] { ob.Item.ItemType, ob.Item.ID, ob.Item.Price, ob.Item.Qty, ob.Item.PriceUnit, ob.TransType, ob.RecipeNO });

            // the centre's recipe number: the first letter, the number without its leading zeros, sequence and trade type, 16 long
            var line = new Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList { RecipeNO = "F0000001010", SequenceNO = 2 };
            // Worked through: F, then 1010 padded with zeros to 13 digits (0000000001010), then
            // sequence 2, then trade type 1, gives F000000000101021, 16 characters.
            Assert.Equal("F000000000101021", Conv.CreateSIRecipeNO(line));
        }
    }
}
