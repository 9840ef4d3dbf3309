// Shared test support: the host environment of a run, the HIS's side of a call (example/HisHost does the same),
// the demo patients copied under new keys, what was stored, and answering modal dialogs from a timer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.RADT;
using SyleLor.Process.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyleLor.Tests
{
    public static class TestEnv
    {
        /// <summary>
        /// ready makes Init run once per process; count numbers the new keys of the whole run.
        /// </summary>
        private static bool ready;
        private static int count;

        /// <summary>Test output folder (HNSIPlatform.INI, libSiInterface.so).</summary>
        public static readonly string OutDir = Path.GetDirectoryName(new Uri(typeof(TestEnv).Assembly.CodeBase).LocalPath);

        /// <summary>Once per run: operator 000001, program folder, a fresh SI_DATA, database reset.</summary>
        public static void Init()
        {
            lock (typeof(TestEnv))
            {
                if (ready) return;
                Connection.Operator = new Neusoft.HISFC.Models.Base.Employee { ID = "000001", Name = "测试员" };
                Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath = OutDir;
                // A new SI_DATA folder per run means the centre files start absent, so Centre
                // counts only what this run wrote.
                string data = Path.Combine(Path.GetTempPath(), "SyleLorTests-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(data);
                Environment.SetEnvironmentVariable("SI_DATA", data);
                string root = OutDir;
                while (root != null && !File.Exists(Path.Combine(root, "SyleLor.sln"))) root = Path.GetDirectoryName(root);
                var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(root, "scripts", "db.sh") + "\" reset")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                using (var p = System.Diagnostics.Process.Start(psi))
                {
                    // Stderr is read asynchronously while stdout is read to the end, so neither
                    // pipe can fill and block the script.
                    var err = p.StandardError.ReadToEndAsync();
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0) throw new InvalidOperationException("db.sh reset failed:\n" + output + err.Result);
                }
                Connection.Close();
                // Set only after a successful reset; a failed reset throws and the next test tries
                // again.
                ready = true;
            }
        }

        #region HIS side

        /// <summary>The HIS's frame: connect, transaction, call, then commit or (on -1 or when asked) roll back both sides, disconnect.</summary>
        public static int His(Func<MedicareAchieve, int> call, out string err, bool rollBack = false)
        {
            var m = new MedicareAchieve();
            // The HIS transaction is opened and handed to the plug-in before Connect, so the
            // plug-in's HIS writes share it.
            PublicTrans.BeginTransaction();
            m.SetTrans(PublicTrans.Trans);
            Assert.Equal(1, m.Connect());
            m.BeginTranscation();
            // Starts at -1 so an exception from call rolls back both sides; the exception still
            // propagates after finally.
            int ret = -1;
            try { ret = call(m); }
            finally
            {
                // Read before Disconnect, while the plug-in still holds the message.
                err = m.ErrMsg;
                // rollBack discards even a successful call, leaving nothing stored.
                if (ret == -1 || rollBack) { PublicTrans.RollBack(); m.Rollback(); }
                else { PublicTrans.Commit(); m.Commit(); }
                m.Disconnect();
            }
            return ret;
        }

        /// <summary>His(call), asserting 1 (else the plug-in's message).</summary>
        public static void Ok(Func<MedicareAchieve, int> call, bool rollBack = false)
        {
            int ret = His(call, out string err, rollBack);
            Assert.True(ret == 1, "returned " + ret + ": " + err);
        }

        /// <summary>The run's next number for new keys.</summary>
        public static string Next(string format) { return (++count).ToString(format); }

        /// <summary>Copies table's rows whose key is from, with set applied (the new keys).</summary>
        public static void Copy(string table, string key, string from, string set)
        {
            // Dropped first so a tcopy left by an earlier copy doesn't make the create fail.
            Exec("drop temporary table if exists tcopy");
            Exec("create temporary table tcopy as select * from " + table + " where " + key + " = '" + from + "'");
            // set must give the copies new keys, or the insert adds rows under the source's keys.
            Exec("update tcopy set " + set);
            Exec("insert into " + table + " select * from tcopy");
        }

        /// <summary>A new inpatient: ZY0000000001's admission (赵六 P0005, with set applied), drug and item fee lines (466.00) and diagnoses under new keys.</summary>
        public static string NewInpatient(string set = "")
        {
            string n = Next("000000000"), id = "ZT8" + n;
            // set is appended to this SET list, so it must begin with a comma, as ", idenno =
            // '…'".
            Copy("fin_ipr_inmaininfo", "inpatient_no", "ZY0000000001", "inpatient_no = '" + id + "'" + set);
            // Recipe numbers get new keys too, distinct for drug (DT8) and item (FT8) lines.
            Copy("fin_ipb_medicinelist", "inpatient_no", "ZY0000000001", "inpatient_no = '" + id + "', recipe_no = 'DT8" + n + "'");
            Copy("fin_ipb_itemlist", "inpatient_no", "ZY0000000001", "inpatient_no = '" + id + "', recipe_no = 'FT8" + n + "'");
            Copy("met_com_diagnose", "inpatient_no", "ZY0000000001", "inpatient_no = '" + id + "'");
            return id;
        }

        /// <summary>A new inpatient registered with the centre as register-inpatient does: GetRegInfoInpatient, UploadRegInfoInpatient.</summary>
        public static PatientInfo Registered(List<string> shown = null, string set = "")
        {
            PatientInfo p = HisHost.Program.Inpatient(NewInpatient(set));
            // shown collects the message box texts so a failed registration reports them.
            shown = shown ?? new List<string>();
            string err;
            int ret;
            // The dialog answerer must be running before the call that opens the modal dialogs.
            using (Registering(p.SSN, shown))
                ret = His(m => m.GetRegInfoInpatient(p) == -1 ? -1 : m.UploadRegInfoInpatient(p), out err);
            Assert.True(ret == 1, err + " | " + string.Join(" | ", shown));
            return p;
        }

        /// <summary>A registered inpatient settled as balance-inpatient does; returns the inpatient as the HIS read it, with the invoice.</summary>
        public static PatientInfo Settled()
        {
            // Read again after registering so p carries what registration stored.
            PatientInfo p = HisHost.Program.Inpatient(Registered().ID);
            // Derived from the id, so each settlement has its own invoice, e.g. ZT8000000001 gives
            // T8INVZT8000000001.
            p.SIMainInfo.InvoiceNo = "T8INV" + p.ID;
            Ok(m =>
            {
                HisHost.Program.CreateDetails(p.ID);
                ArrayList al = new ArrayList();
                return m.BalanceInpatient(p, ref al);
            });
            return p;
        }

        #endregion

        #region what was stored

        public static string One(string sql) { return new Database().ExecSqlReturnOne(sql); }

        /// <summary>The centre's registration id of the visit (the local registration row).</summary>
        public static string RegisterId(string id)
        {
            return One("select register_id from fin_ipr_siinmaininfo_local where inpatient_no = '" + id + "' and balance_state = '0'");
        }

        public static void Exec(string sql)
        {
            var db = new Database();
            // Zero affected rows still passes, as for a drop of a missing table.
            Assert.True(db.ExecNoQuery(sql) >= 0, db.Err + "\n" + sql);
        }

        public static List<string> Column(string sql)
        {
            var db = new Database();
            var l = new List<string>();
            Assert.NotEqual(-1, db.ExecQuery(sql));
            using (var rd = db.Reader) while (rd.Read()) l.Add(rd[0].ToString());
            return l;
        }

        /// <summary>Rows of a centre stand-in file (SI_DATA, tab-separated).</summary>
        public static List<string[]> Centre(string file)
        {
            string path = Path.Combine(Environment.GetEnvironmentVariable("SI_DATA"), file);
            // A file not yet written means the centre recorded nothing, giving an empty list.
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToList() : new List<string[]>();
        }

        #endregion

        #region dialogs

        /// <summary>
        /// Until disposed, every 100 ms offers each shown form (dialogs, message boxes) to act, posted through
        /// BeginInvoke so that a click that opens another modal loop doesn't stop the timer. act returns true once
        /// it has dealt with a form. Call on the UI (test) thread before the code that shows the dialog.
        /// </summary>
        public static IDisposable AnswerDialogs(Func<Form, bool> act)
        {
            // Forms being offered or already handled; a form is removed when act returns false or
            // throws, so the next tick offers it again.
            var busy = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // BeginInvoke needs a window handle, and busy.Add keeps a form from being
                    // offered twice at once.
                    if (!f.Visible || !f.IsHandleCreated || !busy.Add(f)) continue;
                    Form form = f;
                    form.BeginInvoke((MethodInvoker)delegate
                    {
                        bool done = false;
                        try { done = act(form); }
                        finally { if (!done) busy.Remove(form); }
                    });
                }
            };
            timer.Start();
            return timer; // Dispose stops it
        }

        /// <summary>True for a MessageBox (under Mono a Form of class MessageBox+MessageBoxForm).</summary>
        public static bool IsMessageBox(Form f) { return f.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox"); }

        /// <summary>
        /// For a message box (Mono keeps its text in a private field): notes the text in shown and presses answer,
        /// by default Yes to a question (是否…) and OK otherwise. False for other forms.
        /// </summary>
        public static bool Noted(Form f, List<string> shown, string answer = null)
        {
            if (!IsMessageBox(f)) return false;
            string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
            shown.Add(text);
            // Without an answer, a question beginning 是否 gets Yes and anything else OK.
            return Press(f, answer ?? (text.StartsWith("是否") ? "Yes" : "OK"));
        }

        /// <summary>Types number into frmReadInfoChoosen and presses 读取.</summary>
        public static void Read(Form f, string number)
        {
            All(f).OfType<TextBox>().First(t => t.Name == "txtSSN").Text = number;
            Press(f, "读取");
        }

        /// <summary>
        /// Answers what registering a patient opens: frmReadInfoChoosen (person, 读取, 确定), the outpatient frmRegInfo (确定),
        /// the inpatient one (first diagnosis, noted as "入院诊断 &lt;code&gt;", 确定); message boxes noted (Noted).
        /// </summary>
        public static IDisposable Registering(string person, List<string> shown)
        {
            return AnswerDialogs(f =>
            {
                if (Noted(f, shown)) return true;
                if (f is frmReadInfoChoosen)
                {
                    Read(f, person);
                    Press(f, "确定");
                    // If 确定 didn't close the dialog with OK, 退出 ends its modal loop so the call
                    // can return.
                    if (f.DialogResult != DialogResult.OK) Press(f, "退出");
                    return true;
                }
                // Both outpatient and inpatient dialogs are named frmRegInfo; only the inpatient
                // one gets a diagnosis.
                if (f.GetType().Name != "frmRegInfo") return false;
                if (f is SyleLor.Process.Controls.Inpatient.frmRegInfo)
                {
                    ComboBox diagnose = All(f).OfType<ComboBox>().First(c => c.Name == "cmbDiagnose");
                    // With no diagnoses SelectedItem stays null and the note ends with an empty
                    // code.
                    if (diagnose.Items.Count > 0) diagnose.SelectedIndex = 0;
                    shown.Add("入院诊断 " + (diagnose.SelectedItem as Neusoft.FrameWork.Models.NeuObject)?.ID);
                }
                Press(f, "确定");
                if (f.DialogResult != DialogResult.OK) Press(f, "取消");
                return true;
            });
        }

        /// <summary>Clicks the button whose text (without &amp;) starts with text ("OK", "Yes", "确定"); false if none.</summary>
        public static bool Press(Form f, string text)
        {
            // The first match in All's order wins, compared without & mnemonics and ignoring case.
            Button b = All(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "").StartsWith(text, StringComparison.OrdinalIgnoreCase));
            b?.PerformClick();
            return b != null;
        }

        /// <summary>A control and all its descendants.</summary>
        public static IEnumerable<Control> All(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
        }

        /// <summary>A field of o (or of a base class), private or not.</summary>
        public static object Field(object o, string name)
        {
            // Private fields of a base type are only found by asking that type itself, hence
            // DeclaredOnly on each level.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>Calls o's method (a private handler too).</summary>
        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        #endregion
    }
}
