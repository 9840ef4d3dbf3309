namespace SyleLor.Process.Controls
{
    partial class frmRegInfo<TPatient>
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
            this.components = new System.ComponentModel.Container();
            this.neuGroupBox1 = new Neusoft.FrameWork.WinForms.Controls.NeuGroupBox();
            this.neuLabel1 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.lblPatientNO = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuLabel2 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.lblName = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuLabel3 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.lblPact = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuLabel4 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.lblDept = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.neuGroupBox2 = new Neusoft.FrameWork.WinForms.Controls.NeuGroupBox();
            this.neuLabel5 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.cmbMedicalTreatment = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.lblDiagnose = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.cmbDiagnose = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.neuLabel7 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.cmbMedicalSY = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.neuLabel8 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.cmbMedicalGS = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox(this.components);
            this.neuPanel1 = new Neusoft.FrameWork.WinForms.Controls.NeuPanel();
            this.btOK = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.btCancel = new Neusoft.FrameWork.WinForms.Controls.NeuButton();
            this.neuGroupBox1.SuspendLayout();
            this.neuGroupBox2.SuspendLayout();
            this.neuPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // neuGroupBox1
            // 
            this.neuGroupBox1.Controls.Add(this.neuLabel1);
            this.neuGroupBox1.Controls.Add(this.lblPatientNO);
            this.neuGroupBox1.Controls.Add(this.neuLabel2);
            this.neuGroupBox1.Controls.Add(this.lblName);
            this.neuGroupBox1.Controls.Add(this.neuLabel3);
            this.neuGroupBox1.Controls.Add(this.lblPact);
            this.neuGroupBox1.Controls.Add(this.neuLabel4);
            this.neuGroupBox1.Controls.Add(this.lblDept);
            this.neuGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neuGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.neuGroupBox1.Name = "neuGroupBox1";
            this.neuGroupBox1.Size = new System.Drawing.Size(440, 76);
            this.neuGroupBox1.TabIndex = 0;
            this.neuGroupBox1.TabStop = false;
            this.neuGroupBox1.Text = "患者信息";
            // 
            // neuLabel1
            // 
            this.neuLabel1.AutoSize = true;
            this.neuLabel1.Location = new System.Drawing.Point(12, 24);
            this.neuLabel1.Name = "neuLabel1";
            this.neuLabel1.TabIndex = 0;
            this.neuLabel1.Text = "住院号：";
            // 
            // lblPatientNO
            // 
            this.lblPatientNO.AutoSize = true;
            this.lblPatientNO.Location = new System.Drawing.Point(78, 24);
            this.lblPatientNO.Name = "lblPatientNO";
            this.lblPatientNO.TabIndex = 1;
            this.lblPatientNO.Text = "";
            // 
            // neuLabel2
            // 
            this.neuLabel2.AutoSize = true;
            this.neuLabel2.Location = new System.Drawing.Point(220, 24);
            this.neuLabel2.Name = "neuLabel2";
            this.neuLabel2.TabIndex = 2;
            this.neuLabel2.Text = "姓名：";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(268, 24);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 3;
            this.lblName.Text = "";
            // 
            // neuLabel3
            // 
            this.neuLabel3.AutoSize = true;
            this.neuLabel3.Location = new System.Drawing.Point(12, 48);
            this.neuLabel3.Name = "neuLabel3";
            this.neuLabel3.TabIndex = 4;
            this.neuLabel3.Text = "合同单位：";
            // 
            // lblPact
            // 
            this.lblPact.AutoSize = true;
            this.lblPact.Location = new System.Drawing.Point(78, 48);
            this.lblPact.Name = "lblPact";
            this.lblPact.TabIndex = 5;
            this.lblPact.Text = "";
            // 
            // neuLabel4
            // 
            this.neuLabel4.AutoSize = true;
            this.neuLabel4.Location = new System.Drawing.Point(220, 48);
            this.neuLabel4.Name = "neuLabel4";
            this.neuLabel4.TabIndex = 6;
            this.neuLabel4.Text = "住院科室：";
            // 
            // lblDept
            // 
            this.lblDept.AutoSize = true;
            this.lblDept.Location = new System.Drawing.Point(286, 48);
            this.lblDept.Name = "lblDept";
            this.lblDept.TabIndex = 7;
            this.lblDept.Text = "";
            // 
            // neuGroupBox2
            // 
            this.neuGroupBox2.Controls.Add(this.neuLabel5);
            this.neuGroupBox2.Controls.Add(this.cmbMedicalTreatment);
            this.neuGroupBox2.Controls.Add(this.lblDiagnose);
            this.neuGroupBox2.Controls.Add(this.cmbDiagnose);
            this.neuGroupBox2.Controls.Add(this.neuLabel7);
            this.neuGroupBox2.Controls.Add(this.cmbMedicalSY);
            this.neuGroupBox2.Controls.Add(this.neuLabel8);
            this.neuGroupBox2.Controls.Add(this.cmbMedicalGS);
            this.neuGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neuGroupBox2.Location = new System.Drawing.Point(0, 76);
            this.neuGroupBox2.Name = "neuGroupBox2";
            this.neuGroupBox2.Size = new System.Drawing.Size(440, 150);
            this.neuGroupBox2.TabIndex = 1;
            this.neuGroupBox2.TabStop = false;
            this.neuGroupBox2.Text = "登记信息";
            // 
            // neuLabel5
            // 
            this.neuLabel5.AutoSize = true;
            this.neuLabel5.Location = new System.Drawing.Point(12, 30);
            this.neuLabel5.Name = "neuLabel5";
            this.neuLabel5.TabIndex = 0;
            this.neuLabel5.Text = "医疗类别：";
            // 
            // cmbMedicalTreatment
            // 
            this.cmbMedicalTreatment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMedicalTreatment.FormattingEnabled = true;
            this.cmbMedicalTreatment.Location = new System.Drawing.Point(84, 26);
            this.cmbMedicalTreatment.Name = "cmbMedicalTreatment";
            this.cmbMedicalTreatment.Size = new System.Drawing.Size(330, 20);
            this.cmbMedicalTreatment.TabIndex = 1;
            this.cmbMedicalTreatment.SelectedIndexChanged += new System.EventHandler(this.cmbMedicalTreatment_SelectedIndexChanged);
            // 
            // lblDiagnose
            // 
            this.lblDiagnose.AutoSize = true;
            this.lblDiagnose.Location = new System.Drawing.Point(12, 60);
            this.lblDiagnose.Name = "lblDiagnose";
            this.lblDiagnose.TabIndex = 2;
            this.lblDiagnose.Text = "入院诊断：";
            // 
            // cmbDiagnose
            // 
            this.cmbDiagnose.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDiagnose.FormattingEnabled = true;
            this.cmbDiagnose.Location = new System.Drawing.Point(84, 56);
            this.cmbDiagnose.Name = "cmbDiagnose";
            this.cmbDiagnose.Size = new System.Drawing.Size(330, 20);
            this.cmbDiagnose.TabIndex = 3;
            this.cmbDiagnose.SelectedIndexChanged += new System.EventHandler(this.cmbDiagnose_SelectedIndexChanged);
            // 
            // neuLabel7
            // 
            this.neuLabel7.AutoSize = true;
            this.neuLabel7.Location = new System.Drawing.Point(12, 90);
            this.neuLabel7.Name = "neuLabel7";
            this.neuLabel7.TabIndex = 4;
            this.neuLabel7.Text = "生育类别：";
            // 
            // cmbMedicalSY
            // 
            this.cmbMedicalSY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMedicalSY.FormattingEnabled = true;
            this.cmbMedicalSY.Location = new System.Drawing.Point(84, 86);
            this.cmbMedicalSY.Name = "cmbMedicalSY";
            this.cmbMedicalSY.Size = new System.Drawing.Size(330, 20);
            this.cmbMedicalSY.TabIndex = 5;
            this.cmbMedicalSY.SelectedIndexChanged += new System.EventHandler(this.cmbMedicalSY_SelectedIndexChanged);
            // 
            // neuLabel8
            // 
            this.neuLabel8.AutoSize = true;
            this.neuLabel8.Location = new System.Drawing.Point(12, 120);
            this.neuLabel8.Name = "neuLabel8";
            this.neuLabel8.TabIndex = 6;
            this.neuLabel8.Text = "工伤类别：";
            // 
            // cmbMedicalGS
            // 
            this.cmbMedicalGS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMedicalGS.FormattingEnabled = true;
            this.cmbMedicalGS.Location = new System.Drawing.Point(84, 116);
            this.cmbMedicalGS.Name = "cmbMedicalGS";
            this.cmbMedicalGS.Size = new System.Drawing.Size(330, 20);
            this.cmbMedicalGS.TabIndex = 7;
            this.cmbMedicalGS.SelectedIndexChanged += new System.EventHandler(this.cmbMedicalGS_SelectedIndexChanged);
            // 
            // neuPanel1
            // 
            this.neuPanel1.Controls.Add(this.btOK);
            this.neuPanel1.Controls.Add(this.btCancel);
            this.neuPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.neuPanel1.Location = new System.Drawing.Point(0, 226);
            this.neuPanel1.Name = "neuPanel1";
            this.neuPanel1.Size = new System.Drawing.Size(440, 40);
            this.neuPanel1.TabIndex = 2;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(254, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "确定(&O)";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(340, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "取消(&C)";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmRegInfo
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(440, 266);
            this.Controls.Add(this.neuGroupBox2);
            this.Controls.Add(this.neuGroupBox1);
            this.Controls.Add(this.neuPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "住院医保登记信息";
            this.neuGroupBox1.ResumeLayout(false);
            this.neuGroupBox1.PerformLayout();
            this.neuGroupBox2.ResumeLayout(false);
            this.neuGroupBox2.PerformLayout();
            this.neuPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Neusoft.FrameWork.WinForms.Controls.NeuGroupBox neuGroupBox1;
        protected Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel1;
        protected Neusoft.FrameWork.WinForms.Controls.NeuLabel lblPatientNO;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel2;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblName;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel3;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel lblPact;
        protected Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel4;
        protected Neusoft.FrameWork.WinForms.Controls.NeuLabel lblDept;
        protected Neusoft.FrameWork.WinForms.Controls.NeuGroupBox neuGroupBox2;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel5;
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmbMedicalTreatment;
        protected Neusoft.FrameWork.WinForms.Controls.NeuLabel lblDiagnose;
        protected Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmbDiagnose;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel7;
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmbMedicalSY;
        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel8;
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmbMedicalGS;
        private Neusoft.FrameWork.WinForms.Controls.NeuPanel neuPanel1;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btOK;
        private Neusoft.FrameWork.WinForms.Controls.NeuButton btCancel;
    }
}
