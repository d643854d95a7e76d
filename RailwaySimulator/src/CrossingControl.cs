/*
 * Shows one crossing panel whose top label carries the station name and whose text color reflects
 * connection and alarm state. Configuration is read once from a spreadsheet for every instance and
 * handed to the base class through the overridden ConfigList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common;

namespace RailwaySimulator
{
    public partial class CrossingControl : SimulatorControl
    {
        /// <summary>
        /// Static, so all instances share one list, loaded by the static constructor.
        /// </summary>
        private static List<SimulatorConfiguration> _configList;
        private string _stationName;
        static CrossingControl()
        {
            // The relative path resolves against the working directory; if reading throws, the
            // type fails to initialize and no instance can be created.
            _configList = SimulatorConfigReader.ReadConfig("cfg/simulator.xlsx");
        }
        public CrossingControl()
        {
            InitializeComponent();           
        }

        protected override List<SimulatorConfiguration> ConfigList
        {
            get { return _configList; }
        }

        public int StationId { get; set; }

        public string StationName
        {
            get { return _stationName; }

            set
            {
                // Equal values skip the label write.
                if (this._stationName != value)
                {
                    this._stationName = value;
                    // Update the corresponding UI element (e.g., a label) to display the StationName
                    lbKm.Text = value;
                }
            }
        }

        protected  override async Task UpdateStatusLabel(bool isNoConnection)
        {
            // A false flag leaves the current color untouched.
            if (isNoConnection)
            {
                lbKm.ForeColor = Color.Black;
            }

        }



        protected  override async Task UpdateStatusLabel(EnumAlarmLevel highestAlarmLevel)
        {

            // Any level outside these four hits the default branch and keeps the previous color.
            switch (highestAlarmLevel)
            {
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
                default:
                    break;
            }
        }


    }
}
