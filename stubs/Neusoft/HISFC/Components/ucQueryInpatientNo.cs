// 东软 HIS 公共控件 Neusoft.HISFC.Components.Common.Controls.ucQueryInpatientNo 的替身：
// 输入住院号（或住院流水号）回车后在 fin_ipr_inmaininfo 中查到住院流水号，触发 myEvent。
using System;
using System.Windows.Forms;

namespace Neusoft.HISFC.Components.Common.Controls
{
    /// <summary>显示的患者范围</summary>
    public enum enuShowState
    {
        All
    }

    /// <summary>查询完成事件</summary>
    public delegate void myEventDelegate();

    /// <summary>
    /// 住院号查询控件
    /// </summary>
    public class ucQueryInpatientNo : UserControl
    {
        private readonly Label label = new Label { Text = "住院号:", AutoSize = true, Left = 2, Top = 6 };
        private readonly TextBox textBox = new TextBox { Left = 60, Top = 2, Width = 130 };

        public ucQueryInpatientNo()
        {
            this.Controls.Add(this.label);
            this.Controls.Add(this.textBox);
            this.textBox.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter) this.Query();
            };
        }

        /// <summary>查询完成（InpatientNo 为空表示没找到）</summary>
        public event myEventDelegate myEvent;

        public int InputType { get; set; }

        public enuShowState ShowState { get; set; }

        /// <summary>查到的住院流水号</summary>
        public string InpatientNo { get; private set; } = "";

        /// <summary>输入框</summary>
        public TextBox TextBox
        {
            get { return this.textBox; }
        }

        /// <summary>
        /// 按输入的住院号或住院流水号查住院流水号，并触发 myEvent
        /// </summary>
        public void Query()
        {
            string no = this.textBox.Text.Trim().Replace("'", "");
            Neusoft.FrameWork.Management.Database db = new Neusoft.FrameWork.Management.Database();
            this.InpatientNo = no == "" ? "" : db.ExecSqlReturnOne(
                "select inpatient_no from (select inpatient_no from fin_ipr_inmaininfo where inpatient_no = '" + no +
                "' or patient_no = '" + no + "' order by in_date desc) t where rownum = 1", "");
            if (this.InpatientNo == "-1") this.InpatientNo = "";
            if (this.myEvent != null) this.myEvent();
        }
    }
}
