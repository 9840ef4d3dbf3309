using System;
using System.Runtime.InteropServices;
using System.Text;
using Neusoft.FrameWork.WinForms.Classes;
using SyleLor.Process.Logic;

namespace SyleLor.Process
{
    /// <summary>
    /// [类型名]：医保中心接口
    /// [功能描述]：封装医保中心客户端动态库（SiInterface）的初始化和业务处理函数，
    /// 以及组织、拆分交易报文和读取接口配置文件（HNSIPlatform.INI）的公用方法。
    /// 动态库在 Windows 下为 SiInterface.dll，在 Mono 下为 libSiInterface.so。
    /// </summary>
    public static class Interface
    {
        #region 常量

        /// <summary>
        /// 医保中心客户端动态库名称
        /// </summary>
        private const string SI_DLL_NAME = "SiInterface";

        #endregion

        #region 枚举

        /// <summary>
        /// 报文参数级别，决定各值之后所加的分隔符
        /// </summary>
        public enum EnumParameterLevel
        {
            /// <summary>
            /// 零级：交易报文头各节点，分隔符 ^
            /// </summary>
            Zero = 0,
            /// <summary>
            /// 一级：完整交易报文的各节点，分隔符 ^
            /// </summary>
            One = 1,
            /// <summary>
            /// 二级：报文尾（MAC地址等）和简单入参，分隔符 |
            /// </summary>
            Two = 2,
            /// <summary>
            /// 三级：交易入参的各字段，分隔符 |
            /// </summary>
            Three = 3,
            /// <summary>
            /// 四级：批量下载等查询条件，分隔符 |
            /// </summary>
            Four = 4
        }

        #endregion

        #region 医保中心动态库函数

        /// <summary>
        /// 初始化医保中心连接
        /// </summary>
        /// <param name="errMsg">返回的错误信息（调用方分配缓冲区）</param>
        /// <param name="param1">备用参数1</param>
        /// <param name="param2">备用参数2</param>
        /// <returns>0 成功，其他值失败</returns>
        [DllImport(SI_DLL_NAME, CharSet = CharSet.Ansi)]
        public static extern int INIT(StringBuilder errMsg, string param1, string param2);

        /// <summary>
        /// 医保业务处理
        /// </summary>
        /// <param name="inParam">交易入参报文（BizInParam.ToString()）</param>
        /// <param name="outParam">交易出参报文（成功时为 BizSeqNO^BizCyclyNO^Parameter^，失败时为错误信息）</param>
        /// <returns>0 成功，其他值失败</returns>
        [DllImport(SI_DLL_NAME, CharSet = CharSet.Ansi)]
        public static extern int BUSINESS_HANDLE(string inParam, StringBuilder outParam);

        #endregion

        #region 报文处理

        /// <summary>
        /// 组织交易报文参数：每个值之后加上该级别的分隔符；
        /// isHeadSeparator 为 true 时在最前面也加一个分隔符。
        /// 例：(Three, false, v1, v2) → "v1|v2|"；(Zero, true, "mac|") → "^mac|^"
        /// </summary>
        /// <param name="level">参数级别</param>
        /// <param name="isHeadSeparator">是否在首部加分隔符</param>
        /// <param name="result">组织好的参数串（覆盖原值）</param>
        /// <param name="values">参数值，null 按空串处理</param>
        public static void MakeParameter(EnumParameterLevel level, bool isHeadSeparator, ref string result, params string[] values)
        {
            string separator = level == EnumParameterLevel.Zero || level == EnumParameterLevel.One ? "^" : "|";

            StringBuilder sb = new StringBuilder(isHeadSeparator ? separator : string.Empty);
            foreach (string value in values)
            {
                sb.Append(value).Append(separator);
            }

            result = sb.ToString();
        }

        /// <summary>
        /// 按分隔符拆分字符串；空串或 null 返回空数组，其他情况与 String.Split 相同（保留空字段）
        /// </summary>
        /// <param name="value">要拆分的字符串</param>
        /// <param name="separator">分隔符</param>
        /// <returns>拆分后的数组</returns>
        public static string[] SplitString(string value, char separator)
        {
            if (string.IsNullOrEmpty(value))
            {
                return new string[0];
            }

            return value.Split(separator);
        }

        /// <summary>
        /// 医保中心日期串转换为 HIS 日期串：
        /// yyyyMMdd → yyyy-MM-dd，yyyyMMddHHmmss → yyyy-MM-dd HH:mm:ss；不能识别时原样返回
        /// </summary>
        /// <param name="dateTime">医保中心日期串</param>
        /// <returns>转换后的日期串</returns>
        public static string ConvertDateTime(string dateTime)
        {
            if (string.IsNullOrEmpty(dateTime))
            {
                return string.Empty;
            }

            string value = dateTime.Trim();
            DateTime dt;
            if (value.Length >= 14 && DateTime.TryParseExact(value.Substring(0, 14), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
            if (value.Length >= 8 && DateTime.TryParseExact(value.Substring(0, 8), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt.ToString("yyyy-MM-dd");
            }

            return value;
        }

        #endregion

        #region 接口配置

        /// <summary>
        /// 读取接口流程控制参数（HNSIPlatform.INI 的 [PROCESS_SETTING] 节）
        /// </summary>
        /// <param name="type">控制参数类型</param>
        /// <returns>配置值，没有配置时返回空串</returns>
        public static string QueryControlerInfo(interfaceType type)
        {
            //唯一的控制参数：门诊药品收费与医保上传同步吗
            return Function.ReadPrivateProfile("PROCESS_SETTING", "IS_UPLOAD_IMMEDIATE", Function.CurrentPath + "\\HNSIPlatform.INI");
        }

        #endregion
    }
}
