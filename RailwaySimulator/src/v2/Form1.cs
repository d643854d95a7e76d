/*
 * Builds one tile per station of each company returned by the web API, grouped by company and
 * ordered by disp_order within each company. It then shows the tiles, all of them or only those
 * inside the saved chainage range. Each tile first replays its latest reports in time order; after
 * that, a TaskHandle polls every SEND_DELAY seconds for the shown tiles' newest reports. Those
 * reports reach their tiles by station code, and then every tile checks its connection. On close,
 * the polling task and every tile's effects are stopped together.
 */
using Common;
using Newtonsoft.Json;
using Railway.Models;
using RailwaySimulator.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RailwaySimulator.v2
{
    /// <summary>
    /// The simulator's main window: one tile per crossing of the companies on the web API, in
    /// display order, kept live by the crossings' reports.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// The chainage in a crossing's name: "Km 1098+550" gives 1098550 metres.
        /// </summary>
        private static readonly Regex _CHAINAGE = new Regex(@"Km\s*(\d+)\s*\+\s*(\d+)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Every tile in load order, shown or hidden; layoutCrossings picks the shown ones from
        /// here.
        /// </summary>
        private readonly List<CrossingControl> _crossings = new List<CrossingControl>();
        /// <summary>
        /// Keyed by station code, with a null code stored as ""; if two stations share a code, the
        /// later one replaces the earlier, and reports with that code reach only it.
        /// </summary>
        private readonly Dictionary<string, CrossingControl> _crossingsByCode = new Dictionary<string, CrossingControl>();
        /// <summary>
        /// Null until Load has replayed every tile, so FormClosing checks it before stopping.
        /// </summary>
        private TaskHandle _pollingTask;

        public Form1()
        {
            InitializeComponent();
        }

        #region Event Handling

        /// <summary>
        /// The awaits resume on the window's thread, so tiles are created, laid out and updated
        /// there; replay runs one tile after another.
        /// </summary>
        private async void Form1_Load(object sender, EventArgs e)
        {
            await loadCrossings();
            layoutCrossings();

            foreach (var crossing in _crossings)
            {
                await replayLatestData(crossing);
            }

            // Runs on the window's thread, so the tiles are only touched there.
            _pollingTask = new TaskHandle(ct => pollLatestData(), "Polling", true, TimeSpan.FromSeconds(CommonInfo.SEND_DELAY));
            _pollingTask.Start();
        }

        private async void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each Stop cancels at once, before the first await, so all are called before any
            // is awaited.
            var stopping = new List<Task>();
            if (_pollingTask != null) stopping.Add(_pollingTask.Stop());
            foreach (var crossing in _crossings)
            {
                stopping.Add(crossing.StopEffects());
            }
            await Task.WhenAll(stopping);
        }

        private void tsmiSelectKmRange_Click(object sender, EventArgs e)
        {
            using (var form = new FormSelectKmRange())
            {
                // The dialog opens with the saved filter, so it shows the last range even while
                // the filter is off.
                form.IsRangeSelection = Settings.Default.IsShownByKmRange;
                form.FromMeter = Settings.Default.FromMeter;
                form.ToMeter = Settings.Default.ToMeter;
                if (form.ShowDialog(this) != DialogResult.OK) return;

                Settings.Default.IsShownByKmRange = form.IsRangeSelection;
                // With the filter turned off, the old bounds stay saved and come back the next
                // time the dialog opens.
                if (form.IsRangeSelection)
                {
                    Settings.Default.FromMeter = form.FromMeter;
                    Settings.Default.ToMeter = form.ToMeter;
                }
                // Saves the user settings so the filter holds on the next run.
                Settings.Default.Save();
            }
            // Applies the new filter at once; polling reads flpCrossings.Controls, so from the
            // next round only the newly shown tiles are polled.
            layoutCrossings();
        }

        private void crossing_DoubleClick(object sender, EventArgs e)
        {
            // Each double-click opens a further non-modal window owned by this form for the
            // clicked tile.
            new FormChiTietLyTrinh((CrossingControl)sender).Show(this);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The companies, then each company's stations in their display order, as tiles.
        /// </summary>
        private async Task loadCrossings()
        {
            // A failed request gives an empty list, and so no tiles.
            var companies = await getAsync<Company>(CommonInfo.PATH_GETCOMPANIES) ?? new Company[0];
            var stations = new List<Station>();
            foreach (var company in companies)
            {
                // A failed request for one company skips only that company's stations.
                var ofCompany = await getAsync<Station>(string.Format(CommonInfo.PATH_GETSTATIONS, company.id));
                // Ordering is within each company only; companies keep the order the API returned.
                if (ofCompany != null) stations.AddRange(ofCompany.OrderBy(s => s.disp_order));
            }

            foreach (var station in stations)
            {
                var crossing = new CrossingControl();
                crossing.Margin = new Padding(3);
                crossing.StationId = station.id;
                crossing.StationName = station.name;
                crossing.DoubleClick += crossing_DoubleClick;
                _crossings.Add(crossing);
                // The reports name their station by its code.
                _crossingsByCode[station.code ?? ""] = crossing;
            }
        }

        /// <summary>
        /// Shows every tile, or with IsShownByKmRange only those whose chainage lies between
        /// FromMeter and ToMeter.
        /// </summary>
        private void layoutCrossings()
        {
            flpCrossings.SuspendLayout();
            flpCrossings.Controls.Clear();
            foreach (var crossing in _crossings)
            {
                if (isShown(crossing)) flpCrossings.Controls.Add(crossing);
            }
            flpCrossings.ResumeLayout();
        }

        private static bool isShown(CrossingControl crossing)
        {
            if (!Settings.Default.IsShownByKmRange) return true;

            var match = _CHAINAGE.Match(crossing.StationName ?? "");
            if (!match.Success) return false;
            // "Km 1098+550" gives 1098 * 1000 + 550 = 1098550; the digits after the plus are taken
            // as metres, so "Km 12+5" gives 12005.
            int meter = int.Parse(match.Groups[1].Value) * 1000 + int.Parse(match.Groups[2].Value);
            // Both bounds are inclusive; a FromMeter above ToMeter shows no tiles.
            return meter >= Settings.Default.FromMeter && meter <= Settings.Default.ToMeter;
        }

        private async Task replayLatestData(CrossingControl crossing)
        {
            // The reports are applied oldest first, each Update awaited before the next, so the
            // tile ends on the newest state.
            var reports = await getAsync<report_value>(string.Format(CommonInfo.PATH_GETTOPFIVELATESTDATA, crossing.StationId));
            if (reports == null) return;

            foreach (var report in reports.OrderBy(r => r.happened_time))
            {
                await crossing.Update(report.raw_data, report.happened_time, report.received_time);
            }
        }

        private async Task pollLatestData()
        {
            // Only shown tiles are requested; hidden tiles get no reports but still run
            // CheckConnection below.
            var shown = flpCrossings.Controls.OfType<CrossingControl>().ToList();
            if (shown.Count == 0) return;

            // Station ids joined by commas, for example "3,7,12".
            var stationIds = string.Join(",", shown.Select(c => c.StationId));
            var reports = await getAsync<report_value>(string.Format(CommonInfo.PATH_GETLATESTDATAFORALLSTATIONS, stationIds, CommonInfo.LOST_SIGNAL_TIME_OUT));
            // A failed request leaves the tiles as they are.
            if (reports == null) return;

            foreach (var report in reports)
            {
                // Reports are matched by station_code, not by station id.
                if (_crossingsByCode.TryGetValue(report.station_code ?? "", out var crossing))
                {
                    await crossing.Update(report.raw_data, report.happened_time, report.received_time);
                }
            }
            foreach (var crossing in _crossings)
            {
                // Runs for every tile after this round's updates, hidden tiles and tiles with no
                // new report included.
                crossing.CheckConnection();
            }
        }

        /// <summary>
        /// Calls the web API off the window's thread; null when the request failed.
        /// </summary>
        private static async Task<T[]> getAsync<T>(string path)
        {
            // Task.Run keeps the blocking request off the window's thread; the path is appended to
            // HOST_ADDRESS.
            var json = await Task.Run(() => Connection.RequestAndResponse(CommonInfo.HOST_ADDRESS + path));
            if (string.IsNullOrWhiteSpace(json)) return null;
            // Malformed JSON makes DeserializeObject throw rather than return null.
            return JsonConvert.DeserializeObject<T[]>(json);
        }

        #endregion
    }
}
