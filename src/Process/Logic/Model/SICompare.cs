/*
 * Holds one hospital item to be reported in the 3300 item-compare upload as fifteen string fields
 * and turns them into that transaction's parameter text in ToString. Every setter stores null as
 * an empty string, so ToString hands MakeParameter fifteen non-null values. The digit at the end
 * of each field and property name is its position in the argument list ToString passes, from 0 to
 * 14.
 */
using System;

namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// [类型名]：医院项目对照上报信息
    /// [功能描述]：一条待上报医保中心的项目对照（医院项目对照上报 3300）；Memo（继承自 NeuObject）为上传标志，0 未上传
    /// </summary>
    [Serializable]
    public class SICompare : Neusoft.FrameWork.Models.NeuObject
    {
        #region 变量

        /// <summary>
        /// 收费项目种类
        /// </summary>
        private string 收费项目种类0 = string.Empty;

        /// <summary>
        /// 中心编码
        /// </summary>
        private string 中心编码1 = string.Empty;

        /// <summary>
        /// 医院项目内码
        /// </summary>
        private string 医院项目内码2 = string.Empty;

        /// <summary>
        /// 医院项目名称
        /// </summary>
        private string 医院项目名称3 = string.Empty;

        /// <summary>
        /// 定点医疗机构药品剂型
        /// </summary>
        private string 定点医疗机构药品剂型4 = string.Empty;

        /// <summary>
        /// 规格
        /// </summary>
        private string 规格5 = string.Empty;

        /// <summary>
        /// 医院端价格
        /// </summary>
        private string 医院端价格6 = string.Empty;

        /// <summary>
        /// 医院端产地
        /// </summary>
        private string 医院端产地7 = string.Empty;

        /// <summary>
        /// 对照经办人
        /// </summary>
        private string 对照经办人8 = string.Empty;

        /// <summary>
        /// 对照操作时间
        /// </summary>
        private string 对照操作时间9 = string.Empty;

        /// <summary>
        /// 开始日期
        /// </summary>
        private string 开始日期10 = string.Empty;

        /// <summary>
        /// 终止日期
        /// </summary>
        private string 终止日期11 = string.Empty;

        /// <summary>
        /// 收费类别
        /// </summary>
        private string 收费类别12 = string.Empty;

        /// <summary>
        /// 药厂名称
        /// </summary>
        private string 药厂名称13 = string.Empty;

        /// <summary>
        /// 国药准字
        /// </summary>
        private string 国药准字14 = string.Empty;

        #endregion

        #region 属性

        /// <summary>
        /// 收费项目种类
        /// </summary>
        public string P_收费项目种类0
        {
            // Null is stored as an empty string, so an unset field reaches MakeParameter as an
            // empty string rather than null.
            get { return this.收费项目种类0; }
            set { this.收费项目种类0 = value ?? string.Empty; }
        }

        /// <summary>
        /// 中心编码
        /// </summary>
        public string P_中心编码1
        {
            // Passed second to MakeParameter; the argument order in ToString, not this property's
            // place in the class, decides where it lands.
            get { return this.中心编码1; }
            set { this.中心编码1 = value ?? string.Empty; }
        }

        /// <summary>
        /// 医院项目内码
        /// </summary>
        public string P_医院项目内码2
        {
            // Hospital internal code, index 2; no uniqueness or format check is made here, so
            // duplicates are passed on as set.
            get { return this.医院项目内码2; }
            set { this.医院项目内码2 = value ?? string.Empty; }
        }

        /// <summary>
        /// 医院项目名称
        /// </summary>
        public string P_医院项目名称3
        {
            get { return this.医院项目名称3; }
            set { this.医院项目名称3 = value ?? string.Empty; }
        }

        /// <summary>
        /// 定点医疗机构药品剂型
        /// </summary>
        public string P_定点医疗机构药品剂型4
        {
            get { return this.定点医疗机构药品剂型4; }
            set { this.定点医疗机构药品剂型4 = value ?? string.Empty; }
        }

        /// <summary>
        /// 规格
        /// </summary>
        public string P_规格5
        {
            get { return this.规格5; }
            set { this.规格5 = value ?? string.Empty; }
        }

        /// <summary>
        /// 医院端价格
        /// </summary>
        public string P_医院端价格6
        {
            // The price is kept as text; nothing here parses or formats it, so whatever string is
            // set is what ToString passes on.
            get { return this.医院端价格6; }
            set { this.医院端价格6 = value ?? string.Empty; }
        }

        /// <summary>
        /// 医院端产地
        /// </summary>
        public string P_医院端产地7
        {
            get { return this.医院端产地7; }
            set { this.医院端产地7 = value ?? string.Empty; }
        }

        /// <summary>
        /// 对照经办人
        /// </summary>
        public string P_对照经办人8
        {
            get { return this.对照经办人8; }
            set { this.对照经办人8 = value ?? string.Empty; }
        }

        /// <summary>
        /// 对照操作时间
        /// </summary>
        public string P_对照操作时间9
        {
            // Time and date fields are plain strings with no format check in this class; callers
            // decide the text written into the parameter.
            get { return this.对照操作时间9; }
            set { this.对照操作时间9 = value ?? string.Empty; }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string P_开始日期10
        {
            // The start date and the end date after it are stored verbatim; nothing here compares
            // them or requires one to come before the other.
            get { return this.开始日期10; }
            set { this.开始日期10 = value ?? string.Empty; }
        }

        /// <summary>
        /// 终止日期
        /// </summary>
        public string P_终止日期11
        {
            get { return this.终止日期11; }
            set { this.终止日期11 = value ?? string.Empty; }
        }

        /// <summary>
        /// 收费类别
        /// </summary>
        public string P_收费类别12
        {
            get { return this.收费类别12; }
            set { this.收费类别12 = value ?? string.Empty; }
        }

        /// <summary>
        /// 药厂名称
        /// </summary>
        public string P_药厂名称13
        {
            get { return this.药厂名称13; }
            set { this.药厂名称13 = value ?? string.Empty; }
        }

        /// <summary>
        /// 国药准字
        /// </summary>
        public string P_国药准字14
        {
            // Last of the fifteen values, index 14, and the final argument ToString passes.
            get { return this.国药准字14; }
            set { this.国药准字14 = value ?? string.Empty; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 生成医院项目对照上报 3300 的交易参数：15个字段，每个字段后加 |（顺序见 EnumInIndex3300医院项目对照上报）
        /// </summary>
        /// <returns>交易参数</returns>
        public override string ToString()
        {
            // MakeParameter writes its output through the ref argument; if it writes nothing,
            // ToString returns this empty string.
            string result = string.Empty;
            // Arguments go in index order 0 to 14; adding a field or reordering these arguments
            // changes the slot every later value occupies in the 3300 parameter.
            SyleLor.Process.Interface.MakeParameter(SyleLor.Process.Interface.EnumParameterLevel.Three, false, ref result,
                this.P_收费项目种类0, this.P_中心编码1, this.P_医院项目内码2, this.P_医院项目名称3, this.P_定点医疗机构药品剂型4,
                this.P_规格5, this.P_医院端价格6, this.P_医院端产地7, this.P_对照经办人8, this.P_对照操作时间9,
                this.P_开始日期10, this.P_终止日期11, this.P_收费类别12, this.P_药厂名称13, this.P_国药准字14);
            return result;
        }

        #endregion
    }
}
