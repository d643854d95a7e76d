/*
 * A WinForms user control that draws a level crossing: two rail strips, two posts, two lights, two
 * barrier pictures, an indicator label and a top label showing the station text. A configuration
 * list is read once per process and handed to the base class through ConfigList. The two
 * UpdateStatusLabel overrides recolour the top label or make it blink in a colour chosen by the
 * alarm level. Double clicks on child controls are raised as the crossing's own DoubleClick.
 */
namespace RailwaySimulator.v2
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Common;
    using RailwaySimulator.CustomControls;

    /// <summary> 平交道 </summary>
    public class CrossingControl : SimulatorControl
    {
        private static readonly TimeSpan _BLINKING_INTERVAL = TimeSpan.FromSeconds(2);
        private static readonly TimeSpan _BLINKING_DURATION = TimeSpan.FromMinutes(2);
        /// <summary>
        /// Static, so every crossing instance shares the one list read in the static constructor.
        /// </summary>
        private static List<SimulatorConfiguration> _configList;
        private string _stationName;
        Panel pnlRail1;
        Panel pnlRail3;
        Panel panel13;
        Panel panel14;
        BlinkingLabel lbKm;
        PictureBox pbLight3;
        PictureBox pbLight2;
        PictureBox pbCanChan1;
        PictureBox pbCanChan2;
        Label lblIndicator;

        /// <summary>
        /// Runs once before first use of the type; if reading the file throws, the type fails to
        /// initialise and later uses of the type fail too.
        /// </summary>
        static CrossingControl()
        {
            _configList = SimulatorConfigReader.ReadConfig(@"cfg/simulator_v2.xlsx");
        }

        protected override List<SimulatorConfiguration> ConfigList
        {
            get { return _configList; }
        }

        public int StationId { get; set; }

        public string StationName
        {
            get
            {
                return this._stationName;
            }

            set
            {
                // Assigning the same name again leaves the label alone; a new name replaces the
                // designer text "Km 1098+550".
                if (this._stationName != value)
                {
                    this._stationName = value;
                    this.lbKm.Text = value;
                }
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CrossingControl()
        {
            this.InitializeComponent();
            // Only direct children present after InitializeComponent are hooked; controls added
            // later do not forward double clicks.
            foreach (Control control in this.Controls)
            {
                control.DoubleClick += this.control_DoubleClick;
            }
        }

        public async Task StopEffects()
        {
            await this.lbKm.StopBlinking();
        }

        protected override async Task UpdateStatusLabel(bool isNoConnection)
        {
            // When the connection is present nothing changes, so the label keeps its alarm colour
            // or blink.
            if (isNoConnection)
            {
                await this.lbKm.StopBlinking();
                this.lbKm.ForeColor = Color.Black;
            }
        }

        protected async override Task UpdateStatusLabel(EnumAlarmLevel highestAlarmLevel)
        {
            // Level1 blinks red, Level2 orange and Level3 gold against the label's own BackColor;
            // unlisted levels leave the label and any running blink as they are.
            switch (highestAlarmLevel)
            {
                case EnumAlarmLevel.NotAvailable:
                    await this.lbKm.StopBlinking();
                    this.lbKm.ForeColor = Color.Blue;
                    break;
                case EnumAlarmLevel.Level1:
                    await this.lbKm.StopBlinking();
                    this.lbKm.StartBlinking(this.lbKm.BackColor, Color.Red, _BLINKING_INTERVAL, _BLINKING_DURATION);
                    break;
                case EnumAlarmLevel.Level2:
                    await this.lbKm.StopBlinking();
                    this.lbKm.StartBlinking(this.lbKm.BackColor, Color.Orange, _BLINKING_INTERVAL, _BLINKING_DURATION);
                    break;
                case EnumAlarmLevel.Level3:
                    await this.lbKm.StopBlinking();
                    this.lbKm.StartBlinking(this.lbKm.BackColor, Color.Gold, _BLINKING_INTERVAL, _BLINKING_DURATION);
                    break;

            }
        }

        private void control_DoubleClick(object sender, EventArgs e)
        {
            // Passes the child's event args on, so handlers on the crossing fire whichever child
            // was double-clicked.
            this.OnDoubleClick(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.pnlRail1 = new System.Windows.Forms.Panel();
            this.pnlRail3 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.lbKm = new RailwaySimulator.CustomControls.BlinkingLabel();
            this.pbLight3 = new System.Windows.Forms.PictureBox();
            this.pbLight2 = new System.Windows.Forms.PictureBox();
            this.pbCanChan1 = new System.Windows.Forms.PictureBox();
            this.pbCanChan2 = new System.Windows.Forms.PictureBox();
            this.lblIndicator = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLight3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLight2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRail1
            // 
            this.pnlRail1.BackColor = System.Drawing.Color.Silver;
            this.pnlRail1.Location = new System.Drawing.Point(0, 47);
            this.pnlRail1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRail1.Name = "pnlRail1";
            this.pnlRail1.Size = new System.Drawing.Size(63, 5);
            this.pnlRail1.TabIndex = 21;
            // 
            // pnlRail3
            // 
            this.pnlRail3.BackColor = System.Drawing.Color.Silver;
            this.pnlRail3.Location = new System.Drawing.Point(63, 47);
            this.pnlRail3.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRail3.Name = "pnlRail3";
            this.pnlRail3.Size = new System.Drawing.Size(63, 5);
            this.pnlRail3.TabIndex = 22;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.Black;
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel13.Location = new System.Drawing.Point(41, 25);
            this.panel13.Margin = new System.Windows.Forms.Padding(0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(3, 49);
            this.panel13.TabIndex = 23;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.Black;
            this.panel14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel14.Location = new System.Drawing.Point(81, 25);
            this.panel14.Margin = new System.Windows.Forms.Padding(0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(3, 49);
            this.panel14.TabIndex = 24;
            // 
            // lbKm
            // 
            this.lbKm.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbKm.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbKm.Location = new System.Drawing.Point(0, 0);
            this.lbKm.Name = "lbKm";
            this.lbKm.Size = new System.Drawing.Size(126, 20);
            this.lbKm.TabIndex = 31;
            this.lbKm.Text = "Km 1098+550";
            this.lbKm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbLight3
            // 
            this.pbLight3.Location = new System.Drawing.Point(29, 34);
            this.pbLight3.Margin = new System.Windows.Forms.Padding(0);
            this.pbLight3.Name = "pbLight3";
            this.pbLight3.Size = new System.Drawing.Size(12, 12);
            this.pbLight3.TabIndex = 38;
            this.pbLight3.TabStop = false;
            // 
            // pbLight2
            // 
            this.pbLight2.Location = new System.Drawing.Point(84, 53);
            this.pbLight2.Margin = new System.Windows.Forms.Padding(0);
            this.pbLight2.Name = "pbLight2";
            this.pbLight2.Size = new System.Drawing.Size(12, 12);
            this.pbLight2.TabIndex = 39;
            this.pbLight2.TabStop = false;
            // 
            // pbCanChan1
            // 
            this.pbCanChan1.Location = new System.Drawing.Point(44, 24);
            this.pbCanChan1.Margin = new System.Windows.Forms.Padding(0);
            this.pbCanChan1.Name = "pbCanChan1";
            this.pbCanChan1.Size = new System.Drawing.Size(23, 23);
            this.pbCanChan1.TabIndex = 40;
            this.pbCanChan1.TabStop = false;
            // 
            // pbCanChan2
            // 
            this.pbCanChan2.Location = new System.Drawing.Point(58, 52);
            this.pbCanChan2.Margin = new System.Windows.Forms.Padding(0);
            this.pbCanChan2.Name = "pbCanChan2";
            this.pbCanChan2.Size = new System.Drawing.Size(23, 23);
            this.pbCanChan2.TabIndex = 41;
            this.pbCanChan2.TabStop = false;
            // 
            // lblIndicator
            // 
            this.lblIndicator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndicator.Location = new System.Drawing.Point(84, 24);
            this.lblIndicator.Name = "lblIndicator";
            this.lblIndicator.Size = new System.Drawing.Size(41, 23);
            this.lblIndicator.TabIndex = 42;
            this.lblIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CrossingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.lblIndicator);
            this.Controls.Add(this.pbCanChan2);
            this.Controls.Add(this.pbCanChan1);
            this.Controls.Add(this.pbLight2);
            this.Controls.Add(this.pbLight3);
            this.Controls.Add(this.lbKm);
            this.Controls.Add(this.panel14);
            this.Controls.Add(this.pnlRail3);
            this.Controls.Add(this.panel13);
            this.Controls.Add(this.pnlRail1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CrossingControl";
            this.Size = new System.Drawing.Size(126, 86);
            ((System.ComponentModel.ISupportInitialize)(this.pbLight3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLight2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanChan2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
