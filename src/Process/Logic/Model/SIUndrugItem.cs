using System;

namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// Marked serializable, so runtime serialization writes the private fields below by name.
    /// Renaming or retyping any of them stops older serialized copies from reading back into this
    /// class.
    /// </summary>
    [Serializable]
    public class SIUndrugItem
    {
        #region 域变量

        /// <summary>
        /// Every field is a string and starts as null, so an item built without setting a value
        /// reports null rather than an empty string. The numeric suffix in each name runs from 0 to
        /// 36 without a gap and matches the 序号 in its property's summary. Keep the two in step when
        /// adding or moving a field.
        /// </summary>
        private string 诊疗项目编码0;

        private string 项目名称1;

        private string 拼音助记码2;

        private string 五笔助记码3;

        private string 是否需要审批标志4;

        private string 最小医院等级5;

        private string 最小医师等级6;

        private string 工伤使用标志7;

        private string 生育使用标志8;

        /// <summary>
        /// Dates are kept as text in whatever form the caller supplies. Nothing here parses them or
        /// checks that 开始日期9 comes before 终止日期10.
        /// </summary>
        private string 开始日期9;

        private string 终止日期10;

        private string 有效标志11;

        private string 备注12;

        private string 收费类别13;

        private string 收费项目等级14;

        /// <summary>
        /// Price and limit values stay text, so any arithmetic or comparison has to parse them
        /// first and decide what to do with null, empty or malformed input. Compared as strings,
        /// "100" would sort before "20".
        /// </summary>
        private string 最高限价15;

        private string 单位16;

        private string 生产厂家17;

        private string 限制使用范围18;

        private string 规格19;

        private string 价格20;

        private string 使用单位21;

        private string 经办人22;

        private string 经办日期23;

        /// <summary>
        /// The three self-pay ratios are unparsed text as well. This class does not fix whether
        /// they hold a fraction or a percentage.
        /// </summary>
        private string 医保自付比例24;

        private string 工伤自付比例25;

        private string 生育自付比例26;

        private string 一级医院限价27;

        private string 二级医院限价28;

        private string 三级医院限价29;

        /// <summary>
        /// The outpatient and inpatient markup ratios sit at 30 and 32, with 国家目录编码31 between them.
        /// Field order follows the suffix, not the meaning.
        /// </summary>
        private string 门诊限价上浮比例30;

        private string 国家目录编码31;

        private string 住院限价上浮比例32;

        private string 工伤收费项目等级33;

        private string 生育收费项目等级34;

        private string 特检特制标志35;

        private string 居民使用标志36;

        #endregion

        #region 属性

        /// <summary>
        /// [功能描述: 诊疗项目编码 对应序号0]
        /// </summary>
        public string P_诊疗项目编码0
        {
            // Each accessor stores and returns the value unchanged, with no trimming, null check
            // or validation. The item holds exactly what its filler wrote.
            get { return 诊疗项目编码0; }
            set { 诊疗项目编码0 = value; }
        }

        /// <summary>
        /// [功能描述: 项目名称 对应序号1]
        /// </summary>
        public string P_项目名称1
        {
            get { return 项目名称1; }
            set { 项目名称1 = value; }
        }

        /// <summary>
        /// [功能描述: 拼音助记码 对应序号2]
        /// </summary>
        public string P_拼音助记码2
        {
            get { return 拼音助记码2; }
            set { 拼音助记码2 = value; }
        }

        /// <summary>
        /// [功能描述: 五笔助记码 对应序号3]
        /// </summary>
        public string P_五笔助记码3
        {
            get { return 五笔助记码3; }
            set { 五笔助记码3 = value; }
        }

        /// <summary>
        /// [功能描述: 是否需要审批标志 对应序号4]
        /// </summary>
        public string P_是否需要审批标志4
        {
            get { return 是否需要审批标志4; }
            set { 是否需要审批标志4 = value; }
        }

        /// <summary>
        /// [功能描述: 最小医院等级 对应序号5]
        /// </summary>
        public string P_最小医院等级5
        {
            get { return 最小医院等级5; }
            set { 最小医院等级5 = value; }
        }

        /// <summary>
        /// [功能描述: 最小医师等级 对应序号6]
        /// </summary>
        public string P_最小医师等级6
        {
            get { return 最小医师等级6; }
            set { 最小医师等级6 = value; }
        }

        /// <summary>
        /// [功能描述: 工伤使用标志 对应序号7]
        /// </summary>
        public string P_工伤使用标志7
        {
            get { return 工伤使用标志7; }
            set { 工伤使用标志7 = value; }
        }

        /// <summary>
        /// [功能描述: 生育使用标志 对应序号8]
        /// </summary>
        public string P_生育使用标志8
        {
            get { return 生育使用标志8; }
            set { 生育使用标志8 = value; }
        }

        /// <summary>
        /// [功能描述: 开始日期 对应序号9]
        /// </summary>
        public string P_开始日期9
        {
            get { return 开始日期9; }
            set { 开始日期9 = value; }
        }

        /// <summary>
        /// [功能描述: 终止日期 对应序号10]
        /// </summary>
        public string P_终止日期10
        {
            get { return 终止日期10; }
            set { 终止日期10 = value; }
        }

        /// <summary>
        /// [功能描述: 有效标志 对应序号11]
        /// </summary>
        public string P_有效标志11
        {
            get { return 有效标志11; }
            set { 有效标志11 = value; }
        }

        /// <summary>
        /// [功能描述: 备注 对应序号12]
        /// </summary>
        public string P_备注12
        {
            get { return 备注12; }
            set { 备注12 = value; }
        }

        /// <summary>
        /// [功能描述: 收费类别 对应序号13]
        /// </summary>
        public string P_收费类别13
        {
            get { return 收费类别13; }
            set { 收费类别13 = value; }
        }
        

        /// <summary>
        /// [功能描述: 收费项目等级 对应序号14]
        /// </summary>
        public string P_收费项目等级14
        {
            get { return 收费项目等级14; }
            set { 收费项目等级14 = value; }
        }

        /// <summary>
        /// [功能描述: 最高限价 对应序号15]
        /// </summary>
        public string P_最高限价15
        {
            get { return 最高限价15; }
            set { 最高限价15 = value; }
        }

        /// <summary>
        /// [功能描述: 单位 对应序号16]
        /// </summary>
        public string P_单位16
        {
            get { return 单位16; }
            set { 单位16 = value; }
        }

        /// <summary>
        /// [功能描述: 生产厂家 对应序号17]
        /// </summary>
        public string P_生产厂家17
        {
            get { return 生产厂家17; }
            set { 生产厂家17 = value; }
        }

        /// <summary>
        /// [功能描述: 限制使用范围 对应序号18]
        /// </summary>
        public string P_限制使用范围18
        {
            get { return 限制使用范围18; }
            set { 限制使用范围18 = value; }
        }

        /// <summary>
        /// [功能描述: 规格 对应序号19]
        /// </summary>
        public string P_规格19
        {
            get { return 规格19; }
            set { 规格19 = value; }
        }

        /// <summary>
        /// [功能描述: 价格 对应序号20]
        /// </summary>
        public string P_价格20
        {
            get { return 价格20; }
            set { 价格20 = value; }
        }

        /// <summary>
        /// [功能描述: 使用单位 对应序号21]
        /// </summary>
        public string P_使用单位21
        {
            get { return 使用单位21; }
            set { 使用单位21 = value; }
        }

        /// <summary>
        /// [功能描述: 经办人 对应序号22]
        /// </summary>
        public string P_经办人22
        {
            get { return 经办人22; }
            set { 经办人22 = value; }
        }

        /// <summary>
        /// [功能描述: 经办日期 对应序号23]
        /// </summary>
        public string P_经办日期23
        {
            get { return 经办日期23; }
            set { 经办日期23 = value; }
        }

        /// <summary>
        /// [功能描述: 医保自付比例 对应序号24]
        /// </summary>
        public string P_医保自付比例24
        {
            get { return 医保自付比例24; }
            set { 医保自付比例24 = value; }
        }

        /// <summary>
        /// [功能描述: 工伤自付比例 对应序号25]
        /// </summary>
        public string P_工伤自付比例25
        {
            get { return 工伤自付比例25; }
            set { 工伤自付比例25 = value; }
        }

        /// <summary>
        /// [功能描述: 生育自付比例 对应序号26]
        /// </summary>
        public string P_生育自付比例26
        {
            get { return 生育自付比例26; }
            set { 生育自付比例26 = value; }
        }

        /// <summary>
        /// [功能描述: 一级医院限价 对应序号27]
        /// </summary>
        public string P_一级医院限价27
        {
            get { return 一级医院限价27; }
            set { 一级医院限价27 = value; }
        }

        /// <summary>
        /// [功能描述: 二级医院限价 对应序号28]
        /// </summary>
        public string P_二级医院限价28
        {
            get { return 二级医院限价28; }
            set { 二级医院限价28 = value; }
        }

        /// <summary>
        /// [功能描述: 三级医院限价 对应序号29]
        /// </summary>
        public string P_三级医院限价29
        {
            get { return 三级医院限价29; }
            set { 三级医院限价29 = value; }
        }

        /// <summary>
        /// [功能描述: 门诊限价上浮比例 对应序号30]
        /// </summary>
        public string P_门诊限价上浮比例30
        {
            get { return 门诊限价上浮比例30; }
            set { 门诊限价上浮比例30 = value; }
        }

        /// <summary>
        /// [功能描述: 国家目录编码 对应序号31]
        /// </summary>
        public string P_国家目录编码31
        {
            get { return 国家目录编码31; }
            set { 国家目录编码31 = value; }
        }

        /// <summary>
        /// [功能描述: 住院限价上浮比例 对应序号32]
        /// </summary>
        public string P_住院限价上浮比例32
        {
            get { return 住院限价上浮比例32; }
            set { 住院限价上浮比例32 = value; }
        }

        /// <summary>
        /// [功能描述: 工伤收费项目等级 对应序号33]
        /// </summary>
        public string P_工伤收费项目等级33
        {
            get { return 工伤收费项目等级33; }
            set { 工伤收费项目等级33 = value; }
        }

        /// <summary>
        /// [功能描述: 生育收费项目等级 对应序号34]
        /// </summary>
        public string P_生育收费项目等级34
        {
            get { return 生育收费项目等级34; }
            set { 生育收费项目等级34 = value; }
        }

        /// <summary>
        /// [功能描述: 特检特制标志 对应序号35]
        /// </summary>
        public string P_特检特制标志35
        {
            get { return 特检特制标志35; }
            set { 特检特制标志35 = value; }
        }

        /// <summary>
        /// [功能描述: 居民使用标志 对应序号36]
        /// </summary>
        public string P_居民使用标志36
        {
            get { return 居民使用标志36; }
            set { 居民使用标志36 = value; }
        }
        #endregion
    }
}
