/*
 * Outpatient registration dialog. It gives the base the maternity and work-injury outpatient
 * category codes and adds an approved-disease combo. For the outpatient chronic-disease and
 * non-local specific-disease categories, that combo replaces the diagnosis in the selection
 * property, in enablement and in validation. Its changes raise the base event with the InDiagnose
 * kind.
 */
using System;
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.Registration;
using SyleLor.Process.Logic;

namespace SyleLor.Process.Controls.Outpatient
{
    /// <summary>
    /// 门诊医保登记信息窗口
    /// [功能描述: 登记前选择医疗类别、诊断、审批病种、生育和工伤费用类别；
    /// 在住院的界面（基类 frmRegInfo&lt;TPatient&gt;）上加审批病种]
    /// </summary>
    public partial class frmRegInfo : Controls.frmRegInfo<Register>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmRegInfo()
            : base((int)Enum医疗类别_门诊.生育普通门诊, (int)Enum医疗类别_门诊.工伤普通门诊)
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 审批病种（慢特病）列表（NeuObject），可为null
        /// </summary>
        public System.Collections.ArrayList DiagnoseListApprove
        {
            // Goes through the base SetItems, so the list is filled without raising the selection
            // event, the selection is cleared and enablement is refreshed.
            set { this.SetItems(this.cmbDiagnoseApprove, value); }
        }

        /// <summary>
        /// 选择的诊断：慢特病类别时为审批病种，否则为门诊诊断（不显示诊断时为null）
        /// </summary>
        public override NeuObject SelectedInDiagnose
        {
            // For the approval categories it returns the approval combo's item even when the
            // diagnosis is hidden. For other categories it uses the base rule.
            get { return this.IsApproveKind() ? this.cmbDiagnoseApprove.SelectedItem : base.SelectedInDiagnose; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 显示门诊号和挂号科室，清空审批病种
        /// </summary>
        protected override void ShowPatient()
        {
            this.lblPatientNO.Text = this.Patient.ID;
            this.lblDept.Text = this.Patient.DoctorInfo.Templet.Dept.Name;
            // ShowPatient runs inside ClearShow while isSetting is true, so clearing the approval
            // choice raises no event.
            this.cmbDiagnoseApprove.SelectedIndex = -1;
        }

        /// <summary>
        /// 当前医疗类别是否需要选择审批病种（门诊慢性病、异地特定病种门诊）
        /// </summary>
        /// <returns>是 true</returns>
        private bool IsApproveKind()
        {
            // True only when the selected medical category ID matches one of these two codes;
            // false when no category is selected.
            return this.IsKind((int)Enum医疗类别_门诊.门诊慢性病) || this.IsKind((int)Enum医疗类别_门诊.异地特定病种门诊);
        }

        /// <summary>
        /// 按医疗类别设置各项是否可选
        /// </summary>
        protected override void SetEnabled()
        {
            base.SetEnabled();
            // Runs after the base settings, so the approval combo is enabled only for the two
            // approval categories.
            this.cmbDiagnoseApprove.Enabled = this.IsApproveKind();
        }

        /// <summary>
        /// 检查必选项：慢特病类别须选择审批病种（代替诊断）
        /// </summary>
        /// <param name="err">错误信息</param>
        /// <returns>合格 1，不合格 -1</returns>
        protected override int Valid(ref string err)
        {
            // This check runs before the base checks, so approval categories get this message
            // instead of the diagnosis one. The base diagnosis check then reads the overridden
            // SelectedInDiagnose.
            if (this.IsApproveKind() && this.cmbDiagnoseApprove.SelectedItem == null)
            {
                err = "请选择审批病种！";
                this.cmbDiagnoseApprove.Focus();
                return -1;
            }
            return base.Valid(ref err);
        }

        #endregion

        #region 事件

        private void cmbDiagnoseApprove_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reported with the same InDiagnose kind as cmbDiagnose, so subscribers see both
            // combos as the diagnosis.
            this.OnSelectItemChanaged(this.cmbDiagnoseApprove, EnumSelectItem.InDiagnose);
        }

        #endregion
    }
}
