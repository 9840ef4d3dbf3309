/*
 * Holds one medical service facility catalog record as 23 string fields, each read and written
 * through a P_-prefixed property that only stores and returns the value. No field is parsed or
 * checked, so grades, prices, dates and flags arrive and leave as raw text for callers to
 * interpret. Suffix numbers run 0 to 22 in declaration order. Several names repeat those in
 * SIDiagnose, but the two classes share no base type, so each must be mapped separately.
 */
using System;

namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// Marked [Serializable], so runtime serializers that honor the attribute include the private
    /// fields by name; renaming one changes the serialized shape.
    /// </summary>
    [Serializable]
    public class SIServiceItem
    {
        /// <summary>
        /// No field has an initializer, so every property returns null until it is assigned.
        /// </summary>
        private string 医疗服务设施编码0;
        private string 服务设施名称1;
        private string 拼音助记码2;
        private string 五笔助记码3;
        private string 是否需要审批标志4;
        /// <summary>
        /// Hospital and physician grades are strings, so an ordinal text comparison puts "10"
        /// before "9"; a numeric comparison needs a parse first.
        /// </summary>
        private string 最小医院等级5;
        private string 最小医师等级6;
        private string 工伤使用标志7;
        private string 生育使用标志8;
        private string 备注9;
        /// <summary>
        /// Start and end times carry no format or ordering rule here; a null or empty value is
        /// stored as is.
        /// </summary>
        private string 开始时间10;
        private string 终止时间11;
        private string 有效标志12;
        private string 收费类别13;
        private string 收费项目等级14;
        private string 病床等级15;
        /// <summary>
        /// The payment standard and maximum price are text, so a value such as "30.00" must be
        /// parsed by the caller before comparing or summing.
        /// </summary>
        private string 支付标准16;
        private string 最高限价17;
        private string 经办人18;
        private string 经办时间19;
        private string 限制使用范围20;
        /// <summary>
        /// The national catalog code is kept alongside the facility code, with no link or
        /// consistency check between them.
        /// </summary>
        private string 国家目录编码21;
        private string 基本医疗使用标志22;
        /// <summary>
        /// Each setter assigns the incoming string unchanged, including null, and each getter
        /// returns that same reference.
        /// </summary>
        public string P_医疗服务设施编码0
        {
            get
            {
                return 医疗服务设施编码0;
            }
            set
            {
                this.医疗服务设施编码0 = value;
            }
        }
        public string P_服务设施名称1
        {
            get
            {
                return 服务设施名称1;
            }
            set
            {
                this.服务设施名称1 = value;
            }
        }
        public string P_拼音助记码2
        {
            get
            {
                return 拼音助记码2;
            }
            set
            {
                this.拼音助记码2 = value;
            }
        }
        public string P_五笔助记码3
        {
            get
            {
                return 五笔助记码3;
            }
            set
            {
                this.五笔助记码3 = value;
            }
        }
        public string P_是否需要审批标志4
        {
            get
            {
                return 是否需要审批标志4;
            }
            set
            {
                this.是否需要审批标志4 = value;
            }
        }
        public string P_最小医院等级5
        {
            get
            {
                return 最小医院等级5;
            }
            set
            {
                this.最小医院等级5 = value;
            }
        }
        public string P_最小医师等级6
        {
            get
            {
                return 最小医师等级6;
            }
            set
            {
                this.最小医师等级6 = value;
            }
        }
        public string P_工伤使用标志7
        {
            get
            {
                return 工伤使用标志7;
            }
            set
            {
                this.工伤使用标志7 = value;
            }
        }
        public string P_生育使用标志8
        {
            get
            {
                return 生育使用标志8;
            }
            set
            {
                this.生育使用标志8 = value;
            }
        }
        public string P_备注9
        {
            get
            {
                return 备注9;
            }
            set
            {
                this.备注9 = value;
            }
        }
        public string P_开始时间10
        {
            get
            {
                return 开始时间10;
            }
            set
            {
                this.开始时间10 = value;
            }
        }
        public string P_终止时间11
        {
            get
            {
                return 终止时间11;
            }
            set
            {
                this.终止时间11 = value;
            }
        }
        public string P_有效标志12
        {
            get
            {
                return 有效标志12;
            }
            set
            {
                this.有效标志12 = value;
            }
        }
        public string P_收费类别13
        {
            get
            {
                return 收费类别13;
            }
            set
            {
                this.收费类别13 = value;
            }
        }
        public string P_收费项目等级14
        {
            get
            {
                return 收费项目等级14;
            }
            set
            {
                this.收费项目等级14 = value;
            }
        }
        public string P_病床等级15
        {
            get
            {
                return 病床等级15;
            }
            set
            {
                this.病床等级15 = value;
            }
        }
        /// <summary>
        /// An empty or non-numeric standard is accepted at assignment; any error appears only where
        /// a caller parses it.
        /// </summary>
        public string P_支付标准16
        {
            get
            {
                return 支付标准16;
            }
            set
            {
                this.支付标准16 = value;
            }
        }
        public string P_最高限价17
        {
            get
            {
                return 最高限价17;
            }
            set
            {
                this.最高限价17 = value;
            }
        }
        public string P_经办人18
        {
            get
            {
                return 经办人18;
            }
            set
            {
                this.经办人18 = value;
            }
        }
        public string P_经办时间19
        {
            get
            {
                return 经办时间19;
            }
            set
            {
                this.经办时间19 = value;
            }
        }
        public string P_限制使用范围20
        {
            get
            {
                return 限制使用范围20;
            }
            set
            {
                this.限制使用范围20 = value;
            }
        }
        public string P_国家目录编码21
        {
            get
            {
                return 国家目录编码21;
            }
            set
            {
                this.国家目录编码21 = value;
            }
        }
        /// <summary>
        /// The basic medical use flag accepts any string, so its allowed values are set only by the
        /// code that writes and reads it.
        /// </summary>
        public string P_基本医疗使用标志22
        {
            get
            {
                return 基本医疗使用标志22;
            }
            set
            {
                this.基本医疗使用标志22 = value;
            }
        }
    }
}
