using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RailwaySimulator;
using Xunit;

namespace Railway.Tests
{
    /// <summary>
    /// The simulator's classes of other versions (root LyTrinh, BigLyTrinh, CrossingControl,
    /// FormChiTietLyTrinh, CommonMethods), kept in the build but not joined to the program.
    /// </summary>
    [Collection("WinForms")]
    public class SimulatorOtherVersionTests
    {
        // Status 1 (odd train arriving); bell 1 faulty; barrier 1 closed, barrier 2 neither, AC
        // present; sensor 3 at 10.0 V (out of range); DC 21.0 V (low).
        private const string Arriving = "41,1,1_______,_____5_7,0,0,0,______,200,200,100,200,200,200,0,210";
        // Status 7 (restored); no fault, no barrier flag, no AC; DC 24.0 V.
        private const string Restored = "42,7,________,________,0,0,0,______,200,200,200,200,200,200,0,240";

        private static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Feeds a report to a LyTrinh-like panel the way its methods take it: the status code,
        /// field 3's barrier and AC flags, field 2's load faults, and the sensor and DC errors.
        /// </summary>
        private static void Show(string raw, Action<int> rail, Action<int[]> barriers, Action<int[]> load,
            Action<int[]> sensors, Action<int> dc, Action<int> ac)
        {
            string[] fields = CommonMethods.ParseRawData(raw);
            int[] flags = CommonMethods.ConvertStringToIntArray(fields[3]);
            int[] errors = CommonMethods.GetErrorSensor(fields);
            rail(Convert.ToInt32(fields[1]));
            barriers(flags);
            load(CommonMethods.ConvertStringToIntArray(fields[2]));
            sensors(errors);
            dc(errors[7]);
            ac(flags[7]);
        }

        private static void CheckPanel(UserControl panel, Action<string> show, Action<bool> active)
        {
            show(Arriving);
            Assert.Equal(new[] { Color.Red, Color.Red, Color.Green },
                new[] { "pnlRail1", "pnlRail2", "pnlRail3" }.Select(n => Find<Panel>(panel, n).BackColor));
            Assert.NotNull(Find<PictureBox>(panel, "pbCanChan1").Image);
            Assert.Null(Find<PictureBox>(panel, "pbCanChan2").Image);
            Assert.Equal(Color.Red, Find<Label>(panel, "lblCH1").ForeColor);
            Assert.Equal(Color.Green, Find<Label>(panel, "lblCH2").ForeColor);
            Assert.Equal(Color.Red, Find<Panel>(panel, "pnlCB3").BackColor);
            Assert.Equal(Color.Green, Find<Panel>(panel, "pnlCB1").BackColor);
            Assert.Equal(Color.Red, Find<Label>(panel, "lblNguonDC").ForeColor);
            Assert.Equal(Color.Green, Find<Label>(panel, "lblNguonAC").ForeColor);

            show(Restored);
            Assert.Equal(Color.Green, Find<Panel>(panel, "pnlRail1").BackColor);
            Assert.Null(Find<PictureBox>(panel, "pbCanChan1").Image);
            Assert.Equal(Color.Green, Find<Label>(panel, "lblNguonDC").ForeColor);
            Assert.Equal(Color.Red, Find<Label>(panel, "lblNguonAC").ForeColor);

            // Lost communication: back to the neutral look.
            active(false);
            Assert.Equal(Color.Silver, Find<Panel>(panel, "pnlRail1").BackColor);
            Assert.Equal(Color.Black, Find<Label>(panel, "lblNguonAC").ForeColor);
        }

        [Fact]
        public void LyTrinh_and_BigLyTrinh_show_status_barriers_load_sensors_and_supply()
        {
            WindowThread.Run(() =>
            {
                using (var small = new LyTrinh())
                {
                    CheckPanel(small, raw => Show(raw, small.UpdateRailStatus, small.UpdateCCTDStatus, small.UpdateLoadStatus,
                        small.UpdateSensorStatus, small.UpdateDCSourceStatus, small.UpdateACSourceStatus), small.UpdateLyTrinhStatus);
                }
                using (var big = new BigLyTrinh(3))
                {
                    CheckPanel(big, raw => Show(raw, big.UpdateRailStatus, big.UpdateCCTDStatus, big.UpdateLoadStatus,
                        big.UpdateSensorStatus, big.UpdateDCSourceStatus, big.UpdateACSourceStatus), big.UpdateLyTrinhStatus);
                }
            });
        }

        [Fact]
        public void CrossingControl_colours_its_label_by_alarm_level_and_the_detail_window_mirrors_it()
        {
            WindowThread.Run(async () =>
            {
                using (var tile = new CrossingControl { StationId = 3, StationName = "Km 1098+550" })
                {
                    // 12: barrier 1 fault (Level1); barrier 1 shows neither flag, barrier 2 closed.
                    await tile.Update("51,12,________,___3___7,0,0,0,______,200,200,200,200,200,200,0,240", DateTime.Now, DateTime.Now);
                    Assert.Equal(Color.Red, Find<Label>(tile, "lbKm").ForeColor);
                    Assert.Equal("fault", Find<PictureBox>(tile, "pbCanChan1").Tag);
                    Assert.Equal(Color.Green, Find<Label>(tile, "lblNguonAC").ForeColor);

                    using (var detail = new FormChiTietLyTrinh(tile))
                    {
                        detail.Show();
                        var large = detail.Controls.OfType<LargeCrossingControl>().Single();
                        Assert.Equal("Km 1098+550", detail.Text);
                        Assert.Equal("Km 1098+550", Find<Label>(large, "lbKm").Text);
                        Assert.Equal(Color.Red, Find<Label>(large, "lbKm").ForeColor);
                        Assert.Equal("fault", Find<PictureBox>(large, "pbCanChan1").Tag);

                        // 11: barrier 1 closed ends the fault; tile and detail window both follow.
                        await tile.Update("52,11,________,___3_5_7,0,0,0,______,200,200,200,200,200,200,0,240", DateTime.Now, DateTime.Now);
                        Assert.Equal(Color.Blue, Find<Label>(tile, "lbKm").ForeColor);
                        Assert.Equal(Color.Blue, Find<Label>(large, "lbKm").ForeColor);
                        Assert.Equal("closed", Find<PictureBox>(large, "pbCanChan1").Tag);
                        detail.Close();
                    }
                }
            });
        }

        [Fact]
        public void CommonMethods_parse_a_report()
        {
            string[] fields = CommonMethods.ParseRawData(" " + Arriving + "\r\n");
            Assert.Equal(16, fields.Length);
            Assert.Equal(new DateTime(2024, 12, 13, 8, 5, 9), CommonMethods.ConvertStringToDateTime("13/12/24", "08:05:09"));
            Assert.Equal(new DateTime(1970, 1, 1), CommonMethods.ConvertStringToDateTime("31/02/24", "08:05:09"));
            Assert.Equal(new[] { -1, -1, -1, -1, -1, 5, -1, 7 }, CommonMethods.ConvertStringToIntArray(fields[3]));
            // Slot i marks sensor i out of 15..1000 V, slot 7 a DC supply under 22 V; slot 6 is unused.
            Assert.Equal(new[] { -1, -1, 2, -1, -1, -1, 0, 7 }, CommonMethods.GetErrorSensor(fields));
            Assert.Equal(21.0, CommonMethods.ConvertStringToDouble(fields[15]));
            Assert.True(CommonMethods.CCTDStatus(12));
            Assert.False(CommonMethods.CCTDStatus(7));
        }
    }
}
