// Shared test support: the host environment of a run and answering modal dialogs from a test.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyleLor.Tests
{
    public static class TestEnv
    {
        private static bool ready;

        /// <summary>Test output folder (HNSIPlatform.INI, libSiInterface.so).</summary>
        public static readonly string OutDir = Path.GetDirectoryName(new Uri(typeof(TestEnv).Assembly.CodeBase).LocalPath);

        /// <summary>Once per run: operator 000001, program folder, a fresh SI_DATA, database reset.</summary>
        public static void Init()
        {
            lock (typeof(TestEnv))
            {
                if (ready) return;
                Neusoft.FrameWork.Management.Connection.Operator = new Neusoft.HISFC.Models.Base.Employee { ID = "000001", Name = "测试员" };
                Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath = OutDir;
                string data = Path.Combine(Path.GetTempPath(), "SyleLorTests-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(data);
                Environment.SetEnvironmentVariable("SI_DATA", data);
                string root = OutDir;
                while (root != null && !File.Exists(Path.Combine(root, "SyleLor.sln"))) root = Path.GetDirectoryName(root);
                var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(root, "scripts", "db.sh") + "\" reset")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                using (var p = System.Diagnostics.Process.Start(psi))
                {
                    var err = p.StandardError.ReadToEndAsync();
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0) throw new InvalidOperationException("db.sh reset failed:\n" + output + err.Result);
                }
                Neusoft.FrameWork.Management.Connection.Close();
                ready = true;
            }
        }

        /// <summary>
        /// Until disposed, every 100 ms offers each shown form (dialogs, message boxes) to act, posted through
        /// BeginInvoke so that a click that opens another modal loop doesn't stop the timer. act returns true once
        /// it has dealt with a form. Call on the UI (test) thread before the code that shows the dialog.
        /// </summary>
        public static IDisposable AnswerDialogs(Func<Form, bool> act)
        {
            var busy = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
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

        /// <summary>The text of a message box (Mono keeps it in a private field), else the form's labels.</summary>
        public static string MessageText(Form f)
        {
            FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return fi != null ? (string)fi.GetValue(f) : string.Join("\n", All(f).OfType<Label>().Select(l => l.Text));
        }

        /// <summary>Clicks the button whose text (without &amp;) starts with text ("OK", "Yes", "确定"); false if none.</summary>
        public static bool Press(Form f, string text)
        {
            Button b = All(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "").StartsWith(text, StringComparison.OrdinalIgnoreCase));
            b?.PerformClick();
            return b != null;
        }

        /// <summary>A control and all its descendants.</summary>
        public static IEnumerable<Control> All(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
        }
    }
}
