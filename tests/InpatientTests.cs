// Issue 8 (items 1-5): the inpatient jobs through MedicareAchieve as the HIS calls them (TestEnv.His, as
// example/HisHost does), dialogs answered from a timer. Each test works on its own inpatient: a copy of a demo
// inpatient (ZY0000000001 赵六 P0005, fee lines 466.00) under new keys, registered through the dialogs (TestEnv.Registered).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;
using Xunit;
using static HisHost.Program;
using static SyleLor.Tests.TestEnv;

namespace SyleLor.Tests
{
    /// <summary>
    /// Each test checks a result at both ends: in the local tables through SQL, and in the centre's
    /// rows that Centre reads from its text files and splits into fields.
    /// </summary>
    public class InpatientTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so TestEnv.Init runs before each test and not
        /// once for the class.
        /// </summary>
        public InpatientTests() { TestEnv.Init(); }

        [Fact]
        public void Register_ThroughTheDialogs_StoresTheRegistration()
        {
            // Collects the dialog texts shown while registering; the asserts look for the patient
            // confirmation and for the one line that starts with 入院诊断.
            var shown = new List<string>();
            PatientInfo p = Registered(shown: shown);

            Assert.Contains("是否选择赵六？", shown);
            // Only an open (balance_state '0') and valid (valid_flag '1') local registration is
            // read; its register_id is the key matched against field 0 of the centre's regs.txt
            // rows.
            string reg = One("select register_id from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '0' and valid_flag = '1'");
            string[] g = Centre("regs.txt").Single(x => x[0] == reg); // 2210: an open inpatient registration of P0005 with the chosen diagnosis
            // Fields 1, 2, 4, 6 and 11 of the centre row are checked at once: field 1 must be the
            // inpatient ID followed by 01, and field 6 gets the 入院诊断 prefix back so it can equal
            // the dialog line exactly.
            Assert.Equal(new[] { p.ID + "01", "P0005", "2", shown.Single(x => x.StartsWith("入院诊断 ")), "1" }, new[] { g[1], g[2], g[4], "入院诊断 " + g[6], g[11] });
        }

        [Fact]
        public void Mistake_TheCentreAnswersEmpty_RegistrationMinusOneWithItsMessage()
        {
            PatientInfo p = Inpatient(NewInpatient());
            string err = null;
            // Registering gets an empty answer list, and the using block disposes what it returns
            // as soon as the call ends.
            using (Registering(p.SSN, new List<string>()))
                Assert.Equal(-1, OutpatientTests.Offline("2210", () => His(m => m.GetRegInfoInpatient(p) == -1 ? -1 : m.UploadRegInfoInpatient(p), out err)));
            Assert.Contains("医保中心返回值为空", err);
        }

        [Fact]
        public void AutoPreBalance_NothingUploaded_LeavesTheLocalTotals()
        {
            // The patient is registered, but no fee lines are uploaded before the pre-balance.
            PatientInfo p = Inpatient(Registered().ID);

            Ok(m => m.AutoPreBalance(p));
            Assert.Equal(0m, p.SIMainInfo.TotCost);  // 2420: nothing to settle at the centre
            Assert.Equal(466m, p.FT.TotCost);        // the HIS totals stay, and are written back
            // concat must give 466.00 twice, so fin_ipr_inmaininfo stores the whole amount as own
            // cost.
            Assert.Equal("466.00 466.00", One("select concat(tot_cost, ' ', own_cost) from fin_ipr_inmaininfo where inpatient_no = '" + p.ID + "'"));
        }

        [Fact]
        public void PreBalanceInpatient_TotalOfTheFeeLines_FundFromTheInpatientRecord()
        {
            // The set clause gives the inpatient record tot_cost 999, pub_cost 100 and pay_cost
            // 20; the expected values show tot_cost is not taken from it.
            PatientInfo p = Inpatient(Registered(set: ", tot_cost = 999, pub_cost = 100, pay_cost = 20").ID);

            // A ref argument needs a variable, so a new ArrayList is made inside the lambda; its
            // contents are not checked.
            Ok(m => { ArrayList al = new ArrayList(); return m.PreBalanceInpatient(p, ref al); });
            // Worked case: the total 466 comes from the fee lines, 100 and 20 come from the
            // record, and own cost is 466 - 100 = 366.
            Assert.Equal(new[] { 466m, 100m, 366m, 20m }, new[] { p.SIMainInfo.TotCost, p.SIMainInfo.PubCost, p.SIMainInfo.OwnCost, p.SIMainInfo.PayCost });
        }

        [Fact]
        public void BalanceInpatient_UploadsAndSettles_StoresTheSettlementAndBreakdown()
        {
            PatientInfo p = Settled();
            string reg = RegisterId(p.ID);
            // Field 1 selects this registration and field 8 = "1" selects the settlement; field 0
            // is its id, which is later compared with the local pfee_id and with field 21 of
            // details.txt.
            string[] s = Centre("settles.txt").Single(x => x[1] == reg && x[8] == "1");

            Assert.Equal("466.00", s[17]); // 2310 sent all seven lines, 2410 settled them
            Assert.Equal("466.00 " + s[0], One("select concat(tot_cost, ' ', pfee_id) from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID +
                "' and balance_state = '1' and trans_type = '1' and valid_flag = '1' and invoice_no = '" + p.SIMainInfo.InvoiceNo + "'"));
            // Both sides are sorted, so the detail ids the centre tied to this settlement must
            // equal the set of local rows that are uploaded and balanced.
            Assert.Equal(Centre("details.txt").Where(d => d[21] == s[0]).Select(d => d[0]).OrderBy(x => x),
                Column("select detail_id from fin_ipb_sifeedetail_platform where inpatient_no = '" + p.ID + "' and upload_flag = '1' and balance_flag = '1' order by detail_id"));
            Assert.Equal("1", One("select count(*) from fin_ipr_sibalancefee_platform where inpatient_no = '" + p.ID + "'"));
        }

        [Fact]
        public void CancelBalanceInpatient_CancelsAtTheCentre_StoresTheCancellingRow_FreesTheDetails()
        {
            PatientInfo p = Settled();
            // The cancellation runs on a second PatientInfo loaded from the same ID; only the
            // invoice number is carried over from the settled one.
            PatientInfo again = Inpatient(p.ID);
            again.SIMainInfo.InvoiceNo = p.SIMainInfo.InvoiceNo;

            Ok(m => { ArrayList al = new ArrayList(); return m.CancelBalanceInpatient(again, ref al); });
            string fee = One("select pfee_id from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '1' and trans_type = '1'");
            // The centre settlement whose id is the local pfee_id must have field 8 turned from 1
            // to 0.
            Assert.Equal("0", Centre("settles.txt").Single(x => x[0] == fee)[8]);
            // The cancelling row is trans_type '2' and carries the total negated.
            Assert.Equal("-466.00", One("select tot_cost from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '1' and trans_type = '2'"));
            Assert.Equal("0", One("select count(*) from fin_ipb_sifeedetail_platform where inpatient_no = '" + p.ID + "' and balance_flag = '1'"));
        }

        [Fact]
        public void DailyCheck_CountsEachSettlementAndCancellation_InTheSignInCycleItWasMadeIn()
        {
            var lm = new SyleLor.Process.Logic.LocalManager();
            var sign = new SyleLor.Process.Logic.Model.Sign();
            // The open sign-in must be found, because its cycle number scopes every total read
            // below.
            Assert.Equal(1, lm.GetSignInfo(ref sign));
            // null calls the overload without a patient-kind filter; true and false pick
            // outpatient or inpatient only, in every case for operator 000001.
            System.Func<bool?, decimal> total = isOutpatient =>
            {
                var ft = new Neusoft.HISFC.Models.Base.FT();
                Assert.Equal(1, isOutpatient == null ? lm.GetSignCheckAccountInfo("000001", sign.SigninBizCycleNO, ref ft)
                    : lm.GetSignCheckAccountInfo("000001", sign.SigninBizCycleNO, isOutpatient.Value, ref ft));
                return ft.TotCost;
            };
            // Totals are read before the work, so the asserts compare differences and do not
            // depend on what other tests added to the same cycle.
            decimal all = total(null), inpatient = total(false), outpatient = total(true);

            Settled();
            PatientInfo p = Settled(), again = Inpatient(p.ID);
            again.SIMainInfo.InvoiceNo = p.SIMainInfo.InvoiceNo;
            Ok(m => { ArrayList al = new ArrayList(); return m.CancelBalanceInpatient(again, ref al); });
            // Worked case: two settlements of 466 and one cancellation give 466 + 466 - 466 = 466
            // more overall and for inpatients, while outpatients stay the same.
            Assert.Equal(all + 466m, total(null));
            Assert.Equal(inpatient + 466m, total(false));
            Assert.Equal(outpatient, total(true));
        }

        [Fact]
        public void CancelRegInfoInpatient_InvalidatesTheRegistration_ARollbackRegistersAgain()
        {
            PatientInfo p = Registered();
            string reg = RegisterId(p.ID);
            // These values are filled inside the lambda because that is the only moment they can
            // be seen before the rollback.
            string during = null, centreDuring = null;

            Ok(m =>
            {
                int v = m.CancelRegInfoInpatient(Inpatient(p.ID));
                during = One("select valid_flag from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '0'");
                centreDuring = Centre("regs.txt").Single(g => g[0] == reg)[11];
                return v;
            }, rollBack: true);
            Assert.Equal("0", during);
            Assert.Equal("0", centreDuring);                                        // 2240
            Assert.Equal("1", Centre("regs.txt").Single(g => g[0] == reg)[11]);    // the queued 2210 registers the visit again
            Assert.Equal("1", One("select valid_flag from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '0'"));
        }

        [Fact]
        public void MZLogoutInpatient_DischargesAtTheCentre()
        {
            PatientInfo p = Registered();
            // MZLogoutInpatient takes a Register, so one is built that carries only the
            // inpatient's ID and pact ID.
            var r = new Register { ID = p.ID };
            r.Pact.ID = p.Pact.ID;

            Ok(m => m.MZLogoutInpatient(r));
            Assert.Equal("2", Centre("regs.txt").Single(g => g[1] == p.ID + "01")[11]); // 2220
        }
    }
}
