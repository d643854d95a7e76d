/*
 * Drives the monitoring application's report form, file exporters, alert logic and alarm outputs.
 * Tests that need the web API run their body in a separate AppDomain whose configuration file sets
 * HostAddress to RAILWAY_API_URL, and the outcome comes back as text. The form test pumps the
 * message loop until the form's private fields, read by reflection, show the results. Exports are
 * checked by reading the written xls, xlsx, csv and pdf files back. The LyTrinh and LyTrinh2 tests
 * feed records built by Report and compare the rows and alert texts that come out.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using Common;
using Common.Extensions;
using Common.Models;
using NPOI.SS.UserModel;
using RailwayMonitoringApplication;
using RailwayMonitoringApplication.Controls;
using RailwayMonitoringApplication.Models.Events;
using Xunit;
using Station = Railway.Models.Station;
using report_value = Railway.Models.report_value;
using ValueTable = SCADA.Entities.ValueTable;

namespace Railway.Tests
{
    /// <summary>
    /// The monitoring application. The web API is the RailwayApi stand-in that
    /// test.sh starts and names in RAILWAY_API_URL; the application reads it from its HostAddress
    /// setting, set here as its App.config would set it.
    /// </summary>
    [Collection("WinForms")]
    public class MonitoringTests
    {
        /// <summary>
        /// Runs body in an AppDomain whose config file points HostAddress at the stand-in, as the
        /// application's App.config points it at 127.0.0.1:8000; a failure comes back as its text.
        /// </summary>
        private static void WithApiConfig(CrossAppDomainDelegate body)
        {
            // HostAddress is set through a temporary config file because the new AppDomain loads
            // its configuration from ConfigurationFile. The base directory is the current one, so
            // the same assemblies load.
            var url = Environment.GetEnvironmentVariable("RAILWAY_API_URL") ?? throw new InvalidOperationException("RAILWAY_API_URL is not set: run ./test.sh");
            var config = Path.GetTempFileName();
            File.WriteAllText(config, $"<configuration><appSettings><add key=\"HostAddress\" value=\"{url}\" /></appSettings></configuration>");
            var domain = AppDomain.CreateDomain("monitor", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // The delegate is handed over by SetData, and RunBody fetches it inside the new
                // domain. DoCallBack runs synchronously, so "failure" is already set when it
                // returns.
                domain.SetData("body", body);
                domain.DoCallBack(RunBody);
                var failure = (string)domain.GetData("failure");
                // A null failure passes. Otherwise the exception text from the other domain
                // becomes the assertion message.
                Assert.True(failure == null, failure);
            }
            finally
            {
                // The finally block unloads the domain and deletes the config file even when the
                // body fails.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        private static void RunBody()
        {
            // The exception is stored as a string rather than thrown, so it does not have to cross
            // the domain boundary as an object.
            try { ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))(); }
            catch (Exception e) { AppDomain.CurrentDomain.SetData("failure", e.ToString()); }
        }

        /// <summary>
        /// Only the leading fields of raw_data vary per test, and the rest is a fixed tail.
        /// received_time defaults to two seconds after happened_time.
        /// </summary>
        private static report_value Report(string raw, DateTime happened, DateTime? received = null) =>
            new report_value { station_name = "Km 1098+550", raw_data = raw + ",0,0,0,______,245,243,250,248,246,244,0,245", happened_time = happened, received_time = received ?? happened.AddSeconds(2) };

        private static string PdfText(string path)
        {
            // "-layout" keeps table columns on their lines, and "-" sends the text to standard
            // output. The output is read to the end before WaitForExit, so a full pipe cannot
            // stall the child process.
            using var p = Process.Start(new ProcessStartInfo("pdftotext", $"-layout \"{path}\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 });
            var text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        private static DataTable ReportTable()
        {
            var table = new DataTable();
            // Columns are named c0 to c4 while the captions hold the header text, so the exporters
            // must take headers from Caption. The second row's content contains a comma, which the
            // CSV has to quote.
            foreach (var caption in new[] { "Lý trình", "Nội dung", "Ngày", "Giờ", "Thời gian cảnh báo, đóng, mở cần chắn" })
                table.Columns.Add(new DataColumn("c" + table.Columns.Count) { Caption = caption });
            table.Rows.Add("Km 1098+550", "Tàu lẻ", "01/12/2026", "08:00:00", "");
            table.Rows.Add("Km 1098+550", "Điện áp cảm biến 1 lỗi, 1.2V", "01/12/2026", "08:00:20", "20");
            return table;
        }

        // The day's report of a crossing of the user, from the pages of the web API.
        [Fact]
        public void DailyReportOfACrossing() => WithApiConfig(DailyReport);

        private static void DailyReport()
        {
            // The form runs on this thread as on an application's UI thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The form's results live in private fields, so Field reads them by name through
            // reflection.
            using var form = new FormBaoCaoNgay(2, ReportType.Daily);
            T Field<T>(string name) => (T)typeof(FormBaoCaoNgay).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            form.Show();
            var stations = Field<ComboBox>("cbxStation");
            // Loading runs asynchronously on this thread's context, so the loop is pumped until
            // the form has set _eventReader. Only then is the station list read.
            Pump(() => Field<EventReader>("_eventReader") != null);
            Assert.Equal(new[] { "Km 1098+550", "Km 1101+200" }, stations.Items.Cast<StationGetModel>().Select(s => s.name));

            // The date picker carries a time of 15:00, but the rows below all show the chosen
            // date.
            Field<DateTimePicker>("dtpDate").Value = new DateTime(2026, 12, 1, 15, 0, 0);
            Field<Button>("btnGenerate").PerformClick();
            var table = Field<DataTable>("_dataTable");
            // The table fills after an asynchronous load, so pumping continues until a first row
            // appears.
            Pump(() => table.Rows.Count > 0);
            Assert.All(table.Rows.Cast<DataRow>(), r => Assert.Equal("Km 1098+550|01/12/2026", $"{r["colStationName"]}|{r["colHappenedDate"]}"));
            Assert.Equal(new[] { "Tàu lẻ|08:00:00|", "Cần chắn 1 đóng|08:00:20|20", "Cần chắn 2 đóng|08:00:25|25", "Tàu lẻ đến đường ngang|08:01:30|",
                                 "Tàu lẻ đã qua đường ngang|08:02:10|", "Chuông, đèn tắt|08:02:15|", "Cần chắn 1 mở|08:02:30|20", "Cần chắn 2 mở|08:02:35|25" },
                         table.Rows.Cast<DataRow>().Select(r => $"{r["colContent"]}|{r["colHappenedTime"]}|{r["colTimeToCome"]}"));
            var grid = Field<DataGridView>("dataGridView1");
            // The grid is bound separately, so it gets its own wait. It must show all eight rows
            // with the captions as headers.
            Pump(() => grid.Rows.Count > 0);
            Assert.Equal(8, grid.Rows.Count);
            Assert.Equal(new[] { "Lý trình", "Nội dung", "Ngày", "Giờ", "Thời gian cảnh báo, đóng, mở cần chắn" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));

            // A day with no reports empties the table.
            Field<DateTimePicker>("dtpDate").Value = new DateTime(2026, 11, 1);
            Field<Button>("btnGenerate").PerformClick();
            // The table field read earlier must be emptied in place. If the form replaced it with
            // a new table, this reference would keep its eight rows and the wait would run out.
            Pump(() => table.Rows.Count == 0);
            Assert.Empty(table.Rows);
        }

        private static void Pump(Func<bool> done)
        {
            // Waits at most 20 seconds, running pending messages every 20 ms. On timeout it
            // returns quietly, and the assertion that follows reports the failure.
            for (var end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        // Each format holds the header lines, the captions and the rows.
        [Fact]
        public void SaveAsEachFormat()
        {
            // A directory unique to this run keeps the four files apart from other runs. It is
            // deleted at the end.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "monitor-save-" + Guid.NewGuid().ToString("N"))).FullName;
            var table = ReportTable();
            var header = string.Format(RailwayMonitoringApplication.CommonInfo.HEADER_3, "Km 1098+550");
            foreach (var ext in new[] { "xls", "xlsx" })
            {
                var path = Path.Combine(dir, "report." + ext);
                if (ext == "xls") table.ToXlsFile(path, "Km 1098+550"); else table.ToXlsxFile(path, "Km 1098+550");
                // WorkbookFactory opens both the old and the new workbook format, so one check
                // serves both.
                using var workbook = WorkbookFactory.Create(path);
                var sheet = workbook.GetSheetAt(0);
                Assert.Equal(RailwayMonitoringApplication.CommonInfo.HEADER_1, sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal(header, sheet.GetRow(2).GetCell(0).StringCellValue);
                Assert.Equal("Thời gian cảnh báo, đóng, mở cần chắn", sheet.GetRow(4).GetCell(4).StringCellValue);
                Assert.Equal("Điện áp cảm biến 1 lỗi, 1.2V", sheet.GetRow(6).GetCell(1).StringCellValue);
                // Row 0 holds HEADER_1, row 2 the formatted header, row 4 the captions, and rows 5
                // and 6 the two data rows. LastRowNum is zero-based, so 6 means nothing follows
                // the last data row.
                Assert.Equal(6, sheet.LastRowNum);
            }

            var csv = Path.Combine(dir, "report.csv");
            table.ToCsvFile(csv, "Km 1098+550");
            // The file starts with the UTF-8 byte order mark.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(csv).Take(3));
            var lines = File.ReadAllLines(csv, Encoding.UTF8);
            // The layout matches the workbooks: the three header lines, a line holding one space,
            // the captions, then the rows. Fields containing a comma are wrapped in double quotes.
            Assert.Equal(new[] { RailwayMonitoringApplication.CommonInfo.HEADER_1, RailwayMonitoringApplication.CommonInfo.HEADER_2, header, " ",
                                 "Lý trình,Nội dung,Ngày,Giờ,\"Thời gian cảnh báo, đóng, mở cần chắn\"",
                                 "Km 1098+550,Tàu lẻ,01/12/2026,08:00:00,",
                                 "Km 1098+550,\"Điện áp cảm biến 1 lỗi, 1.2V\",01/12/2026,08:00:20,20" }, lines);

            var pdf = Path.Combine(dir, "report.pdf");
            table.ToPdfFile(pdf, "Km 1098+550");
            var text = PdfText(pdf);
            // The PDF is only searched for a few pieces of text, since the layout output may split
            // or space lines differently.
            Assert.Contains(header, text);
            Assert.Contains("Tàu lẻ", text);
            Assert.Contains("08:00:20", text);
            Directory.Delete(dir, true);
        }

        // A fresh LyTrinh finds the train's passing in the station's history on the web API,
        // times the barrier's opening from it, and alerts on the barrier fault that follows.
        [Fact]
        public void LyTrinhRowsAndAlertWithHistoryLookUp() => WithApiConfig(LyTrinhRowsAndAlert);

        private static void LyTrinhRowsAndAlert()
        {
            // Confirms that this domain read HostAddress from the temporary config file.
            Assert.Equal(Environment.GetEnvironmentVariable("RAILWAY_API_URL"), RailwayMonitoringApplication.CommonInfo.HOST_ADDRESS);
            var station = new Station(1, "Km 1098+550", "DN1098", "", 2);
            // Delivered a day late, so the look-up (the day before the received time) holds the passing at 08:02:10.
            var opened = Report("9,10,________,___3__67", new DateTime(2026, 12, 1, 8, 2, 30), new DateTime(2026, 12, 2, 8, 2, 32));
            var fault = Report("10,15,________,_____5_7", new DateTime(2026, 12, 1, 8, 2, 35), new DateTime(2026, 12, 2, 8, 2, 37));

            // Rows reach the list through the callback given to ProcessData. Its return value is
            // empty for both reports.
            var rows = new List<ValueTable>();
            var lyTrinh = new LyTrinh(station);
            Assert.Equal("", lyTrinh.ProcessData(opened, false, 0, rows.Add));
            Assert.Equal("", lyTrinh.ProcessData(fault, false, 0, rows.Add));
            Assert.Equal(new[] { "Cần chắn 1 mở|0|20", "Cần chắn 2 trở ngại|2|" }, rows.Select(r => $"{r.content}|{r.color}|{r.time_to_come}"));
            Assert.Equal(3, lyTrinh.statusOfTrain);

            // A second instance starts with fresh alert state. The opening raises no alert, and
            // the fault gives its text with the crossing name and happened time. Repeating the
            // same fault gives nothing, so each alert is raised once.
            var alerts = new LyTrinh(station);
            Assert.Equal("", alerts.CheckForAlerts(opened));
            Assert.Equal("Cần chắn 2 trở ngại Km 1098+550 01/12/2026 08:02:35", alerts.CheckForAlerts(fault));
            Assert.Equal("", alerts.CheckForAlerts(fault));
        }

        // LyTrinh2 alerts on a barrier closing more than 50 s after the arrival, and on faults.
        [Fact]
        public void LyTrinh2AlertTexts()
        {
            var t0 = new DateTime(2026, 12, 1, 8, 0, 0);
            var lyTrinh = new LyTrinh2(2, "Km 1098+550", 1);
            // The first report at t0 gives no text. The report 51 s later alerts, and the same
            // state one second later does not repeat the alert.
            Assert.Equal("", lyTrinh.CheckForAlerts(Report("1,1,123456__,____4_67", t0)));
            Assert.Equal("Cần chắn 1 mất trạng thái đóng", lyTrinh.CheckForAlerts(Report("2,11,123456__,____45_7", t0.AddSeconds(51))));
            Assert.Equal("", lyTrinh.CheckForAlerts(Report("2,11,123456__,____45_7", t0.AddSeconds(52))));
            Assert.Equal("Cần chắn 2 trở ngại", lyTrinh.CheckForAlerts(Report("3,15,123456__,_____5_7", t0.AddSeconds(60))));
            // Several faults in one report are joined with ";" in a single text.
            Assert.Equal("Cần chắn 2 trở ngại;Cần chắn 1 trở ngại", new LyTrinh2(3, "Km 1101+200", 1).CheckForAlerts(Report("4,8,________,_______7", t0)));
        }

        // A level's output starts on its first item and stops on its last.
        [Fact]
        public void AlarmOutputStartsAndStopsPerLevel()
        {
            var events = new List<string>();
            var output = new AlarmOutputManagement();
            output.AlarmStart += (s, e) => events.Add($"start {e.AlarmLevel} {e.ItemCode}");
            output.AlarmStop += (s, e) => events.Add($"stop {e.AlarmLevel} {e.ItemCode}");
            // Trace: the first Level1 item starts Level1, and the second adds nothing. The first
            // Level2 item starts Level2. Removing DN1098 leaves DN1101 in Level1, so no stop.
            // Removing DN1101 empties Level1, and the stop carries that last code. Level2 still
            // holds DN1101 and never stops.
            output.Add(EnumAlarmLevel.Level1, "DN1098");
            output.Add(EnumAlarmLevel.Level1, "DN1101");
            output.Add(EnumAlarmLevel.Level2, "DN1101");
            output.Remove(EnumAlarmLevel.Level1, "DN1098");
            output.Remove(EnumAlarmLevel.Level1, "DN1101");
            Assert.Equal(new[] { "start Level1 DN1098", "start Level2 DN1101", "stop Level1 DN1101" }, events);
        }

        // Report.ExportToPDF writes the grid under the headers.
        [Fact]
        public void ExportGridToPdf() => WindowThread.Run(() =>
        {
            var grid = new DataGridView();
            foreach (var caption in new[] { "Lý trình", "Nội dung" })
                grid.Columns.Add("c" + grid.Columns.Count, caption);
            grid.Rows.Add("Km 1098+550", "Cần chắn 1 trở ngại");
            var path = Path.Combine(Path.GetTempPath(), "monitor-grid-" + Guid.NewGuid().ToString("N") + ".pdf");
            // ExportToPDF takes both the grid and the stream by ref. The file is read back after
            // it returns and then deleted.
            var stream = new FileStream(path, FileMode.Create);
            RailwayMonitoringApplication.Report.ExportToPDF(ref grid, ref stream);
            var text = PdfText(path);
            File.Delete(path);
            Assert.Contains("Số liệu theo dõi hoạt động dường ngang CBTĐ Km 1098+550", text);
            Assert.Contains("Nội dung", text);
            Assert.Contains("Cần chắn 1 trở ngại", text);
        });

        // The control's text is its value in its format.
        [Fact]
        public void NumericUpDownShowsItsFormat() => WindowThread.Run(() =>
        {
            var upDown = new CustomNumericUpDown { Maximum = 1000, CustomFormat = "0.0 V" };
            // The value 23.5 in the format "0.0 V" is shown as "23.5 V".
            upDown.Value = 23.5m;
            Assert.Equal("23.5 V", upDown.Text);
        });
    }
}
