// 东软 HIS 框架的公共函数替身（NConvert、Function、Public.String）：只含 src/ 调用的成员。
using System;
using System.IO;
using System.Text;

namespace Neusoft.FrameWork.Function
{
    /// <summary>
    /// 宽松的类型转换：转换失败时返回默认值
    /// </summary>
    public static class NConvert
    {
        public static decimal ToDecimal(object o)
        {
            decimal d;
            return o != null && decimal.TryParse(o.ToString().Trim(), out d) ? d : 0m;
        }

        public static int ToInt32(object o)
        {
            decimal d = ToDecimal(o);
            return (int)d;
        }

        public static DateTime ToDateTime(object o)
        {
            if (o is DateTime) return (DateTime)o;
            DateTime dt;
            string s = o == null ? "" : o.ToString().Trim();
            string[] formats = { "yyyyMMddHHmmss", "yyyyMMdd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };
            if (DateTime.TryParseExact(s, formats, null, System.Globalization.DateTimeStyles.None, out dt)) return dt;
            return DateTime.TryParse(s, out dt) ? dt : DateTime.MinValue;
        }

        public static bool ToBoolean(object o)
        {
            if (o == null) return false;
            if (o is bool) return (bool)o;
            string s = o.ToString().Trim();
            bool b;
            if (bool.TryParse(s, out b)) return b;
            return s == "1";
        }
    }
}

namespace Neusoft.FrameWork.Public
{
    public static class String
    {
        /// <summary>
        /// 按小数位数四舍五入
        /// </summary>
        public static decimal FormatNumber(decimal d, int digits)
        {
            return Math.Round(d, digits, MidpointRounding.AwayFromZero);
        }
    }
}

namespace Neusoft.FrameWork.WinForms.Classes
{
    public static partial class Function
    {
        private static string currentPath;

        /// <summary>
        /// 程序目录（以 \ 结尾的路径由调用方拼接）
        /// </summary>
        public static string CurrentPath
        {
            get { return currentPath ?? AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); }
            set { currentPath = value; }
        }

        /// <summary>
        /// 读 INI 文件的键值；路径中的 \ 当作目录分隔符
        /// </summary>
        public static string ReadPrivateProfile(string section, string key, string path)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path)) return "";
            string current = "";
            foreach (string raw in File.ReadAllLines(path, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return "";
        }
    }
}
