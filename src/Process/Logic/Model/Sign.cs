/*
 * Carries the state of one operator's sign-in and sign-out with the insurance centre. It holds the
 * centre's and HIS transaction numbers for each step, the operator, the two operation
 * environments, the online and signed-in flags, the MAC address and a data packet. It is a plain
 * serializable holder with no behaviour beyond normalising null strings and building a log line.
 * String setters turn null into an empty string, while the object-typed setters store whatever
 * they get, so ToString depends on Oper and SignInOper being set.
 */
using System;
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.Base;

namespace SyleLor.Process.Logic.Model
{
    /// <summary>
    /// [类型名]：医保签到信息
    /// [功能描述]：操作员在医保中心的签到、签退交易信息
    /// </summary>
    [Serializable]
    public class Sign
    {
        #region 变量

        /// <summary>
        /// 签到操作员
        /// </summary>
        private NeuObject oper = new NeuObject();

        /// <summary>
        /// 签到交易流水号（中心返回）
        /// </summary>
        private string signinBizSeqNO = string.Empty;

        /// <summary>
        /// 签到业务周期号（中心返回，以后各交易报文头的签到序列号）
        /// </summary>
        private string signinBizCycleNO = string.Empty;

        /// <summary>
        /// 是否联网
        /// </summary>
        private bool isOnline = false;

        /// <summary>
        /// 是否已经签到（未签退）
        /// </summary>
        private bool isSignIn = false;

        /// <summary>
        /// 签到操作环境（签到时间）
        /// </summary>
        private OperEnvironment signInOper = new OperEnvironment();

        /// <summary>
        /// 签退操作环境（签退时间）
        /// </summary>
        private OperEnvironment signOutOper = new OperEnvironment();

        /// <summary>
        /// 签退交易流水号
        /// </summary>
        private string signoutBizSeqNO = string.Empty;

        /// <summary>
        /// 签退业务周期号
        /// </summary>
        private string signoutBizCycleNO = string.Empty;

        /// <summary>
        /// 签到HIS交易流水号
        /// </summary>
        private string signinHISBizSeqNO = string.Empty;

        /// <summary>
        /// 签退HIS交易流水号
        /// </summary>
        private string signoutHISBizSeqNO = string.Empty;

        /// <summary>
        /// 签到时使用的MAC地址
        /// </summary>
        private string macAddress = string.Empty;

        /// <summary>
        /// 签到数据包
        /// </summary>
        private string users = string.Empty;

        #endregion

        #region 属性

        /// <summary>
        /// 签到操作员
        /// </summary>
        public NeuObject Oper
        {
            get { return this.oper; }
            // Null is stored unchanged here, unlike the string properties; ToString reads Oper.ID
            // and would then throw a NullReferenceException.
            set { this.oper = value; }
        }

        /// <summary>
        /// 签到交易流水号（中心返回）
        /// </summary>
        public string SigninBizSeqNO
        {
            get { return this.signinBizSeqNO; }
            // A null value is stored as an empty string, and the field starts empty, so this
            // getter never returns null; every string property in this class follows the same
            // rule.
            set { this.signinBizSeqNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 签到业务周期号（中心返回，以后各交易报文头的签到序列号）
        /// </summary>
        public string SigninBizCycleNO
        {
            get { return this.signinBizCycleNO; }
            set { this.signinBizCycleNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 是否联网
        /// </summary>
        public bool IsOnline
        {
            get { return this.isOnline; }
            set { this.isOnline = value; }
        }

        /// <summary>
        /// 是否已经签到（未签退）
        /// </summary>
        public bool IsSignIn
        {
            get { return this.isSignIn; }
            // ToString writes this flag as 1 when true and 0 when false; the class has no sign-out
            // step of its own, so callers must reset it themselves.
            set { this.isSignIn = value; }
        }

        /// <summary>
        /// 签到操作环境（签到时间）
        /// </summary>
        public OperEnvironment SignInOper
        {
            get { return this.signInOper; }
            // Null is accepted here, but ToString formats SignInOper.OperTime, so a null
            // environment makes ToString throw.
            set { this.signInOper = value; }
        }

        /// <summary>
        /// 签退操作环境（签退时间）
        /// </summary>
        public OperEnvironment SignOutOper
        {
            get { return this.signOutOper; }
            // Not read by ToString; sign-out details never appear in the log line.
            set { this.signOutOper = value; }
        }

        /// <summary>
        /// 签退交易流水号
        /// </summary>
        public string SignoutBizSeqNO
        {
            get { return this.signoutBizSeqNO; }
            set { this.signoutBizSeqNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 签退业务周期号
        /// </summary>
        public string SignoutBizCycleNO
        {
            get { return this.signoutBizCycleNO; }
            set { this.signoutBizCycleNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 签到HIS交易流水号
        /// </summary>
        public string SigninHISBizSeqNO
        {
            get { return this.signinHISBizSeqNO; }
            set { this.signinHISBizSeqNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 签退HIS交易流水号
        /// </summary>
        public string SignoutHISBizSeqNO
        {
            get { return this.signoutHISBizSeqNO; }
            set { this.signoutHISBizSeqNO = value ?? string.Empty; }
        }

        /// <summary>
        /// 签到时使用的MAC地址
        /// </summary>
        public string MacAddress
        {
            get { return this.macAddress; }
            set { this.macAddress = value ?? string.Empty; }
        }

        /// <summary>
        /// 签到数据包
        /// </summary>
        public string Users
        {
            get { return this.users; }
            set { this.users = value ?? string.Empty; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 签到信息（写日志用）
        /// </summary>
        /// <returns>签到信息</returns>
        public override string ToString()
        {
            // Builds a one-line log entry from the sign-in fields only; sign-out numbers, Users,
            // IsOnline and SignOutOper are left out. The time uses a 24-hour yyyy-MM-dd HH:mm:ss
            // pattern, and empty strings show as empty brackets, so a signed-in operator with no
            // MAC address ends with 是否签到【1】 and MAC地址【】.
            return string.Format("操作员【{0}】签到业务周期号【{1}】签到交易流水号【{2}】签到HIS交易流水号【{3}】是否签到【{4}】签到时间【{5}】MAC地址【{6}】",
                this.Oper.ID, this.SigninBizCycleNO, this.SigninBizSeqNO, this.SigninHISBizSeqNO,
                this.IsSignIn ? "1" : "0", this.SignInOper.OperTime.ToString("yyyy-MM-dd HH:mm:ss"), this.MacAddress);
        }

        #endregion
    }
}
