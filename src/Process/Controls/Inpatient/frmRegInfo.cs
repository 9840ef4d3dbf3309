/*
 * Inpatient registration dialog. It gives the generic base the maternity and work-injury inpatient
 * category codes and shows the inpatient number and ward department.
 */
using Neusoft.HISFC.Models.RADT;
using SyleLor.Process.Logic;

namespace SyleLor.Process.Controls.Inpatient
{
    /// <summary>
    /// 住院医保登记信息窗口
    /// [功能描述: 登记前选择医疗类别、入院诊断、生育和工伤费用类别]
    /// </summary>
    public partial class frmRegInfo : Controls.frmRegInfo<PatientInfo>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmRegInfo()
            : base((int)Enum医疗类别_住院.生育普通住院, (int)Enum医疗类别_住院.工伤普通住院)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示住院号和住院科室
        /// </summary>
        protected override void ShowPatient()
        {
            // Falls back to the serial number ID when the patient has no inpatient number.
            this.lblPatientNO.Text = string.IsNullOrEmpty(this.Patient.PID.PatientNO) ? this.Patient.ID : this.Patient.PID.PatientNO;
            this.lblDept.Text = this.Patient.PVisit.PatientLocation.Dept.Name;
        }
    }
}
