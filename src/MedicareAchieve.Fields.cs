using System.Collections.Generic;

namespace SyleLor
{
    /// <summary>
    /// SyleLor<br></br>
    /// [功能描述: 保险接口具体实现]<br></br>
    /// </summary>
    public partial class MedicareAchieve : Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcare, Neusoft.HISFC.BizProcess.Interface.FeeInterface.IMedcareTranscation
    {
        #region 变量

        /// <summary>
        /// 是否需要初始化线路
        /// </summary>
        private bool isNeedInitSIConnection = true;
        /// <summary>
        /// 是否已经初始化线路
        /// </summary>
        private bool isInitedSIConnection = false;
        /// <summary>
        /// 医院信息对象，用来存放医院信息，包括代号和名称
        /// </summary>
        private Neusoft.FrameWork.Models.NeuObject hospitalInfo = new Neusoft.FrameWork.Models.NeuObject();
        /// <summary>
        /// 医院HIS工作室 目前固定“Neusoft“
        /// </summary>
        private string HISworkname = "Neusoft";
        /// <summary>
        /// 本地管理类(目前个保诊疗库)
        /// </summary>
        private SyleLor.Process.Logic.LocalManager localManager = new SyleLor.Process.Logic.LocalManager();
        /// <summary>
        /// 回退数据链
        /// </summary>
        private List<SyleLor.Process.Logic.Model.BizInParam> rollBackLine = new List<SyleLor.Process.Logic.Model.BizInParam>();
        /// <summary>
        /// 最终数据链
        /// </summary>
        private List<SyleLor.Process.Logic.Model.BizParam> finallyProcessLine = new List<SyleLor.Process.Logic.Model.BizParam>();
        /// <summary>
        /// 是否已经初始化住院病人附加信息录入窗口
        /// </summary>
        bool isInitedInpatientFrmRegInfo = false;
        /// <summary>
        /// 是否已经初始化门诊病人附加信息录入窗口
        /// </summary>
        private bool isInitedOutpatientFrmRegInfo = false;
        /// <summary>
        /// 住院病人附加信息窗口
        /// </summary>
        private SyleLor.Process.Controls.Inpatient.frmRegInfo frmInpatientRegInfo = new SyleLor.Process.Controls.Inpatient.frmRegInfo();
        /// <summary>
        /// 门诊病人附加信息窗口
        /// </summary>
        private SyleLor.Process.Controls.Outpatient.frmRegInfo frmOutpatientRegInfo = new SyleLor.Process.Controls.Outpatient.frmRegInfo();
        /// <summary>
        /// 是否已经初始化读卡窗口
        /// </summary>
        private bool isInitedFrmReadInfoChoosen = false;
        /// <summary>
        /// frmReadInfoChoosen 保险读取数据选择
        /// </summary>
        private SyleLor.Process.Controls.frmReadInfoChoosen frmReadInfoChoosen = new SyleLor.Process.Controls.frmReadInfoChoosen();
        /// <summary>
        /// 错误代码返回值
        /// </summary>
        private string errCode = "0";
        /// <summary>
        /// 错误信息
        /// </summary>
        public string errText = "";
        /// <summary>
        /// 接口管理类，诊疗数据库接口控制类
        /// </summary>
        private Neusoft.HISFC.BizLogic.Fee.Interface siInterfaceManager = new Neusoft.HISFC.BizLogic.Fee.Interface();
        /// <summary>
        /// 收费综合业务类
        /// </summary>
        private Neusoft.HISFC.BizProcess.Integrate.Fee feeIntegrate = new Neusoft.HISFC.BizProcess.Integrate.Fee();
        /// <summary>
        /// 上传标志
        /// </summary>
        private bool isUpload = false;
        /// <summary>
        /// 挂号标识
        /// </summary>
        private bool isReg = false;
        /// <summary>
        /// 读卡还是非读卡
        /// </summary>
        private bool isReadOrNo = false;
        /// <summary>
        /// 是否是非正常线路
        /// </summary>
        private string isConnectValid = "1";
        /// <summary>
        /// 挂号实体
        /// </summary>
        private Neusoft.HISFC.Models.Registration.Register Register = new Neusoft.HISFC.Models.Registration.Register();
        #endregion
    }
}
