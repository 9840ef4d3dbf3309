using System;
using System.Windows.Forms;
using Neusoft.HISFC.Models.RADT;
using SyleLor.Process.Logic;

namespace SyleLor.Process.Controls
{
    /// <summary>
    /// 医保人员信息显示控件
    /// [功能描述: 显示所选人员的医保信息（SIMainInfo.Memo中以“|”分隔的个人基本信息记录）]
    /// </summary>
    public partial class ucPatientInfo : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ucPatientInfo()
        {
            InitializeComponent();
        }

        #region 变量

        /// <summary>
        /// 当前人员，未选时为null
        /// </summary>
        private Patient patient = null;

        #endregion

        #region 属性

        /// <summary>
        /// 当前人员（住院患者信息PatientInfo或挂号信息Register），未选时为null；
        /// 赋值后显示其医保信息
        /// </summary>
        public Patient Patient
        {
            get { return this.patient; }
            set
            {
                this.patient = value;
                this.ShowInfo();
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 清空人员和显示
        /// </summary>
        public void Clear()
        {
            this.patient = null;
            this.ShowInfo();
        }

        /// <summary>
        /// 显示当前人员的医保信息
        /// </summary>
        private void ShowInfo()
        {
            this.lvInfo.BeginUpdate();
            this.lvInfo.Items.Clear();
            this.lblName.Text = "";
            this.lblPersonNO.Text = "";
            this.lblIDNO.Text = "";

            if (this.patient != null)
            {
                string record = "";
                PatientInfo patientInfo = this.patient as PatientInfo;
                if (patientInfo != null)
                {
                    record = patientInfo.SIMainInfo.Memo ?? "";
                }

                string[] fields = record.Split('|');
                int count = fields.Length;
                if (count > 0 && fields[count - 1] == "")
                {
                    count--;
                }

                //个人编号 0，身份证号 2，姓名 3
                this.lblPersonNO.Text = count > 0 ? fields[0] : "";
                this.lblIDNO.Text = count > 2 ? fields[2] : this.patient.IDCard;
                this.lblName.Text = count > 3 ? fields[3] : this.patient.Name;

                for (int i = 0; i < count; i++)
                {
                    string itemName = Enum.GetName(typeof(EnumOutIndex1400个人基本信息及账户信息查询), i);
                    ListViewItem item = new ListViewItem(i.ToString());
                    item.SubItems.Add(itemName ?? "");
                    item.SubItems.Add(fields[i]);
                    this.lvInfo.Items.Add(item);
                }
            }
            this.lvInfo.EndUpdate();
        }

        #endregion
    }
}
