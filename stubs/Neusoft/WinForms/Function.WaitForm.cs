// 东软 HIS 框架等待窗口（Neusoft.FrameWork.WinForms.Classes.Function.ShowWaitForm/HideWaitForm）的替身：
// 显示提示文字的小窗口，直到 HideWaitForm。
using System.Drawing;
using System.Windows.Forms;

namespace Neusoft.FrameWork.WinForms.Classes
{
    public static partial class Function
    {
        private static Form waitForm;
        private static Label waitLabel;

        /// <summary>
        /// 显示等待窗口（已显示时换成新的提示）
        /// </summary>
        public static void ShowWaitForm(string message)
        {
            if (waitForm == null || waitForm.IsDisposed)
            {
                waitForm = new Form();
                waitForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                waitForm.ControlBox = false;
                waitForm.ShowInTaskbar = false;
                waitForm.StartPosition = FormStartPosition.CenterScreen;
                waitForm.Size = new Size(320, 90);
                waitForm.Text = "请稍候";
                waitForm.TopMost = true;
                waitLabel = new Label();
                waitLabel.Dock = DockStyle.Fill;
                waitLabel.TextAlign = ContentAlignment.MiddleCenter;
                waitForm.Controls.Add(waitLabel);
                waitForm.Show();
            }
            waitLabel.Text = message;
            waitForm.Refresh();
        }

        /// <summary>
        /// 关闭等待窗口
        /// </summary>
        public static void HideWaitForm()
        {
            if (waitForm != null && !waitForm.IsDisposed) waitForm.Close();
            waitForm = null;
            waitLabel = null;
        }
    }
}
