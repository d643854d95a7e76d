namespace RailwaySimulator
{
    partial class LyTrinh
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LyTrinh));
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblNguonAC = new System.Windows.Forms.Label();
            this.lblNguonDC = new System.Windows.Forms.Label();
            this.lblV2 = new System.Windows.Forms.Label();
            this.lblV1 = new System.Windows.Forms.Label();
            this.lblD4 = new System.Windows.Forms.Label();
            this.lblD2 = new System.Windows.Forms.Label();
            this.lblD1 = new System.Windows.Forms.Label();
            this.lblCH2 = new System.Windows.Forms.Label();
            this.lblCH1 = new System.Windows.Forms.Label();
            this.lblD3 = new System.Windows.Forms.Label();
            this.pnlRail1 = new System.Windows.Forms.Panel();
            this.pnlRail2 = new System.Windows.Forms.Panel();
            this.pnlRail3 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.pnlCB1 = new System.Windows.Forms.Panel();
            this.pnlCB2 = new System.Windows.Forms.Panel();
            this.pnlCB3 = new System.Windows.Forms.Panel();
            this.pnlCB6 = new System.Windows.Forms.Panel();
            this.pnlCB5 = new System.Windows.Forms.Panel();
            this.pnlCB4 = new System.Windows.Forms.Panel();
            this.lbKm = new System.Windows.Forms.Label();
            this.lbCB1 = new System.Windows.Forms.Label();
            this.lbCB2 = new System.Windows.Forms.Label();
            this.lbCB3 = new System.Windows.Forms.Label();
            this.lbCB4 = new System.Windows.Forms.Label();
            this.lbCB5 = new System.Windows.Forms.Label();
            this.lbCB6 = new System.Windows.Forms.Label();
            this.pbLight3 = new System.Windows.Forms.PictureBox();
            this.pbLight2 = new System.Windows.Forms.PictureBox();
            this.pbCanChan1 = new System.Windows.Forms.PictureBox();
            this.pbCanChan2 = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLight3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLight2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblNguonAC);
            this.panel2.Controls.Add(this.lblNguonDC);
            this.panel2.Controls.Add(this.lblV2);
            this.panel2.Controls.Add(this.lblV1);
            this.panel2.Controls.Add(this.lblD4);
            this.panel2.Controls.Add(this.lblD2);
            this.panel2.Controls.Add(this.lblD1);
            this.panel2.Controls.Add(this.lblCH2);
            this.panel2.Controls.Add(this.lblCH1);
            this.panel2.Location = new System.Drawing.Point(-1, 208);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(242, 14);
            this.panel2.TabIndex = 1;
            // 
            // lblNguonAC
            // 
            this.lblNguonAC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNguonAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNguonAC.Location = new System.Drawing.Point(220, 0);
            this.lblNguonAC.Name = "lblNguonAC";
            this.lblNguonAC.Size = new System.Drawing.Size(22, 14);
            this.lblNguonAC.TabIndex = 42;
            this.lblNguonAC.Text = "AC";
            // 
            // lblNguonDC
            // 
            this.lblNguonDC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNguonDC.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNguonDC.Location = new System.Drawing.Point(200, 0);
            this.lblNguonDC.Name = "lblNguonDC";
            this.lblNguonDC.Size = new System.Drawing.Size(21, 14);
            this.lblNguonDC.TabIndex = 16;
            this.lblNguonDC.Text = "DC";
            // 
            // lblV2
            // 
            this.lblV2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblV2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblV2.Location = new System.Drawing.Point(175, 0);
            this.lblV2.Name = "lblV2";
            this.lblV2.Size = new System.Drawing.Size(26, 14);
            this.lblV2.TabIndex = 15;
            this.lblV2.Text = "V2";
            // 
            // lblV1
            // 
            this.lblV1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblV1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblV1.Location = new System.Drawing.Point(150, 0);
            this.lblV1.Name = "lblV1";
            this.lblV1.Size = new System.Drawing.Size(26, 14);
            this.lblV1.TabIndex = 14;
            this.lblV1.Text = "V1";
            // 
            // lblD4
            // 
            this.lblD4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblD4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblD4.Location = new System.Drawing.Point(125, 0);
            this.lblD4.Name = "lblD4";
            this.lblD4.Size = new System.Drawing.Size(26, 14);
            this.lblD4.TabIndex = 13;
            this.lblD4.Text = "Đ4";
            // 
            // lblD2
            // 
            this.lblD2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblD2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblD2.Location = new System.Drawing.Point(75, 0);
            this.lblD2.Name = "lblD2";
            this.lblD2.Size = new System.Drawing.Size(26, 14);
            this.lblD2.TabIndex = 12;
            this.lblD2.Text = "Đ2";
            // 
            // lblD1
            // 
            this.lblD1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblD1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblD1.Location = new System.Drawing.Point(50, 0);
            this.lblD1.Name = "lblD1";
            this.lblD1.Size = new System.Drawing.Size(26, 14);
            this.lblD1.TabIndex = 11;
            this.lblD1.Text = "Đ1";
            // 
            // lblCH2
            // 
            this.lblCH2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCH2.Location = new System.Drawing.Point(25, 0);
            this.lblCH2.Name = "lblCH2";
            this.lblCH2.Size = new System.Drawing.Size(26, 14);
            this.lblCH2.TabIndex = 1;
            this.lblCH2.Text = "CH2";
            // 
            // lblCH1
            // 
            this.lblCH1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCH1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCH1.Location = new System.Drawing.Point(0, 0);
            this.lblCH1.Name = "lblCH1";
            this.lblCH1.Size = new System.Drawing.Size(26, 14);
            this.lblCH1.TabIndex = 0;
            this.lblCH1.Text = "CH1";
            // 
            // lblD3
            // 
            this.lblD3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblD3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblD3.Location = new System.Drawing.Point(99, 208);
            this.lblD3.Name = "lblD3";
            this.lblD3.Size = new System.Drawing.Size(26, 14);
            this.lblD3.TabIndex = 11;
            this.lblD3.Text = "Đ3";
            // 
            // pnlRail1
            // 
            this.pnlRail1.BackColor = System.Drawing.Color.Silver;
            this.pnlRail1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRail1.Location = new System.Drawing.Point(15, 106);
            this.pnlRail1.Name = "pnlRail1";
            this.pnlRail1.Size = new System.Drawing.Size(85, 10);
            this.pnlRail1.TabIndex = 21;
            // 
            // pnlRail2
            // 
            this.pnlRail2.BackColor = System.Drawing.Color.Silver;
            this.pnlRail2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRail2.Location = new System.Drawing.Point(92, 106);
            this.pnlRail2.Name = "pnlRail2";
            this.pnlRail2.Size = new System.Drawing.Size(55, 10);
            this.pnlRail2.TabIndex = 22;
            // 
            // pnlRail3
            // 
            this.pnlRail3.BackColor = System.Drawing.Color.Silver;
            this.pnlRail3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRail3.Location = new System.Drawing.Point(137, 106);
            this.pnlRail3.Name = "pnlRail3";
            this.pnlRail3.Size = new System.Drawing.Size(89, 10);
            this.pnlRail3.TabIndex = 22;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.Black;
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel13.Location = new System.Drawing.Point(92, 78);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(10, 67);
            this.panel13.TabIndex = 23;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.Black;
            this.panel14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel14.Location = new System.Drawing.Point(137, 78);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(10, 67);
            this.panel14.TabIndex = 24;
            // 
            // pnlCB1
            // 
            this.pnlCB1.BackColor = System.Drawing.Color.Silver;
            this.pnlCB1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCB1.Location = new System.Drawing.Point(24, 122);
            this.pnlCB1.Name = "pnlCB1";
            this.pnlCB1.Size = new System.Drawing.Size(10, 10);
            this.pnlCB1.TabIndex = 26;
            // 
            // pnlCB2
            // 
            this.pnlCB2.BackColor = System.Drawing.Color.Silver;
            this.pnlCB2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCB2.Location = new System.Drawing.Point(40, 122);
            this.pnlCB2.Name = "pnlCB2";
            this.pnlCB2.Size = new System.Drawing.Size(10, 10);
            this.pnlCB2.TabIndex = 27;
            // 
            // pnlCB3
            // 
            this.pnlCB3.BackColor = System.Drawing.Color.Silver;
            this.pnlCB3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCB3.Location = new System.Drawing.Point(76, 122);
            this.pnlCB3.Name = "pnlCB3";
            this.pnlCB3.Size = new System.Drawing.Size(10, 10);
            this.pnlCB3.TabIndex = 27;
            // 
            // pnlCB6
            // 
            this.pnlCB6.BackColor = System.Drawing.Color.Silver;
            this.pnlCB6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCB6.Location = new System.Drawing.Point(204, 90);
            this.pnlCB6.Name = "pnlCB6";
            this.pnlCB6.Size = new System.Drawing.Size(10, 10);
            this.pnlCB6.TabIndex = 28;
            // 
            // pnlCB5
            // 
            this.pnlCB5.BackColor = System.Drawing.Color.Silver;
            this.pnlCB5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCB5.Location = new System.Drawing.Point(188, 90);
            this.pnlCB5.Name = "pnlCB5";
            this.pnlCB5.Size = new System.Drawing.Size(10, 10);
            this.pnlCB5.TabIndex = 29;
            // 
            // pnlCB4
            // 
            this.pnlCB4.BackColor = System.Drawing.Color.Silver;
            this.pnlCB4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCB4.Location = new System.Drawing.Point(153, 90);
            this.pnlCB4.Name = "pnlCB4";
            this.pnlCB4.Size = new System.Drawing.Size(10, 10);
            this.pnlCB4.TabIndex = 30;
            // 
            // lbKm
            // 
            this.lbKm.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbKm.Location = new System.Drawing.Point(3, 13);
            this.lbKm.Name = "lbKm";
            this.lbKm.Size = new System.Drawing.Size(234, 17);
            this.lbKm.TabIndex = 31;
            this.lbKm.Text = "Km ...";
            this.lbKm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbCB1
            // 
            this.lbCB1.AutoSize = true;
            this.lbCB1.Location = new System.Drawing.Point(7, 135);
            this.lbCB1.Name = "lbCB1";
            this.lbCB1.Size = new System.Drawing.Size(27, 13);
            this.lbCB1.TabIndex = 32;
            this.lbCB1.Text = "CB1";
            // 
            // lbCB2
            // 
            this.lbCB2.AutoSize = true;
            this.lbCB2.Location = new System.Drawing.Point(37, 135);
            this.lbCB2.Name = "lbCB2";
            this.lbCB2.Size = new System.Drawing.Size(27, 13);
            this.lbCB2.TabIndex = 33;
            this.lbCB2.Text = "CB2";
            // 
            // lbCB3
            // 
            this.lbCB3.AutoSize = true;
            this.lbCB3.Location = new System.Drawing.Point(62, 135);
            this.lbCB3.Name = "lbCB3";
            this.lbCB3.Size = new System.Drawing.Size(27, 13);
            this.lbCB3.TabIndex = 34;
            this.lbCB3.Text = "CB3";
            // 
            // lbCB4
            // 
            this.lbCB4.AutoSize = true;
            this.lbCB4.Location = new System.Drawing.Point(150, 74);
            this.lbCB4.Name = "lbCB4";
            this.lbCB4.Size = new System.Drawing.Size(27, 13);
            this.lbCB4.TabIndex = 35;
            this.lbCB4.Text = "CB4";
            // 
            // lbCB5
            // 
            this.lbCB5.AutoSize = true;
            this.lbCB5.Location = new System.Drawing.Point(173, 74);
            this.lbCB5.Name = "lbCB5";
            this.lbCB5.Size = new System.Drawing.Size(27, 13);
            this.lbCB5.TabIndex = 36;
            this.lbCB5.Text = "CB5";
            // 
            // lbCB6
            // 
            this.lbCB6.AutoSize = true;
            this.lbCB6.Location = new System.Drawing.Point(201, 74);
            this.lbCB6.Name = "lbCB6";
            this.lbCB6.Size = new System.Drawing.Size(27, 13);
            this.lbCB6.TabIndex = 37;
            this.lbCB6.Text = "CB6";
            // 
            // pbLight3
            // 
            this.pbLight3.Image = ((System.Drawing.Image)(resources.GetObject("pbLight3.Image")));
            this.pbLight3.Location = new System.Drawing.Point(52, 66);
            this.pbLight3.Name = "pbLight3";
            this.pbLight3.Size = new System.Drawing.Size(34, 34);
            this.pbLight3.TabIndex = 38;
            this.pbLight3.TabStop = false;
            // 
            // pbLight2
            // 
            this.pbLight2.Image = ((System.Drawing.Image)(resources.GetObject("pbLight2.Image")));
            this.pbLight2.Location = new System.Drawing.Point(153, 122);
            this.pbLight2.Name = "pbLight2";
            this.pbLight2.Size = new System.Drawing.Size(34, 34);
            this.pbLight2.TabIndex = 39;
            this.pbLight2.TabStop = false;
            // 
            // pbCanChan1
            // 
            this.pbCanChan1.Location = new System.Drawing.Point(102, 78);
            this.pbCanChan1.Name = "pbCanChan1";
            this.pbCanChan1.Size = new System.Drawing.Size(21, 23);
            this.pbCanChan1.TabIndex = 40;
            this.pbCanChan1.TabStop = false;
            // 
            // pbCanChan2
            // 
            this.pbCanChan2.Location = new System.Drawing.Point(116, 122);
            this.pbCanChan2.Name = "pbCanChan2";
            this.pbCanChan2.Size = new System.Drawing.Size(21, 23);
            this.pbCanChan2.TabIndex = 41;
            this.pbCanChan2.TabStop = false;
            // 
            // LyTrinh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pbCanChan2);
            this.Controls.Add(this.pbCanChan1);
            this.Controls.Add(this.pbLight2);
            this.Controls.Add(this.pbLight3);
            this.Controls.Add(this.lbCB6);
            this.Controls.Add(this.lbCB5);
            this.Controls.Add(this.lbCB4);
            this.Controls.Add(this.lbCB3);
            this.Controls.Add(this.lbCB2);
            this.Controls.Add(this.lbCB1);
            this.Controls.Add(this.lbKm);
            this.Controls.Add(this.pnlCB4);
            this.Controls.Add(this.pnlCB5);
            this.Controls.Add(this.pnlCB6);
            this.Controls.Add(this.pnlCB3);
            this.Controls.Add(this.pnlCB2);
            this.Controls.Add(this.pnlCB1);
            this.Controls.Add(this.panel14);
            this.Controls.Add(this.pnlRail3);
            this.Controls.Add(this.panel13);
            this.Controls.Add(this.pnlRail2);
            this.Controls.Add(this.pnlRail1);
            this.Controls.Add(this.lblD3);
            this.Controls.Add(this.panel2);
            this.Name = "LyTrinh";
            this.Size = new System.Drawing.Size(240, 223);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLight3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLight2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblNguonDC;
        private System.Windows.Forms.Label lblV2;
        private System.Windows.Forms.Label lblV1;
        private System.Windows.Forms.Label lblD4;
        private System.Windows.Forms.Label lblD2;
        private System.Windows.Forms.Label lblD1;
        private System.Windows.Forms.Label lblCH2;
        private System.Windows.Forms.Label lblCH1;
        private System.Windows.Forms.Label lblD3;
        private System.Windows.Forms.Panel pnlRail1;
        private System.Windows.Forms.Panel pnlRail2;
        private System.Windows.Forms.Panel pnlRail3;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel pnlCB1;
        private System.Windows.Forms.Panel pnlCB2;
        private System.Windows.Forms.Panel pnlCB3;
        private System.Windows.Forms.Panel pnlCB6;
        private System.Windows.Forms.Panel pnlCB5;
        private System.Windows.Forms.Panel pnlCB4;
        private System.Windows.Forms.Label lbKm;
        private System.Windows.Forms.Label lbCB1;
        private System.Windows.Forms.Label lbCB2;
        private System.Windows.Forms.Label lbCB3;
        private System.Windows.Forms.Label lbCB4;
        private System.Windows.Forms.Label lbCB5;
        private System.Windows.Forms.Label lbCB6;
        private System.Windows.Forms.PictureBox pbLight3;
        private System.Windows.Forms.PictureBox pbLight2;
        private System.Windows.Forms.PictureBox pbCanChan1;
        private System.Windows.Forms.PictureBox pbCanChan2;
        private System.Windows.Forms.Label lblNguonAC;
    }
}
