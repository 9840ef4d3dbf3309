/*
 * Pulls each insurance catalogue (drugs, treatment items, service facilities, diseases, disease
 * quotas, fee categories) from the insurance interface into a grid, then writes the grid into
 * local storage. Load reads the hospital code from an INI file, starts the interface once and
 * fills the shared request object inparam. Each download handler replaces only inparam.Parameter,
 * calls Interface.BUSINESS_HANDLE, commits a download-time record, then reads the tab-separated
 * GB2312 file named in the reply. Each parsed line becomes a model object in its row Tag. The
 * import handlers read those Tags and save them inside one PublicTrans transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Neusoft.FrameWork.Management;
using Neusoft.FrameWork.Function;
using Neusoft.FrameWork.WinForms.Classes;
using Neusoft.FrameWork.WinForms.Controls;
using Neusoft.FrameWork.WinForms.Forms;
using Neusoft.HISFC.BizProcess.Interface.FeeInterface;
using Neusoft.HISFC.BizProcess.Integrate;

using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.Fee;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Fee.Inpatient;
using Neusoft.FrameWork.Models;

using SyleLor.Process.Logic;
using SyleLor.Process.Logic.Model;
using FarPoint.Win.Spread.CellType;

namespace SyleLor.Process.Controls
{
    /// <summary>
    /// [功能描述: 基础数据导入]<br></br>
    /// 说明:
    ///     1、索引号使用，与医保接口说明相一致
    /// </summary>
    public partial class frmBaseItemImport : Form
    {
        /// <summary>
        /// Only builds the designer controls. Grid columns, hospital data and the request fields
        /// are set later in frmBaseItemImport_Load, so the constructor must not rely on inparam or
        /// on any sheet's column layout.
        /// </summary>
        public frmBaseItemImport()
        {
            InitializeComponent();
        }

        #region 变量
        /// <summary>
        /// 固定的查询起始时间，"19900101000130"
        /// </summary>
        string beginDate = "19900101000130";

        /// <summary>
        /// 医院信息、HOSCODE-医院编码
        /// </summary>
        NeuObject hospitalInfo = new NeuObject();

        /// <summary>
        /// 初始化是否完成
        /// </summary>
        bool isInitedSIConnection = false;

        /// <summary>
        /// 通用业务类
        /// </summary>
        LocalManager localManager = new LocalManager();

        /// <summary>
        /// 常数管理类
        /// </summary>
        Neusoft.HISFC.BizLogic.Manager.Constant constManager = new Neusoft.HISFC.BizLogic.Manager.Constant();

        /// <summary>
        /// 入参实体
        /// </summary>
        BizInParam inparam = new BizInParam();

        /// <summary>
        /// 通讯连接是否有效，1-权限开启
        /// </summary>
        string isConnectValid = "1";

        #endregion

        #region 方法

        #region 公用方法
        /// <summary>
        /// Closing the form discards any downloaded rows that were not imported. The parsed records
        /// live only in the grid row Tags, so nothing outside this form keeps them.
        /// </summary>
        private void btExit_Click(object sender, EventArgs e)
        {
            this.Close();
            
        }
        #region 下载药品
        /// <summary>
        /// 下载药品目录数据
        /// </summary>
        private void btDownLoadDrugList_Click(object sender, EventArgs e)
        {
            // The label also serves as the result display. Depending on the branch taken, it ends
            // with the interface's reply text, a local database error, an empty-data notice or a
            // success notice.
            lblDownLoadDrugList.Text = "下载中...";
            //从医保下载基础项目
            string queryBeginDate = "19000101000000";
            
            //0-药品
            string parm = "";

            // Every download handler passes level Four and ReturnDefaultValue false to
            // MakeParameter. The handlers differ only in the data code placed first in the value
            // array, which MakeParameter packs into parm together with the start value.
            Interface.EnumParameterLevel iLevelCode = Interface.EnumParameterLevel.Four;

            bool ReturnDefaultValue = false;

            // For drugs, code "01" is sent with the fixed start value "19000101000000". The same
            // code is stored below as dataCode, so the request and the download record name the
            // same catalogue.
            Interface.MakeParameter(iLevelCode, ReturnDefaultValue, ref parm
                              , new string[] { "01", queryBeginDate });

            // Only Parameter is replaced. Hospital number, operator, sign-in cycle, sequence
            // number and the other fields keep the values Load gave them, so a request built
            // before Load has run would carry none of them.
            inparam.Parameter = parm;

            // The builder starts with a capacity of 2048 characters and receives the reply of
            // BUSINESS_HANDLE. On success the reply carries the file path parsed below. On failure
            // it carries the text copied into the label.
            StringBuilder outputstr = new StringBuilder(2048);
            //调用基础数据下载函数
            int i = Interface.BUSINESS_HANDLE(inparam.ToString(), outputstr);

            // Any non-zero return is handled as failure. The reply is shown and the handler skips
            // the record, the file read and the grid. Only a return of zero continues.
            if (i != 0)
            {
                lblDownLoadDrugList.Text = outputstr.ToString();
            }
            else
            {
                // This text stays visible if the download record succeeds but the returned file
                // path does not exist, because the success and empty-data messages are set only
                // inside the file branch.
                lblDownLoadDrugList.Text = "正在上传本次下载时间，请稍候。";
                //插入时间备份
                //下载和导入都保存下载时间
                string dataCode = "01";
                // The time comes from the database server's clock via localManager, formatted as a
                // 14-character yyyyMMddHHmmss string. It is not taken from the client machine.
                string dateTime = localManager.GetSysDateTime("yyyyMMddHHmmss");
                string memo = "";
                string operCode = localManager.Operator.ID;//当前用户
                // The download record gets its own short transaction, which is committed before
                // the file is parsed. The record is kept even if the file is missing or a later
                // line fails to parse.
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                i = localManager.InsertDownloadInfo(dataCode, dateTime, memo, operCode);
                // -1 is the only return treated as failure. The rollback drops the record and the
                // handler returns before reading any file. The grid keeps whatever rows an earlier
                // download left in it.
                if (i == -1)
                {
                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    lblDownLoadDrugList.Text = "医院端：插入本次下载时间出错！" + localManager.Err;
                    return;
                }
                Neusoft.FrameWork.Management.PublicTrans.Commit();



                // The raw reply is loaded into BizOutParam. Its Parameter is split on '|', and
                // only the first piece is used, as the path of the downloaded text file.
                SyleLor.Process.Logic.Model.BizOutParam outparam = new BizOutParam();
                outparam.SetFormatString(outputstr.ToString());
                string[] fileNames = Interface.SplitString(outparam.Parameter, '|');

                string fileName = fileNames[0];

                //将药品目录初始化的txt文件读入
                if (File.Exists(fileName))
                {
                    // If the path does not exist, nothing in this block runs and the grid is left
                    // unchanged. Each line of the file is decoded as GB2312 and becomes one grid
                    // row.
                    string[] sRows = File.ReadAllLines(fileName, System.Text.Encoding.GetEncoding("GB2312"));
                    // Clearing before the loop makes a new download replace the previous one
                    // rather than append to it, so a repeated click does not double the rows.
                    spDrugItem_Sheet1.RowCount = 0;
                    foreach (string s in sRows)
                    {
                        // Fields are read by position, from 0 to 45. A line that splits into fewer
                        // than 46 values throws IndexOutOfRangeException when indexed. Nothing
                        // here catches it, and rows added before that line stay in the grid.
                        string[] sValues = Interface.SplitString(s, '\t');

                        SyleLor.Process.Logic.Model.SIDrugItem sideItemBase = new SyleLor.Process.Logic.Model.SIDrugItem();

                        // RowCount is raised first and the new row is addressed as RowCount - 1.
                        // For the first line RowCount goes from 0 to 1 and the values go into row
                        // 0. For the second it goes to 2 and they go into row 1.
                        spDrugItem_Sheet1.RowCount++;

                        // Each statement stores the field in the model property and the same
                        // string in the cell. Column n matches property suffix n and file position
                        // n, so the sheet needs at least 46 columns from Load or the cell index
                        // fails.
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 0].Text = sideItemBase.P_药品编码0 = sValues[0];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 1].Text = sideItemBase.P_中文名称1 = sValues[1];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 2].Text = sideItemBase.P_英文名称2 = sValues[2];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 3].Text = sideItemBase.P_拼音助记码3 = sValues[3];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 4].Text = sideItemBase.P_五笔助记码4 = sValues[4];

                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 5].Text = sideItemBase.P_收费类别5 = sValues[5];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 6].Text = sideItemBase.P_收费项目等级6 = sValues[6];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 7].Text = sideItemBase.P_处方药标志7 = sValues[7];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 8].Text = sideItemBase.P_药品剂量单位8 = sValues[8];

                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 9].Text = sideItemBase.P_剂型9 = sValues[9];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 10].Text = sideItemBase.P_每次用量10 = sValues[10];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 11].Text = sideItemBase.P_使用频次11 = sValues[11];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 12].Text = sideItemBase.P_单位12 = sValues[12];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 13].Text = sideItemBase.P_规格13 = sValues[13];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 14].Text = sideItemBase.P_院内制剂标志14 = sValues[14];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 15].Text = sideItemBase.P_定点医疗机构编号15 = sValues[15];

                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 16].Text = sideItemBase.P_用法16 = sValues[16];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 17].Text = sideItemBase.P_限定天数17 = sValues[17];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 18].Text = sideItemBase.P_药厂名称18 = sValues[18];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 19].Text = sideItemBase.P_国药准字19 = sValues[19];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 20].Text = sideItemBase.P_限制使用范围20 = sValues[20];

                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 21].Text = sideItemBase.P_是否需要审批标志21 = sValues[21];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 22].Text = sideItemBase.P_限制用药标志22 = sValues[22];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 23].Text = sideItemBase.P_最小医院等级23 = sValues[23];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 24].Text = sideItemBase.P_最小医师等级24 = sValues[24];

                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 25].Text = sideItemBase.P_工伤使用标志25 = sValues[25];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 26].Text = sideItemBase.P_生育使用标志26 = sValues[26];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 27].Text = sideItemBase.P_开始时间27 = sValues[27];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 28].Text = sideItemBase.P_终止时间28 = sValues[28];

                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 29].Text = sideItemBase.P_有效标志29 = sValues[29];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 30].Text = sideItemBase.P_备注30 = sValues[30];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 31].Text = sideItemBase.P_经办人31 = sValues[31];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 32].Text = sideItemBase.P_经办日期32 = sValues[32];

                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 33].Text = sideItemBase.P_基本医疗使用标志33 = sValues[33];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 34].Text = sideItemBase.P_国家目录编码34 = sValues[34];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 35].Text = sideItemBase.P_医保自付比例35 = sValues[35];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 36].Text = sideItemBase.P_中草药管理办法36 = sValues[36];

                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 37].Text = sideItemBase.P_草药单复方标志37 = sValues[37];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 38].Text = sideItemBase.P_单处方限制数量38 = sValues[38];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 39].Text = sideItemBase.P_一级医院限价39 = sValues[39];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 40].Text = sideItemBase.P_二级医院限价40 = sValues[40];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 41].Text = sideItemBase.P_三级医院限价41 = sValues[41];

                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 42].Text = sideItemBase.P_工伤收费项目等级42 = sValues[42];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 43].Text = sideItemBase.P_生育收费项目等级43 = sValues[43];

                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 44].Text = sideItemBase.P_工伤自付比例44 = sValues[44];
                        spDrugItem_Sheet1.Cells[spDrugItem_Sheet1.RowCount - 1, 45].Text = sideItemBase.P_生育自付比例45 = sValues[45];

                        // The model object kept in Tag is what btImportDrugList_Click saves. The
                        // cell text is only a display copy, so changing a cell would not change
                        // what is imported.
                        spDrugItem_Sheet1.Rows[spDrugItem_Sheet1.RowCount - 1].Tag = sideItemBase;
                    }

                    //重新计算 列宽
                    for (int i1 = 0; i1 < spDrugItem_Sheet1.Columns.Count; i1++)
                    {
                        // Widths are fitted to content once, after all rows are in, instead of
                        // after each row. The loop covers every column the sheet has, including
                        // any beyond position 45.
                        spDrugItem_Sheet1.Columns[i1].Width = spDrugItem_Sheet1.GetPreferredColumnWidth(i1);
                    }

                    // An empty file is still a successful call: the grid ends with zero rows, and
                    // the label asks the user to contact the insurance centre instead of reporting
                    // success.
                    if (sRows.Length == 0)
                    {
                        lblDownLoadDrugList.Text = "医保端：中心端下载数据为空，请与医保中心取得联系！";
                    }
                    else
                    {
                        lblDownLoadDrugList.Text = "下载成功！";
                    }
                }
            }
            // Tab indexes follow the order in which the pages are added to neuTabControl1: drug,
            // treatment item, service facility, disease, disease quota, fee category. They do not
            // follow the page names, so index 0 is tabPage1.
            this.neuTabControl1.SelectedIndex = 0;
        }
        /// <summary>
        /// 导入药品目录数据
        /// </summary>
        private void btImportDrugList_Click(object sender, EventArgs e)
        {
            // i holds the return of each database call. In every branch of this handler, -1 is the
            // only value treated as failure.
            int i = 0;

            //如果无数据，直接执行函数，将原数据库置空
            if (this.spDrugItem_Sheet1.RowCount <= 0)
            {
                // With an empty grid the user must confirm. The default button is the second one
                // (No), so pressing Enter cancels. On Yes an empty list is sent to
                // InsertDrugItems, which the prompt describes as clearing existing data.
                if (MessageBox.Show("没有导入的数据。如果导入将删除现有数据。是否继续？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();

                    List<SIDrugItem> listDrugItemBase = new List<SIDrugItem>();

                    // The literal "6666" is the same first argument used by every Insert*Items
                    // call in this form. The empty list here is the only data passed on this path.
                    i = localManager.InsertDrugItems("6666", listDrugItemBase);

                   // On failure the empty-list call is rolled back and the error text from
                   // localManager.Err is shown. On success it is committed. No query codes are
                   // generated on this path.
                   if (i == -1)
                    {
                        Neusoft.FrameWork.Management.PublicTrans.RollBack();
                        MessageBox.Show("更新药品数据目录出错！" + localManager.Err);
                        return;
                    }
                    Neusoft.FrameWork.Management.PublicTrans.Commit();
                    MessageBox.Show("保存数据成功！");
                }
            }
            else
            {
                // Only rows whose Tag is an SIDrugItem are collected. A row with no Tag, or with
                // another type, is skipped without notice.
                List<SIDrugItem> listDrugItemBase = new List<SIDrugItem>();

                SIDrugItem sideItemBase;

                //剔除重复项
                System.Collections.Hashtable hs = new System.Collections.Hashtable();
                // Rows are scanned in grid order and a code already in the Hashtable is skipped,
                // so the first row with a code wins. Codes A, B, A give a list of A (from row 0)
                // and B. The Hashtable values are never read.
                for (int j = 0; j < spDrugItem_Sheet1.RowCount; j++)
                {
                    if (spDrugItem_Sheet1.Rows[j].Tag != null && spDrugItem_Sheet1.Rows[j].Tag is SIDrugItem)
                    {
                        sideItemBase = new SIDrugItem();

                        // The object assigned just before is replaced at once by the Tag's own
                        // instance. The list therefore holds the same objects stored in the grid,
                        // not copies.
                        sideItemBase = spDrugItem_Sheet1.Rows[j].Tag as SIDrugItem;

                        if (!hs.Contains(sideItemBase.P_药品编码0))
                        {
                            hs.Add(sideItemBase.P_药品编码0, sideItemBase);
                            listDrugItemBase.Add(sideItemBase);
                        }
                        else
                            continue;
                    }
                }

                // The transaction opens only after the list is built, so the scan of the grid runs
                // outside it. Every database step after this point is committed or rolled back
                // together.
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();

                i = localManager.InsertDrugItems("6666", listDrugItemBase);   

                if (i == -1)
                {

                    // The rollback undoes the insert, and the handler returns before query-code
                    // generation, so neither step is saved.
                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    MessageBox.Show("医院端：更新药品数据目录出错！" + localManager.Err);
                    return;
                }
                else
                {
                    //取DrugQueryCode

                    localManager.CreateQueryCode("FIN_COM_SIDURG_PLATFORM", "NAME", "SPELL_CODE", "", 8);

                    // The commit covers both InsertDrugItems and the CreateQueryCode call just
                    // before it, so they are saved or lost together.
                    Neusoft.FrameWork.Management.PublicTrans.Commit();
                    MessageBox.Show("保存数据成功！");
                }
            }
    
        }
        #endregion
        #region 下载非药品
        /// <summary>
        /// 下载非药品目录数据
        /// </summary>
        private void btDownLoadUndrugList_Click(object sender, EventArgs e)
        {
            // This handler mirrors the drug download. It uses code "02" and 37 fields, fills
            // spUndrugItem_Sheet1 and ends on tab 1.
            lblDownLoadUndrugList.Text = "下载中...";
            //从医保下载基础项目
            string queryBeginDate = "19000101000000";
            //非药品
            string parm = "";

            Interface.EnumParameterLevel iLevelCode = Interface.EnumParameterLevel.Four;

            bool ReturnDefaultValue = false;

            // Code "02" identifies the treatment-item catalogue in the request. The same start
            // value "19000101000000" is used as for drugs.
            Interface.MakeParameter(iLevelCode, ReturnDefaultValue, ref parm
                              , new string[] { "02", queryBeginDate });
            
            inparam.Parameter = parm;

            StringBuilder outputstr = new StringBuilder(2048);

            //调用基础数据下载函数
            int i = Interface.BUSINESS_HANDLE(inparam.ToString(), outputstr);

            if (i != 0)
            {
                // The failure text is the raw reply, with no prefix. The grid keeps its previous
                // rows, because the clearing step is reached only on success.
                lblDownLoadUndrugList.Text = outputstr.ToString();
            }
            else
            {
                lblDownLoadUndrugList.Text = "正在上传本次下载时间，请稍候。";
                // dataCode repeats the request code so the stored download record names the
                // catalogue that was fetched. QueryBeginTime reads records by this same code.
                string dataCode = "02";
                string dateTime = localManager.GetSysDateTime("yyyyMMddHHmmss");
                string memo = "";
                string operCode = localManager.Operator.ID;//当前用户
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                // Same pattern as the drug download: the record is committed on its own before any
                // file work, and -1 rolls it back and ends the handler.
                i = localManager.InsertDownloadInfo(dataCode, dateTime, memo, operCode);
                if (i == -1)
                {
                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    lblDownLoadUndrugList.Text = "医院端：插入本次下载时间出错！" + localManager.Err;
                
                    return;
                }
                Neusoft.FrameWork.Management.PublicTrans.Commit();



                SyleLor.Process.Logic.Model.BizOutParam outparam = new BizOutParam();
                outparam.SetFormatString(outputstr.ToString());
                string[] fileNames = Interface.SplitString(outparam.Parameter, '|');

                // Only the first '|'-separated piece of the reply parameter is treated as the file
                // path.
                string fileName = fileNames[0];

                //将非药品目录初始化的txt文件读入
                if (File.Exists(fileName))
                {
                    // Lines are decoded as GB2312. If the file is missing, the grid and the
                    // uploading message both stay as they were.
                    string[] sRows = File.ReadAllLines(fileName, System.Text.Encoding.GetEncoding("GB2312"));
                    spUndrugItem_Sheet1.RowCount = 0;
                    foreach (string s in sRows)
                    {
                        // Positions 0 through 36 are read, so each line must split into at least
                        // 37 values. A shorter line throws when indexed past the end, and rows
                        // added before it stay in the grid.
                        string[] sValues = Interface.SplitString(s, '\t');

                        SIUndrugItem sUndrugItemBase = new SIUndrugItem();

                        spUndrugItem_Sheet1.RowCount++;

                        // Cell column n takes property suffix n and file position n. Load must
                        // give this sheet at least 37 columns, or the highest cell index fails.
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 0].Text = sUndrugItemBase.P_诊疗项目编码0 = sValues[0];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 1].Text = sUndrugItemBase.P_项目名称1 = sValues[1];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 2].Text = sUndrugItemBase.P_拼音助记码2 = sValues[2];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 3].Text = sUndrugItemBase.P_五笔助记码3 = sValues[3];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 4].Text = sUndrugItemBase.P_是否需要审批标志4 = sValues[4];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 5].Text = sUndrugItemBase.P_最小医院等级5 = sValues[5];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 6].Text = sUndrugItemBase.P_最小医师等级6 = sValues[6];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 7].Text = sUndrugItemBase.P_工伤使用标志7 = sValues[7];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 8].Text = sUndrugItemBase.P_生育使用标志8 = sValues[8];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 9].Text = sUndrugItemBase.P_开始日期9 = sValues[9];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 10].Text = sUndrugItemBase.P_终止日期10 = sValues[10];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 11].Text = sUndrugItemBase.P_有效标志11 = sValues[11];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 12].Text = sUndrugItemBase.P_备注12 = sValues[12];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 13].Text = sUndrugItemBase.P_收费类别13 = sValues[13];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 14].Text = sUndrugItemBase.P_收费项目等级14 = sValues[14];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 15].Text = sUndrugItemBase.P_最高限价15 = sValues[15];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 16].Text = sUndrugItemBase.P_单位16 = sValues[16];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 17].Text = sUndrugItemBase.P_生产厂家17 = sValues[17];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 18].Text = sUndrugItemBase.P_限制使用范围18 = sValues[18];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 19].Text = sUndrugItemBase.P_规格19 = sValues[19];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 20].Text = sUndrugItemBase.P_价格20 = sValues[20];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 21].Text = sUndrugItemBase.P_使用单位21 = sValues[21];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 22].Text = sUndrugItemBase.P_经办人22 = sValues[22];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 23].Text = sUndrugItemBase.P_经办日期23 = sValues[23];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 24].Text = sUndrugItemBase.P_医保自付比例24 = sValues[24];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 25].Text = sUndrugItemBase.P_工伤自付比例25 = sValues[25];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 26].Text = sUndrugItemBase.P_生育自付比例26 = sValues[26];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 27].Text = sUndrugItemBase.P_一级医院限价27 = sValues[27];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 28].Text = sUndrugItemBase.P_二级医院限价28 = sValues[28];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 29].Text = sUndrugItemBase.P_三级医院限价29 = sValues[29];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 30].Text = sUndrugItemBase.P_门诊限价上浮比例30 = sValues[30];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 31].Text = sUndrugItemBase.P_国家目录编码31 = sValues[31];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 32].Text = sUndrugItemBase.P_住院限价上浮比例32 = sValues[32];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 33].Text = sUndrugItemBase.P_工伤收费项目等级33 = sValues[33];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 34].Text = sUndrugItemBase.P_生育收费项目等级34 = sValues[34];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 35].Text = sUndrugItemBase.P_特检特制标志35 = sValues[35];
                        spUndrugItem_Sheet1.Cells[spUndrugItem_Sheet1.RowCount - 1, 36].Text = sUndrugItemBase.P_居民使用标志36 = sValues[36];

                        // The SIUndrugItem in Tag is what btImportUndrugList_Click reads back.
                        // Rows without it are ignored there.
                        spUndrugItem_Sheet1.Rows[spUndrugItem_Sheet1.RowCount - 1].Tag = sUndrugItemBase;
                    }

                    //重新计算 列宽
                    for (int i1 = 0; i1 < spUndrugItem_Sheet1.Columns.Count; i1++)
                    {
                        spUndrugItem_Sheet1.Columns[i1].Width = spUndrugItem_Sheet1.GetPreferredColumnWidth(i1);
                    }

                    if (sRows.Length == 0)
                    {
                        lblDownLoadUndrugList.Text = "医保端：中心端下载数据为空，请与医保中心取得联系！";
                    }
                    else
                    {
                        lblDownLoadUndrugList.Text = "下载成功！";
                    }
                }
            }
            // Index 1 is the treatment-item page (tabPage4), the second page added to the tab
            // control.
            this.neuTabControl1.SelectedIndex = 1;
        }
        /// <summary>
        /// 导入非药品目录数据
        /// </summary>
        private void btImportUndrugList_Click(object sender, EventArgs e)
        {
            int i = 0;

            // A grid with no rows leads to the confirmation prompt with No as the default.
            // Confirming sends an empty list to InsertUndrugItems, inside its own transaction.
            if (this.spUndrugItem_Sheet1.RowCount <= 0)
            {
                if (MessageBox.Show("没有需要导入的非药品数据。如果导入将删除现有数据。是否继续？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();

                    List<SIUndrugItem> listUndrugItemBase = new List<SIUndrugItem>();

                    // The empty-list call uses the same "6666" first argument as the filled case.
                    // The only difference is the list content.
                    i = localManager.InsertUndrugItems("6666", listUndrugItemBase);

                    if (i == -1)
                    {

                        Neusoft.FrameWork.Management.PublicTrans.RollBack();
                        MessageBox.Show("医院端：更新非药品数据目录出错！" + localManager.Err);
                        return;
                    }
                    else
                    {
                        Neusoft.FrameWork.Management.PublicTrans.Commit();
                        MessageBox.Show("保存非药品目录数据成功！");
                    }
                }
            }
            else
            {
                List<SIUndrugItem> listUndrugItemBase = new List<SIUndrugItem>();

                SIUndrugItem sUndrugItemBase;
                //剔除重复项目
                System.Collections.Hashtable hs = new System.Collections.Hashtable();
                // Same de-duplication as the drug import, keyed on P_诊疗项目编码0. The first row with a
                // given code is kept and later rows with that code are dropped.
                for (int j = 0; j < spUndrugItem_Sheet1.RowCount; j++)
                {

                    if (spUndrugItem_Sheet1.Rows[j].Tag != null && spUndrugItem_Sheet1.Rows[j].Tag is SIUndrugItem)
                    {
                        sUndrugItemBase = new SIUndrugItem();

                        sUndrugItemBase = spUndrugItem_Sheet1.Rows[j].Tag as SIUndrugItem;

                        if (!hs.Contains(sUndrugItemBase.P_诊疗项目编码0))
                        {
                            hs.Add(sUndrugItemBase.P_诊疗项目编码0, sUndrugItemBase);

                            listUndrugItemBase.Add(sUndrugItemBase);
                        }
                        else
                            continue;

                    }
                }
                // The transaction starts only after the list is built, so only the insert and the
                // query-code step run inside it.
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();

                // -1 leads to rollback and an error message. Any other value leads to query-code
                // generation for the treatment-item data, then commit.
                i = localManager.InsertUndrugItems("6666", listUndrugItemBase);

                if (i == -1)
                {

                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    MessageBox.Show("医院端：更新非药品数据目录出错！" + localManager.Err);
                    return;

                }
                else
                {
                    //取DrugQueryCode
                    localManager.CreateQueryCode("FIN_COM_SIUNDRUG_PLATFORM", "NAME", "SPELL_CODE", "", 8);
                    // The commit makes the insert and CreateQueryCode permanent together. A
                    // rollback earlier in this handler means neither is saved.
                    Neusoft.FrameWork.Management.PublicTrans.Commit();
                    MessageBox.Show("保存非药品目录数据成功！");
                }
            }
          
    

        }
        /// <summary>
        /// 下载医疗服务设施项目数据
        /// </summary>
        private void btnDownloadMedicalService_Click(object sender, EventArgs e)
        {
            // This handler mirrors the drug download. It uses code "03" and 23 fields, fills
            // spServiceItem_Sheet1 and ends on tab 2.
            lblDownloadMedicalService.Text = "下载中...";
            //从医保下载基础项目
            string queryBeginDate = "19000101000000";
            //医疗服务设施
            string parm = "";

            Interface.EnumParameterLevel iLevelCode = Interface.EnumParameterLevel.Four;

            bool ReturnDefaultValue = false;

            // Code "03" selects the service-facility catalogue. The start value is the same fixed
            // "19000101000000" used by the drug, treatment-item, disease and quota downloads.
            Interface.MakeParameter(iLevelCode, ReturnDefaultValue, ref parm
                              , new string[] { "03",  queryBeginDate });

         
            inparam.Parameter = parm;

            StringBuilder outputstr = new StringBuilder(2048);
            //调用基础数据下载函数
            int i = Interface.BUSINESS_HANDLE(inparam.ToString(), outputstr);

            if (i != 0)
            {
                lblDownloadMedicalService.Text = outputstr.ToString();
            }
            else
            {
                lblDownloadMedicalService.Text = "正在上传本次下载时间，请稍候。";
                // The download record is stored under "03", matching the request, in a transaction
                // committed before the file is read.
                string dataCode = "03";
                string dateTime = localManager.GetSysDateTime("yyyyMMddHHmmss");
                string memo = "";
                string operCode = localManager.Operator.ID;//当前用户
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                i = localManager.InsertDownloadInfo(dataCode, dateTime, memo, operCode);
                if (i == -1)
                {
                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    lblDownloadMedicalService.Text = "医院端：插入本次下载时间出错！" + localManager.Err;
                
                    return;
                }
                Neusoft.FrameWork.Management.PublicTrans.Commit();



                SyleLor.Process.Logic.Model.BizOutParam outparam = new BizOutParam();
                outparam.SetFormatString(outputstr.ToString());
                string[] fileNames = Interface.SplitString(outparam.Parameter, '|');

                string fileName = fileNames[0];

                //将医疗服务设施目录初始化的txt文件读入
                if (File.Exists(fileName))
                {
                    // The file is read as GB2312. Clearing the sheet first makes this download
                    // replace any earlier service-facility rows.
                    string[] sRows = File.ReadAllLines(fileName, System.Text.Encoding.GetEncoding("GB2312"));
                    spServiceItem_Sheet1.RowCount = 0;
                    foreach (string s in sRows)
                    {
                        // Positions 0 through 22 are read, so each line needs at least 23
                        // tab-separated values. A shorter line throws when indexed past the end.
                        string[] sValues = Interface.SplitString(s, '\t');

                        SIServiceItem sServiceItem = new SIServiceItem();

                        spServiceItem_Sheet1.RowCount++;

                        // Column, property suffix and file position share the same number. Load
                        // must create at least 23 columns for this sheet.
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 0].Text = sServiceItem.P_医疗服务设施编码0 =sValues[0];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 1].Text = sServiceItem.P_服务设施名称1 =sValues[1];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 2].Text = sServiceItem.P_拼音助记码2 =sValues[2];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 3].Text = sServiceItem.P_五笔助记码3 =sValues[3];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 4].Text = sServiceItem.P_是否需要审批标志4 =sValues[4];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 5].Text = sServiceItem.P_最小医院等级5 =sValues[5];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 6].Text = sServiceItem.P_最小医师等级6 =sValues[6];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 7].Text = sServiceItem.P_工伤使用标志7 =sValues[7];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 8].Text = sServiceItem.P_生育使用标志8 =sValues[8];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 9].Text = sServiceItem.P_备注9 =sValues[9];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 10].Text = sServiceItem.P_开始时间10 =sValues[10];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 11].Text = sServiceItem.P_终止时间11 =sValues[11];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 12].Text = sServiceItem.P_有效标志12 =sValues[12];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 13].Text = sServiceItem.P_收费类别13 =sValues[13];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 14].Text = sServiceItem.P_收费项目等级14 =sValues[14];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 15].Text = sServiceItem.P_病床等级15 =sValues[15];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 16].Text = sServiceItem.P_支付标准16 = sValues[16];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 17].Text = sServiceItem.P_最高限价17 = sValues[17];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 18].Text = sServiceItem.P_经办人18 = sValues[18];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 19].Text = sServiceItem.P_经办时间19 = sValues[19];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 20].Text = sServiceItem.P_限制使用范围20 = sValues[20];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 21].Text = sServiceItem.P_国家目录编码21 = sValues[21];
                        spServiceItem_Sheet1.Cells[spServiceItem_Sheet1.RowCount - 1, 22].Text = sServiceItem.P_基本医疗使用标志22 =sValues[22];
                        // The SIServiceItem in Tag is what btnImportMedicalService_Click collects.
                        spServiceItem_Sheet1.Rows[spServiceItem_Sheet1.RowCount - 1].Tag = sServiceItem;
                    }

                    //重新计算 列宽
                    for (int i1 = 0; i1 < spServiceItem_Sheet1.Columns.Count; i1++)
                    {
                        spServiceItem_Sheet1.Columns[i1].Width = spServiceItem_Sheet1.GetPreferredColumnWidth(i1);
                    }

                    if (sRows.Length == 0)
                    {
                        lblDownloadMedicalService.Text = "医保端：中心端下载数据为空，请与医保中心取得联系！";
                    }
                    else
                    {
                        lblDownloadMedicalService.Text = "下载成功！";
                    }
                }
               
            }
            // Index 2 is the service-facility page (tabPage5), the third page added to the tab
            // control.
            this.neuTabControl1.SelectedIndex = 2;
        }

        /// <summary>
        /// 导入医疗服务设施项目数据
        /// </summary>
        private void btnImportMedicalService_Click(object sender, EventArgs e)
        {
            int i = 0;

            // An empty grid with a confirmed prompt passes an empty list to
            // InsertMedicalServiceItems and commits if it does not return -1.
            if (this.spServiceItem_Sheet1.RowCount <= 0)
            {
                if (MessageBox.Show("没有需要导入的医疗服务设施项目。如果导入将删除现有数据。是否继续？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                    List<SIServiceItem> listUndrugItemBase = new List<SIServiceItem>();

                    i = localManager.InsertMedicalServiceItems("6666", listUndrugItemBase);

                    if (i == -1)
                    {

                        Neusoft.FrameWork.Management.PublicTrans.RollBack();
                        MessageBox.Show("医院端：更新医疗服务设施目录出错！" + localManager.Err);
                        return;
                    }
                    else
                    {
                        Neusoft.FrameWork.Management.PublicTrans.Commit();
                        MessageBox.Show("保存医疗服务设施目录成功！");
                    }
                }
            }
            else
            {
                List<SIServiceItem> listServiceItem = new List<SIServiceItem>();

                // Unlike the drug and treatment-item imports, rows are taken as they are, with no
                // duplicate-code filter. Two rows with the same code both reach
                // InsertMedicalServiceItems. Only rows whose Tag is an SIServiceItem are included.
                for (int j = 0; j < spServiceItem_Sheet1.RowCount; j++)
                {
                    if (spServiceItem_Sheet1.Rows[j].Tag != null && spServiceItem_Sheet1.Rows[j].Tag is SIServiceItem)
                    {
                        listServiceItem.Add(spServiceItem_Sheet1.Rows[j].Tag as SIServiceItem);

                    }
                }
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();

                // The insert runs inside the transaction begun just before. -1 rolls back and ends
                // the handler.
                i = localManager.InsertMedicalServiceItems("6666", listServiceItem);

                if (i == -1)
                {

                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    MessageBox.Show("医院端：更新医疗服务设施目录出错！" + localManager.Err);
                    return;

                }
                else
                {
                    //取DrugQueryCode
                    localManager.CreateQueryCode("FIN_COM_SIISERVICE_PLATFORM", "ICD_NAME", "ICD_SPELL", "", 8);
                    // The commit saves the insert and the query-code generation for the
                    // service-facility data together.
                    Neusoft.FrameWork.Management.PublicTrans.Commit();
                    MessageBox.Show("保存医疗服务设施目录成功！");
                }
            }
        }
        #endregion
        #region 下载疾病（门特目录）
        /// <summary>
        /// 下载疾病（门特目录）数据
        /// </summary>
        private void btDownLoadDiagnoseList_Click(object sender, EventArgs e)
        {
            // This handler mirrors the drug download. It uses code "05" and 23 fields, fills
            // spDiagnose_Sheet1 and ends on tab 3.
            lblDownLoadDiagnoseList.Text = "下载中...";
            //从医保下载基础项目
            string queryBeginDate = "19000101000000";
            //疾病
            string parm = "";

            Interface.EnumParameterLevel iLevelCode = Interface.EnumParameterLevel.Four;

            bool ReturnDefaultValue = false;

            // Code "05" requests the disease catalogue with the same fixed start value as the
            // other catalogue downloads.
            Interface.MakeParameter(iLevelCode, ReturnDefaultValue, ref parm
                              , new string[] { "05", queryBeginDate });

            inparam.Parameter = parm;

            StringBuilder outputstr = new StringBuilder(2048);
            //调用基础数据下载函数
            int i = Interface.BUSINESS_HANDLE(inparam.ToString(), outputstr);

            if (i != 0)
            {
                lblDownLoadDiagnoseList.Text = outputstr.ToString();
            }
            else
            {
                lblDownLoadDiagnoseList.Text = "正在上传本次下载时间，请稍候。";
                string dataCode = "05";
                string dateTime = localManager.GetSysDateTime("yyyyMMddHHmmss");
                string memo = "";
                string operCode = localManager.Operator.ID;//当前用户
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                // The download record under "05" is committed before the file is read. A failure
                // rolls it back and leaves the grid untouched.
                i = localManager.InsertDownloadInfo(dataCode, dateTime, memo, operCode);
                if (i == -1)
                {
                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    lblDownLoadDiagnoseList.Text = "医院端：插入本次下载时间出错！" + localManager.Err;
                    return;
                }
                Neusoft.FrameWork.Management.PublicTrans.Commit();

                SyleLor.Process.Logic.Model.BizOutParam outparam = new BizOutParam();
                outparam.SetFormatString(outputstr.ToString());
                string[] fileNames = Interface.SplitString(outparam.Parameter, '|');

                string fileName = fileNames[0];

                //将疾病目录初始化的txt文件读入
                if (File.Exists(fileName))
                {
                    // Lines are decoded as GB2312. A missing file leaves the previous rows and the
                    // uploading message in place.
                    string[] sRows = File.ReadAllLines(fileName, System.Text.Encoding.GetEncoding("GB2312"));
                    spDiagnose_Sheet1.RowCount = 0;
                    foreach (string s in sRows)
                    {
                        // Positions 0 through 22 are read. Each line must split into at least 23
                        // values, or indexing throws and the remaining lines are not processed.
                        string[] sValues = Interface.SplitString(s, '\t');

                        SIDiagnose sDiagnoseBase = new SIDiagnose();

                        spDiagnose_Sheet1.RowCount++;

                        // Column n, property suffix n and file position n correspond one to one.
                        // The sheet needs at least 23 columns from Load.
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 0].Text = sDiagnoseBase.P_疾病编码0 = sValues[0];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 1].Text = sDiagnoseBase.P_疾病名称1 = sValues[1];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 2].Text = sDiagnoseBase.P_开始时间2 = sValues[2];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 3].Text = sDiagnoseBase.P_终止时间3 = sValues[3];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 4].Text = sDiagnoseBase.P_拼音助记码4 = sValues[4];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 5].Text = sDiagnoseBase.P_五笔助记码5 = sValues[5];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 6].Text = sDiagnoseBase.P_有效标志6 = sValues[6];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 7].Text = sDiagnoseBase.P_工伤使用标志7 = sValues[7];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 8].Text = sDiagnoseBase.P_生育使用标志8 = sValues[8];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 9].Text = sDiagnoseBase.P_疾病种类9 = sValues[9];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 10].Text = sDiagnoseBase.P_病种类别10 = sValues[10];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 11].Text = sDiagnoseBase.P_特病分类11 = sValues[11];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 12].Text = sDiagnoseBase.P_日间病床病种分类12 = sValues[12];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 13].Text = sDiagnoseBase.P_经办人13 = sValues[13];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 14].Text = sDiagnoseBase.P_经办时间14 = sValues[14];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 15].Text = sDiagnoseBase.P_备注15 = sValues[15];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 16].Text = sDiagnoseBase.P_是否使用治疗方案16 = sValues[16];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 17].Text = sDiagnoseBase.P_绑定起付标准标识17 = sValues[17];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 18].Text = sDiagnoseBase.P_离休人员使用标志18 = sValues[18];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 19].Text = sDiagnoseBase.P_是否允许先住院再特病19 = sValues[19];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 20].Text = sDiagnoseBase.P_限额类型20 = sValues[20];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 21].Text = sDiagnoseBase.P_限价金额21 = sValues[21];
                        spDiagnose_Sheet1.Cells[spDiagnose_Sheet1.RowCount - 1, 22].Text = sDiagnoseBase.P_是否扣起付金额22 = sValues[22];

                        // The SIDiagnose in Tag is the object btImportDiagnoseList_Click saves.
                        spDiagnose_Sheet1.Rows[spDiagnose_Sheet1.RowCount - 1].Tag = sDiagnoseBase;
                    }

                    //重新计算 列宽
                    for (int i1 = 0; i1 < spDiagnose_Sheet1.Columns.Count; i1++)
                    {
                        spDiagnose_Sheet1.Columns[i1].Width = spDiagnose_Sheet1.GetPreferredColumnWidth(i1);
                    }

                    if (sRows.Length == 0)
                    {
                        lblDownLoadDiagnoseList.Text = "医保端：中心端下载数据为空，请与医保中心取得联系！";
                    }
                    else
                    {
                        lblDownLoadDiagnoseList.Text = "下载成功！";
                    }
                }
            }
            // Index 3 is the disease page (tabPage3), the fourth page added to the tab control.
            this.neuTabControl1.SelectedIndex = 3;
        }
        /// <summary>
        /// 导入疾病（门特目录）数据
        /// </summary>
        private void btImportDiagnoseList_Click(object sender, EventArgs e)
        {
            int i = 0;

            // An empty grid with a confirmed prompt sends an empty list to InsertDiagnoseItems. On
            // that path no query codes are generated and no cache version is updated.
            if (this.spDiagnose_Sheet1.RowCount <= 0)
            {
                if (MessageBox.Show("没有需要导入的疾病数据。如果导入将删除现有数据。是否继续？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                    List<SIDiagnose> listDiagnoseBase = new List<SIDiagnose>();

                    i = localManager.InsertDiagnoseItems("6666", listDiagnoseBase);

                    if (i == -1)
                    {

                        Neusoft.FrameWork.Management.PublicTrans.RollBack();
                        MessageBox.Show("医院端：更新疾病数据目录出错！" + localManager.Err);
                        return;
                    }
                    else
                    {
                        Neusoft.FrameWork.Management.PublicTrans.Commit();
                        MessageBox.Show("保存疾病目录数据成功！");
                    }
                }
            }
            else
            {
                List<SIDiagnose> listDiagnoseBase = new List<SIDiagnose>();

                // Every row with an SIDiagnose Tag is taken, with no duplicate filtering, in grid
                // order.
                for (int j = 0; j < spDiagnose_Sheet1.RowCount; j++)
                {
                    if (spDiagnose_Sheet1.Rows[j].Tag != null && spDiagnose_Sheet1.Rows[j].Tag is SIDiagnose)
                    {
                        listDiagnoseBase.Add(spDiagnose_Sheet1.Rows[j].Tag as SIDiagnose);
                    }
                }
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                // This import has one more step than the others: after the insert and query-code
                // generation, UpdateCacheVersion is called for the disease data. All three run
                // inside the same transaction.
                i = localManager.InsertDiagnoseItems("6666", listDiagnoseBase);

                if (i == -1)
                {

                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    MessageBox.Show("医院端：更新疾病数据目录出错！" + localManager.Err);
                    return;
                }
                else
                {
                    //取DrugQueryCode
                    localManager.CreateQueryCode("FIN_COM_SIDIAGONSE_PLATFORM", "ICD_NAME", "ICD_SPELL", "", 8);
                    //更新疾病version
                    localManager.UpdateCacheVersion("FIN_COM_SIDIAGONSE_PLATFORM");
                    // The commit covers the insert, the query codes and the cache-version update.
                    // A rollback on a failed insert skips all three.
                    Neusoft.FrameWork.Management.PublicTrans.Commit();
                    MessageBox.Show("保存疾病目录数据成功！");
                }
            }
    

        }
        #endregion
        #region 病种定额信息
        /// <summary>
        /// 下载病种定额信息数据
        /// </summary>
        private void btnDownLoadDiagnoseSet_Click(object sender, EventArgs e)
        {
            // This handler mirrors the drug download. It uses code "08" and nine fields, fills
            // spDiagnoseSet_Sheet1 and ends on tab 4.
            lblDownLoadDiagnoseSet.Text = "下载中...";
            //从医保下载基础项目
            string queryBeginDate = "19000101000000";
            //病种定额，信息
            string parm = "";

            Interface.EnumParameterLevel iLevelCode = Interface.EnumParameterLevel.Four;

            bool ReturnDefaultValue = false;

            // Code "08" requests the disease-quota data with the same fixed start value as the
            // other catalogue downloads.
            Interface.MakeParameter(iLevelCode, ReturnDefaultValue, ref parm
                              , new string[] { "08", queryBeginDate });

            inparam.Parameter = parm;

            StringBuilder outputstr = new StringBuilder(2048);
            //调用基础数据下载函数
            int i = Interface.BUSINESS_HANDLE(inparam.ToString(), outputstr);

            if (i != 0)
            {
                lblDownLoadDiagnoseSet.Text = outputstr.ToString();
            }
            else
            {
                lblDownLoadDiagnoseSet.Text = "正在上传本次下载时间，请稍候。";
                string dataCode = "08";
                string dateTime = localManager.GetSysDateTime("yyyyMMddHHmmss");
                string memo = "";
                string operCode = localManager.Operator.ID;//当前用户
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                // The download record is stored under "08" and committed before the file is read.
                // -1 rolls it back and stops the handler.
                i = localManager.InsertDownloadInfo(dataCode, dateTime, memo, operCode);
                if (i == -1)
                {
                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    lblDownLoadDiagnoseSet.Text = "医院端：插入本次下载时间出错！" + localManager.Err;
                    return;
                }
                Neusoft.FrameWork.Management.PublicTrans.Commit();

                SyleLor.Process.Logic.Model.BizOutParam outparam = new BizOutParam();
                outparam.SetFormatString(outputstr.ToString());
                string[] fileNames = Interface.SplitString(outparam.Parameter, '|');

                string fileName = fileNames[0];

                //将病种定额信息初始化的txt文件读入
                if (File.Exists(fileName))
                {
                    // Lines are decoded as GB2312. Clearing first means only the latest quota
                    // download is shown.
                    string[] sRows = File.ReadAllLines(fileName, System.Text.Encoding.GetEncoding("GB2312"));
                    spDiagnoseSet_Sheet1.RowCount = 0;
                    foreach (string s in sRows)
                    {
                        // Positions 0 through 8 are read, so each line needs at least nine
                        // tab-separated values.
                        string[] sValues = Interface.SplitString(s, '\t');

                        SIDiagnoseSet sDiagnoseSetBase = new SIDiagnoseSet();

                        spDiagnoseSet_Sheet1.RowCount++;

                        // Column, property suffix and file position share a number. Load must
                        // create at least nine columns for this sheet.
                        spDiagnoseSet_Sheet1.Cells[spDiagnoseSet_Sheet1.RowCount - 1, 0].Text = sDiagnoseSetBase.P_特病分类0 = sValues[0];
                        spDiagnoseSet_Sheet1.Cells[spDiagnoseSet_Sheet1.RowCount - 1, 1].Text = sDiagnoseSetBase.P_医院等级1 = sValues[1];
                        spDiagnoseSet_Sheet1.Cells[spDiagnoseSet_Sheet1.RowCount - 1, 2].Text = sDiagnoseSetBase.P_限额类型2 = sValues[2];
                        spDiagnoseSet_Sheet1.Cells[spDiagnoseSet_Sheet1.RowCount - 1, 3].Text = sDiagnoseSetBase.P_病种限价金额3 = sValues[3];
                        spDiagnoseSet_Sheet1.Cells[spDiagnoseSet_Sheet1.RowCount - 1, 4].Text = sDiagnoseSetBase.P_开始时间4 = sValues[4];
                        spDiagnoseSet_Sheet1.Cells[spDiagnoseSet_Sheet1.RowCount - 1, 5].Text = sDiagnoseSetBase.P_终止时间5 = sValues[5];
                        spDiagnoseSet_Sheet1.Cells[spDiagnoseSet_Sheet1.RowCount - 1, 6].Text = sDiagnoseSetBase.P_经办日期6 = sValues[6];
                        spDiagnoseSet_Sheet1.Cells[spDiagnoseSet_Sheet1.RowCount - 1, 7].Text = sDiagnoseSetBase.P_经办人7 = sValues[7];
                        spDiagnoseSet_Sheet1.Cells[spDiagnoseSet_Sheet1.RowCount - 1, 8].Text = sDiagnoseSetBase.P_统筹区号8 = sValues[8];
                        // The SIDiagnoseSet in Tag is what btnImportDiagnoseSet_Click gathers.
                        spDiagnoseSet_Sheet1.Rows[spDiagnoseSet_Sheet1.RowCount - 1].Tag = sDiagnoseSetBase;
                    }

                    //重新计算 列宽
                    for (int i1 = 0; i1 < spDiagnoseSet_Sheet1.Columns.Count; i1++)
                    {
                        spDiagnoseSet_Sheet1.Columns[i1].Width = spDiagnoseSet_Sheet1.GetPreferredColumnWidth(i1);
                    }

                    if (sRows.Length == 0)
                    {
                        lblDownLoadDiagnoseSet.Text = "医保端：中心端下载数据为空，请与医保中心取得联系！";
                    }
                    else
                    {
                        lblDownLoadDiagnoseSet.Text = "下载成功！";
                    }
                }
            }
            // Index 4 is the disease-quota page (tabPage7), the fifth page added to the tab
            // control.
            this.neuTabControl1.SelectedIndex = 4;
        }
        /// <summary>
        /// 导入病种定额信息数据
        /// </summary>
        private void btnImportDiagnoseSet_Click(object sender, EventArgs e)
        {
            int i = 0;

            // An empty grid with a confirmed prompt passes an empty list to
            // InsertDiagnoseSetItems. Its messages use the same wording as the disease import.
            if (this.spDiagnoseSet_Sheet1.RowCount <= 0)
            {
                if (MessageBox.Show("没有需要导入的病种定额信息。如果导入将删除现有数据。是否继续？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                    List<SIDiagnoseSet> listDiagnoseBase = new List<SIDiagnoseSet>();

                    i = localManager.InsertDiagnoseSetItems("6666", listDiagnoseBase);

                    if (i == -1)
                    {

                        Neusoft.FrameWork.Management.PublicTrans.RollBack();
                        MessageBox.Show("医院端：更新疾病数据目录出错！" + localManager.Err);
                        return;
                    }
                    else
                    {
                        Neusoft.FrameWork.Management.PublicTrans.Commit();
                        MessageBox.Show("保存疾病目录数据成功！");
                    }
                }
            }
            else
            {
                List<SIDiagnoseSet> lstDiagnoseSet = new List<SIDiagnoseSet>();

                // Rows are collected without duplicate filtering. Only Tags of type SIDiagnoseSet
                // are kept.
                for (int j = 0; j < spDiagnoseSet_Sheet1.RowCount; j++)
                {
                    if (spDiagnoseSet_Sheet1.Rows[j].Tag != null && spDiagnoseSet_Sheet1.Rows[j].Tag is SIDiagnoseSet)
                    {
                        lstDiagnoseSet.Add(spDiagnoseSet_Sheet1.Rows[j].Tag as SIDiagnoseSet);
                    }
                }
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                // The insert runs inside the open transaction. -1 rolls back. Otherwise query
                // codes are generated for the quota data and everything is committed together.
                i = localManager.InsertDiagnoseSetItems("6666", lstDiagnoseSet);



                if (i == -1)
                {

                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    MessageBox.Show("医院端：更新疾病数据目录出错！" + localManager.Err);
                    return;

                }
                else
                {
                    //取DrugQueryCode
                    localManager.CreateQueryCode("FIN_COM_SIDIAGSET_PLATFORM", "ICD_NAME", "ICD_SPELL", "", 8);
                    Neusoft.FrameWork.Management.PublicTrans.Commit();
                    MessageBox.Show("保存疾病目录数据成功！");
                }
            }
        }
        #endregion
        #region 下载费用类别（收费大类）
        /// <summary>
        /// 下载费用类别（收费大类）数据
        /// </summary>
        private void btDownLoadFeeDetail_Click(object sender, EventArgs e)
        {
            //费用类别编码
            //根据服务器时间软件，获得医院端数据库的服务器内部时间。
            DateTime sysDateTime = localManager.GetDateTimeFromSysDateTime();

            //收费大类
            string parm = "";

            // This handler differs from the other downloads in three ways. It sends the field
            // beginDate rather than a local start value. It builds Const objects rather than
            // catalogue models. It sets no success or empty-data text. Its buttons and labels are
            // created with Visible false in the designer.
            Interface.EnumParameterLevel iLevelCode = Interface.EnumParameterLevel.Four;

            bool ReturnDefaultValue = false;

            // Code "04" is paired with the beginDate field value, "19900101000130", not with the
            // "19000101000000" used by the other catalogue downloads.
            Interface.MakeParameter(iLevelCode, ReturnDefaultValue, ref parm
                              , new string[] { "04", beginDate });

            inparam.Parameter = parm;

            StringBuilder outputstr = new StringBuilder(2048);

            //调用基础数据下载函数
            int i = Interface.BUSINESS_HANDLE(inparam.ToString(), outputstr);


            if (i != 0)
            {
                // The failure text joins the numeric return, a '?' and the reply. For example, a
                // return of 3 with reply X shows "3?X".
                lblDownLoadFeeDetail.Text = i.ToString() + "?" + outputstr.ToString();
            }
            else
            {
                lblDownLoadFeeDetail.Text = "正在上传本次下载时间，请稍候。";
                string dataCode = "04";
                string dateTime = localManager.GetSysDateTime("yyyyMMddHHmmss");
                string memo = "";
                string operCode = localManager.Operator.ID;//当前用户
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                // The download record is stored under "04" and committed before parsing, as in the
                // other downloads.
                i = localManager.InsertDownloadInfo(dataCode, dateTime, memo, operCode);
                if (i == -1)
                {
                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    lblDownLoadFeeDetail.Text = "医院端：插入本次下载时间出错！" + localManager.Err;
                    return;
                }
                Neusoft.FrameWork.Management.PublicTrans.Commit();

                SyleLor.Process.Logic.Model.BizOutParam outparam = new BizOutParam();
                outparam.SetFormatString(outputstr.ToString());
                string[] fileNames = Interface.SplitString(outparam.Parameter, '|');

                string fileName = fileNames[0];

                //将费用类别初始化的txt文件读入
                if (File.Exists(fileName))
                {
                    // The file is read as GB2312. A missing file leaves the grid unchanged, and
                    // the label keeps the uploading message.
                    string[] sRows = File.ReadAllLines(fileName, System.Text.Encoding.GetEncoding("GB2312"));
                    spFeeState_Sheet1.RowCount = 0;
                    foreach (string s in sRows)
                    {
                        string[] sValues = Interface.SplitString(s, '\t');

                        // Only positions 0 to 3 are read, into ID, Name, UserCode and Memo, so
                        // each line needs at least four values.
                        Neusoft.HISFC.Models.Base.Const sFeeDetail = new Neusoft.HISFC.Models.Base.Const();

                        spFeeState_Sheet1.RowCount++;

                        spFeeState_Sheet1.Cells[spFeeState_Sheet1.RowCount - 1, 0].Text = sFeeDetail.ID = sValues[0];
                        spFeeState_Sheet1.Cells[spFeeState_Sheet1.RowCount - 1, 1].Text = sFeeDetail.Name = sValues[1];
                        spFeeState_Sheet1.Cells[spFeeState_Sheet1.RowCount - 1, 2].Text = sFeeDetail.UserCode = sValues[2];
                        spFeeState_Sheet1.Cells[spFeeState_Sheet1.RowCount - 1, 3].Text = sFeeDetail.Memo = sValues[3];

                        // Every row is marked valid and stamped with the current operator. All
                        // rows share the one server time read at the start of the handler, before
                        // the request was sent.
                        sFeeDetail.IsValid = true;
                        sFeeDetail.OperEnvironment.ID = localManager.Operator.ID;
                        sFeeDetail.OperEnvironment.Name = localManager.Operator.Name;
                        sFeeDetail.OperEnvironment.OperTime = sysDateTime;

                        // The Const stored in Tag is what btImportFeeDetail_Click passes to
                        // constManager.InsertItem.
                        spFeeState_Sheet1.Rows[spFeeState_Sheet1.RowCount - 1].Tag = sFeeDetail;
                    }

                    //重新计算 列宽
                    for (int i1 = 0; i1 < spFeeState_Sheet1.Columns.Count; i1++)
                    {
                        // After a successful parse the label still shows the uploading message,
                        // because this handler has no success or empty-data branch.
                        spFeeState_Sheet1.Columns[i1].Width = spFeeState_Sheet1.GetPreferredColumnWidth(i1);
                    }
                }
            }
            // Index 5 is the fee-category page (tabPage6), the last page added to the tab control.
            this.neuTabControl1.SelectedIndex = 5;
        }
        /// <summary>
        /// 导入费用类别（收费大类）数据
        /// </summary>
        private void btImportFeeDetail_Click(object sender, EventArgs e)
        {
            int i = 0;

            // An empty grid with a confirmed prompt only calls DeleteConstant for "CENTERFEECODE"
            // and commits. No constants are inserted and the cache version is not changed.
            if (this.spFeeState_Sheet1.RowCount <= 0)
            {
                if (MessageBox.Show("没有需要导入的费用类别数据。如果导入将删除现有数据。是否继续？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();

                    //首先将医保项目残余数据删除
                    i = localManager.DeleteConstant("CENTERFEECODE");

                    if (i == -1)
                    {

                        Neusoft.FrameWork.Management.PublicTrans.RollBack();
                        MessageBox.Show("医院端：更新费用类别数据目录出错！" + localManager.Err);
                        return;
                    }
                    else
                    {
                        Neusoft.FrameWork.Management.PublicTrans.Commit();
                        MessageBox.Show("保存费用类别目录数据成功！");
                    }
                }
            }
            else
            {
                // Delete and inserts share one transaction. Any failure rolls back the deletion
                // too, so the previous "CENTERFEECODE" entries remain.
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                //首先将医保项目残余数据删除
                i = localManager.DeleteConstant("CENTERFEECODE");
                if (i == -1)
                {
                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    MessageBox.Show("医院端：更新费用类别目录出错！" + localManager.Err);
                    return;
                }
                for (int j = 0; j < spFeeState_Sheet1.RowCount; j++)
                {
                    if (spFeeState_Sheet1.Rows[j].Tag != null && spFeeState_Sheet1.Rows[j].Tag is Neusoft.HISFC.Models.Base.Const)
                    {
                        // Each Const is inserted one row at a time through constManager, not
                        // localManager, so an insert error is read from constManager.Err.
                        i = constManager.InsertItem("CENTERFEECODE", spFeeState_Sheet1.Rows[j].Tag as Neusoft.HISFC.Models.Base.Const);

                        if (i == -1)
                        {
                            Neusoft.FrameWork.Management.PublicTrans.RollBack();
                            MessageBox.Show("医院端：更新费用类别目录出错！" + constManager.Err);
                            return;
                        }
                    }

                }
                // The BASE cache data version is set before the commit, inside the same
                // transaction as the new constants. Only the non-empty path does this.
                Neusoft.FrameWork.Management.CacheManager.SetDataVersion(Neusoft.FrameWork.Models.CacheDataType.BASE);
                Neusoft.FrameWork.Management.PublicTrans.Commit();
                MessageBox.Show("保存费用类别数据成功！");
            }
        }

        #endregion
        #region 页面初始化模块
        /// <summary>
        /// 窗体加载：读取医院配置、初始化通讯并设置各列表格式
        /// </summary>
        private void frmBaseItemImport_Load(object sender, EventArgs e)
        {
            //HOSCODE VARCHAR(32) 不允许为空     - 医院编码  *医保使用
            //HOSNAME VARCHAR(64) 不允许为空     - 医院名称  *医保使用
            string hospitalCode = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("LOCAL", "HOSCODE", Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");
            // Both values come from the LOCAL section of HNSIPlatform.INI in the program's current
            // path, read with the HOSCODE and HOSNAME keys.
            string hospitalName = Neusoft.FrameWork.WinForms.Classes.Function.ReadPrivateProfile("LOCAL", "HOSNAME", Neusoft.FrameWork.WinForms.Classes.Function.CurrentPath + "\\HNSIPlatform.INI");
            // A missing code only shows a message. Load continues, and hospitalInfo keeps the ID
            // of a fresh NeuObject, which is then used for the sequence number and
            // inparam.HospitalNO.
            if (string.IsNullOrEmpty(hospitalCode))
                MessageBox.Show("请配置好医保配置文件HNSIPlatform.INI文件中医院编码后再进行业务操作。");
            else
            {
                hospitalInfo.ID = hospitalCode;
                hospitalInfo.Name = hospitalName;
            }

            string errTxt = "";
            //通讯录初始化
            int i = InitSIConnectioin(ref errTxt);
            // A failed initialisation only shows the interface's message. Load goes on, and each
            // download button still calls BUSINESS_HANDLE.
            if (i == -1)
            {
                MessageBox.Show(errTxt);
            }

            SyleLor.Process.Logic.Model.Sign p = new SyleLor.Process.Logic.Model.Sign();

            // If reading the sign-in record fails, a message is shown but p is still used: its
            // MacAddress and SigninBizCycleNO are copied into inparam whatever they hold.
            int ret = localManager.GetSignInfo(ref p);
            if (ret == -1)
            {
                MessageBox.Show("获取操作员签到信息出错。" + localManager.Err);
            }

            // This empty value is temporary. BizCycleNO is overwritten further down with the
            // sign-in cycle number from p.
            inparam.BizCycleNO = "";

            string BusinessMaxSeqNO = "";

            // The sequence number is fetched once for the hospital ID. Nothing in this form
            // changes HISBizSeqNO afterwards, so every download in the session sends this value.
            SyleLor.Process.Logic.Convert.GetBusinessSeqNO(hospitalInfo.ID, ref BusinessMaxSeqNO);
            inparam.HISBizSeqNO = BusinessMaxSeqNO;

            inparam.HospitalNO = hospitalInfo.ID;
            //保存签到时使用的地址
            inparam.DllParam = p.MacAddress + '|';
            inparam.OperCode = localManager.Operator.ID;//医保用户
            inparam.Parameter = "";
            // Every request from this form carries process kind "1300", the same number that
            // appears in the names of the output-index enums used for the grid columns below.
            inparam.ProcessKind = "1300";

            inparam.BizCycleNO = p.SigninBizCycleNO;

            inparam.SysCode = "0";

            // IsConnect takes the isConnectValid field, which starts as "1" and is not changed
            // anywhere in this form.
            inparam.IsConnect = isConnectValid;

            // One TextCellType instance is shared by every column of all six sheets, so each value
            // is shown as plain text.
            TextCellType txtCell = new TextCellType();


            #region 药品格式设置
            //药品：药品编码	药品名称	药品英文名称	拼音助记码	五笔助记码	收费类别	收费项目等级	处方药标志
            //	药品剂量单位	剂型	用法名称	使用频次名称	单位	规格	院内制剂标志
            //	定点医疗机构编号	用法	限定天数	药厂名称	国药准字	限制使用范围	是否需要审批标志	限制用药标志
            //	最小医院等级	最小医师等级	工伤使用标志	生育使用标志	开始时间	终止时间	有效标志	备注	经办人	经办时间

            ArrayList arr = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(EnumOutIndex1300批量数据查询下载_药品信息下载文件.备注30);

            // ConvertEnumToHISArray returns NeuObjects whose ID is parsed as the column index and
            // whose Name becomes the header. The column count equals the array size. The drug
            // download writes up to column 45, so this array must give at least 46 entries, and
            // every ID must be below the count.
            this.spDrugItem_Sheet1.Columns.Count = arr.Count;
            foreach (Neusoft.FrameWork.Models.NeuObject obj in arr)
            {
                this.spDrugItem_Sheet1.Columns[NConvert.ToInt32(obj.ID)].Label = obj.Name;

                this.spDrugItem_Sheet1.Columns[NConvert.ToInt32(obj.ID)].CellType = txtCell;
            }

            // Setting RowCount to zero removes any rows the designer created. Locked true reverses
            // the designer's Locked false for the data area, marking the cells as locked.
            this.spDrugItem_Sheet1.RowCount = 0;
            this.spDrugItem_Sheet1.DefaultStyle.Locked = true;
            #endregion

            #region 非药品格式设置
            //非药品：诊疗项目编码	项目名称	拼音助记码	五笔助记码	是否需要审批标志
            //	最小医院等级	最小医师等级	工伤使用标志	生育使用标志	开始时间	终止时间	
            //有效标志	备注	收费类别	收费项目等级	最高限价
            // 单位	生产厂家	限制使用范围	规格	价格	使用单位	经办人	经办日期
            arr = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(EnumOutIndex1300批量数据查询下载_诊疗项目下载文件.备注12);
            // The treatment-item download writes up to column 36, so this array must give at least
            // 37 entries, with IDs inside that range.
            this.spUndrugItem_Sheet1.Columns.Count = arr.Count;
            foreach (Neusoft.FrameWork.Models.NeuObject obj in arr)
            {
                this.spUndrugItem_Sheet1.Columns[NConvert.ToInt32(obj.ID)].Label = obj.Name;

                this.spUndrugItem_Sheet1.Columns[NConvert.ToInt32(obj.ID)].CellType = txtCell;
            }

            this.spUndrugItem_Sheet1.RowCount = 0;
            this.spUndrugItem_Sheet1.DefaultStyle.Locked = true;
            #endregion

            #region 医疗服务设备项目格式设置
            arr = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(EnumOutIndex1300批量数据查询下载_服务设施下载文件.病床等级15);
            // The service-facility download writes up to column 22, so at least 23 columns must
            // come from this array.
            this.spServiceItem_Sheet1.Columns.Count = arr.Count;
            foreach (Neusoft.FrameWork.Models.NeuObject obj in arr)
            {
                this.spServiceItem_Sheet1.Columns[NConvert.ToInt32(obj.ID)].Label = obj.Name;

                this.spServiceItem_Sheet1.Columns[NConvert.ToInt32(obj.ID)].CellType = txtCell;
            }

            this.spServiceItem_Sheet1.RowCount = 0;
            this.spServiceItem_Sheet1.DefaultStyle.Locked = true;
            #endregion

            #region 疾病格式设置
            arr = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(EnumOutIndex1300批量数据查询下载_疾病信息下载文件.备注15);
            // The disease download writes up to column 22, so this array must give at least 23
            // entries.
            this.spDiagnose_Sheet1.Columns.Count = arr.Count;
            foreach (Neusoft.FrameWork.Models.NeuObject obj in arr)
            {
                this.spDiagnose_Sheet1.Columns[NConvert.ToInt32(obj.ID)].Label = obj.Name;

                this.spDiagnose_Sheet1.Columns[NConvert.ToInt32(obj.ID)].CellType = txtCell;
            }

            this.spDiagnose_Sheet1.RowCount = 0;
            this.spDiagnose_Sheet1.DefaultStyle.Locked = true;
            #endregion


            #region 费用类别格式设置
            arr = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(EnumOutIndex1300批量数据查询下载_收费大类信息下载文件.费用类别编码0);
            // The fee-category download writes columns 0 to 3, so at least four columns must come
            // from this array.
            this.spFeeState_Sheet1.Columns.Count = arr.Count;
            foreach (Neusoft.FrameWork.Models.NeuObject obj in arr)
            {
                this.spFeeState_Sheet1.Columns[NConvert.ToInt32(obj.ID)].Label = obj.Name;

                this.spFeeState_Sheet1.Columns[NConvert.ToInt32(obj.ID)].CellType = txtCell;
            }

            this.spFeeState_Sheet1.RowCount = 0;
            this.spFeeState_Sheet1.DefaultStyle.Locked = true;
            #endregion

            #region 疾病定额信息格式设置
            arr = SyleLor.Process.Logic.Convert.ConvertEnumToHISArray(EnumOutIndex1300批量数据查询下载_病种定额信息下载文件.特病分类0);
            // The disease-quota download writes columns 0 to 8, so this array must give at least
            // nine entries.
            this.spDiagnoseSet_Sheet1.Columns.Count = arr.Count;
            foreach (Neusoft.FrameWork.Models.NeuObject obj in arr)
            {
                this.spDiagnoseSet_Sheet1.Columns[NConvert.ToInt32(obj.ID)].Label = obj.Name;

                this.spDiagnoseSet_Sheet1.Columns[NConvert.ToInt32(obj.ID)].CellType = txtCell;
            }

            this.spDiagnoseSet_Sheet1.RowCount = 0;
            this.spDiagnoseSet_Sheet1.DefaultStyle.Locked = true;
            #endregion
        }
        /// <summary>
        /// 初始化通讯连接
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private int InitSIConnectioin(ref string message)
        {

            // isInitedSIConnection becomes true only after INIT returns zero, so INIT runs at most
            // once per form after a success. A failed attempt leaves the flag false, and the next
            // call tries again.
            if (!this.isInitedSIConnection)
            {
                StringBuilder newmessage = new StringBuilder(1024);
                // INIT is called with two empty strings and writes its message into a
                // 1024-character builder. message is overwritten every time INIT actually runs, on
                // success and on failure.
                int i = Interface.INIT(newmessage, "", "");
                message = newmessage.ToString();

                if (i != 0)
                {
                    this.isInitedSIConnection = false;
                    // Any non-zero INIT return is mapped to -1, the value frmBaseItemImport_Load
                    // checks before showing message.
                    return -1;
                }
                else
                {
                    this.isInitedSIConnection = true;
                    return 1;
                }
            }
            // When the connection is already initialised, the method returns 1 without calling
            // INIT and leaves message unchanged.
            return 1;
        }

        /// <summary>
        /// 查询数据下载起始时间
        /// </summary>
        /// <param name="dataCode"></param>
        /// <returns></returns>
        private string QueryBeginTime(string dataCode)
        {
            string dataTime = "";
            // A new LocalManager is created here instead of using the localManager field.
            // QueryDownloadTime receives the same data codes ("01", "02" and so on) under which
            // the download handlers store their records.
            LocalManager localManager = new LocalManager();
            dataTime=localManager.QueryDownloadTime(dataCode);
            return dataTime;

        }

        #endregion

        #endregion

        #endregion


    }
}
