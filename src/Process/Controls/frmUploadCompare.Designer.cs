namespace SyleLor.Process.Controls
{
    partial class frmUploadCompare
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            FarPoint.Win.Spread.TipAppearance tipAppearance2 = new FarPoint.Win.Spread.TipAppearance();
            this.neuPanel1 = new Neusoft.FrameWork.WinForms.Controls.NeuPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckLoadKindUnUploaded = new System.Windows.Forms.CheckBox();
            this.ckLoadKindUndrug = new System.Windows.Forms.CheckBox();
            this.ckLoadKindDrug = new System.Windows.Forms.CheckBox();
            this.btLoad = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btUpload = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btClose = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.neuGroupBox1 = new Neusoft.FrameWork.WinForms.Controls.NeuGroupBox();
            this.txtHosCode = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.txtHosName = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.neuLabel2 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuLabel3 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuLabel1 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.spCompareInfo = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.spCompareInfo_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.neuPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.neuGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCompareInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCompareInfo_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // neuPanel1
            // 
            this.neuPanel1.Controls.Add(this.groupBox1);
            this.neuPanel1.Controls.Add(this.btLoad);
            this.neuPanel1.Controls.Add(this.btUpload);
            this.neuPanel1.Controls.Add(this.btClose);
            this.neuPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.neuPanel1.Location = new System.Drawing.Point(0, 387);
            this.neuPanel1.Name = "neuPanel1";
            this.neuPanel1.Size = new System.Drawing.Size(848, 37);
            this.neuPanel1.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.neuPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckLoadKindUnUploaded);
            this.groupBox1.Controls.Add(this.ckLoadKindUndrug);
            this.groupBox1.Controls.Add(this.ckLoadKindDrug);
            this.groupBox1.Location = new System.Drawing.Point(3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(599, 31);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "加载类别";
            // 
            // ckLoadKindUnUploaded
            // 
            this.ckLoadKindUnUploaded.AutoSize = true;
            this.ckLoadKindUnUploaded.Checked = true;
            this.ckLoadKindUnUploaded.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckLoadKindUnUploaded.Location = new System.Drawing.Point(148, 13);
            this.ckLoadKindUnUploaded.Name = "ckLoadKindUnUploaded";
            this.ckLoadKindUnUploaded.Size = new System.Drawing.Size(96, 16);
            this.ckLoadKindUnUploaded.TabIndex = 0;
            this.ckLoadKindUnUploaded.Text = "只加载未上传";
            this.ckLoadKindUnUploaded.UseVisualStyleBackColor = true;
            // 
            // ckLoadKindUndrug
            // 
            this.ckLoadKindUndrug.AutoSize = true;
            this.ckLoadKindUndrug.Checked = true;
            this.ckLoadKindUndrug.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckLoadKindUndrug.Location = new System.Drawing.Point(82, 13);
            this.ckLoadKindUndrug.Name = "ckLoadKindUndrug";
            this.ckLoadKindUndrug.Size = new System.Drawing.Size(60, 16);
            this.ckLoadKindUndrug.TabIndex = 0;
            this.ckLoadKindUndrug.Text = "非药品";
            this.ckLoadKindUndrug.UseVisualStyleBackColor = true;
            // 
            // ckLoadKindDrug
            // 
            this.ckLoadKindDrug.AutoSize = true;
            this.ckLoadKindDrug.Checked = true;
            this.ckLoadKindDrug.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckLoadKindDrug.Location = new System.Drawing.Point(18, 13);
            this.ckLoadKindDrug.Name = "ckLoadKindDrug";
            this.ckLoadKindDrug.Size = new System.Drawing.Size(48, 16);
            this.ckLoadKindDrug.TabIndex = 0;
            this.ckLoadKindDrug.Text = "药品";
            this.ckLoadKindDrug.UseVisualStyleBackColor = true;
            // 
            // btLoad
            // 
            this.btLoad.Location = new System.Drawing.Point(608, 6);
            this.btLoad.Name = "btLoad";
            this.btLoad.Size = new System.Drawing.Size(75, 23);
            this.btLoad.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.btLoad.TabIndex = 1;
            this.btLoad.Text = "加载数据";
            this.btLoad.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.Ok;
            this.btLoad.UseVisualStyleBackColor = true;
            this.btLoad.Click += new System.EventHandler(this.btLoad_Click);
            // 
            // btUpload
            // 
            this.btUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btUpload.Location = new System.Drawing.Point(689, 6);
            this.btUpload.Name = "btUpload";
            this.btUpload.Size = new System.Drawing.Size(75, 23);
            this.btUpload.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.btUpload.TabIndex = 0;
            this.btUpload.Text = "上报数据";
            this.btUpload.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.Ok;
            this.btUpload.UseVisualStyleBackColor = true;
            this.btUpload.Click += new System.EventHandler(this.btUpload_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Location = new System.Drawing.Point(770, 6);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.btClose.TabIndex = 0;
            this.btClose.Text = "关闭";
            this.btClose.Type = Neusoft.FrameWork.WinForms.Controls.General.ButtonType.Ok;
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // neuGroupBox1
            // 
            this.neuGroupBox1.Controls.Add(this.txtHosCode);
            this.neuGroupBox1.Controls.Add(this.txtHosName);
            this.neuGroupBox1.Controls.Add(this.neuLabel2);
            this.neuGroupBox1.Controls.Add(this.neuLabel3);
            this.neuGroupBox1.Controls.Add(this.neuLabel1);
            this.neuGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neuGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.neuGroupBox1.Name = "neuGroupBox1";
            this.neuGroupBox1.Size = new System.Drawing.Size(848, 75);
            this.neuGroupBox1.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.neuGroupBox1.TabIndex = 1;
            this.neuGroupBox1.TabStop = false;
            this.neuGroupBox1.Text = "设置";
            // 
            // txtHosCode
            // 
            this.txtHosCode.IsEnter2Tab = false;
            this.txtHosCode.Location = new System.Drawing.Point(126, 17);
            this.txtHosCode.Name = "txtHosCode";
            this.txtHosCode.Size = new System.Drawing.Size(229, 21);
            this.txtHosCode.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.txtHosCode.TabIndex = 1;
            // 
            // txtHosName
            // 
            this.txtHosName.IsEnter2Tab = false;
            this.txtHosName.Location = new System.Drawing.Point(126, 39);
            this.txtHosName.Name = "txtHosName";
            this.txtHosName.Size = new System.Drawing.Size(229, 21);
            this.txtHosName.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.txtHosName.TabIndex = 1;
            // 
            // neuLabel2
            // 
            this.neuLabel2.AutoSize = true;
            this.neuLabel2.Location = new System.Drawing.Point(19, 23);
            this.neuLabel2.Name = "neuLabel2";
            this.neuLabel2.Size = new System.Drawing.Size(101, 12);
            this.neuLabel2.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.neuLabel2.TabIndex = 0;
            this.neuLabel2.Text = "定点医疗机构编码";
            // 
            // neuLabel3
            // 
            this.neuLabel3.AutoSize = true;
            this.neuLabel3.Location = new System.Drawing.Point(250, 2);
            this.neuLabel3.Name = "neuLabel3";
            this.neuLabel3.Size = new System.Drawing.Size(209, 12);
            this.neuLabel3.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.neuLabel3.TabIndex = 0;
            this.neuLabel3.Text = "配置信息存放在医保接口配置文件中。";
            // 
            // neuLabel1
            // 
            this.neuLabel1.AutoSize = true;
            this.neuLabel1.Location = new System.Drawing.Point(19, 42);
            this.neuLabel1.Name = "neuLabel1";
            this.neuLabel1.Size = new System.Drawing.Size(101, 12);
            this.neuLabel1.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.neuLabel1.TabIndex = 0;
            this.neuLabel1.Text = "定点医疗机构名称";
            // 
            // spCompareInfo
            // 
            this.spCompareInfo.About = "2.5.2007.2005";
            this.spCompareInfo.AccessibleDescription = "";
            this.spCompareInfo.BackColor = System.Drawing.Color.White;
            this.spCompareInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spCompareInfo.FileName = "";
            this.spCompareInfo.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.spCompareInfo.IsAutoSaveGridStatus = false;
            this.spCompareInfo.IsCanCustomConfigColumn = false;
            this.spCompareInfo.Location = new System.Drawing.Point(0, 75);
            this.spCompareInfo.Name = "spCompareInfo";
            this.spCompareInfo.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.spCompareInfo_Sheet1});
            this.spCompareInfo.Size = new System.Drawing.Size(848, 312);
            this.spCompareInfo.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.spCompareInfo.TabIndex = 2;
            tipAppearance2.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance2.ForeColor = System.Drawing.SystemColors.InfoText;
            this.spCompareInfo.TextTipAppearance = tipAppearance2;
            this.spCompareInfo.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // spCompareInfo_Sheet1
            // 
            this.spCompareInfo_Sheet1.Reset();
            this.spCompareInfo_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.spCompareInfo_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.spCompareInfo_Sheet1.ActiveSkin = FarPoint.Win.Spread.DefaultSkins.Colorful4;
            this.spCompareInfo_Sheet1.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(60)))), ((int)(((byte)(140)))));
            this.spCompareInfo_Sheet1.ColumnHeader.DefaultStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.spCompareInfo_Sheet1.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.spCompareInfo_Sheet1.ColumnHeader.DefaultStyle.Locked = false;
            this.spCompareInfo_Sheet1.ColumnHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spCompareInfo_Sheet1.DefaultStyle.BackColor = System.Drawing.Color.White;
            this.spCompareInfo_Sheet1.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(60)))), ((int)(((byte)(140)))));
            this.spCompareInfo_Sheet1.DefaultStyle.Locked = false;
            this.spCompareInfo_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
            this.spCompareInfo_Sheet1.OperationMode = FarPoint.Win.Spread.OperationMode.ReadOnly;
            this.spCompareInfo_Sheet1.RowHeader.Columns.Get(0).Width = 40F;
            this.spCompareInfo_Sheet1.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(60)))), ((int)(((byte)(140)))));
            this.spCompareInfo_Sheet1.RowHeader.DefaultStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.spCompareInfo_Sheet1.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.spCompareInfo_Sheet1.RowHeader.DefaultStyle.Locked = false;
            this.spCompareInfo_Sheet1.RowHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spCompareInfo_Sheet1.SheetCornerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(60)))), ((int)(((byte)(140)))));
            this.spCompareInfo_Sheet1.SheetCornerStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.spCompareInfo_Sheet1.SheetCornerStyle.Locked = false;
            this.spCompareInfo_Sheet1.SheetCornerStyle.Parent = "HeaderDefault";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.spCompareInfo_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // frmUploadCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(848, 424);
            this.Controls.Add(this.spCompareInfo);
            this.Controls.Add(this.neuGroupBox1);
            this.Controls.Add(this.neuPanel1);
            this.Name = "frmUploadCompare";
            this.Text = "对照信息上报";
            this.Load += new System.EventHandler(this.frmUploadCompare_Load);
            this.neuPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.neuGroupBox1.ResumeLayout(false);
            this.neuGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCompareInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCompareInfo_Sheet1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Neusoft.FrameWork.WinForms.Controls.NeuPanel neuPanel1;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btUpload;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btClose;
        private Neusoft.FrameWork.WinForms.Controls.NeuGroupBox neuGroupBox1;
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox txtHosName;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel1;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread spCompareInfo;
        private FarPoint.Win.Spread.SheetView spCompareInfo_Sheet1;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btLoad;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckLoadKindUndrug;
        private System.Windows.Forms.CheckBox ckLoadKindDrug;
        private System.Windows.Forms.CheckBox ckLoadKindUnUploaded;
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox txtHosCode;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel2;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel3;
    }
}
