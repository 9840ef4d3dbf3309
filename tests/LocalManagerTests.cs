// Issue 3: LocalManager against MariaDB. Every test inserts the HIS rows it needs (keys start with T).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;
using Neusoft.HISFC.Models.SIInterface;
using SyleLor.Process.Logic;
using SyleLor.Process.Logic.Model;
using Xunit;
using static SyleLor.Tests.TestEnv;

namespace SyleLor.Tests
{
    /// <summary>
    /// LocalManager is called directly here; each read-back compares whole field lists, so any
    /// column that is dropped or swapped makes a test fail.
    /// </summary>
    public class LocalManagerTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own LocalManager; its
        /// Err holds the text of the last failure.
        /// </summary>
        private readonly LocalManager lm = new LocalManager();

        public LocalManagerTests() { TestEnv.Init(); }

        /// <summary>
        /// The constraint lets one filler serve both PatientInfo and Register, which keep their
        /// department in different places; the keys (name, SSN, invoice, register and fee ids) are
        /// derived from id, so rows filled with different ids never clash.
        /// </summary>
        private static T Filled<T>(T p, string id, bool balanced) where T : PatientInfo
        {
            // A fixed instant keeps the dates comparable after the round trip; birthday, out time
            // and balance date are offsets from it.
            DateTime t = new DateTime(2024, 3, 4, 5, 6, 7);
            p.ID = id; p.Name = "测试" + id; p.SSN = "S" + id; p.PID.CardNO = "TC1"; p.Birthday = t.AddYears(-30);
            p.Pact.ID = "T66"; p.PVisit.InTime = t; p.PVisit.OutTime = t.AddDays(3);
            var s = p.SIMainInfo;
            s.RegNo = "R1"; s.FeeTimes = 2; s.BalNo = "1"; s.InvoiceNo = "TINV" + id; s.MedicalType.ID = "21"; s.AppNo = 7;
            s.SiBegionDate = t; s.PersonType.ID = "11"; s.Corporation.Name = "单位"; s.InDiagnose.ID = "J18"; s.BalanceDate = t.AddDays(3);
            // IsBalanced is the only field taken from the argument; it decides whether the row is
            // a registration or a settlement.
            s.TotCost = 123.45m; s.PubCost = 100m; s.OwnCost = 23.45m; s.OperInfo.ID = "000001"; s.IsValid = true; s.IsBalanced = balanced;
            s.Fund.Name = "CPU"; s.Memo = "备注"; s.Disease.User01 = "TS"; s.InHosTimes = 2; s.PayYear = "2024";
            s.User01 = "U01"; s.SysCodeForSIPlat = "TS1"; s.RegisterID = "REG" + id; s.PFeeID = "PF" + id;
            return p;
        }

        // fields spread over the 93 slots of the SI registration/settlement row
        private static object[] Row(PatientInfo p)
        {
            // Assert.Equal compares the arrays position by position with each value's own type, so
            // for example 123.45m must come back as a decimal and not as another numeric type.
            var s = p.SIMainInfo;
            return new object[] { p.ID, p.Name, p.SSN, p.PID.CardNO, p.Birthday, p.Pact.ID, p.PVisit.InTime, p.PVisit.OutTime,
                s.RegNo, s.FeeTimes, s.BalNo, s.InvoiceNo, s.MedicalType.ID, s.AppNo, s.SiBegionDate, s.Corporation.Name, s.InDiagnose.ID,
                s.BalanceDate, s.TotCost, s.PubCost, s.OwnCost, s.OperInfo.ID, s.IsValid, s.IsBalanced, s.Fund.Name, s.Memo, s.PersonType.ID,
                s.Disease.User01, s.InHosTimes, s.PayYear, s.User01, s.SysCodeForSIPlat, s.RegisterID, s.PFeeID };
        }

        private static void SameFields(PatientInfo expected, PatientInfo actual) => Assert.Equal(Row(expected), Row(actual));

        [Fact]
        public void SIRegistration_ReadsBackWhole_InpatientOutpatientAndByInvoice()
        {
            var inp = Filled(new PatientInfo(), "TZY1001", false);
            inp.PVisit.PatientLocation.Dept.ID = "TD1";
            // '1' is the kind given to both registrations and settlements; '2' is used further
            // down for the reversal.
            Assert.Equal(1, lm.InsertSIInMainInfo(inp, "1"));
            var got = new PatientInfo();
            Assert.Equal(1, lm.GetRegPatientInfo("TZY1001", "T66", ref got));
            SameFields(inp, got);
            Assert.Equal("TD1", got.PVisit.PatientLocation.Dept.ID);

            var reg = Filled(new Register(), "TMZ1001", false);
            reg.DoctorInfo.Templet.Dept.ID = "TD2"; // the outpatient's department is the registration's
            Assert.Equal(1, lm.InsertSIInMainInfo(reg, "1"));
            var gotReg = new Register();
            // Read back through the same GetRegPatientInfo, this time with a Register passed by
            // ref.
            Assert.Equal(1, lm.GetRegPatientInfo("TMZ1001", "T66", ref gotReg));
            SameFields(reg, gotReg);
            Assert.Equal("TD2", gotReg.PVisit.PatientLocation.Dept.ID);

            // a settlement is found by its invoice until a reversal follows it
            var bal = Filled(new PatientInfo(), "TZY1001", true);
            // BalNo 2 and then 3 set the settlement rows apart from the registration, whose BalNo
            // is 1.
            bal.SIMainInfo.BalNo = "2";
            Assert.Equal(1, lm.InsertSIInMainInfo(bal, "1"));
            var byInv = new PatientInfo();
            Assert.Equal(1, lm.GetSIInMainInfoByInvoiceNO("TZY1001", "TINVTZY1001", ref byInv));
            SameFields(bal, byInv);
            bal.SIMainInfo.BalNo = "3";
            // Stored again with '2', the same settlement is followed by a reversal, after which
            // the invoice lookup returns 0, meaning not found, which differs from -1 for failure.
            Assert.Equal(1, lm.InsertSIInMainInfo(bal, "2"));
            Assert.Equal(0, lm.GetSIInMainInfoByInvoiceNO("TZY1001", "TINVTZY1001", ref byInv));
            Assert.Equal(1, lm.GetRegPatientInfo("TZY1001", "T66", ref got)); // the registration stays open
        }

        /// <summary>
        /// Writes one line straight into the HIS drug list or item list for TZY2001; drugs get dose
        /// form JN and items get an item name, and tot_cost is price times quantity, for example
        /// 0.5 × 48 = 24.
        /// </summary>
        private static void HisFeeLine(bool drug, string recipe, string code, decimal price, decimal qty)
        {
            Exec($"insert into {(drug ? "fin_ipb_medicinelist" : "fin_ipb_itemlist")} (recipe_no, sequence_no, trans_type, inpatient_no, " +
                 $"{(drug ? "drug_code, dose_model_code" : "item_code, item_name")}, unit_price, qty, tot_cost, fee_date) " +
                 $"values ('{recipe}', 1, '1', 'TZY2001', '{code}', '{(drug ? "JN" : "血常规")}', {price}, {qty}, {price * qty}, sysdate)");
        }

        [Fact]
        public void FeeDetails_FromHisFeeLists_AllAndOnlyNew_UploadedResetBalanced()
        {
            // The created details copy patient_no, name and pact_code from this inpatient row.
            Exec("insert into fin_ipr_inmaininfo (inpatient_no, patient_no, name, pact_code) values ('TZY2001', 'TP2', '测试丙', 'T66')");
            HisFeeLine(true, "TR2001", "TDRUG1", 0.5m, 48m);
            HisFeeLine(false, "TR2002", "TITEM1", 20m, 1m);

            Assert.Equal(1, lm.CreateDrugFeeDetail("TZY2001", true));
            Assert.Equal(1, lm.CreateUndrugFeeDetail("TZY2001", true));
            var all = new List<SIFeeDetail>();
            Assert.Equal(1, lm.GetFeeDetail("TZY2001", ref all));
            var drug = all.Single(f => f.ReceiptNo == "TR2001");
            // Drug lines get ItemType '0' and item lines '1'; a new detail starts with UploadFlag
            // '0' and TotCost 24.
            Assert.Equal(new object[] { "0", "TDRUG1", "TP2", "测试丙", "T66", "JN", 0.5m, 48m, 24m, "0" },
                new object[] { drug.ItemType, drug.ItemCode, drug.PatientNo, drug.Name, drug.PactCode, drug.DoseFormCode, drug.RetailPrice, drug.Qty, drug.TotCost, drug.UploadFlag });
            Assert.Equal("1", all.Single(f => f.ReceiptNo == "TR2002").ItemType);

            HisFeeLine(false, "TR2003", "TITEM2", 10m, 1m);
            // With false only lines not yet taken are created: there is no new drug line, so the
            // result is 0 and not -1, while the new item line TR2003 gives 1.
            Assert.Equal(0, lm.CreateDrugFeeDetail("TZY2001", false));
            Assert.Equal(1, lm.CreateUndrugFeeDetail("TZY2001", false));

            // ReceiptSeuqence and Si_cycleno are written by the upload update and must come back
            // through the uploaded-only query.
            drug.UploadFlag = "1"; drug.UploadDate = DateTime.Now; drug.ReceiptSeuqence = "TSEQ1"; drug.Si_cycleno = "TCYC";
            Assert.Equal(1, lm.UpdateFeeDetailUploadInfo(drug));
            var up = new List<SIFeeDetail>();
            lm.GetFeeDetail("TZY2001", true, ref up);
            Assert.Equal("TSEQ1", up.Single().ReceiptSeuqence);
            var notUp = new List<SIFeeDetail>();
            lm.GetFeeDetail("TZY2001", false, ref notUp);
            Assert.Equal(new[] { "TR2002", "TR2003" }, notUp.Select(f => f.ReceiptNo).OrderBy(r => r));

            Assert.Equal(-1, lm.CreateValidFeeDetail(new PatientInfo { ID = "TZY2001" }, true, 0m)); // no balance difference, no line

            Assert.Equal(1, lm.UpdateFeeDetailBalance("TZY2001", "000001", DateTime.Now, "TINV2", true)); // the uploaded one only
            // TR2002 is marked uploaded but is never balanced, so the reset must turn it back
            // while TR2001, which is balanced, keeps its flags.
            var item = notUp.Single(f => f.ReceiptNo == "TR2002");
            item.UploadFlag = "1";
            Assert.Equal(1, lm.UpdateFeeDetailUploadInfo(item));
            // The reset's count is not fixed, so only failure is ruled out.
            Assert.NotEqual(-1, lm.ResetFeeDetailUploadInfo("TZY2001")); // the unbalanced ones only
            all.Clear();
            lm.GetFeeDetail("TZY2001", ref all);
            // Each string reads receipt:upload flag:balance flag:invoice; only TR2001 was both
            // uploaded and balanced, so only it carries TINV2.
            Assert.Equal(new[] { "TR2001:1:1:TINV2", "TR2002:0:0:", "TR2003:0:0:" },
                all.Select(f => f.ReceiptNo + ":" + f.UploadFlag + ":" + f.BalanceFlag + ":" + f.InvoiceNO).OrderBy(s => s));
        }

        [Fact]
        public void SignIn_WrittenAndFoundAsTheOperatorsOpenOne()
        {
            var sign = new Sign { SigninBizSeqNO = "TBIZ3", SigninBizCycleNO = "TCYC3", IsOnline = true, IsSignIn = true, MacAddress = "00-11", Users = "U|3|" };
            sign.Oper.ID = "T00003";
            sign.SignInOper.OperTime = DateTime.Now;
            Assert.Equal(1, lm.InsertSignInfo(sign));
            var found = new Sign();
            // Lookup by operator finds only a sign-in that is still open; the 0 after
            // UpdateSingOutInfo shows that signing out hides the row.
            Assert.Equal(1, lm.GetSignInfo("T00003", ref found));
            Assert.Equal(new object[] { "T00003", "TBIZ3", "TCYC3", true, true, "00-11", "U|3|" },
                new object[] { found.Oper.ID, found.SigninBizSeqNO, found.SigninBizCycleNO, found.IsOnline, found.IsSignIn, found.MacAddress, found.Users });

            sign.IsSignIn = false; sign.SignoutBizSeqNO = "TOUT3"; sign.SignOutOper.OperTime = DateTime.Now;
            Assert.Equal(1, lm.UpdateSingOutInfo(sign));
            Assert.Equal(0, lm.GetSignInfo("T00003", ref found));
        }

        /// <summary>
        /// Builds a mapping from a HIS code to a centre code for pact T66; sysClass decides which
        /// kind lists below include it.
        /// </summary>
        private static Compare Mapping(string his, string center, string sysClass)
        {
            var c = new Compare { HisCode = his, Name = "测试" + his, Price = 5m };
            c.CenterItem.PactCode = "T66"; c.CenterItem.ID = center; c.CenterItem.SysClass = sysClass; c.CenterItem.Name = "中心" + his;
            c.CenterItem.Price = 4.5m; c.CenterItem.FeeCode = "01"; c.CenterItem.OperCode = "000001"; c.CenterItem.OperDate = DateTime.Now;
            return c;
        }

        [Fact]
        public void Mapping_InsertedFoundListedForUploadMarkedAndDeleted()
        {
            Assert.Equal(1, lm.InsertCompareItem(Mapping("TH01", "TC01", "X")));
            Assert.Equal(1, lm.InsertCompareItem(Mapping("TH02", "TC02", "2")));
            var c = new Compare();
            Assert.Equal(1, lm.GetItemCompare("T66", "TH01", ref c));
            Assert.Equal(new object[] { "TH01", "TC01", "X", "中心TH01", 4.5m, 5m, "测试TH01" },
                new object[] { c.HisCode, c.CenterItem.ID, c.CenterItem.SysClass, c.CenterItem.Name, c.CenterItem.Price, c.Price, c.Name });

            Func<bool, string, string> listed = (onlyNew, kinds) =>
            {
                var list = new List<SICompare>();
                Assert.Equal(1, lm.GetUploadCompareList(ref list, "T66", onlyNew, kinds));
                // Each listed mapping becomes hiscode=centrecode, joined with commas in the order
                // the query returns them.
                return string.Join(",", list.Select(x => x.P_医院项目内码2 + "=" + x.P_中心编码1));
            };
            // With only new mappings and kinds X, C, Z and 1, TH02 (class 2) is left out, so only
            // TH01 is listed.
            Assert.Equal("TH01=TC01", listed(true, "'X','C','Z','1'"));

            // Once TH01 is marked uploaded it drops out of the only-new list, leaving TH02 when
            // class 2 is asked for; with false both are listed.
            Assert.Equal(1, lm.UpdateCompareUpload("T66", "TH01", "TC01", true));
            Assert.Equal("TH02=TC02", listed(true, "'X','2'"));
            Assert.Equal("TH01=TC01,TH02=TC02", listed(false, "'X','2'"));

            Assert.Equal(1, lm.DeleteCompareItem("T66", "TH01"));
            // After deletion the lookup returns 0 for not found.
            Assert.Equal(0, lm.GetItemCompare("T66", "TH01", ref c));
        }

        /// <summary>
        /// The price limit in P_三级医院限价41 becomes the found item's Price of 9.5.
        /// </summary>
        private static SIDrugItem Drug(string code, string name) =>
            new SIDrugItem { P_药品编码0 = code, P_中文名称1 = name, P_收费类别5 = "11", P_收费项目等级6 = "1", P_三级医院限价41 = "9.5" };

        [Fact]
        public void Catalogue_ImportReplacesTheOldOne_AndFillsQueryCodes()
        {
            Assert.Equal(1, lm.InsertDrugItems("6666", new List<SIDrugItem> { Drug("TOLD1", "旧药品") }));
            Assert.Equal(1, lm.InsertDrugItems("6666", new List<SIDrugItem> { Drug("TNEW1", "阿莫西林胶囊"), Drug("TNEW2", "葡萄糖注射液") }));
            // The second import for the same pact removed TOLD1, so an import replaces the
            // catalogue instead of adding to it.
            Assert.Equal("0", One("select count(*) from fin_com_sidurg_platform where drug_code = 'TOLD1'"));

            // SPELL_CODE is filled from NAME, and at least the two new drugs must get codes; on
            // failure Err is shown as the message.
            Assert.True(lm.CreateQueryCode("FIN_COM_SIDURG_PLATFORM", "NAME", "SPELL_CODE", "", 8) >= 2, lm.Err);
            // TNEW1's spell code AMXLJN starts with AMXL, and the search must find that one item.
            var found = lm.GetCenterDrugItembyPY("AMXL").Cast<Item>().Single();
            Assert.Equal(new object[] { "TNEW1", "AMXLJN", 9.5m }, new object[] { found.ID, found.SpellCode.SpellCode, found.Price });
            Assert.Equal("PTTZSY", One("select spell_code from fin_com_sidurg_platform where drug_code = 'TNEW2'"));
            Assert.Empty(lm.GetCenterDrugItembyPY("AMXL'")); // a stray quote typed in the search box finds nothing
            // Items of class 1 must not appear when class 2 is asked for, and pact T67, which has
            // no drug rows here, gives an empty list.
            Assert.DoesNotContain(lm.GetCenterItem("6666", "2").Cast<Item>(), i => i.SysClass == "1");
            Assert.Empty(lm.GetCenterItem("T67", "1"));
        }

        [Fact]
        public void Catalogue_ServiceDiseaseAndQuota_CarryTheirPact_AndAReimportReplacesThem()
        {
            PublicTrans.BeginTransaction(); // the disease import replaces every pact's diseases: the demo's come back after
            try
            {
                var service = new List<SIServiceItem> { new SIServiceItem { P_医疗服务设施编码0 = "TSV1", P_服务设施名称1 = "测试病房", P_拼音助记码2 = "", P_五笔助记码3 = "" } };
                // For services, icd_code and icd_name hold the service code and name, filtered by
                // the pact T67.
                Func<string> services = () => string.Join(",", Column("select icd_code || ':' || icd_name from fin_com_siiservice_platform where pact_code = 'T67'"));
                Assert.Equal(1, lm.InsertServiceItems("T67", service));
                Assert.Equal("TSV1:测试病房", services());
                Assert.Equal(1, lm.InsertMedicalServiceItems("T67", service));
                // Both service imports fill the same table for T67, and after the second there is
                // still one row.
                Assert.Equal("TSV1:测试病房", services());

                var disease = new SIDiagnose { P_疾病编码0 = "TJ01", P_疾病名称1 = "测试病", P_拼音助记码4 = "", P_五笔助记码5 = "", P_有效标志6 = "1" };
                Assert.Equal(1, lm.InsertDiagnoseItems("T67", new List<SIDiagnose> { disease }));
                // GetDiagnoseList returns Const items whose ID is the disease code.
                Assert.Equal("TJ01", lm.GetDiagnoseList("T67").Cast<Neusoft.HISFC.Models.Base.Const>().Single().ID);

                var quota = new List<SIDiagnoseSet> { new SIDiagnoseSet { P_特病分类0 = "TM01" } };
                Assert.Equal(1, lm.InsertDiagnoseSetItems("T67", quota));
                // Importing the same quota twice leaves one row, so each import replaces what was
                // there.
                Assert.Equal(1, lm.InsertDiagnoseSetItems("T67", quota));
                Assert.Equal("1", One("select count(*) from fin_com_sidiagset_platform where pact_code = 'T67'"));
            }
            finally
            {
                // Rolled back in finally, so the other pacts' rows come back even when an assert
                // throws.
                PublicTrans.RollBack();
            }
        }

        [Fact]
        public void CreateSIPID_GivesTheNextNumber()
        {
            string a = "", b = "";
            Assert.Equal(1, lm.CreateSIPID(ref a));
            Assert.Equal(1, lm.CreateSIPID(ref b));
            Assert.Matches("^HYMZ[0-9]{12}$", a);
            // Two ids in a row must differ by exactly one in their twelve-digit number after HYMZ.
            Assert.Equal(long.Parse(a.Substring(4)) + 1, long.Parse(b.Substring(4)));
        }

        [Fact]
        public void SettlementTransferList_AndItsConfirmation()
        {
            var outBal = Filled(new Register(), "TMZ4001", true);
            var inBal = Filled(new PatientInfo(), "TZY4001", true);
            // Both settlements are dated today at 9 o'clock, so the query from today to today
            // includes them.
            outBal.SIMainInfo.BalanceDate = inBal.SIMainInfo.BalanceDate = DateTime.Today.AddHours(9);
            Assert.Equal(1, lm.InsertSIInMainInfo(outBal, "1"));
            Assert.Equal(1, lm.InsertSIInMainInfo(inBal, "1"));
            Exec("insert into fin_opb_invoiceinfo (invoice_no, trans_type, tot_cost) values ('TINVTMZ4001', '1', 123.45)");
            Exec("insert into fin_ipb_balancehead (invoice_no, trans_type, tot_cost) values ('TINVTZY4001', '1', 123.45)");

            Func<DataTable> query = () =>
            {
                var ds = new DataSet();
                // TS1 matches the SysCodeForSIPlat that Filled sets; the result is the first table
                // of the DataSet.
                Assert.Equal(1, lm.QueryBalanceInfoList("1", "T66", "全部", DateTime.Today, DateTime.Today, "全部", "TS1", ref ds));
                return ds.Tables[0];
            };
            DataTable t = query();
            Assert.Equal(new[] { "TMZ4001:未确认:门诊", "TZY4001:未确认:住院" },
                t.Rows.Cast<DataRow>().Select(r => r["流水号"] + ":" + r["状态"] + ":" + r["类别"]).OrderBy(s => s));

            // Column 0 is the selection column; setting it to "true" on every row selects both
            // settlements for confirmation.
            foreach (DataRow r in t.Rows) r[0] = "true";
            Assert.Equal(1, lm.InserUpdateInfo(t.DefaultView, "000001", "测试员", 0, "1"));
            Assert.Equal(new[] { "TMZ4001:已确认", "TZY4001:已确认" },
                query().Rows.Cast<DataRow>().Select(r => r["流水号"] + ":" + r["状态"]).OrderBy(s => s));
            Assert.Equal("1", One("select check_flag from fin_opb_invoiceinfo where invoice_no = 'TINVTMZ4001'"));
            // Confirmation adds a balance_state '2' row for each of the two, under pact 6666 and
            // not the T66 they were inserted with.
            Assert.Equal("2", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no in ('TMZ4001', 'TZY4001') and balance_state = '2' and pact_code = '6666'"));
        }

        [Fact]
        public void FailingStatement_ReturnsMinusOneWithErr_AndTheConnectionGoesOn()
        {
            var list = new List<SIFeeDetail>();
            // The quote in the key makes the statement fail; each call must return -1 with Err
            // set, and the later CreateSIPID shows the connection still works.
            Assert.Equal(-1, lm.GetFeeDetail("T'broken", ref list));
            Assert.NotEqual("", lm.Err);
            var reg = new PatientInfo();
            Assert.Equal(-1, lm.GetRegPatientInfo("T'broken", "T66", ref reg));
            Assert.Equal(-1, lm.CreateQueryCode("no_such_table", "name", "spell_code", "", 8));
            string pid = "";
            Assert.Equal(1, lm.CreateSIPID(ref pid));
        }

        [Fact]
        public void EverySqlConstant_RunsAgainstTheSchema()
        {
            // where-fragments run behind the select that LocalManager puts them after; three need names or lists
            var frag = new Dictionary<string, string> {
                { "GetSIInmainInfoRegPlatForm", "GetSIInmainInfoPlatForm" }, { "GetSIInmainInfoRegPlatFormALL", "GetSIInmainInfoPlatForm" },
                { "GetSIInmainInfoRegTempForPlat", "GetSIInmainInfoPlatForm" }, { "GetSIInMainInfoByInvoiceNO", "GetSIInmainInfoPlatForm" },
                { "GetFeeInfoByInpatient", "GetFeeInfoPlatForm" }, { "GetFeeDetailByInpatientNO", "GetFeeDetailMainPlatForm" },
                { "GetFeeDetailByInpatientNOAndUploadFlag", "GetFeeDetailMainPlatForm" }, { "GetFeeDetailByInpatientNOAndInvoiceNO", "GetFeeDetailMain" },
                { "GetFeeDetailByInpatientNOAndReciptInfo", "GetFeeDetailMain" }, { "GetSignInfoByOperAndSigninFlag", "GetSignInfoMain" },
                { "GetSignInfoByOperAndSigninFlagAndSignDate", "GetSignInfoMain" } };
            // Arguments for the three constants whose placeholders need a real table, real columns
            // or a list, not "1".
            var special = new Dictionary<string, object[]> {
                { "CreateQuerySpellCode", new object[] { "FIN_COM_SIDURG_PLATFORM", "NAME", "SPELL_CODE", "", "8" } },
                { "CreateQueryWBCode", new object[] { "FIN_COM_SIDIAGONSE_PLATFORM", "ICD_NAME", "", "ICD_WB", "8" } },
                { "GetUploadCompareListForPlat", new object[] { "6666", "'X','C','Z','1'", "ALL" } } };
            // Placeholders inside to_date get a value in that format; the keys are the format
            // strings exactly as they are written in the SQL.
            var dates = new Dictionary<string, string> { { "yyyy-mm-dd hh24:mi:ss", "2024-01-02 03:04:05" }, { "yyyymmddhh24miss", "20240102030405" }, { "yyyy-mm-dd", "2024-01-02" } };
            // The SQL class is found by name through reflection, and each of its public static
            // fields is taken as one statement text.
            Type sqlType = typeof(LocalManager).Assembly.GetType("SyleLor.Process.Logic.SQL.SQL");
            var failed = new List<string>();
            foreach (var f in sqlType.GetFields())
            {
                // A where-fragment is prefixed with the select named in frag, so
                // GetSIInMainInfoByInvoiceNO runs as GetSIInmainInfoPlatForm followed by its own
                // text.
                string sql = (frag.ContainsKey(f.Name) ? (string)sqlType.GetField(frag[f.Name]).GetValue(null) : "") + (string)f.GetValue(null);
                object[] args;
                if (!special.TryGetValue(f.Name, out args))
                {
                    // The argument count is the highest placeholder index plus one, so text with
                    // {0} and {3} gets four arguments, all "1"; with no placeholders
                    // DefaultIfEmpty makes it 0.
                    int n = System.Text.RegularExpressions.Regex.Matches(sql, @"\{(\d+)\}").Cast<System.Text.RegularExpressions.Match>()
                        .Select(m => int.Parse(m.Groups[1].Value) + 1).DefaultIfEmpty(0).Max();
                    args = Enumerable.Repeat((object)"1", n).ToArray();
                    foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql, @"to_date\('\{(\d+)\}', '([^']+)'\)"))
                        args[int.Parse(m.Groups[1].Value)] = dates[m.Groups[2].Value];
                }
                // Each statement runs in its own transaction that is then rolled back, so inserts,
                // updates and deletes leave no rows behind.
                PublicTrans.BeginTransaction();
                var db = new Database();
                // Text using the named parameter @pycode runs through the parameter overload with
                // the value "1" instead of string.Format.
                int ret = sql.Contains("@pycode") ? db.ExecQuery(sql, new Dictionary<string, object> { { "pycode", "1" } }) : db.ExecQuery(string.Format(sql, args));
                // Failures are gathered instead of asserted at once, so a single run lists every
                // failing statement with its Err.
                if (ret == -1) failed.Add(f.Name + ": " + db.Err);
                PublicTrans.RollBack();
            }
            Assert.True(failed.Count == 0, string.Join("\n", failed));
        }
    }
}
