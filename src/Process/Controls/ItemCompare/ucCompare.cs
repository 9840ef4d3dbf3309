/*
 * Lets a user map local hospital items, drugs or non-drugs, to insurance center catalogue items
 * for one contract unit, and keeps the mappings in three DataTables shown on three tabs. On Load
 * the item type combo is filled, Init derives itemKind from CompareType and builds the table
 * columns, the spread layout and the tab-to-spread map, and then the contract unit combo is
 * filled; choosing a unit runs InitData, which loads unmapped local items, center items and
 * existing mappings. Typing in the spell boxes filters the DataViews through FilterItem, and Enter
 * or a double click stores the chosen local item in tbHisSpell.Tag and the chosen center item in
 * tbCenterSpell.Tag. Compare reads both Tags, writes the mapping in a transaction and moves the
 * row from the local table to the mapping table, and Delete does the reverse for the active
 * mapping row. Column positions, primary keys and the two Tag objects are the state that all these
 * methods share.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

using Neusoft.FrameWork.Management;
using Neusoft.FrameWork.Models;
using Neusoft.FrameWork.WinForms.Forms;
using Neusoft.FrameWork.WinForms.Classes;
using Neusoft.HISFC.Models.Fee;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.BizLogic.Fee;
using Neusoft.HISFC.BizProcess.Integrate;
using Neusoft.HISFC.Models.Pharmacy;

using SyleLor.Process.Logic;
using Convert = System.Convert;

namespace SyleLor.Process.Controls.ItemCompare {
    /// <summary>
    /// [功能描述: 项目代码对照]<br></br>
    /// </summary>
    public class ucCompare : Neusoft.FrameWork.WinForms.Controls.ucBaseControl {
        /// <summary>
        /// 项目类别
        /// </summary>
        public enum ItemKinds {
            /// <summary>
            /// 药品
            /// </summary>
            Drug,
            /// <summary>
            /// 非药品
            /// </summary>
            UnDrug,
            /// <summary>
            /// 药品和非药品
            /// </summary>
            ALL
        }

        /// <summary>
        /// 对照类别
        /// </summary>
        public enum CompareTypes {
            /// <summary>
            /// 西药
            /// </summary>
            P,
            /// <summary>
            /// 草药
            /// </summary>
            C,
            /// <summary>
            /// 中成药
            /// </summary>
            Z,
            /// <summary>
            /// 药品和草药
            /// </summary>
            ALL,
            /// <summary>
            /// 非药品
            /// </summary>
            Undrug,
            /// <summary>
            /// The 全部 entry of the item type combo selects this value. Init and
            /// cbxItemType_SelectedIndexChanged turn it into ItemKinds.ALL, which loads and saves
            /// through the same drug columns and drug branches as P, C, Z and ALL.
            /// </summary>
            DrugAndUndrug
        }

        private Neusoft.FrameWork.WinForms.Controls.NeuGroupBox neuGroupBox1;
        private Neusoft.FrameWork.WinForms.Controls.NeuTabControl tabCompare;
        private System.Windows.Forms.TabPage tpHisItem;
        private System.Windows.Forms.TabPage tbCenterItem;
        private System.Windows.Forms.TabPage tbCompare;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel4;
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox tbCenterName;
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox tbHisName;
        /// <summary>
        /// tbHisSpell and tbCenterSpell are both the search inputs and the holders of the current
        /// selection. SetHisItemInfo and SetCenterItemInfo store the chosen item objects in their
        /// Tag, Compare reads them back, and Clear resets them to empty strings.
        /// </summary>
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox tbCenterSpell;
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox tbHisSpell;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel3;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel2;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel1;
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox tbGrade;
        /// <summary>
        /// Read-only box that shows the name of the current quick-search code; ProcessDialogKey
        /// sets it on each F2 press.
        /// </summary>
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox tbSpell;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel7;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel6;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel5;
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox tbCenterPrice;
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox tbHisPrice;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel9;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel8;
        /// <summary>
        /// Starts checked, so FilterItem begins in contains mode ('%x%'). Unchecking it switches
        /// every filter to prefix matching ('x%') from the next keystroke on.
        /// </summary>
        private Neusoft.FrameWork.WinForms.Controls.NeuCheckBox checkBox1;
        /// <summary>
        /// Filters only the mapping tab, through the COMPARE branch of FilterItem.
        /// </summary>
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox tbCompareQuery;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread fpHisItem;
        private FarPoint.Win.Spread.SheetView fpHisItem_Sheet1;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread fpCenterItem;
        private FarPoint.Win.Spread.SheetView fpCenterItem_Sheet1;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread fpCompareItem;
        private FarPoint.Win.Spread.SheetView fpCompareItem_Sheet1;
        /// <summary>
        /// The Tag of this combo, not its SelectedItem, is read as the contract unit id when the
        /// selection changes.
        /// </summary>
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmbPact;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblItemType;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel11;
        /// <summary>
        /// GetItemType adds the entries. Changing the selection rebuilds all three tables for the
        /// new item kind.
        /// </summary>
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox cbxItemType;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts as P, the first enum member. A control whose CompareType is never set before Load
        /// therefore behaves as a drug mapping screen until the item type combo is changed.
        /// </summary>
        private CompareTypes compareType;

        /// <summary>
        /// 项目类别
        /// </summary>
        [Category("设置"), Description("设置项目类型 P:西药；C:中草药；Z:中成药；ALL:全部药品；Undrug:非药品")]
        public CompareTypes CompareType {
            get {
                return this.compareType;
            }
            // The setter only stores the value. FilterItem and InitColumnProHis read compareType
            // directly, so changing it without rebuilding the tables makes them pick column names
            // and positions that the loaded tables may not have.
            set {
                this.compareType = value;
            }
        }

        ArrayList alDrug = new ArrayList();
        /// <summary>
        /// Only its ID is used. It is set from cmbPact.Tag, passed to every query, insert and
        /// delete of mappings, and stamped into each new Compare as CenterItem.PactCode.
        /// </summary>
        private NeuObject pactCode = new NeuObject();
        public NeuObject PactCode {
            get {
                return this.pactCode;
            }
            set {
                this.pactCode = value;
            }
        }

        /// <summary>
        /// Drug, UnDrug or ALL, derived from compareType. It decides which loader InitData runs,
        /// which model type the Tags hold and which branch Compare and Delete take. Init overwrites
        /// the UnDrug default before any data is loaded.
        /// </summary>
        private ItemKinds itemKind = ItemKinds.UnDrug;

        /// <summary>
        /// 快速查询使用码种类
        /// </summary>
        private string code = "PY";
        /// <summary>
        /// Position in the F2 cycle, kept beside code so that each F2 press moves to the next query
        /// code. ProcessDialogKey sets it back to -1 after the sixth code.
        /// </summary>
        private int circle = 0;

        /// <summary>
        /// dtHisItem holds local items with no mapping yet, dtCenterItem holds center catalogue
        /// items and dtCompareItem holds the mappings. Each spread is bound to the DataView of the
        /// same name, which InitColumn replaces, so filters and sort orders act on the views and
        /// never remove rows from the tables.
        /// </summary>
        DataTable dtHisItem = new DataTable();
        DataTable dtCenterItem = new DataTable();
        DataTable dtCompareItem = new DataTable();
        DataView dvHisItem = new DataView();
        DataView dvCenterItem = new DataView();
        DataView dvCompareItem = new DataView();

        protected ConnectSI myConnectSI = null;
        /// <summary>
        /// Maps each tab page to the spread it holds. InitHashTable fills it once, and Export reads
        /// it to find the spread of the selected tab.
        /// </summary>
        protected Hashtable hashTableFp = new Hashtable();

        /// <summary>
        /// Supplies Operator.ID for new mappings and performs the inserts and deletes in Save.
        /// </summary>
        protected Neusoft.HISFC.BizLogic.Fee.Interface myInterface = new Neusoft.HISFC.BizLogic.Fee.Interface();

        //工具条服务
        protected Neusoft.FrameWork.WinForms.Forms.ToolBarService toolBarService = new Neusoft.FrameWork.WinForms.Forms.ToolBarService();

        /// <summary>
        /// Runs the queries that fill the tables and the insert and delete of a single mapping in
        /// Compare and Delete. It joins the shared transaction through SetTrans.
        /// </summary>
        SyleLor.Process.Logic.LocalManager localManager = new SyleLor.Process.Logic.LocalManager();

        /// <summary>
        /// Builds only the controls. No columns exist until the Load handler runs Init, and no rows
        /// exist until a contract unit is chosen.
        /// </summary>
        public ucCompare() {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Lays out a filter group box docked at the top and a tab control filling the rest, with
        /// one spread per page. The pages are in the order tpHisItem, tbCenterItem, tbCompare, and
        /// the Enter handlers select pages by that index. It also wires the Load, combo, text box
        /// and double click handlers.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            FarPoint.Win.Spread.TipAppearance tipAppearance1 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance2 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance3 = new FarPoint.Win.Spread.TipAppearance();
            this.neuGroupBox1 = new Neusoft.FrameWork.WinForms.Controls.NeuGroupBox();
            this.neuLabel11 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.cbxItemType = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.cmbPact = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.checkBox1 = new Neusoft.FrameWork.WinForms.Controls.NeuCheckBox();
            this.tbCompareQuery = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.neuLabel9 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuLabel8 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.tbGrade = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.tbSpell = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.neuLabel7 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuLabel6 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuLabel5 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.tbCenterPrice = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.tbHisPrice = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.neuLabel4 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.tbCenterName = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.tbHisName = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.tbCenterSpell = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.tbHisSpell = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.neuLabel3 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuLabel2 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuLabel1 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.lblItemType = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.tabCompare = new Neusoft.FrameWork.WinForms.Controls.NeuTabControl();
            this.tpHisItem = new System.Windows.Forms.TabPage();
            this.fpHisItem = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.fpHisItem_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tbCenterItem = new System.Windows.Forms.TabPage();
            this.fpCenterItem = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.fpCenterItem_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tbCompare = new System.Windows.Forms.TabPage();
            this.fpCompareItem = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.fpCompareItem_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.neuGroupBox1.SuspendLayout();
            this.tabCompare.SuspendLayout();
            this.tpHisItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpHisItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpHisItem_Sheet1)).BeginInit();
            this.tbCenterItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpCenterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpCenterItem_Sheet1)).BeginInit();
            this.tbCompare.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpCompareItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpCompareItem_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // neuGroupBox1
            // 
            this.neuGroupBox1.Controls.Add(this.neuLabel11);
            this.neuGroupBox1.Controls.Add(this.cbxItemType);
            this.neuGroupBox1.Controls.Add(this.cmbPact);
            this.neuGroupBox1.Controls.Add(this.checkBox1);
            this.neuGroupBox1.Controls.Add(this.tbCompareQuery);
            this.neuGroupBox1.Controls.Add(this.neuLabel9);
            this.neuGroupBox1.Controls.Add(this.neuLabel8);
            this.neuGroupBox1.Controls.Add(this.tbGrade);
            this.neuGroupBox1.Controls.Add(this.tbSpell);
            this.neuGroupBox1.Controls.Add(this.neuLabel7);
            this.neuGroupBox1.Controls.Add(this.neuLabel6);
            this.neuGroupBox1.Controls.Add(this.neuLabel5);
            this.neuGroupBox1.Controls.Add(this.tbCenterPrice);
            this.neuGroupBox1.Controls.Add(this.tbHisPrice);
            this.neuGroupBox1.Controls.Add(this.neuLabel4);
            this.neuGroupBox1.Controls.Add(this.tbCenterName);
            this.neuGroupBox1.Controls.Add(this.tbHisName);
            this.neuGroupBox1.Controls.Add(this.tbCenterSpell);
            this.neuGroupBox1.Controls.Add(this.tbHisSpell);
            this.neuGroupBox1.Controls.Add(this.neuLabel3);
            this.neuGroupBox1.Controls.Add(this.neuLabel2);
            this.neuGroupBox1.Controls.Add(this.neuLabel1);
            this.neuGroupBox1.Controls.Add(this.lblItemType);
            this.neuGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neuGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.neuGroupBox1.Name = "neuGroupBox1";
            this.neuGroupBox1.Size = new System.Drawing.Size(776, 150);
            this.neuGroupBox1.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuGroupBox1.TabIndex = 0;
            this.neuGroupBox1.TabStop = false;
            // 
            // neuLabel11
            // 
            this.neuLabel11.AutoSize = true;
            this.neuLabel11.Location = new System.Drawing.Point(13, 17);
            this.neuLabel11.Name = "neuLabel11";
            this.neuLabel11.Size = new System.Drawing.Size(59, 12);
            this.neuLabel11.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuLabel11.TabIndex = 22;
            this.neuLabel11.Text = "项目类别:";
            // 
            // cbxItemType
            // 
            this.cbxItemType.ArrowBackColor = System.Drawing.Color.White;
            this.cbxItemType.BackColor = System.Drawing.Color.Ivory;
            this.cbxItemType.FormattingEnabled = true;
            this.cbxItemType.IsEnter2Tab = false;
            this.cbxItemType.IsFlat = false;
            this.cbxItemType.IsLike = true;
            this.cbxItemType.IsListOnly = false;
            this.cbxItemType.IsPopForm = true;
            this.cbxItemType.IsShowCustomerList = false;
            this.cbxItemType.IsShowID = false;
            this.cbxItemType.Location = new System.Drawing.Point(77, 14);
            this.cbxItemType.Name = "cbxItemType";
            this.cbxItemType.PopForm = null;
            this.cbxItemType.ShowCustomerList = false;
            this.cbxItemType.ShowID = false;
            this.cbxItemType.Size = new System.Drawing.Size(113, 20);
            this.cbxItemType.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Custom;
            this.cbxItemType.TabIndex = 21;
            this.cbxItemType.Tag = "";
            this.cbxItemType.ToolBarUse = false;
            this.cbxItemType.SelectedIndexChanged += new System.EventHandler(this.cbxItemType_SelectedIndexChanged);
            // 
            // cmbPact
            // 
            this.cmbPact.ArrowBackColor = System.Drawing.Color.White;
            this.cmbPact.BackColor = System.Drawing.Color.Ivory;
            this.cmbPact.FormattingEnabled = true;
            this.cmbPact.IsEnter2Tab = false;
            this.cmbPact.IsFlat = false;
            this.cmbPact.IsLike = true;
            this.cmbPact.IsListOnly = false;
            this.cmbPact.IsPopForm = true;
            this.cmbPact.IsShowCustomerList = false;
            this.cmbPact.IsShowID = false;
            this.cmbPact.Location = new System.Drawing.Point(343, 14);
            this.cmbPact.Name = "cmbPact";
            this.cmbPact.PopForm = null;
            this.cmbPact.ShowCustomerList = false;
            this.cmbPact.ShowID = false;
            this.cmbPact.Size = new System.Drawing.Size(121, 20);
            this.cmbPact.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Custom;
            this.cmbPact.TabIndex = 19;
            this.cmbPact.Tag = "";
            this.cmbPact.ToolBarUse = false;
            this.cmbPact.SelectedIndexChanged += new System.EventHandler(this.cmbPact_SelectedIndexChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(592, 121);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 16);
            this.checkBox1.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.checkBox1.TabIndex = 18;
            this.checkBox1.Text = "模糊";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // tbCompareQuery
            // 
            this.tbCompareQuery.IsEnter2Tab = false;
            this.tbCompareQuery.Location = new System.Drawing.Point(477, 119);
            this.tbCompareQuery.Name = "tbCompareQuery";
            this.tbCompareQuery.Size = new System.Drawing.Size(102, 21);
            this.tbCompareQuery.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.tbCompareQuery.TabIndex = 17;
            this.tbCompareQuery.TextChanged += new System.EventHandler(this.tbCompareQuery_TextChanged);
            // 
            // neuLabel9
            // 
            this.neuLabel9.AutoSize = true;
            this.neuLabel9.Location = new System.Drawing.Point(380, 123);
            this.neuLabel9.Name = "neuLabel9";
            this.neuLabel9.Size = new System.Drawing.Size(95, 12);
            this.neuLabel9.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuLabel9.TabIndex = 16;
            this.neuLabel9.Text = "已对照项目查询:";
            // 
            // neuLabel8
            // 
            this.neuLabel8.AutoSize = true;
            this.neuLabel8.Location = new System.Drawing.Point(13, 123);
            this.neuLabel8.Name = "neuLabel8";
            this.neuLabel8.Size = new System.Drawing.Size(281, 12);
            this.neuLabel8.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuLabel8.TabIndex = 15;
            this.neuLabel8.Text = "F2 切换输入码(拼音,五笔,自定义,汉字,拼音,五笔)";
            // 
            // tbGrade
            // 
            this.tbGrade.BackColor = System.Drawing.Color.Ivory;
            this.tbGrade.IsEnter2Tab = false;
            this.tbGrade.Location = new System.Drawing.Point(659, 90);
            this.tbGrade.Name = "tbGrade";
            this.tbGrade.ReadOnly = true;
            this.tbGrade.Size = new System.Drawing.Size(83, 21);
            this.tbGrade.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.tbGrade.TabIndex = 14;
            // 
            // tbSpell
            // 
            this.tbSpell.BackColor = System.Drawing.Color.Ivory;
            this.tbSpell.IsEnter2Tab = false;
            this.tbSpell.Location = new System.Drawing.Point(659, 61);
            this.tbSpell.Name = "tbSpell";
            this.tbSpell.ReadOnly = true;
            this.tbSpell.Size = new System.Drawing.Size(83, 21);
            this.tbSpell.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.tbSpell.TabIndex = 13;
            // 
            // neuLabel7
            // 
            this.neuLabel7.AutoSize = true;
            this.neuLabel7.Location = new System.Drawing.Point(590, 93);
            this.neuLabel7.Name = "neuLabel7";
            this.neuLabel7.Size = new System.Drawing.Size(59, 12);
            this.neuLabel7.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuLabel7.TabIndex = 12;
            this.neuLabel7.Text = "目录等级:";
            // 
            // neuLabel6
            // 
            this.neuLabel6.AutoSize = true;
            this.neuLabel6.Location = new System.Drawing.Point(590, 64);
            this.neuLabel6.Name = "neuLabel6";
            this.neuLabel6.Size = new System.Drawing.Size(71, 12);
            this.neuLabel6.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuLabel6.TabIndex = 11;
            this.neuLabel6.Text = "当前查询码:";
            // 
            // neuLabel5
            // 
            this.neuLabel5.AutoSize = true;
            this.neuLabel5.Location = new System.Drawing.Point(514, 41);
            this.neuLabel5.Name = "neuLabel5";
            this.neuLabel5.Size = new System.Drawing.Size(29, 12);
            this.neuLabel5.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuLabel5.TabIndex = 10;
            this.neuLabel5.Text = "价格";
            // 
            // tbCenterPrice
            // 
            this.tbCenterPrice.BackColor = System.Drawing.Color.Ivory;
            this.tbCenterPrice.IsEnter2Tab = false;
            this.tbCenterPrice.Location = new System.Drawing.Point(477, 90);
            this.tbCenterPrice.Name = "tbCenterPrice";
            this.tbCenterPrice.ReadOnly = true;
            this.tbCenterPrice.Size = new System.Drawing.Size(102, 21);
            this.tbCenterPrice.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.tbCenterPrice.TabIndex = 9;
            // 
            // tbHisPrice
            // 
            this.tbHisPrice.BackColor = System.Drawing.Color.Ivory;
            this.tbHisPrice.IsEnter2Tab = false;
            this.tbHisPrice.Location = new System.Drawing.Point(477, 61);
            this.tbHisPrice.Name = "tbHisPrice";
            this.tbHisPrice.ReadOnly = true;
            this.tbHisPrice.Size = new System.Drawing.Size(102, 21);
            this.tbHisPrice.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.tbHisPrice.TabIndex = 8;
            // 
            // neuLabel4
            // 
            this.neuLabel4.AutoSize = true;
            this.neuLabel4.Location = new System.Drawing.Point(284, 40);
            this.neuLabel4.Name = "neuLabel4";
            this.neuLabel4.Size = new System.Drawing.Size(53, 12);
            this.neuLabel4.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuLabel4.TabIndex = 7;
            this.neuLabel4.Text = "项目名称";
            // 
            // tbCenterName
            // 
            this.tbCenterName.BackColor = System.Drawing.Color.Ivory;
            this.tbCenterName.IsEnter2Tab = false;
            this.tbCenterName.Location = new System.Drawing.Point(190, 90);
            this.tbCenterName.Name = "tbCenterName";
            this.tbCenterName.ReadOnly = true;
            this.tbCenterName.Size = new System.Drawing.Size(275, 21);
            this.tbCenterName.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.tbCenterName.TabIndex = 6;
            // 
            // tbHisName
            // 
            this.tbHisName.BackColor = System.Drawing.Color.Ivory;
            this.tbHisName.IsEnter2Tab = false;
            this.tbHisName.Location = new System.Drawing.Point(190, 61);
            this.tbHisName.Name = "tbHisName";
            this.tbHisName.ReadOnly = true;
            this.tbHisName.Size = new System.Drawing.Size(275, 21);
            this.tbHisName.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.tbHisName.TabIndex = 5;
            // 
            // tbCenterSpell
            // 
            this.tbCenterSpell.IsEnter2Tab = false;
            this.tbCenterSpell.Location = new System.Drawing.Point(77, 90);
            this.tbCenterSpell.Name = "tbCenterSpell";
            this.tbCenterSpell.Size = new System.Drawing.Size(113, 21);
            this.tbCenterSpell.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.tbCenterSpell.TabIndex = 4;
            this.tbCenterSpell.TextChanged += new System.EventHandler(this.tbCenterSpell_TextChanged);
            this.tbCenterSpell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCenterSpell_KeyDown);
            this.tbCenterSpell.Enter += new System.EventHandler(this.tbCenterSpell_Enter);
            // 
            // tbHisSpell
            // 
            this.tbHisSpell.IsEnter2Tab = false;
            this.tbHisSpell.Location = new System.Drawing.Point(77, 61);
            this.tbHisSpell.Name = "tbHisSpell";
            this.tbHisSpell.Size = new System.Drawing.Size(113, 21);
            this.tbHisSpell.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.tbHisSpell.TabIndex = 3;
            this.tbHisSpell.TextChanged += new System.EventHandler(this.tbHisSpell_TextChanged);
            this.tbHisSpell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbHisSpell_KeyDown);
            this.tbHisSpell.Enter += new System.EventHandler(this.tbHisSpell_Enter);
            // 
            // neuLabel3
            // 
            this.neuLabel3.AutoSize = true;
            this.neuLabel3.Location = new System.Drawing.Point(108, 41);
            this.neuLabel3.Name = "neuLabel3";
            this.neuLabel3.Size = new System.Drawing.Size(53, 12);
            this.neuLabel3.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuLabel3.TabIndex = 2;
            this.neuLabel3.Text = "代码查询";
            // 
            // neuLabel2
            // 
            this.neuLabel2.AutoSize = true;
            this.neuLabel2.Location = new System.Drawing.Point(13, 93);
            this.neuLabel2.Name = "neuLabel2";
            this.neuLabel2.Size = new System.Drawing.Size(59, 12);
            this.neuLabel2.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuLabel2.TabIndex = 1;
            this.neuLabel2.Text = "医保项目:";
            // 
            // neuLabel1
            // 
            this.neuLabel1.AutoSize = true;
            this.neuLabel1.Location = new System.Drawing.Point(13, 64);
            this.neuLabel1.Name = "neuLabel1";
            this.neuLabel1.Size = new System.Drawing.Size(59, 12);
            this.neuLabel1.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuLabel1.TabIndex = 0;
            this.neuLabel1.Text = "医院项目:";
            // 
            // lblItemType
            // 
            this.lblItemType.AutoSize = true;
            this.lblItemType.Location = new System.Drawing.Point(258, 17);
            this.lblItemType.Name = "lblItemType";
            this.lblItemType.Size = new System.Drawing.Size(83, 12);
            this.lblItemType.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.lblItemType.TabIndex = 20;
            this.lblItemType.Text = "医保单位选择:";
            // 
            // tabCompare
            // 
            this.tabCompare.Controls.Add(this.tpHisItem);
            this.tabCompare.Controls.Add(this.tbCenterItem);
            this.tabCompare.Controls.Add(this.tbCompare);
            this.tabCompare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCompare.Location = new System.Drawing.Point(0, 150);
            this.tabCompare.Name = "tabCompare";
            this.tabCompare.SelectedIndex = 0;
            this.tabCompare.Size = new System.Drawing.Size(776, 379);
            this.tabCompare.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.tabCompare.TabIndex = 1;
            // 
            // tpHisItem
            // 
            this.tpHisItem.Controls.Add(this.fpHisItem);
            this.tpHisItem.Location = new System.Drawing.Point(4, 22);
            this.tpHisItem.Name = "tpHisItem";
            this.tpHisItem.Padding = new System.Windows.Forms.Padding(3);
            this.tpHisItem.Size = new System.Drawing.Size(768, 353);
            this.tpHisItem.TabIndex = 0;
            this.tpHisItem.Text = "医院项目目录";
            this.tpHisItem.UseVisualStyleBackColor = true;
            // 
            // fpHisItem
            // 
            this.fpHisItem.About = "3.0.2004.2005";
            this.fpHisItem.AccessibleDescription = "";
            this.fpHisItem.BackColor = System.Drawing.Color.White;
            this.fpHisItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpHisItem.FileName = "";
            this.fpHisItem.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpHisItem.IsAutoSaveGridStatus = false;
            this.fpHisItem.IsCanCustomConfigColumn = false;
            this.fpHisItem.Location = new System.Drawing.Point(3, 3);
            this.fpHisItem.Name = "fpHisItem";
            this.fpHisItem.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpHisItem_Sheet1});
            this.fpHisItem.Size = new System.Drawing.Size(762, 347);
            this.fpHisItem.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.fpHisItem.TabIndex = 0;
            tipAppearance1.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.fpHisItem.TextTipAppearance = tipAppearance1;
            this.fpHisItem.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpHisItem.CellDoubleClick += new FarPoint.Win.Spread.CellClickEventHandler(this.fpHisItem_CellDoubleClick);
            // 
            // fpHisItem_Sheet1
            // 
            this.fpHisItem_Sheet1.Reset();
            this.fpHisItem_Sheet1.SheetName = "Sheet1";
            this.fpHisItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpHisItem_Sheet1.GrayAreaBackColor = System.Drawing.Color.White;
            this.fpHisItem_Sheet1.RowHeader.Columns.Get(0).Width = 37F;
            this.fpHisItem_Sheet1.SelectionUnit = FarPoint.Win.Spread.Model.SelectionUnit.Row;
            this.fpHisItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // tbCenterItem
            // 
            this.tbCenterItem.Controls.Add(this.fpCenterItem);
            this.tbCenterItem.Location = new System.Drawing.Point(4, 22);
            this.tbCenterItem.Name = "tbCenterItem";
            this.tbCenterItem.Padding = new System.Windows.Forms.Padding(3);
            this.tbCenterItem.Size = new System.Drawing.Size(768, 353);
            this.tbCenterItem.TabIndex = 1;
            this.tbCenterItem.Text = "中心项目";
            this.tbCenterItem.UseVisualStyleBackColor = true;
            // 
            // fpCenterItem
            // 
            this.fpCenterItem.About = "3.0.2004.2005";
            this.fpCenterItem.AccessibleDescription = "";
            this.fpCenterItem.BackColor = System.Drawing.Color.White;
            this.fpCenterItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpCenterItem.FileName = "";
            this.fpCenterItem.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpCenterItem.IsAutoSaveGridStatus = false;
            this.fpCenterItem.IsCanCustomConfigColumn = false;
            this.fpCenterItem.Location = new System.Drawing.Point(3, 3);
            this.fpCenterItem.Name = "fpCenterItem";
            this.fpCenterItem.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpCenterItem_Sheet1});
            this.fpCenterItem.Size = new System.Drawing.Size(762, 347);
            this.fpCenterItem.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.fpCenterItem.TabIndex = 0;
            tipAppearance2.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance2.ForeColor = System.Drawing.SystemColors.InfoText;
            this.fpCenterItem.TextTipAppearance = tipAppearance2;
            this.fpCenterItem.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpCenterItem.CellDoubleClick += new FarPoint.Win.Spread.CellClickEventHandler(this.fpCenterItem_CellDoubleClick);
            // 
            // fpCenterItem_Sheet1
            // 
            this.fpCenterItem_Sheet1.Reset();
            this.fpCenterItem_Sheet1.SheetName = "Sheet1";
            this.fpCenterItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpCenterItem_Sheet1.GrayAreaBackColor = System.Drawing.Color.White;
            this.fpCenterItem_Sheet1.RowHeader.Columns.Get(0).Width = 37F;
            this.fpCenterItem_Sheet1.SelectionUnit = FarPoint.Win.Spread.Model.SelectionUnit.Row;
            this.fpCenterItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // tbCompare
            // 
            this.tbCompare.Controls.Add(this.fpCompareItem);
            this.tbCompare.Location = new System.Drawing.Point(4, 22);
            this.tbCompare.Name = "tbCompare";
            this.tbCompare.Size = new System.Drawing.Size(768, 353);
            this.tbCompare.TabIndex = 2;
            this.tbCompare.Text = "已对照项目";
            this.tbCompare.UseVisualStyleBackColor = true;
            // 
            // fpCompareItem
            // 
            this.fpCompareItem.About = "3.0.2004.2005";
            this.fpCompareItem.AccessibleDescription = "";
            this.fpCompareItem.BackColor = System.Drawing.Color.White;
            this.fpCompareItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpCompareItem.FileName = "";
            this.fpCompareItem.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpCompareItem.IsAutoSaveGridStatus = false;
            this.fpCompareItem.IsCanCustomConfigColumn = false;
            this.fpCompareItem.Location = new System.Drawing.Point(0, 0);
            this.fpCompareItem.Name = "fpCompareItem";
            this.fpCompareItem.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpCompareItem_Sheet1});
            this.fpCompareItem.Size = new System.Drawing.Size(768, 353);
            this.fpCompareItem.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.fpCompareItem.TabIndex = 0;
            tipAppearance3.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance3.ForeColor = System.Drawing.SystemColors.InfoText;
            this.fpCompareItem.TextTipAppearance = tipAppearance3;
            this.fpCompareItem.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // fpCompareItem_Sheet1
            // 
            this.fpCompareItem_Sheet1.Reset();
            this.fpCompareItem_Sheet1.SheetName = "Sheet1";
            this.fpCompareItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpCompareItem_Sheet1.GrayAreaBackColor = System.Drawing.Color.White;
            this.fpCompareItem_Sheet1.RowHeader.Columns.Get(0).Width = 37F;
            this.fpCompareItem_Sheet1.SelectionUnit = FarPoint.Win.Spread.Model.SelectionUnit.Row;
            this.fpCompareItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // ucCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabCompare);
            this.Controls.Add(this.neuGroupBox1);
            this.Name = "ucCompare";
            this.Size = new System.Drawing.Size(776, 529);
            this.Load += new System.EventHandler(this.ucCompare_Load);
            this.neuGroupBox1.ResumeLayout(false);
            this.neuGroupBox1.PerformLayout();
            this.tabCompare.ResumeLayout(false);
            this.tpHisItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpHisItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpHisItem_Sheet1)).EndInit();
            this.tbCenterItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpCenterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpCenterItem_Sheet1)).EndInit();
            this.tbCompare.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpCompareItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpCompareItem_Sheet1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 配置初始化
        /// </summary>
        public void Init() {
            // Maps the setting to an item kind: P, C, Z and ALL give Drug, Undrug gives UnDrug,
            // and DrugAndUndrug gives ALL. Comparing the ToString names gives the same result as
            // comparing the enum values. cbxItemType_SelectedIndexChanged repeats this mapping, so
            // the two must change together.
            if (this.CompareType.ToString() != CompareTypes.Undrug.ToString() && this.CompareType.ToString() != CompareTypes.DrugAndUndrug.ToString()) {
                this.itemKind = ItemKinds.Drug;
            }
            else if (this.CompareType.ToString() == CompareTypes.Undrug.ToString()) {

                this.itemKind = ItemKinds.UnDrug;
            }
            else {
                this.itemKind = ItemKinds.ALL;
            }
            // InitColumn must run first, because the three layout methods address sheet columns by
            // position and the sheets have no columns until the views are bound. Init runs only
            // once: a second call would add columns whose names the tables already hold and add
            // tab pages already in hashTableFp, and both collections throw on duplicates.
            this.InitColumn();
            this.InitColumnProHis();
            this.InitColumnProCenter();
            this.InitColumnProCompare();
            this.InitHashTable();
        }

        /// <summary>
        /// 把tabPage页和对应的spread容器使用Hash方式绑定，以便导出操作获取相应的spread
        /// </summary>
        private void InitHashTable() {
            // Each FpSpread found on a page is stored under that page. A page holding two spreads
            // would make Add throw on the repeated key.
            foreach (TabPage tp in this.tabCompare.TabPages) {
                foreach (Control c in tp.Controls) {
                    if (c is FpSpread) {
                        this.hashTableFp.Add(tp, c);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化配置数据源
        /// </summary>
        private void InitColumn() {
            // Builds the columns of all three tables and binds each spread to a new sorted
            // DataView. Only Undrug gets the non-drug local columns. Every other compareType,
            // DrugAndUndrug included, gets the sixteen drug columns, which put 价格 at position 11
            // and 使用状态 at 15 instead of 8 and 11.
            Type st = typeof(string);
            Type dt = typeof(decimal);
            Type dtm = typeof(DateTime);
            if (this.CompareType.ToString() != CompareTypes.Undrug.ToString()) {
                this.dtHisItem.Columns.AddRange(new DataColumn[] { 
                                                                new DataColumn("药品编码",st),
                                                                new DataColumn("药品名称",st),
                                                                new DataColumn("拼音码",st),
                                                                new DataColumn("五笔码",st),
                                                                new DataColumn("自定义码",st),
                                                                new DataColumn("规格",st),
                                                                new DataColumn("通用名",st),
                                                                new DataColumn("通用名拼音",st),
                                                                new DataColumn("通用名五笔",st),
                                                                new DataColumn("国际编码",st),
                                                                new DataColumn("国家编码",st),
                                                                new DataColumn("价格",st),
                                                                new DataColumn("剂型编码",st),
                                                                new DataColumn("生产厂家",st),
                                                                new DataColumn("操作时间",dtm),
                                                                new DataColumn("使用状态",st) 
                                                              });
                // The drug code is the key that GetSelectHisItem, Compare and Delete pass to
                // Rows.Find. With CaseSensitive set, Find and the LIKE filters treat letter case
                // as significant, and the filter handlers pass uppercased input.
                this.dtHisItem.PrimaryKey = new DataColumn[] { this.dtHisItem.Columns[0] };
                this.dtHisItem.CaseSensitive = true;

                this.dvHisItem = new DataView(this.dtHisItem);
                this.dvHisItem.Sort = "药品编码 ASC";
                this.fpHisItem_Sheet1.DataSource = this.dvHisItem;

                this.dtCenterItem.Columns.AddRange(new DataColumn[]{
                                                                new DataColumn("中心编码",st),
                                                                new DataColumn("中心项目名称",st),
                                                                new DataColumn("中心项目英文名",st),
                                                                new DataColumn("规格",st),
                                                                new DataColumn("剂型",st),
                                                                new DataColumn("中心拼音码",st),
                                                                new DataColumn("费用分类",st),
                                                                new DataColumn("目录级别",st),
                                                                new DataColumn("目录等级",st),
                                                                new DataColumn("自负比例",dt),
                                                                new DataColumn("基准价格",dt),
                                                                new DataColumn("限制使用说明",st),
                                                                new DataColumn("项目类别",st),
                                                                new DataColumn("限制标志1",st),
                                                                new DataColumn("批准文号",st),
                                                                new DataColumn("开始时间",st)});
                // The center key pairs 中心编码 with 开始时间 at position 15, so one center code can
                // appear once per begin time. GetSelectCenterItem must pass both values to
                // Rows.Find, in this order.
                this.dtCenterItem.PrimaryKey = new DataColumn[] { this.dtCenterItem.Columns[0],this.dtCenterItem.Columns[15]};
                this.dtCenterItem.CaseSensitive = true;

                this.dvCenterItem = new DataView(this.dtCenterItem);
                this.dvCenterItem.Sort = "中心编码 ASC";
                this.fpCenterItem_Sheet1.DataSource = this.dvCenterItem;
            }
            else {
                this.dtHisItem.Columns.AddRange(new DataColumn[]{
									 new DataColumn("非药品编码",st),
									 new DataColumn("非药品名称",st),
                                     new DataColumn("拼音码",st),
									 new DataColumn("五笔码",st),
									 new DataColumn("自定义码",st),
									 new DataColumn("规格",st),
									 new DataColumn("国际编码",st),
									 new DataColumn("批准文号",st),
									 new DataColumn("价格",st),
									 new DataColumn("单位",st),
									 new DataColumn("操作时间",dtm),
									 new DataColumn("使用状态",st)});
                // The non-drug local table keeps the default CaseSensitive value, unlike the drug
                // table.
                this.dtHisItem.PrimaryKey = new DataColumn[] { this.dtHisItem.Columns[0]};

                this.dvHisItem = new DataView(this.dtHisItem);
                this.dvHisItem.Sort = "非药品编码 ASC";
                this.fpHisItem_Sheet1.DataSource = this.dvHisItem;

                this.dtCenterItem.Columns.AddRange(new DataColumn[]{
                                                                    new DataColumn("中心编码",st),
                                                                    new DataColumn("中心项目名称",st),
                                                                    new DataColumn("中心项目英文名",st),
                                                                    new DataColumn("规格",st),
                                                                    new DataColumn("剂型",st),
                                                                    new DataColumn("中心拼音码",st),
                                                                    new DataColumn("费用分类",st),
                                                                    new DataColumn("目录级别",st),
                                                                    new DataColumn("目录等级",st),
                                                                    new DataColumn("自负比例",dt),
                                                                    new DataColumn("基准价格",dt),
                                                                    new DataColumn("限制使用说明",st),
                                                                    new DataColumn("项目类别",st),
                                                                    new DataColumn("限制标志1",st),
                                                                    new DataColumn("批准文号",st),
                                                                    new DataColumn("开始时间",st)});
                this.dtCenterItem.PrimaryKey = new DataColumn[] { this.dtCenterItem.Columns[0], this.dtCenterItem.Columns[15] };
                this.dtCenterItem.CaseSensitive = true;

                this.dvCenterItem = new DataView(this.dtCenterItem);
                this.dvCenterItem.Sort = "中心编码 ASC";
                this.fpCenterItem_Sheet1.DataSource = this.dvCenterItem;
            }

            // The mapping table has 27 columns, and other methods depend on their positions:
            // Delete reads the local code from position 1, and InitColumnProCompare formats
            // position 23 (操作时间).
            this.dtCompareItem.Columns.AddRange(new DataColumn[]{new DataColumn("医院自定义码",st),
                                                                    new DataColumn("本地项目编码",st),
                                                                    new DataColumn("中心编码",st),
                                                                    new DataColumn("项目类别",st),
                                                                    new DataColumn("医保收费项目中文名称",st),
                                                                    new DataColumn("本地项目名称",st),
                                                                    new DataColumn("本地项目别名",st),
                                                                    new DataColumn("医保收费项目英文名称",st),
                                                                    new DataColumn("医保剂型",st),
                                                                    new DataColumn("医保规格",st),
                                                                    new DataColumn("医保拼音代码",st),
                                                                    new DataColumn("医保费用分类代码",st),
                                                                    new DataColumn("医保目录级别",st),
                                                                    new DataColumn("医保目录等级",st),
                                                                    new DataColumn("自负比例",dt),
                                                                    new DataColumn("基准价格",dt),

                                                                    new DataColumn("限制使用说明",st),
                                                                    new DataColumn("医院拼音",st),
                                                                    new DataColumn("医院五笔码",st),
                                                                    new DataColumn("医院规格",st),
                                                                    new DataColumn("医院基本价格",dt),
                                                                    new DataColumn("医院剂型",st),
                                                                    new DataColumn("操作员",st),
                                                                    new DataColumn("操作时间",dtm),
                                                                    new DataColumn("限制标志1",st),
                                                                    new DataColumn("限制标志2",st),
                                                                    new DataColumn("开始时间",st)});
            // Keying on 本地项目编码 allows one mapping per local item in memory. Adding a second row
            // with the same local code throws a ConstraintException. Delete and the failure path
            // of Compare locate rows by this key.
            this.dtCompareItem.PrimaryKey = new DataColumn[] { this.dtCompareItem.Columns[1]};
            this.dtCompareItem.CaseSensitive = true;

            this.dvCompareItem = new DataView(this.dtCompareItem);
            // Sorting the mapping view by the hospital user code changes only the display order;
            // lookups always go through the key.
            this.dvCompareItem.Sort = "医院自定义码 ASC";
            this.fpCompareItem_Sheet1.DataSource = this.dvCompareItem;

            // Lets a header click re-sort each sheet. The selection methods read the code from the
            // chosen row's cells and look it up by key, so a re-sorted sheet still resolves to the
            // right item.
            for (int jj = 0; jj < this.fpHisItem_Sheet1.Columns.Count; jj++) {
                this.fpHisItem_Sheet1.Columns[jj].AllowAutoSort = true;
            }

            for (int jj = 0; jj < this.fpCenterItem_Sheet1.Columns.Count; jj++) {
                this.fpCenterItem_Sheet1.Columns[jj].AllowAutoSort = true;
            }
            for (int jj = 0; jj < this.fpCompareItem_Sheet1.Columns.Count; jj++) {
                this.fpCompareItem_Sheet1.Columns[jj].AllowAutoSort = true;
            }


        }

        /// <summary>
        /// 医院项目Spread控制
        /// </summary>
        private void InitColumnProHis() {
            // Sets widths and visibility of the local sheet by position, in units of W (W * 8 =
            // 160 pixels). It then colours each row by its status: 停用 red, 作废 light blue. The drug
            // branch hides the code column, which still holds the value that SetHisItemInfo reads
            // from position 0.
            int W = 20;
            if (this.CompareType.ToString() != CompareTypes.Undrug.ToString()) {
                this.fpHisItem_Sheet1.Columns[0].Visible = false;

                this.fpHisItem_Sheet1.Columns[1].Width = W * 8;
                this.fpHisItem_Sheet1.Columns[2].Visible = false;
                this.fpHisItem_Sheet1.Columns[3].Visible = false;
                this.fpHisItem_Sheet1.Columns[4].Visible = true;

                this.fpHisItem_Sheet1.Columns[5].Width = W * 8;
                this.fpHisItem_Sheet1.Columns[6].Width = W * 8;
                this.fpHisItem_Sheet1.Columns[7].Visible = false;
                this.fpHisItem_Sheet1.Columns[8].Visible = false;
                this.fpHisItem_Sheet1.Columns[9].Visible = false;

                this.fpHisItem_Sheet1.Columns[11].Width = W * 3;
                this.fpHisItem_Sheet1.Columns[12].Width = W * 4;
                this.fpHisItem_Sheet1.Columns[13].Width = W * 12;
                this.fpHisItem_Sheet1.Columns[15].Width = W * 5;
            }
            else {
                this.fpHisItem_Sheet1.Columns[0].Visible = true;

                this.fpHisItem_Sheet1.Columns[1].Width = W * 8;
                this.fpHisItem_Sheet1.Columns[2].Visible = false;
                this.fpHisItem_Sheet1.Columns[3].Visible = false;
                this.fpHisItem_Sheet1.Columns[4].Visible = false;

                this.fpHisItem_Sheet1.Columns[5].Width = W * 8;
                this.fpHisItem_Sheet1.Columns[6].Visible = false;
                this.fpHisItem_Sheet1.Columns[7].Visible = false;
                this.fpHisItem_Sheet1.Columns[8].Width = W * 3;
                this.fpHisItem_Sheet1.Columns[8].Visible = true;
                this.fpHisItem_Sheet1.Columns[9].Width = W * 4;
                this.fpHisItem_Sheet1.Columns[9].Visible = true;
                this.fpHisItem_Sheet1.Columns[10].Visible = true;
                this.fpHisItem_Sheet1.Columns[10].CellType = new DateTimeCellType();
                this.fpHisItem_Sheet1.Columns[10].Width = W * 5;
            }
            // Status sits at position 15 in the drug columns and at 11 in the non-drug columns.
            // FilterItem calls this method after each RowFilter change, so the colours are
            // computed for the rows the filter now shows.
            if (this.compareType != CompareTypes.Undrug) {
                for (int i = 0; i < fpHisItem_Sheet1.Rows.Count; i++) {
                    if (this.fpHisItem_Sheet1.Cells[i, 15].Text.Trim() == "停用") {
                        this.fpHisItem_Sheet1.Rows[i].ForeColor = Color.Red;
                    }
                    else if (this.fpHisItem_Sheet1.Cells[i, 15].Text.Trim() == "作废") {
                        this.fpHisItem_Sheet1.Rows[i].ForeColor = Color.LightBlue;
                    }
                }
            }
            else {
                for (int i = 0; i < fpHisItem_Sheet1.Rows.Count; i++) {
                    if (this.fpHisItem_Sheet1.Cells[i, 11].Text.Trim() == "停用") {
                        this.fpHisItem_Sheet1.Rows[i].ForeColor = Color.Red;
                    }
                    else if (this.fpHisItem_Sheet1.Cells[i, 11].Text.Trim() == "作废") {
                        this.fpHisItem_Sheet1.Rows[i].ForeColor = Color.LightBlue;
                    }
                }
            }
        }

        /// <summary>
        /// 中心项目Spread控制
        /// </summary>
        private void InitColumnProCenter() {
            // Positional layout for the center sheet, whose columns are the same in both modes.
            // Positions 5 to 7 (中心拼音码, 费用分类, 目录级别) are hidden. SetCenterItemInfo reads 基准价格 at
            // position 10 and 开始时间 at position 15 from these rows.
            int W = 20;

            this.fpCenterItem_Sheet1.Columns[0].Visible = true;

            this.fpCenterItem_Sheet1.Columns[1].Width = W * 8;
            this.fpCenterItem_Sheet1.Columns[2].Width = W * 8;
            this.fpCenterItem_Sheet1.Columns[3].Width = W * 8;
            this.fpCenterItem_Sheet1.Columns[4].Width = W * 3;
            this.fpCenterItem_Sheet1.Columns[5].Visible = false;
            this.fpCenterItem_Sheet1.Columns[6].Visible = false;
            this.fpCenterItem_Sheet1.Columns[7].Visible = false;

            this.fpCenterItem_Sheet1.Columns[8].Width = W * 3;
            this.fpCenterItem_Sheet1.Columns[9].Width = W * 4;
            this.fpCenterItem_Sheet1.Columns[10].Width = W * 3;
            this.fpCenterItem_Sheet1.Columns[11].Width = W * 8;

        }

        /// <summary>
        /// 已对照项目Spread控制
        /// </summary>
        private void InitColumnProCompare() {
            // Positional layout for the 27 mapping columns. Position 23 (操作时间) gets a time-only
            // date cell type, so the sheet shows the time of day of each mapping without its date.
            int W = 20;
            DateTimeCellType date = new DateTimeCellType();
            date.DateTimeFormat = DateTimeFormat.TimeOnly;
            this.fpCompareItem_Sheet1.Columns[0].Visible = true;
            this.fpCompareItem_Sheet1.Columns[1].Visible = true;
            this.fpCompareItem_Sheet1.Columns[2].Visible = true;
            this.fpCompareItem_Sheet1.Columns[3].Width = W * 8;
            this.fpCompareItem_Sheet1.Columns[4].Width = W * 8;
            this.fpCompareItem_Sheet1.Columns[5].Width = W * 8;
            this.fpCompareItem_Sheet1.Columns[6].Visible = true;
            this.fpCompareItem_Sheet1.Columns[7].Visible = false;
            this.fpCompareItem_Sheet1.Columns[8].Visible = false;
            this.fpCompareItem_Sheet1.Columns[10].Width = W * 4;
            this.fpCompareItem_Sheet1.Columns[11].Visible = true;
            this.fpCompareItem_Sheet1.Columns[12].Width = W * 4;
            this.fpCompareItem_Sheet1.Columns[13].Width = W * 4;
            this.fpCompareItem_Sheet1.Columns[14].Width = W * 4;
            this.fpCompareItem_Sheet1.Columns[15].Width = W * 6;
            this.fpCompareItem_Sheet1.Columns[16].Visible = false;
            this.fpCompareItem_Sheet1.Columns[17].Visible = false;
            this.fpCompareItem_Sheet1.Columns[18].Visible = false;
            this.fpCompareItem_Sheet1.Columns[19].Width = W * 8;
            this.fpCompareItem_Sheet1.Columns[20].Width = W * 4;
            this.fpCompareItem_Sheet1.Columns[21].Width = W * 4;
            this.fpCompareItem_Sheet1.Columns[22].Width = W * 4;
            this.fpCompareItem_Sheet1.Columns[23].Width = W * 6;
            this.fpCompareItem_Sheet1.Columns[23].CellType = date;

        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData() {
            // Fills the tables for the current itemKind and pactCode.ID; a null list from
            // localManager leaves its table empty without a message. The drug branch (Drug and
            // ALL) loads local drugs and mappings but no center items, which Enter in
            // tbCenterSpell fetches later. The non-drug branch also loads the whole center
            // non-drug catalogue here.
            ArrayList alHisItem = new ArrayList();
            ArrayList alCenterItem = new ArrayList();
            ArrayList alCompareItem = new ArrayList();
            Manager constManager = new Manager();
            DataRow row;
            if (this.itemKind == ItemKinds.Drug || this.itemKind == ItemKinds.ALL) {
                // The compareType name is passed as the category, so the 药品 entry sends "ALL" and
                // the 全部 entry sends "DrugAndUndrug".
                alHisItem = this.localManager.GetNoCompareDrugItem(this.pactCode.ID, this.compareType.ToString());
                if (alHisItem != null) {
                    foreach (Neusoft.HISFC.Models.Pharmacy.Item item in alHisItem) {
                        row = this.dtHisItem.NewRow();
                        row["药品编码"] = item.ID;
                        row["药品名称"] = item.Name;
                        row["拼音码"] = item.SpellCode;
                        row["五笔码"] = item.WBCode;
                        row["自定义码"] = item.UserCode;
                        row["规格"] = item.Specs;
                        row["国际编码"] = item.NationCode;
                        row["国家编码"] = item.GBCode;
                        row["价格"] = item.PriceCollection.RetailPrice;
                        // Stores the DOSAGEFORM constant looked up for the item's form id.
                        // GetSelectHisItem copies this value back into DosageForm.ID, and Compare
                        // saves it as the hospital dosage form.
                        row["剂型编码"] = constManager.GetConstant("DOSAGEFORM", item.DosageForm.ID);
                        row["生产厂家"] = item.Product.Producer.Name;
                        row["操作时间"] = item.Oper.OperTime;
                        // ExtendData1 supplies the status text that drives the row colours.
                        row["使用状态"] = item.ExtendData1;
                        // Rows.Add enforces the key, so a duplicate drug code from the query would
                        // throw here and stop the load.
                        this.dtHisItem.Rows.Add(row);
                    }
                }
                // Existing mappings for the unit. Each one is flattened into the same columns that
                // Compare fills for a new mapping.
                alCompareItem = this.localManager.GetCompareItem(this.pactCode.ID, this.compareType.ToString());

                if (alCompareItem != null) {
                    foreach (object obj in alCompareItem) {
                        Neusoft.HISFC.Models.SIInterface.Compare compare = (Neusoft.HISFC.Models.SIInterface.Compare)obj;
                        row = this.dtCompareItem.NewRow();
                        row["本地项目编码"] = compare.HisCode;
                        row["中心编码"] = compare.CenterItem.ID;
                        row["项目类别"] = compare.CenterItem.SysClass;
                        row["医保收费项目中文名称"] = compare.CenterItem.Name;
                        row["医保收费项目英文名称"] = compare.CenterItem.EnglishName;
                        row["本地项目名称"] = compare.Name;
                        row["本地项目别名"] = compare.RegularName;
                        row["医保剂型"] = compare.CenterItem.DoseCode;
                        row["医保拼音代码"] = compare.CenterItem.SpellCode;
                        row["医保费用分类代码"] = compare.CenterItem.FeeCode;
                        row["医保目录级别"] = compare.CenterItem.ItemType;
                        row["医保目录等级"] = compare.CenterItem.ItemGrade;
                        row["自负比例"] = compare.CenterItem.Rate;
                        row["基准价格"] = compare.CenterItem.Price;
                        row["限制使用说明"] = compare.CenterItem.Memo;
                        row["医院拼音"] = compare.SpellCode.SpellCode;
                        row["医院五笔码"] = compare.SpellCode.WBCode;
                        row["医院自定义码"] = compare.SpellCode.UserCode;
                        row["医院规格"] = compare.Specs;
                        row["医院基本价格"] = compare.Price;
                        row["医院剂型"] = compare.DoseCode;
                        row["操作员"] = compare.CenterItem.OperCode;
                        row["操作时间"] = compare.CenterItem.OperDate;
                        row["医保规格"] = compare.CenterItem.Specs;
                        // The two limit flags come from Practicablesymptom ID and Name, and 开始时间
                        // comes from User03.
                        row["限制标志1"] = compare.Practicablesymptom.ID;
                        row["限制标志2"] = compare.Practicablesymptom.Name;
                        row["开始时间"] = compare.User03;
                        this.dtCompareItem.Rows.Add(row);
                    }
                }
            }
            else if (this.itemKind == ItemKinds.UnDrug) {
                // Non-drug local items are filtered by contract unit only, with no category
                // argument.
                alHisItem = this.localManager.GetNoCompareUndrugItem(this.pactCode.ID);
                if (alHisItem != null) {
                    // ValidState goes into 使用状态 at position 11, which the colouring loop below
                    // reads.
                    foreach (Neusoft.HISFC.Models.Fee.Item.Undrug item in alHisItem) {
                        row = this.dtHisItem.NewRow();
                        row["非药品编码"] = item.ID;
                        row["非药品名称"] = item.Name;
                        row["拼音码"] = item.SpellCode;
                        row["五笔码"] = item.WBCode;
                        row["自定义码"] = item.UserCode;
                        row["规格"] = item.Specs;
                        row["国际编码"] = item.NationCode;
                        row["批准文号"] = item.GBCode;
                        row["价格"] = item.Price;
                        row["单位"] = item.PriceUnit;
                        row["操作时间"] = item.Oper.OperTime;
                        row["使用状态"] = item.ValidState;

                        this.dtHisItem.Rows.Add(row);
                    }
                }
                // Loads the whole center non-drug catalogue; it is not filtered by contract unit.
                alCenterItem = this.localManager.GetCenterUndrugItem();
                if (alCenterItem != null) {
                    foreach (object obj in alCenterItem) {
                        Neusoft.HISFC.Models.SIInterface.Item item = (Neusoft.HISFC.Models.SIInterface.Item)obj;
                        row = this.dtCenterItem.NewRow();
                        row["中心编码"] = item.ID;
                        row["中心项目名称"] = item.Name;
                        row["中心项目英文名"] = item.EnglishName;
                        row["规格"] = item.Specs;
                        row["剂型"] = item.DoseCode;
                        row["中心拼音码"] = item.SpellCode;
                        row["费用分类"] = item.FeeCode;
                        row["目录级别"] = item.ItemType;
                        row["目录等级"] = item.ItemGrade;
                        row["自负比例"] = item.Rate;
                        row["基准价格"] = item.Price;
                        row["限制使用说明"] = item.Memo;
                        row["项目类别"] = item.SysClass;
                        // User01, User02 and User03 carry 限制标志1, 批准文号 and 开始时间.
                        // GetSelectCenterItem reads them back into the same three fields.
                        row["限制标志1"] = item.User01;
                        row["批准文号"] = item.User02;
                        row["开始时间"] = item.User03;
                        this.dtCenterItem.Rows.Add(row);
                    }
                }
                // Same mapping query as the drug branch, with "Undrug" as the category name.
                alCompareItem = this.localManager.GetCompareItem(this.pactCode.ID, this.compareType.ToString());

                if (alCompareItem != null) {
                    foreach (object obj in alCompareItem) {
                        Neusoft.HISFC.Models.SIInterface.Compare compare = (Neusoft.HISFC.Models.SIInterface.Compare)obj;
                        row = this.dtCompareItem.NewRow();
                        row["本地项目编码"] = compare.HisCode;
                        row["中心编码"] = compare.CenterItem.ID;
                        row["项目类别"] = compare.CenterItem.SysClass;
                        row["医保收费项目中文名称"] = compare.CenterItem.Name;
                        row["医保收费项目英文名称"] = compare.CenterItem.EnglishName;
                        row["本地项目名称"] = compare.Name;
                        row["本地项目别名"] = compare.RegularName;
                        row["医保剂型"] = compare.CenterItem.DoseCode;
                        row["医保拼音代码"] = compare.CenterItem.SpellCode;
                        row["医保费用分类代码"] = compare.CenterItem.FeeCode;
                        row["医保目录级别"] = compare.CenterItem.ItemType;
                        row["医保目录等级"] = compare.CenterItem.ItemGrade;
                        row["自负比例"] = compare.CenterItem.Rate;
                        row["基准价格"] = compare.CenterItem.Price;
                        row["限制使用说明"] = compare.CenterItem.Memo;
                        row["医院拼音"] = compare.SpellCode.SpellCode;
                        row["医院五笔码"] = compare.SpellCode.WBCode;
                        row["医院自定义码"] = compare.SpellCode.UserCode;
                        row["医院规格"] = compare.Specs;
                        row["医院基本价格"] = compare.Price;
                        row["医院剂型"] = compare.DoseCode;
                        row["操作员"] = compare.CenterItem.OperCode;
                        row["操作时间"] = compare.CenterItem.OperDate;
                        row["医保规格"] = compare.CenterItem.Specs;
                        row["限制标志1"] = compare.Practicablesymptom.ID;
                        row["限制标志2"] = compare.Practicablesymptom.Name;
                        row["开始时间"] = compare.User03;
                        this.dtCompareItem.Rows.Add(row);
                    }
                }
            }
            // AcceptChanges marks every loaded row Unchanged. GetChanges in GetAddCompareItem and
            // GetDeleteCompareItem then reports only rows added or deleted after this load.
            this.dtCenterItem.AcceptChanges();
            this.dtCompareItem.AcceptChanges();
            this.dtHisItem.AcceptChanges();

            // Same colouring as InitColumnProHis, repeated here because the sheet rows exist only
            // once the tables are filled.
            if (this.compareType != CompareTypes.Undrug) {
                for (int i = 0; i < fpHisItem_Sheet1.Rows.Count; i++) {
                    if (this.fpHisItem_Sheet1.Cells[i, 15].Text.Trim() == "停用") {
                        this.fpHisItem_Sheet1.Rows[i].ForeColor = Color.Red;
                    }
                    else if (this.fpHisItem_Sheet1.Cells[i, 15].Text.Trim() == "作废") {
                        this.fpHisItem_Sheet1.Rows[i].ForeColor = Color.LightBlue;
                    }
                }
            }
            else {
                for (int i = 0; i < fpHisItem_Sheet1.Rows.Count; i++) {
                    if (this.fpHisItem_Sheet1.Cells[i, 11].Text.Trim() == "停用") {
                        this.fpHisItem_Sheet1.Rows[i].ForeColor = Color.Red;
                    }
                    else if (this.fpHisItem_Sheet1.Cells[i, 11].Text.Trim() == "作废") {
                        this.fpHisItem_Sheet1.Rows[i].ForeColor = Color.LightBlue;
                    }
                }
            }
        }

        /// <summary>
        /// 过滤项目
        /// </summary>
        /// <param name="flag">过滤项目标识 HIS\CENTER\COMPARE</param>
        /// <param name="input">查询Spell</param>
        private void FilterItem(string flag, string input) {
            // Builds a DataView RowFilter from the query text and applies it to the view that flag
            // names: HIS, CENTER or COMPARE. checkBox1 picks contains matching ('%x%') when
            // checked and prefix matching ('x%') when unchecked.
            string filterString = "";
            if (input != null) {
                // Escapes the text for the filter syntax. Quotes are doubled so they stay inside
                // the string literal, and [, ], * and % are bracketed so they match literally: O'K
                // becomes O''K, and 5%GS becomes 5[%]GS.
                input = input.Replace("'", "''");
                input = System.Text.RegularExpressions.Regex.Replace(input, @"[\[\]\*%]", "[$0]");
            }
            // Every compareType except Undrug uses the drug column names, which matches the
            // columns InitColumn built.
            if (this.compareType.ToString() == CompareTypes.ALL.ToString() || this.compareType.ToString() == CompareTypes.C.ToString()
                || this.compareType.ToString() == CompareTypes.P.ToString() || this.compareType.ToString() == CompareTypes.Z.ToString()
                || this.compareType.ToString() == CompareTypes.DrugAndUndrug.ToString()) {
                switch (flag) {
                    case "HIS":
                        // code selects which local column is searched. PY also matches the code
                        // column, so typing the start of a code finds the item as well.
                        switch (this.code) {
                            case "PY":
                                if (this.checkBox1.Checked == false) {
                                    filterString = "拼音码 like '" + input + "%' or 药品编码 like '" + input + "%'";
                                }
                                else {
                                    filterString = "拼音码 like '%" + input + "%' or 药品编码 like '%" + input + "%'";
                                }
                                break;
                            case "WB":
                                if (this.checkBox1.Checked == false) {
                                    filterString = "五笔码 like '" + input + "%'";
                                }
                                else {
                                    filterString = "五笔码 like '%" + input + "%'";
                                }
                                break;
                            case "US":
                                if (this.checkBox1.Checked == false) {
                                    filterString = "自定义码 like '" + input + "%'";
                                }
                                else {
                                    filterString = "自定义码 like '%" + input + "%'";
                                }
                                break;
                            case "ZW":
                                if (this.checkBox1.Checked == false) {
                                    filterString = "药品名称 like '" + input + "%'";
                                }
                                else {
                                    filterString = "药品名称 like '%" + input + "%'";
                                }
                                break;
                            case "TYPY":
                                if (this.checkBox1.Checked == false) {
                                    filterString = "通用名拼音 like '" + input + "%'";
                                }
                                else {
                                    filterString = "通用名拼音 like '%" + input + "%'";
                                }
                                break;
                            case "TYWB":
                                if (this.checkBox1.Checked == false) {
                                    filterString = "通用名五笔 like '" + input + "%'";
                                }
                                else {
                                    filterString = "通用名五笔 like '%" + input + "%'";
                                }
                                break;
                        }
                        // The new filter changes which items sit on each sheet row, so the layout
                        // and colours are reapplied.
                        this.dvHisItem.RowFilter = filterString;
                        this.InitColumnProHis();
                        break;
                    // The center search always covers spell code, center code and name, whatever
                    // query code is selected.
                    case "CENTER":
                        if (this.checkBox1.Checked == false) {
                            filterString = "中心拼音码 like '" + input + "%' or 中心编码 like '" + input + "%' or 中心项目名称 like '" + input + "%'";
                        }
                        else {
                            filterString = "中心拼音码 like '%" + input + "%' or 中心编码 like '%" + input + "%' or 中心项目名称 like '%" + input + "%'";
                        }
                        this.dvCenterItem.RowFilter = filterString;
                        this.InitColumnProCenter();
                        break;
                    // Matches hospital spell code, user code, local code or local name. No layout
                    // or colour step follows.
                    case "COMPARE":
                        if (this.checkBox1.Checked == false) {
                            filterString = "医院拼音 like '" + input + "%' or 医院自定义码 like '" + input + "%' or 本地项目编码 like '" + input + "%' or 本地项目名称 like '" + input + "%'";
                        }
                        else {
                            filterString = "医院拼音 like '%" + input + "%' or 医院自定义码 like '%" + input + "%' or 本地项目编码 like '%" + input + "%' or 本地项目名称 like '%" + input + "%'";
                        }
                        this.dvCompareItem.RowFilter = filterString;
                        break;
                }


            }
            else {
                // Non-drug branch. It has no TYPY or TYWB case, so with either of those codes
                // selected filterString stays empty, and the empty RowFilter shows every local
                // row.
                switch (flag) {
                    case "HIS":
                        switch (this.code) {
                            case "PY":
                                if (this.checkBox1.Checked == false) {
                                    filterString = "拼音码 like '" + input + "%' or 非药品编码 like '" + input + "%'";
                                }
                                else {
                                    filterString = "拼音码 like '%" + input + "%' or 非药品编码 like '%" + input + "%'";
                                }
                                break;
                            case "WB":
                                if (this.checkBox1.Checked == false) {
                                    filterString = "五笔码 like '" + input + "%'";
                                }
                                else {
                                    filterString = "五笔码 like '%" + input + "%'";
                                }
                                break;
                            case "US":
                                if (this.checkBox1.Checked == false) {
                                    filterString = "自定义码 like '" + input + "%'";
                                }
                                else {
                                    filterString = "自定义码 like '%" + input + "%'";
                                }
                                break;
                            case "ZW":
                                if (this.checkBox1.Checked == false) {
                                    filterString = "非药品名称 like '" + input + "%'";
                                }
                                else {
                                    filterString = "非药品名称 like '%" + input + "%'";
                                }
                                break;
                        }
                        this.dvHisItem.RowFilter = filterString;
                        this.InitColumnProHis();
                        break;
                    case "CENTER":
                        if (this.checkBox1.Checked == false) {
                            filterString = "中心拼音码 like '" + input + "%' or 中心编码 like '" + input + "%' or 中心项目名称 like '" + input + "%'";
                        }
                        else {
                            filterString = "中心拼音码 like '%" + input + "%' or 中心编码 like '%" + input + "%' or 中心项目名称 like '%" + input + "%'";
                        }
                        this.dvCenterItem.RowFilter = filterString;
                        this.InitColumnProCenter();
                        break;
                    case "COMPARE":
                        if (this.checkBox1.Checked == false) {
                            filterString = "医院拼音 like '" + input + "%' or 医院自定义码 like '" + input + "%' or 本地项目编码 like '" + input + "%' or 本地项目名称 like '" + input + "%'";
                        }
                        else {
                            filterString = "医院拼音 like '%" + input + "%' or 医院自定义码 like '%" + input + "%' or 本地项目编码 like '%" + input + "%' or 本地项目名称 like '%" + input + "%'";
                        }
                        this.dvCompareItem.RowFilter = filterString;
                        break;
                }
            }
        }

        /// <summary>
        /// 设置选中的Spread信息到Control上
        /// </summary>
        /// <param name="row">选中的行</param>
        private void SetHisItemInfo(int row) {
            // Puts the local item on a sheet row into tbHisSpell.Tag, where Compare looks for it,
            // and shows its name and price. It then switches to the center tab and focuses
            // tbCenterSpell so the user continues with the center search.
            string hisCode = "";
            if (this.itemKind == ItemKinds.Drug) {
                // The code comes from position 0 even in drug mode, where that column is hidden.
                hisCode = this.fpHisItem_Sheet1.Cells[row, 0].Text.Trim();
                this.tbHisName.Text = fpHisItem_Sheet1.Cells[row, 1].Text;
                // 价格 is at position 11 in the drug columns.
                this.tbHisPrice.Text = fpHisItem_Sheet1.Cells[row, 11].Text;
                Neusoft.HISFC.Models.Pharmacy.Item item = this.GetSelectHisItem(hisCode);
                if (item == null) {
                    MessageBox.Show("未找到选定本地药品!");
                }
                else
                {
                    this.tbHisSpell.Tag = item;
                }
            }
            else if (this.itemKind == ItemKinds.UnDrug) {
                hisCode = this.fpHisItem_Sheet1.Cells[row, 0].Text.Trim();
                this.tbHisName.Text = fpHisItem_Sheet1.Cells[row, 1].Text;
                // 价格 is at position 8 in the non-drug columns.
                this.tbHisPrice.Text = fpHisItem_Sheet1.Cells[row, 8].Text;
                Neusoft.HISFC.Models.Fee.Item.Undrug item = this.GetSelectHisUndrugItem(hisCode);
                if (item == null) {
                    MessageBox.Show("未找到选定本地非药品!");
                }
                else
                {
                    this.tbHisSpell.Tag = item;
                }
            }
            else {
                // ALL uses the drug columns and stores a Pharmacy.Item, the type that the Drug/ALL
                // branch of Compare casts the Tag to.
                hisCode = this.fpHisItem_Sheet1.Cells[row, 0].Text.Trim();
                this.tbHisName.Text = fpHisItem_Sheet1.Cells[row, 1].Text;
                this.tbHisPrice.Text = fpHisItem_Sheet1.Cells[row, 11].Text;
                Neusoft.HISFC.Models.Pharmacy.Item item = this.GetSelectHisItem(hisCode);
                if (item == null) {
                    MessageBox.Show("未找到选定本地项目!");
                }
                else
                {
                    this.tbHisSpell.Tag = item;
                }
            }
            // Focusing tbCenterSpell also raises its Enter handler, which selects tab index 1.
            this.tabCompare.SelectedTab = tbCenterItem;
            this.tbCenterSpell.Focus();
        }

        /// <summary>
        /// Reads the two key values from positions 0 and 15 of the center row, builds the center
        /// item into tbCenterSpell.Tag, and shows its name and 基准价格. It then switches to the
        /// mapping tab, ready for the 对照 button.
        /// </summary>
        private void SetCenterItemInfo(int row) {
            string centerCode = "";
            string centerBeginTime = string.Empty;
            centerCode = this.fpCenterItem_Sheet1.Cells[row, 0].Text.Trim();
            centerBeginTime = this.fpCenterItem_Sheet1.Cells[row, 15].Text.Trim();
            Neusoft.HISFC.Models.SIInterface.Item item = this.GetSelectCenterItem(centerCode, centerBeginTime);
            if (item == null) {
                MessageBox.Show("未找到中心药品");
            }
            else
            {
                this.tbCenterSpell.Tag = item;
            }
            this.tbCenterName.Text = fpCenterItem_Sheet1.Cells[row, 1].Text;
            this.tbCenterPrice.Text = fpCenterItem_Sheet1.Cells[row, 10].Text;
            this.tabCompare.SelectedTab = tbCompare;
        }

        /// <summary>
        /// 获取选中的本地项目
        /// </summary>
        /// <param name="hisCode"></param>
        /// <returns></returns>
        private Neusoft.HISFC.Models.Pharmacy.Item GetSelectHisItem(string hisCode) {
            // Rebuilds a Pharmacy.Item from the local row found by code. The row is used directly,
            // so hisCode must be a key present in dtHisItem. Columns that InitData never fills,
            // such as 通用名 and its codes, hold DBNull and come back as empty strings through
            // ToString.
            Neusoft.HISFC.Models.Pharmacy.Item item = new Neusoft.HISFC.Models.Pharmacy.Item();
            DataRow row = this.dtHisItem.Rows.Find(hisCode);
            item.ID = row["药品编码"].ToString();
            item.Name = row["药品名称"].ToString();
            item.SpellCode = row["拼音码"].ToString();
            item.WBCode = row["五笔码"].ToString();
            item.UserCode = row["自定义码"].ToString();
            item.Specs = row["规格"].ToString();
            item.NameCollection.RegularName = row["通用名"].ToString();
            item.NameCollection.SpellCode = row["通用名拼音"].ToString();
            item.NameCollection.WBCode = row["通用名五笔"].ToString();
            item.NameCollection.InternationalCode = row["国际编码"].ToString();
            item.GBCode = row["国家编码"].ToString();
            // The price is parsed from its stored text through NConvert.ToDecimal.
            item.PriceCollection.RetailPrice = Neusoft.FrameWork.Function.NConvert.ToDecimal(row["价格"].ToString());
            item.DosageForm.ID = row["剂型编码"].ToString();
            return item;
        }

        /// <summary>
        /// 获取选中的本地非药品
        /// </summary>
        /// <param name="hisCode"></param>
        /// <returns></returns>
        private Neusoft.HISFC.Models.Fee.Item.Undrug GetSelectHisUndrugItem(string hisCode) {
            // Non-drug counterpart. 批准文号 goes back into GBCode, mirroring InitData, which stored
            // GBCode under that column, and 单位 goes into PriceUnit.
            Neusoft.HISFC.Models.Fee.Item.Undrug item = new Neusoft.HISFC.Models.Fee.Item.Undrug();
            DataRow row = this.dtHisItem.Rows.Find(hisCode);
            item.ID = row["非药品编码"].ToString();
            item.Name = row["非药品名称"].ToString();
            item.SpellCode = row["拼音码"].ToString();
            item.WBCode = row["五笔码"].ToString();
            item.UserCode = row["自定义码"].ToString();
            item.Specs = row["规格"].ToString();
            item.NationCode = row["国际编码"].ToString();
            item.GBCode = row["批准文号"].ToString();
            item.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(row["价格"].ToString());
            item.PriceUnit = row["单位"].ToString();
            return item;
        }

        /// <summary>
        /// 获取选中的中心项目
        /// </summary>
        /// <param name="centerCode"></param>
        /// <param name="centerBeginTime"></param>
        /// <returns></returns>
        private Neusoft.HISFC.Models.SIInterface.Item GetSelectCenterItem(string centerCode, string centerBeginTime) {
            // Looks the row up by its composite key; the object array must follow the PrimaryKey
            // order, code first and begin time second. Both itemKind branches assign the same
            // three fields, so the kind has no effect on the result.
            Neusoft.HISFC.Models.SIInterface.Item item = new Neusoft.HISFC.Models.SIInterface.Item();
            object[] obj = { centerCode, centerBeginTime };
            DataRow row = this.dtCenterItem.Rows.Find(obj);
            if (this.itemKind == ItemKinds.Drug) {
                item.ID = row["中心编码"].ToString();
                item.Name = row["中心项目名称"].ToString();
                item.EnglishName = row["中心项目英文名"].ToString();
            }
            else {
                item.ID = row["中心编码"].ToString();
                item.Name = row["中心项目名称"].ToString();
                item.EnglishName = row["中心项目英文名"].ToString();
            }
            item.Specs = row["规格"].ToString();
            item.DoseCode = row["剂型"].ToString();
            item.SpellCode = row["中心拼音码"].ToString();
            item.FeeCode = row["费用分类"].ToString();
            item.ItemType = row["目录级别"].ToString();
            item.ItemGrade = row["目录等级"].ToString();
            item.Rate = Neusoft.FrameWork.Function.NConvert.ToDecimal(row["自负比例"].ToString());
            item.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(row["基准价格"].ToString());
            item.Memo = row["限制使用说明"].ToString();
            item.SysClass = row["项目类别"].ToString();
            // Inverse of the row filling in InitData and in the Enter query: 限制标志1, 批准文号 and 开始时间
            // return to User01, User02 and User03.
            item.User01 = row["限制标志1"].ToString();
            item.User02 = row["批准文号"].ToString();
            item.User03 = row["开始时间"].ToString();

            return item;
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        public void Compare() {
            // Saves one mapping. It takes the local item from tbHisSpell.Tag and the center item
            // from tbCenterSpell.Tag, adds a row to dtCompareItem, builds the matching Compare and
            // removes the local row, and only then calls InsertCompareItem inside a transaction.
            // An empty-string Tag, which Clear sets, counts as no selection, the same as null.
            Neusoft.HISFC.Models.SIInterface.Compare compare = new Neusoft.HISFC.Models.SIInterface.Compare();
            object[] hisItemValues = null;
            // Drug and ALL share this branch, and both use Pharmacy.Item for the local side.
            if (this.itemKind == ItemKinds.Drug || itemKind == ItemKinds.ALL) {
                Neusoft.HISFC.Models.Pharmacy.Item item = new Neusoft.HISFC.Models.Pharmacy.Item();
                Neusoft.HISFC.Models.SIInterface.Item centerItem = new Neusoft.HISFC.Models.SIInterface.Item();
                if (this.tbHisSpell.Tag == null || this.tbHisSpell.Tag.ToString() == "") {
                    MessageBox.Show("没有选择本地项目!");
                    return;
                }
                // The Tag must hold a Pharmacy.Item here, which SetHisItemInfo stores for both
                // kinds. An object of another type would make this cast throw.
                item = (Neusoft.HISFC.Models.Pharmacy.Item)this.tbHisSpell.Tag;
                if (this.tbCenterSpell.Tag == null || this.tbCenterSpell.Tag.ToString() == "") {
                    MessageBox.Show("没有选择中心项目");
                    return;
                }
                centerItem = (Neusoft.HISFC.Models.SIInterface.Item)this.tbCenterSpell.Tag;

                // Adding the row before the insert lets the failure path remove it again. A local
                // code already mapped in dtCompareItem makes Rows.Add throw a ConstraintException
                // before any database work starts.
                DataRow row = this.dtCompareItem.NewRow();
                row["本地项目编码"] =  item.ID;
                row["中心编码"] = centerItem.ID;
                row["项目类别"] = centerItem.SysClass;
                row["医保收费项目中文名称"] = centerItem.Name;
                row["医保收费项目英文名称"] = centerItem.EnglishName;
                row["本地项目名称"] = item.Name;
                row["本地项目别名"] = item.NameCollection.RegularName;
                row["医保剂型"] = centerItem.DoseCode;
                row["医保规格"] = centerItem.Specs;
                row["医保拼音代码"] =  centerItem.SpellCode;
                row["医保费用分类代码"] =  centerItem.FeeCode;
                row["医保目录级别"] = centerItem.ItemType;
                row["医保目录等级"] = centerItem.ItemGrade;
                row["自负比例"] = centerItem.Rate;
                row["基准价格"] = centerItem.Price;
                row["限制使用说明"] = centerItem.Memo;
                row["医院拼音"] = item.SpellCode;
                row["医院五笔码"] = item.WBCode;
                row["医院自定义码"] = item.UserCode;
                row["医院规格"] = item.Specs;
                row["医院基本价格"] = item.PriceCollection.RetailPrice;
                row["医院剂型"] = item.DosageForm.ID;
                row["操作员"] = this.myInterface.Operator.ID;
                row["操作时间"] = DateTime.Now;
                // The row's 开始时间 is the fixed text "19000101", while compare.User03 below takes
                // the center item's begin time. The row on screen and the saved mapping can
                // therefore differ in that field until the next reload.
                row["开始时间"] = "19000101";
                this.dtCompareItem.Rows.Add(row);

                compare.CenterItem.PactCode = this.pactCode.ID;
                compare.HisCode = item.ID;
                compare.CenterItem.ID = centerItem.ID;
                compare.CenterItem.SysClass = centerItem.SysClass;
                compare.CenterItem.Name = centerItem.Name;
                compare.CenterItem.EnglishName = centerItem.EnglishName;
                compare.Name = item.Name;
                compare.RegularName = item.NameCollection.RegularName;
                compare.CenterItem.DoseCode = centerItem.DoseCode;
                compare.CenterItem.Specs = centerItem.Specs;
                compare.CenterItem.FeeCode = centerItem.FeeCode;
                compare.CenterItem.ItemType = centerItem.ItemType;
                compare.CenterItem.ItemGrade = centerItem.ItemGrade;
                compare.CenterItem.Rate = centerItem.Rate;
                compare.CenterItem.Price = centerItem.Price;
                compare.CenterItem.Memo = centerItem.Memo;
                compare.CenterItem.SpellCode = centerItem.SpellCode;
                compare.SpellCode.SpellCode = item.SpellCode;
                compare.SpellCode.WBCode =  item.WBCode;
                compare.SpellCode.UserCode = item.UserCode;
                compare.Specs = item.Specs;
                compare.Price = item.PriceCollection.RetailPrice;
                compare.DoseCode =  item.DosageForm.ID;
                compare.CenterItem.OperCode = this.myInterface.Operator.ID;
                // The center item's User01 and User02 (限制标志1 and 批准文号 in the center table) become
                // Practicablesymptom ID and Name. InitData later shows these as 限制标志1 and 限制标志2.
                compare.Practicablesymptom.ID = centerItem.User01;
                compare.Practicablesymptom.Name = centerItem.User02;
                compare.CenterItem.OperDate = DateTime.Now;
                compare.User03 = centerItem.User03;

                // The removed local row's values are kept in hisItemValues so a failed insert can
                // put the row back.
                DataRow removeRow = this.dtHisItem.Rows.Find(item.ID);
                hisItemValues = removeRow.ItemArray;
                this.dtHisItem.Rows.Remove(removeRow);
            }
            else if (itemKind == ItemKinds.UnDrug) {
                // In the non-drug branch the Tag must hold an Undrug, which SetHisItemInfo stores
                // in UnDrug mode.
                Neusoft.HISFC.Models.Fee.Item.Undrug item = new Neusoft.HISFC.Models.Fee.Item.Undrug();
                Neusoft.HISFC.Models.SIInterface.Item centerItem = new Neusoft.HISFC.Models.SIInterface.Item();
                if (this.tbHisSpell.Tag == null || this.tbHisSpell.Tag.ToString() == "") {
                    MessageBox.Show("没有选择本地项目!");
                    return;
                }
                item = (Neusoft.HISFC.Models.Fee.Item.Undrug)this.tbHisSpell.Tag;
                if (this.tbCenterSpell.Tag == null || this.tbCenterSpell.Tag.ToString() == "") {
                    MessageBox.Show("没有选择中心项目");
                    return;
                }
                centerItem = (Neusoft.HISFC.Models.SIInterface.Item)this.tbCenterSpell.Tag;


                DataRow row = this.dtCompareItem.NewRow();
                int indexLetter = 0;
                string strPartNum = string.Empty;
                // Non-drug center codes are cut at the first '|'. "A100|2" becomes "A100" for both
                // the row and the saved mapping, and a code without '|' is used whole.
                if (centerItem.ID.Contains("|")) {
                    indexLetter = centerItem.ID.IndexOf("|");
                    strPartNum = centerItem.ID.Substring(0, indexLetter);
                }
                else {
                    strPartNum = centerItem.ID;
                }
                row["本地项目编码"] = item.ID;
                row["中心编码"] = strPartNum;
                row["项目类别"] = centerItem.SysClass;
                row["医保收费项目中文名称"] = centerItem.Name;
                row["医保收费项目英文名称"] = centerItem.EnglishName;
                row["本地项目名称"] = item.Name;
                // Non-drug mappings have no alias or dosage form, so empty strings are saved for
                // both.
                row["本地项目别名"] = "";
                row["医保剂型"] = centerItem.DoseCode;
                row["医保规格"] = centerItem.Specs;
                row["医保拼音代码"] = centerItem.SpellCode;
                row["医保费用分类代码"] = centerItem.FeeCode;
                row["医保目录级别"] = centerItem.ItemType;
                row["医保目录等级"] = centerItem.ItemGrade;
                row["自负比例"] = centerItem.Rate;
                row["基准价格"] = centerItem.Price;
                row["限制使用说明"] = centerItem.Memo;
                row["医院拼音"] = item.SpellCode;
                row["医院五笔码"] = item.WBCode;
                row["医院自定义码"] = item.UserCode;
                row["医院规格"] = item.Specs;
                row["医院基本价格"] = item.Price;
                row["医院剂型"] = "";
                row["操作员"] = this.myInterface.Operator.ID;
                row["操作时间"] = DateTime.Now;
                row["开始时间"] = "19000101";
                this.dtCompareItem.Rows.Add(row);

                compare.CenterItem.PactCode = this.pactCode.ID;
                compare.HisCode = item.ID;
                compare.CenterItem.ID = strPartNum;
                compare.CenterItem.SysClass = centerItem.SysClass;
                compare.CenterItem.Name = centerItem.Name;
                compare.CenterItem.EnglishName = centerItem.EnglishName;
                compare.Name = item.Name;
                compare.RegularName = "";
                compare.CenterItem.DoseCode = centerItem.DoseCode;
                compare.CenterItem.Specs = centerItem.Specs;
                compare.CenterItem.FeeCode = centerItem.FeeCode;
                compare.CenterItem.ItemType = centerItem.ItemType;
                compare.CenterItem.ItemGrade = centerItem.ItemGrade;
                compare.CenterItem.Rate = centerItem.Rate;
                compare.CenterItem.Price = centerItem.Price;
                compare.CenterItem.Memo = centerItem.Memo;
                compare.CenterItem.SpellCode = centerItem.SpellCode;
                compare.SpellCode.SpellCode = item.SpellCode;
                compare.SpellCode.WBCode = item.WBCode;
                compare.SpellCode.UserCode = item.UserCode;
                compare.Specs = item.Specs;
                compare.Price = item.Price;
                compare.DoseCode = "";
                compare.CenterItem.OperCode = this.myInterface.Operator.ID;
                compare.Practicablesymptom.ID = centerItem.User01;
                compare.Practicablesymptom.Name = centerItem.User02;
                compare.CenterItem.OperDate = DateTime.Now;
                compare.User03 = centerItem.User03;

                DataRow removeRow = this.dtHisItem.Rows.Find(item.ID);
                hisItemValues = removeRow.ItemArray;
                this.dtHisItem.Rows.Remove(removeRow);
            }
            // The insert is the only database write. localManager joins the shared transaction
            // through SetTrans before the insert runs.
            Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
            this.localManager.SetTrans(Neusoft.FrameWork.Management.PublicTrans.Trans);
            int iReturn = 0;
            iReturn = this.localManager.InsertCompareItem(compare);
            // On failure the transaction is rolled back and the in-memory move is undone. The new
            // mapping row is found by its local code and removed, and the saved values are added
            // back to dtHisItem as a new row.
            if (iReturn == -1) {
                Neusoft.FrameWork.Management.PublicTrans.RollBack();
                //未保存的对照不留在列表中
                this.dtCompareItem.Rows.Remove(this.dtCompareItem.Rows.Find(compare.HisCode));
                this.dtHisItem.Rows.Add(hisItemValues);
                MessageBox.Show("对照失败!" + localManager.Err);
            }
            else {
                // On success the selection is cleared and focus returns to tbHisSpell, whose Enter
                // handler brings back the local tab. The new row stays in the Added state, because
                // nothing accepts changes here.
                Neusoft.FrameWork.Management.PublicTrans.Commit();
                this.Clear();
                this.tbHisSpell.Focus();
            }
        }

        /// <summary>
        /// 删除对照
        /// </summary>
        public void Delete() {
            // Deletes the mapping on the active row of the mapping sheet, identified by the local
            // code at position 1, and on success returns the local item to dtHisItem. Nothing
            // happens when the sheet has no rows or that cell is empty.
            int row = this.fpCompareItem_Sheet1.ActiveRowIndex;
            if (fpCompareItem_Sheet1.RowCount > 0) {
                string hisCode = "";
                hisCode = this.fpCompareItem_Sheet1.Cells[row, 1].Text;
                if (hisCode == "" || hisCode == null) {
                    return;
                }
                // The delete is keyed by contract unit and local code. On failure it is rolled
                // back and both tables are left untouched.
                Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
                this.localManager.SetTrans(Neusoft.FrameWork.Management.PublicTrans.Trans);
                int iReturn = 0;
                iReturn = this.localManager.DeleteCompareItem(this.pactCode.ID, hisCode);
                if (iReturn == -1) {
                    Neusoft.FrameWork.Management.PublicTrans.RollBack();
                    MessageBox.Show("删除对照失败!" + localManager.Err);
                }
                else {
                    Neusoft.FrameWork.Management.PublicTrans.Commit();
                    // After the commit the table row is found by key, so the active row's display
                    // position does not matter.
                    DataRow compareRow = this.dtCompareItem.Rows.Find(hisCode);
                    DataRow hisRow = this.dtHisItem.NewRow();
                    // The local row is rebuilt with drug columns for Drug and ALL and non-drug
                    // columns for UnDrug. Only name, codes, specification, price and, for drugs,
                    // alias and dosage form are restored. 使用状态 and the other columns stay empty,
                    // so the returned row gets no status colour.
                    if (this.itemKind == ItemKinds.Drug || this.itemKind == ItemKinds.ALL) {
                        hisRow["药品编码"] = compareRow["本地项目编码"].ToString();
                        hisRow["药品名称"] = compareRow["本地项目名称"].ToString();
                        hisRow["通用名"] = compareRow["本地项目别名"].ToString();
                        hisRow["剂型编码"] = compareRow["医院剂型"].ToString();
                    }
                    else {
                        hisRow["非药品编码"] = compareRow["本地项目编码"].ToString();
                        hisRow["非药品名称"] = compareRow["本地项目名称"].ToString();
                    }
                    hisRow["拼音码"] = compareRow["医院拼音"].ToString();
                    hisRow["五笔码"] = compareRow["医院五笔码"].ToString();
                    hisRow["自定义码"] = compareRow["医院自定义码"].ToString();
                    hisRow["规格"] = compareRow["医院规格"].ToString();
                    // The price goes through NConvert.ToDecimal before it is stored in the string
                    // 价格 column.
                    hisRow["价格"] = Neusoft.FrameWork.Function.NConvert.ToDecimal(compareRow["医院基本价格"].ToString());

                    // Rows.Remove detaches the row instead of marking it Deleted, so
                    // GetDeleteCompareItem does not report this deletion later.
                    this.dtCompareItem.Rows.Remove(compareRow);
                    this.dtHisItem.Rows.Add(hisRow);
                }
            }
        }

        /// <summary>
        /// Resets the selection Tags to empty strings, which Compare treats as no selection, and
        /// empties the name, price and grade boxes. The spell box texts and the filters they drive
        /// stay as they are.
        /// </summary>
        public void Clear() {
            this.tbCenterSpell.Tag = "";
            this.tbCenterName.Text = "";
            this.tbCenterPrice.Text = "";
            this.tbGrade.Text = "";
            this.tbHisSpell.Tag = "";
            this.tbHisName.Text = "";
            this.tbHisPrice.Text = "";
        }

        /// <summary>
        /// 重载Spread导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="neuObject"></param>
        /// <returns></returns>
        public override int Export(object sender, object neuObject) {
            // Exports the spread on the selected tab to an Excel file the user chooses, with only
            // custom column headers. It returns 1 when SaveExcel succeeds, and -1 when the dialog
            // is cancelled, no name is given or saving fails.
            object obj = this.hashTableFp[this.tabCompare.SelectedTab];
            FarPoint.Win.Spread.FpSpread spread = obj as FarPoint.Win.Spread.FpSpread;
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Title = "请选择保存的路径和名称";
            sfd.CheckFileExists = false;
            sfd.CheckPathExists = true;
            sfd.DefaultExt = "*.xls";
            sfd.Filter = "(*.xls)|*.xls";

            DialogResult result = sfd.ShowDialog();
            if (result == DialogResult.Cancel || sfd.FileName == string.Empty) {
                return -1;
            }
            else {
                string path = sfd.FileName;
                bool r = spread.SaveExcel(path, FarPoint.Win.Spread.Model.IncludeHeaders.ColumnHeadersCustomOnly);
                return r ? 1 : -1;
            }
        }

        /// <summary>
        /// 保存对照信息
        /// </summary>
        public void Save() {
            // Writes all pending table changes in one transaction through myInterface: first an
            // insert for each Added mapping row, then a delete for each Deleted one. The first -1
            // rolls back everything done so far, shows the error and returns. A null list means
            // nothing of that kind is pending.
            Neusoft.FrameWork.Management.PublicTrans.BeginTransaction();
            this.myInterface.SetTrans(Neusoft.FrameWork.Management.PublicTrans.Trans);
            int iReturn = 0;
            ArrayList alAddCompareItem = GetAddCompareItem();
            if (alAddCompareItem != null) {
                foreach (Neusoft.HISFC.Models.SIInterface.Compare compare in alAddCompareItem) {
                    iReturn = this.myInterface.InsertCompareItem(compare);
                    if (iReturn == -1) {
                        Neusoft.FrameWork.Management.PublicTrans.RollBack();
                        MessageBox.Show("插入对照信息出错!" + this.myInterface.Err);
                        return;
                    }
                }
            }
            // GetDeleteCompareItem ends with AcceptChanges on dtCompareItem, which also clears the
            // Added state, so the added list must be collected before it runs. That acceptance
            // happens before the deletes run, so a later rollback leaves no pending changes in the
            // table.
            ArrayList alDeleteCompareItem = GetDeleteCompareItem();
            if (alDeleteCompareItem != null) {
                foreach (Neusoft.HISFC.Models.SIInterface.Compare compare in alDeleteCompareItem) {
                    iReturn = this.myInterface.DeleteCompareItem(this.pactCode.ID, compare.HisCode);
                    if (iReturn == -1) {
                        Neusoft.FrameWork.Management.PublicTrans.RollBack();
                        MessageBox.Show("删除对照信息出错!" + this.myInterface.Err);
                        return;
                    }
                }
            }
            Neusoft.FrameWork.Management.PublicTrans.Commit();
            MessageBox.Show("保存成功!");
        }

        /// <summary>
        /// 获取新增对照信息
        /// </summary>
        /// <returns></returns>
        private ArrayList GetAddCompareItem() {
            // GetChanges returns null when no row is Added, and this method then returns null
            // rather than an empty list. Rows added by Compare stay Added, so they are listed here
            // even though Compare already inserted them. Each row is mapped field by field back
            // into a Compare for the current pactCode.ID.
            DataTable changeTable = this.dtCompareItem.GetChanges(DataRowState.Added);
            ArrayList alAddCompareItem = new ArrayList();
            if (changeTable == null) {
                return null;
            }
            else {
                Neusoft.HISFC.Models.SIInterface.Compare compare;
                foreach (DataRow Row in changeTable.Rows) {
                    compare = new Neusoft.HISFC.Models.SIInterface.Compare();
                    compare.CenterItem.PactCode = this.pactCode.ID;
                    compare.HisCode = Row["本地项目编码"].ToString();
                    compare.CenterItem.ID = Row["中心编码"].ToString();
                    compare.CenterItem.SysClass = Row["项目类别"].ToString();
                    compare.CenterItem.Name = Row["医保收费项目中文名称"].ToString();
                    compare.CenterItem.EnglishName = Row["医保收费项目英文名称"].ToString();
                    compare.Name = Row["本地项目名称"].ToString();
                    compare.RegularName = Row["本地项目别名"].ToString();
                    compare.CenterItem.DoseCode = Row["医保剂型"].ToString();
                    compare.CenterItem.Specs = Row["医保规格"].ToString();
                    compare.CenterItem.SpellCode = Row["医保拼音代码"].ToString();
                    compare.CenterItem.FeeCode = Row["医保费用分类代码"].ToString();
                    compare.CenterItem.ItemType = Row["医保目录级别"].ToString();
                    compare.CenterItem.ItemGrade = Row["医保目录等级"].ToString();
                    compare.CenterItem.Rate = Neusoft.FrameWork.Function.NConvert.ToDecimal(Row["自负比例"].ToString());
                    compare.CenterItem.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(Row["基准价格"].ToString());
                    compare.CenterItem.Memo = Row["限制使用说明"].ToString();
                    compare.SpellCode.SpellCode = Row["医院拼音"].ToString();
                    compare.SpellCode.WBCode = Row["医院五笔码"].ToString();
                    compare.SpellCode.UserCode = Row["医院自定义码"].ToString();
                    compare.Specs = Row["医院规格"].ToString();
                    compare.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(Row["医院基本价格"].ToString());
                    compare.DoseCode = Row["医院剂型"].ToString();
                    compare.CenterItem.OperCode = Row["操作员"].ToString();
                    // 操作时间 is parsed back from its text with System.Convert, through the Convert
                    // alias declared in the usings.
                    compare.CenterItem.OperDate = Convert.ToDateTime(Row["操作时间"].ToString());
                    alAddCompareItem.Add(compare);
                }
                return alAddCompareItem;
            }
        }

        /// <summary>
        /// 获取作废对照信息
        /// </summary>
        /// <returns></returns>
        private ArrayList GetDeleteCompareItem() {
            // Same field mapping for rows in the Deleted state. The AcceptChanges at the end
            // commits every pending change of dtCompareItem, Added rows included.
            DataTable changeTable = this.dtCompareItem.GetChanges(DataRowState.Deleted);
            ArrayList alDeleteCompareItem = new ArrayList();
            if (changeTable == null) {
                return null;
            }
            else {
                Neusoft.HISFC.Models.SIInterface.Compare compare;
                foreach (DataRow Row in changeTable.Rows) {
                    compare = new Neusoft.HISFC.Models.SIInterface.Compare();
                    compare.CenterItem.PactCode = this.pactCode.ID;
                    compare.HisCode = Row["本地项目编码"].ToString();
                    compare.CenterItem.ID = Row["中心编码"].ToString();
                    compare.CenterItem.SysClass = Row["项目类别"].ToString();
                    compare.CenterItem.Name = Row["医保收费项目中文名称"].ToString();
                    compare.CenterItem.EnglishName = Row["医保收费项目英文名称"].ToString();
                    compare.Name = Row["本地项目名称"].ToString();
                    compare.RegularName = Row["本地项目别名"].ToString();
                    compare.CenterItem.DoseCode = Row["医保剂型"].ToString();
                    compare.CenterItem.Specs = Row["医保规格"].ToString();
                    compare.CenterItem.SpellCode = Row["医保拼音代码"].ToString();
                    compare.CenterItem.FeeCode = Row["医保费用分类代码"].ToString();
                    compare.CenterItem.ItemType = Row["医保目录级别"].ToString();
                    compare.CenterItem.ItemGrade = Row["医保目录等级"].ToString();
                    compare.CenterItem.Rate = Neusoft.FrameWork.Function.NConvert.ToDecimal(Row["自负比例"].ToString());
                    compare.CenterItem.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(Row["基准价格"].ToString());
                    compare.CenterItem.Memo = Row["限制使用说明"].ToString();
                    compare.SpellCode.SpellCode = Row["医院拼音"].ToString();
                    compare.SpellCode.WBCode = Row["医院五笔码"].ToString();
                    compare.SpellCode.UserCode = Row["医院自定义码"].ToString();
                    compare.Specs = Row["医院规格"].ToString();
                    compare.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(Row["医院基本价格"].ToString());
                    compare.DoseCode = Row["医院剂型"].ToString();
                    compare.CenterItem.OperCode = Row["操作员"].ToString();
                    compare.CenterItem.OperDate = Convert.ToDateTime(Row["操作时间"].ToString());
                    alDeleteCompareItem.Add(compare);
                }
                this.dtCompareItem.AcceptChanges();
                return alDeleteCompareItem;
            }
        }

        /// <summary>
        /// 过滤医院项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbHisSpell_TextChanged(object sender, EventArgs e) {
            // Each keystroke refilters the local view with the uppercased text.
            FilterItem("HIS", this.tbHisSpell.Text.ToUpper());
        }

        /// <summary>
        /// 过滤中心项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbCenterSpell_TextChanged(object sender, EventArgs e) {
            // In drug mode this filters only the center rows that the last Enter fetched.
            FilterItem("CENTER", this.tbCenterSpell.Text.ToUpper());
        }

        /// <summary>
        /// 快速查询码切换
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
		protected override bool ProcessDialogKey( Keys keyData )
		{
			// F2 advances circle and then picks the code. From the start (circle 0, PY),
			// successive presses give WB, US, ZW, TYPY and TYWB. After TYWB circle is set to -1,
			// so the next press yields 0 and PY again. The new code is used at the next filter,
			// and base.ProcessDialogKey still receives every key, F2 included.
			if( keyData == Keys.F2 )
			{
				circle++;
				
				switch( circle )
				{
					case 0:
						code = "PY";
						this.tbSpell.Text = "拼音码" ;
						
						break;  
					case 1:
						code = "WB";
						this.tbSpell.Text = "五笔码" ;
						
						break;  
					case 2:
						code = "US";
						this.tbSpell.Text = "自定义码" ;
						break;
					case 3:
						code = "ZW";
						this.tbSpell.Text = "中文" ;	
						break;
					case 4:
						code = "TYPY";
						this.tbSpell.Text = "通用拼音" ;	
						break;
					case 5:
						code = "TYWB";
						this.tbSpell.Text = "通用五笔" ;
						break;
				}

				// Setting -1 makes the increment at the next F2 land on 0.
				if( circle == 5 )
				{
					circle = -1 ;
				}

		
			}
			return base.ProcessDialogKey( keyData );
		}

        /// <summary>
        /// Spread定位项目
        /// </summary>
		private void tbHisSpell_KeyDown( object sender, KeyEventArgs e )
		{
			// Up and Down move the active row of the local sheet while focus stays in the text
			// box, and Enter takes the active row. An empty sheet returns at once.
			if( fpHisItem_Sheet1.RowCount <= 0)
			{
				return ;
			}
			if( e.KeyCode == Keys.Up)
			{
				// The viewport top is placed relative to the active row. Up from row 10 sets top
				// row 5 and active row 9; Down from row 10 sets top row 6 and active row 11.
				this.fpHisItem.SetViewportTopRow( 0,fpHisItem_Sheet1.ActiveRowIndex-5);
				fpHisItem_Sheet1.ActiveRowIndex -- ; 
				fpHisItem_Sheet1.AddSelection( fpHisItem_Sheet1.ActiveRowIndex , 0 , 1 , 0 );	
			}
			if( e.KeyCode == Keys.Down )
			{
                this.fpHisItem.SetViewportTopRow( 0,fpHisItem_Sheet1.ActiveRowIndex-4);
				fpHisItem_Sheet1.ActiveRowIndex ++;
				fpHisItem_Sheet1.AddSelection( fpHisItem_Sheet1.ActiveRowIndex , 0 , 1 , 0 );
			
			}
			// Enter copies the active row into the selection.
			if (e.KeyCode == Keys.Return) {				
				if (fpHisItem_Sheet1.RowCount < 0) {
						return;
					}
					this.SetHisItemInfo(fpHisItem_Sheet1.ActiveRowIndex);
			}
		
		}

        /// <summary>
        /// Spread定位项目
        /// </summary>
		private void tbCenterSpell_KeyDown( object sender, KeyEventArgs e )
		{
			// Returns early on an empty center sheet only in non-drug mode. In drug mode Enter
			// must still run on an empty sheet, since Enter is what loads the center drugs.
			if(this.fpCenterItem_Sheet1.RowCount <=0 && this.itemKind == ItemKinds.UnDrug)
			{
				return ;
			}
			if( e.KeyCode == Keys.Up)
			{
				this.fpCenterItem.SetViewportTopRow( 0, fpCenterItem_Sheet1.ActiveRowIndex-5);
				fpCenterItem_Sheet1.ActiveRowIndex -- ; 
				fpCenterItem_Sheet1.AddSelection( fpCenterItem_Sheet1.ActiveRowIndex , 0 , 1 , 0 );	
			}
			if( e.KeyCode == Keys.Down )
			{
				this.fpCenterItem.SetViewportTopRow( 0, fpCenterItem_Sheet1.ActiveRowIndex-4);
				fpCenterItem_Sheet1.ActiveRowIndex ++;
				fpCenterItem_Sheet1.AddSelection( fpCenterItem_Sheet1.ActiveRowIndex , 0 , 1 , 0 );
			
			}
			if (e.KeyCode == Keys.Return) {
				// In drug mode (Drug and ALL) Enter queries center drugs by the uppercased spell
				// text and replaces the contents of dtCenterItem. It selects nothing, so a center
				// drug is taken by double click. A null result leaves the table unchanged, and a
				// repeated pair of code and begin time would throw at Rows.Add.
				if (this.itemKind == ItemKinds.Drug || this.itemKind == ItemKinds.ALL) {
					ArrayList alCenterItem = this.localManager.GetCenterDrugItembyPY(this.tbCenterSpell.Text.ToUpper());
					if (alCenterItem != null) {
						DataRow row;
						this.dtCenterItem.Clear();
						foreach (Neusoft.HISFC.Models.SIInterface.Item item in alCenterItem) {
							row = this.dtCenterItem.NewRow();
							row["中心编码"] = item.ID;
							row["中心项目名称"] = item.Name;
							row["中心项目英文名"] = item.EnglishName;
							row["规格"] = item.Specs;
							row["剂型"] = item.DoseCode;
							row["中心拼音码"] = item.SpellCode;
							row["费用分类"] = item.FeeCode;
							row["目录级别"] = item.ItemType;
							row["目录等级"] = item.ItemGrade;
							row["自负比例"] = item.Rate;
							row["基准价格"] = item.Price;
							row["限制使用说明"] = item.Memo;
							row["项目类别"] = item.SysClass;
							row["限制标志1"] = item.User01;
							row["批准文号"] = item.User02;
							row["开始时间"] = item.User03;
							this.dtCenterItem.Rows.Add(row);
						}
					}
				}
				else {
					if (fpHisItem_Sheet1.RowCount < 0) {
						return;
					}
					// In non-drug mode Enter takes the active center row.
					this.SetCenterItemInfo(this.fpCenterItem_Sheet1.ActiveRowIndex);
				}
			}
		
		}

        /// <summary>
        /// 双击加载数据
        /// </summary>
		private void fpHisItem_CellDoubleClick( object sender, FarPoint.Win.Spread.CellClickEventArgs e )
		{
			// A double click takes the sheet's active row, not the row argument of the event.
			if(fpHisItem_Sheet1.RowCount<0)
				return ;

			this.SetHisItemInfo(fpHisItem_Sheet1.ActiveRowIndex);
		}

        /// <summary>
        /// In drug mode this double click is the only way to take a center item, because Enter in
        /// tbCenterSpell reloads the sheet instead.
        /// </summary>
        private void fpCenterItem_CellDoubleClick(object sender, FarPoint.Win.Spread.CellClickEventArgs e) {
            if (fpHisItem_Sheet1.RowCount < 0) {
                return;
            }
            this.SetCenterItemInfo(this.fpCenterItem_Sheet1.ActiveRowIndex);

        }

        /// <summary>
        /// Index 0 is the local items page.
        /// </summary>
        private void tbHisSpell_Enter(object sender, EventArgs e) {
            this.tabCompare.SelectedIndex = 0;
        }

        /// <summary>
        /// Index 1 is the center items page.
        /// </summary>
        private void tbCenterSpell_Enter(object sender, EventArgs e) {
            this.tabCompare.SelectedIndex = 1;
        }

        /// <summary>
        /// 对照项目过滤
        /// </summary>
        private void tbCompareQuery_TextChanged(object sender, EventArgs e) {
            // Filters the mapping view with the uppercased text.
            FilterItem("COMPARE", this.tbCompareQuery.Text.ToUpper());
        }

        #region 工具条事件

        /// <summary>
        /// Shows a wait form, and DoEvents lets it paint before the blocking work. It then fills
        /// the item type combo, runs Init and fills the contract units. No rows are loaded here;
        /// InitData runs from cmbPact_SelectedIndexChanged.
        /// </summary>
        private void ucCompare_Load(object sender, EventArgs e) {
            Function.ShowWaitForm("正在加载数据，请稍后^^");
            Application.DoEvents();
            this.GetItemType();
            this.Init();
            this.GetPactinfo();
            Function.HideWaitForm();
        }

        /// <summary>
        /// Adds three entries whose IDs cbxItemType_SelectedIndexChanged maps: "ALL" (药品) to
        /// CompareTypes.ALL, "UnDrug" to Undrug, and any other ID, here "DrugAndUndrug", to
        /// DrugAndUndrug. It always returns 1.
        /// </summary>
        private int GetItemType() {
            ArrayList alItemType = new ArrayList();

            Neusoft.FrameWork.Models.NeuInfo info = new NeuInfo();
            info.ID = "ALL";
            info.Name = "药品";
            alItemType.Add(info);

            info = new NeuInfo();
            info.ID = "UnDrug";
            info.Name = "非药品";
            alItemType.Add(info);

            info = new NeuInfo();
            info.ID = "DrugAndUndrug";
            info.Name = "全部";
            alItemType.Add(info);

            this.cbxItemType.AddItems(alItemType);
            return 1;
        }

        /// <summary>
        /// Fills cmbPact with all contract units. It returns -1 with a message when the query
        /// yields null, and 1 otherwise.
        /// </summary>
        private int GetPactinfo() {
            Neusoft.HISFC.BizLogic.Fee.PactUnitInfo pactManager = new PactUnitInfo();
            ArrayList al = pactManager.QueryPactUnitAll();
            if (al == null) {
                MessageBox.Show("初始化合同单位出错!" + pactManager.Err);
                return -1;
            }
            this.cmbPact.AddItems(al);
            // Sets the combo Tag to a fixed text before any selection.
            // cmbPact_SelectedIndexChanged copies whatever the Tag holds into pactCode.ID.
            this.cmbPact.Tag = "6666";

            return 1;
        }

        /// <summary>
        /// 初始化工具栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="neuObject"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        protected override ToolBarService OnInit(object sender, object neuObject, object param) {
            // Adds three buttons whose texts ToolStrip_ItemClicked matches; 对照 uses the save icon.
            toolBarService.AddToolButton("对照", "对照", Neusoft.FrameWork.WinForms.Classes.EnumImageList.B保存, true, false, null);
            toolBarService.AddToolButton("取消", "取消", Neusoft.FrameWork.WinForms.Classes.EnumImageList.Q取消, true, false, null);
            toolBarService.AddToolButton("清空", "清空", Neusoft.FrameWork.WinForms.Classes.EnumImageList.Q清屏, true, false, null);

            return this.toolBarService;
        }

        /// <summary>
        /// 工具栏点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // Dispatches on the button text: 对照 runs Compare, 取消 runs Delete and removes the
            // active mapping, and 清空 runs Clear. The base handler runs after every click, whatever
            // the text.
            string buttonText = e.ClickedItem.Text;
            switch (buttonText) {
                case "对照"://对照
                    this.Compare();
                    break;
                case "取消":	//取消
                    this.Delete();
                    break;
                case "清空":	//清空
                    this.Clear();
                    break;
            }
            base.ToolStrip_ItemClicked(sender, e);
        }
        #endregion

        /// <summary>
        /// Copies the combo Tag into pactCode.ID, empties all three tables while keeping their
        /// columns, and reloads them for the new unit. InitColumnProHis here runs on the empty
        /// local table; InitData colours the rows after loading.
        /// </summary>
        private void cmbPact_SelectedIndexChanged(object sender, EventArgs e) {
            pactCode.ID = this.cmbPact.Tag.ToString();
            Function.ShowWaitForm("正在加载数据，请稍后^^");
            Application.DoEvents();
            dtHisItem.Clear();
            dtCenterItem.Clear();
            dtCompareItem.Clear();
            InitColumnProHis();
            this.InitData();
            Function.HideWaitForm();
        }

        /// <summary>
        /// Maps the combo ID to CompareType and derives itemKind by the same rules as Init. It then
        /// replaces the three tables with new empty ones, so InitColumn can build the columns for
        /// the new kind and bind new views without colliding with column names in the old tables.
        /// Data is reloaded for the contract unit already in pactCode.ID.
        /// </summary>
        private void cbxItemType_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.cbxItemType.SelectedItem.ID == "ALL")
                this.CompareType = SyleLor.Process.Controls.ItemCompare.ucCompare.CompareTypes.ALL;
            else if (this.cbxItemType.SelectedItem.ID == "UnDrug")
                this.CompareType = SyleLor.Process.Controls.ItemCompare.ucCompare.CompareTypes.Undrug;
            else
                this.CompareType = SyleLor.Process.Controls.ItemCompare.ucCompare.CompareTypes.DrugAndUndrug;
            if (this.CompareType.ToString() != CompareTypes.Undrug.ToString() && this.CompareType.ToString() != CompareTypes.DrugAndUndrug.ToString()) {
                this.itemKind = ItemKinds.Drug;
            }
            else if (this.CompareType.ToString() == CompareTypes.Undrug.ToString()) {
                this.itemKind = ItemKinds.UnDrug;
            }
            else {
                this.itemKind = ItemKinds.ALL;
            }
            Function.ShowWaitForm("正在加载数据，请稍后^^");
            Application.DoEvents();
            dtHisItem = new DataTable();
            dtCenterItem = new DataTable();
            dtCompareItem = new DataTable();
            this.InitColumn();
            this.InitColumnProHis();
            this.InitData();
            Function.HideWaitForm();
        }
    }
}
