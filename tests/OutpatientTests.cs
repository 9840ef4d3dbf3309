// Issue 7: the outpatient jobs through MedicareAchieve as the HIS calls them (PublicTrans, Connect, call,
// Commit or RollBack + Rollback, Disconnect), dialogs answered from a timer. Each test charges its own
// outpatient: a copy of MZ0001 (张三, centre person P0001, fee lines 10.00 + 12.00 + 20.00) under new keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Neusoft.FrameWork.Function;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.Registration;
using Xunit;
using OutFeeItemList = Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList;

namespace SyleLor.Tests
{
    public class OutpatientTests
    {
        private static int count;

        public OutpatientTests() { TestEnv.Init(); }

        [Fact]
        public void Connect_InitialisesTheCentre_CommitAndDisconnect()
        {
            string old = Environment.GetEnvironmentVariable("SI_DATA");
            string fresh = Path.Combine(Path.GetTempPath(), "SyleLorTests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("SI_DATA", fresh);
            try
            {
                var m = new MedicareAchieve();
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
                if (Directory.Exists(fresh)) Directory.Delete(fresh, true);
            }
        }

        [Fact]
        public void UploadFeeDetails_FirstTimeRegistersThroughTheDialogs_ThenUploadsTheLines()
        {
            string id = NewPatient();
            var shown = new List<string>();
            Register r = Charge(id, shown: shown);

            Assert.Contains("是否选择张三？", shown);
            Assert.Equal("1", CentreReg(r)[11]); // 2210: open registration at the centre, kept locally
            Assert.Equal("1", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no = '" + id +
                "' and balance_state = '0' and valid_flag = '1' and register_id = '" + r.SIMainInfo.RegisterID + "'"));
            var ids = Column("select detail_id from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "' and upload_flag = '1'");
            Assert.Equal(3, ids.Count); // 2310: each line stored with the centre's detail id
            Assert.Equal(ids.OrderBy(x => x), Details(r).Where(d => d[20] == "1").Select(d => d[0]).OrderBy(x => x));
        }

        [Fact]
        public void UploadFeeDetail_OneLine_ForARegisteredPatient_NoDialog()
        {
            string id = NewPatient();
            Register r = Charge(id, lines: 2); // registers, uploads the first two lines
            OutFeeItemList last = Fees(Reg(id))[2] as OutFeeItemList;

            Assert.Equal(1, His(m => m.UploadFeeDetailOutpatient(r, last), out _)); // r as the charge left it
            string detail = One("select detail_id from fin_ipb_sifeedetail_platform where inpatient_no = '" + id + "' and receipt_no = '" + last.RecipeNO + "' and sequence_no = 3");
            Assert.Contains(Details(r), d => d[0] == detail && d[20] == "1" && d[11] == "20.00");
        }

        [Fact]
        public void PreBalance_PutsTheCentresAmountsOnTheRegistration()
        {
            Register r = Charge(NewPatient(), (m, reg, fees) => m.PreBalanceOutpatient(reg, ref fees));

            // 42.00 in grade 1: deductible 10, half of the 32 left from the fund, the rest from the account
            Assert.Equal(42m, r.SIMainInfo.TotCost);
            Assert.Equal(16m, r.SIMainInfo.PSIPubCost);
            Assert.Equal(26m, r.SIMainInfo.PAccountCost + r.SIMainInfo.PCashCost);
            Assert.Equal(CentreReg(r)[12], r.SIMainInfo.PFeeID);
            Assert.Equal("0", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "' and balance_state = '1'"));
        }

        [Fact]
        public void Balance_StoresTheSettlement_AndMarksTheFeesBalanced()
        {
            Register r = Charge(NewPatient(), Settle);

            Assert.Equal("42.00", One("select tot_cost from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID +
                "' and balance_state = '1' and trans_type = '1' and valid_flag = '1' and invoice_no = '" + r.SIMainInfo.InvoiceNo + "'"));
            Assert.Equal("3", One("select count(*) from fin_ipb_sifeedetail_platform where inpatient_no = '" + r.ID + "' and balance_flag = '1'"));
            Assert.Contains(Centre("settles.txt"), s => s[1] == r.SIMainInfo.RegisterID && s[8] == "1");
        }

        [Fact]
        public void CancelBalance_CancelsAtTheCentre_AndFreesTheFees()
        {
            Register r = Charge(NewPatient(), Settle);
            Register again = Reg(r.ID);
            again.SIMainInfo.InvoiceNo = r.SIMainInfo.InvoiceNo;

            Assert.Equal(1, His(m => { ArrayList fees = Fees(again); return m.CancelBalanceOutpatient(again, ref fees); }, out _));
            Assert.Contains(Centre("settles.txt"), s => s[1] == r.SIMainInfo.RegisterID && s[8] == "0");
            Assert.Equal("1", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "' and balance_state = '1' and trans_type = '2'"));
            Assert.Equal("0", One("select count(*) from fin_ipb_sifeedetail_platform where inpatient_no = '" + r.ID + "' and balance_flag = '1'"));
        }

        [Fact]
        public void CancelRegInfo_CancelsAtTheCentre_AndInvalidatesTheLocalRegistration()
        {
            Register r = Charge(NewPatient());

            Assert.Equal(1, His(m => m.CancelRegInfoOutpatient(Reg(r.ID)), out _));
            Assert.Equal("0", CentreReg(r)[11]);
            Assert.Equal("0", One("select valid_flag from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "' and balance_state = '0'"));
        }

        [Fact]
        public void Mistake_EmptyFeeList_MinusOneAndItsMessage()
        {
            Register r = Reg(NewPatient());
            ArrayList none = new ArrayList();
            string err;
            using (Answer(new List<string>())) // should a dialog open all the same
                Assert.Equal(-1, His(m => m.UploadFeeDetailsOutpatient(r, ref none), out err));
            Assert.EndsWith("没有费用明细可以上传!", err);
        }

        [Fact]
        public void Mistake_OperatorNotSignedIn_MinusOneAndItsMessage()
        {
            Register r = Reg(NewPatient());
            var shown = new List<string>();
            string err;
            Connection.Operator.ID = "000002";
            try
            {
                using (Answer(shown))
                    Assert.Equal(-1, His(m => { ArrayList fees = Fees(r); return m.UploadFeeDetailsOutpatient(r, ref fees); }, out err));
            }
            finally { Connection.Operator.ID = "000001"; }
            Assert.True(err.EndsWith("未检索到操作员的签到信息，进行业务操作前请进行【签到】。"), err + " | " + string.Join(" | ", shown));
            Assert.Equal("0", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "'"));
        }

        [Fact]
        public void Rollback_AfterTheSettlement_ReversesItAndCancelsTheRegistrationAtTheCentre()
        {
            Register r = Charge(NewPatient(), Settle, rollBack: true);

            Assert.Contains(Centre("settles.txt"), s => s[1] == r.SIMainInfo.RegisterID && s[8] == "2"); // 2421
            Assert.Equal(new[] { "0", "0", "0" }, Details(r).Select(d => d[20]));                          // 2320
            Assert.Equal("0", CentreReg(r)[11]);                                                           // 2240
            Assert.Equal("0", One("select count(*) from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "'"));
        }

        [Fact]
        public void Rollback_AfterIsInBlackList_RegistersAgain_AndDisconnectStoresTheNewSerial()
        {
            Register r = Charge(NewPatient());
            string where = " from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "' and balance_state = '0'";
            string before = One("select reg_bizseqno" + where);

            Assert.Equal(1, His(m => m.IsInBlackList(Reg(r.ID)) ? 1 : -1, out _, rollBack: true));
            Assert.Equal("0", CentreReg(r)[11]);                                    // 2240 went through
            Assert.Contains(Centre("regs.txt"), g => g[1] == r.ID && g[11] == "1"); // 2210 re-registers
            Assert.Equal("1", One("select valid_flag" + where));                    // HIS rollback
            string after = One("select reg_bizseqno" + where);
            Assert.False(string.IsNullOrEmpty(after) || after == before, "Disconnect did not write the new serial: " + after);
        }

        #region HIS side

        /// <summary>The HIS's frame: connect, transaction, call, then commit or (on -1 or when asked) roll back both sides, disconnect.</summary>
        private static int His(Func<MedicareAchieve, int> call, out string err, bool rollBack = false)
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

        /// <summary>An outpatient charge: upload of the first lines (the first time through the dialogs), then more on the same Register; asserts 1.</summary>
        private static Register Charge(string id, Func<MedicareAchieve, Register, ArrayList, int> more = null, bool rollBack = false, List<string> shown = null, int lines = 3)
        {
            Register r = Reg(id);
            shown = shown ?? new List<string>();
            string err;
            int ret;
            using (Answer(shown))
                ret = His(m =>
                {
                    ArrayList fees = Fees(r);
                    fees.RemoveRange(lines, fees.Count - lines);
                    int v = m.UploadFeeDetailsOutpatient(r, ref fees);
                    return v == 1 && more != null ? more(m, r, fees) : v;
                }, out err, rollBack);
            Assert.True(ret == 1, err + " | " + string.Join(" | ", shown));
            return r;
        }

        private static int Settle(MedicareAchieve m, Register r, ArrayList fees)
        {
            int v = m.PreBalanceOutpatient(r, ref fees);
            r.SIMainInfo.InvoiceNo = "T7INV" + r.ID;
            return v == 1 ? m.BalanceOutpatient(r, ref fees) : v;
        }

        /// <summary>Answers frmReadInfoChoosen (P0001, 读取, 确定), 是否选择…？ (Yes) and the outpatient frmRegInfo (确定); other boxes OK.</summary>
        private static IDisposable Answer(List<string> shown)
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
                    TestEnv.All(f).OfType<TextBox>().First(t => t.Name == "txtSSN").Text = "P0001";
                    TestEnv.Press(f, "读取");
                    TestEnv.Press(f, "确定");
                    if (f.DialogResult != DialogResult.OK) TestEnv.Press(f, "退出");
                    return true;
                }
                if (f.GetType().FullName == "SyleLor.Process.Controls.Outpatient.frmRegInfo")
                {
                    TestEnv.Press(f, "确定");
                    if (f.DialogResult != DialogResult.OK) TestEnv.Press(f, "取消");
                    return true;
                }
                return false;
            });
        }

        /// <summary>A new outpatient: MZ0001's registration, fee lines and diagnosis under new keys.</summary>
        private static string NewPatient()
        {
            int n = System.Threading.Interlocked.Increment(ref count);
            string id = "MT7" + n.ToString("000");
            Copy("fin_opr_register", "clinic_code", "clinic_code = '" + id + "'");
            Copy("fin_opb_feedetail", "clinic_code", "clinic_code = '" + id + "', recipe_no = 'RT7" + n.ToString("000") + "'");
            Copy("met_com_diagnose", "inpatient_no", "inpatient_no = '" + id + "'");
            return id;
        }

        private static void Copy(string table, string key, string set)
        {
            foreach (string sql in new[] { "create temporary table t7 as select * from " + table + " where " + key + " = 'MZ0001'",
                "update t7 set " + set, "insert into " + table + " select * from t7", "drop temporary table t7" })
            {
                var db = new Database();
                Assert.True(db.ExecNoQuery(sql) >= 0, db.Err + "\n" + sql);
            }
        }

        /// <summary>The registration as the HIS holds it (fin_opr_register), as example/HisHost Jobs.cs Reg.</summary>
        private static Register Reg(string id)
        {
            var r = new Register();
            var db = new Database();
            Assert.NotEqual(-1, db.ExecQuery("select clinic_code, card_no, name, idenno, sex_code, birthday, pact_code, pact_name, paykind_code, mcard_no, " +
                "dept_code, dept_name, doct_code, doct_name, reg_date from fin_opr_register where clinic_code = '" + id + "'"));
            using (var rd = db.Reader)
            {
                Assert.True(rd.Read(), "no registration " + id);
                r.ID = rd[0].ToString(); r.PID.CardNO = rd[1].ToString(); r.Name = rd[2].ToString(); r.IDCard = rd[3].ToString();
                r.Sex.ID = rd[4].ToString(); r.Birthday = NConvert.ToDateTime(rd[5]);
                r.Pact.ID = rd[6].ToString(); r.Pact.Name = rd[7].ToString(); r.Pact.PayKind.ID = rd[8].ToString(); r.SSN = rd[9].ToString();
                r.PVisit.PatientLocation.Dept.ID = r.DoctorInfo.Templet.Dept.ID = rd[10].ToString();
                r.PVisit.PatientLocation.Dept.Name = r.DoctorInfo.Templet.Dept.Name = rd[11].ToString();
                r.DoctorInfo.Templet.Doct.ID = rd[12].ToString(); r.DoctorInfo.Templet.Doct.Name = rd[13].ToString();
                r.PVisit.InTime = r.DoctorInfo.SeeDate = NConvert.ToDateTime(rd[14]);
            }
            return r;
        }

        /// <summary>The fee lines as the HIS charges them (fin_opb_feedetail), as example/HisHost Jobs.cs OutpatientFees.</summary>
        private static ArrayList Fees(Register r)
        {
            var al = new ArrayList();
            var db = new Database();
            Assert.NotEqual(-1, db.ExecQuery("select recipe_no, sequence_no, item_code, item_name, drug_flag, specs, dose_model_code, fee_code, unit_price, qty, " +
                "price_unit, pack_qty, pub_cost + pay_cost + own_cost, doct_code, doct_dept, frequency_code, use_name, dose_unit, oper_code " +
                "from fin_opb_feedetail where clinic_code = '" + r.ID + "' and cancel_flag = '1' order by recipe_no, sequence_no"));
            using (var rd = db.Reader)
                while (rd.Read())
                {
                    var f = new OutFeeItemList { Patient = r, RecipeNO = rd[0].ToString(), SequenceNO = NConvert.ToInt32(rd[1]), TransType = TransTypes.Positive };
                    if (rd[4].ToString() == "1")
                    {
                        var drug = new Neusoft.HISFC.Models.Pharmacy.Item { MinUnit = rd[10].ToString(), DoseUnit = rd[17].ToString() };
                        drug.DosageForm.ID = rd[6].ToString();
                        f.Item = drug;
                    }
                    else f.Item = new Neusoft.HISFC.Models.Fee.Item.Undrug();
                    f.Item.ID = rd[2].ToString(); f.Item.Name = rd[3].ToString(); f.Item.Specs = rd[5].ToString(); f.Item.MinFee.ID = rd[7].ToString();
                    f.Item.Price = NConvert.ToDecimal(rd[8]); f.Item.Qty = NConvert.ToDecimal(rd[9]); f.Item.PriceUnit = rd[10].ToString();
                    f.Item.PackQty = NConvert.ToDecimal(rd[11]); f.FT.TotCost = f.FT.OwnCost = NConvert.ToDecimal(rd[12]);
                    f.RecipeOper.ID = rd[13].ToString(); f.RecipeOper.Dept.ID = rd[14].ToString();
                    f.Order.Frequency.ID = rd[15].ToString(); f.Order.Usage.Name = rd[16].ToString(); f.FeeOper.ID = rd[18].ToString();
                    al.Add(f);
                }
            return al;
        }

        #endregion

        #region what was stored

        private static string One(string sql) { return new Database().ExecSqlReturnOne(sql); }

        private static List<string> Column(string sql)
        {
            var db = new Database();
            var l = new List<string>();
            Assert.NotEqual(-1, db.ExecQuery(sql));
            using (var rd = db.Reader) while (rd.Read()) l.Add(rd[0].ToString());
            return l;
        }

        /// <summary>Rows of a centre stand-in file (SI_DATA, tab-separated).</summary>
        private static List<string[]> Centre(string file)
        {
            return File.ReadAllLines(Path.Combine(Environment.GetEnvironmentVariable("SI_DATA"), file)).Select(l => l.Split('\t')).ToList();
        }

        /// <summary>The centre's registration of r (regs.txt: 0 id, 1 visit, 11 status, 12 settlement id).</summary>
        private static string[] CentreReg(Register r) { return Centre("regs.txt").Last(g => g[0] == r.SIMainInfo.RegisterID); }

        /// <summary>The centre's fee details of r (details.txt: 0 id, 1 registration, 11 amount, 20 status).</summary>
        private static List<string[]> Details(Register r) { return Centre("details.txt").Where(d => d[1] == r.SIMainInfo.RegisterID).ToList(); }

        #endregion
    }
}
