namespace SyleLor.Process.Controls.Outpatient
{
    partial class frmRegInfo
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.neuLabel6 = new Neusoft.FrameWork.WinForms.Controls.NeuLabel();
            this.cmbDiagnoseApprove = new Neusoft.FrameWork.WinForms.Controls.NeuComboBox();
            this.neuGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // neuLabel1
            // 
            this.neuLabel1.Text = "门诊号：";
            // 
            // neuLabel4
            // 
            this.neuLabel4.Text = "挂号科室：";
            // 
            // neuGroupBox2
            // 
            this.neuGroupBox2.Controls.Add(this.neuLabel6);
            this.neuGroupBox2.Controls.Add(this.cmbDiagnoseApprove);
            // 
            // neuLabel6
            // 
            this.neuLabel6.AutoSize = true;
            this.neuLabel6.Location = new System.Drawing.Point(12, 60);
            this.neuLabel6.Name = "neuLabel6";
            this.neuLabel6.TabIndex = 2;
            this.neuLabel6.Text = "审批病种：";
            // 
            // cmbDiagnoseApprove
            // 
            this.cmbDiagnoseApprove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDiagnoseApprove.FormattingEnabled = true;
            this.cmbDiagnoseApprove.Location = new System.Drawing.Point(84, 56);
            this.cmbDiagnoseApprove.Name = "cmbDiagnoseApprove";
            this.cmbDiagnoseApprove.Size = new System.Drawing.Size(330, 20);
            this.cmbDiagnoseApprove.TabIndex = 3;
            this.cmbDiagnoseApprove.SelectedIndexChanged += new System.EventHandler(this.cmbDiagnoseApprove_SelectedIndexChanged);
            // 
            // lblDiagnose
            // 
            this.lblDiagnose.Location = new System.Drawing.Point(12, 150);
            this.lblDiagnose.TabIndex = 8;
            this.lblDiagnose.Text = "门诊诊断：";
            // 
            // cmbDiagnose
            // 
            this.cmbDiagnose.Location = new System.Drawing.Point(84, 146);
            this.cmbDiagnose.TabIndex = 9;
            // 
            // frmRegInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 296);
            this.Name = "frmRegInfo";
            this.Text = "门诊医保登记信息";
            this.neuGroupBox2.ResumeLayout(false);
            this.neuGroupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Neusoft.FrameWork.WinForms.Controls.NeuLabel neuLabel6;
        private Neusoft.FrameWork.WinForms.Controls.NeuComboBox cmbDiagnoseApprove;
    }
}
