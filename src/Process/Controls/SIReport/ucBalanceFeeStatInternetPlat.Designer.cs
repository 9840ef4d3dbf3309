namespace SyleLor.Process.Controls.SIReport
{
    partial class ucBalanceFeeStatInternetPlat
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbtype = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ncbMedicalType = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.cbPersonType = new System.Windows.Forms.ComboBox();
            this.lblRegion = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.cmbRegion = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtBeginDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btQuery = new System.Windows.Forms.Button();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.ncbUnit = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ucBalanceFeeDetailTempStat1 = new ucBalanceFeeDetailTempStat();
            this.ucBalanceFeeTempStat1 = new ucBalanceFeeTempStat();
            this.label7 = new System.Windows.Forms.Label();
            this.CmbSYGSType = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CmbSYGSType);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.cmbtype);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ncbMedicalType);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.cbPersonType);
            this.panel1.Controls.Add(this.lblRegion);
            this.panel1.Controls.Add(this.cmbRegion);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.dtEndDate);
            this.panel1.Controls.Add(this.dtBeginDate);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btQuery);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.ncbUnit);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(986, 94);
            this.panel1.TabIndex = 1;
            // 
            // cmbtype
            // 
            this.cmbtype.ArrowBackColor = System.Drawing.Color.Silver;
            this.cmbtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtype.FormattingEnabled = true;
            this.cmbtype.IsEnter2Tab = false;
            this.cmbtype.IsFlat = false;
            this.cmbtype.IsLike = true;
            this.cmbtype.IsListOnly = false;
            this.cmbtype.IsPopForm = true;
            this.cmbtype.IsShowCustomerList = false;
            this.cmbtype.IsShowID = false;
            this.cmbtype.Items.AddRange(new object[] {
            "汇总",
            "明细"});
            this.cmbtype.Location = new System.Drawing.Point(727, 25);
            this.cmbtype.Name = "cmbtype";
            this.cmbtype.PopForm = null;
            this.cmbtype.ShowCustomerList = false;
            this.cmbtype.ShowID = false;
            this.cmbtype.Size = new System.Drawing.Size(124, 20);
            this.cmbtype.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.cmbtype.TabIndex = 116;
            this.cmbtype.Tag = "";
            this.cmbtype.ToolBarUse = false;
            this.cmbtype.SelectedIndexChanged += new System.EventHandler(this.cmbtype_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(668, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 115;
            this.label6.Text = "统计分类";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(215, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 114;
            this.label1.Text = "人员类别";
            // 
            // ncbMedicalType
            // 
            this.ncbMedicalType.ArrowBackColor = System.Drawing.Color.Silver;
            this.ncbMedicalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ncbMedicalType.FormattingEnabled = true;
            this.ncbMedicalType.IsEnter2Tab = false;
            this.ncbMedicalType.IsFlat = false;
            this.ncbMedicalType.IsLike = true;
            this.ncbMedicalType.IsListOnly = false;
            this.ncbMedicalType.IsPopForm = true;
            this.ncbMedicalType.IsShowCustomerList = false;
            this.ncbMedicalType.IsShowID = false;
            this.ncbMedicalType.Location = new System.Drawing.Point(454, 24);
            this.ncbMedicalType.Name = "ncbMedicalType";
            this.ncbMedicalType.PopForm = null;
            this.ncbMedicalType.ShowCustomerList = false;
            this.ncbMedicalType.ShowID = false;
            this.ncbMedicalType.Size = new System.Drawing.Size(131, 20);
            this.ncbMedicalType.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.ncbMedicalType.TabIndex = 113;
            this.ncbMedicalType.Tag = "";
            this.ncbMedicalType.ToolBarUse = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(395, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 112;
            this.label5.Text = "医疗类别";
            // 
            // cbPersonType
            // 
            this.cbPersonType.FormattingEnabled = true;
            this.cbPersonType.Items.AddRange(new object[] {
            "在职人员",
            "退休人员",
            "离休人员",
            "公务员",
            "居民(成年)",
            "居民(母婴捆绑)",
            "居民(未成年)",
            "全部"});
            this.cbPersonType.Location = new System.Drawing.Point(274, 59);
            this.cbPersonType.Name = "cbPersonType";
            this.cbPersonType.Size = new System.Drawing.Size(100, 20);
            this.cbPersonType.TabIndex = 111;
            // 
            // lblRegion
            // 
            this.lblRegion.AutoSize = true;
            this.lblRegion.Location = new System.Drawing.Point(25, 62);
            this.lblRegion.Name = "lblRegion";
            this.lblRegion.Size = new System.Drawing.Size(53, 12);
            this.lblRegion.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Default;
            this.lblRegion.TabIndex = 110;
            this.lblRegion.Text = "地区分类";
            // 
            // cmbRegion
            // 
            this.cmbRegion.ArrowBackColor = System.Drawing.SystemColors.Control;
            this.cmbRegion.FormattingEnabled = true;
            this.cmbRegion.IsEnter2Tab = false;
            this.cmbRegion.IsFlat = false;
            this.cmbRegion.IsLike = true;
            this.cmbRegion.IsListOnly = false;
            this.cmbRegion.IsPopForm = true;
            this.cmbRegion.IsShowCustomerList = false;
            this.cmbRegion.IsShowID = false;
            this.cmbRegion.Location = new System.Drawing.Point(90, 59);
            this.cmbRegion.Name = "cmbRegion";
            this.cmbRegion.PopForm = null;
            this.cmbRegion.ShowCustomerList = false;
            this.cmbRegion.ShowID = false;
            this.cmbRegion.Size = new System.Drawing.Size(100, 20);
            this.cmbRegion.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.cmbRegion.TabIndex = 109;
            this.cmbRegion.Tag = "";
            this.cmbRegion.ToolBarUse = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(-4, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(3000, 3);
            this.groupBox1.TabIndex = 106;
            this.groupBox1.TabStop = false;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(819, 58);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(124, 21);
            this.dtEndDate.TabIndex = 105;
            // 
            // dtBeginDate
            // 
            this.dtBeginDate.Location = new System.Drawing.Point(619, 58);
            this.dtBeginDate.Name = "dtBeginDate";
            this.dtBeginDate.Size = new System.Drawing.Size(132, 21);
            this.dtBeginDate.TabIndex = 104;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(760, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 103;
            this.label4.Text = "结束日期";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(562, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 102;
            this.label2.Text = "开始日期";
            // 
            // btQuery
            // 
            this.btQuery.Location = new System.Drawing.Point(866, 23);
            this.btQuery.Name = "btQuery";
            this.btQuery.Size = new System.Drawing.Size(75, 23);
            this.btQuery.TabIndex = 101;
            this.btQuery.Text = "统计";
            this.btQuery.UseVisualStyleBackColor = true;
            this.btQuery.Click += new System.EventHandler(this.btQuery_Click);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(84, 23);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(47, 16);
            this.radioButton2.TabIndex = 100;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "住院";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(27, 23);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 99;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "门诊";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // ncbUnit
            // 
            this.ncbUnit.ArrowBackColor = System.Drawing.Color.Silver;
            this.ncbUnit.FormattingEnabled = true;
            this.ncbUnit.IsEnter2Tab = false;
            this.ncbUnit.IsFlat = false;
            this.ncbUnit.IsLike = true;
            this.ncbUnit.IsListOnly = false;
            this.ncbUnit.IsPopForm = true;
            this.ncbUnit.IsShowCustomerList = false;
            this.ncbUnit.IsShowID = false;
            this.ncbUnit.Items.AddRange(new object[] {
            "省保",
            "市保"});
            this.ncbUnit.Location = new System.Drawing.Point(246, 22);
            this.ncbUnit.Name = "ncbUnit";
            this.ncbUnit.PopForm = null;
            this.ncbUnit.ShowCustomerList = false;
            this.ncbUnit.ShowID = false;
            this.ncbUnit.Size = new System.Drawing.Size(128, 20);
            this.ncbUnit.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.ncbUnit.TabIndex = 96;
            this.ncbUnit.Tag = "";
            this.ncbUnit.ToolBarUse = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(187, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 94;
            this.label3.Text = "合同单位";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ucBalanceFeeDetailTempStat1);
            this.panel2.Controls.Add(this.ucBalanceFeeTempStat1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 94);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(986, 332);
            this.panel2.TabIndex = 2;
            // 
            // ucBalanceFeeDetailTempStat1
            // 
            this.ucBalanceFeeDetailTempStat1.BackColor = System.Drawing.Color.White;
            this.ucBalanceFeeDetailTempStat1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucBalanceFeeDetailTempStat1.IsPrint = false;
            this.ucBalanceFeeDetailTempStat1.Location = new System.Drawing.Point(0, 0);
            this.ucBalanceFeeDetailTempStat1.Name = "ucBalanceFeeDetailTempStat1";
            this.ucBalanceFeeDetailTempStat1.Size = new System.Drawing.Size(986, 332);
            this.ucBalanceFeeDetailTempStat1.TabIndex = 1;
            this.ucBalanceFeeDetailTempStat1.Visible = false;
            // 
            // ucBalanceFeeTempStat1
            // 
            this.ucBalanceFeeTempStat1.BackColor = System.Drawing.Color.White;
            this.ucBalanceFeeTempStat1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucBalanceFeeTempStat1.IsPrint = false;
            this.ucBalanceFeeTempStat1.Location = new System.Drawing.Point(0, 0);
            this.ucBalanceFeeTempStat1.Name = "ucBalanceFeeTempStat1";
            this.ucBalanceFeeTempStat1.Size = new System.Drawing.Size(986, 332);
            this.ucBalanceFeeTempStat1.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(394, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 118;
            this.label7.Text = "报销类别";
            // 
            // CmbSYGSType
            // 
            this.CmbSYGSType.ArrowBackColor = System.Drawing.Color.Silver;
            this.CmbSYGSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbSYGSType.FormattingEnabled = true;
            this.CmbSYGSType.IsEnter2Tab = false;
            this.CmbSYGSType.IsFlat = false;
            this.CmbSYGSType.IsLike = true;
            this.CmbSYGSType.IsListOnly = false;
            this.CmbSYGSType.IsPopForm = true;
            this.CmbSYGSType.IsShowCustomerList = false;
            this.CmbSYGSType.IsShowID = false;
            this.CmbSYGSType.Location = new System.Drawing.Point(454, 59);
            this.CmbSYGSType.Name = "CmbSYGSType";
            this.CmbSYGSType.PopForm = null;
            this.CmbSYGSType.ShowCustomerList = false;
            this.CmbSYGSType.ShowID = false;
            this.CmbSYGSType.Size = new System.Drawing.Size(100, 20);
            this.CmbSYGSType.Style = Neusoft.FrameWork.WinForms.Controls.StyleType.Flat;
            this.CmbSYGSType.TabIndex = 119;
            this.CmbSYGSType.Tag = "";
            this.CmbSYGSType.ToolBarUse = false;
            // 
            // ucBalanceFeeStatInternetPlat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ucBalanceFeeStatInternetPlat";
            this.Size = new System.Drawing.Size(986, 426);
            this.Load += new System.EventHandler(this.ucBalanceFeeStatInternet_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dtEndDate;
        private System.Windows.Forms.DateTimePicker dtBeginDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btQuery;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox ncbUnit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private ucBalanceFeeTempStat ucBalanceFeeTempStat1;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblRegion;
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmbRegion;
        private System.Windows.Forms.Label label1;
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox ncbMedicalType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbPersonType;
        private ucBalanceFeeDetailTempStat ucBalanceFeeDetailTempStat1;
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmbtype;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox CmbSYGSType;
    }
}
