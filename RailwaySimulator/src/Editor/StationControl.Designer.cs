namespace RailwaySimulator.Editor
{
    public class StationControl : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public StationControl()
        {
            InitializeComponent();
        }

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
            this.lblStationName = new System.Windows.Forms.Label();
            this.lblKm = new System.Windows.Forms.Label();
            this.pbxMdkc = new System.Windows.Forms.PictureBox();
            this.pnlRail3 = new System.Windows.Forms.Panel();
            this.pnlRail1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMdkc)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStationName
            // 
            this.lblStationName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStationName.Location = new System.Drawing.Point(0, 0);
            this.lblStationName.Name = "lblStationName";
            this.lblStationName.Size = new System.Drawing.Size(126, 20);
            this.lblStationName.TabIndex = 32;
            this.lblStationName.Text = "Ga Vân Canh";
            this.lblStationName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKm
            // 
            this.lblKm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblKm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKm.Location = new System.Drawing.Point(0, 70);
            this.lblKm.Name = "lblKm";
            this.lblKm.Size = new System.Drawing.Size(126, 16);
            this.lblKm.TabIndex = 36;
            this.lblKm.Text = "Km 1123+390";
            this.lblKm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxMdkc
            // 
            this.pbxMdkc.Image = global::RailwaySimulator.Properties.Resources.mdkc;
            this.pbxMdkc.Location = new System.Drawing.Point(27, 28);
            this.pbxMdkc.Name = "pbxMdkc";
            this.pbxMdkc.Size = new System.Drawing.Size(72, 32);
            this.pbxMdkc.TabIndex = 37;
            this.pbxMdkc.TabStop = false;
            // 
            // pnlRail3
            // 
            this.pnlRail3.BackColor = System.Drawing.Color.Silver;
            this.pnlRail3.Location = new System.Drawing.Point(99, 47);
            this.pnlRail3.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRail3.Name = "pnlRail3";
            this.pnlRail3.Size = new System.Drawing.Size(27, 5);
            this.pnlRail3.TabIndex = 38;
            // 
            // pnlRail1
            // 
            this.pnlRail1.BackColor = System.Drawing.Color.Silver;
            this.pnlRail1.Location = new System.Drawing.Point(0, 47);
            this.pnlRail1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRail1.Name = "pnlRail1";
            this.pnlRail1.Size = new System.Drawing.Size(27, 5);
            this.pnlRail1.TabIndex = 39;
            // 
            // StationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.pnlRail1);
            this.Controls.Add(this.pnlRail3);
            this.Controls.Add(this.pbxMdkc);
            this.Controls.Add(this.lblKm);
            this.Controls.Add(this.lblStationName);
            this.Name = "StationControl";
            this.Size = new System.Drawing.Size(126, 86);
            ((System.ComponentModel.ISupportInitialize)(this.pbxMdkc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblStationName;
        private System.Windows.Forms.Label lblKm;
        private System.Windows.Forms.PictureBox pbxMdkc;
        private System.Windows.Forms.Panel pnlRail3;
        private System.Windows.Forms.Panel pnlRail1;
    }
}
