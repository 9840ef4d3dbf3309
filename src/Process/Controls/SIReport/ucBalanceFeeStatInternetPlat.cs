/*
 * Builds a statistics screen for settled fees with a summary view and a detail view. On load it
 * fills the contract-unit, medical-type, region and reimbursement-type pickers from the constant
 * manager and from direct SQL, then sets the default selections. On the query click it validates
 * the unit and the date range, copies the filter values into fields and passes them to one of the
 * two embedded views. The statistics-type picker decides which view is visible, which one runs the
 * query and which one exports, so the three stay in step through its SelectedIndex. Load must run
 * before a query, because the query reads SelectedItem from pickers that Load fills.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.BizLogic.Manager;
using Neusoft.HISFC.BizProcess.Interface.FeeInterface;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.Fee.Inpatient;
namespace SyleLor.Process.Controls.SIReport
{
    public partial class ucBalanceFeeStatInternetPlat : Neusoft.FrameWork.WinForms.Controls.ucBaseControl
    {
        public ucBalanceFeeStatInternetPlat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ComboBox的HashTable
        /// </summary>
        protected Hashtable hashTableFp = new Hashtable();

        /// <summary>
        /// 人员类别列表
        /// </summary>
        private Neusoft.HISFC.BizLogic.Manager.Constant constantManager = new Neusoft.HISFC.BizLogic.Manager.Constant();

        /// <summary>
        /// 医疗类别
        /// </summary>
        private Hashtable hsMemo = new Hashtable();

        /// <summary>
        /// Runs the raw SQL used to build the region and contract-unit lists.
        /// </summary>
        private Neusoft.FrameWork.Management.DataBaseManger managerLocal = new Neusoft.FrameWork.Management.DataBaseManger();

        /// <summary>
        /// Query parameters are copied from the controls on each click; mzFlag is "0" when the
        /// outpatient radio button is checked and "1" otherwise.
        /// </summary>
        private string mzFlag = "0";
        private string pactCode = string.Empty;
        private string pactName = string.Empty;
        private string medicalType = string.Empty;
        private string medicalTypeName = string.Empty;
        private string personType = string.Empty;
        private string region = string.Empty;
        private string sygstype = string.Empty;
        /// <summary>
        /// After a query these hold only the date part of the pickers, with the time cleared.
        /// </summary>
        private DateTime dtBegin = DateTime.Now;
        private DateTime dtEnd = DateTime.Now;
        private string GWYFlag = "2";
        private string isAll = string.Empty;//是否统计全部（否：0，是：1）

        /// <summary>
        /// 医疗类别
        /// </summary>
        /// <returns></returns>
        private int InitMedicalType()
        {
            // Loads the constants of type PLATYBLB; a null result means the lookup failed, and the
            // picker stays empty.
            ArrayList alMedicalType = this.constantManager.GetAllList("PLATYBLB");
            if (alMedicalType == null)
            {
                MessageBox.Show("获得结算单位出错!" + this.constantManager.Err);
                return -1;
            }
            foreach (Neusoft.FrameWork.Models.NeuObject info in alMedicalType)
            {
                // Hashtable.Add throws if two constants share an ID, or if hsMemo already holds
                // that ID from an earlier call.
                hsMemo.Add(info.ID, info.Memo);
            }

            // The synthetic "ALL" entry is inserted at index 0 after hsMemo is filled, so it has
            // no memo, and Load's SelectedIndex = 0 selects it.
            Neusoft.FrameWork.Models.NeuObject obj = new Neusoft.FrameWork.Models.NeuObject();
            obj.ID = "ALL";
            obj.Name = "全部";
            alMedicalType.Insert(0, obj);
            this.ncbMedicalType.AddItems(alMedicalType);
            return 1;
        }

        /// <summary>
        /// 报销类别
        /// </summary>
        /// <returns></returns>
        private int InitSYGSType()
        {
            // Loads the constants of type PLATBXLB into the same hsMemo table that the
            // medical-type list uses.
            ArrayList alSYGSType = this.constantManager.GetAllList("PLATBXLB");
            if (alSYGSType == null)
            {
                MessageBox.Show("获得报销类别出错!" + this.constantManager.Err);
                return -1;
            }
            foreach (Neusoft.FrameWork.Models.NeuObject info in alSYGSType)
            {
                // The indexer, unlike Add in InitMedicalType, overwrites an ID that is already
                // stored, so a shared ID keeps this list's memo.
                hsMemo[info.ID] = info.Memo;
            }

            Neusoft.FrameWork.Models.NeuObject obj = new Neusoft.FrameWork.Models.NeuObject();
            obj.ID = "ALL";
            obj.Name = "全部";
            alSYGSType.Insert(0, obj);
            this.CmbSYGSType.AddItems(alSYGSType);
            return 1;
        }

        /// <summary>
        /// 初始化地区数据
        /// </summary>
        protected void InitRegion()
        {
            ArrayList region = new ArrayList();

            // QueryRegionList shows its own message before returning -1, so a failure produces two
            // messages.
            int a = this.QueryRegionList(ref region);
            if (a == -1)
            {
                MessageBox.Show("获取地区失败");
            }
            else
            {
                if (region != null && region.Count != 0)
                {
                    this.cmbRegion.AddItems(region);
                }
            }
        }

        private int QueryRegionList(ref ArrayList region)
        {
            try
            {
                string strSql = string.Empty;

                // Reads the city area codes from the dictionary table; code, name and spell code
                // are read below by column position.
                strSql = @"select a.code, a.name ,a.spell_code from com_dictionary a where a.type='HaiNanSICityAreaCode'";
                Neusoft.HISFC.Models.Base.Const regionInfo = null;
                DataSet ds = new DataSet();
                int i = this.managerLocal.ExecQuery(strSql, ref ds);

                // With no rows the method reports failure and returns -1; an exception raised
                // inside the try, such as a result with no tables, is caught and also returns -1.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int a = 0; a < ds.Tables[0].Rows.Count; a++)
                    {
                        regionInfo = new Neusoft.HISFC.Models.Base.Const();
                        regionInfo.ID = ds.Tables[0].Rows[a][0].ToString();
                        regionInfo.Name = ds.Tables[0].Rows[a][1].ToString();
                        regionInfo.SpellCode = ds.Tables[0].Rows[a][2].ToString();

                        region.Add(regionInfo);
                    }

                    // The ALL entry is inserted only when rows exist, and it goes at index 0;
                    // Load's cmbRegion.SelectedIndex = 0 relies on this, and the query then passes
                    // "ALL" as the region.
                    Neusoft.HISFC.Models.Base.Const p = new Const();
                    p.ID = "ALL";
                    p.Name = "全部";
                    p.SpellCode = "ALL";
                    region.Insert(0, p);
                }
                else
                {
                    MessageBox.Show("获取地区信息失败！");
                    return -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取地区信息失败" + ex.ToString());
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// 初始化合同单位数据
        /// </summary>
        protected void InitPactInfo()
        {
            ArrayList pactlist = new ArrayList();

            int a = this.QueryPactInfoList(ref pactlist);
            if (a == -1)
            {
                MessageBox.Show("获取合同单位信息失败");
            }
            else
            {
                if (pactlist != null && pactlist.Count != 0)
                {
                    this.ncbUnit.AddItems(pactlist);
                }
            }
        }

        private int QueryPactInfoList(ref ArrayList pactInfo)
        {
            try
            {
                string strSql = string.Empty;

                // Every column is selected, so the first three columns in the table's own order
                // become ID, Name and SpellCode; reordering the table's columns changes what the
                // picker shows.
                strSql = @"select * from fin_com_pactunitinfo";
                Neusoft.HISFC.Models.Base.Const pactObj = null;
                DataSet ds = new DataSet();
                int i = this.managerLocal.ExecQuery(strSql, ref ds);

                // No ALL entry is added to this list, unlike the region list.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int a = 0; a < ds.Tables[0].Rows.Count; a++)
                    {
                        pactObj = new Neusoft.HISFC.Models.Base.Const();
                        pactObj.ID = ds.Tables[0].Rows[a][0].ToString();
                        pactObj.Name = ds.Tables[0].Rows[a][1].ToString();
                        pactObj.SpellCode = ds.Tables[0].Rows[a][2].ToString();

                        pactInfo.Add(pactObj);
                    }
                }
                else
                {
                    MessageBox.Show("获取合同单位信息失败！");
                    return -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取合同单位信息失败" + ex.ToString());
                return -1;
            }
            return 1;
        }



        private void ucBalanceFeeStatInternet_Load(object sender, EventArgs e)
        {
            // The four lists are filled before the SelectedIndex lines below, so that index 0
            // exists in each picker.
            this.InitPactInfo();//合同单位
            this.InitMedicalType();//医疗类别（默认为全部）
            this.InitRegion();//地区分类
            this.InitSYGSType();////报销类别（默认为全部）
            radioButton1.Checked = true;//默认为门诊
            // Tag supplies the contract code that the query reads into pactCode, and "6666" is its
            // value before any selection; btQuery_Click compares SelectedItem.ID with the same
            // string to choose the Plat summary.
            ncbUnit.Tag = "6666";
            cmbRegion.SelectedIndex = 0;//地区分类，默认为 全部
            // Index 7 is the last of the eight designer items, 全部.
            cbPersonType.SelectedIndex = 7;//人员类别默认值为 全部
            ncbMedicalType.SelectedIndex = 0;//医疗类别默认值为全部
            // Changing the index from -1 to 0 raises cmbtype_SelectedIndexChanged, which shows the
            // summary view and hides the detail view.
            cmbtype.SelectedIndex = 0;//统计分类默认为 汇总
            CmbSYGSType.SelectedIndex = 0;//报销类别默认为全部
        }

        private void btQuery_Click(object sender, EventArgs e)
        {
            // Only the unit text is checked here; the other pickers rely on the defaults set in
            // Load, because their SelectedItem.ID is read below.
            if (this.ncbUnit.Text.Trim() == "")
            {
                MessageBox.Show("结算单位不能为空！");
                return;
            }
            // Because only the Date parts are compared, the same day is accepted for both ends,
            // even when the two pickers hold different times.
            if (this.dtBeginDate.Value.Date > this.dtEndDate.Value.Date)
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            if (radioButton1.Checked)
                mzFlag = "0";
            else
                mzFlag = "1";
            pactCode = ncbUnit.Tag.ToString();
            pactName = this.ncbUnit.Text.Trim();
            dtBegin = this.dtBeginDate.Value.Date;
            dtEnd = this.dtEndDate.Value.Date;
            medicalType = this.ncbMedicalType.Tag.ToString();
            medicalTypeName = this.ncbMedicalType.Text.Trim();
            // Person type is passed as an index, not as text: 全部 becomes "7", and text typed into
            // the box that matches no item gives "-1".
            personType = this.cbPersonType.SelectedIndex.ToString();
            region = this.cmbRegion.SelectedItem.ID;
            sygstype = this.CmbSYGSType.SelectedItem.ID;
            // In summary mode (index 0), the Plat variant with the reimbursement type is called
            // only when the selected unit's ID is "6666"; any other unit uses StatBalanceFee,
            // which takes no sygstype. Detail mode always calls the Plat variant.
            int flag = 0;
            if (cmbtype.SelectedIndex == 0)
            {
                if (ncbUnit.SelectedItem.ID == "6666")
                    flag = ucBalanceFeeTempStat1.StatBalanceFeePlat(mzFlag, pactCode, pactName, medicalType, medicalTypeName, personType,
                        dtBegin, dtEnd, "true", region, sygstype);
                else
                    flag = ucBalanceFeeTempStat1.StatBalanceFee(mzFlag, pactCode, pactName, medicalType, medicalTypeName, personType, dtBegin, dtEnd, "true", region);
            }
            else
                flag = ucBalanceFeeDetailTempStat1.StatBalanceFeePlat(mzFlag, pactCode, pactName, medicalType, medicalTypeName, personType, dtBegin, dtEnd, "true",
                region, sygstype);
            // Only a result of -1 is reported as an error.
            if (flag == -1)
                MessageBox.Show("统计患者费用明细出错！");
        }

        public override int Export(object sender, object neuObject)
        {
            // The export comes from the same view the query used, chosen by the same index; the
            // method then returns the base export's result.
            if (this.cmbtype.SelectedIndex == 0)
                ucBalanceFeeTempStat1.ExportThisPlat();
            else
                ucBalanceFeeDetailTempStat1.ExportThisPlat();
            return base.Export(sender, neuObject);
        }

        private void cmbtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both views are docked to fill panel2, so only the visible one is seen; index 0 is
            // 汇总, and any other index is 明细.
            if (cmbtype.SelectedIndex == 0)
            {
                ucBalanceFeeTempStat1.Visible = true;
                ucBalanceFeeDetailTempStat1.Visible = false;
            }
            else
            {
                ucBalanceFeeTempStat1.Visible = false;
                ucBalanceFeeDetailTempStat1.Visible = true;
            }
        }
    }
}
