// 东软 HIS 框架 WinForms 控件（Neusoft.FrameWork.WinForms.Controls.Neu*）的替身：WinForms 控件的薄子类，
// 只加设计器设置的属性（Style、Type、IsEnter2Tab）。
using System.Windows.Forms;

namespace Neusoft.FrameWork.WinForms.Controls
{
    /// <summary>
    /// 控件风格
    /// </summary>
    public enum StyleType
    {
        Default = 0,
        Flat = 1,
        Custom = 2
    }

    /// <summary>
    /// 通用定义
    /// </summary>
    public static class General
    {
        /// <summary>
        /// 按钮类型
        /// </summary>
        public enum ButtonType
        {
            None = 0,
            Ok = 1
        }
    }

    /// <summary>
    /// 按钮
    /// </summary>
    public class NeuButton : Button
    {
        public StyleType Style { get; set; }
        public General.ButtonType Type { get; set; }
    }

    /// <summary>
    /// 标签
    /// </summary>
    public class NeuLabel : Label
    {
        public StyleType Style { get; set; }
    }

    /// <summary>
    /// 文本框
    /// </summary>
    public class NeuTextBox : TextBox
    {
        public StyleType Style { get; set; }
        public bool IsEnter2Tab { get; set; }
    }

    /// <summary>
    /// 复选框
    /// </summary>
    public class NeuCheckBox : CheckBox
    {
        public StyleType Style { get; set; }
    }

    /// <summary>
    /// 分组框
    /// </summary>
    public class NeuGroupBox : GroupBox
    {
        public StyleType Style { get; set; }
    }

    /// <summary>
    /// 面板
    /// </summary>
    public class NeuPanel : Panel
    {
        public StyleType Style { get; set; }
    }

    /// <summary>
    /// 选项卡
    /// </summary>
    public class NeuTabControl : TabControl
    {
        public StyleType Style { get; set; }
    }

    /// <summary>
    /// 树
    /// </summary>
    public class NeuTreeView : TreeView
    {
        public StyleType Style { get; set; }
    }

    /// <summary>
    /// 分隔条
    /// </summary>
    public class NeuSplitter : Splitter
    {
        public StyleType Style { get; set; }
    }
}
