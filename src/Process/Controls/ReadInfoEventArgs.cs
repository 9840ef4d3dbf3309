using System;
using System.Collections.Generic;

namespace SyleLor.Process.Controls
{
    /// <summary>
    /// 读取人员信息事件参数
    /// [功能描述: frmReadInfoChoosen不在窗口内访问医保中心时（IsProcessInner为false），
    /// 由ReadInfoEvent的处理者按入参检索人员信息并填回]
    /// </summary>
    public class ReadInfoEventArgs : EventArgs
    {
        /// <summary>
        /// 检索入参（个人编号、身份证号、家庭编号、险种类型）
        /// </summary>
        public string[] Inparam { get; set; }

        /// <summary>
        /// 检索出的人员信息，每条一行（字段以“|”分隔），未检索时为null
        /// </summary>
        public List<string> PatientInfo { get; set; }

        /// <summary>
        /// 检索结果：成功 0，失败 -1
        /// </summary>
        public int ReturnValue { get; set; }
    }
}
