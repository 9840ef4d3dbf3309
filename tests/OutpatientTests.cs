// Issue 7: the outpatient jobs through MedicareAchieve as the HIS calls them (TestEnv.His), the registration and
// fee lines read as example/HisHost reads them, dialogs answered from a timer. Each test charges its own
// outpatient: a copy of MZ0001 (张三, centre person P0001, fee lines 10.00 + 12.00 + 20.00) under new keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.Registration;
using Xunit;
using static HisHost.Program;
using static SyleLor.Tests.TestEnv;
using OutFeeItemList = Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList;

namespace SyleLor.Tests
{
    public class OutpatientTests
    {
        public OutpatientTests() { TestEnv.Init(); }

        [Fact]
        public void Connect_InitialisesTheCentre_CommitAndDisconnect()
        {
            // The old SI_DATA value is kept so the finally block can restore it; if it was unset,
            // old is null, and setting null removes the variable again.
            string old = Environment.GetEnvironmentVariable("SI_DATA");
            // A directory under a fresh GUID does not exist yet, so persons.txt can only appear
            // there if Connect creates it.
            string fresh = Path.Combine(Path.GetTempPath(), "SyleLorTests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("SI_DATA", fresh);
            try
            {
                var m = new MedicareAchieve();
                // The calls follow the HIS order. The HIS transaction is begun and handed to the
                // plug-in before Connect, then the plug-in's transaction is begun, then the HIS
                // one is committed before the plug-in commits and disconnects. Each plug-in call
                // must return 1.
                PublicTrans.BeginTransaction();
                m.SetTrans(PublicTrans.Trans);
                Assert.Equal(1, m.Connect());
                Assert.True(File.Exists(Path.Combine(fresh, "persons.txt")), "Connect did not INIT the centre");
                m.BeginTranscation();
                PublicTrans.Commit();
                Assert.Equal(1, m.Commit());
                Assert.Equal(1, m.Disconnect());
            }
            finally
            {
                Environment.SetEnvironmentVariable("SI_DATA", old);
                // The temporary centre data is deleted recursively after SI_DATA is restored,
                // whether or not an assertion failed.
                if (Directory.Exists(fresh)) Directory.Delete(fresh, true);
            }
        }

        [Fact]
        public void UploadFeeDetails_FirstTimeRegistersThroughTheDialogs_ThenUploadsTheLines()
        {
            string id = NewPatient();
            var shown = new List<string>();
            // Charge hands shown to the dialog answerer, so the texts of the dialogs met during
            // registration can be checked below.
            Register r = Charge(id, shown: shown);

            Assert.Contains("是否选择张三？", shown);
            Assert.Equal("1", CentreReg(r)[11]); // 2210: open registration at the centre, kept locally
            Assert.Equal("1", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no = '" + id +
                "' and balance_state = '0' and valid_flag = '1' and register_id = '" + r.SIMainInfo.RegisterID + "'"));
            var ids = Column("select detail_id from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "' and upload_flag = '1'");
            Assert.Equal(3, ids.Count); // 2310: each line stored with the centre's detail id
            // Both sides are sorted, so the check compares sets: the local ids must be exactly the
            // centre details of this registration whose status field 20 is "1".
            Assert.Equal(ids.OrderBy(x => x), Details(r).Where(d => d[20] == "1").Select(d => d[0]).OrderBy(x => x));
        }

        [Fact]
        public void UploadFeeDetail_OneLine_ForARegisteredPatient_NoDialog()
        {
            string id = NewPatient();
            // With lines: 2, Charge calls RemoveRange(2, 1). That leaves index 2, the third line
            // (sequence 3, 20.00), unsent for the single-line call below.
            Register r = Charge(id, lines: 2); // registers, uploads the first two lines
            OutFeeItemList last = OutpatientFees(Reg(id))[2] as OutFeeItemList;

            // There is no Registering scope, since the patient is registered already and the
            // single-line upload gets no dialog; out _ drops the error text.
            Assert.Equal(1, His(m => m.UploadFeeDetailOutpatient(r, last), out _)); // r as the charge left it
            string detail = One("select detail_id from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "' and receipt_no = '" + last.RecipeNO + "' and sequence_no = 3");
            // This is the HIS charge time of sequence 3, in the same yyyymmddhh24miss form that
            // the centre detail holds in field 5.
            string charged = One("select to_char(oper_date, 'yyyymmddhh24miss') from fin_opb_feedetail where clinic_code = '" + id + "' and sequence_no = 3");
            Assert.Contains(Details(r), d => d[0] == detail && d[20] == "1" && d[11] == "20.00" && d[5] == charged); // the line's charge time
        }

        [Fact]
        public void PreBalance_PutsTheCentresAmountsOnTheRegistration()
        {
            // The extra step runs inside the same His call, on the same Register and trimmed fee
            // list, and only after the upload returned 1.
            Register r = Charge(NewPatient(), (m, reg, fees) => m.PreBalanceOutpatient(reg, ref fees));

            // 42.00 in grade 1: deductible 10, half of the 32 left from the fund, the rest from the account
            Assert.Equal(42m, r.SIMainInfo.TotCost);
            Assert.Equal(16m, r.SIMainInfo.PSIPubCost);
            // Whatever the fund does not pay (42 - 16 = 26) may be split between account and cash
            // in any way.
            Assert.Equal(26m, r.SIMainInfo.PAccountCost + r.SIMainInfo.PCashCost);
            Assert.Equal(CentreReg(r)[12], r.SIMainInfo.PFeeID);
            // A prebalance writes no settled local row: no row with balance_state 1 exists.
            Assert.Equal("0", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "' and balance_state = '1'"));
        }

        [Fact]
        public void PreBalanceRecipe_OneLine_PutsTheCentresAmountsOnTheRegistration()
        {
            // No Charge is made here, so the patient is neither registered nor uploaded before
            // PreBalanceRecipe; the registration dialogs are answered for P0001 around it.
            Register r = Reg(NewPatient());
            OutFeeItemList last = OutpatientFees(r)[2] as OutFeeItemList;
            using (Registering("P0001", new List<string>()))
                Ok(m => PreBalanceRecipe(m, r, last.RecipeNO, "3")); // prebalance-recipe: upload, then 2710
            Assert.Equal(42m, r.SIMainInfo.PTotCost);
            Assert.Equal(16m, r.SIMainInfo.PSIPubCost);
            Assert.Equal(CentreReg(r)[12], r.SIMainInfo.PFeeID);
            // TotCost must equal 42 and PubCost must be the fund's 16 plus whatever the account
            // pays.
            Assert.Equal(new[] { 42m, 16m + r.SIMainInfo.PAccountCost }, new[] { r.SIMainInfo.TotCost, r.SIMainInfo.PubCost });
        }

        [Fact]
        public void Balance_StoresTheSettlement_AndMarksTheFeesBalanced()
        {
            Register r = Charge(NewPatient(), Settle);

            // The local settled row for this invoice must hold 42.00 and the same fund and own
            // amounts as the Register, each with two decimals.
            Assert.Equal("42.00 " + r.SIMainInfo.PubCost.ToString("0.00") + " " + r.SIMainInfo.OwnCost.ToString("0.00"), One("select concat(tot_cost, ' ', pub_cost, ' ', own_cost) from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID +
                "' and balance_state = '1' and trans_type = '1' and valid_flag = '1' and invoice_no = '" + r.SIMainInfo.InvoiceNo + "'"));
            Assert.Equal("3", One("select count(*) from fin_ipb_sifeedetail_platform where inpatient_no = '" + r.ID + "' and balance_flag = '1'"));
            // Field 8 of settles.txt is the settlement's status: "1" after a balance, "0" after a
            // cancel and "2" after a rollback in the tests below.
            Assert.Contains(Centre("settles.txt"), s => s[1] == r.SIMainInfo.RegisterID && s[8] == "1");
        }

        [Fact]
        public void Balance_AfterACommittedPreBalance_SettlesEachLineOnce()
        {
            string id = NewPatient();
            // The first charge's Register is dropped; only its committed uploads matter for the
            // second charge.
            Charge(id, (m, reg, fees) => m.PreBalanceOutpatient(reg, ref fees)); // committed: the three lines stand at the centre
            Register r = Charge(id, Settle);                                      // the charge uploads them again

            Assert.Equal(3, Details(r).Count(d => d[20] == "1"));
            // Field 17 must be 42, not 84: the lines uploaded a second time are not counted twice
            // in the settlement.
            Assert.Contains(Centre("settles.txt"), s => s[1] == r.SIMainInfo.RegisterID && s[8] == "1" && decimal.Parse(s[17]) == 42m);
        }

        [Fact]
        public void CancelBalance_CancelsAtTheCentre_AndFreesTheFees()
        {
            Register r = Charge(NewPatient(), Settle);
            Register again = Reg(r.ID);
            // The invoice number Settle set ("T7INV" plus the id) is copied to the Register read
            // again, so the cancel names that settlement.
            again.SIMainInfo.InvoiceNo = r.SIMainInfo.InvoiceNo;

            Assert.Equal(1, His(m => { ArrayList fees = OutpatientFees(again); return m.CancelBalanceOutpatient(again, ref fees); }, out _));
            Assert.Contains(Centre("settles.txt"), s => s[1] == r.SIMainInfo.RegisterID && s[8] == "0");
            // The cancellation is kept as a local row of its own with trans_type 2.
            Assert.Equal("1", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "' and balance_state = '1' and trans_type = '2'"));
            // No local detail stays marked balanced, so the fees can be charged again.
            Assert.Equal("0", One("select count(*) from fin_ipb_sifeedetail_platform where inpatient_no = '" + r.ID + "' and balance_flag = '1'"));
        }

        [Fact]
        public void Mistake_EmptyFeeList_MinusOneAndItsMessage()
        {
            Register r = Reg(NewPatient());
            // The empty list is passed by ref, as the method's signature requires.
            ArrayList none = new ArrayList();
            string err;
            using (Registering("P0001", new List<string>())) // should a dialog open all the same
                Assert.Equal(-1, His(m => m.UploadFeeDetailsOutpatient(r, ref none), out err));
            Assert.EndsWith("没有费用明细可以上传!", err);
        }

        [Fact]
        public void Mistake_OperatorNotSignedIn_MinusOneAndItsMessage()
        {
            Register r = Reg(NewPatient());
            var shown = new List<string>();
            string err;
            // Another operator id is set for this call; the finally block sets 000001 back so
            // later tests run as that operator.
            Connection.Operator.ID = "000002";
            try
            {
                using (Registering("P0001", shown))
                    Assert.Equal(-1, His(m => { ArrayList fees = OutpatientFees(r); return m.UploadFeeDetailsOutpatient(r, ref fees); }, out err));
            }
            finally { Connection.Operator.ID = "000001"; }
            Assert.True(err.EndsWith("未检索到操作员的签到信息，进行业务操作前请进行【签到】。"), err + " | " + string.Join(" | ", shown));
            // The failed check leaves no local registration row for the patient.
            Assert.Equal("0", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "'"));
        }

        [Fact]
        public void ChargeAgain_AfterACancelledSettlement_TheLocalRowsTakeTheNewDetails()
        {
            Register r = Charge(NewPatient(), Settle);
            Register again = Reg(r.ID);
            again.SIMainInfo.InvoiceNo = r.SIMainInfo.InvoiceNo;
            // The cancel runs through Ok, so its result is checked before the next charge.
            Ok(m => { ArrayList fees = OutpatientFees(again); return m.CancelBalanceOutpatient(again, ref fees); });

            Register third = Charge(r.ID, lines: 2);                                   // registers again, the batch of two lines
            Ok(m => m.UploadFeeDetailOutpatient(third, OutpatientFees(Reg(r.ID))[2] as OutFeeItemList)); // the third line alone
            Assert.NotEqual(r.SIMainInfo.RegisterID, third.SIMainInfo.RegisterID);
            // The local rows must carry exactly the open centre details of the new registration,
            // with no detail id left from the cancelled one.
            Assert.Equal(Details(third).Where(d => d[20] == "1").Select(d => d[0]).OrderBy(x => x),
                Column("select detail_id from fin_ipb_sifeedetail_platform where inpatient_no = '" + r.ID + "' order by detail_id"));
        }

        [Fact]
        public void Mistake_TheCentreAnswersEmpty_EachStepMinusOneWithItsMessage()
        {
            Register r = Reg(NewPatient());
            string err = null;
            // This runs call with the centre answering code with an empty reply and with dialogs
            // answered for P0001; the error text reaches err through the closure.
            Func<string, Func<MedicareAchieve, int>, int> empty = (code, call) =>
            {
                using (Registering("P0001", new List<string>()))
                    return Offline(code, () => His(call, out err));
            };
            // Each call reads the Register again and uploads every fee line.
            Func<MedicareAchieve, int> charge = m => { Register again = Reg(r.ID); ArrayList fees = OutpatientFees(again); return m.UploadFeeDetailsOutpatient(again, ref fees); };

            // The patient is new, so the first charge meets 2210.
            Assert.Equal(-1, empty("2210", charge));                                  // registration
            Assert.Contains("医保中心返回值为空", err);
            // r is replaced by the Register the rolled-back charge returns. That charge must still
            // succeed with 2320 replying empty, and it leaves the centre registration closed.
            r = Offline("2320", () => Charge(r.ID, rollBack: true));                  // the rollback goes on past an empty reply
            Assert.Equal("0", CentreReg(r)[11]);
            // A normal charge registers the patient again, so the next charge goes through 1400 on
            // an already registered patient.
            r = Charge(r.ID);
            Assert.Equal(-1, empty("1400", charge));                                  // the registered patient read again
            Assert.Contains("医保中心返回值为空", err);
            // Index 0 is the first fee line, uploaded alone.
            Assert.Equal(-1, empty("2310", m => m.UploadFeeDetailOutpatient(r, OutpatientFees(Reg(r.ID))[0] as OutFeeItemList)));
            Assert.Contains("医保中心返回值为空", err);
            Assert.Equal(-1, empty("2410", m => { ArrayList fees = OutpatientFees(r); return Settle(m, r, fees); }));
            Assert.Contains("医保中心返回值为空", err);
        }

        [Fact]
        public void Rollback_AfterTheSettlement_ReversesItAndCancelsTheRegistrationAtTheCentre()
        {
            // rollBack is passed to His together with the settling step, so the asserts below see
            // the state after the whole charge is undone.
            Register r = Charge(NewPatient(), Settle, rollBack: true);

            Assert.Contains(Centre("settles.txt"), s => s[1] == r.SIMainInfo.RegisterID && s[8] == "2"); // 2421
            Assert.Equal(new[] { "0", "0", "0" }, Details(r).Select(d => d[20]));                          // 2320
            Assert.Equal("0", CentreReg(r)[11]);                                                           // 2240
            Assert.Equal("0", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "'"));
        }

        [Fact]
        public void CancelRegInfo_ThroughIsInBlackList_InvalidatesTheRegistration_ARollbackRegistersAgainWithANewSerial()
        {
            Register r = Charge(NewPatient());
            // This is the shared tail of the queries below: the open (balance_state 0) local
            // registration of this patient.
            string where = " from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "' and balance_state = '0'";
            string before = One("select reg_bizseqno" + where), during = null;

            Ok(m =>
            {
                // The flag is read while still inside the call, before the rollback; the bool
                // becomes 1 or -1 so that Ok can check it.
                bool cancelled = m.IsInBlackList(Reg(r.ID)); // IsInBlackList(Register) is CancelRegInfoOutpatient
                during = One("select valid_flag" + where);
                return cancelled ? 1 : -1;
            }, rollBack: true);
            Assert.Equal("0", during);
            Assert.Equal("0", CentreReg(r)[11]);                                    // 2240 went through
            Assert.Contains(Centre("regs.txt"), g => g[1] == r.ID && g[11] == "1"); // 2210 re-registers
            Assert.Equal("1", One("select valid_flag" + where));                    // HIS rollback
            string after = One("select reg_bizseqno" + where);
            // The rollback registers again, so the serial read afterwards must be present and
            // differ from the one before.
            Assert.False(string.IsNullOrEmpty(after) || after == before, "Disconnect did not write the new serial: " + after);
        }

        #region HIS side

        /// <summary>An outpatient charge: upload of the first lines (the first time through the dialogs), then more on the same Register; asserts 1.</summary>
        private static Register Charge(string id, Func<MedicareAchieve, Register, ArrayList, int> more = null, bool rollBack = false, List<string> shown = null, int lines = 3)
        {
            Register r = Reg(id);
            // The default list only collects dialog texts for the failure message.
            shown = shown ?? new List<string>();
            string err;
            int ret;
            using (Registering("P0001", shown))
                ret = His(m =>
                {
                    ArrayList fees = OutpatientFees(r);
                    fees.RemoveRange(lines, fees.Count - lines);
                    int v = m.UploadFeeDetailsOutpatient(r, ref fees);
                    // more runs only after an upload returned 1; otherwise the upload's own result
                    // is returned.
                    return v == 1 && more != null ? more(m, r, fees) : v;
                }, out err, rollBack);
            // On failure the message shows the error text and every dialog text met.
            Assert.True(ret == 1, err + " | " + string.Join(" | ", shown));
            return r;
        }

        private static int Settle(MedicareAchieve m, Register r, ArrayList fees)
        {
            int v = m.PreBalanceOutpatient(r, ref fees);
            // The invoice number includes the patient id, so each test's settlement has its own.
            // It is set whatever the prebalance returned, but the balance runs only after a 1.
            r.SIMainInfo.InvoiceNo = "T7INV" + r.ID;
            return v == 1 ? m.BalanceOutpatient(r, ref fees) : v;
        }

        /// <summary>call while the centre stand-in answers transaction code with an empty reply (its state file offline-&lt;code&gt;).</summary>
        public static T Offline<T>(string code, Func<T> call)
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("SI_DATA"), "offline-" + code);
            // An empty file is written because only the file itself is needed to mark the code.
            File.WriteAllText(file, "");
            // The file is deleted in finally, so an exception in call also ends the empty replies;
            // call's result is returned unchanged.
            try { return call(); }
            finally { File.Delete(file); }
        }

        /// <summary>A new outpatient: MZ0001's registration, fee lines and diagnosis under new keys.</summary>
        private static string NewPatient()
        {
            // The patient id and its recipe number share the same suffix n.
            string n = Next("000"), id = "MT7" + n;
            Copy("fin_opr_register", "clinic_code", "MZ0001", "clinic_code = '" + id + "'");
            // The copied fee lines take the new clinic code and a recipe number of their own.
            Copy("fin_opb_feedetail", "clinic_code", "MZ0001", "clinic_code = '" + id + "', recipe_no = 'RT7" + n + "'");
            Copy("met_com_diagnose", "inpatient_no", "MZ0001", "inpatient_no = '" + id + "'");
            return id;
        }

        /// <summary>The centre's registration of r (regs.txt: 0 id, 1 visit, 11 status, 12 settlement id).</summary>
        private static string[] CentreReg(Register r) { return Centre("regs.txt").Last(g => g[0] == r.SIMainInfo.RegisterID); }

        /// <summary>The centre's fee details of r (details.txt: 0 id, 1 registration, 11 amount, 20 status).</summary>
        private static List<string[]> Details(Register r) { return Centre("details.txt").Where(d => d[1] == r.SIMainInfo.RegisterID).ToList(); }

        #endregion
    }
}
