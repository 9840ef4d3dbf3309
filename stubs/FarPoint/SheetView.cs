// FarPoint Spread 表单模型（FarPoint.Win.Spread.SheetView 及其行、列、单元格、样式）的替身：
// 保存界面放进表格的内容，或绑定 DataView/DataTable；由 FpSpread 显示。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// 样式：颜色、字体、锁定（其余为设计器设置）
    /// </summary>
    public class StyleInfo
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public bool Locked { get; set; }
        public string Parent { get; set; }
        public LineBorder Border { get; set; }
    }

    /// <summary>
    /// 表单：行、列、单元格、列头、当前行，可绑定数据源
    /// </summary>
    public class SheetView : ISupportInitialize
    {
        #region 变量

        private static readonly BaseCellType plain = new TextCellType();

        internal readonly List<Row> rows = new List<Row>();
        internal readonly List<Column> columns = new List<Column>();
        internal FpSpread owner;

        private int activeRowIndex;
        internal int activeColumnIndex;
        internal int selectionRow = -1;

        private object dataSource;
        private DataView view;
        private bool bindDirty;
        private readonly Dictionary<DataRow, Row> boundRows = new Dictionary<DataRow, Row>();

        #endregion

        public SheetView()
        {
            this.Rows = new Rows(this);
            this.Columns = new Columns(this, this.columns);
            this.Cells = new Cells(this);
            this.Reset();
        }

        #region 属性

        // 设计器设置，不影响显示
        public string SheetName { get; set; }
        public ReferenceStyle ReferenceStyle { get; set; }
        public SheetSkin ActiveSkin { get; set; }
        public VisualStyles VisualStyles { get; set; }
        public StyleInfo SheetCornerStyle { get; set; }

        public Color GrayAreaBackColor { get; set; }
        public SelectionUnit SelectionUnit { get; set; }
        public OperationMode OperationMode { get; set; }
        public StyleInfo DefaultStyle { get; set; }
        public ColumnHeader ColumnHeader { get; private set; }
        public RowHeader RowHeader { get; private set; }
        public Rows Rows { get; private set; }
        public Columns Columns { get; private set; }
        public Cells Cells { get; private set; }

        /// <summary>
        /// 行数：加大时在末尾加空行，减小时删掉末尾的行
        /// </summary>
        public int RowCount
        {
            get { return this.Rows.Count; }
            set { this.Rows.Count = value; }
        }

        /// <summary>
        /// 列数
        /// </summary>
        public int ColumnCount
        {
            get { return this.Columns.Count; }
            set { this.Columns.Count = value; }
        }

        /// <summary>
        /// 当前行
        /// </summary>
        public int ActiveRowIndex
        {
            get { return this.activeRowIndex; }
            set
            {
                this.activeRowIndex = this.ClampRow(value);
                this.Changed();
            }
        }

        /// <summary>
        /// 数据源（DataView 或 DataTable）：按字段生成列；数据源变化时表单随之刷新
        /// </summary>
        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.Unbind();
                this.dataSource = value;
                DataTable table = value as DataTable;
                this.view = table != null ? table.DefaultView : value as DataView;
                if (this.view != null)
                {
                    this.view.ListChanged += this.view_ListChanged;
                    this.bindDirty = true;
                    this.EnsureBound();
                }
                this.Changed();
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 恢复初始状态：无数据源、无行无列，默认样式
        /// </summary>
        public void Reset()
        {
            this.Unbind();
            this.dataSource = null;
            this.rows.Clear();
            this.columns.Clear();
            this.GrayAreaBackColor = Color.Empty;
            this.SelectionUnit = SelectionUnit.Cell;
            this.OperationMode = OperationMode.Normal;
            this.DefaultStyle = new StyleInfo();
            this.SheetCornerStyle = new StyleInfo();
            this.ColumnHeader = new ColumnHeader();
            this.RowHeader = new RowHeader(this);
            this.activeRowIndex = 0;
            this.activeColumnIndex = 0;
            this.selectionRow = -1;
            this.Changed();
        }

        /// <summary>
        /// 列的合适宽度：列头与最长单元格文字的宽度
        /// </summary>
        public float GetPreferredColumnWidth(int column)
        {
            this.EnsureBound();
            Font font = this.DefaultStyle.Font ?? Control.DefaultFont;
            Font headerFont = this.ColumnHeader.DefaultStyle.Font ?? font;
            string longest = "";
            int longestLength = -1;
            for (int i = 0; i < this.rows.Count; i++)
            {
                string text = this.TextAt(i, column);
                int length = 0;
                foreach (char ch in text) length += ch < 0x80 ? 1 : 2;
                if (length > longestLength)
                {
                    longestLength = length;
                    longest = text;
                }
            }
            string label = column < this.columns.Count ? this.columns[column].ShownLabel(column) : "";
            int width = Math.Max(TextRenderer.MeasureText(longest, font).Width, TextRenderer.MeasureText(label, headerFont).Width);
            return width + 8;
        }

        /// <summary>
        /// 选中一块区域（这里选中起始行）
        /// </summary>
        public void AddSelection(int row, int column, int rowCount, int columnCount)
        {
            // Only the starting row is stored; column, rowCount and columnCount are ignored,
            // whereas the real FarPoint Spread adds the whole cell range to the sheet's selection.
            this.selectionRow = row;
            this.Changed();
        }

        #endregion

        #region 内部

        internal void Changed()
        {
            if (this.owner != null) this.owner.SheetChanged(this);
        }

        internal int ClampRow(int row)
        {
            return Math.Max(0, Math.Min(row, this.RowCount - 1));
        }

        internal void SetActiveFromView(int row, int column)
        {
            this.activeRowIndex = row;
            this.activeColumnIndex = column;
        }

        /// <summary>
        /// 单元格显示的文字
        /// </summary>
        internal string TextAt(int row, int column)
        {
            if (row < 0 || row >= this.rows.Count) return "";
            return this.CellTypeOf(column).Format(this.ValueAt(this.rows[row], column));
        }

        internal BaseCellType CellTypeOf(int column)
        {
            BaseCellType cellType = column >= 0 && column < this.columns.Count ? this.columns[column].CellType : null;
            return cellType ?? plain;
        }

        /// <summary>
        /// 单元格的值：绑定的行取数据行的字段，否则取放进去的值
        /// </summary>
        internal object ValueAt(Row row, int column)
        {
            string field = this.FieldOf(row, column);
            if (field != null)
            {
                object value = row.dataItem[field];
                return value is DBNull ? null : value;
            }
            object stored;
            row.values.TryGetValue(column, out stored);
            return stored;
        }

        internal void SetValue(Row row, int column, object value)
        {
            string field = this.FieldOf(row, column);
            if (field == null)
            {
                row.values[column] = value;
            }
            else
            {
                try
                {
                    Type type = this.view.Table.Columns[field].DataType;
                    object v = value;
                    if (v == null || (v is string && (string)v == "" && type != typeof(string))) v = DBNull.Value;
                    else if (type != typeof(object) && !type.IsInstanceOfType(v)) v = System.Convert.ChangeType(v, type);
                    row.dataItem[field] = v;
                }
                catch (Exception)
                {
                }
            }
            this.Changed();
        }

        private string FieldOf(Row row, int column)
        {
            if (row.dataItem == null || column < 0 || column >= this.columns.Count) return null;
            return this.columns[column].dataField;
        }

        internal bool IsEditable(int row, int column)
        {
            return this.OperationMode != OperationMode.ReadOnly && row >= 0 && row < this.rows.Count && !this.DefaultStyle.Locked;
        }

        /// <summary>
        /// 点击列头排序（列的 AllowAutoSort 为 true 时）
        /// </summary>
        internal void SortRows(int column, bool ascending)
        {
            this.EnsureBound();
            Comparer<string> comparer = Comparer<string>.Create(delegate(string a, string b)
            {
                decimal da, db;
                if (decimal.TryParse(a, out da) && decimal.TryParse(b, out db)) return da.CompareTo(db);
                return string.Compare(a, b, StringComparison.CurrentCulture);
            });
            List<KeyValuePair<string, Row>> keyed = new List<KeyValuePair<string, Row>>();
            for (int i = 0; i < this.rows.Count; i++) keyed.Add(new KeyValuePair<string, Row>(this.TextAt(i, column), this.rows[i]));
            List<Row> result = (ascending ? keyed.OrderBy(k => k.Key, comparer) : keyed.OrderByDescending(k => k.Key, comparer))
                .Select(k => k.Value).ToList();
            this.rows.Clear();
            this.rows.AddRange(result);
            this.Changed();
        }

        #endregion

        #region 数据绑定

        private void Unbind()
        {
            if (this.view != null) this.view.ListChanged -= this.view_ListChanged;
            this.view = null;
            this.bindDirty = false;
            this.boundRows.Clear();
            foreach (Row r in this.rows) r.dataItem = null;
        }

        private void view_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged) this.bindDirty = true;
            this.Changed();
        }

        /// <summary>
        /// 数据源变化后重新生成列（同名字段保留列的宽度、显示）和行（同一数据行保留其行对象：颜色、Tag）
        /// </summary>
        internal void EnsureBound()
        {
            if (!this.bindDirty || this.view == null) return;
            this.bindDirty = false;

            Dictionary<string, Column> old = new Dictionary<string, Column>();
            foreach (Column c in this.columns)
            {
                if (c.dataField != null && !old.ContainsKey(c.dataField)) old[c.dataField] = c;
            }
            this.columns.Clear();
            foreach (DataColumn dc in this.view.Table.Columns)
            {
                Column c;
                if (!old.TryGetValue(dc.ColumnName, out c))
                {
                    c = new Column(this);
                    c.dataField = dc.ColumnName;
                    c.label = dc.ColumnName;
                }
                this.columns.Add(c);
            }

            this.rows.Clear();
            foreach (DataRowView item in this.view)
            {
                Row r;
                if (!this.boundRows.TryGetValue(item.Row, out r))
                {
                    r = new Row(this);
                    this.boundRows[item.Row] = r;
                }
                r.dataItem = item;
                this.rows.Add(r);
            }
            foreach (DataRow gone in this.boundRows.Keys.Where(k => k.RowState == DataRowState.Detached).ToList())
            {
                this.boundRows.Remove(gone);
            }
            this.activeRowIndex = this.ClampRow(this.activeRowIndex);
        }

        #endregion

        #region ISupportInitialize

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.Changed();
        }

        #endregion
    }

    /// <summary>
    /// 列头
    /// </summary>
    public class ColumnHeader
    {
        public StyleInfo DefaultStyle { get; set; } = new StyleInfo();
    }

    /// <summary>
    /// 行头（显示行号）
    /// </summary>
    public class RowHeader
    {
        internal RowHeader(SheetView sheet)
        {
            Column c = new Column(sheet);
            c.width = 40F;
            this.Columns = new Columns(sheet, new List<Column> { c });
        }

        public StyleInfo DefaultStyle { get; set; } = new StyleInfo();
        public Columns Columns { get; private set; }
    }

    /// <summary>
    /// 行
    /// </summary>
    public class Row
    {
        internal readonly SheetView sheet;
        internal readonly Dictionary<int, object> values = new Dictionary<int, object>();
        internal DataRowView dataItem;
        private Color foreColor = Color.Empty;

        internal Row(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public object Tag { get; set; }

        public Color ForeColor
        {
            get { return this.foreColor; }
            set { this.foreColor = value; this.sheet.Changed(); }
        }
    }

    /// <summary>
    /// 列
    /// </summary>
    public class Column
    {
        internal readonly SheetView sheet;
        internal string label;
        internal string dataField;
        internal float width = 60F;
        private bool visible = true;
        private BaseCellType cellType;

        internal Column(SheetView sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// 列头文字
        /// </summary>
        public string Label
        {
            get { return this.label ?? ""; }
            set { this.label = value; this.sheet.Changed(); }
        }

        public float Width
        {
            get { return this.width; }
            set { this.width = value; this.sheet.Changed(); }
        }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; this.sheet.Changed(); }
        }

        public BaseCellType CellType
        {
            get { return this.cellType; }
            set { this.cellType = value; this.sheet.Changed(); }
        }

        public bool AllowAutoSort { get; set; }

        /// <summary>
        /// 设计器设置（列宽不限制）
        /// </summary>
        public bool Resizable { get; set; }

        /// <summary>
        /// 显示的列头：没有文字时为 A、B、C……
        /// </summary>
        internal string ShownLabel(int index)
        {
            if (this.label != null) return this.label;
            string s = "";
            for (int n = index; n >= 0; n = n / 26 - 1) s = (char)('A' + n % 26) + s;
            return s;
        }
    }

    /// <summary>
    /// 单元格：Cells[行, 列] 取到的视图；行超出范围时不属于表单，值为空
    /// </summary>
    public class Cell
    {
        private readonly Row row;
        private readonly int column;

        internal Cell(Row row, int column)
        {
            this.row = row;
            this.column = column;
        }

        /// <summary>
        /// 值
        /// </summary>
        public object Value
        {
            get { return this.row == null ? null : this.row.sheet.ValueAt(this.row, this.column); }
            set { if (this.row != null) this.row.sheet.SetValue(this.row, this.column, value); }
        }

        /// <summary>
        /// 按列的单元格类型显示的文字；赋值时按单元格类型转成值
        /// </summary>
        public string Text
        {
            get { return this.row == null ? "" : this.row.sheet.CellTypeOf(this.column).Format(this.Value); }
            set { if (this.row != null) this.Value = this.row.sheet.CellTypeOf(this.column).Parse(value ?? ""); }
        }
    }

    /// <summary>
    /// 行集合
    /// </summary>
    public class Rows
    {
        private readonly SheetView sheet;

        internal Rows(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public int Count
        {
            get
            {
                this.sheet.EnsureBound();
                return this.sheet.rows.Count;
            }
            set
            {
                this.sheet.EnsureBound();
                int count = Math.Max(0, value);
                List<Row> rows = this.sheet.rows;
                if (count < rows.Count) rows.RemoveRange(count, rows.Count - count);
                while (rows.Count < count) rows.Add(new Row(this.sheet));
                this.sheet.ActiveRowIndex = this.sheet.ActiveRowIndex;
            }
        }

        public Row this[int row]
        {
            get
            {
                this.sheet.EnsureBound();
                return this.sheet.rows[row];
            }
        }

        /// <summary>
        /// 从 row 起删除 count 行
        /// </summary>
        public void Remove(int row, int count)
        {
            this.sheet.EnsureBound();
            this.sheet.rows.RemoveRange(row, count);
            this.sheet.ActiveRowIndex = this.sheet.ActiveRowIndex;
        }
    }

    /// <summary>
    /// 列集合；取超出列数的列时列数随之增加
    /// </summary>
    public class Columns
    {
        private readonly SheetView sheet;
        private readonly List<Column> list;

        internal Columns(SheetView sheet, List<Column> list)
        {
            this.sheet = sheet;
            this.list = list;
            this.Default = new Column(sheet);
        }

        public int Count
        {
            get
            {
                this.sheet.EnsureBound();
                return this.list.Count;
            }
            set
            {
                this.sheet.EnsureBound();
                int count = Math.Max(0, value);
                if (count < this.list.Count) this.list.RemoveRange(count, this.list.Count - count);
                while (this.list.Count < count) this.list.Add(new Column(this.sheet));
                this.sheet.Changed();
            }
        }

        /// <summary>
        /// 列的默认设置（设计器设置）
        /// </summary>
        public Column Default { get; private set; }

        public Column this[int column]
        {
            get { return this.Get(column); }
        }

        public Column Get(int column)
        {
            if (column >= this.Count) this.Count = column + 1;
            return this.list[column];
        }
    }

    /// <summary>
    /// 单元格集合：Cells[行, 列]
    /// </summary>
    public class Cells
    {
        private readonly SheetView sheet;

        internal Cells(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public Cell this[int row, int column]
        {
            get
            {
                this.sheet.EnsureBound();
                bool inside = row >= 0 && row < this.sheet.rows.Count && column >= 0;
                return new Cell(inside ? this.sheet.rows[row] : null, column);
            }
        }
    }
}
