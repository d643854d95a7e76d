namespace RailwayMonitoringApplication
{
    partial class FormBaoCaoNgay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBaoCaoNgay));
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.gbxDateTime = new System.Windows.Forms.GroupBox();
            this.rdbDateRange = new System.Windows.Forms.RadioButton();
            this.dtpMonth = new System.Windows.Forms.DateTimePicker();
            this.rdbMonth = new System.Windows.Forms.RadioButton();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.rdbDate = new System.Windows.Forms.RadioButton();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.gbxDataType = new System.Windows.Forms.GroupBox();
            this.cbxStation = new System.Windows.Forms.ComboBox();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbxDateTime.SuspendLayout();
            this.gbxDataType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Location = new System.Drawing.Point(12, 128);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(922, 332);
            this.panel1.TabIndex = 5;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(922, 332);
            this.dataGridView1.TabIndex = 1;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Image = global::RailwayMonitoringApplication.Properties.Resources.move_waiting_down_alternative__2_;
            this.btnSaveAs.Location = new System.Drawing.Point(794, 12);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(69, 110);
            this.btnSaveAs.TabIndex = 16;
            this.btnSaveAs.Text = "Lưu...";
            this.btnSaveAs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // gbxDateTime
            // 
            this.gbxDateTime.Controls.Add(this.rdbDateRange);
            this.gbxDateTime.Controls.Add(this.dtpMonth);
            this.gbxDateTime.Controls.Add(this.rdbMonth);
            this.gbxDateTime.Controls.Add(this.dtpDate);
            this.gbxDateTime.Controls.Add(this.rdbDate);
            this.gbxDateTime.Controls.Add(this.dtpEndTime);
            this.gbxDateTime.Controls.Add(this.lblStartTime);
            this.gbxDateTime.Controls.Add(this.lblEndTime);
            this.gbxDateTime.Controls.Add(this.dtpStartTime);
            this.gbxDateTime.Location = new System.Drawing.Point(200, 12);
            this.gbxDateTime.Name = "gbxDateTime";
            this.gbxDateTime.Size = new System.Drawing.Size(513, 110);
            this.gbxDateTime.TabIndex = 15;
            this.gbxDateTime.TabStop = false;
            this.gbxDateTime.Text = "Thời gian";
            // 
            // rdbDateRange
            // 
            this.rdbDateRange.AutoSize = true;
            this.rdbDateRange.Location = new System.Drawing.Point(6, 74);
            this.rdbDateRange.Name = "rdbDateRange";
            this.rdbDateRange.Size = new System.Drawing.Size(108, 17);
            this.rdbDateRange.TabIndex = 4;
            this.rdbDateRange.TabStop = true;
            this.rdbDateRange.Text = "Khoảng thời gian:";
            this.rdbDateRange.UseVisualStyleBackColor = true;
            this.rdbDateRange.CheckedChanged += new System.EventHandler(this.rdbDateTime_CheckedChanged);
            // 
            // dtpMonth
            // 
            this.dtpMonth.CustomFormat = "MM/yyyy";
            this.dtpMonth.Enabled = false;
            this.dtpMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpMonth.Location = new System.Drawing.Point(149, 48);
            this.dtpMonth.Name = "dtpMonth";
            this.dtpMonth.ShowUpDown = true;
            this.dtpMonth.Size = new System.Drawing.Size(151, 20);
            this.dtpMonth.TabIndex = 3;
            // 
            // rdbMonth
            // 
            this.rdbMonth.AutoSize = true;
            this.rdbMonth.Location = new System.Drawing.Point(6, 48);
            this.rdbMonth.Name = "rdbMonth";
            this.rdbMonth.Size = new System.Drawing.Size(83, 17);
            this.rdbMonth.TabIndex = 2;
            this.rdbMonth.TabStop = true;
            this.rdbMonth.Text = "Theo tháng:";
            this.rdbMonth.UseVisualStyleBackColor = true;
            this.rdbMonth.CheckedChanged += new System.EventHandler(this.rdbDateTime_CheckedChanged);
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(149, 22);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(151, 20);
            this.dtpDate.TabIndex = 1;
            // 
            // rdbDate
            // 
            this.rdbDate.AutoSize = true;
            this.rdbDate.Checked = true;
            this.rdbDate.Location = new System.Drawing.Point(6, 22);
            this.rdbDate.Name = "rdbDate";
            this.rdbDate.Size = new System.Drawing.Size(79, 17);
            this.rdbDate.TabIndex = 0;
            this.rdbDate.TabStop = true;
            this.rdbDate.Text = "Theo ngày:";
            this.rdbDate.UseVisualStyleBackColor = true;
            this.rdbDate.CheckedChanged += new System.EventHandler(this.rdbDateTime_CheckedChanged);
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtpEndTime.Enabled = false;
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(341, 74);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(151, 20);
            this.dtpEndTime.TabIndex = 3;
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Enabled = false;
            this.lblStartTime.Location = new System.Drawing.Point(120, 76);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(23, 13);
            this.lblStartTime.TabIndex = 0;
            this.lblStartTime.Text = "Từ:";
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Enabled = false;
            this.lblEndTime.Location = new System.Drawing.Point(306, 76);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(29, 13);
            this.lblEndTime.TabIndex = 2;
            this.lblEndTime.Text = "đến:";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtpStartTime.Enabled = false;
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(149, 74);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(151, 20);
            this.dtpStartTime.TabIndex = 1;
            // 
            // gbxDataType
            // 
            this.gbxDataType.Controls.Add(this.cbxStation);
            this.gbxDataType.Location = new System.Drawing.Point(12, 12);
            this.gbxDataType.Name = "gbxDataType";
            this.gbxDataType.Size = new System.Drawing.Size(182, 110);
            this.gbxDataType.TabIndex = 14;
            this.gbxDataType.TabStop = false;
            this.gbxDataType.Text = "Đường ngang";
            // 
            // cbxStation
            // 
            this.cbxStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStation.FormattingEnabled = true;
            this.cbxStation.Location = new System.Drawing.Point(6, 26);
            this.cbxStation.Name = "cbxStation";
            this.cbxStation.Size = new System.Drawing.Size(170, 21);
            this.cbxStation.TabIndex = 7;
            // 
            // btnGenerate
            // 
            this.btnGenerate.Image = global::RailwayMonitoringApplication.Properties.Resources.lookup;
            this.btnGenerate.Location = new System.Drawing.Point(719, 12);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(69, 110);
            this.btnGenerate.TabIndex = 13;
            this.btnGenerate.Text = "Xem";
            this.btnGenerate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // FormBaoCaoNgay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(946, 472);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.gbxDateTime);
            this.Controls.Add(this.gbxDataType);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormBaoCaoNgay";
            this.Text = "Báo cáo";
            this.Load += new System.EventHandler(this.FormBaoCaoNgay_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbxDateTime.ResumeLayout(false);
            this.gbxDateTime.PerformLayout();
            this.gbxDataType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.GroupBox gbxDateTime;
        private System.Windows.Forms.RadioButton rdbDateRange;
        private System.Windows.Forms.DateTimePicker dtpMonth;
        private System.Windows.Forms.RadioButton rdbMonth;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.RadioButton rdbDate;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.GroupBox gbxDataType;
        private System.Windows.Forms.ComboBox cbxStation;
        private System.Windows.Forms.Button btnGenerate;
    }
}
