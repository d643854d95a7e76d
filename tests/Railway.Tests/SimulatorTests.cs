/*
 * Drives the RailwaySimulator.v2 windows on the shared window thread against a RailwayApi process
 * that StandIn starts once for the whole class, with its own JSON data file. The constructor
 * points the program's process-wide settings at that process and turns off km-range filtering
 * before each test, because one test changes those settings. Tests build Form1, a CrossingControl
 * tile or a detail window, and feed tiles report strings through Update. They wait with Until or
 * Task.Delay for asynchronous loading, redraws and blinking, then check the colours, images and
 * Tags of controls found by name. Tiles with running effects are stopped with StopEffects before
 * the test ends.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RailwaySimulator.v2;
using Xunit;

namespace Railway.Tests
{
    /// <summary>
    /// The simulator, each test on a window thread of its own. The web API
    /// is the RailwayApi stand-in, started here on a data file of this class (see StandIn).
    /// </summary>
    [Collection("WinForms")]
    public class SimulatorTests : IClassFixture<SimulatorTests.StandIn>
    {
        // Reports: sequence, status code, bells and lights, barrier flags, ...
        private const string ArrivingAcLost = "1,94,________,____4_6_,0,0,0,______,245,243,250,248,246,244,0,245";
        private const string AcRestored = "2,95,________,____4_67,0,0,0,______,245,243,250,248,246,244,0,245";
        private const string TrainArriving = "3,1,123456__,____4_67,0,0,0,______,245,243,250,248,246,244,0,245";
        /// <summary>
        /// Used with Barrier1Closed to take barrier 1 from fault (status 12) to closed (status 11),
        /// as the detail-window test shows.
        /// </summary>
        private const string Barrier1Fault = "4,12,123456__,___3__67,0,0,0,12____,245,243,250,248,246,244,0,245";
        private const string Barrier1Closed = "5,11,123456__,___3_5_7,0,0,0,______,245,243,250,248,246,244,0,245";

        private readonly StandIn _api;

        public SimulatorTests(StandIn api)
        {
            _api = api;
            // Settings is the program's shared Default instance, so values left by an earlier test
            // would otherwise carry over.
            Settings["HostAddress"] = api.Url;
            Settings["IsShownByKmRange"] = false;
        }

        [Fact]
        public void Form1LaysOutTheCrossingsInOrderAndOnlyThoseInTheChosenRange()
        {
            WindowThread.Run(async () =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    // Waiting for red as well as four tiles makes sure the loaded report of
                    // station 12 (TrainArriving in the data file) has been applied, not just the
                    // layout.
                    await Until(() => Tiles(form).Count == 4 && Find(Tiles(form)[0], "pnlRail1").BackColor == Color.Red);
                    // Traced against the data file: company 1's stations come by disp_order (12
                    // with order 1, then 11 with order 2), then company 2's (21, then 22). Neither
                    // company's stations are listed in that order in the file.
                    Assert.Equal(new[] { "Km 1098+550", "Km 1101+200", "Km 212+300", "Ga Vinh" }, Tiles(form).Select(t => t.StationName));
                    Assert.Equal(new[] { 12, 11, 21, 22 }, Tiles(form).Select(t => t.StationId));
                    form.Close();
                }

                Settings["IsShownByKmRange"] = true;
                // The bounds are in metres: Km 1101+200 is 1101200 and falls inside, while 1098550
                // and 212300 fall below FromMeter.
                Settings["FromMeter"] = 1100000;
                Settings["ToMeter"] = 1200000;
                using (var form = new Form1())
                {
                    form.Show();
                    await Until(() => Tiles(form).Count > 0);
                    // A name without a chainage lies in no range.
                    Assert.Equal(new[] { "Km 1101+200" }, Tiles(form).Select(t => t.StationName));
                    form.Close();
                }
            });
        }

        [Fact]
        public void UpdateAppliesTheRulesAndBlinksOrColoursTheLabelByAlarmLevel()
        {
            WindowThread.Run(async () =>
            {
                var tile = new CrossingControl();
                var label = Find(tile, "lbKm");
                await tile.Update(ArrivingAcLost, DateTime.Now, DateTime.Now);

                // The AC-lost report makes the indicator read "AC" in red, while barrier 1 shows
                // its open picture.
                Assert.Equal("AC", Find(tile, "lblIndicator").Text);
                Assert.Equal(Color.Red, Find(tile, "lblIndicator").ForeColor);
                Assert.NotNull(((PictureBox)Find(tile, "pbCanChan1")).Image);
                Assert.Equal("open", Find(tile, "pbCanChan1").Tag);

                // AC lost is Level2: the label blinks between its back colour and orange.
                var seen = new HashSet<Color>();
                // Six samples 100 ms apart. Each colour must lie channel by channel between the
                // label's back colour and orange, and more than one distinct colour shows that it
                // keeps changing.
                for (int i = 0; i < 6; i++)
                {
                    await Task.Delay(100);
                    var c = label.ForeColor;
                    Assert.InRange(c.B, Color.Orange.B, label.BackColor.B);
                    Assert.InRange(c.R, label.BackColor.R, Color.Orange.R);
                    seen.Add(c);
                }
                Assert.True(seen.Count > 1);

                // AC restored ends the alarm: the label stops blinking, blue.
                await tile.Update(AcRestored, DateTime.Now, DateTime.Now);
                // Gives the blink time to stop before the colour is read.
                await Task.Delay(200);
                Assert.Equal(Color.Blue, label.ForeColor);
                Assert.Equal(Color.Green, Find(tile, "lblIndicator").ForeColor);
                // Stops the tile's effects so nothing keeps firing on the shared window thread
                // after this test.
                await tile.StopEffects();
            });
        }

        [Fact]
        public void CheckConnectionTurnsASilentTileOffAndAStaleReportChangesNothing()
        {
            WindowThread.Run(async () =>
            {
                var silent = new CrossingControl();
                // The third argument is twenty minutes back, so CheckConnection treats the tile as
                // silent and resets it to the neutral look.
                await silent.Update(TrainArriving, DateTime.Now, DateTime.Now.AddMinutes(-20));
                Assert.Equal(Color.Red, Find(silent, "pnlRail1").BackColor);
                silent.CheckConnection();
                Assert.Equal(Color.Silver, Find(silent, "pnlRail1").BackColor);
                Assert.Null(((PictureBox)Find(silent, "pbCanChan1")).Image);
                Assert.Equal("", Find(silent, "lblIndicator").Text);
                Assert.Equal(Color.Black, Find(silent, "lbKm").ForeColor);

                var live = new CrossingControl();
                await live.Update(TrainArriving, DateTime.Now, DateTime.Now);
                // The same report received just now leaves the tile as drawn.
                live.CheckConnection();
                Assert.Equal(Color.Red, Find(live, "pnlRail1").BackColor);

                // A report that happened over 15 minutes ago is not shown.
                var stale = new CrossingControl();
                await stale.Update(TrainArriving, DateTime.Now.AddMinutes(-20), DateTime.Now);
                // A null Tag shows the rail panel was never drawn for the stale report.
                Assert.Null(Find(stale, "pnlRail1").Tag);
            });
        }

        [Fact]
        public void TheDetailWindowMirrorsItsTileAndFollowsItsNextUpdate()
        {
            WindowThread.Run(async () =>
            {
                var tile = new CrossingControl { StationId = 12, StationName = "Km 1098+550" };
                await tile.Update(Barrier1Fault, DateTime.Now, DateTime.Now);
                using (var form = new FormChiTietLyTrinh(tile))
                {
                    form.Show();
                    // The detail window fills in asynchronously, so the test polls until barrier
                    // 1's panel turns red.
                    await Until(() => Find(form, "pnlCB1").BackColor == Color.Red);
                    Assert.Equal("Km 1098+550", form.Text);
                    // Barrier 1 fault is Level1: red, as the tile's label blinks red.
                    Assert.Equal(Color.Red, Find(form, "lbKm").ForeColor);

                    await tile.Update(Barrier1Closed, DateTime.Now, DateTime.Now);
                    // The closed report returns pnlCB1 to silver, and the label's colour follows
                    // from red to blue.
                    await Until(() => Find(form, "pnlCB1").BackColor == Color.Silver);
                    Assert.Equal(Color.Blue, Find(form, "lbKm").ForeColor);
                    form.Close();
                }
                await tile.StopEffects();
            });
        }

        [Fact]
        public void FormSelectKmRangeGivesAndTakesMetres()
        {
            WindowThread.Run(() =>
            {
                using (var form = new FormSelectKmRange())
                {
                    // Metres split into km and metres: 1098550 is km 1098 plus 550 m, and 12345 is
                    // km 12 plus 345 m. The properties read back the same totals.
                    form.FromMeter = 1098550;
                    form.ToMeter = 12345;
                    Assert.Equal(1098m, ((NumericUpDown)Find(form, "nudKm1")).Value);
                    Assert.Equal(550m, ((NumericUpDown)Find(form, "nudMeter1")).Value);
                    Assert.Equal(1098550, form.FromMeter);
                    Assert.Equal(12345, form.ToMeter);

                    // Turning on range selection enables the second km box.
                    form.IsRangeSelection = true;
                    Assert.True(form.IsRangeSelection);
                    Assert.True(Find(form, "nudKm2").Enabled);
                }
            });
        }

        #region Helpers

        /// <summary>
        /// Reached by reflection because the program's Settings class is looked up by name in its
        /// assembly rather than referenced directly.
        /// </summary>
        private static SettingsBase Settings =>
            (SettingsBase)typeof(Form1).Assembly.GetType("RailwaySimulator.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>
        /// Searches the whole control tree and takes the first match. It throws when nothing has
        /// that name.
        /// </summary>
        private static Control Find(Control parent, string name) => parent.Controls.Find(name, true)[0];

        private static List<CrossingControl> Tiles(Form1 form) => Find(form, "flpCrossings").Controls.OfType<CrossingControl>().ToList();

        /// <summary>
        /// Checks every 50 ms for up to 20 s. Awaiting the delay lets the window thread keep
        /// handling messages, so the awaited change can happen between checks.
        /// </summary>
        private static async Task Until(Func<bool> condition)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.Elapsed > TimeSpan.FromSeconds(20)) throw new TimeoutException("condition not met");
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// The RailwayApi stand-in (built by test.sh) on a free loopback port, on a data file of
        /// these tests: two companies, four stations, one recent report of Km 1098+550.
        /// </summary>
        public sealed class StandIn : IDisposable
        {
            private readonly Process _process;
            /// <summary>
            /// A unique temporary folder per fixture keeps parallel or repeated runs from sharing a
            /// data file.
            /// </summary>
            private readonly string _dir = Path.Combine(Path.GetTempPath(), "simulator-tests-" + Guid.NewGuid().ToString("N"));

            public string Url { get; }

            public StandIn()
            {
                // The program reads cfg/ and images/ from the working directory.
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                // Walks up from the output folder until it reaches the folder that holds
                // Railway.slnx, then finds the built RailwayApi from there.
                var root = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(root, "Railway.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
                var dll = Path.Combine(root, "stubs/RailwayApi/bin/Debug/net10.0/RailwayApi.dll");

                Directory.CreateDirectory(_dir);
                var data = Path.Combine(_dir, "data.json");
                // One minute back, in the sortable "s" format. This is recent enough that the
                // report is shown rather than treated as stale.
                var now = DateTime.Now.AddMinutes(-1).ToString("s");
                File.WriteAllText(data, @"{ ""companies"": [ { ""id"": 1, ""name"": ""A"" }, { ""id"": 2, ""name"": ""B"" } ],
  ""stations"": [
    { ""id"": 11, ""company_id"": 1, ""name"": ""Km 1101+200"", ""code"": ""DN1101"", ""disp_order"": 2 },
    { ""id"": 12, ""company_id"": 1, ""name"": ""Km 1098+550"", ""code"": ""DN1098"", ""disp_order"": 1 },
    { ""id"": 22, ""company_id"": 2, ""name"": ""Ga Vinh"", ""code"": ""GAVINH"", ""disp_order"": 2 },
    { ""id"": 21, ""company_id"": 2, ""name"": ""Km 212+300"", ""code"": ""DN0212"", ""disp_order"": 1 } ],
  ""users"": [],
  ""values"": [ { ""id"": 1, ""station_id"": 12, ""raw_data"": """ + TrainArriving + @""", ""happened"": """ + now + @""" } ] }");

                // Port 0 lets the operating system pick a free port. The real address is read from
                // the process's output below.
                _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls http://127.0.0.1:0 --data \"{data}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                });
                string line;
                // Reads until the listening line appears. A null line means the output ended
                // first, so the process did not start.
                while ((line = _process.StandardOutput.ReadLine()) != null && !line.Contains("Now listening on")) { }
                Assert.True(line != null, "the RailwayApi stand-in did not start: " + dll);
                Url = line.Substring(line.IndexOf("http://", StringComparison.Ordinal)).Trim();
                // Keep reading, so a full pipe never blocks the stand-in.
                Task.Run(() => _process.StandardOutput.ReadToEnd());
            }

            public void Dispose()
            {
                // Kill throws InvalidOperationException when the process has already exited.
                // Ignoring it lets the folder still be removed.
                try { _process.Kill(); } catch (InvalidOperationException) { }
                _process.Dispose();
                Directory.Delete(_dir, true);
            }
        }

        #endregion
    }
}
