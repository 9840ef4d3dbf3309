// FarPoint Spread 控件（FarPoint.Win.Spread.FpSpread）的替身：用 DataGridView（虚拟模式）显示当前表单，
// 按表单的行列触发 CellDoubleClick，并把表单保存成文件。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// 表格控件
    /// </summary>
    public class FpSpread : Control, ISupportInitialize
    {
        #region 变量

        private readonly DataGridView grid = new DataGridView();
        private bool syncPending;
        private bool syncing;
        private int sortColumn = -1;
        private bool sortAscending;

        #endregion

        public FpSpread()
        {
            this.Sheets = new SheetViewCollection(this);

            this.grid.Dock = DockStyle.Fill;
            this.grid.VirtualMode = true;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.MultiSelect = false;
            this.grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.grid.RowHeadersWidth = 40;
            this.grid.BackgroundColor = Color.White;
            this.grid.BorderStyle = BorderStyle.Fixed3D;
            this.grid.EnableHeadersVisualStyles = false;
            this.grid.RowTemplate.Height = 20;
            this.grid.CellValueNeeded += this.grid_CellValueNeeded;
            this.grid.CellValuePushed += this.grid_CellValuePushed;
            this.grid.CellFormatting += this.grid_CellFormatting;
            this.grid.CellBeginEdit += this.grid_CellBeginEdit;
            this.grid.CurrentCellChanged += this.grid_CurrentCellChanged;
            this.grid.MouseDoubleClick += this.grid_MouseDoubleClick;
            this.grid.ColumnHeaderMouseClick += this.grid_ColumnHeaderMouseClick;
            this.grid.RowPostPaint += this.grid_RowPostPaint;
            this.Controls.Add(this.grid);
        }

        #region 属性

        /// <summary>
        /// 表单集合
        /// </summary>
        public SheetViewCollection Sheets { get; private set; }

        /// <summary>
        /// 当前显示的表单（第一个表单）
        /// </summary>
        public SheetView ActiveSheet
        {
            // This is always the first sheet in the collection, or null when the collection is
            // empty; there is no setter or active-sheet index here, whereas FarPoint Spread lets
            // the active sheet be chosen.
            get { return this.Sheets.list.Count > 0 ? this.Sheets.list[0] : null; }
        }

        // 设计器设置，不影响显示（滚动条总是需要时显示）
        public string About { get; set; }
        public string FileName { get; set; }
        public TipAppearance TextTipAppearance { get; set; }
        public ScrollBarPolicy HorizontalScrollBarPolicy { get; set; }
        public ScrollBarPolicy VerticalScrollBarPolicy { get; set; }

        #endregion

        #region 事件

        /// <summary>
        /// 双击单元格（或列头）
        /// </summary>
        public event CellClickEventHandler CellDoubleClick;

        protected virtual void OnCellDoubleClick(CellClickEventArgs e)
        {
            if (this.CellDoubleClick != null) this.CellDoubleClick(this, e);
        }

        #endregion

        #region 方法

        /// <summary>
        /// 把 row 行滚动到顶部
        /// </summary>
        public void SetViewportTopRow(int viewportIndex, int row)
        {
            // viewportIndex is never read because this stub shows a single grid, whereas FarPoint
            // Spread scrolls the viewport it names.
            this.SyncIfPending();
            if (row < 0 || row >= this.grid.RowCount) return;
            try
            {
                this.grid.FirstDisplayedScrollingRowIndex = row;
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// 把当前表单保存为制表符分隔的文本（UTF-8），第一行为列头（includeHeaders 只有列头一种）；只写显示的列
        /// </summary>
        public bool SaveExcel(string fileName, IncludeHeaders includeHeaders)
        {
            // Writes tab-separated text rather than the Excel workbook FarPoint Spread produces,
            // and the includeHeaders argument is never read.
            SheetView sheet = this.ActiveSheet;
            if (sheet == null) return false;
            try
            {
                sheet.EnsureBound();
                List<int> shown = new List<int>();
                for (int c = 0; c < sheet.columns.Count; c++)
                {
                    if (sheet.columns[c].Visible) shown.Add(c);
                }
                StringBuilder sb = new StringBuilder();
                List<string> labels = new List<string>();
                foreach (int c in shown) labels.Add(Clean(sheet.columns[c].ShownLabel(c)));
                sb.Append(string.Join("\t", labels.ToArray())).Append("\r\n");
                for (int r = 0; r < sheet.rows.Count; r++)
                {
                    List<string> texts = new List<string>();
                    foreach (int c in shown) texts.Add(Clean(sheet.TextAt(r, c)));
                    sb.Append(string.Join("\t", texts.ToArray())).Append("\r\n");
                }
                File.WriteAllText(fileName, sb.ToString(), new UTF8Encoding(true));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string Clean(string text)
        {
            return (text ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.ScheduleSync();
        }

        #endregion

        #region 显示

        internal void SheetChanged(SheetView sheet)
        {
            if (sheet == this.ActiveSheet) this.ScheduleSync();
        }

        private void ScheduleSync()
        {
            if (this.syncPending) return;
            this.syncPending = true;
            if (this.IsHandleCreated) this.BeginInvoke(new MethodInvoker(this.SyncIfPending));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.syncPending = true;
            this.SyncIfPending();
        }

        private void SyncIfPending()
        {
            if (!this.syncPending || this.IsDisposed) return;
            this.syncPending = false;
            this.Sync();
        }

        /// <summary>
        /// 按表单刷新表格：列、行数、样式、当前行
        /// </summary>
        private void Sync()
        {
            SheetView sheet = this.ActiveSheet;
            this.syncing = true;
            try
            {
                if (sheet == null)
                {
                    this.grid.RowCount = 0;
                    this.grid.Columns.Clear();
                    return;
                }
                sheet.EnsureBound();

                int columnCount = sheet.columns.Count;
                if (this.grid.ColumnCount != columnCount)
                {
                    this.grid.RowCount = 0;
                    this.grid.Columns.Clear();
                    for (int c = 0; c < columnCount; c++)
                    {
                        DataGridViewTextBoxColumn gc = new DataGridViewTextBoxColumn();
                        gc.SortMode = DataGridViewColumnSortMode.Programmatic;
                        gc.FillWeight = 1;
                        this.grid.Columns.Add(gc);
                    }
                }
                for (int c = 0; c < columnCount; c++)
                {
                    Column column = sheet.columns[c];
                    DataGridViewColumn gc = this.grid.Columns[c];
                    gc.HeaderText = column.ShownLabel(c);
                    gc.Width = Math.Max(2, (int)column.Width);
                    gc.Visible = column.Visible;
                    gc.DefaultCellStyle.Alignment = sheet.CellTypeOf(c).RightAligned
                        ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
                    gc.HeaderCell.SortGlyphDirection = c == this.sortColumn
                        ? (this.sortAscending ? SortOrder.Ascending : SortOrder.Descending) : SortOrder.None;
                }

                int rowCount = columnCount == 0 ? 0 : sheet.rows.Count;
                if (this.grid.RowCount != rowCount) this.grid.RowCount = rowCount;

                this.ApplyStyles(sheet);

                if (rowCount > 0)
                {
                    int row = sheet.ClampRow(sheet.ActiveRowIndex);
                    int col = sheet.activeColumnIndex;
                    if (col >= columnCount || !sheet.columns[col].Visible)
                    {
                        col = -1;
                        for (int c = 0; c < columnCount && col < 0; c++)
                        {
                            if (sheet.columns[c].Visible) col = c;
                        }
                    }
                    if (col >= 0)
                    {
                        DataGridViewCell current = this.grid.CurrentCell;
                        if (current == null || current.RowIndex != row || current.ColumnIndex != col)
                        {
                            try { this.grid.CurrentCell = this.grid[col, row]; }
                            catch (InvalidOperationException) { }
                        }
                    }
                    if (sheet.selectionRow >= 0 && sheet.selectionRow < rowCount)
                    {
                        this.grid.ClearSelection();
                        this.grid.Rows[sheet.selectionRow].Selected = true;
                        sheet.selectionRow = -1;
                    }
                }
                this.grid.Invalidate();
            }
            finally
            {
                this.syncing = false;
            }
        }

        private void ApplyStyles(SheetView sheet)
        {
            DataGridViewCellStyle header = this.grid.ColumnHeadersDefaultCellStyle;
            StyleInfo hs = sheet.ColumnHeader.DefaultStyle;
            if (!hs.BackColor.IsEmpty) header.BackColor = hs.BackColor;
            if (!hs.ForeColor.IsEmpty) header.ForeColor = hs.ForeColor;
            if (hs.Font != null) header.Font = hs.Font;

            DataGridViewCellStyle rowHeader = this.grid.RowHeadersDefaultCellStyle;
            StyleInfo rs = sheet.RowHeader.DefaultStyle;
            if (!rs.BackColor.IsEmpty) rowHeader.BackColor = rs.BackColor;
            if (!rs.ForeColor.IsEmpty) rowHeader.ForeColor = rs.ForeColor;
            if (rs.Font != null) rowHeader.Font = rs.Font;
            this.grid.RowHeadersWidth = Math.Max(4, (int)sheet.RowHeader.Columns.Get(0).Width);

            StyleInfo ds = sheet.DefaultStyle;
            if (!ds.BackColor.IsEmpty) this.grid.DefaultCellStyle.BackColor = ds.BackColor;
            if (!ds.ForeColor.IsEmpty) this.grid.DefaultCellStyle.ForeColor = ds.ForeColor;
            if (ds.Font != null) this.grid.DefaultCellStyle.Font = ds.Font;
            this.grid.BackgroundColor = sheet.GrayAreaBackColor.IsEmpty ? Color.White : sheet.GrayAreaBackColor;

            bool rowSelect = sheet.SelectionUnit == SelectionUnit.Row || sheet.OperationMode == OperationMode.RowMode;
            this.grid.SelectionMode = rowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
        }

        private void grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            SheetView sheet = this.ActiveSheet;
            e.Value = sheet == null ? "" : sheet.TextAt(e.RowIndex, e.ColumnIndex);
        }

        private void grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            SheetView sheet = this.ActiveSheet;
            if (sheet == null) return;
            sheet.Cells[e.RowIndex, e.ColumnIndex].Text = e.Value == null ? "" : e.Value.ToString();
        }

        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            SheetView sheet = this.ActiveSheet;
            if (sheet == null || !sheet.IsEditable(e.RowIndex, e.ColumnIndex)) e.Cancel = true;
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            SheetView sheet = this.ActiveSheet;
            if (sheet == null || e.RowIndex < 0 || e.RowIndex >= sheet.rows.Count) return;
            Color fore = sheet.rows[e.RowIndex].ForeColor;
            if (!fore.IsEmpty)
            {
                e.CellStyle.ForeColor = fore;
                e.CellStyle.SelectionForeColor = fore;
            }
        }

        private void grid_CurrentCellChanged(object sender, EventArgs e)
        {
            SheetView sheet = this.ActiveSheet;
            if (this.syncing || sheet == null || this.grid.CurrentCell == null) return;
            sheet.SetActiveFromView(this.grid.CurrentCell.RowIndex, this.grid.CurrentCell.ColumnIndex);
        }

        private void grid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SheetView sheet = this.ActiveSheet;
            if (sheet == null) return;
            DataGridView.HitTestInfo hit = this.grid.HitTest(e.X, e.Y);
            bool columnHeader = hit.Type == DataGridViewHitTestType.ColumnHeader;
            bool rowHeader = hit.Type == DataGridViewHitTestType.RowHeader;
            if (hit.Type != DataGridViewHitTestType.Cell && !columnHeader && !rowHeader) return;
            int row = columnHeader ? 0 : hit.RowIndex;
            int column = rowHeader ? 0 : hit.ColumnIndex;
            if (!columnHeader && !rowHeader) sheet.SetActiveFromView(row, column);
            this.OnCellDoubleClick(new CellClickEventArgs(sheet, row, column, e.X, e.Y, e.Button, columnHeader, rowHeader));
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            SheetView sheet = this.ActiveSheet;
            if (sheet == null || e.Button != MouseButtons.Left || e.ColumnIndex < 0 || e.ColumnIndex >= sheet.columns.Count) return;
            if (!sheet.columns[e.ColumnIndex].AllowAutoSort) return;
            this.sortAscending = this.sortColumn == e.ColumnIndex ? !this.sortAscending : true;
            this.sortColumn = e.ColumnIndex;
            sheet.SortRows(e.ColumnIndex, this.sortAscending);
        }

        private void grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle r = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, this.grid.RowHeadersWidth, e.RowBounds.Height);
            DataGridViewCellStyle style = this.grid.RowHeadersDefaultCellStyle;
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), style.Font ?? this.grid.Font, r, style.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        #endregion
    }

    /// <summary>
    /// 表单集合
    /// </summary>
    public class SheetViewCollection
    {
        private readonly FpSpread owner;
        internal readonly List<SheetView> list = new List<SheetView>();

        internal SheetViewCollection(FpSpread owner)
        {
            this.owner = owner;
        }

        public void AddRange(SheetView[] sheets)
        {
            foreach (SheetView sheet in sheets)
            {
                sheet.owner = this.owner;
                this.list.Add(sheet);
                sheet.Changed();
            }
        }
    }
}
