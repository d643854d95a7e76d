namespace RailwaySimulator.v2
{
    partial class FormSelectKmRange
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectKmRange));
            this.rdbSelectAll = new System.Windows.Forms.RadioButton();
            this.rdbSelectRange = new System.Windows.Forms.RadioButton();
            this.lblFromKm = new System.Windows.Forms.Label();
            this.nudKm1 = new System.Windows.Forms.NumericUpDown();
            this.lblPlusSign1 = new System.Windows.Forms.Label();
            this.nudMeter1 = new System.Windows.Forms.NumericUpDown();
            this.nudMeter2 = new System.Windows.Forms.NumericUpDown();
            this.lblPlusSign2 = new System.Windows.Forms.Label();
            this.nudKm2 = new System.Windows.Forms.NumericUpDown();
            this.lblToKm = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudKm1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMeter1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMeter2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKm2)).BeginInit();
            this.SuspendLayout();
            // 
            // rdbSelectAll
            // 
            this.rdbSelectAll.AutoSize = true;
            this.rdbSelectAll.Location = new System.Drawing.Point(84, 43);
            this.rdbSelectAll.Name = "rdbSelectAll";
            this.rdbSelectAll.Size = new System.Drawing.Size(56, 17);
            this.rdbSelectAll.TabIndex = 0;
            this.rdbSelectAll.TabStop = true;
            this.rdbSelectAll.Text = "Tất cả";
            this.rdbSelectAll.UseVisualStyleBackColor = true;
            this.rdbSelectAll.CheckedChanged += new System.EventHandler(this.rdbSelectAll_CheckedChanged);
            // 
            // rdbSelectRange
            // 
            this.rdbSelectRange.AutoSize = true;
            this.rdbSelectRange.Location = new System.Drawing.Point(84, 66);
            this.rdbSelectRange.Name = "rdbSelectRange";
            this.rdbSelectRange.Size = new System.Drawing.Size(81, 17);
            this.rdbSelectRange.TabIndex = 1;
            this.rdbSelectRange.TabStop = true;
            this.rdbSelectRange.Text = "Theo đoạn:";
            this.rdbSelectRange.UseVisualStyleBackColor = true;
            this.rdbSelectRange.CheckedChanged += new System.EventHandler(this.rdbSelectRange_CheckedChanged);
            // 
            // lblFromKm
            // 
            this.lblFromKm.AutoSize = true;
            this.lblFromKm.Location = new System.Drawing.Point(41, 97);
            this.lblFromKm.Name = "lblFromKm";
            this.lblFromKm.Size = new System.Drawing.Size(38, 13);
            this.lblFromKm.TabIndex = 2;
            this.lblFromKm.Text = "Từ Km";
            // 
            // nudKm1
            // 
            this.nudKm1.Location = new System.Drawing.Point(85, 95);
            this.nudKm1.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudKm1.Name = "nudKm1";
            this.nudKm1.Size = new System.Drawing.Size(83, 20);
            this.nudKm1.TabIndex = 3;
            // 
            // lblPlusSign1
            // 
            this.lblPlusSign1.AutoSize = true;
            this.lblPlusSign1.Location = new System.Drawing.Point(174, 97);
            this.lblPlusSign1.Name = "lblPlusSign1";
            this.lblPlusSign1.Size = new System.Drawing.Size(13, 13);
            this.lblPlusSign1.TabIndex = 4;
            this.lblPlusSign1.Text = "+";
            // 
            // nudMeter1
            // 
            this.nudMeter1.Location = new System.Drawing.Point(193, 95);
            this.nudMeter1.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMeter1.Name = "nudMeter1";
            this.nudMeter1.Size = new System.Drawing.Size(52, 20);
            this.nudMeter1.TabIndex = 5;
            // 
            // nudMeter2
            // 
            this.nudMeter2.Location = new System.Drawing.Point(193, 121);
            this.nudMeter2.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMeter2.Name = "nudMeter2";
            this.nudMeter2.Size = new System.Drawing.Size(52, 20);
            this.nudMeter2.TabIndex = 9;
            // 
            // lblPlusSign2
            // 
            this.lblPlusSign2.AutoSize = true;
            this.lblPlusSign2.Location = new System.Drawing.Point(174, 123);
            this.lblPlusSign2.Name = "lblPlusSign2";
            this.lblPlusSign2.Size = new System.Drawing.Size(13, 13);
            this.lblPlusSign2.TabIndex = 8;
            this.lblPlusSign2.Text = "+";
            // 
            // nudKm2
            // 
            this.nudKm2.Location = new System.Drawing.Point(84, 121);
            this.nudKm2.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudKm2.Name = "nudKm2";
            this.nudKm2.Size = new System.Drawing.Size(83, 20);
            this.nudKm2.TabIndex = 7;
            // 
            // lblToKm
            // 
            this.lblToKm.AutoSize = true;
            this.lblToKm.Location = new System.Drawing.Point(34, 123);
            this.lblToKm.Name = "lblToKm";
            this.lblToKm.Size = new System.Drawing.Size(45, 13);
            this.lblToKm.TabIndex = 6;
            this.lblToKm.Text = "Đến Km";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(116, 227);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(197, 227);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSelectKmRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.nudMeter2);
            this.Controls.Add(this.lblPlusSign2);
            this.Controls.Add(this.nudKm2);
            this.Controls.Add(this.lblToKm);
            this.Controls.Add(this.nudMeter1);
            this.Controls.Add(this.lblPlusSign1);
            this.Controls.Add(this.nudKm1);
            this.Controls.Add(this.lblFromKm);
            this.Controls.Add(this.rdbSelectRange);
            this.Controls.Add(this.rdbSelectAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectKmRange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chọn đoạn lý trình";
            ((System.ComponentModel.ISupportInitialize)(this.nudKm1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMeter1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMeter2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKm2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rdbSelectAll;
        private System.Windows.Forms.RadioButton rdbSelectRange;
        private System.Windows.Forms.Label lblFromKm;
        private System.Windows.Forms.NumericUpDown nudKm1;
        private System.Windows.Forms.Label lblPlusSign1;
        private System.Windows.Forms.NumericUpDown nudMeter1;
        private System.Windows.Forms.NumericUpDown nudMeter2;
        private System.Windows.Forms.Label lblPlusSign2;
        private System.Windows.Forms.NumericUpDown nudKm2;
        private System.Windows.Forms.Label lblToKm;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
