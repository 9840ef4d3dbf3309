// Issue 8 (items 1-5): the inpatient jobs through MedicareAchieve as the HIS calls them (example/HisHost
// InpatientJobs.cs: PublicTrans, Connect, call, Commit or RollBack + Rollback, Disconnect), dialogs answered
// from a timer. Each test works on its own inpatient: a copy of a demo inpatient (ZY0000000001 赵六 P0005,
// fee lines 466.00) under new keys, registered once through the dialogs by Registered().
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;
using SyleLor.Process.Logic;
using Xunit;

namespace SyleLor.Tests
{
    public class InpatientTests
    {
        private static int count;

        public InpatientTests() { TestEnv.Init(); }

        [Fact]
        public void Register_ThroughTheDialogs_StoresTheRegistration()
        {
            var shown = new List<string>();
            PatientInfo p = Registered(shown: shown);

            Assert.Contains("是否选择赵六？", shown);
            string reg = One("select register_id from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '0' and valid_flag = '1'");
            string[] g = Centre("regs.txt").Single(x => x[0] == reg); // 2210: an open inpatient registration of P0005 with the chosen diagnosis
            Assert.Equal(new[] { p.ID + "01", "P0005", "2", shown.Single(x => x.StartsWith("入院诊断 ")), "1" }, new[] { g[1], g[2], g[4], "入院诊断 " + g[6], g[11] });
        }

        [Fact]
        public void AutoPreBalance_NothingUploaded_LeavesTheLocalTotals()
        {
            PatientInfo p = Inpatient(Registered().ID);

            Ok(m => m.AutoPreBalance(p));
            Assert.Equal(0m, p.SIMainInfo.TotCost);  // 2420: nothing to settle at the centre
            Assert.Equal(466m, p.FT.TotCost);        // the HIS totals stay, and are written back
            Assert.Equal("466.00 466.00", One("select concat(tot_cost, ' ', own_cost) from fin_ipr_inmaininfo where inpatient_no = '" + p.ID + "'"));
        }

        [Fact]
        public void PreBalanceInpatient_TotalOfTheFeeLines_FundFromTheInpatientRecord()
        {
            PatientInfo p = Inpatient(Registered(set: ", tot_cost = 999, pub_cost = 100, pay_cost = 20").ID);

            Ok(m => { ArrayList al = new ArrayList(); return m.PreBalanceInpatient(p, ref al); });
            Assert.Equal(new[] { 466m, 100m, 366m, 20m }, new[] { p.SIMainInfo.TotCost, p.SIMainInfo.PubCost, p.SIMainInfo.OwnCost, p.SIMainInfo.PayCost });
        }

        [Fact]
        public void BalanceInpatient_UploadsAndSettles_StoresTheSettlementAndBreakdown()
        {
            PatientInfo p = Settled();
            string reg = One("select register_id from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '0'");
            string[] s = Centre("settles.txt").Single(x => x[1] == reg && x[8] == "1");

            Assert.Equal("466.00", s[17]); // 2310 sent all seven lines, 2410 settled them
            Assert.Equal("466.00 " + s[0], One("select concat(tot_cost, ' ', pfee_id) from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID +
                "' and balance_state = '1' and trans_type = '1' and valid_flag = '1' and invoice_no = '" + p.SIMainInfo.InvoiceNo + "'"));
            Assert.Equal(Centre("details.txt").Where(d => d[21] == s[0]).Select(d => d[0]).OrderBy(x => x),
                Column("select detail_id from fin_ipb_sifeedetail_platform where inpatient_no = '" + p.ID + "' and upload_flag = '1' and balance_flag = '1' order by detail_id"));
            Assert.Equal("1", One("select count(*) from fin_ipr_sibalancefee_platform where inpatient_no = '" + p.ID + "'"));
        }

        [Fact]
        public void CancelBalanceInpatient_CancelsAtTheCentre_StoresTheCancellingRow_FreesTheDetails()
        {
            PatientInfo p = Settled();
            PatientInfo again = Inpatient(p.ID);
            again.SIMainInfo.InvoiceNo = p.SIMainInfo.InvoiceNo;

            Ok(m => { ArrayList al = new ArrayList(); return m.CancelBalanceInpatient(again, ref al); });
            string fee = One("select pfee_id from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '1' and trans_type = '1'");
            Assert.Equal("0", Centre("settles.txt").Single(x => x[0] == fee)[8]);
            Assert.Equal("-466.00", One("select tot_cost from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '1' and trans_type = '2'"));
            Assert.Equal("0", One("select count(*) from fin_ipb_sifeedetail_platform where inpatient_no = '" + p.ID + "' and balance_flag = '1'"));
        }

        [Fact]
        public void CancelRegInfoInpatient_InvalidatesTheRegistration_ARollbackRegistersAgain()
        {
            PatientInfo p = Registered();
            string reg = One("select register_id from fin_ipr_siinmaininfo_local where inpatient_no = '" + p.ID + "' and balance_state = '0'");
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
            var r = new Register { ID = p.ID };
            r.Pact.ID = p.Pact.ID;

            Ok(m => m.MZLogoutInpatient(r));
            Assert.Equal("2", Centre("regs.txt").Single(g => g[1] == p.ID + "01")[11]); // 2220
        }

        #region HIS side

        /// <summary>The HIS's frame: connect, transaction, call, then commit or (on -1 or when asked) roll back both sides, disconnect.</summary>
        internal static int His(Func<MedicareAchieve, int> call, out string err, bool rollBack = false)
        {
            var m = new MedicareAchieve();
            PublicTrans.BeginTransaction();
            m.SetTrans(PublicTrans.Trans);
            Assert.Equal(1, m.Connect());
            m.BeginTranscation();
            int ret = -1;
            try { ret = call(m); }
            finally
            {
                err = m.ErrMsg;
                if (ret == -1 || rollBack) { PublicTrans.RollBack(); m.Rollback(); }
                else { PublicTrans.Commit(); m.Commit(); }
                m.Disconnect();
            }
            return ret;
        }

        /// <summary>His(call), asserting 1 (else the plug-in's message).</summary>
        internal static void Ok(Func<MedicareAchieve, int> call, bool rollBack = false)
        {
            int ret = His(call, out string err, rollBack);
            Assert.True(ret == 1, "returned " + ret + ": " + err);
        }

        /// <summary>The in-ward inpatient as the HIS reads it.</summary>
        internal static PatientInfo Inpatient(string id)
        {
            PatientInfo p = new Neusoft.HISFC.BizProcess.Integrate.RADT().QueryPatientInfoByInpatientNO(id);
            Assert.True(p != null, "no inpatient " + id);
            return p;
        }

        /// <summary>A new inpatient (a copy of ZY0000000001), registered with the centre as register-inpatient does: GetRegInfoInpatient, UploadRegInfoInpatient.</summary>
        internal static PatientInfo Registered(List<string> shown = null, string set = "")
        {
            string id = NewInpatient(set);
            PatientInfo p = Inpatient(id);
            shown = shown ?? new List<string>();
            string err;
            int ret;
            using (Answer(p.SSN, shown))
                ret = His(m => m.GetRegInfoInpatient(p) == -1 ? -1 : m.UploadRegInfoInpatient(p), out err);
            Assert.True(ret == 1, err + " | " + string.Join(" | ", shown));
            return p;
        }

        /// <summary>A registered inpatient settled as balance-inpatient does; returns the inpatient as the HIS read it, with the invoice.</summary>
        internal static PatientInfo Settled()
        {
            PatientInfo p = Inpatient(Registered().ID);
            p.SIMainInfo.InvoiceNo = "T8INV" + p.ID;
            Ok(m =>
            {
                var local = new LocalManager();
                local.CreateDrugFeeDetail(p.ID, false);
                local.CreateUndrugFeeDetail(p.ID, false);
                ArrayList al = new ArrayList();
                return m.BalanceInpatient(p, ref al);
            });
            return p;
        }

        /// <summary>Answers frmReadInfoChoosen (person, 读取, 确定), 是否选择…？ (Yes) and the inpatient frmRegInfo (first diagnosis, 确定); other boxes OK.</summary>
        private static IDisposable Answer(string person, List<string> shown)
        {
            return TestEnv.AnswerDialogs(f =>
            {
                if (TestEnv.IsMessageBox(f))
                {
                    string text = TestEnv.MessageText(f);
                    shown.Add(text);
                    return TestEnv.Press(f, text.StartsWith("是否选择") ? "Yes" : "OK");
                }
                if (f.GetType().Name == "frmReadInfoChoosen")
                {
                    TestEnv.All(f).OfType<TextBox>().First(t => t.Name == "txtSSN").Text = person;
                    TestEnv.Press(f, "读取");
                    TestEnv.Press(f, "确定");
                    if (f.DialogResult != DialogResult.OK) TestEnv.Press(f, "退出");
                    return true;
                }
                if (f.GetType().FullName == "SyleLor.Process.Controls.Inpatient.frmRegInfo")
                {
                    ComboBox diagnose = TestEnv.All(f).OfType<ComboBox>().First(c => c.Name == "cmbDiagnose");
                    if (diagnose.Items.Count > 0) diagnose.SelectedIndex = 0;
                    shown.Add("入院诊断 " + (diagnose.SelectedItem as Neusoft.FrameWork.Models.NeuObject)?.ID);
                    TestEnv.Press(f, "确定");
                    if (f.DialogResult != DialogResult.OK) TestEnv.Press(f, "取消");
                    return true;
                }
                return false;
            });
        }

        /// <summary>A new inpatient: ZY0000000001's admission (with set applied), drug and item fee lines and diagnoses under new keys.</summary>
        internal static string NewInpatient(string set = "")
        {
            int n = System.Threading.Interlocked.Increment(ref count);
            string id = "ZT8" + n.ToString("000000000");
            Copy("fin_ipr_inmaininfo", "inpatient_no = '" + id + "'" + set);
            Copy("fin_ipb_medicinelist", "inpatient_no = '" + id + "', recipe_no = 'DT8" + n.ToString("000000000") + "'");
            Copy("fin_ipb_itemlist", "inpatient_no = '" + id + "', recipe_no = 'FT8" + n.ToString("000000000") + "'");
            Copy("met_com_diagnose", "inpatient_no = '" + id + "'");
            return id;
        }

        private static void Copy(string table, string set)
        {
            foreach (string sql in new[] { "create temporary table t8 as select * from " + table + " where inpatient_no = 'ZY0000000001'",
                "update t8 set " + set, "insert into " + table + " select * from t8", "drop temporary table t8" })
            {
                var db = new Database();
                Assert.True(db.ExecNoQuery(sql) >= 0, db.Err + "\n" + sql);
            }
        }

        #endregion

        #region what was stored

        internal static string One(string sql) { return new Database().ExecSqlReturnOne(sql); }

        private static List<string> Column(string sql)
        {
            var db = new Database();
            var l = new List<string>();
            Assert.NotEqual(-1, db.ExecQuery(sql));
            using (var rd = db.Reader) while (rd.Read()) l.Add(rd[0].ToString());
            return l;
        }

        /// <summary>Rows of a centre stand-in file (SI_DATA, tab-separated).</summary>
        internal static List<string[]> Centre(string file)
        {
            string path = Path.Combine(Environment.GetEnvironmentVariable("SI_DATA"), file);
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToList() : new List<string[]>();
        }

        #endregion
    }
}
