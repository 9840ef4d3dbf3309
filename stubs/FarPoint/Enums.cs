// FarPoint Spread 表格控件（FarPoint.Win.Spread）的替身：设计器设置的小类型和枚举（边框、滚动条、操作模式、提示外观、皮肤、单元格点击事件参数、Model 枚举）。
using System.Drawing;

namespace FarPoint.Win
{
    /// <summary>
    /// 视觉样式（设计器设置，不影响显示）
    /// </summary>
    public enum VisualStyles { Off }

    /// <summary>
    /// 线条边框（设计器设置，不画）
    /// </summary>
    public class LineBorder
    {
        public LineBorder(Color color, int thickness, bool left, bool top, bool right, bool bottom)
        {
        }
    }
}

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// 滚动条显示方式（需要时显示）
    /// </summary>
    public enum ScrollBarPolicy { AsNeeded }

    /// <summary>
    /// 表单操作模式：ReadOnly 不可编辑；RowMode 整行选择
    /// </summary>
    public enum OperationMode { Normal, ReadOnly, RowMode }

    /// <summary>
    /// 提示框外观（设计器设置）
    /// </summary>
    public class TipAppearance
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
    }

    /// <summary>
    /// 表单皮肤（设计器设置，不影响显示）
    /// </summary>
    public class SheetSkin
    {
    }

    /// <summary>
    /// 内置皮肤
    /// </summary>
    public static class DefaultSkins
    {
        public static readonly SheetSkin Colorful4 = new SheetSkin();
        public static readonly SheetSkin Professional3 = new SheetSkin();
    }

    /// <summary>
    /// 单元格点击事件
    /// </summary>
    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

    /// <summary>
    /// 单元格点击事件参数：Row 为表单的行；点在列头上时 ColumnHeader 为 true
    /// </summary>
    public class CellClickEventArgs : System.EventArgs
    {
        public CellClickEventArgs(SheetView view, int row, int column, int x, int y, System.Windows.Forms.MouseButtons button, bool columnHeader, bool rowHeader)
        {
            this.Row = row;
            this.ColumnHeader = columnHeader;
        }

        public int Row { get; private set; }
        public bool ColumnHeader { get; private set; }
    }
}

namespace FarPoint.Win.Spread.Model
{
    /// <summary>
    /// 公式引用样式（设计器设置）
    /// </summary>
    public enum ReferenceStyle { A1, R1C1 }

    /// <summary>
    /// 选择单位：Row 整行选择
    /// </summary>
    public enum SelectionUnit { Cell, Row }

    /// <summary>
    /// 导出时包含的表头：列头
    /// </summary>
    public enum IncludeHeaders { ColumnHeadersCustomOnly }
}
