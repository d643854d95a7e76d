/*
 * A WinForms user control that draws one station: its name docked at the top, its kilometer marker
 * docked at the bottom, and an image in the middle between two rail strips. Setting StationName or
 * KilometerMarker stores the value and copies it into the matching label, so InitializeComponent
 * must have created the labels first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RailwaySimulator.v2
{
    /// <summary>
    /// Represents a station control in the railway simulator.
    /// </summary>
    public class StationControl : UserControl
    {
        #region Properties and fields

        /// <summary>
        /// Starts null, so the getter returns null until assigned, even though the label shows its
        /// own initial text.
        /// </summary>
        private string _stationName;

        /// <summary>
        /// Name of station.
        /// </summary>
        [Description("Name of station."), Category("Appearance")]
        public string StationName
        {
            get { return _stationName; }
            set
            {
                // An unchanged value skips the label write, so assigning null to a fresh control
                // leaves the label text as it is.
                if (_stationName != value)
                {
                    _stationName = value;
                    lblStationName.Text = value;
                }
            }
        }

        /// <summary>
        /// Marker of station on the railway line.
        /// </summary>
        private string _kilometerMarker;

        /// <summary>
        /// Marker of station on the railway line.
        /// </summary>
        [Description("Marker of station on the railway line."), Category("Appearance")]
        public string KilometerMarker
        {
            get { return _kilometerMarker; }
            set
            {
                if (_kilometerMarker != value)
                {
                    _kilometerMarker = value;
                    lblKm.Text = value;
                }
            }
        }

        private Label lblStationName;
        private Label lblKm;
        private PictureBox pbxMdkc;
        /// <summary>
        /// The two 27x5 strips at x=0 and x=99 flank the 72-pixel image at x=27, so together they
        /// span the full 126-pixel width.
        /// </summary>
        private Panel pnlRail3;
        private Panel pnlRail1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructor and Dispose

        /// <summary>
        /// Initializes a new station control.
        /// </summary>
        public StationControl()
        {
            // Runs before any property setter can run, because the setters write to labels created
            // here.
            InitializeComponent();
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped and
            // base.Dispose releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStationName = new Label();
            this.lblKm = new Label();
            this.pbxMdkc = new PictureBox();
            this.pnlRail3 = new Panel();
            this.pnlRail1 = new Panel();
            ((ISupportInitialize)(this.pbxMdkc)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStationName
            // 
            this.lblStationName.Dock = DockStyle.Top;
            this.lblStationName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblStationName.Location = new Point(0, 0);
            this.lblStationName.Name = "lblStationName";
            this.lblStationName.Size = new Size(126, 20);
            this.lblStationName.TabIndex = 32;
            this.lblStationName.Text = "Ga Vân Canh";
            this.lblStationName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblKm
            // 
            this.lblKm.Dock = DockStyle.Bottom;
            this.lblKm.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblKm.Location = new Point(0, 70);
            this.lblKm.Name = "lblKm";
            this.lblKm.Size = new Size(126, 16);
            this.lblKm.TabIndex = 36;
            this.lblKm.Text = "Km 1123+390";
            this.lblKm.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pbxMdkc
            // 
            this.pbxMdkc.Image = global::RailwaySimulator.Properties.Resources.mdkc;
            this.pbxMdkc.Location = new Point(27, 28);
            this.pbxMdkc.Name = "pbxMdkc";
            this.pbxMdkc.Size = new Size(72, 32);
            this.pbxMdkc.TabIndex = 37;
            this.pbxMdkc.TabStop = false;
            // 
            // pnlRail3
            // 
            this.pnlRail3.BackColor = Color.Silver;
            this.pnlRail3.Location = new Point(99, 47);
            this.pnlRail3.Margin = new Padding(0);
            this.pnlRail3.Name = "pnlRail3";
            this.pnlRail3.Size = new Size(27, 5);
            this.pnlRail3.TabIndex = 38;
            // 
            // pnlRail1
            // 
            this.pnlRail1.BackColor = Color.Silver;
            this.pnlRail1.Location = new Point(0, 47);
            this.pnlRail1.Margin = new Padding(0);
            this.pnlRail1.Name = "pnlRail1";
            this.pnlRail1.Size = new Size(27, 5);
            this.pnlRail1.TabIndex = 39;
            // 
            // StationControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlDark;
            this.Controls.Add(this.pnlRail1);
            this.Controls.Add(this.pnlRail3);
            this.Controls.Add(this.pbxMdkc);
            this.Controls.Add(this.lblKm);
            this.Controls.Add(this.lblStationName);
            this.Name = "StationControl";
            this.Size = new Size(126, 86);
            ((ISupportInitialize)(this.pbxMdkc)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
