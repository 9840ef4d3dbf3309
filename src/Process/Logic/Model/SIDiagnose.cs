/*
 * Holds one disease or diagnosis record as 23 string fields, each exposed through a property named
 * after its field with a P_ prefix. The properties only store and return values, with no parsing,
 * trimming or validation, so dates, flags and amounts stay as raw text for callers to interpret.
 * The numeric suffix on each name runs 0 to 22 in declaration order. Several names repeat those in
 * SIServiceItem, but the two classes share no base type, so each one is filled and read
 * separately.
 */
using System;

namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// [Serializable] lets runtime serializers that honor this attribute copy the private fields by
    /// name, so renaming a field changes the serialized form.
    /// </summary>
    [Serializable]
    public class SIDiagnose
    {
        /// <summary>
        /// No field has an initializer, so each getter returns null until its setter runs.
        /// </summary>
        private string 疾病编码0;
        private string 疾病名称1;
        /// <summary>
        /// Start and end times are plain strings, so no date format is enforced, and any check that
        /// the start comes before the end is left to callers.
        /// </summary>
        private string 开始时间2;
        private string 终止时间3;
        /// <summary>
        /// Both mnemonic codes are stored as given; nothing here derives them from the disease
        /// name.
        /// </summary>
        private string 拼音助记码4;
        private string 五笔助记码5;
        /// <summary>
        /// Each flag field accepts any string, including null or empty; no set of allowed values is
        /// checked.
        /// </summary>
        private string 有效标志6;
        private string 工伤使用标志7;
        private string 生育使用标志8;
        private string 疾病种类9;
        private string 病种类别10;
        private string 特病分类11;
        private string 日间病床病种分类12;
        private string 经办人13;
        private string 经办时间14;
        private string 备注15;
        private string 是否使用治疗方案16;
        private string 绑定起付标准标识17;
        private string 离休人员使用标志18;
        private string 是否允许先住院再特病19;
        private string 限额类型20;
        /// <summary>
        /// The limit amount is text, so a value such as "12.50" must be parsed by the caller before
        /// any arithmetic.
        /// </summary>
        private string 限价金额21;
        private string 是否扣起付金额22;
        /// <summary>
        /// Like every property here, the setter assigns the incoming value unchanged and the getter
        /// returns the stored reference, so two reads after one write give the same string.
        /// </summary>
        public string P_疾病编码0
        {
            get
            {
                return 疾病编码0;
            }
            set
            {
                this.疾病编码0 = value;
            }
        }
        public string P_疾病名称1
        {
            get
            {
                return 疾病名称1;
            }
            set
            {
                this.疾病名称1 = value;
            }
        }
        public string P_开始时间2
        {
            get
            {
                return 开始时间2;
            }
            set
            {
                this.开始时间2 = value;
            }
        }
        public string P_终止时间3
        {
            get
            {
                return 终止时间3;
            }
            set
            {
                this.终止时间3 = value;
            }
        }
        public string P_拼音助记码4
        {
            get
            {
                return 拼音助记码4;
            }
            set
            {
                this.拼音助记码4 = value;
            }
        }
        public string P_五笔助记码5
        {
            get
            {
                return 五笔助记码5;
            }
            set
            {
                this.五笔助记码5 = value;
            }
        }
        public string P_有效标志6
        {
            get
            {
                return 有效标志6;
            }
            set
            {
                this.有效标志6 = value;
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
        public string P_疾病种类9
        {
            get
            {
                return 疾病种类9;
            }
            set
            {
                this.疾病种类9 = value;
            }
        }
        public string P_病种类别10
        {
            get
            {
                return 病种类别10;
            }
            set
            {
                this.病种类别10 = value;
            }
        }
        public string P_特病分类11
        {
            get
            {
                return 特病分类11;
            }
            set
            {
                this.特病分类11 = value;
            }
        }
        public string P_日间病床病种分类12
        {
            get
            {
                return 日间病床病种分类12;
            }
            set
            {
                this.日间病床病种分类12 = value;
            }
        }
        public string P_经办人13
        {
            get
            {
                return 经办人13;
            }
            set
            {
                this.经办人13 = value;
            }
        }
        public string P_经办时间14
        {
            get
            {
                return 经办时间14;
            }
            set
            {
                this.经办时间14 = value;
            }
        }
        public string P_备注15
        {
            get
            {
                return 备注15;
            }
            set
            {
                this.备注15 = value;
            }
        }
        public string P_是否使用治疗方案16
        {
            get
            {
                return 是否使用治疗方案16;
            }
            set
            {
                this.是否使用治疗方案16 = value;
            }
        }
        public string P_绑定起付标准标识17
        {
            get
            {
                return 绑定起付标准标识17;
            }
            set
            {
                this.绑定起付标准标识17 = value;
            }
        }
        public string P_离休人员使用标志18
        {
            get
            {
                return 离休人员使用标志18;
            }
            set
            {
                this.离休人员使用标志18 = value;
            }
        }
        public string P_是否允许先住院再特病19
        {
            get
            {
                return 是否允许先住院再特病19;
            }
            set
            {
                this.是否允许先住院再特病19 = value;
            }
        }
        public string P_限额类型20
        {
            get
            {
                return 限额类型20;
            }
            set
            {
                this.限额类型20 = value;
            }
        }
        /// <summary>
        /// Reading this property returns exactly the text last written; an unparsable amount is not
        /// rejected when it is assigned.
        /// </summary>
        public string P_限价金额21
        {
            get
            {
                return 限价金额21;
            }
            set
            {
                this.限价金额21 = value;
            }
        }
        /// <summary>
        /// The object holds only strings, so copying it field by field through these setters is
        /// enough to duplicate a record.
        /// </summary>
        public string P_是否扣起付金额22
        {
            get
            {
                return 是否扣起付金额22;
            }
            set
            {
                this.是否扣起付金额22 = value;
            }
        }
    }
}
