// Issue 9: settlement query, confirmation and request, the cancel of a registration's uploaded details, the ID
// card and the number lookups, through MedicareAchieve as the HIS calls them (example/HisHost InpatientJobs.cs).
// The settlement is one inpatient settled once (TestEnv.Settled: a copy of ZY0000000001 赵六 P0005, 466.00).
using System;
using System.Linq;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.RADT;
using Xunit;
using static HisHost.Program;
using static SyleLor.Tests.TestEnv;

namespace SyleLor.Tests
{
    public class SettlementQueryTests
    {
        /// <summary>
        /// Static, so every test instance reuses one settlement; the first test that calls
        /// Settlement registers and settles it.
        /// </summary>
        private static PatientInfo settled;

        /// <summary>
        /// xUnit builds a new instance for each test, so Init runs before every test, but it
        /// returns at once after the first call of the run.
        /// </summary>
        public SettlementQueryTests() { TestEnv.Init(); }

        /// <summary>The settled inpatient (settled on first use) and its centre settlement id (pfee_id of the local settlement row).</summary>
        private static PatientInfo Settlement(out string fee)
        {
            // The ?? makes later calls return the cached patient without settling again.
            settled = settled ?? Settled();
            // The filters select the local row of the settled visit: balance_state '1' and
            // trans_type '1'.
            fee = One("select pfee_id from fin_ipr_siinmaininfo_local where inpatient_no = '" + settled.ID + "' and balance_state = '1' and trans_type = '1'");
            return settled;
        }

        [Fact]
        public void ReadPatientInfo_TheCentresSettlementRecord()
        {
            PatientInfo p = Settlement(out _);
            string[] info = new string[0];

            // ReadPatientInfo fills the initially empty info array through ref; the test then
            // reads positions 0, 44 and 48.
            Ok(m => m.ReadPatientInfo(p.ID, p.SIMainInfo.InvoiceNo, "0", ref info));
            // The expected total is read from the stored settlement row rather than written as a
            // literal.
            Assert.Equal(One("select tot_cost from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '1' and trans_type = '1'"), info[0]); // 2540
            Assert.Equal(new[] { "赵六", "P0005" }, new[] { info[44], info[48] });
        }

        [Fact]
        public void BalanceFeeCommit_ConfirmsOnce_ThenTheCentresMessage()
        {
            PatientInfo p = Settlement(out string fee);
            string lastErr = null;
            // Each commit call is one complete HIS frame, so the second call sees what the first
            // committed; lastErr receives that frame's ErrMsg, and His rolls back when the result
            // is -1.
            Func<string, int> commit = id => His(m =>
            {
                string param = "";
                m.inparam(id, p.ID, p.SIMainInfo.InvoiceNo, Connection.Operator.Name, "", "", ref param);
                return m.BalanceFeeCommit(param, "");
            }, out lastErr);

            Assert.Equal(1, commit(fee)); // 2440
            // From its tenth column on, the centre's row for this settlement holds "1" and then
            // the invoice number.
            Assert.Equal(new[] { "1", p.SIMainInfo.InvoiceNo }, Centre("settles.txt").Single(s => s[0] == fee).Skip(9).Take(2));
            // A repeated confirmation returns -1 with the duplicate message, and an unknown id
            // returns -1 with a message that names it.
            Assert.Equal(-1, commit(fee));
            Assert.EndsWith("不能重复确认", lastErr);
            Assert.Equal(-1, commit("JS99999999"));
            Assert.EndsWith("未找到结算记录 [JS99999999]", lastErr);
        }

        [Fact]
        public void YBSendFee_TheCentreRecordsTheRequest()
        {
            PatientInfo p = Settlement(out string fee);
            string reg = RegisterId(p.ID);

            Ok(m =>
            {
                string param = "";
                m.Ybsendinparam(fee, p.ID, p.SIMainInfo.InvoiceNo, Connection.Operator.Name, "", "", ref param);
                return m.YBSendFee(param, "");
            });
            // The assertion only needs one matching row, so requests written earlier in the file
            // do no harm.
            Assert.Contains(Centre("requests.txt"), q => q[1] == reg && q[3] == Connection.Operator.Name); // 2450
        }

        [Fact]
        public void DeleteUpLoadFeeDetailsInpatient_CancelsTheRegistrationsLiveDetails()
        {
            // Uses a fresh registered inpatient rather than the shared settled one.
            PatientInfo p = Inpatient(Registered().ID);
            string reg = RegisterId(p.ID);
            Ok(m =>
            {
                // The details are created inside the upload's frame, so they commit or roll back
                // together with it.
                CreateDetails(p.ID);
                return m.MyUploadFeeItemInpatient(p);
            });
            Assert.Equal(7, Centre("details.txt").Count(d => d[1] == reg && d[20] == "1"));

            Ok(m => m.DeleteUpLoadFeeDetailsInpatient(p));
            // The same seven rows are still in the file with the flag set to "0", so cancelling
            // marks the rows instead of removing them.
            Assert.Equal(7, Centre("details.txt").Count(d => d[1] == reg && d[20] == "0")); // 2320
        }

        [Fact]
        public void ReadIdCardInfo_TheCardInTheReader()
        {
            string id = "", name = "", sex = "", birthday = "";
            // The finally clears SI_CARD even if the call throws.
            Environment.SetEnvironmentVariable("SI_CARD", "P0006");
            try { Ok(m => m.ReadIdCardInfo(ref id, ref name, ref sex, ref birthday)); }
            finally { Environment.SetEnvironmentVariable("SI_CARD", null); }
            Assert.Equal(new[] { "460100196002020066", "钱七", "F", "1960-02-02" }, new[] { id, name, sex, birthday }); // 2100
        }

        [Fact]
        public void GetInpatientNO_GetRegistrationNO_TheHisNumbersOfAnIdCard()
        {
            // set is appended to the copy's update, which gives this inpatient the ID card number
            // looked up below.
            string id = NewInpatient(set: ", idenno = 'T9IDCARD0001'");
            string inpatient = null, clinic = null;

            Ok(m => { inpatient = m.GetInpatientNO("T9IDCARD0001"); clinic = m.GetRegistrationNO("460100195203040022"); return 1; });
            Assert.Equal(id, inpatient);
            Assert.Equal("0000000002", clinic); // 李四's card (MZ0002)
        }
    }
}
