namespace SyleLor.Process.Controls
{
    partial class ucProcessSI
    {
        private Neusoft.FrameWork.WinForms.Controls.NeuTreeView tvPatientList;
        private Neusoft.FrameWork.WinForms.Controls.NeuSplitter neuSplitter1;
        private Neusoft.FrameWork.WinForms.Controls.NeuGroupBox neuGroupBox1;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread neuSpread1;
        private FarPoint.Win.Spread.SheetView neuSpread1_Sheet1;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btReUpload;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btUpload;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btReCreateSIFeeDetail;
        private Neusoft.FrameWork.WinForms.Controls.NeuPanel neuPanel1;
        private Neusoft.HISFC.Components.Common.Controls.ucQueryInpatientNo ucQueryInpatientNo1;
        private System.Windows.Forms.ImageList imageList1;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblPatientInfo;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblFeeDetailMessage;
        private Neusoft.FrameWork.WinForms.Controls.NeuTabControl neuTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private Neusoft.FrameWork.WinForms.Controls.NeuTabControl neuTabControl2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private Neusoft.FrameWork.WinForms.Controls.NeuPanel neuPanel2;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread spCenterFeeList;
        private FarPoint.Win.Spread.SheetView spCenterFeeList_Sheet1;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btGetCenterFeeDetail;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btHisData;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btPreBalance;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProcessSI));
            FarPoint.Win.Spread.TipAppearance tipAppearance1 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance2 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.LineBorder lineBorder1 = new FarPoint.Win.LineBorder(System.Drawing.SystemColors.WindowFrame, 1, false, false, true, true);
            this.tvPatientList = new Neusoft.FrameWork.WinForms.Controls.NeuTreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.neuSplitter1 = new Neusoft.FrameWork.WinForms.Controls.NeuSplitter();
            this.neuGroupBox1 = new Neusoft.FrameWork.WinForms.Controls.NeuGroupBox();
            this.neuTabControl2 = new Neusoft.FrameWork.WinForms.Controls.NeuTabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.neuSpread1 = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.neuSpread1_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.spCenterFeeList = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.spCenterFeeList_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.neuPanel1 = new Neusoft.FrameWork.WinForms.Controls.NeuPanel();
            this.btPreBalance = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btHisData = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btGetCenterFeeDetail = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.lblFeeDetailMessage = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.btUpload = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btReCreateSIFeeDetail = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btReUpload = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.neuPanel2 = new Neusoft.FrameWork.WinForms.Controls.NeuPanel();
            this.ucQueryInpatientNo1 = new Neusoft.HISFC.Components.Common.Controls.ucQueryInpatientNo();
            this.lblPatientInfo = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuTabControl1 = new Neusoft.FrameWork.WinForms.Controls.NeuTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.neuGroupBox1.SuspendLayout();
            this.neuTabControl2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.neuSpread1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neuSpread1_Sheet1)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCenterFeeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCenterFeeList_Sheet1)).BeginInit();
            this.neuPanel1.SuspendLayout();
            this.neuPanel2.SuspendLayout();
            this.neuTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvPatientList
            // 
            this.tvPatientList.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvPatientList.HideSelection = false;
            this.tvPatientList.ImageIndex = 0;
            this.tvPatientList.ImageList = this.imageList1;
            this.tvPatientList.Location = new System.Drawing.Point(3, 3);
            this.tvPatientList.Name = "tvPatientList";
            this.tvPatientList.SelectedImageIndex = 0;
            this.tvPatientList.Size = new System.Drawing.Size(251, 519);
            this.tvPatientList.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.tvPatientList.TabIndex = 0;
            this.tvPatientList.Visible = false;
            this.tvPatientList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.neuTreeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "icn.bmp");
            // 
            // neuSplitter1
            // 
            this.neuSplitter1.Location = new System.Drawing.Point(254, 3);
            this.neuSplitter1.Name = "neuSplitter1";
            this.neuSplitter1.Size = new System.Drawing.Size(5, 519);
            this.neuSplitter1.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuSplitter1.TabIndex = 1;
            this.neuSplitter1.TabStop = false;
            // 
            // neuGroupBox1
            // 
            this.neuGroupBox1.Controls.Add(this.neuTabControl2);
            this.neuGroupBox1.Controls.Add(this.neuPanel1);
            this.neuGroupBox1.Controls.Add(this.neuPanel2);
            this.neuGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neuGroupBox1.Location = new System.Drawing.Point(254, 3);
            this.neuGroupBox1.Name = "neuGroupBox1";
            this.neuGroupBox1.Size = new System.Drawing.Size(728, 519);
            this.neuGroupBox1.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuGroupBox1.TabIndex = 2;
            this.neuGroupBox1.TabStop = false;
            // 
            // neuTabControl2
            // 
            this.neuTabControl2.Controls.Add(this.tabPage2);
            this.neuTabControl2.Controls.Add(this.tabPage3);
            this.neuTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neuTabControl2.Location = new System.Drawing.Point(3, 115);
            this.neuTabControl2.Name = "neuTabControl2";
            this.neuTabControl2.SelectedIndex = 0;
            this.neuTabControl2.Size = new System.Drawing.Size(722, 401);
            this.neuTabControl2.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuTabControl2.TabIndex = 5;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.neuSpread1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(714, 376);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "HIS本地明细";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // neuSpread1
            // 
            this.neuSpread1.About = "3.0.2004.2005";
            this.neuSpread1.AccessibleDescription = "";
            this.neuSpread1.BackColor = System.Drawing.Color.White;
            this.neuSpread1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neuSpread1.FileName = "";
            this.neuSpread1.HorizontalScrollBarPolicy = default(FarPoint.Win.Spread.ScrollBarPolicy);
            this.neuSpread1.IsAutoSaveGridStatus = false;
            this.neuSpread1.IsCanCustomConfigColumn = false;
            this.neuSpread1.Location = new System.Drawing.Point(3, 3);
            this.neuSpread1.Name = "neuSpread1";
            this.neuSpread1.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.neuSpread1_Sheet1});
            this.neuSpread1.Size = new System.Drawing.Size(708, 370);
            this.neuSpread1.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuSpread1.TabIndex = 3;
            tipAppearance1.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.neuSpread1.TextTipAppearance = tipAppearance1;
            this.neuSpread1.VerticalScrollBarPolicy = default(FarPoint.Win.Spread.ScrollBarPolicy);
            // 
            // neuSpread1_Sheet1
            // 
            this.neuSpread1_Sheet1.Reset();
            this.neuSpread1_Sheet1.SheetName = "Sheet1";
            this.neuSpread1_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.neuSpread1_Sheet1.ActiveSkin = FarPoint.Win.Spread.DefaultSkins.Professional3;
            this.neuSpread1_Sheet1.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.FromArgb(74, 60, 140);
            this.neuSpread1_Sheet1.ColumnHeader.DefaultStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.neuSpread1_Sheet1.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(231, 231, 255);
            this.neuSpread1_Sheet1.ColumnHeader.DefaultStyle.Locked = false;
            this.neuSpread1_Sheet1.ColumnHeader.DefaultStyle.Parent = "HeaderDefault";
            this.neuSpread1_Sheet1.DefaultStyle.BackColor = System.Drawing.Color.FromArgb(222, 223, 222);
            this.neuSpread1_Sheet1.DefaultStyle.ForeColor = System.Drawing.Color.Black;
            this.neuSpread1_Sheet1.DefaultStyle.Locked = false;
            this.neuSpread1_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
            this.neuSpread1_Sheet1.RowHeader.Columns.Get(0).Width = 40F;
            this.neuSpread1_Sheet1.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.FromArgb(74, 60, 140);
            this.neuSpread1_Sheet1.RowHeader.DefaultStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.neuSpread1_Sheet1.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(231, 231, 255);
            this.neuSpread1_Sheet1.RowHeader.DefaultStyle.Locked = false;
            this.neuSpread1_Sheet1.RowHeader.DefaultStyle.Parent = "HeaderDefault";
            this.neuSpread1_Sheet1.SheetCornerStyle.BackColor = System.Drawing.Color.FromArgb(74, 60, 140);
            this.neuSpread1_Sheet1.SheetCornerStyle.ForeColor = System.Drawing.Color.FromArgb(231, 231, 255);
            this.neuSpread1_Sheet1.SheetCornerStyle.Locked = false;
            this.neuSpread1_Sheet1.SheetCornerStyle.Parent = "HeaderDefault";
            this.neuSpread1_Sheet1.VisualStyles = FarPoint.Win.VisualStyles.Off;
            this.neuSpread1_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.spCenterFeeList);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(714, 376);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "中心端项目明细";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // spCenterFeeList
            // 
            this.spCenterFeeList.About = "3.0.2004.2005";
            this.spCenterFeeList.AccessibleDescription = "spCenterFeeList, Sheet1, Row 0, Column 0, ";
            this.spCenterFeeList.BackColor = System.Drawing.Color.White;
            this.spCenterFeeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spCenterFeeList.FileName = "";
            this.spCenterFeeList.HorizontalScrollBarPolicy = default(FarPoint.Win.Spread.ScrollBarPolicy);
            this.spCenterFeeList.IsAutoSaveGridStatus = false;
            this.spCenterFeeList.IsCanCustomConfigColumn = false;
            this.spCenterFeeList.Location = new System.Drawing.Point(3, 3);
            this.spCenterFeeList.Name = "spCenterFeeList";
            this.spCenterFeeList.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.spCenterFeeList.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.spCenterFeeList_Sheet1});
            this.spCenterFeeList.Size = new System.Drawing.Size(708, 370);
            this.spCenterFeeList.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.spCenterFeeList.TabIndex = 0;
            tipAppearance2.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance2.ForeColor = System.Drawing.SystemColors.InfoText;
            this.spCenterFeeList.TextTipAppearance = tipAppearance2;
            this.spCenterFeeList.VerticalScrollBarPolicy = default(FarPoint.Win.Spread.ScrollBarPolicy);
            // 
            // spCenterFeeList_Sheet1
            // 
            this.spCenterFeeList_Sheet1.Reset();
            this.spCenterFeeList_Sheet1.SheetName = "Sheet1";
            this.spCenterFeeList_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.spCenterFeeList_Sheet1.ActiveSkin = FarPoint.Win.Spread.DefaultSkins.Colorful4;
            this.spCenterFeeList_Sheet1.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.FromArgb(74, 60, 140);
            this.spCenterFeeList_Sheet1.ColumnHeader.DefaultStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.spCenterFeeList_Sheet1.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.spCenterFeeList_Sheet1.ColumnHeader.DefaultStyle.Locked = false;
            this.spCenterFeeList_Sheet1.ColumnHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spCenterFeeList_Sheet1.Columns.Get(0).AllowAutoSort = true;
            this.spCenterFeeList_Sheet1.DefaultStyle.BackColor = System.Drawing.Color.White;
            this.spCenterFeeList_Sheet1.DefaultStyle.Border = lineBorder1;
            this.spCenterFeeList_Sheet1.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(74, 60, 140);
            this.spCenterFeeList_Sheet1.DefaultStyle.Locked = false;
            this.spCenterFeeList_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
            this.spCenterFeeList_Sheet1.OperationMode = FarPoint.Win.Spread.OperationMode.RowMode;
            this.spCenterFeeList_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.spCenterFeeList_Sheet1.RowHeader.Columns.Get(0).AllowAutoSort = true;
            this.spCenterFeeList_Sheet1.RowHeader.Columns.Get(0).Width = 40F;
            this.spCenterFeeList_Sheet1.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.FromArgb(74, 60, 140);
            this.spCenterFeeList_Sheet1.RowHeader.DefaultStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.spCenterFeeList_Sheet1.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.spCenterFeeList_Sheet1.RowHeader.DefaultStyle.Locked = false;
            this.spCenterFeeList_Sheet1.RowHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spCenterFeeList_Sheet1.SheetCornerStyle.BackColor = System.Drawing.Color.FromArgb(74, 60, 140);
            this.spCenterFeeList_Sheet1.SheetCornerStyle.ForeColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.spCenterFeeList_Sheet1.SheetCornerStyle.Locked = false;
            this.spCenterFeeList_Sheet1.SheetCornerStyle.Parent = "HeaderDefault";
            this.spCenterFeeList_Sheet1.VisualStyles = FarPoint.Win.VisualStyles.Off;
            this.spCenterFeeList_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // neuPanel1
            // 
            this.neuPanel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.neuPanel1.Controls.Add(this.btPreBalance);
            this.neuPanel1.Controls.Add(this.btHisData);
            this.neuPanel1.Controls.Add(this.btGetCenterFeeDetail);
            this.neuPanel1.Controls.Add(this.lblFeeDetailMessage);
            this.neuPanel1.Controls.Add(this.btUpload);
            this.neuPanel1.Controls.Add(this.btReCreateSIFeeDetail);
            this.neuPanel1.Controls.Add(this.btReUpload);
            this.neuPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neuPanel1.Location = new System.Drawing.Point(3, 80);
            this.neuPanel1.Name = "neuPanel1";
            this.neuPanel1.Size = new System.Drawing.Size(722, 35);
            this.neuPanel1.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuPanel1.TabIndex = 1;
            // 
            // btPreBalance
            // 
            this.btPreBalance.Enabled = false;
            this.btPreBalance.Location = new System.Drawing.Point(640, 4);
            this.btPreBalance.Name = "btPreBalance";
            this.btPreBalance.Size = new System.Drawing.Size(75, 28);
            this.btPreBalance.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.btPreBalance.TabIndex = 4;
            this.btPreBalance.Text = "手工预结算";
            this.btPreBalance.Type = default(Neusoft.FrameWork.WinForms.Controls.General.ButtonType);
            this.btPreBalance.UseVisualStyleBackColor = true;
            this.btPreBalance.Click += new System.EventHandler(this.btPreBalance_Click);
            // 
            // btHisData
            // 
            this.btHisData.Enabled = false;
            this.btHisData.Location = new System.Drawing.Point(7, 3);
            this.btHisData.Name = "btHisData";
            this.btHisData.Size = new System.Drawing.Size(91, 28);
            this.btHisData.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.btHisData.TabIndex = 3;
            this.btHisData.Text = "患者费用明细";
            this.btHisData.Type = default(Neusoft.FrameWork.WinForms.Controls.General.ButtonType);
            this.btHisData.UseVisualStyleBackColor = true;
            this.btHisData.Click += new System.EventHandler(this.btHisData_Click);
            // 
            // btGetCenterFeeDetail
            // 
            this.btGetCenterFeeDetail.Enabled = false;
            this.btGetCenterFeeDetail.Location = new System.Drawing.Point(379, 3);
            this.btGetCenterFeeDetail.Name = "btGetCenterFeeDetail";
            this.btGetCenterFeeDetail.Size = new System.Drawing.Size(125, 28);
            this.btGetCenterFeeDetail.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.btGetCenterFeeDetail.TabIndex = 2;
            this.btGetCenterFeeDetail.Text = "检索中心端项目明细";
            this.btGetCenterFeeDetail.Type = default(Neusoft.FrameWork.WinForms.Controls.General.ButtonType);
            this.btGetCenterFeeDetail.UseVisualStyleBackColor = true;
            this.btGetCenterFeeDetail.Click += new System.EventHandler(this.btGetCenterFeeDetail_Click);
            // 
            // lblFeeDetailMessage
            // 
            this.lblFeeDetailMessage.AutoSize = true;
            this.lblFeeDetailMessage.Location = new System.Drawing.Point(514, 11);
            this.lblFeeDetailMessage.Name = "lblFeeDetailMessage";
            this.lblFeeDetailMessage.Size = new System.Drawing.Size(0, 12);
            this.lblFeeDetailMessage.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.lblFeeDetailMessage.TabIndex = 1;
            // 
            // btUpload
            // 
            this.btUpload.Enabled = false;
            this.btUpload.Location = new System.Drawing.Point(102, 3);
            this.btUpload.Name = "btUpload";
            this.btUpload.Size = new System.Drawing.Size(75, 28);
            this.btUpload.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.btUpload.TabIndex = 0;
            this.btUpload.Text = "补传数据";
            this.btUpload.Type = default(Neusoft.FrameWork.WinForms.Controls.General.ButtonType);
            this.btUpload.UseVisualStyleBackColor = true;
            this.btUpload.Click += new System.EventHandler(this.btUpload_Click);
            // 
            // btReCreateSIFeeDetail
            // 
            this.btReCreateSIFeeDetail.Enabled = false;
            this.btReCreateSIFeeDetail.Location = new System.Drawing.Point(184, 3);
            this.btReCreateSIFeeDetail.Name = "btReCreateSIFeeDetail";
            this.btReCreateSIFeeDetail.Size = new System.Drawing.Size(112, 28);
            this.btReCreateSIFeeDetail.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.btReCreateSIFeeDetail.TabIndex = 0;
            this.btReCreateSIFeeDetail.Text = "重新生成上传明细";
            this.btReCreateSIFeeDetail.Type = default(Neusoft.FrameWork.WinForms.Controls.General.ButtonType);
            this.btReCreateSIFeeDetail.UseVisualStyleBackColor = true;
            this.btReCreateSIFeeDetail.Click += new System.EventHandler(this.btReCreateSIFeeDetail_Click);
            // 
            // btReUpload
            // 
            this.btReUpload.Enabled = false;
            this.btReUpload.Location = new System.Drawing.Point(301, 3);
            this.btReUpload.Name = "btReUpload";
            this.btReUpload.Size = new System.Drawing.Size(75, 28);
            this.btReUpload.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.btReUpload.TabIndex = 0;
            this.btReUpload.Text = "重传数据";
            this.btReUpload.Type = default(Neusoft.FrameWork.WinForms.Controls.General.ButtonType);
            this.btReUpload.UseVisualStyleBackColor = true;
            this.btReUpload.Click += new System.EventHandler(this.btReUpload_Click);
            // 
            // neuPanel2
            // 
            this.neuPanel2.Controls.Add(this.ucQueryInpatientNo1);
            this.neuPanel2.Controls.Add(this.lblPatientInfo);
            this.neuPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.neuPanel2.Location = new System.Drawing.Point(3, 17);
            this.neuPanel2.Name = "neuPanel2";
            this.neuPanel2.Size = new System.Drawing.Size(722, 63);
            this.neuPanel2.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuPanel2.TabIndex = 4;
            // 
            // ucQueryInpatientNo1
            // 
            this.ucQueryInpatientNo1.InputType = 0;
            this.ucQueryInpatientNo1.Location = new System.Drawing.Point(3, 4);
            this.ucQueryInpatientNo1.Name = "ucQueryInpatientNo1";
            this.ucQueryInpatientNo1.ShowState = default(Neusoft.HISFC.Components.Common.Controls.enuShowState);
            this.ucQueryInpatientNo1.Size = new System.Drawing.Size(198, 27);
            this.ucQueryInpatientNo1.TabIndex = 2;
            this.ucQueryInpatientNo1.myEvent += new Neusoft.HISFC.Components.Common.Controls.myEventDelegate(this.ucQueryInpatientNo1_myEvent);
            // 
            // lblPatientInfo
            // 
            this.lblPatientInfo.AutoSize = true;
            this.lblPatientInfo.Location = new System.Drawing.Point(3, 44);
            this.lblPatientInfo.Name = "lblPatientInfo";
            this.lblPatientInfo.Size = new System.Drawing.Size(0, 12);
            this.lblPatientInfo.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.lblPatientInfo.TabIndex = 3;
            // 
            // neuTabControl1
            // 
            this.neuTabControl1.Controls.Add(this.tabPage1);
            this.neuTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neuTabControl1.Location = new System.Drawing.Point(0, 0);
            this.neuTabControl1.Name = "neuTabControl1";
            this.neuTabControl1.SelectedIndex = 0;
            this.neuTabControl1.Size = new System.Drawing.Size(993, 550);
            this.neuTabControl1.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuTabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.neuSplitter1);
            this.tabPage1.Controls.Add(this.neuGroupBox1);
            this.tabPage1.Controls.Add(this.tvPatientList);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(985, 525);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "住院患者费用明细";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ucProcessSI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.neuTabControl1);
            this.Name = "ucProcessSI";
            this.Size = new System.Drawing.Size(993, 550);
            this.Load += new System.EventHandler(this.ucProcessSI_Load);
            this.neuGroupBox1.ResumeLayout(false);
            this.neuTabControl2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.neuSpread1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neuSpread1_Sheet1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spCenterFeeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCenterFeeList_Sheet1)).EndInit();
            this.neuPanel1.ResumeLayout(false);
            this.neuPanel1.PerformLayout();
            this.neuPanel2.ResumeLayout(false);
            this.neuPanel2.PerformLayout();
            this.neuTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
