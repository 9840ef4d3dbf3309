/*
 * Looks up insured persons through a social insurance interface by personal number, ID card
 * number, CPU card or magnetic card, lists the records in a spread sheet, and lets the operator
 * pick one before closing with OK. A read runs btReadInfo_Click, then Clear, then ReadInfo, then
 * GetSIPatientInfos. GetSIPatientInfos either raises ReadInfoEvent for an outside handler, or
 * opens the connection once, loads the operator's sign-in data, builds a BizInParam and calls
 * Interface.BUSINESS_HANDLE. Replies are '$'-separated records with '|'-separated fields. A single
 * record goes straight into inPatient.SIMainInfo.Memo and ucPatientInfo1. Several records become
 * grid rows whose Tag keeps the raw record, and double-clicking a row queries again with that
 * row's fields. sysCode, taken from column 29, goes into later request headers. btOK_Click copies
 * the chosen memo into ReadInfoLine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Neusoft.FrameWork.Models;
using Neusoft.FrameWork.WinForms.Classes;
using SyleLor.Process.Logic;
using SyleLor.Process.Logic.Model;

namespace SyleLor.Process.Controls
{
    public partial class frmReadInfoChoosen : Form
    {
        #region 属性

        /// <summary>
        /// 读取信息功能枚举
        /// </summary>
        public enum EnumFunctionType
        {
            /// <summary>
            /// SetFunction maps these values to button states: 读取信息 enables only OK, 修改密码 enables
            /// only the change-password button, and 全功能 enables both. The Load handler picks one
            /// from the form's Tag.
            /// </summary>
            读取信息,
            修改密码,
            全功能
        }
        /// <summary>
        /// 读取入参枚举
        /// </summary>
        public enum EnumInparam
        {
            /// <summary>
            /// ReadInfo and the double-click handler index the list built from this enum by
            /// position. Slot 0 receives the typed text in personal-number mode, slot 1 receives it
            /// in ID-card mode, and slot 3 receives the selected insurance-type ID.
            /// </summary>
            个人编号,
            身份证号,
            家庭编号,
            险种类型
        }

        #region//险种类型
        /// <summary>
        /// The Load handler passes one member of this enum to ConvertEnumToHISArray and fills cmbxz
        /// with the result. The selected item's ID is then sent as request slot 3.
        /// </summary>
        public enum EnumInparamxz
        {
            /// <summary>
            /// 企业基本养老保险
            /// </summary>
            企业基本养老保险 = 110,
            /// <summary>
            /// 机关事业单位养老保险
            /// </summary>
            机关事业单位养老保险 = 120,
            /// <summary>
            /// 失业保险
            /// </summary>
            失业保险 = 210,
            /// <summary>
            /// 职工基本医疗保险
            /// </summary>
            职工基本医疗保险 = 310,
            /// <summary>
            /// 公务员医疗补助
            /// </summary>
            公务员医疗补助 = 320,
            /// <summary>
            /// 离休人员医疗保障
            /// </summary>
            离休人员医疗保障 = 340,
            /// <summary>
            /// 城镇居民基本医疗保险
            /// </summary>
            城镇居民基本医疗保险 = 391,
            /// <summary>
            /// 工伤保险
            /// </summary>
            工伤保险 = 410,
            /// <summary>
            /// 生育保险
            /// </summary>
            生育保险 = 510
        }
        #endregion
        /// <summary>
        /// 读卡时间
        /// </summary>
        public delegate void ReadInfoEventHandle(object sender, Logic.Enum读取基本信息类别 kind, ReadInfoEventArgs args);
        /// <summary>
        /// Backing delegate for ReadInfoEvent. GetSIPatientInfos invokes it only when
        /// IsProcessInner is false. With no subscriber, that path fails with an error text instead
        /// of contacting the interface.
        /// </summary>
        private ReadInfoEventHandle myReadInfo;
        /// <summary>
        /// The explicit accessors only forward to myReadInfo. Subscribers therefore live on the
        /// backing field, which GetSIPatientInfos null-checks before calling.
        /// </summary>
        public event ReadInfoEventHandle ReadInfoEvent
        {
            add
            {
                myReadInfo += value;
            }
            remove
            {
                myReadInfo -= value;
            }
        }

        /// <summary>
        /// Lets the Load handler set the column labels and combo items only the first time the form
        /// loads.
        /// </summary>
        private bool isInited = false;
        /// <summary>
        /// True by default, so reads and password changes call the interface directly. When false,
        /// reads go to ReadInfoEvent and ChangePSW returns 1 without doing anything.
        /// </summary>
        private bool isProcessInner = true;
        /// <summary>
        /// 是否已经初始化连接
        /// </summary>
        private bool isInitedSIConnection = false;
        /// <summary>
        /// The system code placed in the request headers for CPU, ID-card and personal-number reads
        /// and for the CPU password change. It is filled from column 29 of a single result row or
        /// of a double-clicked row, and Clear empties it.
        /// </summary>
        private string sysCode = "";
        /// <summary>
        /// 获取或者设置系统类型
        /// </summary>
        public string SysCode
        {
            get { return sysCode; }
            set { sysCode = value; }
        }
        /// <summary>
        /// InitSIConnectioin fills the ID and Name from the INI file. The ID is the first value of
        /// every request header built in this form.
        /// </summary>
        private NeuObject hospitalInfo = new NeuObject();
        /// <summary>
        /// Supplies the operator's sign-in record, the operator ID for several headers, and the Err
        /// text shown when sign-in lookup fails.
        /// </summary>
        private Logic.LocalManager localManager = new Logic.LocalManager();
        /// <summary>
        /// 是否执行内部业务，供外部业务接管
        /// </summary>
        public bool IsProcessInner
        {
            get { return isProcessInner; }
            set { isProcessInner = value; }
        }

        private EnumFunctionType functionType = EnumFunctionType.读取信息;
        /// <summary>
        /// 窗体功能类型
        /// </summary>
        public EnumFunctionType FunctionType
        {
            get { return functionType; }
            // The setter calls SetFunction at once, so button states follow every assignment. This
            // works before the form is shown because the constructor has already created the
            // buttons.
            set { functionType = value; SetFunction(); }
        }
        /// <summary>
        /// 根据窗体类型设置功能
        /// </summary>
        private void SetFunction()
        {
            // A value outside the three cases leaves both buttons as they were.
            switch (this.functionType)
            {
                case EnumFunctionType.全功能:
                    this.btChangePassword.Enabled = true;
                    this.btOK.Enabled = true;
                    break;
                case EnumFunctionType.读取信息:
                    this.btChangePassword.Enabled = false;
                    this.btOK.Enabled = true;
                    break;
                case EnumFunctionType.修改密码:
                    this.btChangePassword.Enabled = true;
                    this.btOK.Enabled = false;
                    break;
            }
        }
        /// <summary>
        /// Target of every successful read: the raw record string is written to SIMainInfo.Memo and
        /// the object is shown in ucPatientInfo1. Callers may replace it. When it is null, the
        /// single-record path, the double-click path and the confirmation check skip their work.
        /// </summary>
        private Neusoft.HISFC.Models.RADT.PatientInfo inPatient = new Neusoft.HISFC.Models.RADT.PatientInfo();
        /// <summary>
        /// 现医院患者对象
        /// </summary>
        public Neusoft.HISFC.Models.RADT.PatientInfo InPatient
        {
            get { return inPatient; }
            set { inPatient = value; }
        }
        /// <summary>
        /// Registration whose Name is compared with the record's fourth field in btOK_Click when
        /// the check box is ticked.
        /// </summary>
        private Neusoft.HISFC.Models.Registration.Register rOld = new Neusoft.HISFC.Models.Registration.Register();
        /// <summary>
        /// 现挂号信息
        /// </summary>
        public Neusoft.HISFC.Models.Registration.Register ROld
        {
            get { return rOld; }
            set { rOld = value; }
        }
        /// <summary>
        /// Inpatient record whose Name is accepted as a second possible match in btOK_Click, but
        /// only when the shown patient is a PatientInfo.
        /// </summary>
        private Neusoft.HISFC.Models.RADT.PatientInfo patientOld = new Neusoft.HISFC.Models.RADT.PatientInfo();
        /// <summary>
        /// 现医院患者对象
        /// </summary>
        public Neusoft.HISFC.Models.RADT.PatientInfo PatientOld
        {
            get { return patientOld; }
            set { patientOld = value; }
        }

        /// <summary>
        /// Set only by btOK_Click after the confirmation passes, to the memo held by inPatient.
        /// Clear resets it to empty.
        /// </summary>
        private string readInfoLine = "";
        public string ReadInfoLine
        {
            get { return readInfoLine; }
            set { readInfoLine = value; }
        }

        /// <summary>
        /// Read type of the last read that reached the result handling in ReadInfo. A double-click
        /// re-query always sets it to NONE.
        /// </summary>
        private Logic.Enum读取基本信息类别 readInfokind = Logic.Enum读取基本信息类别.NONE;
        /// <summary>
        /// 读取信息类别
        /// </summary>
        public Logic.Enum读取基本信息类别 ReadInfokind
        {
            get { return readInfokind; }
            set { readInfokind = value; }
        }

        #endregion

        #region 方法

        public frmReadInfoChoosen()
        {
            // InitializeComponent creates the controls and wires the Load, button and grid
            // double-click handlers, so FunctionType can be set right after construction.
            InitializeComponent();
        }

        /// <summary>
        /// Accepts the patient shown in ucPatientInfo1. It asks for confirmation using the record's
        /// fourth field and, when the check box is ticked, compares that field with the charging
        /// name. Only then does it close the dialog with OK and ReadInfoLine set.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {

            // ucPatientInfo1 gets a patient only from a single-record read or a successful
            // double-click, so a bare multi-row list stops here.
            if (this.ucPatientInfo1.Patient == null)
            {
                MessageBox.Show("请选择人员信息！");
                return;
            }
            string tempInfo = string.Empty;
            string tempSpot = string.Empty;
            #region 获取配偶姓名
            // The raw record is kept in SIMainInfo.Memo of whichever model is shown. Any type that
            // is not PatientInfo is cast to Register.
            if (this.ucPatientInfo1.Patient is Neusoft.HISFC.Models.RADT.PatientInfo)
            {
                tempInfo = ((Neusoft.HISFC.Models.RADT.PatientInfo)this.ucPatientInfo1.Patient).SIMainInfo.Memo;
            }
            else
            {
                tempInfo = ((Neusoft.HISFC.Models.Registration.Register)this.ucPatientInfo1.Patient).SIMainInfo.Memo;
            }
            // With a blank memo, tempSpot stays empty, the prompt becomes "是否选择？", and with the
            // check on only an empty charging name can match.
            if (tempInfo.Trim() != string.Empty)
            {
                string[] s = Interface.SplitString(tempInfo, '|');
                if (s != null && s.Length > 0)
                {
                    //根据返回顺序，配偶姓名为第4项
                    tempSpot = s[3];
                }
            }
            #endregion
            // Any answer except Yes leaves the dialog open and changes nothing.
            if (MessageBox.Show("是否选择" + tempSpot + "？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }
            //校验收费窗口患者的配偶信息
            #region 校验配偶信息
            if (this.ucPatientInfo1.Patient is Neusoft.HISFC.Models.RADT.PatientInfo)
            {
                if (this.inPatient != null)
                {
                    // The memo is copied into inPatient before the name comparison, so inPatient
                    // already holds the selected record even when the mismatch message returns
                    // early.
                    if (rbcheck.Checked == true)
                    {
                        inPatient.SIMainInfo.Memo = ((Neusoft.HISFC.Models.RADT.PatientInfo)this.ucPatientInfo1.Patient).SIMainInfo.Memo;
                        // It passes if either name matches. For example, rOld.Name "" and
                        // patientOld.Name equal to tempSpot passes. The message joins both names
                        // with no separator.
                        if (rOld.Name != tempSpot && this.patientOld.Name != tempSpot)
                        {
                            MessageBox.Show("收费姓名(" + rOld.Name + this.patientOld.Name + ")跟医保配偶姓名(" + tempSpot + ")不同，请核对！");
                            return;
                        }
                    }
                }
            }
            else if (this.ucPatientInfo1.Patient is Neusoft.HISFC.Models.Registration.Register)
            {
                if (this.inPatient != null)
                {
                    if (rbcheck.Checked == true)
                    {
                        inPatient.SIMainInfo.Memo = ((Neusoft.HISFC.Models.Registration.Register)this.ucPatientInfo1.Patient).SIMainInfo.Memo;
                        // The registration case compares only rOld.Name.
                        if (rOld.Name != tempSpot)
                        {
                            MessageBox.Show("收费姓名(" + rOld.Name + ")跟医保配偶姓名(" + tempSpot + ")不同，请核对！");
                            return;
                        }
                    }
                }
            }
            #endregion
            // With the check box cleared, nothing above touches inPatient, so the memo returned is
            // the one stored by the last read or double-click. Setting DialogResult closes a modal
            // form.
            this.readInfoLine = this.inPatient.SIMainInfo.Memo;
            this.DialogResult = DialogResult.OK;

        }

        private void btClose_Click(object sender, EventArgs e)
        {
            // Explicit Cancel, so a caller using ShowDialog sees the same result as closing the
            // window.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btReadInfo_Click(object sender, EventArgs e)
        {
            // Clear removes the old rows, patient, status and kind, so a failed read cannot leave
            // a stale selection for btOK_Click. It also empties sysCode, so this read's header
            // carries an empty system code until column 29 refills it.
            Clear();
            ReadInfo();
        }

        private void ReadInfo()
        {
            // The failure paths below overwrite this text only where GetSIPatientInfos sets lbInfo
            // or the empty-text check clears it.
            lbInfo.Text = "正在读取...";

            Logic.Enum读取基本信息类别 tempKind = GetReadType();
            // Card modes go on with an empty text box, because their built-in requests do not use
            // the typed value.
            if (tempKind == Logic.Enum读取基本信息类别.NONE || tempKind == Logic.Enum读取基本信息类别.IDCard)
            {
                if (string.IsNullOrEmpty(this.txtSSN.Text.Trim()))
                {
                    MessageBox.Show("无卡人员和身份证检索时需要输入编码。");
                    this.txtSSN.Focus();
                    this.lbInfo.Text = "";
                    return;
                }
            }

            List<string> sline = new List<string>();

            string err = "";
            // CPU and magnetic modes match neither branch below, so the list stays as
            // ConvertEnumToIndexStringList returned it.
            List<string> al = Logic.Convert.ConvertEnumToIndexStringList(EnumInparam.个人编号);
            if (this.rbNONECard.Checked == true)
            {
                // Personal number "A1" with no insurance type selected gives ["A1", "", "", ""].
                // In ID-card mode the number moves to slot 1 instead.
                al[0] = this.txtSSN.Text.Trim();
                al[1] = "";
                al[2] = "";
                al[3] = (this.cmbxz.SelectedItem==null)?"":this.cmbxz.SelectedItem.ID ;
            }
            if (this.rbIDCard.Checked == true)
            {
                al[1] = this.txtSSN.Text.Trim();
                al[0] = "";
                al[2] = "";
                al[3] = (this.cmbxz.SelectedItem == null) ? "" : this.cmbxz.SelectedItem.ID;
            }
            // Returns -1 on failure, 0 after appending records to sline, or whatever ReturnValue
            // the outside handler set.
            int resultValue = GetSIPatientInfos(tempKind, sline, ref err, al.ToArray());

            // An empty result counts as a failure even when the call returned 0, which happens
            // when the reply's parameter part split into nothing.
            if (resultValue == -1 || sline.Count == 0)
            {
                MessageBox.Show("读取信息出错！" + err);
                return;
            }
            else
            {
                // Each record becomes one row holding fields 0 to 41. These positions follow the
                // column labels taken in the Load handler from EnumOutIndex1400个人基本信息及账户信息查询.
                if (sline.Count > 1)
                {
                    //需要进行选择
                    spPatientList_Sheet1.RowCount = 0;
                    foreach (string tempStr in sline)
                    {
                        // The sheet grows one row per record. RowCount - 1 is then the row being
                        // filled.
                        spPatientList_Sheet1.RowCount += 1;
                        string[] tempStrs = Interface.SplitString(tempStr, '|');
                        if (tempStrs != null && tempStrs.Length > 0)
                        {
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 0].Text = tempStrs[0];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 1].Text = tempStrs[1];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 2].Text = tempStrs[2];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 3].Text = tempStrs[3];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 4].Text = tempStrs[4];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 5].Text = tempStrs[5];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 6].Text = tempStrs[6];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 7].Text = tempStrs[7];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 8].Text = tempStrs[8];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 9].Text = tempStrs[9];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 10].Text = tempStrs[10];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 11].Text = tempStrs[11];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 12].Text = tempStrs[12];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 13].Text = tempStrs[13];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 14].Text = tempStrs[14];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 15].Text = tempStrs[15];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 16].Text = tempStrs[16];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 17].Text = tempStrs[17];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 18].Text = tempStrs[18];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 19].Text = tempStrs[19];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 20].Text = tempStrs[20];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 21].Text = tempStrs[21];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 22].Text = tempStrs[22];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 23].Text = tempStrs[23];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 24].Text = tempStrs[24];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 25].Text = tempStrs[25];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 26].Text = tempStrs[26];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 27].Text = tempStrs[27];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 28].Text = tempStrs[28];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 29].Text = tempStrs[29];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 30].Text = tempStrs[30];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 31].Text = tempStrs[31];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 32].Text = tempStrs[32];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 33].Text = tempStrs[33];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 34].Text = tempStrs[34];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 35].Text = tempStrs[35];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 36].Text = tempStrs[36];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 37].Text = tempStrs[37];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 38].Text = tempStrs[38];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 39].Text = tempStrs[39];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 40].Text = tempStrs[40];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 41].Text = tempStrs[41];

                            // The raw record kept in the Tag is what the double-click handler
                            // splits and uses for its second query.
                            spPatientList_Sheet1.Rows[spPatientList_Sheet1.RowCount - 1].Tag = tempStr;
                        }

                    }
                }
                else
                {
                    // A single record skips the selection step: it is stored in inPatient, shown
                    // as one row and handed to ucPatientInfo1, so OK works without a double-click.
                    // When inPatient is null, the sheet stays empty after Clear.
                    if (this.inPatient != null)
                    {
                        #region 记录读信息的字符串
                        inPatient.SIMainInfo.Memo = sline[0];
                        spPatientList_Sheet1.RowCount = 0;
                        spPatientList_Sheet1.RowCount += 1;
                        string[] tempStrs = Interface.SplitString(sline[0], '|');
                        if (tempStrs != null && tempStrs.Length > 0)
                        {
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 0].Text = tempStrs[0];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 1].Text = tempStrs[1];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 2].Text = tempStrs[2];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 3].Text = tempStrs[3];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 4].Text = tempStrs[4];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 5].Text = tempStrs[5];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 6].Text = tempStrs[6];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 7].Text = tempStrs[7];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 8].Text = tempStrs[8];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 9].Text = tempStrs[9];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 10].Text = tempStrs[10];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 11].Text = tempStrs[11];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 12].Text = tempStrs[12];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 13].Text = tempStrs[13];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 14].Text = tempStrs[14];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 15].Text = tempStrs[15];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 16].Text = tempStrs[16];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 17].Text = tempStrs[17];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 18].Text = tempStrs[18];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 19].Text = tempStrs[19];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 20].Text = tempStrs[20];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 21].Text = tempStrs[21];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 22].Text = tempStrs[22];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 23].Text = tempStrs[23];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 24].Text = tempStrs[24];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 25].Text = tempStrs[25];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 26].Text = tempStrs[26];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 27].Text = tempStrs[27];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 28].Text = tempStrs[28];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 29].Text = tempStrs[29];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 30].Text = tempStrs[30];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 31].Text = tempStrs[31];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 32].Text = tempStrs[32];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 33].Text = tempStrs[33];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 34].Text = tempStrs[34];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 35].Text = tempStrs[35];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 36].Text = tempStrs[36];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 37].Text = tempStrs[37];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 38].Text = tempStrs[38];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 39].Text = tempStrs[39];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 40].Text = tempStrs[40];
                            spPatientList_Sheet1.Cells[spPatientList_Sheet1.RowCount - 1, 41].Text = tempStrs[41];

                            spPatientList_Sheet1.Rows[spPatientList_Sheet1.RowCount - 1].Tag = sline[0];
                        }
                        #endregion
                        this.ucPatientInfo1.Patient = inPatient;
                    }
                }
                // Recorded for both the single-record and the multi-record case.
                this.readInfokind = tempKind;

                //获取系统标识
                if (this.spPatientList_Sheet1.RowCount == 1)
                {
                    // Column 29 is read only when exactly one row is listed. With several rows,
                    // the system code waits for a double-click. If the cell is empty, sysCode
                    // stays empty after Clear and the status asks for a new read.
                    string tempSysCode = this.spPatientList_Sheet1.Cells[0, 29].Text;
                    if (!string.IsNullOrEmpty(tempSysCode))
                    {
                        this.sysCode = tempSysCode;
                    }
                    else
                    {
                        this.lbInfo.Text = "医保中心传参错误，获取当前患者所属系统标识失败！请重新读取患者信息！"; 
                    }
                }

            }
        }
        /// <summary>
        /// 通过医保平台以个人编号、身份证号检索出人员信息
        /// 该方法依赖初始化、签到操作
        /// </summary>
        /// <param name="kind">检索类型</param>
        /// <param name="sline">检索出的信息集合</param>
        /// <param name="err">错误信息</param>
        /// <param name="inparam">检索参数</param>
        /// <returns>成功 0 失败 -1</returns>
        private int GetSIPatientInfos(Logic.Enum读取基本信息类别 kind, List<string> sline, ref string err, params string[] inparam)
        {
            // In outside mode no connection or sign-in is used. The handler gets the kind and the
            // parameters, its PatientInfo strings are appended to sline, and its ReturnValue is
            // passed back unchanged.
            if (this.IsProcessInner == false)
            {
                ReadInfoEventArgs myeventArgs = new ReadInfoEventArgs();
                if (this.myReadInfo != null)
                {
                    myeventArgs.Inparam = inparam;
                    myReadInfo(this, kind, myeventArgs);
                    if (myeventArgs.PatientInfo != null)
                    {
                        sline.AddRange(myeventArgs.PatientInfo);
                    }
                    return myeventArgs.ReturnValue;
                }
                // No subscriber is attached, so the outside mode cannot produce results.
                err = "选择事件未能触发，不能检索信息。";
                return -1;
            }
            #region 流程开始
            string resultInit;

            //初始化接口连接
            if (!this.isInitedSIConnection)
            {
                resultInit = "";
                // The connection opens at most once per form. On failure this returns -1 without
                // setting err, so ReadInfo reports "读取信息出错！" with nothing appended.
                if (this.InitSIConnectioin(ref resultInit) == -1) return -1;
            }

            //获取操作员医保签到信息
            Sign sign = new Sign();
            // GetSignInfo returns -1 on error and 0 when nothing is found. Any other value
            // continues, and sign then provides the cycle number, the MAC address and the users
            // used in the headers and enders.
            int resultValue = this.localManager.GetSignInfo(ref sign);

            if (resultValue == -1)
            {
                MessageBox.Show("获取操作员签到信息出错。" + this.localManager.Err);
                return -1;
            }

            if (resultValue == 0)
            {
                MessageBox.Show("未检索到操作员签到信息。" + this.localManager.Err);
                return -1;
            }
            // The request text is chosen by kind. CPU sends its header plus "^1". Magnetic sends a
            // header plus an ender and no parameters. ID-card and personal number build the same
            // string, a header, a three-level parameter string made from inparam, then "^1", and
            // differ only in which slot holds the value.
            BizInParam bizInParam = new BizInParam();
            string temp1, temp2, temp3;
            switch (kind)
            {
                case Enum读取基本信息类别.CPU:
                    //读取CPU卡业务
                    temp1 = Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, "2100", sign.SigninBizCycleNO, this.SysCode);
                    temp2 = "1";
                    bizInParam.SetFormatString(temp1 + "^" + temp2);
                    break;
                case Enum读取基本信息类别.IP:
                    //读取磁卡业务
                    temp1 = Logic.Convert.MyGetProcessInParamHeader(this.hospitalInfo.ID, this.localManager.Operator.ID, "2150", sign.SigninBizCycleNO);
                    temp3 = Logic.Convert.MyGetProcessInParamEnder(sign.MacAddress, sign.Users, false);

                    bizInParam.SetFormatString(temp1 + temp3);
                    break;
                case Enum读取基本信息类别.IDCard:
                    //11.1.3.1.2	身份证检索人员信息
                    temp1 = Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, "1400", sign.SigninBizCycleNO, this.SysCode);
                    temp2 = "";
                    Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref temp2, inparam);//参数
                    temp3 = "1";//医疗业务
                    bizInParam.SetFormatString(temp1 + temp2 + "^" + temp3);
                    break;
                case Enum读取基本信息类别.NONE:
                    //11.1.3.1.1	个人编号检索人员信息
                    temp1 = Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, this.localManager.Operator.ID, "1400", sign.SigninBizCycleNO, this.SysCode);
                    temp2 = "";
                    Interface.MakeParameter(Interface.EnumParameterLevel.Three, false, ref temp2, inparam);//参数
                    temp3 = "1";//医疗业务
                    bizInParam.SetFormatString(temp1 + temp2 + "^" + temp3);
                    break;
            }


            // BUSINESS_HANDLE writes its reply into this buffer. The same text is used for the
            // error, the log and parsing.
            StringBuilder outStringBuilder = new StringBuilder(2048);

            resultValue = Interface.BUSINESS_HANDLE(bizInParam.ToString(), outStringBuilder);
            if (outStringBuilder.Length > 0)
            {
                // A reply that begins with '^' is treated as a failure before the return code is
                // looked at.
                if (outStringBuilder.ToString(0, 1) == "^")
                {
                    MessageBox.Show("医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outStringBuilder.ToString());
                    return -1;
                }
            }
            // Failures put the reply text into err and the status label and log it with the error
            // flag true. Successes clear the status and log with the flag false, both in the same
            // format.
            if (resultValue != 0)
            {
                err = outStringBuilder.ToString();
                this.lbInfo.Text = err;
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "读取人员信息", bizInParam.ToString(), resultValue.ToString(), outStringBuilder.ToString()), true);
                return -1;
            }
            else
            {
                this.lbInfo.Text = "";
                Loger.Loger.Log(string.Format(Constant.ProcessInfoMessageFormat, "读取人员信息", bizInParam.ToString(), resultValue.ToString(), outStringBuilder.ToString()), false);
                BizOutParam bizOutParam = new BizOutParam();
                // Parsing fills bizOutParam.Parameter, whose '$'-separated pieces are the person
                // records that ReadInfo later splits on '|'.
                bizOutParam.SetFormatString(outStringBuilder.ToString());//对返回参数进行解析

                switch (kind)
                {
                    case Enum读取基本信息类别.CPU:
                    case Enum读取基本信息类别.IP:
                    case Enum读取基本信息类别.NONE:

                        // A Parameter value of "r1$r2" yields two records, and the status asks for
                        // a double-click. A value that splits into nothing only shows a message,
                        // leaving sline empty.
                        string[] sss = Interface.SplitString(bizOutParam.Parameter, '$');

                        if (sss == null || sss.Length <= 0)
                        {
                            System.Windows.Forms.MessageBox.Show("医保中心返回值为空，请与医保中心联系！");
                        }
                        else
                        {
                            if (sss.Length > 1)
                            {
                                this.lbInfo.Text = "从中心端查询出多条患者信息，请双击选择！";
                            }
                            if (sss != null && sss.Length > 0)
                                sline.AddRange(sss);
                        }
                        break;
                    // ID-card results are handled the same way as the other kinds.
                    case Enum读取基本信息类别.IDCard:
                        string[] ss = Interface.SplitString(bizOutParam.Parameter, '$');
                        if (ss == null || ss.Length <= 0)
                        {
                            System.Windows.Forms.MessageBox.Show("医保中心返回值为空，请与医保中心联系！");
                        }
                        else
                        {
                            if (ss.Length > 1)
                            {
                                this.lbInfo.Text = "从中心端查询出多条患者信息，请双击选择！";
                            }
                            if (ss != null && ss.Length > 0)
                                sline.AddRange(ss);
                        }
                        break;
                }
                // Returns 0 even when no record was appended, so callers must also check
                // sline.Count.
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// The checks run in order and the last checked button wins. All four radio buttons sit in
        /// one group box, so at most one is checked. NONE is the fallback.
        /// </summary>
        private Logic.Enum读取基本信息类别 GetReadType()
        {
            Logic.Enum读取基本信息类别 readtype = Logic.Enum读取基本信息类别.NONE;
            if (this.rbCPU.Checked == true) readtype = Logic.Enum读取基本信息类别.CPU;
            if (this.rbIPCard.Checked == true) readtype = Logic.Enum读取基本信息类别.IP;
            if (this.rbNONECard.Checked == true) readtype = Logic.Enum读取基本信息类别.NONE;
            if (this.rbIDCard.Checked == true) readtype = Logic.Enum读取基本信息类别.IDCard;
            return readtype;
        }
        /// <summary>
        /// The Load handler maps Tag "0" to 读取信息, "1" to 修改密码 and any other non-null Tag to 全功能.
        /// With a null Tag SetFunction is not run here, so button states stay as set by the
        /// designer or by an earlier FunctionType assignment.
        /// </summary>
        private void frmReadInfoChoosen_Load(object sender, System.EventArgs e)
        {
            if (Tag != null)
            {
                if(Tag.ToString()=="0")
                    FunctionType = EnumFunctionType.读取信息;
                else if(Tag.ToString()=="1")
                    FunctionType = EnumFunctionType.修改密码;
                else 
                    FunctionType = EnumFunctionType.全功能;
            }
            if (!this.isInited)
            {
                //设置人员信息列表列名
                string[] temp = Enum.GetNames(typeof(EnumOutIndex1400个人基本信息及账户信息查询));
                // Column i is labelled with the i-th name of the output enum. The fixed indexes 0
                // to 41 and column 29 used elsewhere rely on this order.
                this.spPatientList_Sheet1.Columns.Count = temp.Length;
                for (int i = 0; i < temp.Length; i++)
                {
                    this.spPatientList_Sheet1.Columns[i].Label = temp[i];
                }
                this.spPatientList_Sheet1.RowCount = 0;

                // The combo items come from the insurance-type enum via ConvertEnumToHISArray. The
                // ID of the selected item is what reads send in slot 3.
                ArrayList al = Logic.Convert.ConvertEnumToHISArray(EnumInparamxz.城镇居民基本医疗保险);
                this.cmbxz.AddItems(al);
                isInited = true;
            }
        }
        /// <summary>
        /// Only personal-number mode requires text here. The same text goes into slots 0 and 1.
        /// ChangePSW rejects ID-card and personal-number modes, so only CPU and magnetic modes
        /// reach the interface. Its return value is not used.
        /// </summary>
        private void btChangePassword_Click(object sender, EventArgs e)
        {
            Logic.Enum读取基本信息类别 tempKind = GetReadType();
            if (tempKind == Logic.Enum读取基本信息类别.NONE)
            {
                if (string.IsNullOrEmpty(this.txtSSN.Text.Trim()))
                {
                    this.txtSSN.Focus();
                    MessageBox.Show("无卡人员需要输入卡号！");
                    return;
                }
            }
            List<string> al = Logic.Convert.ConvertEnumToIndexStringList(EnumInparam.身份证号);
            al[1] = this.txtSSN.Text.Trim();
            al[0] = this.txtSSN.Text.Trim();
            ChangePSW(tempKind, al.ToArray());
        }

        /// <summary>
        /// Returns -1 on any failure and 1 otherwise, including outside mode, where nothing runs.
        /// It uses the same one-time connection and sign-in checks as GetSIPatientInfos.
        /// </summary>
        private int ChangePSW(Logic.Enum读取基本信息类别 kind, params string[] inparam)
        {
            if (this.IsProcessInner == false)
            {
                //自己的业务本身不走这
            }
            else
            {
                string resultInit;
                if (!this.isInitedSIConnection)
                {
                    resultInit = "";
                    if (this.InitSIConnectioin(ref resultInit) == -1) return -1;
                }

                //获取操作员医保签到信息
                Sign sign = new Sign();
                int resultValue = this.localManager.GetSignInfo(ref sign);

                if (resultValue == -1)
                {
                    MessageBox.Show("获取操作员签到信息出错。" + this.localManager.Err);
                    return -1;
                }

                if (resultValue == 0)
                {
                    MessageBox.Show("未检索到操作员签到信息。" + this.localManager.Err);
                    return -1;
                }
                BizInParam bizInParam = new BizInParam();
                string temp1, temp2, temp3;
                switch (kind)
                {
                    case Logic.Enum读取基本信息类别.CPU:
                        //读取CPU卡业务
                        temp1 = Logic.Convert.MyGetProcessInParamHeaderForPlat(this.hospitalInfo.ID, sign.Oper.ID, "2110", sign.SigninBizCycleNO, sysCode);
                        temp2 = "1";
                        bizInParam.SetFormatString(temp1 + "^" + temp2);
                        break;
                    case Logic.Enum读取基本信息类别.IP:
                        //读取磁卡业务
                        temp1 = Logic.Convert.MyGetProcessInParamHeader(this.hospitalInfo.ID, this.localManager.Operator.ID, "2160", sign.SigninBizCycleNO);
                        temp3 = Logic.Convert.MyGetProcessInParamEnder(sign.MacAddress, sign.Users, false);

                        bizInParam.SetFormatString(temp1 + temp3);
                        break;
                    case Logic.Enum读取基本信息类别.IDCard:
                        MessageBox.Show("不支持身份证模式修改密码。");
                        return -1;
                    case Logic.Enum读取基本信息类别.NONE:
                        MessageBox.Show("不支持个人编号模式修改密码。");
                        return -1;
                }


                StringBuilder outStringBuilder = new StringBuilder(2048);
                resultValue = Interface.BUSINESS_HANDLE(bizInParam.ToString(), outStringBuilder);
                // Same rule as for reads: a reply starting with '^' fails first, whatever the
                // return code.
                if (outStringBuilder.Length > 0 && outStringBuilder.ToString(0, 1) == "^")
                {
                    MessageBox.Show("医保中心返回值为空导致了操作失败，请与医保中心联系解决！可能的原因：" + outStringBuilder.ToString());
                    return -1;
                }
                if (resultValue != 0)
                {
                    // Error replies are shown directly instead of being returned through an err
                    // parameter.
                    MessageBox.Show(outStringBuilder.ToString());
                    return -1;
                }
                else
                {
                    // The success reply is parsed, but nothing from it is used before returning 1.
                    BizOutParam bizOutParam = new BizOutParam();
                    bizOutParam.SetFormatString(outStringBuilder.ToString());//对返回参数进行解析
                }
            }
            return 1;
        }



        /// <summary>
        /// 初始化接口连接
        /// </summary>
        /// <param name="message">输出信息</param>
        /// <returns>成功 1 失败 -1</returns>
        private int InitSIConnectioin(ref string message)
        {
            // Reads HOSCODE and HOSNAME from the LOCAL section of HNSIPlatform.INI in
            // Function.CurrentPath. An empty code stops with a message. Otherwise the interface
            // INIT call runs, and its output text is returned through message.
            if (!this.isInitedSIConnection)
            {
                string hospitalCode = Function.ReadPrivateProfile("LOCAL", "HOSCODE", Function.CurrentPath + @"\HNSIPlatform.INI");
                string hospitalName = Function.ReadPrivateProfile("LOCAL", "HOSNAME", Function.CurrentPath + @"\HNSIPlatform.INI");
                //检验医院编码
                if (string.IsNullOrEmpty(hospitalCode))
                {
                    MessageBox.Show("请配置好配置文件HNSIPlatform.INI文件中医院编码后再进行业务操作。");
                    isInitedSIConnection = false;
                    return -1;
                }
                this.hospitalInfo.ID = hospitalCode;
                this.hospitalInfo.Name = hospitalName;
                StringBuilder output = new StringBuilder(1024);
                // A nonzero result leaves the flag false, so the next read or password change
                // tries INIT again. A zero result sets the flag, and later calls return 1
                // immediately.
                int resultValue = Interface.INIT(output, "", "");
                message = output.ToString();
                if (resultValue != 0)
                {
                    isInitedSIConnection = false;
                    return -1;
                }
                this.isInitedSIConnection = true;
            }
            return 1;
        }

        /// <summary>
        /// Double-click selection: header clicks and an empty grid are ignored. The clicked row's
        /// column 29 becomes sysCode. The row's raw record is then queried again in personal-number
        /// mode, and the first returned record becomes the shown patient.
        /// </summary>
        private void spPatientList_CellDoubleClick(object sender, FarPoint.Win.Spread.CellClickEventArgs e)
        {
            if (e.ColumnHeader) return;
            if (this.spPatientList_Sheet1.RowCount <= 0) return;
            string tempSysCode = this.spPatientList_Sheet1.Cells[e.Row, 29].Text;
            if (!string.IsNullOrEmpty(tempSysCode))
            {
                this.sysCode = tempSysCode;
            }
            else
            {
               
                // Without a system code the row is not queried, so ucPatientInfo1 keeps its
                // previous state.
                this.lbInfo.Text = "医保中心传参错误，获取当前患者所属系统标识失败！请重新读取患者信息！"; 
                return;
            }
            string tempTag = this.spPatientList_Sheet1.Rows[e.Row].Tag as string;
            if (!string.IsNullOrEmpty(tempTag))
            {
                string[] str = Interface.SplitString(tempTag, '|');

                List<string> sline = new List<string>();

                string err = "";
                List<string> al = Logic.Convert.ConvertEnumToIndexStringList(EnumInparam.身份证号);
                // For a row record "a|b|c|…", slot 0 gets "a", slot 1 gets "c" and slot 3 gets
                // field 14. Slot 2 keeps its initial value.
                al[0] = str[0];
                al[1] = str[2];
                al[3] = str[14];


                // sysCode was just set from this row, so the request header carries the row's
                // system code.
                int resultValue = GetSIPatientInfos(Logic.Enum读取基本信息类别.NONE, sline, ref err, al.ToArray());
                if (resultValue == -1 || sline.Count == 0)
                {
                    // Clearing the patient on failure makes btOK_Click refuse until another read
                    // or double-click succeeds.
                    ucPatientInfo1.Clear();
                    MessageBox.Show("读取信息出错！" + err);
                    return;
                }
                if (this.inPatient != null)
                {
                    #region 记录读信息的字符串
                    // Only the first returned record is kept, even if the query returned several.
                    inPatient.SIMainInfo.Memo = sline[0];
                    ucPatientInfo1.Patient = inPatient;
                    #endregion
                }
                // Fixed to NONE because this re-query always runs in personal-number mode,
                // whatever radio button is checked.
                this.readInfokind = Logic.Enum读取基本信息类别.NONE;

            }

        }

        /// <summary>
        /// Public so callers can reset the dialog between uses. It empties the patient panel, grid,
        /// status, ReadInfoLine, kind and sysCode. inPatient, hospitalInfo and the connection flag
        /// are left as they are, so the next read does not initialise again.
        /// </summary>
        public void Clear()
        {
            ucPatientInfo1.Clear();
            spPatientList_Sheet1.RowCount = 0;
            lbInfo.Text = "";
            readInfoLine = "";
            this.ReadInfokind = Logic.Enum读取基本信息类别.NONE;
            sysCode = "";
        }


        private void btLogSave_Click(object sender, EventArgs e)
        {
        }
        #endregion


    }
}
