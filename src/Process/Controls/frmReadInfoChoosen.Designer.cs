namespace SyleLor.Process.Controls
{
    partial class frmReadInfoChoosen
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            FarPoint.Win.Spread.TipAppearance tipAppearance1 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.CellType.TextCellType textCellType1 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType2 = new FarPoint.Win.Spread.CellType.TextCellType();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbcheck = new System.Windows.Forms.CheckBox();
            this.btChangePassword = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.neuLabel1 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.btOK = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.neuGroupBox1 = new Neusoft.FrameWork.WinForms.Controls.NeuGroupBox();
            this.spPatientList = new Neusoft.FrameWork.WinForms.Controls.NeuSpread();
            this.spPatientList_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.neuGroupBox2 = new Neusoft.FrameWork.WinForms.Controls.NeuGroupBox();
            this.neuTabControl1 = new Neusoft.FrameWork.WinForms.Controls.NeuTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ucPatientInfo1 = new ucPatientInfo();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.neuTextBox1 = new Neusoft.FrameWork.WinForms.Controls.NeuTextBox();
            this.neuPanel1 = new Neusoft.FrameWork.WinForms.Controls.NeuPanel();
            this.btLogClear = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btLogSave = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.rbNONECard = new System.Windows.Forms.RadioButton();
            this.rbCPU = new System.Windows.Forms.RadioButton();
            this.rbIDCard = new System.Windows.Forms.RadioButton();
            this.rbIPCard = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtSSN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btReadInfo = new System.Windows.Forms.Button();
            this.lbInfo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.neuLabel2 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.cmbxz = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.lblgs = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.panel2.SuspendLayout();
            this.neuGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spPatientList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spPatientList_Sheet1)).BeginInit();
            this.neuGroupBox2.SuspendLayout();
            this.neuTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.neuPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbcheck);
            this.panel2.Controls.Add(this.btChangePassword);
            this.panel2.Controls.Add(this.neuLabel1);
            this.panel2.Controls.Add(this.btOK);
            this.panel2.Controls.Add(this.btClose);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 312);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(771, 43);
            this.panel2.TabIndex = 2;
            // 
            // rbcheck
            // 
            this.rbcheck.AutoSize = true;
            this.rbcheck.Checked = true;
            this.rbcheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbcheck.Location = new System.Drawing.Point(375, 12);
            this.rbcheck.Name = "rbcheck";
            this.rbcheck.Size = new System.Drawing.Size(48, 16);
            this.rbcheck.TabIndex = 3;
            this.rbcheck.Text = "校验";
            this.rbcheck.UseVisualStyleBackColor = true;
            // 
            // btChangePassword
            // 
            this.btChangePassword.Location = new System.Drawing.Point(504, 8);
            this.btChangePassword.Name = "btChangePassword";
            this.btChangePassword.Size = new System.Drawing.Size(68, 23);
            this.btChangePassword.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.btChangePassword.TabIndex = 1;
            this.btChangePassword.Text = "修改密码";
            this.btChangePassword.Type = default(Neusoft.FrameWork.WinForms.Controls.General.ButtonType);
            this.btChangePassword.UseVisualStyleBackColor = true;
            this.btChangePassword.Click += new System.EventHandler(this.btChangePassword_Click);
            // 
            // neuLabel1
            // 
            this.neuLabel1.AutoSize = true;
            this.neuLabel1.Location = new System.Drawing.Point(12, 8);
            this.neuLabel1.Name = "neuLabel1";
            this.neuLabel1.Size = new System.Drawing.Size(317, 12);
            this.neuLabel1.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuLabel1.TabIndex = 1;
            this.neuLabel1.Text = "说明：当显示多条患者信息时，请双击选择一条患者数据。";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(585, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(68, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(666, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(68, 23);
            this.btClose.TabIndex = 0;
            this.btClose.Text = "退出";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // neuGroupBox1
            // 
            this.neuGroupBox1.Controls.Add(this.spPatientList);
            this.neuGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neuGroupBox1.Location = new System.Drawing.Point(0, 90);
            this.neuGroupBox1.Name = "neuGroupBox1";
            this.neuGroupBox1.Size = new System.Drawing.Size(771, 223);
            this.neuGroupBox1.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuGroupBox1.TabIndex = 3;
            this.neuGroupBox1.TabStop = false;
            this.neuGroupBox1.Text = "人员列表";
            // 
            // spPatientList
            // 
            this.spPatientList.About = "3.0.2004.2005";
            this.spPatientList.AccessibleDescription = "";
            this.spPatientList.BackColor = System.Drawing.Color.White;
            this.spPatientList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spPatientList.FileName = "";
            this.spPatientList.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.spPatientList.IsAutoSaveGridStatus = false;
            this.spPatientList.IsCanCustomConfigColumn = false;
            this.spPatientList.Location = new System.Drawing.Point(3, 17);
            this.spPatientList.Name = "spPatientList";
            this.spPatientList.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.spPatientList_Sheet1});
            this.spPatientList.Size = new System.Drawing.Size(765, 203);
            this.spPatientList.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.spPatientList.TabIndex = 0;
            tipAppearance1.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.spPatientList.TextTipAppearance = tipAppearance1;
            this.spPatientList.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.spPatientList.CellDoubleClick += new FarPoint.Win.Spread.CellClickEventHandler(this.spPatientList_CellDoubleClick);
            // 
            // spPatientList_Sheet1
            // 
            this.spPatientList_Sheet1.Reset();
            this.spPatientList_Sheet1.SheetName = "Sheet1";
            this.spPatientList_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.spPatientList_Sheet1.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(60)))), ((int)(((byte)(140)))));
            this.spPatientList_Sheet1.ColumnHeader.DefaultStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.spPatientList_Sheet1.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.spPatientList_Sheet1.ColumnHeader.DefaultStyle.Locked = false;
            this.spPatientList_Sheet1.ColumnHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spPatientList_Sheet1.Columns.Get(1).CellType = textCellType1;
            this.spPatientList_Sheet1.Columns.Get(2).CellType = textCellType2;
            this.spPatientList_Sheet1.DefaultStyle.BackColor = System.Drawing.Color.White;
            this.spPatientList_Sheet1.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(60)))), ((int)(((byte)(140)))));
            this.spPatientList_Sheet1.DefaultStyle.Locked = false;
            this.spPatientList_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
            this.spPatientList_Sheet1.OperationMode = FarPoint.Win.Spread.OperationMode.RowMode;
            this.spPatientList_Sheet1.RowHeader.Columns.Get(0).Width = 40F;
            this.spPatientList_Sheet1.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(60)))), ((int)(((byte)(140)))));
            this.spPatientList_Sheet1.RowHeader.DefaultStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.spPatientList_Sheet1.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.spPatientList_Sheet1.RowHeader.DefaultStyle.Locked = false;
            this.spPatientList_Sheet1.RowHeader.DefaultStyle.Parent = "HeaderDefault";
            this.spPatientList_Sheet1.SheetCornerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(60)))), ((int)(((byte)(140)))));
            this.spPatientList_Sheet1.SheetCornerStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.spPatientList_Sheet1.SheetCornerStyle.Locked = false;
            this.spPatientList_Sheet1.SheetCornerStyle.Parent = "HeaderDefault";
            this.spPatientList_Sheet1.VisualStyles = FarPoint.Win.VisualStyles.Off;
            this.spPatientList_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // neuGroupBox2
            // 
            this.neuGroupBox2.Controls.Add(this.neuTabControl1);
            this.neuGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neuGroupBox2.Location = new System.Drawing.Point(0, 313);
            this.neuGroupBox2.Name = "neuGroupBox2";
            this.neuGroupBox2.Size = new System.Drawing.Size(771, 0);
            this.neuGroupBox2.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuGroupBox2.TabIndex = 4;
            this.neuGroupBox2.TabStop = false;
            this.neuGroupBox2.Text = "人员信息";
            this.neuGroupBox2.Visible = false;
            // 
            // neuTabControl1
            // 
            this.neuTabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.neuTabControl1.Controls.Add(this.tabPage1);
            this.neuTabControl1.Controls.Add(this.tabPage2);
            this.neuTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neuTabControl1.Location = new System.Drawing.Point(3, 17);
            this.neuTabControl1.Multiline = true;
            this.neuTabControl1.Name = "neuTabControl1";
            this.neuTabControl1.SelectedIndex = 0;
            this.neuTabControl1.Size = new System.Drawing.Size(765, 0);
            this.neuTabControl1.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuTabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ucPatientInfo1);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(757, 0);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "人员信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ucPatientInfo1
            // 
            this.ucPatientInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPatientInfo1.Location = new System.Drawing.Point(3, 3);
            this.ucPatientInfo1.Name = "ucPatientInfo1";
            this.ucPatientInfo1.Size = new System.Drawing.Size(751, 0);
            this.ucPatientInfo1.TabIndex = 0;
            this.ucPatientInfo1.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.neuTextBox1);
            this.tabPage2.Controls.Add(this.neuPanel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(757, 0);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "日志";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // neuTextBox1
            // 
            this.neuTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neuTextBox1.IsEnter2Tab = false;
            this.neuTextBox1.Location = new System.Drawing.Point(3, 3);
            this.neuTextBox1.Multiline = true;
            this.neuTextBox1.Name = "neuTextBox1";
            this.neuTextBox1.Size = new System.Drawing.Size(696, 0);
            this.neuTextBox1.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuTextBox1.TabIndex = 0;
            // 
            // neuPanel1
            // 
            this.neuPanel1.Controls.Add(this.btLogClear);
            this.neuPanel1.Controls.Add(this.btLogSave);
            this.neuPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.neuPanel1.Location = new System.Drawing.Point(699, 3);
            this.neuPanel1.Name = "neuPanel1";
            this.neuPanel1.Size = new System.Drawing.Size(55, 0);
            this.neuPanel1.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuPanel1.TabIndex = 1;
            // 
            // btLogClear
            // 
            this.btLogClear.Location = new System.Drawing.Point(4, 27);
            this.btLogClear.Name = "btLogClear";
            this.btLogClear.Size = new System.Drawing.Size(48, 23);
            this.btLogClear.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.btLogClear.TabIndex = 0;
            this.btLogClear.Text = "清空";
            this.btLogClear.Type = default(Neusoft.FrameWork.WinForms.Controls.General.ButtonType);
            this.btLogClear.UseVisualStyleBackColor = true;
            // 
            // btLogSave
            // 
            this.btLogSave.Location = new System.Drawing.Point(4, 4);
            this.btLogSave.Name = "btLogSave";
            this.btLogSave.Size = new System.Drawing.Size(48, 23);
            this.btLogSave.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.btLogSave.TabIndex = 0;
            this.btLogSave.Text = "保存";
            this.btLogSave.Type = default(Neusoft.FrameWork.WinForms.Controls.General.ButtonType);
            this.btLogSave.UseVisualStyleBackColor = true;
            this.btLogSave.Click += new System.EventHandler(this.btLogSave_Click);
            // 
            // rbNONECard
            // 
            this.rbNONECard.AutoSize = true;
            this.rbNONECard.Checked = true;
            this.rbNONECard.Location = new System.Drawing.Point(14, 20);
            this.rbNONECard.Name = "rbNONECard";
            this.rbNONECard.Size = new System.Drawing.Size(143, 16);
            this.rbNONECard.TabIndex = 1;
            this.rbNONECard.TabStop = true;
            this.rbNONECard.Text = "个人编号（无卡人员）";
            this.rbNONECard.UseVisualStyleBackColor = true;
            // 
            // rbCPU
            // 
            this.rbCPU.AutoSize = true;
            this.rbCPU.Location = new System.Drawing.Point(375, 20);
            this.rbCPU.Name = "rbCPU";
            this.rbCPU.Size = new System.Drawing.Size(83, 16);
            this.rbCPU.TabIndex = 1;
            this.rbCPU.Text = "社会保障卡";
            this.rbCPU.UseVisualStyleBackColor = true;
            // 
            // rbIDCard
            // 
            this.rbIDCard.AutoSize = true;
            this.rbIDCard.Location = new System.Drawing.Point(221, 20);
            this.rbIDCard.Name = "rbIDCard";
            this.rbIDCard.Size = new System.Drawing.Size(71, 16);
            this.rbIDCard.TabIndex = 1;
            this.rbIDCard.Text = "身份证号";
            this.rbIDCard.UseVisualStyleBackColor = true;
            // 
            // rbIPCard
            // 
            this.rbIPCard.AutoSize = true;
            this.rbIPCard.Location = new System.Drawing.Point(525, 20);
            this.rbIPCard.Name = "rbIPCard";
            this.rbIPCard.Size = new System.Drawing.Size(47, 16);
            this.rbIPCard.TabIndex = 1;
            this.rbIPCard.Text = "磁卡";
            this.rbIPCard.UseVisualStyleBackColor = true;
            this.rbIPCard.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbIPCard);
            this.groupBox1.Controls.Add(this.rbIDCard);
            this.groupBox1.Controls.Add(this.rbCPU);
            this.groupBox1.Controls.Add(this.rbNONECard);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(771, 44);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "读取类别";
            // 
            // txtSSN
            // 
            this.txtSSN.Location = new System.Drawing.Point(136, 4);
            this.txtSSN.Name = "txtSSN";
            this.txtSSN.Size = new System.Drawing.Size(189, 21);
            this.txtSSN.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "个人编号/身份证号：";
            // 
            // btReadInfo
            // 
            this.btReadInfo.Location = new System.Drawing.Point(336, 3);
            this.btReadInfo.Name = "btReadInfo";
            this.btReadInfo.Size = new System.Drawing.Size(61, 23);
            this.btReadInfo.TabIndex = 2;
            this.btReadInfo.Text = "读取";
            this.btReadInfo.UseVisualStyleBackColor = true;
            this.btReadInfo.Click += new System.EventHandler(this.btReadInfo_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(12, 26);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(35, 12);
            this.lbInfo.TabIndex = 3;
            this.lbInfo.Text = "     ";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.neuLabel2);
            this.panel1.Controls.Add(this.cmbxz);
            this.panel1.Controls.Add(this.lblgs);
            this.panel1.Controls.Add(this.lbInfo);
            this.panel1.Controls.Add(this.btReadInfo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtSSN);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(771, 46);
            this.panel1.TabIndex = 1;
            // 
            // neuLabel2
            // 
            this.neuLabel2.ForeColor = System.Drawing.Color.Red;
            this.neuLabel2.Location = new System.Drawing.Point(606, 3);
            this.neuLabel2.Name = "neuLabel2";
            this.neuLabel2.Size = new System.Drawing.Size(162, 40);
            this.neuLabel2.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.neuLabel2.TabIndex = 10;
            this.neuLabel2.Text = "**默认险种类型为基本医疗；如果查询工伤，生育参保状态，则必传";
            // 
            // cmbxz
            // 
            this.cmbxz.ArrowBackColor = System.Drawing.Color.Silver;
            this.cmbxz.FormattingEnabled = true;
            this.cmbxz.IsEnter2Tab = false;
            this.cmbxz.IsFlat = false;
            this.cmbxz.IsLike = true;
            this.cmbxz.IsListOnly = false;
            this.cmbxz.IsPopForm = true;
            this.cmbxz.IsShowCustomerList = false;
            this.cmbxz.IsShowID = false;
            this.cmbxz.Location = new System.Drawing.Point(464, 5);
            this.cmbxz.Name = "cmbxz";
            this.cmbxz.PopForm = null;
            this.cmbxz.ShowCustomerList = false;
            this.cmbxz.ShowID = false;
            this.cmbxz.Size = new System.Drawing.Size(136, 20);
            this.cmbxz.Style = (Neusoft.FrameWork.WinForms.Controls.StyleType)2;
            this.cmbxz.TabIndex = 9;
            this.cmbxz.Tag = "";
            this.cmbxz.ToolBarUse = false;
            // 
            // lblgs
            // 
            this.lblgs.AutoSize = true;
            this.lblgs.Location = new System.Drawing.Point(403, 8);
            this.lblgs.Name = "lblgs";
            this.lblgs.Size = new System.Drawing.Size(65, 12);
            this.lblgs.Style = default(Neusoft.FrameWork.WinForms.Controls.StyleType);
            this.lblgs.TabIndex = 8;
            this.lblgs.Text = "险种类型：";
            // 
            // frmReadInfoChoosen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(771, 355);
            this.Controls.Add(this.neuGroupBox2);
            this.Controls.Add(this.neuGroupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmReadInfoChoosen";
            this.Text = "读取信息";
            this.Load += new System.EventHandler(this.frmReadInfoChoosen_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.neuGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spPatientList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spPatientList_Sheet1)).EndInit();
            this.neuGroupBox2.ResumeLayout(false);
            this.neuTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.neuPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btClose;
        private Neusoft.FrameWork.WinForms.Controls.NeuGroupBox neuGroupBox1;
        private Neusoft.FrameWork.WinForms.Controls.NeuSpread spPatientList;
        private FarPoint.Win.Spread.SheetView spPatientList_Sheet1;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel1;
        private Neusoft.FrameWork.WinForms.Controls.NeuGroupBox neuGroupBox2;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btChangePassword;
        private ucPatientInfo ucPatientInfo1;
        private Neusoft.FrameWork.WinForms.Controls.NeuTabControl neuTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private Neusoft.FrameWork.WinForms.Controls.NeuTextBox neuTextBox1;
        private Neusoft.FrameWork.WinForms.Controls.NeuPanel neuPanel1;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btLogSave;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btLogClear;
        private System.Windows.Forms.RadioButton rbNONECard;
        private System.Windows.Forms.RadioButton rbCPU;
        private System.Windows.Forms.RadioButton rbIDCard;
        private System.Windows.Forms.RadioButton rbIPCard;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtSSN;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btReadInfo;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox rbcheck;
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmbxz;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblgs;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel2;
    }
}
