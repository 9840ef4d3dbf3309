// 东软 HIS 框架表格（Neusoft.FrameWork.WinForms.Controls.NeuSpread）的替身：FarPoint 表格加框架的属性和 Export（选文件后保存当前表单）。
using System.Windows.Forms;

namespace Neusoft.FrameWork.WinForms.Controls
{
    /// <summary>
    /// 表格
    /// </summary>
    public class NeuSpread : FarPoint.Win.Spread.FpSpread
    {
        public StyleType Style { get; set; }
        public bool IsAutoSaveGridStatus { get; set; }
        public bool IsCanCustomConfigColumn { get; set; }

        /// <summary>
        /// 导出当前表单：选择文件后保存，成功返回 1，取消或失败返回 -1
        /// </summary>
        public int Export()
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Title = "请选择保存的路径和名称";
                sfd.DefaultExt = "xls";
                sfd.Filter = "(*.xls)|*.xls";
                if (sfd.ShowDialog() != DialogResult.OK || sfd.FileName == string.Empty) return -1;
                return this.SaveExcel(sfd.FileName, FarPoint.Win.Spread.Model.IncludeHeaders.ColumnHeadersCustomOnly) ? 1 : -1;
            }
        }
    }
}
