/*
 * A Windows Forms user control draws a large level crossing: two silver rail panels, six small CB
 * squares with captions, two light and two barrier picture boxes, and a bottom strip of labelled
 * boxes. Every instance shares one configuration list, which the static constructor reads once
 * from a spreadsheet file and the ConfigList override returns. The large header label shows the
 * station name, and its colour is changed by the two status overrides.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common;
using RailwaySimulator.Properties;


namespace RailwaySimulator.v2
{
    public class LargeCrossingControl : SimulatorControl
    {
        /// <summary>
        /// Shared across all instances. If reading fails inside the static constructor, the first
        /// use of the type throws a TypeInitializationException.
        /// </summary>
        private static List<SimulatorConfiguration> _configList;

        public int StationId { get; set; }
        private string _stationName;
        public string StationName
        {
            get { return _stationName; }
            set
            {
                // Only a changed value is written to the header label, so assigning the same name
                // again leaves the label untouched.
                if (_stationName != value)
                {
                    _stationName = value;
                    lbKm.Text = value;
                }
            }
        }

        /// <summary>
        /// Runs once, before the first instance is created or the type is first used, so every
        /// control reuses the same list.
        /// </summary>
        static LargeCrossingControl()
        {
            _configList = SimulatorConfigReader.ReadConfig("cfg/simulator_large_v2.xlsx");
        }

        public LargeCrossingControl()
        {
            InitializeComponent();
        }

        protected override List<SimulatorConfiguration> ConfigList
        {
            get { return _configList; }
        }

        /// <summary>
        /// Only the lost-connection case acts, turning the header black. A false argument changes
        /// nothing, so the header keeps whatever colour an alarm last set.
        /// </summary>
        protected override async Task UpdateStatusLabel(bool isNoConnection)
        {
            // Mat ket noi
            if (isNoConnection)
            {
                lbKm.ForeColor = Color.Black;
            }
        }

        protected override async Task UpdateStatusLabel(EnumAlarmLevel highestAlarmLevel)
        {
            // Any level outside the four cases matches nothing, and the header keeps its previous
            // colour.
            switch (highestAlarmLevel)
            {
                // Each level has its colour; NotAvailable, no open alarm, turns the header back to
                // blue.
                case EnumAlarmLevel.NotAvailable:
                    lbKm.ForeColor = Color.Blue;
                    break;
                case EnumAlarmLevel.Level1:
                    lbKm.ForeColor = Color.Red;
                    break;
                case EnumAlarmLevel.Level2:
                    lbKm.ForeColor = Color.Orange;
                    break;
                case EnumAlarmLevel.Level3:
                    lbKm.ForeColor = Color.Gold;
                    break;
            }
        }

        /// <summary>
        /// Designer components are released first, then the base class disposes the child controls
        /// and the handle.
        /// </summary>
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
        /// InitializeComponent never assigns this, so it stays null and Dispose skips the
        /// components call.
        /// </summary>
        private IContainer components = null;

        private void InitializeComponent()
        {
            this.lbKm = new System.Windows.Forms.Label();
            this.lbCB6 = new System.Windows.Forms.Label();
            this.lbCB5 = new System.Windows.Forms.Label();
            this.lbCB4 = new System.Windows.Forms.Label();
            this.lbCB3 = new System.Windows.Forms.Label();
            this.lbCB2 = new System.Windows.Forms.Label();
            this.lbCB1 = new System.Windows.Forms.Label();
            this.pnlCB4 = new System.Windows.Forms.Panel();
            this.pnlCB5 = new System.Windows.Forms.Panel();
            this.pnlCB6 = new System.Windows.Forms.Panel();
            this.pnlCB3 = new System.Windows.Forms.Panel();
            this.pnlCB2 = new System.Windows.Forms.Panel();
            this.pnlCB1 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.pnlRail3 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.pnlRail1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblNguonAC = new System.Windows.Forms.Label();
            this.lblNguonDC = new System.Windows.Forms.Label();
            this.lblD3 = new System.Windows.Forms.Label();
            this.lblV2 = new System.Windows.Forms.Label();
            this.lblV1 = new System.Windows.Forms.Label();
            this.lblD4 = new System.Windows.Forms.Label();
            this.lblD2 = new System.Windows.Forms.Label();
            this.lblD1 = new System.Windows.Forms.Label();
            this.lblCH2 = new System.Windows.Forms.Label();
            this.lblCH1 = new System.Windows.Forms.Label();
            this.pbCanChan2 = new System.Windows.Forms.PictureBox();
            this.pbCanChan1 = new System.Windows.Forms.PictureBox();
            this.pbLight2 = new System.Windows.Forms.PictureBox();
            this.pbLight3 = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLight2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLight3)).BeginInit();
            this.SuspendLayout();
            // 
            // lbKm
            // 
            this.lbKm.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbKm.Location = new System.Drawing.Point(3, 19);
            this.lbKm.Name = "lbKm";
            this.lbKm.Size = new System.Drawing.Size(472, 33);
            this.lbKm.TabIndex = 0;
            this.lbKm.Text = "Km ...";
            this.lbKm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbCB6
            // 
            this.lbCB6.AutoSize = true;
            this.lbCB6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCB6.Location = new System.Drawing.Point(395, 183);
            this.lbCB6.Name = "lbCB6";
            this.lbCB6.Size = new System.Drawing.Size(40, 20);
            this.lbCB6.TabIndex = 56;
            this.lbCB6.Text = "CB6";
            // 
            // lbCB5
            // 
            this.lbCB5.AutoSize = true;
            this.lbCB5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCB5.Location = new System.Drawing.Point(353, 183);
            this.lbCB5.Name = "lbCB5";
            this.lbCB5.Size = new System.Drawing.Size(40, 20);
            this.lbCB5.TabIndex = 55;
            this.lbCB5.Text = "CB5";
            // 
            // lbCB4
            // 
            this.lbCB4.AutoSize = true;
            this.lbCB4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCB4.Location = new System.Drawing.Point(284, 183);
            this.lbCB4.Name = "lbCB4";
            this.lbCB4.Size = new System.Drawing.Size(40, 20);
            this.lbCB4.TabIndex = 54;
            this.lbCB4.Text = "CB4";
            // 
            // lbCB3
            // 
            this.lbCB3.AutoSize = true;
            this.lbCB3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCB3.Location = new System.Drawing.Point(144, 277);
            this.lbCB3.Name = "lbCB3";
            this.lbCB3.Size = new System.Drawing.Size(40, 20);
            this.lbCB3.TabIndex = 53;
            this.lbCB3.Text = "CB3";
            // 
            // lbCB2
            // 
            this.lbCB2.AutoSize = true;
            this.lbCB2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCB2.Location = new System.Drawing.Point(60, 277);
            this.lbCB2.Name = "lbCB2";
            this.lbCB2.Size = new System.Drawing.Size(40, 20);
            this.lbCB2.TabIndex = 52;
            this.lbCB2.Text = "CB2";
            // 
            // lbCB1
            // 
            this.lbCB1.AutoSize = true;
            this.lbCB1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCB1.Location = new System.Drawing.Point(23, 277);
            this.lbCB1.Name = "lbCB1";
            this.lbCB1.Size = new System.Drawing.Size(40, 20);
            this.lbCB1.TabIndex = 51;
            this.lbCB1.Text = "CB1";
            // 
            // pnlCB4
            // 
            this.pnlCB4.BackColor = System.Drawing.Color.Silver;
            this.pnlCB4.Location = new System.Drawing.Point(285, 206);
            this.pnlCB4.Name = "pnlCB4";
            this.pnlCB4.Size = new System.Drawing.Size(19, 19);
            this.pnlCB4.TabIndex = 50;
            // 
            // pnlCB5
            // 
            this.pnlCB5.BackColor = System.Drawing.Color.Silver;
            this.pnlCB5.Location = new System.Drawing.Point(374, 206);
            this.pnlCB5.Name = "pnlCB5";
            this.pnlCB5.Size = new System.Drawing.Size(19, 19);
            this.pnlCB5.TabIndex = 49;
            // 
            // pnlCB6
            // 
            this.pnlCB6.BackColor = System.Drawing.Color.Silver;
            this.pnlCB6.Location = new System.Drawing.Point(399, 206);
            this.pnlCB6.Name = "pnlCB6";
            this.pnlCB6.Size = new System.Drawing.Size(19, 19);
            this.pnlCB6.TabIndex = 48;
            // 
            // pnlCB3
            // 
            this.pnlCB3.BackColor = System.Drawing.Color.Silver;
            this.pnlCB3.Location = new System.Drawing.Point(165, 255);
            this.pnlCB3.Name = "pnlCB3";
            this.pnlCB3.Size = new System.Drawing.Size(19, 19);
            this.pnlCB3.TabIndex = 47;
            // 
            // pnlCB2
            // 
            this.pnlCB2.BackColor = System.Drawing.Color.Silver;
            this.pnlCB2.Location = new System.Drawing.Point(64, 255);
            this.pnlCB2.Name = "pnlCB2";
            this.pnlCB2.Size = new System.Drawing.Size(19, 19);
            this.pnlCB2.TabIndex = 46;
            // 
            // pnlCB1
            // 
            this.pnlCB1.BackColor = System.Drawing.Color.Silver;
            this.pnlCB1.Location = new System.Drawing.Point(39, 255);
            this.pnlCB1.Name = "pnlCB1";
            this.pnlCB1.Size = new System.Drawing.Size(19, 19);
            this.pnlCB1.TabIndex = 45;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.Black;
            this.panel14.Location = new System.Drawing.Point(262, 175);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(16, 132);
            this.panel14.TabIndex = 44;
            // 
            // pnlRail3
            // 
            this.pnlRail3.BackColor = System.Drawing.Color.Silver;
            this.pnlRail3.Location = new System.Drawing.Point(234, 231);
            this.pnlRail3.Name = "pnlRail3";
            this.pnlRail3.Size = new System.Drawing.Size(207, 18);
            this.pnlRail3.TabIndex = 41;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.Black;
            this.panel13.Location = new System.Drawing.Point(190, 174);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(16, 133);
            this.panel13.TabIndex = 43;
            // 
            // pnlRail1
            // 
            this.pnlRail1.BackColor = System.Drawing.Color.Silver;
            this.pnlRail1.Location = new System.Drawing.Point(27, 231);
            this.pnlRail1.Name = "pnlRail1";
            this.pnlRail1.Size = new System.Drawing.Size(207, 18);
            this.pnlRail1.TabIndex = 40;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblNguonAC);
            this.panel2.Controls.Add(this.lblNguonDC);
            this.panel2.Controls.Add(this.lblD3);
            this.panel2.Controls.Add(this.lblV2);
            this.panel2.Controls.Add(this.lblV1);
            this.panel2.Controls.Add(this.lblD4);
            this.panel2.Controls.Add(this.lblD2);
            this.panel2.Controls.Add(this.lblD1);
            this.panel2.Controls.Add(this.lblCH2);
            this.panel2.Controls.Add(this.lblCH1);
            this.panel2.Location = new System.Drawing.Point(-1, 450);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(480, 30);
            this.panel2.TabIndex = 61;
            // 
            // lblNguonAC
            // 
            this.lblNguonAC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNguonAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNguonAC.Location = new System.Drawing.Point(435, 0);
            this.lblNguonAC.Name = "lblNguonAC";
            this.lblNguonAC.Size = new System.Drawing.Size(45, 30);
            this.lblNguonAC.TabIndex = 63;
            this.lblNguonAC.Text = "AC";
            // 
            // lblNguonDC
            // 
            this.lblNguonDC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNguonDC.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNguonDC.Location = new System.Drawing.Point(392, 0);
            this.lblNguonDC.Name = "lblNguonDC";
            this.lblNguonDC.Size = new System.Drawing.Size(44, 30);
            this.lblNguonDC.TabIndex = 16;
            this.lblNguonDC.Text = "DC";
            // 
            // lblD3
            // 
            this.lblD3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblD3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblD3.Location = new System.Drawing.Point(196, 0);
            this.lblD3.Name = "lblD3";
            this.lblD3.Size = new System.Drawing.Size(50, 30);
            this.lblD3.TabIndex = 62;
            this.lblD3.Text = "Đ3";
            // 
            // lblV2
            // 
            this.lblV2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblV2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblV2.Location = new System.Drawing.Point(343, 0);
            this.lblV2.Name = "lblV2";
            this.lblV2.Size = new System.Drawing.Size(50, 30);
            this.lblV2.TabIndex = 15;
            this.lblV2.Text = "V2";
            // 
            // lblV1
            // 
            this.lblV1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblV1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblV1.Location = new System.Drawing.Point(294, 0);
            this.lblV1.Name = "lblV1";
            this.lblV1.Size = new System.Drawing.Size(50, 30);
            this.lblV1.TabIndex = 14;
            this.lblV1.Text = "V1";
            // 
            // lblD4
            // 
            this.lblD4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblD4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblD4.Location = new System.Drawing.Point(245, 0);
            this.lblD4.Name = "lblD4";
            this.lblD4.Size = new System.Drawing.Size(50, 30);
            this.lblD4.TabIndex = 13;
            this.lblD4.Text = "Đ4";
            // 
            // lblD2
            // 
            this.lblD2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblD2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblD2.Location = new System.Drawing.Point(147, 0);
            this.lblD2.Name = "lblD2";
            this.lblD2.Size = new System.Drawing.Size(50, 30);
            this.lblD2.TabIndex = 12;
            this.lblD2.Text = "Đ2";
            // 
            // lblD1
            // 
            this.lblD1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblD1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblD1.Location = new System.Drawing.Point(98, 0);
            this.lblD1.Name = "lblD1";
            this.lblD1.Size = new System.Drawing.Size(50, 30);
            this.lblD1.TabIndex = 11;
            this.lblD1.Text = "Đ1";
            // 
            // lblCH2
            // 
            this.lblCH2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCH2.Location = new System.Drawing.Point(49, 0);
            this.lblCH2.Name = "lblCH2";
            this.lblCH2.Size = new System.Drawing.Size(50, 30);
            this.lblCH2.TabIndex = 1;
            this.lblCH2.Text = "CH2";
            // 
            // lblCH1
            // 
            this.lblCH1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCH1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCH1.Location = new System.Drawing.Point(0, 0);
            this.lblCH1.Name = "lblCH1";
            this.lblCH1.Size = new System.Drawing.Size(50, 30);
            this.lblCH1.TabIndex = 0;
            this.lblCH1.Text = "CH1";
            // 
            // pbCanChan2
            // 
            this.pbCanChan2.Location = new System.Drawing.Point(224, 256);
            this.pbCanChan2.Name = "pbCanChan2";
            this.pbCanChan2.Size = new System.Drawing.Size(38, 50);
            this.pbCanChan2.TabIndex = 60;
            this.pbCanChan2.TabStop = false;
            // 
            // pbCanChan1
            // 
            this.pbCanChan1.Location = new System.Drawing.Point(206, 175);
            this.pbCanChan1.Name = "pbCanChan1";
            this.pbCanChan1.Size = new System.Drawing.Size(38, 50);
            this.pbCanChan1.TabIndex = 59;
            this.pbCanChan1.TabStop = false;
            // 
            // pbLight2
            // 
            this.pbLight2.Image = global::RailwaySimulator.Properties.Resources.big_circle_silver;
            this.pbLight2.Location = new System.Drawing.Point(284, 255);
            this.pbLight2.Name = "pbLight2";
            this.pbLight2.Size = new System.Drawing.Size(52, 52);
            this.pbLight2.TabIndex = 58;
            this.pbLight2.TabStop = false;
            // 
            // pbLight3
            // 
            this.pbLight3.Image = global::RailwaySimulator.Properties.Resources.big_circle_silver;
            this.pbLight3.Location = new System.Drawing.Point(132, 174);
            this.pbLight3.Name = "pbLight3";
            this.pbLight3.Size = new System.Drawing.Size(52, 52);
            this.pbLight3.TabIndex = 57;
            this.pbLight3.TabStop = false;
            // 
            // LargeCrossingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pbCanChan2);
            this.Controls.Add(this.pbCanChan1);
            this.Controls.Add(this.panel14);
            this.Controls.Add(this.pbLight2);
            this.Controls.Add(this.pbLight3);
            this.Controls.Add(this.lbCB6);
            this.Controls.Add(this.lbCB5);
            this.Controls.Add(this.lbCB4);
            this.Controls.Add(this.lbCB3);
            this.Controls.Add(this.lbCB2);
            this.Controls.Add(this.lbCB1);
            this.Controls.Add(this.pnlCB4);
            this.Controls.Add(this.pnlCB5);
            this.Controls.Add(this.pnlCB6);
            this.Controls.Add(this.pnlCB3);
            this.Controls.Add(this.pnlCB2);
            this.Controls.Add(this.pnlCB1);
            this.Controls.Add(this.pnlRail3);
            this.Controls.Add(this.panel13);
            this.Controls.Add(this.pnlRail1);
            this.Controls.Add(this.lbKm);
            this.Name = "LargeCrossingControl";
            this.Size = new System.Drawing.Size(478, 478);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLight2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLight3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// The header label holds the station name and doubles as the status indicator through its
        /// foreground colour.
        /// </summary>
        private System.Windows.Forms.Label lbKm;
        private System.Windows.Forms.PictureBox pbLight2;
        private System.Windows.Forms.PictureBox pbLight3;
        private System.Windows.Forms.Label lbCB6;
        private System.Windows.Forms.Label lbCB5;
        private System.Windows.Forms.Label lbCB4;
        private System.Windows.Forms.Label lbCB3;
        private System.Windows.Forms.Label lbCB2;
        private System.Windows.Forms.Label lbCB1;
        private System.Windows.Forms.Panel pnlCB4;
        private System.Windows.Forms.Panel pnlCB5;
        private System.Windows.Forms.Panel pnlCB6;
        private System.Windows.Forms.Panel pnlCB3;
        private System.Windows.Forms.Panel pnlCB2;
        private System.Windows.Forms.Panel pnlCB1;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel pnlRail3;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel pnlRail1;
        private System.Windows.Forms.PictureBox pbCanChan2;
        private System.Windows.Forms.PictureBox pbCanChan1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblNguonDC;
        private System.Windows.Forms.Label lblD3;
        private System.Windows.Forms.Label lblV2;
        private System.Windows.Forms.Label lblV1;
        private System.Windows.Forms.Label lblD4;
        private System.Windows.Forms.Label lblD2;
        private System.Windows.Forms.Label lblD1;
        private System.Windows.Forms.Label lblCH2;
        private System.Windows.Forms.Label lblCH1;
        private System.Windows.Forms.Label lblNguonAC;
    }
}
