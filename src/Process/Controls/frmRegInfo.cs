/*
 * Generic registration dialog with combos for medical category, diagnosis, and maternity and
 * work-injury fee categories. Subclasses pass in the category codes that unlock the maternity and
 * work-injury combos and supply ShowPatient. The isSetting flag blocks the selection event while
 * code fills or clears combos, so SetEnabled is called afterwards. User changes refresh enablement
 * and then raise SelectItemChanagedEvent. OK runs Valid and closes the dialog only when it passes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.RADT;

namespace SyleLor.Process.Controls
{
    /// <summary>
    /// 医保登记信息窗口（Inpatient.frmRegInfo、Outpatient.frmRegInfo 的基类；界面为住院的，门诊窗口在其上加审批病种；
    /// 自动缩放在子类的设计器中设置，使子类加的控件一同缩放）
    /// [功能描述: 登记前选择医疗类别、诊断、生育和工伤费用类别]
    /// </summary>
    /// <typeparam name="TPatient">患者信息类型：住院 PatientInfo，门诊 Register</typeparam>
    public abstract partial class frmRegInfo<TPatient> : Form where TPatient : Patient, new()
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="medicalSY">生育的医疗类别编码</param>
        /// <param name="medicalGS">工伤的医疗类别编码</param>
        protected frmRegInfo(int medicalSY, int medicalGS)
        {
            InitializeComponent();
            // These codes are compared against the selected medical category by IsKind to decide
            // enablement, the returned selections and validation.
            this.medicalSY = medicalSY;
            this.medicalGS = medicalGS;
        }

        #region 枚举、委托、事件

        /// <summary>
        /// 选择项目的类别
        /// </summary>
        public enum EnumSelectItem
        {
            /// <summary>
            /// 医疗类别
            /// </summary>
            MedicalTreatment,
            /// <summary>
            /// 诊断（入院诊断、门诊诊断或审批病种）
            /// </summary>
            InDiagnose,
            /// <summary>
            /// 生育费用类别
            /// </summary>
            MedicalSY,
            /// <summary>
            /// 工伤费用类别
            /// </summary>
            MedicalGS
        }

        /// <summary>
        /// 选择项目改变的委托
        /// </summary>
        /// <param name="sender">登记窗口</param>
        /// <param name="patient">患者信息</param>
        /// <param name="selectItem">当前选择的项目，未选时为null</param>
        /// <param name="selectKind">选择项目的类别</param>
        public delegate void SelectItemChanagedEventHandle(object sender, TPatient patient, NeuObject selectItem, EnumSelectItem selectKind);

        /// <summary>
        /// 选择项目改变事件
        /// </summary>
        public event SelectItemChanagedEventHandle SelectItemChanagedEvent;

        #endregion

        #region 变量

        /// <summary>
        /// 患者信息
        /// </summary>
        private TPatient patient = new TPatient();

        /// <summary>
        /// 生育、工伤的医疗类别编码
        /// </summary>
        private readonly int medicalSY, medicalGS;

        /// <summary>
        /// 是否显示诊断
        /// </summary>
        private bool isDiagnoseShow = true;

        /// <summary>
        /// 是否正在由程序设置界面（此时不触发选择事件）
        /// </summary>
        private bool isSetting = false;

        #endregion

        #region 属性

        /// <summary>
        /// 患者信息
        /// </summary>
        public TPatient Patient
        {
            get { return this.patient; }
            // Null becomes an empty patient so ClearShow can read Name and Pact. Setting the
            // patient does not refresh the display; ClearShow does that.
            set { this.patient = value ?? new TPatient(); }
        }

        /// <summary>
        /// 是否显示（并必须选择）诊断
        /// </summary>
        public bool IsDiagnoseShow
        {
            get { return this.isDiagnoseShow; }
            set
            {
                // The flag is stored before SetEnabled so the visibility follows the new value.
                this.isDiagnoseShow = value;
                this.SetEnabled();
            }
        }

        /// <summary>
        /// 疾病诊断列表（NeuObject）
        /// </summary>
        public ArrayList DiagnoseList
        {
            // Like the other list setters, this replaces the items silently and leaves nothing
            // selected.
            set { this.SetItems(this.cmbDiagnose, value); }
        }

        /// <summary>
        /// 医疗类别列表（NeuObject）
        /// </summary>
        public ArrayList MedicalTreatmentList
        {
            set { this.SetItems(this.cmbMedicalTreatment, value); }
        }

        /// <summary>
        /// 生育费用类别列表（NeuObject）
        /// </summary>
        public ArrayList MedicalSYList
        {
            set { this.SetItems(this.cmbMedicalSY, value); }
        }

        /// <summary>
        /// 工伤费用类别列表（NeuObject）
        /// </summary>
        public ArrayList MedicalGSList
        {
            set { this.SetItems(this.cmbMedicalGS, value); }
        }

        /// <summary>
        /// 选择的医疗类别，未选时为null
        /// </summary>
        public NeuObject SelectedMedicalTreatment
        {
            get { return this.cmbMedicalTreatment.SelectedItem; }
        }

        /// <summary>
        /// 选择的诊断（不显示诊断时为null）
        /// </summary>
        public virtual NeuObject SelectedInDiagnose
        {
            // When the diagnosis is hidden this returns null even if an item is still selected.
            get { return this.isDiagnoseShow ? this.cmbDiagnose.SelectedItem : null; }
        }

        /// <summary>
        /// 选择的生育费用类别，非生育类别时为null
        /// </summary>
        public NeuObject SelectedMedicalSY
        {
            // Returns an item only while the selected medical category is the maternity one, so a
            // stale choice is ignored after switching categories.
            get { return this.IsKind(this.medicalSY) ? this.cmbMedicalSY.SelectedItem : null; }
        }

        /// <summary>
        /// 选择的工伤费用类别，非工伤类别时为null
        /// </summary>
        public NeuObject SelectedMedicalGS
        {
            get { return this.IsKind(this.medicalGS) ? this.cmbMedicalGS.SelectedItem : null; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 清空患者信息和选择
        /// </summary>
        public void Clear()
        {
            // Assigns the field directly with a new patient and then redraws.
            this.patient = new TPatient();
            this.ClearShow();
        }

        /// <summary>
        /// 显示当前患者并清空选择（医疗类别默认第一项）
        /// </summary>
        public void ClearShow()
        {
            // While the flag is set, SelectedIndex changes raise no selection event. The finally
            // block resets the flag even if ShowPatient throws.
            this.isSetting = true;
            try
            {
                this.lblName.Text = this.patient.Name;
                this.lblPact.Text = this.patient.Pact.Name;
                this.ShowPatient();

                // The first medical category is preselected when the list has items; an empty list
                // gets -1.
                this.cmbMedicalTreatment.SelectedIndex = this.cmbMedicalTreatment.Items.Count > 0 ? 0 : -1;
                this.cmbDiagnose.SelectedIndex = -1;
                this.cmbMedicalSY.SelectedIndex = -1;
                this.cmbMedicalGS.SelectedIndex = -1;
            }
            finally
            {
                this.isSetting = false;
            }
            // Called after the flag is reset, because the suppressed handlers did not run
            // SetEnabled.
            this.SetEnabled();
        }

        /// <summary>
        /// 显示患者号和科室（在清空选择时调用，可同时清空窗口特有的选择）
        /// </summary>
        protected abstract void ShowPatient();

        /// <summary>
        /// 设置下拉列表项目
        /// </summary>
        /// <param name="cmb">下拉列表</param>
        /// <param name="al">项目（NeuObject），可为null</param>
        protected void SetItems(Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmb, ArrayList al)
        {
            this.isSetting = true;
            try
            {
                // A null list is treated as empty, and the selection is cleared so no item is
                // preselected.
                cmb.AddItems(al ?? new ArrayList());
                cmb.SelectedIndex = -1;
            }
            finally
            {
                this.isSetting = false;
            }
            // The selection was cleared silently, so enablement is refreshed here instead of in a
            // handler.
            this.SetEnabled();
        }

        /// <summary>
        /// 当前医疗类别是否为指定类别
        /// </summary>
        /// <param name="kind">医疗类别编码</param>
        /// <returns>是 true</returns>
        protected bool IsKind(int kind)
        {
            NeuObject obj = this.SelectedMedicalTreatment;
            // Compares the selected item's ID with the code as text. For example, kind 12 matches
            // ID "12" but not "012", and no selection gives false.
            return obj != null && obj.ID == kind.ToString();
        }

        /// <summary>
        /// 按医疗类别设置各项是否可选
        /// </summary>
        protected virtual void SetEnabled()
        {
            // Diagnosis label and combo are shown or hidden together. The maternity and
            // work-injury combos are enabled only for their own category.
            this.lblDiagnose.Visible = this.isDiagnoseShow;
            this.cmbDiagnose.Visible = this.isDiagnoseShow;
            this.cmbMedicalSY.Enabled = this.IsKind(this.medicalSY);
            this.cmbMedicalGS.Enabled = this.IsKind(this.medicalGS);
        }

        /// <summary>
        /// 触发选择项目改变事件
        /// </summary>
        /// <param name="cmb">下拉列表</param>
        /// <param name="kind">选择项目的类别</param>
        protected void OnSelectItemChanaged(Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmb, EnumSelectItem kind)
        {
            // Changes made by code are ignored here, so subscribers see only user choices.
            if (this.isSetting)
            {
                return;
            }
            // Enablement is updated before the event is raised, so handlers see the form in its
            // new state.
            this.SetEnabled();
            if (this.SelectItemChanagedEvent != null)
            {
                // Passes the combo's current item, which is null when the selection was cleared.
                this.SelectItemChanagedEvent(this, this.patient, cmb.SelectedItem, kind);
            }
        }

        /// <summary>
        /// 检查必选项
        /// </summary>
        /// <param name="err">错误信息</param>
        /// <returns>合格 1，不合格 -1</returns>
        protected virtual int Valid(ref string err)
        {
            // The checks run in a fixed order: category, diagnosis, maternity, work injury. The
            // first failure sets err, focuses that combo and returns -1.
            if (this.SelectedMedicalTreatment == null)
            {
                err = "请选择医疗类别！";
                this.cmbMedicalTreatment.Focus();
                return -1;
            }
            if (this.isDiagnoseShow && this.SelectedInDiagnose == null)
            {
                // The message is built from the label with its trailing full-width colon stripped.
                // For example, "入院诊断：" gives "请选择入院诊断！".
                err = "请选择" + this.lblDiagnose.Text.TrimEnd('：') + "！";
                this.cmbDiagnose.Focus();
                return -1;
            }
            // IsKind is already true here, so null can only mean nothing was chosen in the
            // maternity combo.
            if (this.IsKind(this.medicalSY) && this.SelectedMedicalSY == null)
            {
                err = "请选择生育费用类别！";
                this.cmbMedicalSY.Focus();
                return -1;
            }
            // Same rule for work injury: the fee category is required only while the work-injury
            // medical category is selected.
            if (this.IsKind(this.medicalGS) && this.SelectedMedicalGS == null)
            {
                err = "请选择工伤费用类别！";
                this.cmbMedicalGS.Focus();
                return -1;
            }
            return 1;
        }

        #endregion

        #region 事件

        private void cmbMedicalTreatment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the medical category also re-runs SetEnabled through OnSelectItemChanaged,
            // which unlocks or locks the maternity and work-injury combos.
            this.OnSelectItemChanaged(this.cmbMedicalTreatment, EnumSelectItem.MedicalTreatment);
        }

        private void cmbDiagnose_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnSelectItemChanaged(this.cmbDiagnose, EnumSelectItem.InDiagnose);
        }

        private void cmbMedicalSY_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnSelectItemChanaged(this.cmbMedicalSY, EnumSelectItem.MedicalSY);
        }

        private void cmbMedicalGS_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnSelectItemChanaged(this.cmbMedicalGS, EnumSelectItem.MedicalGS);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // A failed check shows err and leaves the dialog open with nothing changed.
            string err = "";
            if (this.Valid(ref err) == -1)
            {
                MessageBox.Show(err, "提示");
                return;
            }
            // Setting DialogResult closes a dialog shown with ShowDialog and reports OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Cancel needs no validation and closes the dialog with DialogResult.Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
