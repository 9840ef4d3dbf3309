// FarPoint Spread 单元格类型（FarPoint.Win.Spread.CellType）的替身：单元格如何显示值、如何把输入的文字变成值。
using System;
using System.Globalization;

namespace FarPoint.Win.Spread.CellType
{
    /// <summary>
    /// 单元格类型基类：Format 把值显示为文本，Parse 把输入的文本变成值
    /// </summary>
    public abstract class BaseCellType
    {
        internal virtual string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            return System.Convert.ToString(value);
        }

        internal virtual object Parse(string text)
        {
            return text;
        }

        internal virtual bool RightAligned { get { return false; } }
    }

    /// <summary>
    /// 文本单元格
    /// </summary>
    public class TextCellType : BaseCellType
    {
    }

    /// <summary>
    /// 数字单元格：默认两位小数，靠右
    /// </summary>
    public class NumberCellType : BaseCellType
    {
        private int decimalPlaces = 2;

        public int DecimalPlaces
        {
            get { return this.decimalPlaces; }
            set { this.decimalPlaces = value; }
        }

        internal override string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            decimal d;
            if (value is IConvertible && !(value is string) && !(value is DateTime) && !(value is bool))
            {
                try { d = System.Convert.ToDecimal(value); }
                catch { return base.Format(value); }
            }
            else if (!decimal.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
            {
                return base.Format(value);
            }
            return d.ToString("F" + this.decimalPlaces, CultureInfo.InvariantCulture);
        }

        internal override object Parse(string text)
        {
            decimal d;
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return d;
            return text;
        }

        internal override bool RightAligned { get { return true; } }
    }

    /// <summary>
    /// 日期时间显示格式
    /// </summary>
    public enum DateTimeFormat { ShortDate, LongDate, TimeOnly, ShortDateWithTime, UserDefined }

    /// <summary>
    /// 日期时间单元格
    /// </summary>
    public class DateTimeCellType : BaseCellType
    {
        private DateTimeFormat dateTimeFormat = DateTimeFormat.ShortDate;

        public DateTimeFormat DateTimeFormat
        {
            get { return this.dateTimeFormat; }
            set { this.dateTimeFormat = value; }
        }

        internal override string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            DateTime dt;
            if (value is DateTime) dt = (DateTime)value;
            else if (!DateTime.TryParse(value.ToString(), out dt)) return base.Format(value);
            switch (this.dateTimeFormat)
            {
                case DateTimeFormat.TimeOnly: return dt.ToString("HH:mm:ss");
                case DateTimeFormat.ShortDateWithTime: return dt.ToString("yyyy-MM-dd HH:mm:ss");
                case DateTimeFormat.LongDate: return dt.ToString("yyyy年M月d日");
                default: return dt.ToString("yyyy-MM-dd");
            }
        }

        internal override object Parse(string text)
        {
            DateTime dt;
            if (DateTime.TryParse(text, out dt)) return dt;
            return text;
        }
    }
}
