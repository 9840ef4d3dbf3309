using System;
using System.Collections;
using System.Windows.Forms;
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.RADT;
using SyleLor.Process.Logic;

namespace SyleLor.Process.Controls.Inpatient
{
    /// <summary>
    /// 住院医保登记信息窗口
    /// [功能描述: 登记前选择医疗类别、入院诊断、生育和工伤费用类别]
    /// </summary>
    public partial class frmRegInfo : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmRegInfo()
        {
            InitializeComponent();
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
            /// 入院诊断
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
        /// <param name="patient">住院患者信息</param>
        /// <param name="selectItem">当前选择的项目，未选时为null</param>
        /// <param name="selectKind">选择项目的类别</param>
        public delegate void SelectItemChanagedEventHandle(object sender, PatientInfo patient, NeuObject selectItem, EnumSelectItem selectKind);

        /// <summary>
        /// 选择项目改变事件
        /// </summary>
        public event SelectItemChanagedEventHandle SelectItemChanagedEvent;

        #endregion

        #region 变量

        /// <summary>
        /// 住院患者信息
        /// </summary>
        private PatientInfo patient = new PatientInfo();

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
        /// 住院患者信息
        /// </summary>
        public PatientInfo Patient
        {
            get { return this.patient; }
            set { this.patient = value ?? new PatientInfo(); }
        }

        /// <summary>
        /// 是否显示（并必须选择）入院诊断
        /// </summary>
        public bool IsDiagnoseShow
        {
            get { return this.isDiagnoseShow; }
            set
            {
                this.isDiagnoseShow = value;
                this.SetEnabled();
            }
        }

        /// <summary>
        /// 疾病诊断列表（NeuObject）
        /// </summary>
        public ArrayList DiagnoseList
        {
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
        /// 选择的入院诊断（不显示诊断时为null）
        /// </summary>
        public NeuObject SelectedInDiagnose
        {
            get
            {
                if (this.isDiagnoseShow)
                {
                    return this.cmbDiagnose.SelectedItem;
                }
                return null;
            }
        }

        /// <summary>
        /// 选择的生育费用类别，非生育类别时为null
        /// </summary>
        public NeuObject SelectedMedicalSY
        {
            get
            {
                if (!this.IsKind(Enum医疗类别_住院.生育普通住院))
                {
                    return null;
                }
                return this.cmbMedicalSY.SelectedItem;
            }
        }

        /// <summary>
        /// 选择的工伤费用类别，非工伤类别时为null
        /// </summary>
        public NeuObject SelectedMedicalGS
        {
            get
            {
                if (!this.IsKind(Enum医疗类别_住院.工伤普通住院))
                {
                    return null;
                }
                return this.cmbMedicalGS.SelectedItem;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 清空患者信息和选择
        /// </summary>
        public void Clear()
        {
            this.patient = new PatientInfo();
            this.ClearShow();
        }

        /// <summary>
        /// 显示当前患者并清空选择（医疗类别默认第一项）
        /// </summary>
        public void ClearShow()
        {
            this.isSetting = true;
            try
            {
                this.lblName.Text = this.patient.Name;
                this.lblInpatientNO.Text = string.IsNullOrEmpty(this.patient.PID.PatientNO) ? this.patient.ID : this.patient.PID.PatientNO;
                this.lblPact.Text = this.patient.Pact.Name;
                this.lblDept.Text = this.patient.PVisit.PatientLocation.Dept.Name;

                this.cmbMedicalTreatment.SelectedIndex = this.cmbMedicalTreatment.Items.Count > 0 ? 0 : -1;
                this.cmbDiagnose.SelectedIndex = -1;
                this.cmbMedicalSY.SelectedIndex = -1;
                this.cmbMedicalGS.SelectedIndex = -1;
            }
            finally
            {
                this.isSetting = false;
            }
            this.SetEnabled();
        }

        /// <summary>
        /// 设置下拉列表项目
        /// </summary>
        /// <param name="cmb">下拉列表</param>
        /// <param name="al">项目（NeuObject），可为null</param>
        private void SetItems(Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmb, ArrayList al)
        {
            this.isSetting = true;
            try
            {
                cmb.AddItems(al ?? new ArrayList());
                cmb.SelectedIndex = -1;
            }
            finally
            {
                this.isSetting = false;
            }
            this.SetEnabled();
        }

        /// <summary>
        /// 当前医疗类别是否为指定类别
        /// </summary>
        /// <param name="kind">医疗类别</param>
        /// <returns>是 true</returns>
        private bool IsKind(Enum医疗类别_住院 kind)
        {
            NeuObject obj = this.SelectedMedicalTreatment;
            return obj != null && obj.ID == ((int)kind).ToString();
        }

        /// <summary>
        /// 按医疗类别设置各项是否可选
        /// </summary>
        private void SetEnabled()
        {
            this.lblDiagnose.Visible = this.isDiagnoseShow;
            this.cmbDiagnose.Visible = this.isDiagnoseShow;
            this.cmbMedicalSY.Enabled = this.IsKind(Enum医疗类别_住院.生育普通住院);
            this.cmbMedicalGS.Enabled = this.IsKind(Enum医疗类别_住院.工伤普通住院);
        }

        /// <summary>
        /// 触发选择项目改变事件
        /// </summary>
        /// <param name="cmb">下拉列表</param>
        /// <param name="kind">选择项目的类别</param>
        private void OnSelectItemChanaged(Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmb, EnumSelectItem kind)
        {
            if (this.isSetting)
            {
                return;
            }
            this.SetEnabled();
            if (this.SelectItemChanagedEvent != null)
            {
                this.SelectItemChanagedEvent(this, this.patient, cmb.SelectedItem, kind);
            }
        }

        /// <summary>
        /// 检查必选项
        /// </summary>
        /// <param name="err">错误信息</param>
        /// <returns>合格 1，不合格 -1</returns>
        private int Valid(ref string err)
        {
            if (this.SelectedMedicalTreatment == null)
            {
                err = "请选择医疗类别！";
                this.cmbMedicalTreatment.Focus();
                return -1;
            }
            if (this.isDiagnoseShow && this.cmbDiagnose.SelectedItem == null)
            {
                err = "请选择入院诊断！";
                this.cmbDiagnose.Focus();
                return -1;
            }
            if (this.IsKind(Enum医疗类别_住院.生育普通住院) && this.SelectedMedicalSY == null)
            {
                err = "请选择生育费用类别！";
                this.cmbMedicalSY.Focus();
                return -1;
            }
            if (this.IsKind(Enum医疗类别_住院.工伤普通住院) && this.SelectedMedicalGS == null)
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
            string err = "";
            if (this.Valid(ref err) == -1)
            {
                MessageBox.Show(err, "提示");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
