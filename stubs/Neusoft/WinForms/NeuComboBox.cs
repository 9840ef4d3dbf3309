// 东软 HIS 框架下拉列表（Neusoft.FrameWork.WinForms.Controls.NeuComboBox）的替身：AddItems 加入 NeuObject（显示 Name），
// SelectedItem 为 NeuObject，Tag 为选中项目的 ID —— 给 Tag 赋值即选中该 ID 的项目。
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Neusoft.FrameWork.Models;

namespace Neusoft.FrameWork.WinForms.Controls
{
    /// <summary>
    /// 下拉列表
    /// </summary>
    public class NeuComboBox : ComboBox
    {
        private bool settingTag;

        public NeuComboBox()
        {
        }

        public NeuComboBox(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        #region 属性

        public StyleType Style { get; set; }
        public Color ArrowBackColor { get; set; }
        public bool IsEnter2Tab { get; set; }
        public bool IsFlat { get; set; }
        public bool IsLike { get; set; }
        public bool IsListOnly { get; set; }
        public bool IsPopForm { get; set; }
        public bool IsShowCustomerList { get; set; }
        public bool IsShowID { get; set; }
        public bool ShowCustomerList { get; set; }
        public bool ShowID { get; set; }
        public bool ToolBarUse { get; set; }
        public Form PopForm { get; set; }

        /// <summary>
        /// 当前选中的项目
        /// </summary>
        public new NeuObject SelectedItem
        {
            get { return base.SelectedItem as NeuObject; }
            set { base.SelectedItem = value; }
        }

        /// <summary>
        /// 选中项目的编码；赋值时选中编码相同的项目
        /// </summary>
        public new object Tag
        {
            get { return base.Tag; }
            set
            {
                string id = value == null ? null : value.ToString();
                int index = -1;
                for (int i = 0; id != null && i < this.Items.Count; i++)
                {
                    NeuObject obj = this.Items[i] as NeuObject;
                    if (obj != null && obj.ID == id)
                    {
                        index = i;
                        break;
                    }
                }
                this.settingTag = true;
                try
                {
                    base.Tag = value;
                    if (index >= 0 || this.SelectedIndex >= 0) this.SelectedIndex = index;
                }
                finally
                {
                    this.settingTag = false;
                }
                base.Tag = index >= 0 ? ((NeuObject)this.Items[index]).ID : value;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 用 NeuObject 列表替换下拉项目（显示 Name），不选中任何项目
        /// </summary>
        public int AddItems(ArrayList items)
        {
            this.BeginUpdate();
            try
            {
                this.Items.Clear();
                this.DisplayMember = "Name";
                if (items != null)
                {
                    foreach (object item in items) this.Items.Add(item);
                }
            }
            finally
            {
                this.EndUpdate();
            }
            return 1;
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            NeuObject obj = base.SelectedItem as NeuObject;
            if (obj != null) base.Tag = obj.ID;
            else if (this.SelectedIndex < 0 && !this.settingTag) base.Tag = "";
            base.OnSelectedIndexChanged(e);
        }

        #endregion
    }
}
