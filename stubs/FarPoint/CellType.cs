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
    /// 数字单元格：两位小数，靠右
    /// </summary>
    public class NumberCellType : BaseCellType
    {
        internal override string Format(object value)
        {
            if (value == null) return "";
            try
            {
                return System.Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("F2", CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return base.Format(value);
            }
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
    public enum DateTimeFormat { ShortDate, TimeOnly }

    /// <summary>
    /// 日期时间单元格：ShortDate 为 yyyy-MM-dd，TimeOnly 为 HH:mm:ss
    /// </summary>
    public class DateTimeCellType : BaseCellType
    {
        public DateTimeFormat DateTimeFormat { get; set; }

        internal override string Format(object value)
        {
            DateTime dt;
            if (value is DateTime) dt = (DateTime)value;
            else if (value == null || !DateTime.TryParse(value.ToString(), out dt)) return base.Format(value);
            // Both patterns here are fixed strings. The library's ShortDate instead follows the
            // short date pattern of the culture in use, so dates here read yyyy-MM-dd on every
            // machine.
            return dt.ToString(this.DateTimeFormat == DateTimeFormat.TimeOnly ? "HH:mm:ss" : "yyyy-MM-dd");
        }

        internal override object Parse(string text)
        {
            DateTime dt;
            if (DateTime.TryParse(text, out dt)) return dt;
            return text;
        }
    }
}
