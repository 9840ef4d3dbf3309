namespace SyleLor.Process.Controls
{
    partial class frmBaseItemImport
    {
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            FarPoint.Win.Spread.TipAppearance tipAppearance1 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance2 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance3 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance4 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance5 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance6 = new FarPoint.Win.Spread.TipAppearance();
            this.btDownLoadDrugList = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btImportDrugList = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btImportUndrugList = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btImportDiagnoseList = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btDownLoadUndrugList = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btDownLoadDiagnoseList = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.lblDownLoadDrugList = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.lblImportDrugList = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.lblDownLoadUndrugList = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.lblImportUndrugList = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.lblDownLoadDiagnoseList = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.lblImportDiagnoseList = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuGroupBox1 = new Neusoft.FrameWork.WinForms.Controls.NeuGroupBox();
            this.btnImportDiagnoseSet = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.lblImportMedicalService = new System.Windows.Forms.Label();
            this.btnImportMedicalService = new System.Windows.Forms.Button();
            this.lblDownLoadDiagnoseSet = new System.Windows.Forms.Label();
            this.btnDownLoadDiagnoseSet = new System.Windows.Forms.Button();
            this.lblDownloadMedicalService = new System.Windows.Forms.Label();
            this.btnDownloadMedicalService = new System.Windows.Forms.Button();
            this.lblImportFeeDetail = new System.Windows.Forms.Label();
            this.lblDownLoadFeeDetail = new System.Windows.Forms.Label();
            this.btImportFeeDetail = new System.Windows.Forms.Button();
            this.btDownLoadFeeDetail = new System.Windows.Forms.Button();
            this.neuTabControl1 = new Neusoft.FrameWork.WinForms.Controls.NeuTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.spDrugItem = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.spDrugItem_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.spUndrugItem = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.spUndrugItem_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.spServiceItem = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.spServiceItem_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.spDiagnose = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.spDiagnose_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.spDiagnoseSet = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.spDiagnoseSet_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.spFeeState = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.spFeeState_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.neuGroupBox2 = new Neusoft.FrameWork.WinForms.Controls.NeuGroupBox();
            this.btExit = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.neuGroupBox1.SuspendLayout();
            this.neuTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDrugItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDrugItem_Sheet1)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spUndrugItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spUndrugItem_Sheet1)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spServiceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spServiceItem_Sheet1)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDiagnose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDiagnose_Sheet1)).BeginInit();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDiagnoseSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDiagnoseSet_Sheet1)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spFeeState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spFeeState_Sheet1)).BeginInit();
            this.neuGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDownLoadDrugList
            // 
            this.btDownLoadDrugList.Location = new System.Drawing.Point(6, 20);
            this.btDownLoadDrugList.Name = "btDownLoadDrugList";
            this.btDownLoadDrugList.Size = new System.Drawing.Size(148, 23);
            this.btDownLoadDrugList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.btDownLoadDrugList.TabIndex = 0;
            this.btDownLoadDrugList.Text = "下载药品目录数据";
            this.btDownLoadDrugList.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.None;
            this.btDownLoadDrugList.UseVisualStyleBackColor = true;
            this.btDownLoadDrugList.Click += new System.EventHandler(this.btDownLoadDrugList_Click);
            // 
            // btImportDrugList
            // 
            this.btImportDrugList.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btImportDrugList.Location = new System.Drawing.Point(6, 43);
            this.btImportDrugList.Name = "btImportDrugList";
            this.btImportDrugList.Size = new System.Drawing.Size(148, 23);
            this.btImportDrugList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.btImportDrugList.TabIndex = 0;
            this.btImportDrugList.Text = "导入药品目录数据";
            this.btImportDrugList.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.None;
            this.btImportDrugList.UseVisualStyleBackColor = true;
            this.btImportDrugList.Click += new System.EventHandler(this.btImportDrugList_Click);
            // 
            // btImportUndrugList
            // 
            this.btImportUndrugList.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btImportUndrugList.Location = new System.Drawing.Point(6, 98);
            this.btImportUndrugList.Name = "btImportUndrugList";
            this.btImportUndrugList.Size = new System.Drawing.Size(148, 23);
            this.btImportUndrugList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.btImportUndrugList.TabIndex = 0;
            this.btImportUndrugList.Text = "导入诊疗项目目录";
            this.btImportUndrugList.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.None;
            this.btImportUndrugList.UseVisualStyleBackColor = true;
            this.btImportUndrugList.Click += new System.EventHandler(this.btImportUndrugList_Click);
            // 
            // btImportDiagnoseList
            // 
            this.btImportDiagnoseList.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btImportDiagnoseList.Location = new System.Drawing.Point(403, 44);
            this.btImportDiagnoseList.Name = "btImportDiagnoseList";
            this.btImportDiagnoseList.Size = new System.Drawing.Size(148, 23);
            this.btImportDiagnoseList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.btImportDiagnoseList.TabIndex = 0;
            this.btImportDiagnoseList.Text = "导入病种信息";
            this.btImportDiagnoseList.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.None;
            this.btImportDiagnoseList.UseVisualStyleBackColor = true;
            this.btImportDiagnoseList.Click += new System.EventHandler(this.btImportDiagnoseList_Click);
            // 
            // btDownLoadUndrugList
            // 
            this.btDownLoadUndrugList.Location = new System.Drawing.Point(6, 75);
            this.btDownLoadUndrugList.Name = "btDownLoadUndrugList";
            this.btDownLoadUndrugList.Size = new System.Drawing.Size(148, 23);
            this.btDownLoadUndrugList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.btDownLoadUndrugList.TabIndex = 0;
            this.btDownLoadUndrugList.Text = "下载诊疗项目目录";
            this.btDownLoadUndrugList.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.None;
            this.btDownLoadUndrugList.UseVisualStyleBackColor = true;
            this.btDownLoadUndrugList.Click += new System.EventHandler(this.btDownLoadUndrugList_Click);
            // 
            // btDownLoadDiagnoseList
            // 
            this.btDownLoadDiagnoseList.Location = new System.Drawing.Point(403, 20);
            this.btDownLoadDiagnoseList.Name = "btDownLoadDiagnoseList";
            this.btDownLoadDiagnoseList.Size = new System.Drawing.Size(148, 23);
            this.btDownLoadDiagnoseList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.btDownLoadDiagnoseList.TabIndex = 0;
            this.btDownLoadDiagnoseList.Text = "下载病种信息";
            this.btDownLoadDiagnoseList.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.None;
            this.btDownLoadDiagnoseList.UseVisualStyleBackColor = true;
            this.btDownLoadDiagnoseList.Click += new System.EventHandler(this.btDownLoadDiagnoseList_Click);
            // 
            // lblDownLoadDrugList
            // 
            this.lblDownLoadDrugList.AutoSize = true;
            this.lblDownLoadDrugList.Location = new System.Drawing.Point(162, 26);
            this.lblDownLoadDrugList.Name = "lblDownLoadDrugList";
            this.lblDownLoadDrugList.Size = new System.Drawing.Size(35, 12);
            this.lblDownLoadDrugList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.lblDownLoadDrugList.TabIndex = 1;
            this.lblDownLoadDrugList.Text = "     ";
            // 
            // lblImportDrugList
            // 
            this.lblImportDrugList.AutoSize = true;
            this.lblImportDrugList.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblImportDrugList.Location = new System.Drawing.Point(162, 49);
            this.lblImportDrugList.Name = "lblImportDrugList";
            this.lblImportDrugList.Size = new System.Drawing.Size(35, 12);
            this.lblImportDrugList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.lblImportDrugList.TabIndex = 1;
            this.lblImportDrugList.Text = "     ";
            // 
            // lblDownLoadUndrugList
            // 
            this.lblDownLoadUndrugList.AutoSize = true;
            this.lblDownLoadUndrugList.Location = new System.Drawing.Point(162, 81);
            this.lblDownLoadUndrugList.Name = "lblDownLoadUndrugList";
            this.lblDownLoadUndrugList.Size = new System.Drawing.Size(35, 12);
            this.lblDownLoadUndrugList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.lblDownLoadUndrugList.TabIndex = 1;
            this.lblDownLoadUndrugList.Text = "     ";
            // 
            // lblImportUndrugList
            // 
            this.lblImportUndrugList.AutoSize = true;
            this.lblImportUndrugList.Location = new System.Drawing.Point(162, 104);
            this.lblImportUndrugList.Name = "lblImportUndrugList";
            this.lblImportUndrugList.Size = new System.Drawing.Size(35, 12);
            this.lblImportUndrugList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.lblImportUndrugList.TabIndex = 1;
            this.lblImportUndrugList.Text = "     ";
            // 
            // lblDownLoadDiagnoseList
            // 
            this.lblDownLoadDiagnoseList.AutoSize = true;
            this.lblDownLoadDiagnoseList.Location = new System.Drawing.Point(557, 25);
            this.lblDownLoadDiagnoseList.Name = "lblDownLoadDiagnoseList";
            this.lblDownLoadDiagnoseList.Size = new System.Drawing.Size(35, 12);
            this.lblDownLoadDiagnoseList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.lblDownLoadDiagnoseList.TabIndex = 1;
            this.lblDownLoadDiagnoseList.Text = "     ";
            // 
            // lblImportDiagnoseList
            // 
            this.lblImportDiagnoseList.AutoSize = true;
            this.lblImportDiagnoseList.Location = new System.Drawing.Point(557, 49);
            this.lblImportDiagnoseList.Name = "lblImportDiagnoseList";
            this.lblImportDiagnoseList.Size = new System.Drawing.Size(35, 12);
            this.lblImportDiagnoseList.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.lblImportDiagnoseList.TabIndex = 1;
            this.lblImportDiagnoseList.Text = "     ";
            // 
            // neuGroupBox1
            // 
            this.neuGroupBox1.Controls.Add(this.btnImportDiagnoseSet);
            this.neuGroupBox1.Controls.Add(this.lblImportMedicalService);
            this.neuGroupBox1.Controls.Add(this.btnImportMedicalService);
            this.neuGroupBox1.Controls.Add(this.lblDownLoadDiagnoseSet);
            this.neuGroupBox1.Controls.Add(this.btnDownLoadDiagnoseSet);
            this.neuGroupBox1.Controls.Add(this.lblDownloadMedicalService);
            this.neuGroupBox1.Controls.Add(this.btnDownloadMedicalService);
            this.neuGroupBox1.Controls.Add(this.lblImportFeeDetail);
            this.neuGroupBox1.Controls.Add(this.lblDownLoadFeeDetail);
            this.neuGroupBox1.Controls.Add(this.btImportFeeDetail);
            this.neuGroupBox1.Controls.Add(this.btDownLoadFeeDetail);
            this.neuGroupBox1.Controls.Add(this.neuTabControl1);
            this.neuGroupBox1.Controls.Add(this.btDownLoadDrugList);
            this.neuGroupBox1.Controls.Add(this.lblImportDiagnoseList);
            this.neuGroupBox1.Controls.Add(this.btDownLoadUndrugList);
            this.neuGroupBox1.Controls.Add(this.lblImportUndrugList);
            this.neuGroupBox1.Controls.Add(this.btDownLoadDiagnoseList);
            this.neuGroupBox1.Controls.Add(this.lblImportDrugList);
            this.neuGroupBox1.Controls.Add(this.btImportDrugList);
            this.neuGroupBox1.Controls.Add(this.lblDownLoadDiagnoseList);
            this.neuGroupBox1.Controls.Add(this.btImportUndrugList);
            this.neuGroupBox1.Controls.Add(this.lblDownLoadUndrugList);
            this.neuGroupBox1.Controls.Add(this.btImportDiagnoseList);
            this.neuGroupBox1.Controls.Add(this.lblDownLoadDrugList);
            this.neuGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neuGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.neuGroupBox1.Name = "neuGroupBox1";
            this.neuGroupBox1.Size = new System.Drawing.Size(915, 540);
            this.neuGroupBox1.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuGroupBox1.TabIndex = 2;
            this.neuGroupBox1.TabStop = false;
            // 
            // btnImportDiagnoseSet
            // 
            this.btnImportDiagnoseSet.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnImportDiagnoseSet.Location = new System.Drawing.Point(404, 99);
            this.btnImportDiagnoseSet.Name = "btnImportDiagnoseSet";
            this.btnImportDiagnoseSet.Size = new System.Drawing.Size(148, 23);
            this.btnImportDiagnoseSet.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.btnImportDiagnoseSet.TabIndex = 14;
            this.btnImportDiagnoseSet.Text = "导入病种定额信息";
            this.btnImportDiagnoseSet.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.None;
            this.btnImportDiagnoseSet.UseVisualStyleBackColor = true;
            this.btnImportDiagnoseSet.Click += new System.EventHandler(this.btnImportDiagnoseSet_Click);
            // 
            // lblImportMedicalService
            // 
            this.lblImportMedicalService.AutoSize = true;
            this.lblImportMedicalService.Location = new System.Drawing.Point(162, 159);
            this.lblImportMedicalService.Name = "lblImportMedicalService";
            this.lblImportMedicalService.Size = new System.Drawing.Size(35, 12);
            this.lblImportMedicalService.TabIndex = 13;
            this.lblImportMedicalService.Text = "     ";
            // 
            // btnImportMedicalService
            // 
            this.btnImportMedicalService.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnImportMedicalService.Location = new System.Drawing.Point(6, 154);
            this.btnImportMedicalService.Name = "btnImportMedicalService";
            this.btnImportMedicalService.Size = new System.Drawing.Size(148, 23);
            this.btnImportMedicalService.TabIndex = 12;
            this.btnImportMedicalService.Text = "导入医疗服务设施项目";
            this.btnImportMedicalService.UseVisualStyleBackColor = true;
            this.btnImportMedicalService.Click += new System.EventHandler(this.btnImportMedicalService_Click);
            // 
            // lblDownLoadDiagnoseSet
            // 
            this.lblDownLoadDiagnoseSet.AutoSize = true;
            this.lblDownLoadDiagnoseSet.Location = new System.Drawing.Point(557, 82);
            this.lblDownLoadDiagnoseSet.Name = "lblDownLoadDiagnoseSet";
            this.lblDownLoadDiagnoseSet.Size = new System.Drawing.Size(35, 12);
            this.lblDownLoadDiagnoseSet.TabIndex = 11;
            this.lblDownLoadDiagnoseSet.Text = "     ";
            // 
            // btnDownLoadDiagnoseSet
            // 
            this.btnDownLoadDiagnoseSet.Location = new System.Drawing.Point(404, 76);
            this.btnDownLoadDiagnoseSet.Name = "btnDownLoadDiagnoseSet";
            this.btnDownLoadDiagnoseSet.Size = new System.Drawing.Size(147, 23);
            this.btnDownLoadDiagnoseSet.TabIndex = 10;
            this.btnDownLoadDiagnoseSet.Text = "下载病种定额信息";
            this.btnDownLoadDiagnoseSet.UseVisualStyleBackColor = true;
            this.btnDownLoadDiagnoseSet.Click += new System.EventHandler(this.btnDownLoadDiagnoseSet_Click);
            // 
            // lblDownloadMedicalService
            // 
            this.lblDownloadMedicalService.AutoSize = true;
            this.lblDownloadMedicalService.Location = new System.Drawing.Point(162, 136);
            this.lblDownloadMedicalService.Name = "lblDownloadMedicalService";
            this.lblDownloadMedicalService.Size = new System.Drawing.Size(35, 12);
            this.lblDownloadMedicalService.TabIndex = 9;
            this.lblDownloadMedicalService.Text = "     ";
            // 
            // btnDownloadMedicalService
            // 
            this.btnDownloadMedicalService.Location = new System.Drawing.Point(6, 131);
            this.btnDownloadMedicalService.Name = "btnDownloadMedicalService";
            this.btnDownloadMedicalService.Size = new System.Drawing.Size(148, 23);
            this.btnDownloadMedicalService.TabIndex = 8;
            this.btnDownloadMedicalService.Text = "下载医疗服务设施项目";
            this.btnDownloadMedicalService.UseVisualStyleBackColor = true;
            this.btnDownloadMedicalService.Click += new System.EventHandler(this.btnDownloadMedicalService_Click);
            // 
            // lblImportFeeDetail
            // 
            this.lblImportFeeDetail.AutoSize = true;
            this.lblImportFeeDetail.Location = new System.Drawing.Point(557, 165);
            this.lblImportFeeDetail.Name = "lblImportFeeDetail";
            this.lblImportFeeDetail.Size = new System.Drawing.Size(41, 12);
            this.lblImportFeeDetail.TabIndex = 7;
            this.lblImportFeeDetail.Text = "label2";
            this.lblImportFeeDetail.Visible = false;
            // 
            // lblDownLoadFeeDetail
            // 
            this.lblDownLoadFeeDetail.AutoSize = true;
            this.lblDownLoadFeeDetail.Location = new System.Drawing.Point(557, 142);
            this.lblDownLoadFeeDetail.Name = "lblDownLoadFeeDetail";
            this.lblDownLoadFeeDetail.Size = new System.Drawing.Size(41, 12);
            this.lblDownLoadFeeDetail.TabIndex = 6;
            this.lblDownLoadFeeDetail.Text = "label1";
            this.lblDownLoadFeeDetail.Visible = false;
            // 
            // btImportFeeDetail
            // 
            this.btImportFeeDetail.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btImportFeeDetail.Location = new System.Drawing.Point(404, 159);
            this.btImportFeeDetail.Name = "btImportFeeDetail";
            this.btImportFeeDetail.Size = new System.Drawing.Size(147, 23);
            this.btImportFeeDetail.TabIndex = 5;
            this.btImportFeeDetail.Text = "导入费用类别数据";
            this.btImportFeeDetail.UseVisualStyleBackColor = true;
            this.btImportFeeDetail.Visible = false;
            this.btImportFeeDetail.Click += new System.EventHandler(this.btImportFeeDetail_Click);
            // 
            // btDownLoadFeeDetail
            // 
            this.btDownLoadFeeDetail.Location = new System.Drawing.Point(403, 136);
            this.btDownLoadFeeDetail.Name = "btDownLoadFeeDetail";
            this.btDownLoadFeeDetail.Size = new System.Drawing.Size(148, 23);
            this.btDownLoadFeeDetail.TabIndex = 4;
            this.btDownLoadFeeDetail.Text = "下载费用类别数据";
            this.btDownLoadFeeDetail.UseVisualStyleBackColor = true;
            this.btDownLoadFeeDetail.Visible = false;
            this.btDownLoadFeeDetail.Click += new System.EventHandler(this.btDownLoadFeeDetail_Click);
            // 
            // neuTabControl1
            // 
            this.neuTabControl1.Controls.Add(this.tabPage1);
            this.neuTabControl1.Controls.Add(this.tabPage4);
            this.neuTabControl1.Controls.Add(this.tabPage5);
            this.neuTabControl1.Controls.Add(this.tabPage3);
            this.neuTabControl1.Controls.Add(this.tabPage7);
            this.neuTabControl1.Controls.Add(this.tabPage6);
            this.neuTabControl1.Location = new System.Drawing.Point(12, 203);
            this.neuTabControl1.Name = "neuTabControl1";
            this.neuTabControl1.SelectedIndex = 0;
            this.neuTabControl1.Size = new System.Drawing.Size(903, 331);
            this.neuTabControl1.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuTabControl1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.spDrugItem);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(895, 305);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "药品目录";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // spDrugItem
            // 
            this.spDrugItem.About = "3.0.2004.2005";
            this.spDrugItem.AccessibleDescription = "";
            this.spDrugItem.BackColor = System.Drawing.Color.White;
            this.spDrugItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spDrugItem.FileName = "";
            this.spDrugItem.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.spDrugItem.IsAutoSaveGridStatus = false;
            this.spDrugItem.IsCanCustomConfigColumn = false;
            this.spDrugItem.Location = new System.Drawing.Point(3, 3);
            this.spDrugItem.Name = "spDrugItem";
            this.spDrugItem.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.spDrugItem_Sheet1});
            this.spDrugItem.Size = new System.Drawing.Size(889, 299);
            this.spDrugItem.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.spDrugItem.TabIndex = 2;
            tipAppearance1.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.spDrugItem.TextTipAppearance = tipAppearance1;
            this.spDrugItem.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // spDrugItem_Sheet1
            // 
            this.spDrugItem_Sheet1.Reset();
            this.spDrugItem_Sheet1.SheetName = "Sheet1";
            this.spDrugItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.spDrugItem_Sheet1.DefaultStyle.Locked = false;
            this.spDrugItem_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
            this.spDrugItem_Sheet1.RowHeader.Columns.Get(0).Width = 40F;
            this.spDrugItem_Sheet1.RowHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spDrugItem_Sheet1.SheetCornerStyle.Locked = false;
            this.spDrugItem_Sheet1.SheetCornerStyle.Parent = "HeaderDefault";
            this.spDrugItem_Sheet1.VisualStyles = FarPoint.Win.VisualStyles.Off;
            this.spDrugItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.spUndrugItem);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(895, 305);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "诊疗项目目录";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // spUndrugItem
            // 
            this.spUndrugItem.About = "3.0.2004.2005";
            this.spUndrugItem.AccessibleDescription = "";
            this.spUndrugItem.BackColor = System.Drawing.Color.White;
            this.spUndrugItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spUndrugItem.FileName = "";
            this.spUndrugItem.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.spUndrugItem.IsAutoSaveGridStatus = false;
            this.spUndrugItem.IsCanCustomConfigColumn = false;
            this.spUndrugItem.Location = new System.Drawing.Point(3, 3);
            this.spUndrugItem.Name = "spUndrugItem";
            this.spUndrugItem.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.spUndrugItem_Sheet1});
            this.spUndrugItem.Size = new System.Drawing.Size(889, 299);
            this.spUndrugItem.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.spUndrugItem.TabIndex = 3;
            tipAppearance2.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance2.ForeColor = System.Drawing.SystemColors.InfoText;
            this.spUndrugItem.TextTipAppearance = tipAppearance2;
            this.spUndrugItem.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // spUndrugItem_Sheet1
            // 
            this.spUndrugItem_Sheet1.Reset();
            this.spUndrugItem_Sheet1.SheetName = "Sheet1";
            this.spUndrugItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.spUndrugItem_Sheet1.DefaultStyle.Locked = false;
            this.spUndrugItem_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
            this.spUndrugItem_Sheet1.RowHeader.Columns.Get(0).Width = 40F;
            this.spUndrugItem_Sheet1.RowHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spUndrugItem_Sheet1.SheetCornerStyle.Locked = false;
            this.spUndrugItem_Sheet1.SheetCornerStyle.Parent = "HeaderDefault";
            this.spUndrugItem_Sheet1.VisualStyles = FarPoint.Win.VisualStyles.Off;
            this.spUndrugItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.spServiceItem);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(895, 305);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "医疗服务设施项目";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // spServiceItem
            // 
            this.spServiceItem.About = "3.0.2004.2005";
            this.spServiceItem.AccessibleDescription = "";
            this.spServiceItem.BackColor = System.Drawing.Color.White;
            this.spServiceItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spServiceItem.FileName = "";
            this.spServiceItem.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.spServiceItem.IsAutoSaveGridStatus = false;
            this.spServiceItem.IsCanCustomConfigColumn = false;
            this.spServiceItem.Location = new System.Drawing.Point(3, 3);
            this.spServiceItem.Name = "spServiceItem";
            this.spServiceItem.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.spServiceItem_Sheet1});
            this.spServiceItem.Size = new System.Drawing.Size(889, 299);
            this.spServiceItem.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.spServiceItem.TabIndex = 4;
            tipAppearance3.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance3.ForeColor = System.Drawing.SystemColors.InfoText;
            this.spServiceItem.TextTipAppearance = tipAppearance3;
            this.spServiceItem.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // spServiceItem_Sheet1
            // 
            this.spServiceItem_Sheet1.Reset();
            this.spServiceItem_Sheet1.SheetName = "Sheet1";
            this.spServiceItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.spServiceItem_Sheet1.DefaultStyle.Locked = false;
            this.spServiceItem_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
            this.spServiceItem_Sheet1.RowHeader.Columns.Get(0).Width = 40F;
            this.spServiceItem_Sheet1.RowHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spServiceItem_Sheet1.SheetCornerStyle.Locked = false;
            this.spServiceItem_Sheet1.SheetCornerStyle.Parent = "HeaderDefault";
            this.spServiceItem_Sheet1.VisualStyles = FarPoint.Win.VisualStyles.Off;
            this.spServiceItem_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.spDiagnose);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(895, 305);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "病种信息";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // spDiagnose
            // 
            this.spDiagnose.About = "3.0.2004.2005";
            this.spDiagnose.AccessibleDescription = "";
            this.spDiagnose.BackColor = System.Drawing.Color.White;
            this.spDiagnose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spDiagnose.FileName = "";
            this.spDiagnose.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.spDiagnose.IsAutoSaveGridStatus = false;
            this.spDiagnose.IsCanCustomConfigColumn = false;
            this.spDiagnose.Location = new System.Drawing.Point(0, 0);
            this.spDiagnose.Name = "spDiagnose";
            this.spDiagnose.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.spDiagnose_Sheet1});
            this.spDiagnose.Size = new System.Drawing.Size(895, 305);
            this.spDiagnose.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.spDiagnose.TabIndex = 3;
            tipAppearance4.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance4.ForeColor = System.Drawing.SystemColors.InfoText;
            this.spDiagnose.TextTipAppearance = tipAppearance4;
            this.spDiagnose.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // spDiagnose_Sheet1
            // 
            this.spDiagnose_Sheet1.Reset();
            this.spDiagnose_Sheet1.SheetName = "Sheet1";
            this.spDiagnose_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.spDiagnose_Sheet1.DefaultStyle.Locked = false;
            this.spDiagnose_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
            this.spDiagnose_Sheet1.RowHeader.Columns.Get(0).Width = 40F;
            this.spDiagnose_Sheet1.RowHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spDiagnose_Sheet1.SheetCornerStyle.Locked = false;
            this.spDiagnose_Sheet1.SheetCornerStyle.Parent = "HeaderDefault";
            this.spDiagnose_Sheet1.VisualStyles = FarPoint.Win.VisualStyles.Off;
            this.spDiagnose_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.spDiagnoseSet);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(895, 305);
            this.tabPage7.TabIndex = 4;
            this.tabPage7.Text = "病种定额信息";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // spDiagnoseSet
            // 
            this.spDiagnoseSet.About = "3.0.2004.2005";
            this.spDiagnoseSet.AccessibleDescription = "";
            this.spDiagnoseSet.BackColor = System.Drawing.Color.White;
            this.spDiagnoseSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spDiagnoseSet.FileName = "";
            this.spDiagnoseSet.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.spDiagnoseSet.IsAutoSaveGridStatus = false;
            this.spDiagnoseSet.IsCanCustomConfigColumn = false;
            this.spDiagnoseSet.Location = new System.Drawing.Point(3, 3);
            this.spDiagnoseSet.Name = "spDiagnoseSet";
            this.spDiagnoseSet.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.spDiagnoseSet_Sheet1});
            this.spDiagnoseSet.Size = new System.Drawing.Size(889, 299);
            this.spDiagnoseSet.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.spDiagnoseSet.TabIndex = 3;
            tipAppearance5.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance5.ForeColor = System.Drawing.SystemColors.InfoText;
            this.spDiagnoseSet.TextTipAppearance = tipAppearance5;
            this.spDiagnoseSet.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // spDiagnoseSet_Sheet1
            // 
            this.spDiagnoseSet_Sheet1.Reset();
            this.spDiagnoseSet_Sheet1.SheetName = "Sheet1";
            this.spDiagnoseSet_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.spDiagnoseSet_Sheet1.DefaultStyle.Locked = false;
            this.spDiagnoseSet_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
            this.spDiagnoseSet_Sheet1.RowHeader.Columns.Get(0).Width = 40F;
            this.spDiagnoseSet_Sheet1.RowHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spDiagnoseSet_Sheet1.SheetCornerStyle.Locked = false;
            this.spDiagnoseSet_Sheet1.SheetCornerStyle.Parent = "HeaderDefault";
            this.spDiagnoseSet_Sheet1.VisualStyles = FarPoint.Win.VisualStyles.Off;
            this.spDiagnoseSet_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.spFeeState);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(895, 305);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Text = "费用类别";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // spFeeState
            // 
            this.spFeeState.About = "3.0.2004.2005";
            this.spFeeState.AccessibleDescription = "";
            this.spFeeState.BackColor = System.Drawing.Color.White;
            this.spFeeState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spFeeState.FileName = "";
            this.spFeeState.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.spFeeState.IsAutoSaveGridStatus = false;
            this.spFeeState.IsCanCustomConfigColumn = false;
            this.spFeeState.Location = new System.Drawing.Point(3, 3);
            this.spFeeState.Name = "spFeeState";
            this.spFeeState.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.spFeeState_Sheet1});
            this.spFeeState.Size = new System.Drawing.Size(889, 299);
            this.spFeeState.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.spFeeState.TabIndex = 0;
            tipAppearance6.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance6.ForeColor = System.Drawing.SystemColors.InfoText;
            this.spFeeState.TextTipAppearance = tipAppearance6;
            this.spFeeState.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // spFeeState_Sheet1
            // 
            this.spFeeState_Sheet1.Reset();
            this.spFeeState_Sheet1.SheetName = "Sheet1";
            this.spFeeState_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.spFeeState_Sheet1.DefaultStyle.Locked = false;
            this.spFeeState_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
            this.spFeeState_Sheet1.OperationMode = FarPoint.Win.Spread.OperationMode.RowMode;
            this.spFeeState_Sheet1.RowHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spFeeState_Sheet1.SheetCornerStyle.Locked = false;
            this.spFeeState_Sheet1.SheetCornerStyle.Parent = "HeaderDefault";
            this.spFeeState_Sheet1.VisualStyles = FarPoint.Win.VisualStyles.Off;
            this.spFeeState_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // neuGroupBox2
            // 
            this.neuGroupBox2.Controls.Add(this.btExit);
            this.neuGroupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.neuGroupBox2.Location = new System.Drawing.Point(0, 540);
            this.neuGroupBox2.Name = "neuGroupBox2";
            this.neuGroupBox2.Size = new System.Drawing.Size(915, 49);
            this.neuGroupBox2.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.neuGroupBox2.TabIndex = 3;
            this.neuGroupBox2.TabStop = false;
            // 
            // btExit
            // 
            this.btExit.Location = new System.Drawing.Point(511, 14);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(75, 23);
            this.btExit.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.btExit.TabIndex = 1;
            this.btExit.Text = "关闭";
            this.btExit.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.None;
            this.btExit.UseVisualStyleBackColor = true;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // frmBaseItemImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(915, 589);
            this.Controls.Add(this.neuGroupBox1);
            this.Controls.Add(this.neuGroupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmBaseItemImport";
            this.Text = "医保中心结算平台项目数据下载";
            this.Load += new System.EventHandler(this.frmBaseItemImport_Load);
            this.neuGroupBox1.ResumeLayout(false);
            this.neuGroupBox1.PerformLayout();
            this.neuTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDrugItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDrugItem_Sheet1)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spUndrugItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spUndrugItem_Sheet1)).EndInit();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spServiceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spServiceItem_Sheet1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDiagnose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDiagnose_Sheet1)).EndInit();
            this.tabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDiagnoseSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDiagnoseSet_Sheet1)).EndInit();
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spFeeState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spFeeState_Sheet1)).EndInit();
            this.neuGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Neusoft.FrameWork.WinForms.Controls.NeuButton btDownLoadDrugList;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btImportDrugList;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btImportUndrugList;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btImportDiagnoseList;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btDownLoadUndrugList;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btDownLoadDiagnoseList;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblDownLoadDrugList;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblImportDrugList;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblDownLoadUndrugList;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblImportUndrugList;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblDownLoadDiagnoseList;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblImportDiagnoseList;
        private Neusoft.FrameWork.WinForms.Controls.NeuGroupBox neuGroupBox1;
        private Neusoft.FrameWork.WinForms.Controls.NeuGroupBox neuGroupBox2;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btExit;
        private Neusoft.FrameWork.WinForms.Controls.NeuTabControl neuTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread spDrugItem;
        private FarPoint.Win.Spread.SheetView spDrugItem_Sheet1;
        private System.Windows.Forms.TabPage tabPage3;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread spDiagnose;
        private FarPoint.Win.Spread.SheetView spDiagnose_Sheet1;
        private System.Windows.Forms.Button btImportFeeDetail;
        private System.Windows.Forms.Button btDownLoadFeeDetail;
        private System.Windows.Forms.TabPage tabPage6;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread spFeeState;
        private FarPoint.Win.Spread.SheetView spFeeState_Sheet1;
        private System.Windows.Forms.Label lblImportFeeDetail;
        private System.Windows.Forms.Label lblDownLoadFeeDetail;
        private System.Windows.Forms.Button btnDownloadMedicalService;
        private System.Windows.Forms.Label lblDownloadMedicalService;
        private FarPoint.Win.Spread.SheetView spServiceItem_Sheet1;
        private System.Windows.Forms.TabPage tabPage5;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread spServiceItem;
        private System.Windows.Forms.TabPage tabPage4;
        private FarPoint.Win.Spread.SheetView spUndrugItem_Sheet1;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread spUndrugItem;
        private System.Windows.Forms.Button btnDownLoadDiagnoseSet;
        private System.Windows.Forms.Label lblDownLoadDiagnoseSet;
        private System.Windows.Forms.TabPage tabPage7;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread spDiagnoseSet;
        private FarPoint.Win.Spread.SheetView spDiagnoseSet_Sheet1;
        private System.Windows.Forms.Button btnImportMedicalService;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btnImportDiagnoseSet;
        private System.Windows.Forms.Label lblImportMedicalService;
    }
}
