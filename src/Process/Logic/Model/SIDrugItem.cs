using System;

namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// [类型名]：医保药品目录项目
    /// [功能描述]：批量数据查询下载 1300 药品信息下载文件的一行（字段顺序见 EnumOutIndex1300批量数据查询下载_药品信息下载文件）
    /// </summary>
    [Serializable]
    public class SIDrugItem
    {
        #region 变量

        /// <summary>
        /// 药品编码
        /// </summary>
        private string 药品编码0 = string.Empty;

        /// <summary>
        /// 中文名称
        /// </summary>
        private string 中文名称1 = string.Empty;

        /// <summary>
        /// 英文名称
        /// </summary>
        private string 英文名称2 = string.Empty;

        /// <summary>
        /// 拼音助记码
        /// </summary>
        private string 拼音助记码3 = string.Empty;

        /// <summary>
        /// 五笔助记码
        /// </summary>
        private string 五笔助记码4 = string.Empty;

        /// <summary>
        /// 收费类别
        /// </summary>
        private string 收费类别5 = string.Empty;

        /// <summary>
        /// 收费项目等级
        /// </summary>
        private string 收费项目等级6 = string.Empty;

        /// <summary>
        /// 处方药标志
        /// </summary>
        private string 处方药标志7 = string.Empty;

        /// <summary>
        /// 药品剂量单位
        /// </summary>
        private string 药品剂量单位8 = string.Empty;

        /// <summary>
        /// 剂型
        /// </summary>
        private string 剂型9 = string.Empty;

        /// <summary>
        /// 每次用量
        /// </summary>
        private string 每次用量10 = string.Empty;

        /// <summary>
        /// 使用频次
        /// </summary>
        private string 使用频次11 = string.Empty;

        /// <summary>
        /// 单位
        /// </summary>
        private string 单位12 = string.Empty;

        /// <summary>
        /// 规格
        /// </summary>
        private string 规格13 = string.Empty;

        /// <summary>
        /// 院内制剂标志
        /// </summary>
        private string 院内制剂标志14 = string.Empty;

        /// <summary>
        /// 定点医疗机构编号
        /// </summary>
        private string 定点医疗机构编号15 = string.Empty;

        /// <summary>
        /// 用法
        /// </summary>
        private string 用法16 = string.Empty;

        /// <summary>
        /// 限定天数
        /// </summary>
        private string 限定天数17 = string.Empty;

        /// <summary>
        /// 药厂名称
        /// </summary>
        private string 药厂名称18 = string.Empty;

        /// <summary>
        /// 国药准字
        /// </summary>
        private string 国药准字19 = string.Empty;

        /// <summary>
        /// 限制使用范围
        /// </summary>
        private string 限制使用范围20 = string.Empty;

        /// <summary>
        /// 是否需要审批标志
        /// </summary>
        private string 是否需要审批标志21 = string.Empty;

        /// <summary>
        /// 限制用药标志
        /// </summary>
        private string 限制用药标志22 = string.Empty;

        /// <summary>
        /// 最小医院等级
        /// </summary>
        private string 最小医院等级23 = string.Empty;

        /// <summary>
        /// 最小医师等级
        /// </summary>
        private string 最小医师等级24 = string.Empty;

        /// <summary>
        /// 工伤使用标志
        /// </summary>
        private string 工伤使用标志25 = string.Empty;

        /// <summary>
        /// 生育使用标志
        /// </summary>
        private string 生育使用标志26 = string.Empty;

        /// <summary>
        /// 开始时间
        /// </summary>
        private string 开始时间27 = string.Empty;

        /// <summary>
        /// 终止时间
        /// </summary>
        private string 终止时间28 = string.Empty;

        /// <summary>
        /// 有效标志
        /// </summary>
        private string 有效标志29 = string.Empty;

        /// <summary>
        /// 备注
        /// </summary>
        private string 备注30 = string.Empty;

        /// <summary>
        /// 经办人
        /// </summary>
        private string 经办人31 = string.Empty;

        /// <summary>
        /// 经办日期
        /// </summary>
        private string 经办日期32 = string.Empty;

        /// <summary>
        /// 基本医疗使用标志
        /// </summary>
        private string 基本医疗使用标志33 = string.Empty;

        /// <summary>
        /// 国家目录编码
        /// </summary>
        private string 国家目录编码34 = string.Empty;

        /// <summary>
        /// 医保自付比例
        /// </summary>
        private string 医保自付比例35 = string.Empty;

        /// <summary>
        /// 中草药管理办法
        /// </summary>
        private string 中草药管理办法36 = string.Empty;

        /// <summary>
        /// 草药单复方标志
        /// </summary>
        private string 草药单复方标志37 = string.Empty;

        /// <summary>
        /// 单处方限制数量
        /// </summary>
        private string 单处方限制数量38 = string.Empty;

        /// <summary>
        /// 一级医院限价
        /// </summary>
        private string 一级医院限价39 = string.Empty;

        /// <summary>
        /// 二级医院限价
        /// </summary>
        private string 二级医院限价40 = string.Empty;

        /// <summary>
        /// 三级医院限价
        /// </summary>
        private string 三级医院限价41 = string.Empty;

        /// <summary>
        /// 工伤收费项目等级
        /// </summary>
        private string 工伤收费项目等级42 = string.Empty;

        /// <summary>
        /// 生育收费项目等级
        /// </summary>
        private string 生育收费项目等级43 = string.Empty;

        /// <summary>
        /// 工伤自付比例
        /// </summary>
        private string 工伤自付比例44 = string.Empty;

        /// <summary>
        /// 生育自付比例
        /// </summary>
        private string 生育自付比例45 = string.Empty;

        #endregion

        #region 属性

        /// <summary>
        /// 药品编码
        /// </summary>
        public string P_药品编码0
        {
            get { return this.药品编码0; }
            set { this.药品编码0 = value ?? string.Empty; }
        }

        /// <summary>
        /// 中文名称
        /// </summary>
        public string P_中文名称1
        {
            get { return this.中文名称1; }
            set { this.中文名称1 = value ?? string.Empty; }
        }

        /// <summary>
        /// 英文名称
        /// </summary>
        public string P_英文名称2
        {
            get { return this.英文名称2; }
            set { this.英文名称2 = value ?? string.Empty; }
        }

        /// <summary>
        /// 拼音助记码
        /// </summary>
        public string P_拼音助记码3
        {
            get { return this.拼音助记码3; }
            set { this.拼音助记码3 = value ?? string.Empty; }
        }

        /// <summary>
        /// 五笔助记码
        /// </summary>
        public string P_五笔助记码4
        {
            get { return this.五笔助记码4; }
            set { this.五笔助记码4 = value ?? string.Empty; }
        }

        /// <summary>
        /// 收费类别
        /// </summary>
        public string P_收费类别5
        {
            get { return this.收费类别5; }
            set { this.收费类别5 = value ?? string.Empty; }
        }

        /// <summary>
        /// 收费项目等级
        /// </summary>
        public string P_收费项目等级6
        {
            get { return this.收费项目等级6; }
            set { this.收费项目等级6 = value ?? string.Empty; }
        }

        /// <summary>
        /// 处方药标志
        /// </summary>
        public string P_处方药标志7
        {
            get { return this.处方药标志7; }
            set { this.处方药标志7 = value ?? string.Empty; }
        }

        /// <summary>
        /// 药品剂量单位
        /// </summary>
        public string P_药品剂量单位8
        {
            get { return this.药品剂量单位8; }
            set { this.药品剂量单位8 = value ?? string.Empty; }
        }

        /// <summary>
        /// 剂型
        /// </summary>
        public string P_剂型9
        {
            get { return this.剂型9; }
            set { this.剂型9 = value ?? string.Empty; }
        }

        /// <summary>
        /// 每次用量
        /// </summary>
        public string P_每次用量10
        {
            get { return this.每次用量10; }
            set { this.每次用量10 = value ?? string.Empty; }
        }

        /// <summary>
        /// 使用频次
        /// </summary>
        public string P_使用频次11
        {
            get { return this.使用频次11; }
            set { this.使用频次11 = value ?? string.Empty; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string P_单位12
        {
            get { return this.单位12; }
            set { this.单位12 = value ?? string.Empty; }
        }

        /// <summary>
        /// 规格
        /// </summary>
        public string P_规格13
        {
            get { return this.规格13; }
            set { this.规格13 = value ?? string.Empty; }
        }

        /// <summary>
        /// 院内制剂标志
        /// </summary>
        public string P_院内制剂标志14
        {
            get { return this.院内制剂标志14; }
            set { this.院内制剂标志14 = value ?? string.Empty; }
        }

        /// <summary>
        /// 定点医疗机构编号
        /// </summary>
        public string P_定点医疗机构编号15
        {
            get { return this.定点医疗机构编号15; }
            set { this.定点医疗机构编号15 = value ?? string.Empty; }
        }

        /// <summary>
        /// 用法
        /// </summary>
        public string P_用法16
        {
            get { return this.用法16; }
            set { this.用法16 = value ?? string.Empty; }
        }

        /// <summary>
        /// 限定天数
        /// </summary>
        public string P_限定天数17
        {
            get { return this.限定天数17; }
            set { this.限定天数17 = value ?? string.Empty; }
        }

        /// <summary>
        /// 药厂名称
        /// </summary>
        public string P_药厂名称18
        {
            get { return this.药厂名称18; }
            set { this.药厂名称18 = value ?? string.Empty; }
        }

        /// <summary>
        /// 国药准字
        /// </summary>
        public string P_国药准字19
        {
            get { return this.国药准字19; }
            set { this.国药准字19 = value ?? string.Empty; }
        }

        /// <summary>
        /// 限制使用范围
        /// </summary>
        public string P_限制使用范围20
        {
            get { return this.限制使用范围20; }
            set { this.限制使用范围20 = value ?? string.Empty; }
        }

        /// <summary>
        /// 是否需要审批标志
        /// </summary>
        public string P_是否需要审批标志21
        {
            get { return this.是否需要审批标志21; }
            set { this.是否需要审批标志21 = value ?? string.Empty; }
        }

        /// <summary>
        /// 限制用药标志
        /// </summary>
        public string P_限制用药标志22
        {
            get { return this.限制用药标志22; }
            set { this.限制用药标志22 = value ?? string.Empty; }
        }

        /// <summary>
        /// 最小医院等级
        /// </summary>
        public string P_最小医院等级23
        {
            get { return this.最小医院等级23; }
            set { this.最小医院等级23 = value ?? string.Empty; }
        }

        /// <summary>
        /// 最小医师等级
        /// </summary>
        public string P_最小医师等级24
        {
            get { return this.最小医师等级24; }
            set { this.最小医师等级24 = value ?? string.Empty; }
        }

        /// <summary>
        /// 工伤使用标志
        /// </summary>
        public string P_工伤使用标志25
        {
            get { return this.工伤使用标志25; }
            set { this.工伤使用标志25 = value ?? string.Empty; }
        }

        /// <summary>
        /// 生育使用标志
        /// </summary>
        public string P_生育使用标志26
        {
            get { return this.生育使用标志26; }
            set { this.生育使用标志26 = value ?? string.Empty; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string P_开始时间27
        {
            get { return this.开始时间27; }
            set { this.开始时间27 = value ?? string.Empty; }
        }

        /// <summary>
        /// 终止时间
        /// </summary>
        public string P_终止时间28
        {
            get { return this.终止时间28; }
            set { this.终止时间28 = value ?? string.Empty; }
        }

        /// <summary>
        /// 有效标志
        /// </summary>
        public string P_有效标志29
        {
            get { return this.有效标志29; }
            set { this.有效标志29 = value ?? string.Empty; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string P_备注30
        {
            get { return this.备注30; }
            set { this.备注30 = value ?? string.Empty; }
        }

        /// <summary>
        /// 经办人
        /// </summary>
        public string P_经办人31
        {
            get { return this.经办人31; }
            set { this.经办人31 = value ?? string.Empty; }
        }

        /// <summary>
        /// 经办日期
        /// </summary>
        public string P_经办日期32
        {
            get { return this.经办日期32; }
            set { this.经办日期32 = value ?? string.Empty; }
        }

        /// <summary>
        /// 基本医疗使用标志
        /// </summary>
        public string P_基本医疗使用标志33
        {
            get { return this.基本医疗使用标志33; }
            set { this.基本医疗使用标志33 = value ?? string.Empty; }
        }

        /// <summary>
        /// 国家目录编码
        /// </summary>
        public string P_国家目录编码34
        {
            get { return this.国家目录编码34; }
            set { this.国家目录编码34 = value ?? string.Empty; }
        }

        /// <summary>
        /// 医保自付比例
        /// </summary>
        public string P_医保自付比例35
        {
            get { return this.医保自付比例35; }
            set { this.医保自付比例35 = value ?? string.Empty; }
        }

        /// <summary>
        /// 中草药管理办法
        /// </summary>
        public string P_中草药管理办法36
        {
            get { return this.中草药管理办法36; }
            set { this.中草药管理办法36 = value ?? string.Empty; }
        }

        /// <summary>
        /// 草药单复方标志
        /// </summary>
        public string P_草药单复方标志37
        {
            get { return this.草药单复方标志37; }
            set { this.草药单复方标志37 = value ?? string.Empty; }
        }

        /// <summary>
        /// 单处方限制数量
        /// </summary>
        public string P_单处方限制数量38
        {
            get { return this.单处方限制数量38; }
            set { this.单处方限制数量38 = value ?? string.Empty; }
        }

        /// <summary>
        /// 一级医院限价
        /// </summary>
        public string P_一级医院限价39
        {
            get { return this.一级医院限价39; }
            set { this.一级医院限价39 = value ?? string.Empty; }
        }

        /// <summary>
        /// 二级医院限价
        /// </summary>
        public string P_二级医院限价40
        {
            get { return this.二级医院限价40; }
            set { this.二级医院限价40 = value ?? string.Empty; }
        }

        /// <summary>
        /// 三级医院限价
        /// </summary>
        public string P_三级医院限价41
        {
            get { return this.三级医院限价41; }
            set { this.三级医院限价41 = value ?? string.Empty; }
        }

        /// <summary>
        /// 工伤收费项目等级
        /// </summary>
        public string P_工伤收费项目等级42
        {
            get { return this.工伤收费项目等级42; }
            set { this.工伤收费项目等级42 = value ?? string.Empty; }
        }

        /// <summary>
        /// 生育收费项目等级
        /// </summary>
        public string P_生育收费项目等级43
        {
            get { return this.生育收费项目等级43; }
            set { this.生育收费项目等级43 = value ?? string.Empty; }
        }

        /// <summary>
        /// 工伤自付比例
        /// </summary>
        public string P_工伤自付比例44
        {
            get { return this.工伤自付比例44; }
            set { this.工伤自付比例44 = value ?? string.Empty; }
        }

        /// <summary>
        /// 生育自付比例
        /// </summary>
        public string P_生育自付比例45
        {
            get { return this.生育自付比例45; }
            set { this.生育自付比例45 = value ?? string.Empty; }
        }

        #endregion
    }
}
