/*
 * Holds the nodes of a ^-separated transaction request message, reads them from a message with
 * SetFormatString and writes them back with ToString. Every setter stores null as an empty string,
 * so both methods work on the fields without null checks. Parsing is positional: nodes 0 to 6 fill
 * the seven fixed fields, and node 7 goes to DllParam or IsConnect depending on whether it holds a
 * |. ToString reverses this, choosing the tail by whether IsConnect is empty, and neither method
 * touches Name or Memo.
 */
using System;

namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// [类型名]：医保交易入参
    /// [功能描述]：交易入参报文，以 ^ 分隔的节点：
    /// 交易编号^医院编号^操作员编号^签到序列号^HIS业务序列号^中心系统编码^交易参数^联机标志
    /// （平台方式，联机标志之后没有 ^）；
    /// 旧方式以动态库参数结尾：…^交易参数^MAC地址|^。
    /// Name、Memo（继承自 NeuObject）用于回滚后的业务结束处理，不属于报文。
    /// </summary>
    [Serializable]
    public class BizInParam : Neusoft.FrameWork.Models.NeuObject
    {
        #region 常量

        /// <summary>
        /// 报文节点分隔符
        /// </summary>
        private const char NODE_SEPARATOR = '^';

        #endregion

        #region 变量

        /// <summary>
        /// 交易编号
        /// </summary>
        private string processKind = string.Empty;

        /// <summary>
        /// 医院编号
        /// </summary>
        private string hospitalNO = string.Empty;

        /// <summary>
        /// 操作员编号
        /// </summary>
        private string operCode = string.Empty;

        /// <summary>
        /// 签到序列号（业务周期号）
        /// </summary>
        private string bizCycleNO = string.Empty;

        /// <summary>
        /// HIS业务序列号
        /// </summary>
        private string hisBizSeqNO = string.Empty;

        /// <summary>
        /// 中心系统编码
        /// </summary>
        private string sysCode = string.Empty;

        /// <summary>
        /// 交易参数
        /// </summary>
        private string parameter = string.Empty;

        /// <summary>
        /// 动态库参数（旧方式报文尾：MAC地址|）
        /// </summary>
        private string dllParam = string.Empty;

        /// <summary>
        /// 联机标志（平台方式报文尾：1 联机）
        /// </summary>
        private string isConnect = string.Empty;

        #endregion

        #region 属性

        /// <summary>
        /// 交易编号
        /// </summary>
        public string ProcessKind
        {
            get { return this.processKind; }
            // Null becomes an empty string here and in each other setter of this class.
            set { this.processKind = value ?? string.Empty; }
        }

        /// <summary>
        /// 医院编号
        /// </summary>
        public string HospitalNO
        {
            get { return this.hospitalNO; }
            set { this.hospitalNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string OperCode
        {
            get { return this.operCode; }
            set { this.operCode = value ?? string.Empty; }
        }

        /// <summary>
        /// 签到序列号（业务周期号）
        /// </summary>
        public string BizCycleNO
        {
            get { return this.bizCycleNO; }
            set { this.bizCycleNO = value ?? string.Empty; }
        }

        /// <summary>
        /// HIS业务序列号
        /// </summary>
        public string HISBizSeqNO
        {
            get { return this.hisBizSeqNO; }
            set { this.hisBizSeqNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 中心系统编码
        /// </summary>
        public string SysCode
        {
            get { return this.sysCode; }
            set { this.sysCode = value ?? string.Empty; }
        }

        /// <summary>
        /// 交易参数（字段以 | 分隔，多条记录以 $ 分隔）
        /// </summary>
        public string Parameter
        {
            get { return this.parameter; }
            set { this.parameter = value ?? string.Empty; }
        }

        /// <summary>
        /// 动态库参数（旧方式报文尾：MAC地址|）
        /// </summary>
        public string DllParam
        {
            get { return this.dllParam; }
            set { this.dllParam = value ?? string.Empty; }
        }

        /// <summary>
        /// 联机标志（平台方式报文尾：1 联机）
        /// </summary>
        public string IsConnect
        {
            get { return this.isConnect; }
            set { this.isConnect = value ?? string.Empty; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 解析交易入参报文，设置各节点（不改变 Name、Memo）。
        /// 第8个节点含 | 时为动态库参数（旧方式），否则为联机标志（平台方式）；缺少的节点置为空串。
        /// </summary>
        /// <param name="formatString">交易入参报文</param>
        public void SetFormatString(string formatString)
        {
            // A null message is treated as empty; splitting an empty string gives one empty node,
            // so every field ends up empty. A ^ inside a node value would shift all later nodes,
            // so Parameter must not contain one.
            string[] nodes = (formatString ?? string.Empty).Split(NODE_SEPARATOR);

            // Nodes are read by fixed position; GetNode returns empty for any position past the
            // end, so a short message leaves the trailing fields empty instead of throwing.
            this.ProcessKind = GetNode(nodes, 0);
            this.HospitalNO = GetNode(nodes, 1);
            this.OperCode = GetNode(nodes, 2);
            this.BizCycleNO = GetNode(nodes, 3);
            this.HISBizSeqNO = GetNode(nodes, 4);
            this.SysCode = GetNode(nodes, 5);
            this.Parameter = GetNode(nodes, 6);

            // For an old-style message such as A^B^C^D^E^F^P^mac|^ the split gives nine nodes,
            // node 7 being mac| and node 8 an empty string that is ignored; for a platform message
            // ending ^1, node 7 is 1.
            string tail = GetNode(nodes, 7);
            bool isDllParam = tail.IndexOf('|') >= 0;
            // Exactly one of the two tail fields is set and the other is cleared, so a value left
            // from an earlier parse on the same object does not survive.
            this.DllParam = isDllParam ? tail : string.Empty;
            this.IsConnect = isDllParam ? string.Empty : tail;
        }

        /// <summary>
        /// 生成交易入参报文：
        /// 有联机标志时为 交易编号^医院编号^操作员编号^签到序列号^HIS业务序列号^中心系统编码^交易参数^联机标志，
        /// 否则为 …^交易参数^动态库参数^
        /// </summary>
        /// <returns>交易入参报文</returns>
        public override string ToString()
        {
            // The seven fixed nodes are joined and a ^ appended; empty fields keep their slot, so
            // an object with all seven empty gives seven ^ in a row.
            string head = string.Join(NODE_SEPARATOR.ToString(), this.ProcessKind, this.HospitalNO, this.OperCode, this.BizCycleNO,
                this.HISBizSeqNO, this.SysCode, this.Parameter) + NODE_SEPARATOR;

            // A non-empty IsConnect wins and DllParam is then left out even if set. Otherwise
            // DllParam plus a closing ^ is appended, so mac| gives …^P^mac|^, matching the parsed
            // form, and an empty DllParam ends the message with ^^.
            return string.IsNullOrEmpty(this.IsConnect) ? head + this.DllParam + NODE_SEPARATOR : head + this.IsConnect;
        }

        /// <summary>
        /// 取报文节点，不存在时返回空串
        /// </summary>
        /// <param name="nodes">节点数组</param>
        /// <param name="index">节点索引</param>
        /// <returns>节点值</returns>
        private static string GetNode(string[] nodes, int index)
        {
            return index < nodes.Length ? nodes[index] : string.Empty;
        }

        #endregion
    }
}
