using System.Windows.Forms;
using Neusoft.HISFC.Models.RADT;

namespace SyleLor.Process.Controls
{
    /// <summary>
    /// 医保人员信息控件
    /// [功能描述: 保存frmReadInfoChoosen所选的人员（住院患者信息PatientInfo或挂号信息Register）；
    /// 窗口中本控件不显示]
    /// </summary>
    public class ucPatientInfo : UserControl
    {
        /// <summary>
        /// 当前人员，未选时为null
        /// </summary>
        public Patient Patient { get; set; }

        /// <summary>
        /// 清空人员
        /// </summary>
        public void Clear()
        {
            this.Patient = null;
        }
    }
}
