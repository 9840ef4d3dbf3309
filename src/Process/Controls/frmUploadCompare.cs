/*
 * Loads item comparison records from the local store, filtered by the three check boxes, into a
 * read-only grid, then sends each one to the insurance platform as transaction "3300" and marks it
 * uploaded locally. The Load handler builds the grid columns, reads the hospital code and name
 * from HNSIPlatform.INI, and fetches the operator's sign-in record. Loading fills the grid and
 * replaces `list`. Uploading needs a non-null `sign` and `list`, opens the connection at most once
 * per form, and on full success reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using SyleLor.Process.Logic;
using SyleLor.Process.Logic.Model;
using Neusoft.FrameWork.Function;
using Neusoft.FrameWork.Management;
using Neusoft.FrameWork.Models;
using Neusoft.FrameWork.WinForms.Classes;
using Neusoft.FrameWork.WinForms.Forms;

namespace SyleLor.Process.Controls
{
    public partial class frmUploadCompare : Form
    {
        public frmUploadCompare()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filled by the Load handler from the INI file; its ID is the hospital code placed in
        /// every upload header.
        /// </summary>
        private Neusoft.FrameWork.Models.NeuObject hospitalInfo = new NeuObject();

        /// <summary>
        /// Lets InitSIConnectioin run INIT only until it first succeeds; a failure leaves it false
        /// so the next upload tries again.
        /// </summary>
        private bool isInitedSIConnection = false;

        /// <summary>
        /// 本地数据化管理类
        /// </summary>
        private LocalManager localManager = new LocalManager();

        /// <summary>
        /// 对照信息列表
        /// </summary>
        private List<SICompare> list = null;

        /// <summary>
        /// 签到信息
        /// </summary>
        private Sign sign = null;

        /// <summary>
        /// 交易首参数有效性标志。
        /// 连接有效性标志，1表示开启状态，其他表示关闭状态；
        /// 目前各医保交易中此参数无任何逻辑意义，多为开启状态。
        /// </summary>
        private string isConnectValid = "1";

        /// <summary>
        /// 初始化医保连接
        /// 顺序调用该方法
        /// </summary>
        /// <returns></returns>
        private int InitSIConnectioin()
        {
            // Once a call has succeeded, later calls skip INIT and return 1 at once.
            if (!isInitedSIConnection)
            {
                //错误信息结构体
                System.Text.StringBuilder errorMsg = new StringBuilder(1024);
                //调用初始化方法
                //0表示成功，其他值表示失败
                int intInit = Interface.INIT(errorMsg, "", "");
                // INIT returns 0 on success; on any other value the text it wrote into errorMsg is
                // shown.
                if (intInit != 0) 
                {
                    MessageBox.Show("连接医保网络失败。" + errorMsg.ToString());

                    isInitedSIConnection = false;

                    return -1;
                }

                isInitedSIConnection = true;
            }
            return 1;
        }

        /// <summary>
        /// 加载对照信息
        /// </summary>
        private void btLoad_Click(object sender, EventArgs e)
        {
            this.GetCompareList();
        }

        /// <summary>
        /// 获得对照数据并赋予list
        /// </summary>
        private void GetCompareList()
        {
            bool isDrug = ckLoadKindDrug.Checked;
            bool isUnDrug = ckLoadKindUndrug.Checked;
            bool isUnUploaded = ckLoadKindUnUploaded.Checked;

            // Each kind is a string of quoted, comma-separated codes; both strings are joined with
            // a comma when both kinds are wanted.
            string medicalCategory = "'X','C','Z','1'";
            string unMedicalCategory = "'F','L','2','3'";

            List<SICompare> localList = new List<SICompare>();

            int result = 0;

            // && binds tighter than ||, so this reads as both boxes checked or neither checked;
            // either way all eight codes are queried. With only Drug checked, the next branch uses
            // the four drug codes.
            if (isDrug && isUnDrug || !isDrug && !isUnDrug)
            {
                string queryMedicalCategory = medicalCategory + "," + unMedicalCategory;

                result = localManager.GetUploadCompareList(ref localList, "6666", isUnUploaded, queryMedicalCategory);

                // Returning here skips the grid rebuild, so the earlier rows and `list` stay as
                // they were.
                if (result == -1)
                {
                    MessageBox.Show("加载数据出错！" + localManager.Err);
                    return;
                }
            }
            else if (isDrug)
            {
                result = localManager.GetUploadCompareList(ref localList, "6666", isUnUploaded, medicalCategory);

                if (result == -1)
                {
                    MessageBox.Show("加载数据出错！" + localManager.Err);
                    return;
                }
            }
            else if (isUnDrug)
            {
                result = localManager.GetUploadCompareList(ref localList, "6666", isUnUploaded, unMedicalCategory);

                if (result == -1)
                {
                    MessageBox.Show("加载数据出错！" + localManager.Err);
                    return;
                }
            }

            // The grid is cleared and grown one row at a time, so RowCount - 1 is always the row
            // just added.
            spCompareInfo_Sheet1.RowCount = 0;

            foreach (SICompare item in localList)
            {
                spCompareInfo_Sheet1.RowCount += 1;

                // Column positions are the EnumInIndex3300医院项目对照上报 values, the same enum the Load
                // handler used to create the columns.
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.收费项目种类0].Text = item.P_收费项目种类0;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.中心编码1].Text = item.P_中心编码1;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.医院项目内码2].Text = item.P_医院项目内码2;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.医院项目名称3].Text = item.P_医院项目名称3;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.定点医疗机构药品剂型4].Text = item.P_定点医疗机构药品剂型4;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.规格5].Text = item.P_规格5;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.医院端价格6].Text = item.P_医院端价格6;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.医院端产地7].Text = item.P_医院端产地7;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.对照经办人8].Text = item.P_对照经办人8;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.对照操作时间9].Text = item.P_对照操作时间9;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.开始日期10].Text = item.P_开始日期10;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.终止日期11].Text = item.P_终止日期11;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.收费类别12].Text = item.P_收费类别12;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.药厂名称13].Text = item.P_药厂名称13;
                spCompareInfo_Sheet1.Cells[spCompareInfo_Sheet1.RowCount - 1, (int)EnumInIndex3300医院项目对照上报.国药准字14].Text = item.P_国药准字14;

                // The row keeps its record in Tag; records whose Memo is "0" are drawn in red.
                spCompareInfo_Sheet1.Rows[spCompareInfo_Sheet1.RowCount - 1].Tag = item;
                if (item.Memo == "0")
                    spCompareInfo_Sheet1.Rows[spCompareInfo_Sheet1.RowCount - 1].ForeColor = System.Drawing.Color.Red;
            }

            // `list` is set only after a successful load, and upload sends exactly this list, so
            // what is uploaded is what the grid shows.
            this.list = localList;
        }

        #region 事件

        private void frmUploadCompare_Load(object sender, EventArgs e)
        { //init spread
            // One TextCellType instance is shared by every column.
            FarPoint.Win.Spread.CellType.TextCellType text = new FarPoint.Win.Spread.CellType.TextCellType();

            // Each entry is one column: its ID is parsed as the column index and its Name becomes
            // the header label.
            List<NeuObject> columnList = Logic.Convert.ConvertEnumToHISList(EnumInIndex3300医院项目对照上报.收费项目种类0);

            this.spCompareInfo_Sheet1.Columns.Count = columnList.Count;
            foreach (NeuObject item in columnList)
            {
                this.spCompareInfo_Sheet1.Columns[Neusoft.FrameWork.Function.NConvert.ToInt32(item.ID)].Label = item.Name;
                this.spCompareInfo_Sheet1.Columns[Neusoft.FrameWork.Function.NConvert.ToInt32(item.ID)].CellType = text;
            }

            this.spCompareInfo_Sheet1.RowCount = 0;
            // Together with the sheet's ReadOnly operation mode, this keeps the cells from being
            // edited.
            this.spCompareInfo_Sheet1.DefaultStyle.Locked = true;

            //读取配置信息。
            string hosCode = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("LOCAL", "HOSCODE", Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");
            // Both values come from the LOCAL section of HNSIPlatform.INI in the program's current
            // path.
            string hosName = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("LOCAL", "HOSNAME", Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");

            // A missing code only warns; the form stays open and hospitalInfo is not set.
            if (string.IsNullOrEmpty(hosCode))
            {
                MessageBox.Show("请配置好配置文件HNSIPlatform.INI文件中医院编码后再进行业务操作。");
            }
            else
            {
                hospitalInfo.ID = hosCode;
                hospitalInfo.Name = hosName;

                this.txtHosCode.Text = hospitalInfo.ID;
                this.txtHosName.Text = hospitalInfo.Name;
            }

            sign = new Sign();
            // -1 means the query failed and 0 means no sign-in record was found; both set `sign`
            // to null, which blocks upload.
            int result = localManager.GetSignInfo(ref  sign);

            if (result == -1)
            {
                sign = null;
                MessageBox.Show("获取操作员签到信息出错。" + localManager.Err);
            }
            else if (result == 0)
            {
                sign = null;
                MessageBox.Show("未检索到操作员签到信息，请签到后进行业务操作。");
            }

        }

        private void btUpload_Click(object sender, EventArgs e)
        {
            // Checks run in order: sign-in, loaded data, then the connection, so INIT is never
            // called without data to send.
            if (sign == null)
            {
                MessageBox.Show("未检索到签到信息不能进行业务操作。");
                return;
            }

            if (list == null)
            {
                MessageBox.Show("请加载数据后再进行操作！");
                return;
            }

            if (this.InitSIConnectioin() == -1)
            {
                return;
            }

            // DoEvents lets the wait form repaint while the loop keeps the UI thread busy.
            Function.ShowWaitForm("正在上传数据......");
            Application.DoEvents();

            string msg = "";

            foreach (SICompare sICompare in list)
            {
                // A fresh 4096-character output buffer per record keeps one call's reply out of
                // the next message.
                StringBuilder output = new StringBuilder(4096);

                Function.ShowWaitForm("正在上传" + sICompare.P_医院项目名称3 + "......");
                Application.DoEvents();

                string dataFormatStr = sICompare.ToString();

                // The header carries the hospital code, operator ID, transaction code "3300", the
                // sign-in cycle number and "0"; the record's text and the connection flag follow,
                // each ended by "^".
                string header = Logic.Convert.MyGetProcessInParamHeaderForPlat(hospitalInfo.ID, localManager.Operator.ID, "3300", sign.SigninBizCycleNO, "0");

                BizInParam input = new BizInParam();

                input.SetFormatString(header + dataFormatStr + "^" + this.isConnectValid + "^");

                int result = Interface.BUSINESS_HANDLE(input.ToString(), output);

                // A failed call is recorded in msg and the loop moves on; the local record is not
                // marked uploaded.
                if (result != 0)
                {
                    msg += "第" + sICompare.P_医院项目名称3 + "组调用交易失败未正确上传！[" + output.ToString() + "]" + Environment.NewLine;
                }
                else
                {
                    // Marking the record uploaded runs in its own transaction: rolled back if the
                    // update returns -1, committed otherwise.
                    PublicTrans.BeginTransaction();

                    bool isSaveSuccess = true;

                    result = localManager.UpdateCompareUpload("6666", sICompare.P_医院项目内码2, sICompare.P_中心编码1, true);

                    if (result == -1)
                    {
                        msg += "项目" + sICompare.P_医院项目名称3 + "更新本地数据失败未正确上传！[" + localManager.Err + "]" + Environment.NewLine;

                        isSaveSuccess = false;

                        PublicTrans.RollBack();
                    }

                    if (isSaveSuccess)
                    {
                        PublicTrans.Commit();
                    }
                }
            }

            Function.HideWaitForm();

            // Any failure shows all collected messages and leaves the grid as it was; the reload
            // happens only when every record succeeded.
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show("有数据未能上传：" + msg);
            }
            else
            {
                MessageBox.Show("上传成功");

                this.GetCompareList();
            }
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
