// Issue 8 (item 6): the screen ucProcessSI, one test a job, through the control's own handlers (invoked by
// reflection) and its ucQueryInpatientNo (number typed, Enter); message boxes answered from a timer. Each test
// works on its own inpatient: a copy of demo inpatient ZY0000000001 (赵六 P0005, seven fee lines, 466.00) under
// new keys, registered with the centre as register-inpatient does (GetRegInfoInpatient, UploadRegInfoInpatient).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Neusoft.HISFC.Components.Common.Controls;
using Neusoft.HISFC.Models.RADT;
using SyleLor.Process.Controls;
using SyleLor.Process.Logic;
using Xunit;
using static SyleLor.Tests.TestEnv;

namespace SyleLor.Tests
{
    /// <summary>
    /// ucProcessSI is driven through its private handlers; xUnit makes a new instance per test, so
    /// shown starts empty in each.
    /// </summary>
    public class ProcessSITests
    {
        /// <summary>
        /// This holds the message box texts met while Registering runs for P0005; Screen, Click and
        /// the answerer in the re-upload test all add to it.
        /// </summary>
        private readonly List<string> shown = new List<string>();

        public ProcessSITests() { TestEnv.Init(); }

        [Fact]
        public void Enter_ShowsThePatientAndTheLocalDetailsWithTheirTotal()
        {
            string id = Registered().ID;
            // The local details are built first, because the screen lists the local table.
            HisHost.Program.CreateDetails(id);

            ucProcessSI uc = Screen(id);
            // No message box appeared: the number was found and the screen filled.
            Assert.Empty(shown);
            Assert.Contains("姓名：赵六 个人编号：P0005 住院号：" + id, Text(uc, "lblPatientInfo"));
            Assert.Equal("合计金额：466.00", Text(uc, "lblFeeDetailMessage"));
            SheetView local = Sheet(uc, "neuSpread1_Sheet1");
            Assert.Equal(7, local.RowCount);
            Assert.All(Enumerable.Range(0, 7), i => Assert.Equal("0", local.Cells[i, 13].Text)); // 上传标志: not yet uploaded
        }

        [Fact]
        public void Enter_UnknownNumber_SaysPatientNotFound()
        {
            Screen("ZT9NOSUCH01");
            // The not-found message is the only box shown.
            Assert.Equal(new[] { "未找到该患者！" }, shown);
        }

        [Fact]
        public void Upload_CreatesAndUploadsTheMissingDetails()
        {
            string id = Registered().ID;
            ucProcessSI uc = Screen(id);

            // The patient has no local details yet; the upload has to create them and send them.
            Click(uc, "btUpload_Click");
            Assert.Equal(new[] { "上传费用成功！" + Environment.NewLine }, shown);
            // "7 7" means seven local rows, all seven flagged uploaded and holding a centre detail
            // id.
            Assert.Equal("7 7", One("select concat(count(*), ' ', sum(case when upload_flag = '1' and detail_id is not null then 1 else 0 end)) from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "'"));
            Assert.Equal(7, Centre("details.txt").Count(d => d[1] == RegisterId(id) && d[20] == "1")); // 2310
            // No row may have an upload date different from its own fee date.
            Assert.Equal("0", One("select count(*) from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "' and upload_date <> fee_date")); // each its own
            Assert.Equal("合计金额：466.00", Text(uc, "lblFeeDetailMessage"));
        }

        [Fact]
        public void ReCreate_RebuildsTheDetailsFromTheHisFeeLists()
        {
            string id = Uploaded();
            // Removing the local rows of item F00002 leaves the screen showing 6 of the 7 rows.
            Exec("delete from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "' and item_code = 'F00002'");
            ucProcessSI uc = Screen(id);
            Assert.Equal(6, Sheet(uc, "neuSpread1_Sheet1").RowCount);

            Click(uc, "btReCreateSIFeeDetail_Click");
            // The last box must be the confirmation asked before rebuilding.
            Assert.Equal("是否确定重新生成上传明细？", shown.Last());
            // "7 0" means the rows were rebuilt to seven, none of them marked uploaded.
            Assert.Equal("7 0", One("select concat(count(*), ' ', sum(case when upload_flag = '1' then 1 else 0 end)) from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "'"));
            Assert.Equal(7, Sheet(uc, "neuSpread1_Sheet1").RowCount);
        }

        [Fact]
        public void ReUpload_CancelsAtTheCentre_UploadsAgain_PreSettles()
        {
            string id = Uploaded();
            List<string> before = Details(id);
            ucProcessSI uc = Screen(id);

            Click(uc, "btReUpload_Click");
            Assert.Equal(new[] { "重新上传明细成功！" }, shown);
            List<string> after = Details(id);
            Assert.Equal(7, after.Count);
            // Every detail id is new: no id is shared between before and after.
            Assert.Empty(before.Intersect(after));
            var centre = Centre("details.txt").Where(d => d[1] == RegisterId(id)).ToList();
            // Each old id must appear once at the centre with status "0", and each new id once
            // with status "1".
            Assert.True(before.All(b => centre.Single(d => d[0] == b)[20] == "0"), "2320 left details open"); // revoked
            Assert.True(after.All(a => centre.Single(d => d[0] == a)[20] == "1"));                            // 2310 again
            PatientInfo p = (PatientInfo)Field(uc, "currentPatientInfo");
            Assert.Equal(466m, p.SIMainInfo.TotCost);                                                          // 2420
        }

        [Fact]
        public void ReUpload_AfterAnotherPatient_TotalsDiffer_CorrectsThisPatientOnce()
        {
            string first = Registered().ID;
            HisHost.Program.CreateDetails(first);
            string id = Registered().ID;
            // Three at 15.00 would be 45.00, so charging 44.90 lowers this patient's local total
            // from 466.00 to 465.90.
            Exec("update fin_ipb_itemlist set tot_cost = 44.90 where inpatient_no = '" + id + "' and item_code = 'F00009'"); // 3 x 15.00 charged 44.90
            HisHost.Program.CreateDetails(id);
            // The screen first shows the other patient, whose details were created, and then the
            // second number is queried on the same screen.
            ucProcessSI uc = Screen(first);
            var query = (ucQueryInpatientNo)Field(uc, "ucQueryInpatientNo1");
            query.TextBox.Text = id;
            query.Query();

            // the centre's total (466.00) differs from the local one (465.90): one corrective re-upload (a click on 重传, so
            // the screen is shown); a third re-upload would go on without end, so its button is hidden then
            var reUpload = (Control)Field(uc, "btReUpload");
            // Each box is noted. At the third success, the assignment hides the button and yields
            // false, and the negation keeps the box answered.
            using (Form form = HisHost.Program.Window(uc))
            using (AnswerDialogs(f => Noted(f, shown) && (shown.Count(m => m == "重新上传明细成功！") < 3 || !(reUpload.Visible = false))))
            {
                form.Show();
                Call(uc, "btReUpload_Click", null, EventArgs.Empty);
            }
            // Exactly two successes are expected: the clicked re-upload and one corrective one.
            Assert.Equal(new[] { "重新上传明细成功！", "重新上传明细成功！" }, shown);
            PatientInfo p = (PatientInfo)Field(uc, "currentPatientInfo");
            Assert.Equal(465.90m, p.SIMainInfo.TotCost); // this patient's 单价 corrected: the centre's total is the HIS's
        }

        [Fact]
        public void CentreDetails_ShowsTheCentresDetailsAndTheirTotal()
        {
            string id = Uploaded();
            ucProcessSI uc = Screen(id);

            Click(uc, "btGetCenterFeeDetail_Click");
            Assert.Empty(shown);
            SheetView centre = Sheet(uc, "spCenterFeeList_Sheet1");
            // Rows 0 to 6 are the details and row 7 is the total.
            Assert.Equal(8, centre.RowCount); // seven details (1200) and the total
            Assert.Equal("合  计", centre.Cells[7, 0].Text);
            Assert.Equal("466.00", centre.Cells[7, (int)EnumOutIndex1200费用明细信息查询_文件格式.amount].Text);
            Assert.Contains(Enumerable.Range(0, 7), i => centre.Cells[i, (int)EnumOutIndex1200费用明细信息查询_文件格式.item_name].Text == "血常规检查");
        }

        [Fact]
        public void PreBalance_UploadsAndShowsThePreSettlementAmounts()
        {
            string id = Registered().ID;
            ucProcessSI uc = Screen(id);

            Click(uc, "btPreBalance_Click");
            Assert.Single(shown);
            Assert.StartsWith("患者的总金额：466.00  患者报销金额：", shown[0]);
            PatientInfo p = (PatientInfo)Field(uc, "currentPatientInfo");
            Assert.Equal("患者的总金额：466.00  患者报销金额：" + p.SIMainInfo.PubCost + "  患者自费金额：" + p.SIMainInfo.OwnCost, shown[0]);
            // The fund and own amounts add up to the 466.00 total.
            Assert.Equal(466m, p.SIMainInfo.PubCost + p.SIMainInfo.OwnCost);
            // The prebalance left no local row unsent.
            Assert.Equal("0", One("select count(*) from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "' and upload_flag = '0'"));
        }

        #region the screen

        /// <summary>The screen loaded as the host shows it, the number typed into ucQueryInpatientNo and Enter; boxes noted in shown (TestEnv.Noted).</summary>
        private ucProcessSI Screen(string number)
        {
            var uc = new ucProcessSI();
            using (Registering("P0005", shown))
            {
                // Load is called directly with a null sender, inside the Registering scope, so
                // dialogs during load and lookup are answered.
                Call(uc, "ucProcessSI_Load", null, EventArgs.Empty);
                var query = (ucQueryInpatientNo)Field(uc, "ucQueryInpatientNo1");
                query.TextBox.Text = number;
                query.Query();
            }
            return uc;
        }

        /// <summary>A button's Click handler, message boxes answered.</summary>
        private void Click(ucProcessSI uc, string handler)
        {
            // The handler's dialogs are answered and their texts added to shown.
            using (Registering("P0005", shown)) Call(uc, handler, null, EventArgs.Empty);
        }

        private static string Text(ucProcessSI uc, string label) { return ((Control)Field(uc, label)).Text; }

        private static SheetView Sheet(ucProcessSI uc, string name) { return (SheetView)Field(uc, name); }

        #endregion

        #region the inpatient (TestEnv.Registered: a copy of ZY0000000001 registered through the dialogs)

        /// <summary>A registered inpatient whose seven details are created and uploaded (补传数据).</summary>
        private string Uploaded()
        {
            string id = Registered().ID;
            Click(Screen(id), "btUpload_Click");
            Assert.Equal("0", One("select count(*) from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "' and upload_flag = '0'"));
            // shown is cleared so the test's own asserts see only its own messages.
            shown.Clear();
            return id;
        }

        /// <summary>
        /// The ids are ordered so that two lists compare by content.
        /// </summary>
        private static List<string> Details(string id) { return Column("select detail_id from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "' order by detail_id"); }

        #endregion
    }
}
