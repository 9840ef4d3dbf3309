// Screen jobs of the plug-in (catalogue download/import, item mapping, mapping upload, settlement statistics),
// driven through the screens' own handlers; message boxes are answered from a timer (TestEnv.AnswerDialogs).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Neusoft.FrameWork.Management;
using SyleLor.Process.Controls;
using SyleLor.Process.Controls.ItemCompare;
using SyleLor.Process.Controls.SIReport;
using Xunit;
using static SyleLor.Tests.TestEnv;

namespace SyleLor.Tests
{
    /// <summary>
    /// These tests cover the catalogue, mapping, mapping-upload and statistics screens. messages
    /// records each message box text and answers holds the buttons to press next, in order, per
    /// test instance.
    /// </summary>
    public class ScreensTests
    {
        private readonly List<string> messages = new List<string>();
        private readonly Queue<string> answers = new Queue<string>();

        public ScreensTests() { TestEnv.Init(); }

        #region helpers

        /// <summary>Runs a private Click handler (sender, EventArgs)</summary>
        private static void Click(object o, string handler)
        {
            // The object itself is the sender, and the pump afterwards lets posted work and
            // timer-answered boxes run.
            Call(o, handler, o, EventArgs.Empty);
            Pump(100);
        }

        private static void Pump(int ms)
        {
            // The message loop runs until ms have passed, sleeping 10 ms a turn, so 100 ms is
            // about ten turns of DoEvents.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Shows a form, or a control in a window with the toolbar the HIS would make (as example/HisHost's screen)</summary>
        private static Form Show(Control c)
        {
            Form form = HisHost.Program.Window(c);
            form.Show();
            // The longer pump after Show lets the form's load work finish before handlers are
            // called.
            Pump(300);
            return form;
        }

        /// <summary>Answers every message box (the next queued button, else as TestEnv.Noted) and records its text</summary>
        private IDisposable Answer()
        {
            // A queued button is dequeued only when a message box is met, since && stops at
            // IsMessageBox first; with an empty queue, null is passed to Noted.
            return AnswerDialogs(f => IsMessageBox(f) && Noted(f, this.messages, this.answers.Count > 0 ? this.answers.Dequeue() : null));
        }

        private static int Find(SheetView sheet, int col, string text)
        {
            // This returns the first row whose cell in col has exactly text, or -1 when none does,
            // including on an empty sheet.
            for (int i = 0; i < sheet.RowCount; i++)
            {
                if (sheet.Cells[i, col].Text == text) return i;
            }
            return -1;
        }

        /// <summary>下载药品目录数据 and 导入药品目录数据 on frmBaseItemImport; returns the rows downloaded</summary>
        private int DownloadAndImportDrugs()
        {
            frmBaseItemImport frm = new frmBaseItemImport();
            Show(frm);
            try
            {
                Click(frm, "btDownLoadDrugList_Click");
                Assert.Equal("下载成功！", ((Control)Field(frm, "lblDownLoadDrugList")).Text);
                // The row count is read before importing, as the number of rows downloaded.
                int rows = ((SheetView)Field(frm, "spDrugItem_Sheet1")).RowCount;
                Click(frm, "btImportDrugList_Click");
                // This checks all messages of the test so far, so an earlier success message would
                // also match.
                Assert.Contains("保存数据成功！", this.messages);
                return rows;
            }
            finally
            {
                frm.Close();
            }
        }

        #endregion

        [Fact]
        public void CatalogueDownloadAndImport()
        {
            using (this.Answer())
            {
                // The table is emptied first, so its count after import equals the rows
                // downloaded.
                new Database().ExecNoQuery("delete from fin_com_sidurg_platform");
                int rows = this.DownloadAndImportDrugs();
                Assert.True(rows >= 6, "rows " + rows);
                Assert.Equal(rows.ToString(), One("select count(*) from fin_com_sidurg_platform"));
                Assert.Equal("阿莫西林胶囊", One("select name from fin_com_sidurg_platform where drug_code = 'YP0001'"));
                // nvl turns a null spell code into a space, so this counts both null and
                // single-space codes; none may remain.
                Assert.Equal("0", One("select count(*) from fin_com_sidurg_platform where nvl(spell_code, ' ') = ' '"));
                Assert.NotEqual("0", One("select count(*) from fin_com_sidownload_platform where data_code = '01'"));

                // 导入 on an empty grid asks first; No keeps the table
                frmBaseItemImport frm = new frmBaseItemImport();
                // A new form with an empty drug grid.
                Show(frm);
                // This is the answer to the question asked when importing with no rows.
                this.answers.Enqueue("No");
                Click(frm, "btImportDrugList_Click");
                frm.Close();
                Assert.Contains(this.messages, m => m.StartsWith("没有导入的数据"));
                // The count is unchanged from the first import.
                Assert.Equal(rows.ToString(), One("select count(*) from fin_com_sidurg_platform"));

                // 费用类别: the import replaces the categories an earlier import left
                Exec("insert into com_dictionary (type, code, name) values ('CENTERFEECODE', '99', '旧收费类别')");
                // A stale category row with code 99 is inserted just before this, and the import
                // must remove it.
                frm = new frmBaseItemImport();
                Show(frm);
                Click(frm, "btDownLoadFeeDetail_Click");
                int fees = ((SheetView)Field(frm, "spFeeState_Sheet1")).RowCount;
                Click(frm, "btImportFeeDetail_Click");
                frm.Close();
                Assert.Contains("保存费用类别数据成功！", this.messages);
                // "fees 0" means as many categories as rows downloaded, and code 99 is gone.
                Assert.Equal(fees + " 0", One("select concat(count(*), ' ', sum(case when code = '99' then 1 else 0 end)) from com_dictionary where type = 'CENTERFEECODE'"));
            }
        }

        [Fact]
        public void MappingSaveAndDelete()
        {
            using (this.Answer())
            {
                this.DownloadAndImportDrugs();
                // Any mapping of Y00007 for pact 6666 is removed so the drug starts unmapped.
                new Database().ExecNoQuery("delete from fin_com_compare where pact_code = '6666' and his_code = 'Y00007'");
                ucCompare uc = new ucCompare();
                Form form = Show(uc);
                try
                {
                    SheetView his = (SheetView)Field(uc, "fpHisItem_Sheet1");
                    SheetView center = (SheetView)Field(uc, "fpCenterItem_Sheet1");
                    SheetView compare = (SheetView)Field(uc, "fpCompareItem_Sheet1");
                    ToolStrip toolStrip = form.Controls.OfType<ToolStrip>().First();
                    // Toolbar buttons are found by their text on the ToolStrip of the host window.
                    Func<string, ToolStripItem> button = text => toolStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text);

                    // pact 6666 chosen on load: unmapped HIS drug Y00007 listed
                    his.ActiveRowIndex = Find(his, 0, "Y00007");
                    Assert.True(his.ActiveRowIndex >= 0);
                    // The double-click handlers are called with a null event argument.
                    Call(uc, "fpHisItem_CellDoubleClick", his, null);
                    // centre drugs by spell code (Enter), pick the first
                    TextBox tbCenterSpell = (TextBox)Field(uc, "tbCenterSpell");
                    tbCenterSpell.Text = "AMX";
                    // Return in the centre spell box runs the search for AMX.
                    Call(uc, "tbCenterSpell_KeyDown", tbCenterSpell, new KeyEventArgs(Keys.Return));
                    Assert.Equal("YP0001", center.Cells[0, 0].Text);
                    center.ActiveRowIndex = 0;
                    Call(uc, "fpCenterItem_CellDoubleClick", center, null);

                    // mapped meanwhile at another workstation: 对照 fails and the lists stay; 对照 again once it is gone
                    Exec("insert into fin_com_compare (pact_code, his_code, center_code) values ('6666', 'Y00007', 'YP0002')");
                    // A mapping of the same drug to another centre code is written straight into
                    // the table just before this click.
                    button("对照").PerformClick();
                    Pump(100);
                    Assert.Contains(this.messages, m => m.StartsWith("对照失败!"));
                    Assert.Equal(-1, Find(compare, 1, "Y00007"));
                    Assert.True(Find(his, 0, "Y00007") >= 0);
                    Exec("delete from fin_com_compare where pact_code = '6666' and his_code = 'Y00007'");
                    // The messages are cleared so the check after 取消 sees only later messages.
                    this.messages.Clear();

                    button("对照").PerformClick();
                    Pump(100);
                    // After mapping, the drug moves from the HIS list (column 0) to the compare
                    // list (column 1).
                    int row = Find(compare, 1, "Y00007");
                    Assert.True(row >= 0);
                    Assert.Equal(-1, Find(his, 0, "Y00007"));
                    Assert.Equal("YP0001", One("select center_code from fin_com_compare where pact_code = '6666' and his_code = 'Y00007'"));
                    Assert.Equal("AMXLJN", One("select center_spell from fin_com_compare where pact_code = '6666' and his_code = 'Y00007'"));

                    compare.ActiveRowIndex = row;
                    button("取消").PerformClick();
                    Pump(100);
                    Assert.Equal(-1, Find(compare, 1, "Y00007"));
                    Assert.True(Find(his, 0, "Y00007") >= 0);
                    Assert.Equal("0", One("select count(*) from fin_com_compare where pact_code = '6666' and his_code = 'Y00007'"));
                    // Neither the mapping nor its removal reported a failure.
                    Assert.Empty(this.messages.Where(m => m.Contains("失败")));

                    // 全部: the unmapped drugs, their search, the mappings and the centre's drugs as for 药品
                    ((ComboBox)Field(uc, "cbxItemType")).SelectedIndex = 2;
                    // With item type index 2 selected, the mapped Y00001 is listed.
                    Assert.True(Find(compare, 1, "Y00001") >= 0);
                    ((TextBox)Field(uc, "tbHisSpell")).Text = "y00007";
                    // The lower-case search text still finds the single row Y00007.
                    Assert.Equal(1, his.RowCount);
                    Assert.Equal("Y00007", his.Cells[0, 0].Text);
                    Call(uc, "tbCenterSpell_KeyDown", tbCenterSpell, new KeyEventArgs(Keys.Return));
                    Assert.Equal("YP0001", center.Cells[0, 0].Text);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void MappingUpload()
        {
            using (this.Answer())
            {
                // All mappings of pact 6666 are set to not uploaded, so the load lists every one.
                new Database().ExecNoQuery("update fin_com_compare set upload_flag = '0' where pact_code = '6666'");
                string count = One("select count(*) from fin_com_compare where pact_code = '6666'");
                frmUploadCompare frm = new frmUploadCompare();
                Show(frm);
                try
                {
                    SheetView sheet = (SheetView)Field(frm, "spCompareInfo_Sheet1");
                    Click(frm, "btLoad_Click");
                    Assert.Equal(count, sheet.RowCount.ToString());
                    Assert.True(Find(sheet, 2, "Y00001") >= 0);

                    Click(frm, "btUpload_Click");
                    Assert.Contains("上传成功", this.messages);
                    // Uploaded rows leave the grid.
                    Assert.Equal(0, sheet.RowCount);
                    Assert.Equal("0", One("select count(*) from fin_com_compare where pact_code = '6666' and upload_flag <> '1'"));
                    // This is the centre's file under SI_DATA, in which both mapped codes must
                    // appear.
                    string centre = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("SI_DATA"), "mappings.txt"));
                    Assert.Contains("Y00001", centre);
                    Assert.Contains("F00009", centre);
                }
                finally
                {
                    frm.Close();
                }
            }
        }

        [Fact]
        public void SettlementStatistics()
        {
            Database db = new Database();
            // Rows from earlier runs are removed, identified by invoice numbers starting with TST.
            db.ExecNoQuery("delete from fin_ipr_siinmaininfo_local where invoice_no like 'TST%'");
            // Format holes: 0 inpatient, 1 invoice, 2 name, 3 time on 2001-02-03, 4 tot_cost, 5
            // pay_cost, 6 pub_cost, 7 own_cost, 8 person type.
            string insert = "insert into fin_ipr_siinmaininfo_local (inpatient_no, balance_no, invoice_no, medical_type, name, pact_code, pact_name, " +
                "balance_date, tot_cost, pay_cost, pub_cost, own_cost, oper_code, oper_date, valid_flag, balance_state, type_code, trans_type, " +
                "person_type, area_code, fund_code) values ('{0}', 1, '{1}', '11', '{2}', '6666', '医疗保险平台', to_date('2001-02-03 {3}', " +
                "'yyyy-mm-dd hh24:mi:ss'), {4}, {5}, {6}, {7}, '000001', sysdate, '1', '1', '1', '1', '{8}', '460100', '310')";
            Assert.Equal(1, db.ExecNoQuery(string.Format(insert, "MZT001", "TST001", "张三", "09:00:00", "42.00", "30.00", "9.60", "2.40", "11")));
            // Worked sums: tot 42.00 + 50.80 = 92.80, pub 9.60 + 25.64 = 35.24, pay 30.00 + 20.00
            // = 50.00, own 2.40 + 5.16 = 7.56.
            Assert.Equal(1, db.ExecNoQuery(string.Format(insert, "MZT002", "TST002", "李四", "10:00:00", "50.80", "20.00", "25.64", "5.16", "21")));

            // a 报销类别 whose code is also a 医疗类别's
            Assert.Equal(1, db.ExecNoQuery("insert into com_dictionary (type, code, name) values ('PLATBXLB', '11', '共用编码的报销类别')"));
            using (this.Answer())
            {
                ucBalanceFeeStatInternetPlat uc = new ucBalanceFeeStatInternetPlat();
                Form form = Show(uc);
                try
                {
                    ((DateTimePicker)Field(uc, "dtBeginDate")).Value = new DateTime(2001, 2, 3);
                    ((DateTimePicker)Field(uc, "dtEndDate")).Value = new DateTime(2001, 2, 3);
                    // Begin and end are both 2001-02-03, the day of the two inserted rows.
                    Click(uc, "btQuery_Click");
                    SheetView sum = (SheetView)Field(Field(uc, "ucBalanceFeeTempStat1"), "neuSpread1_Sheet1");
                    Assert.Equal(1, sum.RowCount);
                    // Columns: the type, the count 2, then the tot, pub, pay and own sums from
                    // above.
                    Assert.Equal("普通门诊|2|92.80|35.24|50.00|7.56",
                        string.Join("|", Enumerable.Range(0, 6).Select(c => sum.Cells[0, c].Text)));

                    ((ComboBox)Field(uc, "cmbtype")).SelectedIndex = 1;
                    // Type index 1 shows the detail view, one row per settlement.
                    Click(uc, "btQuery_Click");
                    SheetView detail = (SheetView)Field(Field(uc, "ucBalanceFeeDetailTempStat1"), "neuSpread1_Sheet1");
                    Assert.True(((Control)Field(uc, "ucBalanceFeeDetailTempStat1")).Visible);
                    Assert.Equal(2, detail.RowCount);
                    Assert.Equal("张三", detail.Cells[0, 2].Text);
                    Assert.Equal("李四", detail.Cells[1, 2].Text);

                    // person type 退休人员 only; inpatient none
                    ((ComboBox)Field(uc, "cbPersonType")).SelectedIndex = 1;
                    // Person type index 1 keeps only the second inserted row, the one with person
                    // type 21.
                    Click(uc, "btQuery_Click");
                    Assert.Equal(1, detail.RowCount);
                    Assert.Equal("李四", detail.Cells[0, 2].Text);
                    ((RadioButton)Field(uc, "radioButton2")).Checked = true;
                    // With radioButton2 checked, neither inserted row is listed.
                    Click(uc, "btQuery_Click");
                    Assert.Equal(0, detail.RowCount);

                    ((DateTimePicker)Field(uc, "dtBeginDate")).Value = new DateTime(2001, 2, 4);
                    // A begin date after the end date brings the date message, and the statistics
                    // error must not appear anywhere in the test.
                    Click(uc, "btQuery_Click");
                    Assert.Contains("开始日期不能大于结束日期！", this.messages);
                    Assert.DoesNotContain("统计患者费用明细出错！", this.messages);
                }
                finally
                {
                    form.Close();
                    // The shared-code dictionary row is removed even when an assert fails.
                    db.ExecNoQuery("delete from com_dictionary where type = 'PLATBXLB' and code = '11'");
                }
            }
        }
    }
}
