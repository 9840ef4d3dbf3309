// Issue 5: the plug-in's dialogs as MedicareAchieve opens them (InitFrmReadInfoChoosen, then Clear, the patient
// of the HIS, ShowDialog), driven and answered from a timer; the centre stand-in answers 1400.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;
using SyleLor.Process.Controls;
using Xunit;
using static SyleLor.Tests.TestEnv;
using InpatientRegInfo = SyleLor.Process.Controls.Inpatient.frmRegInfo;

namespace SyleLor.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the constructor runs TestEnv.Init before every
    /// test.
    /// </summary>
    public class DialogTests
    {
        public DialogTests() { TestEnv.Init(); }

        [Fact]
        public void ReadInfo_IDCardWithTwoPersons_DoubleClickedOneIsTheReadLine()
        {
            // The register's name 王五 is the one the confirmation message asks about.
            frmReadInfoChoosen frm = Opened(new Register { Name = "王五" });
            var shown = new List<string>();
            int rows = 0;
            DialogResult r;
            using (Answer(frm, shown, "460100198011110033", f =>
            {
                var sp = (FpSpread)Field(f, "spPatientList");
                rows = sp.ActiveSheet.RowCount;
                // Double clicks row 1, the second of the two people found, which is why the read
                // line starts with P0004.
                Call(sp, "OnCellDoubleClick", new CellClickEventArgs(sp.ActiveSheet, 1, 0, 0, 0, MouseButtons.Left, false, false));
                Press(f, "确定");
            }, idCard: true))
                r = frm.ShowDialog();

            Assert.Equal(DialogResult.OK, r);
            Assert.Equal(2, rows); // P0003 and P0004 share the ID card
            // Exactly one message box appears: the confirmation before the choice is taken.
            Assert.Equal(new[] { "是否选择王五？" }, shown);
            Assert.StartsWith("P0004|", frm.ReadInfoLine);
        }

        [Fact]
        public void ReadInfo_EmptyField_AsksForTheNumber()
        {
            frmReadInfoChoosen frm = Opened(new Register());
            var shown = new List<string>();
            // An empty number makes the form complain at once, and 退出 then closes it with Cancel.
            using (Answer(frm, shown, "", f => Press(f, "退出")))
                Assert.Equal(DialogResult.Cancel, frm.ShowDialog());

            Assert.Equal(new[] { "无卡人员和身份证检索时需要输入编码。" }, shown);
            // ReadInfoLine stays empty when no one was chosen.
            Assert.Equal("", frm.ReadInfoLine);
        }

        [Fact]
        public void ReadInfo_HostsReadFindsNoOne_SaysSo()
        {
            frmReadInfoChoosen frm = Opened(new Register());
            frm.IsProcessInner = false; // the host's ReadInfoEvent reads: it finds no one (0, no lines)
            // The number is typed straight into the field and the click handler is called on the
            // test's thread without showing the form. Message boxes are still noted through
            // AnswerDialogs.
            All(frm).OfType<TextBox>().First(t => t.Name == "txtSSN").Text = "P0009";
            var shown = new List<string>();
            using (AnswerDialogs(f => Noted(f, shown)))
                Call(frm, "btReadInfo_Click", frm, EventArgs.Empty); // 读取

            // A read that finds no one ends in this single error message.
            Assert.Equal(new[] { "读取信息出错！" }, shown);
            Assert.Equal("", frm.ReadInfoLine);
        }

        [Fact]
        public void InpatientRegInfo_ChosenItems_ComeBack()
        {
            var frm = new InpatientRegInfo();
            frm.Clear();
            // Each list holds ID and name pairs; index 1 of each combo picks the second pair,
            // giving 64, I10.x00 and 2.
            frm.MedicalTreatmentList = Items("21", "普通住院", "64", "生育普通住院");
            frm.DiagnoseList = Items("J18.900", "肺炎", "I10.x00", "原发性高血压");
            frm.MedicalSYList = Items("1", "顺产", "2", "剖宫产");
            frm.MedicalGSList = Items("1", "工伤");
            var p = new PatientInfo { ID = "ZY0000000001", Name = "赵六" };
            frm.Patient = p;
            // The lists and the patient are set between Clear and ClearShow.
            frm.ClearShow();
            var changed = new List<string>();
            // The handler records the kind, the chosen item's ID and the patient's name. ?. keeps
            // it working if an item comes back null.
            frm.SelectItemChanagedEvent += (s, patient, item, kind) => changed.Add(kind + " " + item?.ID + " " + patient.Name);

            DialogResult r;
            using (AnswerDialogs(f =>
            {
                // Any form other than this dialog is left to the rest of the answering chain.
                if (f != frm) return false;
                Combo(f, "cmbMedicalTreatment").SelectedIndex = 1;
                Combo(f, "cmbDiagnose").SelectedIndex = 1;
                Combo(f, "cmbMedicalSY").SelectedIndex = 1;
                Press(f, "确定");
                return true;
            }))
                r = frm.ShowDialog();

            Assert.Equal(DialogResult.OK, r);
            Assert.Equal(new[] { "64", "I10.x00", "2" }, new[] { frm.SelectedMedicalTreatment.ID, frm.SelectedInDiagnose.ID, frm.SelectedMedicalSY.ID });
            // The GS combo is never touched, so its selection stays null and it raises no event.
            Assert.Null(frm.SelectedMedicalGS);
            // The events arrive in the order the combos were set.
            Assert.Equal(new[] { "MedicalTreatment 64 赵六", "InDiagnose I10.x00 赵六", "MedicalSY 2 赵六" }, changed);
        }

        /// <summary>As MedicareAchieve: InitFrmReadInfoChoosen (inner processing, empty ReadInfoEvent), Clear, the HIS's register.</summary>
        private static frmReadInfoChoosen Opened(Register old)
        {
            var frm = new frmReadInfoChoosen();
            frm.IsProcessInner = true;
            // An empty handler gives ReadInfoEvent a subscriber that does nothing.
            frm.ReadInfoEvent += delegate { };
            frm.Clear();
            frm.ROld = old;
            return frm;
        }

        /// <summary>
        /// Types the number (身份证号 when idCard) into frmReadInfoChoosen, presses 读取, then then(form); message boxes are
        /// noted (TestEnv.Noted). Closes the form with 退出 if it is still open after that.
        /// </summary>
        private static IDisposable Answer(Form frm, List<string> shown, string number, Action<Form> then, bool idCard = false)
        {
            return AnswerDialogs(f =>
            {
                // Message boxes are checked first, so a box raised during the read is noted rather
                // than treated as a form to drive.
                if (Noted(f, shown)) return true;
                if (f != frm) return false;
                // The 身份证号 choice is made before Read, so the number is searched as an ID card
                // number.
                if (idCard) All(f).OfType<RadioButton>().First(b => b.Text == "身份证号").Checked = true;
                Read(f, number);
                then(f);
                if (f.Visible && f.DialogResult == DialogResult.None) Press(f, "退出");
                return true;
            });
        }

        /// <summary>
        /// An odd count of arguments throws at idName[i + 1]. For example, Items("1", "工伤") gives a
        /// single NeuObject.
        /// </summary>
        private static ArrayList Items(params string[] idName)
        {
            var al = new ArrayList();
            for (int i = 0; i < idName.Length; i += 2) al.Add(new NeuObject { ID = idName[i], Name = idName[i + 1] });
            return al;
        }

        /// <summary>
        /// First throws if no combo has that name, so a renamed control fails the test at once.
        /// </summary>
        private static ComboBox Combo(Form f, string name) { return All(f).OfType<ComboBox>().First(c => c.Name == name); }
    }
}
