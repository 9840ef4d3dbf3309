// 东软 HIS 框架界面基类（Neusoft.FrameWork.WinForms.Controls.ucBaseControl）及其工具栏服务
// （Neusoft.FrameWork.WinForms.Forms.ToolBarService、Neusoft.FrameWork.WinForms.Classes.EnumImageList）的替身。
// HIS 主窗口按 OnInit 生成工具栏并加上自己的“导出”按钮；这里由 CreateToolBar 完成。
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Neusoft.FrameWork.WinForms.Forms;

namespace Neusoft.FrameWork.WinForms.Classes
{
    /// <summary>
    /// 工具栏图标
    /// </summary>
    public enum EnumImageList
    {
        B保存,
        Q取消,
        Q清屏
    }
}

namespace Neusoft.FrameWork.WinForms.Forms
{
    /// <summary>
    /// 工具栏服务：控件在 OnInit 中加入自己的按钮
    /// </summary>
    public class ToolBarService
    {
        internal readonly List<ToolStripButton> buttons = new List<ToolStripButton>();

        /// <summary>
        /// 加一个按钮（图标不画）
        /// </summary>
        public void AddToolButton(string text, string tip, Neusoft.FrameWork.WinForms.Classes.EnumImageList image, bool enabled, bool isChecked, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.ToolTipText = tip;
            button.Enabled = enabled;
            button.Checked = isChecked;
            if (click != null) button.Click += click;
            this.buttons.Add(button);
        }
    }
}

namespace Neusoft.FrameWork.WinForms.Controls
{
    /// <summary>
    /// 界面控件基类
    /// </summary>
    public class ucBaseControl : UserControl
    {
        /// <summary>
        /// 初始化工具栏，返回要加的按钮
        /// </summary>
        protected virtual ToolBarService OnInit(object sender, object neuObject, object param)
        {
            return null;
        }

        /// <summary>
        /// 工具栏按钮点击
        /// </summary>
        public virtual void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// 导出
        /// </summary>
        public virtual int Export(object sender, object neuObject)
        {
            return 1;
        }

        /// <summary>
        /// 主窗口的做法：按 OnInit 生成工具栏，加上“导出”；点“导出”调 Export，其它按钮调 ToolStrip_ItemClicked
        /// </summary>
        public ToolStrip CreateToolBar(object sender, object neuObject, object param)
        {
            ToolStrip toolStrip = new ToolStrip();
            ToolBarService service = this.OnInit(sender, neuObject, param);
            if (service != null)
            {
                foreach (ToolStripButton button in service.buttons) toolStrip.Items.Add(button);
            }
            toolStrip.Items.Add(new ToolStripButton("导出"));
            foreach (ToolStripItem item in toolStrip.Items)
            {
                item.Click += delegate(object s, EventArgs e)
                {
                    ToolStripItem clicked = (ToolStripItem)s;
                    if (clicked.Text == "导出") this.Export(toolStrip, neuObject);
                    else this.ToolStrip_ItemClicked(toolStrip, new ToolStripItemClickedEventArgs(clicked));
                };
            }
            return toolStrip;
        }
    }
}
