/*
 * Holds one record as nine string values in private fields, each read and written unchanged
 * through a matching P_ property. Nothing is parsed, checked or defaulted, so each value stays
 * null until it is set. The serializable attribute makes all nine fields travel with an instance.
 */
using System;

namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// 门诊病种限价表类(YY0010)
    /// </summary>
    [System.Serializable]
    public class SIDiagnoseSet
    {
        #region 域
        // 特病分类
        private string 特病分类0;
        // 医院等级
        private string 医院等级1;
        // 限额类型
        private string 限额类型2;
        // 病种限价金额
        private string 病种限价金额3;
        // 开始时间
        private string 开始时间4;
        // 终止时间
        private string 终止时间5;
        // 经办日期
        private string 经办日期6;
        // 经办人
        private string 经办人7;
        // 统筹区号
        private string 统筹区号8;
        #endregion

        #region 属性
        public string P_特病分类0
        {
            set { 特病分类0 = value; }
            get { return 特病分类0; }
        }
        public string P_医院等级1
        {
            set { 医院等级1 = value; }
            get { return 医院等级1; }
        }
        public string P_限额类型2
        {
            set { 限额类型2 = value; }
            get { return 限额类型2; }
        }
        /// <summary>
        /// The amount is kept as text, so callers must parse it themselves; empty or non-numeric
        /// strings are stored without complaint.
        /// </summary>
        public string P_病种限价金额3
        {
            set { 病种限价金额3 = value; }
            get { return 病种限价金额3; }
        }
        /// <summary>
        /// The start and end times are plain strings, and nothing checks their format or that the
        /// start comes before the end.
        /// </summary>
        public string P_开始时间4
        {
            set { 开始时间4 = value; }
            get { return 开始时间4; }
        }
        public string P_终止时间5
        {
            set { 终止时间5 = value; }
            get { return 终止时间5; }
        }
        public string P_经办日期6
        {
            set { 经办日期6 = value; }
            get { return 经办日期6; }
        }
        public string P_经办人7
        {
            set { 经办人7 = value; }
            get { return 经办人7; }
        }
        /// <summary>
        /// Like every other setter here, this one stores null or empty input as given.
        /// </summary>
        public string P_统筹区号8
        {
            set { 统筹区号8 = value; }
            get { return 统筹区号8; }
        }
        #endregion
    }
}
