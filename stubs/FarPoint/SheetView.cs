// FarPoint Spread 表单模型（FarPoint.Win.Spread.SheetView 及其行、列、单元格、样式）的替身：
// 保存界面放进表格的内容，或绑定 DataView/DataTable/DataSet；由 FpSpread 显示。
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// 样式：颜色、字体、锁定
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

        internal readonly List<Row> rows = new List<Row>();
        internal readonly List<Column> columns = new List<Column>();
        internal FpSpread owner;

        private int activeRowIndex;
        private int activeColumnIndex;
        internal int selectionRow = -1;

        private object dataSource;
        private string dataMember = "";
        private IBindingList boundList;
        private bool bindDirty;
        private readonly Dictionary<object, Row> boundRows = new Dictionary<object, Row>();

        #endregion

        public SheetView()
        {
            this.Rows = new Rows(this);
            this.Columns = new Columns(this, this.columns);
            this.Cells = new Cells(this);
            this.Reset();
        }

        public SheetView(string sheetName) : this()
        {
            this.SheetName = sheetName;
        }

        #region 属性

        public string SheetName { get; set; }
        public ReferenceStyle ReferenceStyle { get; set; }
        public SheetSkin ActiveSkin { get; set; }
        public VisualStyles VisualStyles { get; set; }
        public Color GrayAreaBackColor { get; set; }
        public SelectionUnit SelectionUnit { get; set; }
        public OperationMode OperationMode { get; set; }
        public StyleInfo DefaultStyle { get; set; }
        public StyleInfo SheetCornerStyle { get; set; }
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
        /// 当前列
        /// </summary>
        public int ActiveColumnIndex
        {
            get { return this.activeColumnIndex; }
            set
            {
                this.activeColumnIndex = Math.Max(0, value);
                this.Changed();
            }
        }

        /// <summary>
        /// 数据源（DataView、DataTable、DataSet+DataMember 或列表）；数据源变化时表单随之刷新
        /// </summary>
        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
                this.Bind();
            }
        }

        public string DataMember
        {
            get { return this.dataMember; }
            set
            {
                this.dataMember = value ?? "";
                if (this.dataSource != null) this.Bind();
            }
        }

        /// <summary>
        /// 绑定时按数据源的字段生成列
        /// </summary>
        public bool AutoGenerateColumns { get; set; }

        #endregion

        #region 方法

        /// <summary>
        /// 恢复初始状态：无行无列，默认样式
        /// </summary>
        public void Reset()
        {
            this.Unbind();
            this.dataSource = null;
            this.dataMember = "";
            this.rows.Clear();
            this.columns.Clear();
            this.SheetName = "Sheet1";
            this.ReferenceStyle = ReferenceStyle.A1;
            this.ActiveSkin = null;
            this.VisualStyles = VisualStyles.Auto;
            this.GrayAreaBackColor = Color.Empty;
            this.SelectionUnit = SelectionUnit.Cell;
            this.OperationMode = OperationMode.Normal;
            this.DefaultStyle = new StyleInfo();
            this.SheetCornerStyle = new StyleInfo();
            this.ColumnHeader = new ColumnHeader();
            this.RowHeader = new RowHeader(this);
            this.AutoGenerateColumns = true;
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
            int count = this.RowCount;
            if (count <= 0) return 0;
            if (row < 0) return 0;
            if (row >= count) return count - 1;
            return row;
        }

        internal void SetActiveFromView(int row, int column)
        {
            this.activeRowIndex = row;
            this.activeColumnIndex = column;
        }

        /// <summary>
        /// 单元格显示的文字（不新建单元格）
        /// </summary>
        internal string TextAt(int row, int column)
        {
            if (row < 0 || row >= this.rows.Count) return "";
            Row r = this.rows[row];
            Cell cell;
            if (r.cells.TryGetValue(column, out cell)) return cell.Text;
            return Format(this.CellTypeOf(null, column), this.ValueAt(r, column, null));
        }

        internal object ValueAt(Row row, int column, object stored)
        {
            if (row.dataItem != null && column >= 0 && column < this.columns.Count && this.columns[column].descriptor != null)
            {
                object value = this.columns[column].descriptor.GetValue(row.dataItem);
                return value is DBNull ? null : value;
            }
            return stored;
        }

        internal bool SetBoundValue(Row row, int column, object value)
        {
            if (row.dataItem == null || column < 0 || column >= this.columns.Count || this.columns[column].descriptor == null) return false;
            PropertyDescriptor pd = this.columns[column].descriptor;
            try
            {
                Type type = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
                object v = value;
                if (v == null || (v is string && (string)v == "" && type != typeof(string))) v = DBNull.Value;
                else if (type != typeof(object) && !type.IsInstanceOfType(v)) v = System.Convert.ChangeType(v, type);
                pd.SetValue(row.dataItem, v);
            }
            catch (Exception)
            {
            }
            return true;
        }

        internal BaseCellType CellTypeOf(Cell cell, int column)
        {
            if (cell != null && cell.CellType != null) return cell.CellType;
            if (column >= 0 && column < this.columns.Count) return this.columns[column].CellType;
            return null;
        }

        internal static string Format(BaseCellType cellType, object value)
        {
            if (cellType != null) return cellType.Format(value);
            if (value == null || value is DBNull) return "";
            return System.Convert.ToString(value);
        }

        internal bool IsEditable(int row, int column)
        {
            if (this.OperationMode != OperationMode.Normal && this.OperationMode != OperationMode.RowMode) return false;
            if (row < 0 || row >= this.rows.Count) return false;
            Cell cell;
            if (this.rows[row].cells.TryGetValue(column, out cell)) return !cell.Locked;
            return !this.rows[row].Locked && !(column < this.columns.Count && this.columns[column].Locked);
        }

        /// <summary>
        /// 点击列头排序（列的 AllowAutoSort 为 true 时）
        /// </summary>
        internal void SortRows(int column, bool ascending)
        {
            this.EnsureBound();
            List<KeyValuePair<string, Row>> keyed = new List<KeyValuePair<string, Row>>();
            for (int i = 0; i < this.rows.Count; i++) keyed.Add(new KeyValuePair<string, Row>(this.TextAt(i, column), this.rows[i]));
            Comparison<string> compare = delegate(string a, string b)
            {
                decimal da, db;
                if (decimal.TryParse(a, out da) && decimal.TryParse(b, out db)) return da.CompareTo(db);
                return string.Compare(a, b, StringComparison.CurrentCulture);
            };
            IEnumerable<KeyValuePair<string, Row>> sorted = ascending
                ? keyed.OrderBy(k => k.Key, Comparer<string>.Create(compare))
                : keyed.OrderByDescending(k => k.Key, Comparer<string>.Create(compare));
            List<Row> result = sorted.Select(k => k.Value).ToList();
            this.rows.Clear();
            this.rows.AddRange(result);
            this.Changed();
        }

        #endregion

        #region 数据绑定

        private void Unbind()
        {
            if (this.boundList != null) this.boundList.ListChanged -= this.boundList_ListChanged;
            this.boundList = null;
            this.bindDirty = false;
            this.boundRows.Clear();
            foreach (Column c in this.columns) c.descriptor = null;
        }

        private void Bind()
        {
            this.Unbind();
            if (this.dataSource == null)
            {
                foreach (Row r in this.rows) r.dataItem = null;
                this.Changed();
                return;
            }
            this.boundList = this.GetList() as IBindingList;
            if (this.boundList != null) this.boundList.ListChanged += this.boundList_ListChanged;
            this.bindDirty = true;
            this.EnsureBound();
            this.Changed();
        }

        private void boundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged) this.bindDirty = true;
            this.Changed();
        }

        /// <summary>
        /// 数据源变化后重新生成行（同一数据行保留其行对象：颜色、Tag）和列（同名字段保留列的宽度、显示）
        /// </summary>
        internal void EnsureBound()
        {
            if (!this.bindDirty || this.dataSource == null) return;
            this.bindDirty = false;

            IList list = this.GetList();
            PropertyDescriptorCollection props = PropertiesOf(list);

            if (this.AutoGenerateColumns)
            {
                Dictionary<string, Column> old = new Dictionary<string, Column>();
                foreach (Column c in this.columns)
                {
                    if (!string.IsNullOrEmpty(c.DataField) && !old.ContainsKey(c.DataField)) old[c.DataField] = c;
                }
                this.columns.Clear();
                foreach (PropertyDescriptor pd in props)
                {
                    Column c;
                    if (!old.TryGetValue(pd.Name, out c))
                    {
                        c = new Column(this);
                        c.dataField = pd.Name;
                        c.label = pd.Name;
                    }
                    c.descriptor = pd;
                    this.columns.Add(c);
                }
            }
            else
            {
                foreach (Column c in this.columns)
                {
                    c.descriptor = string.IsNullOrEmpty(c.DataField) ? null : props.Find(c.DataField, true);
                }
            }

            this.rows.Clear();
            if (list != null)
            {
                foreach (object item in list)
                {
                    Row r;
                    object key = KeyOf(item);
                    if (!this.boundRows.TryGetValue(key, out r))
                    {
                        r = new Row(this);
                        this.boundRows[key] = r;
                    }
                    r.dataItem = item;
                    this.rows.Add(r);
                }
            }
            if (this.boundRows.Count > this.rows.Count)
            {
                List<object> gone = new List<object>();
                foreach (object key in this.boundRows.Keys)
                {
                    System.Data.DataRow dr = key as System.Data.DataRow;
                    if (dr != null && dr.RowState == System.Data.DataRowState.Detached) gone.Add(key);
                }
                foreach (object key in gone) this.boundRows.Remove(key);
            }
            this.activeRowIndex = this.ClampRow(this.activeRowIndex);
        }

        /// <summary>
        /// 数据源对应的列表：DataSet 取 DataMember 表（无则第一个表），DataTable 取其默认视图
        /// </summary>
        private IList GetList()
        {
            object source = this.dataSource;
            System.Data.DataSet ds = source as System.Data.DataSet;
            if (ds != null)
            {
                if (!string.IsNullOrEmpty(this.dataMember) && ds.Tables.Contains(this.dataMember)) source = ds.Tables[this.dataMember];
                else if (ds.Tables.Count > 0) source = ds.Tables[0];
                else return null;
            }
            IListSource listSource = source as IListSource;
            if (listSource != null) return listSource.GetList();
            return source as IList;
        }

        private static PropertyDescriptorCollection PropertiesOf(IList list)
        {
            ITypedList typed = list as ITypedList;
            if (typed != null) return typed.GetItemProperties(null);
            if (list != null && list.Count > 0 && list[0] != null) return TypeDescriptor.GetProperties(list[0]);
            return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        private static object KeyOf(object item)
        {
            System.Data.DataRowView drv = item as System.Data.DataRowView;
            return drv != null ? (object)drv.Row : item;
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
        public ColumnHeader()
        {
            this.DefaultStyle = new StyleInfo();
            this.Visible = true;
        }

        public StyleInfo DefaultStyle { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>
    /// 行头（显示行号）
    /// </summary>
    public class RowHeader
    {
        internal RowHeader(SheetView sheet)
        {
            this.DefaultStyle = new StyleInfo();
            this.Visible = true;
            List<Column> list = new List<Column>();
            Column c = new Column(sheet);
            c.width = 40F;
            list.Add(c);
            this.Columns = new Columns(sheet, list);
        }

        public StyleInfo DefaultStyle { get; set; }
        public bool Visible { get; set; }
        public Columns Columns { get; private set; }
    }

    /// <summary>
    /// 行
    /// </summary>
    public class Row
    {
        internal readonly SheetView sheet;
        internal readonly Dictionary<int, Cell> cells = new Dictionary<int, Cell>();
        internal object dataItem;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;
        private bool? locked;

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

        public Color BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; this.sheet.Changed(); }
        }

        public bool Locked
        {
            get { return this.locked ?? this.sheet.DefaultStyle.Locked; }
            set { this.locked = value; }
        }

        internal bool LockedSet { get { return this.locked.HasValue; } }
        internal bool LockedValue { get { return this.locked.GetValueOrDefault(); } }
    }

    /// <summary>
    /// 列
    /// </summary>
    public class Column
    {
        internal readonly SheetView sheet;
        internal PropertyDescriptor descriptor;
        internal string label;
        internal string dataField;
        internal float width = 60F;
        private bool visible = true;
        private bool? locked;
        private BaseCellType cellType;

        internal Column(SheetView sheet)
        {
            this.sheet = sheet;
            this.Resizable = true;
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

        public bool Locked
        {
            get { return this.locked ?? this.sheet.DefaultStyle.Locked; }
            set { this.locked = value; }
        }

        public BaseCellType CellType
        {
            get { return this.cellType; }
            set { this.cellType = value; this.sheet.Changed(); }
        }

        /// <summary>
        /// 绑定的字段名
        /// </summary>
        public string DataField
        {
            get { return this.dataField ?? ""; }
            set { this.dataField = value; }
        }

        public bool AllowAutoSort { get; set; }
        public bool Resizable { get; set; }
        public object Tag { get; set; }

        internal string ShownLabel(int index)
        {
            if (this.label != null) return this.label;
            string s = "";
            int n = index;
            do
            {
                s = (char)('A' + n % 26) + s;
                n = n / 26 - 1;
            } while (n >= 0);
            return s;
        }
    }

    /// <summary>
    /// 单元格
    /// </summary>
    public class Cell
    {
        private readonly Row row;
        private readonly int column;
        private object value;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;
        private bool? locked;
        private BaseCellType cellType;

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
            get { return this.row == null ? this.value : this.row.sheet.ValueAt(this.row, this.column, this.value); }
            set
            {
                if (this.row == null) return;
                if (!this.row.sheet.SetBoundValue(this.row, this.column, value)) this.value = value;
                this.row.sheet.Changed();
            }
        }

        /// <summary>
        /// 按单元格类型显示的文字；赋值时按单元格类型转成值
        /// </summary>
        public string Text
        {
            get
            {
                BaseCellType ct = this.row == null ? this.cellType : this.row.sheet.CellTypeOf(this, this.column);
                return SheetView.Format(ct, this.Value);
            }
            set
            {
                BaseCellType ct = this.row == null ? this.cellType : this.row.sheet.CellTypeOf(this, this.column);
                this.Value = ct != null ? ct.Parse(value ?? "") : value ?? "";
            }
        }

        public object Tag { get; set; }

        public BaseCellType CellType
        {
            get { return this.cellType; }
            set { this.cellType = value; if (this.row != null) this.row.sheet.Changed(); }
        }

        public bool Locked
        {
            get
            {
                if (this.locked.HasValue) return this.locked.Value;
                if (this.row == null) return false;
                if (this.row.LockedSet) return this.row.LockedValue;
                SheetView s = this.row.sheet;
                return this.column < s.columns.Count ? s.columns[this.column].Locked : s.DefaultStyle.Locked;
            }
            set { this.locked = value; }
        }

        public Color ForeColor
        {
            get { return this.foreColor; }
            set { this.foreColor = value; if (this.row != null) this.row.sheet.Changed(); }
        }

        public Color BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; if (this.row != null) this.row.sheet.Changed(); }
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
            get { return this.Get(row); }
        }

        public Row Get(int row)
        {
            this.sheet.EnsureBound();
            return this.sheet.rows[row];
        }

        /// <summary>
        /// 在 row 处插入 count 个空行
        /// </summary>
        public void Add(int row, int count)
        {
            this.sheet.EnsureBound();
            for (int i = 0; i < count; i++) this.sheet.rows.Insert(row, new Row(this.sheet));
            this.sheet.Changed();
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
        /// 列的默认设置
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

        /// <summary>
        /// 行超出范围时给一个不属于表单的空单元格
        /// </summary>
        public Cell this[int row, int column]
        {
            get { return this.Get(row, column); }
        }

        public Cell Get(int row, int column)
        {
            this.sheet.EnsureBound();
            if (row < 0 || row >= this.sheet.rows.Count || column < 0) return new Cell(null, column);
            Row r = this.sheet.rows[row];
            Cell cell;
            if (!r.cells.TryGetValue(column, out cell))
            {
                cell = new Cell(r, column);
                r.cells[column] = cell;
            }
            return cell;
        }
    }
}
