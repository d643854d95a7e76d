/*
 * Builds a report of crossing events for one station over a chosen day, month or custom range,
 * shows it in a grid and saves it to a file. On load, the form fills the station list for the
 * user, creates the event reader and binds the shared DataTable to the grid through
 * bindingSource1. "Xem" turns the chosen time range into start and end times, fetches report
 * records page by page, decodes each record's raw data into events and rebuilds the table's rows.
 * "Lưu..." writes whatever rows the table holds at that moment in the format picked in the save
 * dialog.
 */
using Common;
using Common.DataAccess;
using Common.Enums;
using Common.Extensions;
using Common.Models;
using RailwayMonitoringApplication.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RailwayMonitoringApplication
{
    public partial class FormBaoCaoNgay : Form
    {
        private int _currentUserId;
        /// <summary>
        /// Stays null until the Load handler runs, and CreateEventsTable relies on it being set by
        /// then.
        /// </summary>
        private EventReader _eventReader = null;
        /// <summary>
        /// The one table shared by the binding source, the row builder and the saver; its columns
        /// are added once and only its rows are replaced.
        /// </summary>
        private DataTable _dataTable;

        public FormBaoCaoNgay(int userId, ReportType reportType)
        {
            InitializeComponent();
            // Setting Checked on the month or range button raises CheckedChanged, which enables
            // the matching pickers. Daily needs no event because the designer already checks
            // rdbDate with only dtpDate enabled, and any other value leaves it that way.
            switch (reportType)
            {
                case ReportType.Daily:
                    rdbDate.Checked = true;
                    break;
                case ReportType.Monthly:
                    rdbMonth.Checked = true;
                    break;
                case ReportType.DateRange:
                    rdbDateRange.Checked = true;
                    break;
            }
            _currentUserId = userId;
            _dataTable = new DataTable();
        }

        /// <summary>
        /// If LoadStations fails it only shows a message, so the reader and the grid binding are
        /// still set up and the combo box stays empty.
        /// </summary>
        private async void FormBaoCaoNgay_Load(object sender, EventArgs e)
        {
            await LoadStations(_currentUserId);
            _eventReader = new EventReader();
            dataGridView1.DataSource = bindingSource1;
            // The grid is bound before the columns are added, so the grid's columns exist by the
            // time the header loop in InitializeDataTable runs (Mono's grid makes none for columns
            // added after it was bound, so InitializeDataTable binds it again first).
            bindingSource1.DataSource = _dataTable;
            InitializeDataTable();
        }

        /// <summary>
        /// All three radio buttons share this handler, and switching fires it twice, once for the
        /// button being unchecked and once for the one being checked. Each run reads the current
        /// Checked states, so both runs leave the same result.
        /// </summary>
        private void rdbDateTime_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbDate.Checked)
            {
                dtpDate.Enabled = true;
                dtpMonth.Enabled = false;
                dtpStartTime.Enabled = false;
                dtpEndTime.Enabled = false;
                lblStartTime.Enabled = false;
                lblEndTime.Enabled = false;
            }
            if (rdbMonth.Checked)
            {
                dtpDate.Enabled = false;
                dtpMonth.Enabled = true;
                dtpStartTime.Enabled = false;
                dtpEndTime.Enabled = false;
                lblStartTime.Enabled = false;
                lblEndTime.Enabled = false;
            }
            if (rdbDateRange.Checked)
            {
                dtpDate.Enabled = false;
                dtpMonth.Enabled = false;
                dtpStartTime.Enabled = true;
                dtpEndTime.Enabled = true;
                lblStartTime.Enabled = true;
                lblEndTime.Enabled = true;
            }
        }

        private async void btnGenerate_Click(object sender, EventArgs e)
        {
            // With ValueMember cleared in LoadStations, SelectedValue is the whole bound item, so
            // the cast gives the station object; it is null when nothing is selected, for example
            // after the station list failed to load.
            var station = (StationGetModel)cbxStation.SelectedValue;
            if (station == null)
            {
                MessageBox.Show("Hãy chọn 1 ga.");
                return;
            }
            DateTime startTime, endTime;
            if (!GetTimeRange(out startTime, out endTime))
            {
                MessageBox.Show("Hãy chọn thời gian xuất báo cáo.");
                return;
            }
            // Nothing runs after this await in the handler. LoadData's own awaits keep the UI
            // context, so the table is still filled on the UI thread.
            await LoadData(station.id, startTime, endTime).ConfigureAwait(false);
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            var station = (StationGetModel)cbxStation.SelectedValue;
            if (station == null)
            {
                MessageBox.Show("Hãy chọn 1 đường ngang.");
                return;
            }
            SaveDataTable(station.name);
        }

        private async Task LoadStations(int userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var response = await StationApiDataAccess.GetAllOfUserAsync(userId, StationGetType.CrossingsOnly, CommonInfo.HOST_ADDRESS, cancellationToken);
            if (response.Data == null)
            {
                MessageBox.Show(this, response.Message, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Clearing ValueMember makes SelectedValue return the selected item itself, which
            // btnGenerate_Click and btnSaveAs_Click cast to StationGetModel.
            cbxStation.ValueMember = null;
            cbxStation.DisplayMember = "name";
            cbxStation.DataSource = response.Data;
        }

        /// <summary>
        /// Requests pages of 600 records, starting at page 1, for as long as the response carries a
        /// non-empty NextUrl. For example, 1,500 records come back as pages of 600, 600 and 300 and
        /// are flattened in fetch order.
        /// </summary>
        private async Task LoadData(int stationId, DateTime startTime, DateTime endTime, CancellationToken cancellationToken = default(CancellationToken))
        {
            var pages = new List<ValueReportGetModel[]>();
            int pageNumber = 1;
            int pageSize = 600;
            while (true)
            {
                var response = await ValueApiDataAccess.GetReportDataAsync(stationId, pageNumber, pageSize, startTime, endTime, CommonInfo.HOST_ADDRESS, cancellationToken);
                if (response.Data == null)
                {
                    // An error on any page returns before the table is touched, so the previous
                    // report stays on screen and the pages fetched so far are dropped.
                    MessageBox.Show(this, response.Message, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                var reportData = response.Data;
                // A missing page count, data or pagination ends the load, and the table is rebuilt
                // from the pages fetched so far: a period with no data shows an empty report.
                if (reportData.pageCount == 0 || reportData.data == null || reportData.pagination == null)
                    break;

                pages.Add(reportData.data);
                if (!string.IsNullOrEmpty(reportData.pagination.NextUrl))
                {
                    pageNumber++;
                    continue;
                }
                break;
            }
            CreateEventsTable(pages.SelectMany(x => x));
        }

        /// <summary>
        /// Gets start time and end time of selected date range.
        /// </summary>
        /// <param name="startTime">start time</param>
        /// <param name="endTime">end time</param>
        /// <returns>true if a date range is selected</returns>
        private bool GetTimeRange(out DateTime startTime, out DateTime endTime)
        {
            // Initialize return values.
            bool isDateTimeSelected = true;
            // These 1970 values are only returned together with false, when no radio button is
            // checked.
            startTime = new DateTime(1970, 1, 1);
            endTime = new DateTime(1970, 1, 1);

            // The day and month ends are one second before the next period starts. A day picked at
            // 14:20 on the 15th gives 00:00:00 to 23:59:59 on the 15th. February in a leap year
            // ends on the 29th at 23:59:59, because AddMonths lands on 1 March.
            if (rdbDate.Checked)
            {
                // Get the start time of selected date.
                startTime = dtpDate.Value.Date;
                // Get the end time of selected date.
                endTime = startTime.AddDays(1).AddSeconds(-1);
            }
            else if (rdbMonth.Checked)
            {
                // Get the start time of selected month.
                startTime = new DateTime(dtpMonth.Value.Date.Year, dtpMonth.Value.Date.Month, 1);
                // Get the end time of selected month.
                endTime = startTime.AddMonths(1).AddSeconds(-1);
            }
            else if (rdbDateRange.Checked)
            {
                // Get the start time.
                startTime = dtpStartTime.Value;
                // Get the end time.
                endTime = dtpEndTime.Value;
            }
            else
            {
                isDateTimeSelected = false;
            }

            return isDateTimeSelected;
        }

        private void InitializeDataTable()
        {
            // Every column holds preformatted text and is read-only, so the grid displays the
            // strings exactly as CreateEventsTable writes them.
            _dataTable.Columns.Add(new DataColumn("colStationName", typeof(string)) {
                Caption = "Lý trình",
                ReadOnly = true
            });
            _dataTable.Columns.Add(new DataColumn("colContent", typeof(string)) {
                Caption = "Nội dung",
                ReadOnly = true
            });
            _dataTable.Columns.Add(new DataColumn("colHappenedDate", typeof(string)) {
                Caption = "Ngày",
                ReadOnly = true
            });
            _dataTable.Columns.Add(new DataColumn("colHappenedTime", typeof(string)) {
                Caption = "Giờ",
                ReadOnly = true
            });
            _dataTable.Columns.Add(new DataColumn("colTimeToCome", typeof(string)) {
                Caption = "Thời gian cảnh báo, đóng, mở cần chắn",
                ReadOnly = true
            });
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = bindingSource1;
            // The grid names its generated columns after the table's columns, so DataPropertyName
            // finds each column's Caption to use as the header text.
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                column.HeaderText = _dataTable.Columns[column.DataPropertyName].Caption;
            }
        }

        private void CreateEventsTable(IEnumerable<ValueReportGetModel> data)
        {
            // Clear removes only the rows, so the columns and the grid headers set up at load time
            // stay in place.
            _dataTable.Clear();
            // Called before any record is read, so each report starts from the reader's reset
            // state.
            _eventReader.ResetCurrentSeqNum(true);
            foreach (var event_obj in data)
            {
                // One record's raw data can yield several events or none. Each event gets its own
                // row, but the date and time come from the record, so all events from one record
                // share them.
                foreach (var ev in _eventReader.ReadEvents(event_obj.raw_data, event_obj.happened_time))
                {
                    // A null entry produces no row.
                    if (ev == null)
                        continue;
                    var row = _dataTable.NewRow();
                    row["colStationName"] = event_obj.station_name;
                    row["colContent"] = ev.MyMessage;
                    row["colHappenedDate"] = event_obj.happened_time.ToString("dd/MM/yyyy");
                    row["colHappenedTime"] = event_obj.happened_time.ToString("HH:mm:ss");
                    row["colTimeToCome"] = ev.OccupationTimeString;
                    _dataTable.Rows.Add(row);
                }
            }
        }

        private void SaveDataTable(string stationName)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog.Filter = "Excel 97-2003 Workbook (*.xls)|*.xls" +
                                    "|Excel Workbook (*.xlsx)|*.xlsx" +
                                    "|CSV UTF-8 (Comma delimited) (*.csv)|*.csv" +
                                    "|PDF (*.pdf)|*.pdf";
            // FilterIndex is 1-based, so the dialog opens on .xlsx. The switch below reads the
            // index the user ends on to choose the exporter.
            saveFileDialog.FilterIndex = 2;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = saveFileDialog.FileName;
                if (!string.IsNullOrEmpty(filePath))
                {
                    // This is the same _dataTable the grid shows, saved as it is, even with zero
                    // rows. The station name is passed to each exporter.
                    DataTable dataTable = bindingSource1.DataSource as DataTable;
                    if (dataTable != null)
                    {
                        switch (saveFileDialog.FilterIndex)
                        {
                            case 1: dataTable.ToXlsFile(filePath, stationName); break;
                            case 2: dataTable.ToXlsxFile(filePath, stationName); break;
                            case 3: dataTable.ToCsvFile(filePath, stationName); break;
                            case 4: dataTable.ToPdfFile(filePath, stationName); break;
                        }
                        // This message shows after whichever exporter ran. An index outside 1 to 4
                        // writes nothing but still reports success.
                        MessageBox.Show(this, "Dữ liệu được lưu thành công.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, "Lưu dữ liệu thất bại.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
