/*
 * Shows an enlarged copy of one crossing control in its own window. The constructor builds a 480
 * by 480 LargeCrossingControl with the source's station name and id, then subscribes to the
 * source's Updated event. Both that event and the form's Load copy the source's state into the
 * large control, and closing the form unsubscribes so the source stops calling into a closed form.
 */
using RailwaySimulator.Models;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RailwaySimulator
{
    public partial class FormChiTietLyTrinh : Form
    {
        CrossingControl _normalCrossing;
        LargeCrossingControl _largeCrossing;
        public FormChiTietLyTrinh(CrossingControl crossing)
        {
            this.InitializeComponent();
            this.Text = crossing.StationName;
            this._largeCrossing = this.NewCrossingControl(crossing.StationName, crossing.StationId);
            this.Controls.Add(this._largeCrossing);

            this._normalCrossing = crossing;
            // Subscribed only after the large control exists, because the handler copies straight
            // into it.
            this._normalCrossing.Updated += this.normalCrossing_Updated;
        }

        private async void normalCrossing_Updated(object sender, UpdatedEventArgs e)
        {
            await this._largeCrossing.CopyState(this._normalCrossing);
        }

        private LargeCrossingControl NewCrossingControl(string stationName, int station_id)
        {
            var crossing = new LargeCrossingControl();
            crossing.BackColor = SystemColors.Control;
            crossing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            crossing.Location = new Point(1, 1);
            crossing.Name = "bigLyTrinh";
            crossing.Size = new Size(480, 480);
            crossing.TabIndex = 0;
            crossing.StationId = station_id;
            crossing.StationName = stationName;
            return crossing;
        }

        /// <summary>
        /// Copies once on Load so the window shows the current state before any Updated event
        /// arrives.
        /// </summary>
        private async void FormChiTietLyTrinh_Load(object sender, EventArgs e)
        {
            await this._largeCrossing.CopyState(this._normalCrossing);
        }

        private void FormChiTietLyTrinh_FormClosing(object sender, FormClosingEventArgs e)
        {
            this._normalCrossing.Updated -= this.normalCrossing_Updated;
        }
    }
}
