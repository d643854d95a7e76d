/*
 * Shows an enlarged copy of an existing crossing control in its own window. The constructor builds
 * a large control named after the source's station and subscribes to the source's Updated event.
 * On load it copies the source's current state, and each later update is forwarded with its data
 * and times, then followed by a connection check. Closing the form unsubscribes, so the source
 * stops pushing updates into it.
 */
using RailwaySimulator.Models;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RailwaySimulator.v2
{
    public partial class FormChiTietLyTrinh : Form
    {
        CrossingControl _normalCrossing = null;
        LargeCrossingControl _largeCrossing = null;


        public FormChiTietLyTrinh(CrossingControl crossing)
        {
            this.InitializeComponent();
            this.Text = crossing.StationName;
            _largeCrossing = NewCrossingControl(crossing.StationName, crossing.StationId);
            this.Controls.Add(_largeCrossing);

            _normalCrossing = crossing;
            // Subscribing only after the large control exists means the handler always has a
            // target to update.
            _normalCrossing.Updated += normalCrossing_Updated;
        }

        private async void normalCrossing_Updated(object sender, UpdatedEventArgs e)
        {
            await _largeCrossing.Update(e.RawData, e.HappenedTime, e.ReceivedTime);

            _largeCrossing.CheckConnection();
        }

        private LargeCrossingControl NewCrossingControl(string stationName, int station_id)
        {
            var crossingControl = new LargeCrossingControl();
            // At location (1,1), a 480-pixel square ends at 481, which fits the 484x481 client
            // area.
            var _controlSize = 480;

            crossingControl.BackColor = System.Drawing.SystemColors.ControlDark;
            crossingControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            crossingControl.Location = new System.Drawing.Point(1, 1);
            crossingControl.Name = "largeCrossingControl";
            crossingControl.Size = new System.Drawing.Size(_controlSize, _controlSize);
            crossingControl.TabIndex = 0;
            crossingControl.StationId = station_id;
            crossingControl.StationName = stationName;
            return crossingControl;
        }
        private async void FormChiTietLyTrinh_Load(object sender, EventArgs e)
        {
            await _largeCrossing.CopyState(_normalCrossing);
        }

        private void FormChiTietLyTrinh_FormClosing(object sender, FormClosingEventArgs e)
        {
            _normalCrossing.Updated -= normalCrossing_Updated;
        }
    }
}
