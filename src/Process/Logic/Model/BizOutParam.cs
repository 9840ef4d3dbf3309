/*
 * Holds the three nodes of a successful reply message, splits a reply on ^ into them by position
 * and joins them back with a closing ^; every setter stores null as an empty string.
 */
using System;

namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// [类型名]：医保交易出参
    /// [功能描述]：交易成功时的出参报文，以 ^ 分隔的节点：
    /// 业务流水号^业务周期号^交易参数^
    /// </summary>
    [Serializable]
    public class BizOutParam
    {
        #region 常量

        /// <summary>
        /// 报文节点分隔符
        /// </summary>
        private const char NODE_SEPARATOR = '^';

        #endregion

        #region 变量

        /// <summary>
        /// 业务流水号（中心返回的交易流水号）
        /// </summary>
        private string bizSeqNO = string.Empty;

        /// <summary>
        /// 业务周期号
        /// </summary>
        private string bizCyclyNO = string.Empty;

        /// <summary>
        /// 交易参数
        /// </summary>
        private string parameter = string.Empty;

        #endregion

        #region 属性

        /// <summary>
        /// 业务流水号（中心返回的交易流水号）
        /// </summary>
        public string BizSeqNO
        {
            get { return this.bizSeqNO; }
            set { this.bizSeqNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 业务周期号
        /// </summary>
        public string BizCyclyNO
        {
            get { return this.bizCyclyNO; }
            set { this.bizCyclyNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 交易参数（字段以 | 分隔，多条记录以 $ 分隔）
        /// </summary>
        public string Parameter
        {
            get { return this.parameter; }
            set { this.parameter = value ?? string.Empty; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 解析交易出参报文；缺少的节点置为空串
        /// </summary>
        /// <param name="formatString">交易出参报文</param>
        public void SetFormatString(string formatString)
        {
            // A reply such as S^C^P^ splits into four nodes, the last one empty because of the
            // closing ^; that node and any beyond index 2 are ignored.
            string[] nodes = (formatString ?? string.Empty).Split(NODE_SEPARATOR);

            // Missing nodes become empty, so a null or empty reply clears all three fields.
            this.BizSeqNO = nodes.Length > 0 ? nodes[0] : string.Empty;
            this.BizCyclyNO = nodes.Length > 1 ? nodes[1] : string.Empty;
            this.Parameter = nodes.Length > 2 ? nodes[2] : string.Empty;
        }

        /// <summary>
        /// 生成交易出参报文：业务流水号^业务周期号^交易参数^
        /// </summary>
        /// <returns>交易出参报文</returns>
        public override string ToString()
        {
            // The closing ^ is always written, so three empty fields give ^^^, and when no field
            // contains ^, parsing the result gives the same three values back.
            return this.BizSeqNO + NODE_SEPARATOR + this.BizCyclyNO + NODE_SEPARATOR + this.Parameter + NODE_SEPARATOR;
        }

        #endregion
    }
}
