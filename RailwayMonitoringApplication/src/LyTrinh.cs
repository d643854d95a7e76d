/*
 * Turns each comma-separated raw report from a level-crossing station into display rows
 * (ValueTable) and an error string. It keeps per-station state between reports, so most events are
 * emitted only when they change. CheckForAlerts drops a report whose sequence number equals the
 * last one accepted, then passes it to ProcessData. ProcessData chooses its checks from the status
 * code in field 1 and from the current statusOfTrain. The checks read and update shared barrier,
 * latch, fault-array and timing fields, so reports must arrive in order and the call order inside
 * ProcessData matters. When no start time is known, FindStartTime pages through stored report
 * history over HTTP to recover it.
 */
using Newtonsoft.Json;
using Railway.Models;
using SYMEDOR.Connection.Obsolete;
using ValueTable = SCADA.Entities.ValueTable;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RailwayMonitoringApplication
{
    /// <summary>
    /// Each instance holds mutable state for one station, so it should receive only that station's
    /// reports, in the order they happened. Reports from another station would mix their barrier,
    /// latch and fault flags.
    /// </summary>
    public class LyTrinh : Station // lớp Lý trình Địa điểm trạm đường ngang
    {
        /// <summary>
        /// Train phase written by the checks: 0 after InitializeFlags, 1 on status 1 or 4, 2 on 2
        /// or 5, 3 on 3 or 6, 4 on 7 and 5 on the first 92. FindStartTime can also set 1, 3 or 4
        /// from history. ProcessData runs the sensor and DC checks only while it is 0 or 4.
        /// </summary>
        public int statusOfTrain;

        // Các cờ hiệu
        private bool cc1cotinhieu;
        /// <summary>
        /// The cc1 and cc2 fields track barriers 1 and 2. The cotinhieu flag turns true on the
        /// first report for that barrier and then stays true. The nullable mo value is true after
        /// an open report, false after a closed one, and null after an obstruction report or before
        /// any report. Together they decide whether a new barrier report differs from the stored
        /// state and must be emitted.
        /// </summary>
        private bool cc2cotinhieu;
        private bool? cc1mo;
        private bool? cc2mo;
        /// <summary>
        /// duytu, canhbao and taucham latch the status 8, 90 and 92 events so each is emitted once.
        /// Status 7, 91 and 93 clear them respectively.
        /// </summary>
        private bool duytu;
        private bool canhbao;
        private bool taucham;
        /// <summary>
        /// matxoaychieu latches AC loss and matmotchieu latches a low DC voltage. Each emits one
        /// row when the fault starts and one when it ends, instead of one on every report.
        /// </summary>
        private bool matxoaychieu;
        private bool matmotchieu;
        /// <summary>
        /// Index i is true while slot i of field 2 reports a load fault, so CheckErrorLoad emits
        /// only the transitions.
        /// </summary>
        private bool[] errorLoadBool; // 8
        /// <summary>
        /// Latches for the six sensor voltages read from fields 8 to 13; only indexes 0 to 5 of the
        /// eight are used.
        /// </summary>
        private bool[] errorSensorBool;
        /// <summary>
        /// Latches for the first six characters of field 7, checked by CheckErrorSensorActive;
        /// indexes 6 and 7 are never touched.
        /// </summary>
        private bool[] errorSensorActiveBool;

        /// <summary>
        /// Reference time for time_to_come, set on an arrival (status 1 or 4) and on a passing (3
        /// or 6). DateTime.MinValue means unknown, which makes the checks ask FindStartTime for
        /// history.
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// Sequence number of the last accepted report. IsRepeated compares the next report against
        /// this single value only.
        /// </summary>
        private int currentSeqNum;

        /// <summary>
        /// Leaves the flags at their defaults and the three fault arrays null. InitializeFlags must
        /// be called before ProcessData reaches the load or sensor checks, which index those
        /// arrays.
        /// </summary>
        public LyTrinh() : base()
        { }

        /// <summary>
        /// Copies the station's company_id, name, code, fax and id into the base Station.
        /// FindStartTime puts id into its history URLs, and CheckForAlerts appends name to the
        /// alert text.
        /// </summary>
        public LyTrinh(Station stationObj) : base(stationObj.company_id, stationObj.name, stationObj.code, stationObj.fax, stationObj.id)
        {
            // Starts from a clean state, so the first report for each barrier, latch and fault
            // slot is compared against that state.
            InitializeFlags();
        }

        /// <summary>
        /// Khởi tạo lại các cờ hiệu
        /// </summary>
        public void InitializeFlags()
        {
            // With the cotinhieu flags false and mo null, the next report for each barrier counts
            // as new whatever position it gives.
            cc1cotinhieu = false;
            cc2cotinhieu = false;
            cc1mo = null;
            cc2mo = null;
            duytu = false;
            canhbao = false;
            taucham = false;
            matxoaychieu = false;
            matmotchieu = false;

            // Eight slots each, matching the eight load characters of field 2; the two sensor
            // arrays use only six.
            errorLoadBool = new bool[8];
            errorSensorBool = new bool[8];
            errorSensorActiveBool = new bool[8];
            for (int i = 0; i < 8; i++)
            {
                errorLoadBool[i] = false;
                errorSensorBool[i] = false;
                errorSensorActiveBool[i] = false;
            }

            // new DateTime() equals DateTime.MinValue, the value every check treats as "no known
            // start time".
            startTime = new DateTime();
            statusOfTrain = 0;
            // Because of -1, the first report is accepted by IsRepeated unless its own sequence
            // number is also -1.
            currentSeqNum = -1;
        }

        /// <summary>
        /// Kiểm tra trạng thái của tàu, rào chắn
        /// </summary>
        /// <param name="value"></param>
        public string CheckForAlerts(report_value value)
        {
            string content = "";
            // An empty or null payload returns an empty string before IsRepeated runs, so neither
            // currentSeqNum nor any flag changes.
            if (string.IsNullOrEmpty(value.raw_data))
            {
                return content;
            }

            // Lấy sequence number
            if (!IsRepeated(value.raw_data))
            {
                // A duplicate report is skipped whole, so no latch is applied twice. With
                // displayFunc null, only color 2 rows from the barrier checks reach the returned
                // text. Every other check still runs for its effect on the flags.
                string errors = ProcessData(value, false, 0, null);
                if (!string.IsNullOrEmpty(errors))
                {
                    // Result is the semicolon-joined errors, a space, the station name, a space,
                    // and happened_time as day/month/year hour:minute:second. An empty string
                    // means there is nothing to alert.
                    content += string.Format("{0} {1} {2}", errors, name, value.happened_time.ToString("dd/MM/yyyy HH:mm:ss"));
                }
            }
            return content;
        }

        /// <summary>
        /// Kiểm tra dữ liệu có bị đọc bị trùng không
        /// </summary>
        /// <param name="rawData"></param>
        /// <returns></returns>
        public bool IsRepeated(string rawData)
        {
            // Only field 0 is read. A non-numeric value makes Convert.ToInt32 throw
            // FormatException, and a payload without commas gives a single token.
            string[] tokens = rawData.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            // Only the last number is kept. For the sequence 5, 5, 6, 5 the second report is
            // repeated, but the fourth is not, because 6 replaced 5.
            bool isRepeated = currentSeqNum == seqNum;
            if (!isRepeated)
            {
                // The stored number is updated as a side effect, so calling IsRepeated twice on
                // the same data returns true the second time.
                currentSeqNum = seqNum;
            }
            return isRepeated;
        }

        /// <summary>
        /// Xử lý dữ liệu đầu vào từ máy chủ
        /// </summary>
        /// <param name="record"></param>
        /// <param name="onlyErrors"></param>
        /// <param name="typeOfGetData"></param>
        /// <param name="displayFunc"></param>
        public string ProcessData(report_value record, bool onlyErrors, int typeOfGetData, Action<ValueTable> displayFunc)
        {
            string errors = "";
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            // Field 1 is the status code that chooses the branch below. A non-numeric value throws
            // here, before any check has touched a flag.
            int statusInt = Convert.ToInt32(tokens[1].Trim());

            ValueTable section = null;
            IEnumerable<ValueTable> list;

            // Codes listed in HasTrain carry train and barrier events, so barrier positions come
            // from the code itself. Every other code takes the else branch, where positions are
            // decoded from the characters of field 3.
            if (HasTrain(statusInt))
            {
                // Trạng thái hệ thống
                section = CheckStatusOfSystem(record, typeOfGetData);
                // CheckStatusOfSystem has already updated statusOfTrain and startTime even when
                // the row is not shown, because onlyErrors only suppresses display.
                if (section != null && !onlyErrors)
                {
                    if (displayFunc != null)
                    {
                        displayFunc(section);
                    }
                }

                // Kiểm tra nếu là tàu chậm
                section = CheckSlowTrainStatus(record);
                // Runs after CheckStatusOfSystem, so on a status 92 report statusOfTrain ends at 5
                // and the sensor checks below are skipped.
                if (section != null && !onlyErrors)
                {
                    if (displayFunc != null)
                    {
                        displayFunc(section);
                    }
                }

                // Trạng thái của rào chắn
                list = CheckStatusOfBarrier(record, typeOfGetData);
                // Each barrier row goes to displayFunc when one is given. Without it, only color 2
                // rows (obstruction and lost-position messages) are appended to errors, each
                // followed by a semicolon.
                foreach (var item in list)
                {
                    // Same as !onlyErrors || item.color == 2, so in errors-only mode only color 2
                    // rows pass.
                    if (!onlyErrors || (onlyErrors && item.color == 2))
                    {
                        if (displayFunc != null)
                        {
                            displayFunc(item);
                        }
                        else if (item.color == 2)
                        {
                            // Only this path feeds the returned string; with displayFunc set,
                            // errors stays empty.
                            errors += item.content + ";";
                        }
                    }
                }
            }
            else
            {
                // Thông báo của hệ thống
                section = CheckSystemAlerts(record);
                // On status 7, CheckSystemAlerts sets statusOfTrain to 4, which lets the sensor
                // and DC checks further down run within this same call.
                if (section != null && !onlyErrors)
                {
                    if (displayFunc != null)
                    {
                        displayFunc(section);
                    }
                }

                // Trạng thái của rào chắn
                list = CheckStatusOfBarrier(record);
                // Rows from the character-based overload appear only when a barrier position
                // differs from the stored one. No time_to_come is attached in this branch.
                foreach (var item in list)
                {
                    if (!onlyErrors || (onlyErrors && item.color == 2))
                    {
                        if (displayFunc != null)
                        {
                            displayFunc(item);
                        }
                        else if (item.color == 2)
                        {
                            errors += item.content + ";";
                        }
                    }
                }
            }

            //// Kiểm tra nguồn 220v
            section = CheckACSource(record);
            // The AC check runs on every report, ignores onlyErrors and never adds to errors; its
            // row reaches only displayFunc.
            if (section != null)
            {
                if (displayFunc != null)
                {
                    displayFunc(section);
                }
            }

            // Load faults are checked only on status 30, 60 or 7. A bell or lamp fault present on
            // other reports is raised only when one of these codes arrives.
            if (statusInt == 30 || statusInt == 60 || statusInt == 7) // trạng thái tàu tắt, tàu chẳn tắt, khôi phục
            {
                // Lỗi của chuông và đèn
                list = CheckErrorLoad(record);
                // Load rows go only to displayFunc. With displayFunc null, the checks still update
                // errorLoadBool.
                foreach (var item in list)
                {
                    if (displayFunc != null)
                    {
                        displayFunc(item);
                    }
                }
            }

            // Reads statusOfTrain after the checks above have changed it in this call. A status 7
            // report sets 4 and runs these checks, while an arrival (1), crossing (2), passing (3)
            // or slow-train (92) report skips them.
            if (statusOfTrain == 0 || statusOfTrain == 4) // kiểm tra cảm biến trạng thái tàu chạy bình thường hoặc sự cố
            {
                // Lỗi của cảm biến
                list = CheckErrorSensor(record);
                // Sensor, DC and sensor-activity rows go only to displayFunc, whatever onlyErrors
                // says.
                foreach (var item in list)
                {
                    if (displayFunc != null)
                    {
                        displayFunc(item);
                    }
                }

                // Kiểm tra nguồn DC
                section = CheckDCSource(record);
                // The DC check sits between the two sensor checks, so its row is displayed after
                // the voltage rows and before the activity rows.
                if (section != null)
                {
                    if (displayFunc != null)
                    {
                        displayFunc(section);
                    }
                }

                // Kiểm tra hoạt động cảm biến
                list = CheckErrorSensorActive(record);
                foreach (var item in list)
                {
                    if (displayFunc != null)
                    {
                        displayFunc(item);
                    }
                }
            }
            if (!string.IsNullOrEmpty(errors))
            {
                // Removes only the final semicolon, so "A;B;" becomes "A;B".
                errors = errors.Substring(0, errors.Length - 1);
            }
            return errors;
        }

        #region CHECK FUNCTIONS
        // Kiểm tra trạng thái: có tàu hay không
        private bool HasTrain(int statusInt)
        {
            // Codes treated as train or barrier events. Status 7, 8, 90 and 91 are absent, so
            // CheckSystemAlerts is only called for codes outside this list.
            return statusInt == 1 || statusInt == 2 || statusInt == 3 || statusInt == 30 ||
                    statusInt == 4 || statusInt == 5 || statusInt == 6 || statusInt == 60 ||
                    statusInt == 10 || statusInt == 11 || statusInt == 12 || statusInt == 109 ||
                    statusInt == 119 || statusInt == 13 || statusInt == 14 || statusInt == 15 ||
                    statusInt == 139 || statusInt == 149 || statusInt == 92 || statusInt == 93;
        }

        // Kiểm tra trạng thái hệ thống
        private ValueTable CheckStatusOfSystem(report_value record, int typeOfGetData)
        {
            ValueTable section = null;
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            int statusNum = Convert.ToInt32(tokens[1].Trim());
            // GetStatusOfSystem returns text only for 1 to 6, 30 and 60. Any other code from the
            // HasTrain list returns null here, without touching statusOfTrain or startTime.
            string status = GetStatusOfSystem(statusNum);

            if (string.IsNullOrEmpty(status))
            {
                return section;
            }

            // The default row has color 0; arrivals replace it below with an otherwise identical
            // color 4 row.
            section = new ValueTable(record.value_id, seqNum, 0, record.station_name, status, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));

            // An arrival starts the timer: startTime becomes this report's time and statusOfTrain
            // becomes 1.
            if (statusNum == 1 || statusNum == 4) // Tàu đến
            {
                section = new ValueTable(record.value_id, seqNum, 4, record.station_name, status, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                statusOfTrain = 1;
                startTime = record.happened_time;
            }
            else if (statusNum == 2 || statusNum == 5) // Tàu đến đường ngang
            {
                // Status 2 or 5 measures from the startTime left by an earlier arrival. The lookup
                // writes its phase into a local copy, so statusOfTrain stays 2 whatever history
                // holds.
                statusOfTrain = 2;
                if (startTime.Equals(DateTime.MinValue)) // Phiên bản cũ tàu đến sẽ không được tin, nên phải tìm theo logic
                {
                    var temp = statusOfTrain;
                    startTime = FindStartTime(typeOfGetData, record.happened_time, record.received_time, ref temp);
                }
                // If the history lookup also found nothing, startTime stays at DateTime.MinValue:
                // there is no arrival to measure from, and time_to_come stays empty.
                if (!startTime.Equals(DateTime.MinValue))
                {
                    // Seconds from arrival to reaching the crossing. An arrival at 10:00:00 and
                    // this report at 10:01:30 give "90".
                    var duration = record.happened_time - startTime;
                    section.time_to_come = duration.TotalSeconds.ToString();
                }
            }
            else if (statusNum == 3 || statusNum == 6) // Tàu qua đường ngang
            {
                // Passing restarts the timer, so a later barrier-open report measures the time
                // since the train passed.
                statusOfTrain = 3;
                startTime = record.happened_time;
            }

            return section;
        }

        // Kiểm tra trạng thái: tàu chậm
        private ValueTable CheckSlowTrainStatus(report_value record)
        {
            ValueTable section = null;
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            int statusNum = Convert.ToInt32(tokens[1].Trim());
            string message = "";

            // Status 92 raises the warning once with color 1 and sets statusOfTrain to 5. Further
            // 92 reports stay silent until a 93 clears taucham. Status 93 itself never produces a
            // row.
            switch (statusNum)
            {
                case 92: //tàu chậm
                    if (!taucham)
                    {
                        message = "Cảnh báo đèn vàng";
                        section = new ValueTable(record.value_id, seqNum, 1, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                        taucham = true;
                        statusOfTrain = 5;
                    }
                    break;
                case 93: // tàu thường
                    if (taucham)
                    {
                        taucham = false;
                    }
                    break;
                default:
                    break;
            }
            return section;
        }

        // Kiểm tra trạng thái: thông báo chung của hệ thống
        private ValueTable CheckSystemAlerts(report_value record)
        {
            ValueTable section = null;
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            int statusNum = Convert.ToInt32(tokens[1].Trim());
            string message = "";

            switch (statusNum)
            {
                // Status 8 is emitted once, with color 1, and stays silent until a status 7 clears
                // duytu.
                case 8: // Ấn duy tu
                    if (!duytu)
                    {
                        message = "Ấn nút duy tu";
                        section = new ValueTable(record.value_id, seqNum, 1,
                                                 record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                        duytu = true;
                    }
                    break;
                // Status 7 has no latch, so every report emits a color 4 row. It clears duytu and
                // sets statusOfTrain to 4, but leaves canhbao as it is.
                case 7: // Khôi phục hệ thống
                    message = "Khôi phục hệ thống";
                    section = new ValueTable(record.value_id, seqNum, 4, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                    duytu = false;
                    statusOfTrain = 4;
                    break;
                // Status 90 is latched in canhbao, so only the first of a run of such reports
                // appears, with color 1.
                case 90: // Ấn cảnh báo xung quanh
                    if (!canhbao)
                    {
                        message = "Ấn nút cảnh báo";
                        section = new ValueTable(record.value_id, seqNum, 1,
                                                 record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                        canhbao = true;
                    }
                    break;
                case 91: // Xoá hệ thống
                    // Status 91 emits a color 0 row only if a 90 was latched; otherwise it
                    // produces nothing.
                    if (canhbao)
                    {
                        message = "Khôi phục hệ thống";
                        section = new ValueTable(record.value_id, seqNum, 0,
                                                 record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                        canhbao = false;
                    }
                    break;
                default:
                    break;
            }
            return section;
        }

        // Kiểm tra trạng thái: trạng thái của cần chắn
        private IEnumerable<ValueTable> CheckStatusOfBarrier(report_value record, int typeOfGetData)
        {
            var list = new List<ValueTable>();
            ValueTable section = null;
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            int statusNum = Convert.ToInt32(tokens[1].Trim());
            string message = "";

            // statusNum has one value, so at most one of the blocks below runs for a report.
            if (statusNum == 14) // Chắn 2 đóng
            {
                // With no known start, history is searched and statusOfTrain itself is passed by
                // ref. The lookup can therefore change it to 1, 3 or 4 before the phase tests
                // below.
                if (startTime.Equals(DateTime.MinValue))
                {
                    startTime = FindStartTime(typeOfGetData, record.happened_time, record.received_time, ref statusOfTrain);
                }
                var duration = record.happened_time - startTime;
                // Emitted unless barrier 2 is already known to be closed. A first report, a
                // previous obstruction (null) and a previous open report all emit.
                if (!cc2cotinhieu || !cc2mo.HasValue || cc2mo.Value)
                {
                    message = "Cần chắn 2 đóng";
                    section = new ValueTable(record.value_id, seqNum, 0,
                                                record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"),
                                                record.happened_time.ToString("HH:mm:ss"));
                    // Time since arrival is attached only while the phase is 1. An arrival at
                    // 10:00:00 and a closed report at 10:00:20 give "20".
                    if (statusOfTrain == 1)
                    {
                        section.time_to_come = duration.TotalSeconds.ToString();
                    }
                    list.Add(section);
                }
                // State is stored whether or not a row was emitted, so a repeated closed report
                // stays silent.
                cc2cotinhieu = true;
                cc2mo = false;
            }

            if (statusNum == 13) // Chắn 2 mở
            {
                if (startTime.Equals(DateTime.MinValue))
                {
                    startTime = FindStartTime(typeOfGetData, record.happened_time, record.received_time, ref statusOfTrain);
                }
                var duration = record.happened_time - startTime;
                // Mirror of the closed case: emitted unless the stored state is already open.
                if (!cc2cotinhieu || !cc2mo.HasValue || !cc2mo.Value)
                {
                    message = "Cần chắn 2 mở";
                    section = new ValueTable(record.value_id, seqNum, 0,
                                                record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"),
                                                record.happened_time.ToString("HH:mm:ss"));
                    // Time since passing is attached only in phase 3, measured from the startTime
                    // set by the status 3 or 6 report.
                    if (statusOfTrain == 3)
                    {
                        section.time_to_come = duration.TotalSeconds.ToString();
                    }
                    list.Add(section);
                }
                cc2cotinhieu = true;
                cc2mo = true;
            }

            if (statusNum == 15) // Chắn 2 trở ngại
            {
                // Emitted on the first report or when the previous state was open or closed. A
                // second obstruction in a row, with mo already null after a signal, is silent.
                if (!cc2cotinhieu || cc2mo.HasValue)
                {
                    message = "Cần chắn 2 trở ngại";
                    section = new ValueTable(record.value_id, seqNum, 2,
                                                record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"),
                                                record.happened_time.ToString("HH:mm:ss"));
                    list.Add(section);
                }
                cc2cotinhieu = true;
                cc2mo = null;
            }

            // Lost-position codes carry color 2 and have no latch. Every such report emits a row
            // and leaves the cc2 state unchanged.
            if (statusNum == 139) // Mất trạng thái đóng
            {
                message = "Cần chắn 2 mất trạng thái đóng";
                section = new ValueTable(record.value_id, seqNum, 2,
                                                record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"),
                                                record.happened_time.ToString("HH:mm:ss"));
                list.Add(section);
            }

            if (statusNum == 149) // Mất trạng thái mở
            {
                message = "Cần chắn 2 mất trạng thái mở";
                section = new ValueTable(record.value_id, seqNum, 2,
                                                record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"),
                                                record.happened_time.ToString("HH:mm:ss"));
                list.Add(section);
            }

            // Barrier 1 uses the same rules as barrier 2, with codes 11, 10, 12, 109 and 119 and
            // the cc1 fields.
            if (statusNum == 11) // Chắn 1 đóng
            {
                if (startTime.Equals(DateTime.MinValue))
                {
                    startTime = FindStartTime(typeOfGetData, record.happened_time, record.received_time, ref statusOfTrain);
                }
                var duration = record.happened_time - startTime;
                if (!cc1cotinhieu || !cc1mo.HasValue || cc1mo.Value)
                {
                    message = "Cần chắn 1 đóng";
                    section = new ValueTable(record.value_id, seqNum, 0,
                                                record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"),
                                                record.happened_time.ToString("HH:mm:ss"));
                    if (statusOfTrain == 1)
                    {
                        section.time_to_come = duration.TotalSeconds.ToString();
                    }
                    list.Add(section);
                }
                cc1cotinhieu = true;
                cc1mo = false;
            }

            if (statusNum == 10) // Chắn 1 mở
            {
                if (startTime.Equals(DateTime.MinValue))
                {
                    startTime = FindStartTime(typeOfGetData, record.happened_time, record.received_time, ref statusOfTrain);
                }
                var duration = record.happened_time - startTime;
                if (!cc1cotinhieu || !cc1mo.HasValue || !cc1mo.Value)
                {
                    message = "Cần chắn 1 mở";
                    section = new ValueTable(record.value_id, seqNum, 0,
                                                record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"),
                                                record.happened_time.ToString("HH:mm:ss"));
                    if (statusOfTrain == 3)
                    {
                        section.time_to_come = duration.TotalSeconds.ToString();
                    }
                    list.Add(section);
                }
                cc1cotinhieu = true;
                cc1mo = true;
            }

            if (statusNum == 12) // Chắn 1 trở ngại
            {
                if (!cc1cotinhieu || cc1mo.HasValue)
                {
                    message = "Cần chắn 1 trở ngại";
                    section = new ValueTable(record.value_id, seqNum, 2,
                                                record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"),
                                                record.happened_time.ToString("HH:mm:ss"));
                    list.Add(section);
                }
                cc1cotinhieu = true;
                cc1mo = null;
            }

            if (statusNum == 109) // Mất trạng thái đóng
            {
                message = "Cần chắn 1 mất trạng thái đóng";
                section = new ValueTable(record.value_id, seqNum, 2,
                                                record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"),
                                                record.happened_time.ToString("HH:mm:ss"));
                list.Add(section);
            }

            if (statusNum == 119) // Mất trạng thái mở
            {
                message = "Cần chắn 1 mất trạng thái mở";
                section = new ValueTable(record.value_id, seqNum, 2, record.station_name,
                                        message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                list.Add(section);
            }

            return list;
        }

        // Kiểm tra trạng thái: trạng thái của cần chắn
        private IEnumerable<ValueTable> CheckStatusOfBarrier(report_value record)
        {
            var list = new List<ValueTable>();
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            // Field 3 is decoded one character per slot. Slots 3 and 4 give barrier 2, slots 5 and
            // 6 give barrier 1, and slot 7 is read by CheckACSource, so the field needs at least
            // eight characters.
            int[] barrier = ConvertStringToIntArray(tokens[3].Trim()); // 8 values for 8 barriers
            string message = "";

            // A slot that differs from NULL_VALUE counts as set.
            if (barrier[3] != CommonInfo.NULL_VALUE) // Chắn 2 đóng
            {
                if (!cc2cotinhieu || !cc2mo.HasValue || cc2mo.Value)
                {
                    message = "Cần chắn 2 đóng";
                    list.Add(new ValueTable(record.value_id, seqNum, 0, record.station_name, message,
                                            record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                }
                cc2cotinhieu = true;
                cc2mo = false;
            }

            // If slots 3 and 4 are both set, the closed block runs before this one, so cc2mo ends
            // true.
            if (barrier[4] != CommonInfo.NULL_VALUE) // Chắn 2 mở
            {
                if (!cc2cotinhieu || !cc2mo.HasValue || !cc2mo.Value)
                {
                    message = "Cần chắn 2 mở";
                    list.Add(new ValueTable(record.value_id, seqNum, 0, record.station_name, message, 
                                            record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                }
                cc2cotinhieu = true;
                cc2mo = true;
            }

            // Neither slot set is read as an obstruction, emitted with color 2 unless the previous
            // state was already null after a signal.
            if (barrier[3] == CommonInfo.NULL_VALUE && barrier[4] == CommonInfo.NULL_VALUE) // Chắn 2 trở ngại
            {
                if (!cc2cotinhieu || cc2mo.HasValue)
                {
                    message = "Cần chắn 2 trở ngại";
                    list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, 
                                            record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                }
                cc2cotinhieu = true;
                cc2mo = null;
            }

            // Barrier 1 repeats the barrier 2 logic on slots 5 and 6 with the cc1 fields.
            if (barrier[5] != CommonInfo.NULL_VALUE) // Chắn 1 đóng
            {
                if (!cc1cotinhieu || !cc1mo.HasValue || cc1mo.Value)
                {
                    message = "Cần chắn 1 đóng";
                    list.Add(new ValueTable(record.value_id, seqNum, 0, record.station_name, message, 
                                            record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                }
                cc1cotinhieu = true;
                cc1mo = false;
            }

            if (barrier[6] != CommonInfo.NULL_VALUE) // Chắn 1 mở
            {
                if (!cc1cotinhieu || !cc1mo.HasValue || !cc1mo.Value)
                {
                    message = "Cần chắn 1 mở";
                    list.Add(new ValueTable(record.value_id, seqNum, 0, record.station_name, message, 
                                            record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                }
                cc1cotinhieu = true;
                cc1mo = true;
            }

            if (barrier[5] == CommonInfo.NULL_VALUE && barrier[6] == CommonInfo.NULL_VALUE) // Chắn 1 trở ngại
            {
                if (!cc1cotinhieu || cc1mo.HasValue)
                {
                    message = "Cần chắn 1 trở ngại";
                    list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                }
                cc1cotinhieu = true;
                cc1mo = null;
            }

            return list;
        }

        // Kiểm tra trạng thái: lỗi của chuông và đèn
        private IEnumerable<ValueTable> CheckErrorLoad(report_value record)
        {
            var list = new List<ValueTable>();
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            // Field 2 holds one character per load. Slots 0 and 1 are the Chuông entries, 2 to 5
            // Đèn đỏ, and 6 and 7 Đèn vàng, as the messages below name them.
            int[] errorLoad = ConvertStringToIntArray(tokens[2].Trim()); // 8 values for 8 load
            string message = "";

            // Every slot uses the same latch. A non-NULL character raises a color 2 "hỏng" row
            // once; the first NULL character after that emits a color 3 "khôi phục tốt" row and
            // clears the latch. For one slot, the reports fault, fault, clear give one fault row,
            // nothing, then one recovery row.
            if (errorLoad[0] != CommonInfo.NULL_VALUE) // Chuông 1
            {
                if (!errorLoadBool[0])
                {
                    message = "Chuông 1 hỏng";
                    list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[0] = true;
                }
            }
            else
            {
                if (errorLoadBool[0])
                {
                    message = "Chuông 1 khôi phục tốt";
                    list.Add(new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[0] = false;
                }
            }

            if (errorLoad[1] != CommonInfo.NULL_VALUE) // Chuông 2
            {
                if (!errorLoadBool[1])
                {
                    message = "Chuông 2 hỏng";
                    list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[1] = true;
                }
            }
            else
            {
                if (errorLoadBool[1])
                {
                    message = "Chuông 2 khôi phục tốt";
                    list.Add(new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[1] = false;
                }
            }
            
            if (errorLoad[2] != CommonInfo.NULL_VALUE) // Đèn đỏ 1
            {
                if (!errorLoadBool[2])
                {
                    message = "Đèn đỏ 1 hỏng";
                    list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[2] = true;
                }
            }
            else
            {
                if (errorLoadBool[2])
                {
                    message = "Đèn đỏ 1 khôi phục tốt";
                    list.Add(new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[2] = false;
                }
            }

            if (errorLoad[3] != CommonInfo.NULL_VALUE) // Đèn đỏ 2
            {
                if (!errorLoadBool[3])
                {
                    message = "Đèn đỏ 2 hỏng";
                    list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[3] = true;
                }
            }
            else
            {
                if (errorLoadBool[3])
                {
                    message = "Đèn đỏ 2 khôi phục tốt";
                    list.Add(new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[3] = false;
                }
            }

            if (errorLoad[4] != CommonInfo.NULL_VALUE) // Đèn đỏ 3
            {
                if (!errorLoadBool[4])
                {
                    message = "Đèn đỏ 3 hỏng";
                    list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[4] = true;
                }
            }
            else
            {
                if (errorLoadBool[4])
                {
                    message = "Đèn đỏ 3 khôi phục tốt";
                    list.Add(new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[4] = false;
                }
            }

            if (errorLoad[5] != CommonInfo.NULL_VALUE) // Đèn đỏ 4
            {
                if (!errorLoadBool[5])
                {
                    message = "Đèn đỏ 4 hỏng";
                    list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[5] = true;
                }
            }
            else
            {
                if (errorLoadBool[5])
                {
                    message = "Đèn đỏ 4 khôi phục tốt";
                    list.Add(new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[5] = false;
                }
            }

            if (errorLoad[6] != CommonInfo.NULL_VALUE) // Đèn vàng 1
            {
                if (!errorLoadBool[6])
                {
                    message = "Đèn vàng 1 hỏng";
                    list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[6] = true;
                }
            }
            else
            {
                if (errorLoadBool[6])
                {
                    message = "Đèn vàng 1 khôi phục tốt";
                    list.Add(new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[6] = false;
                }
            }

            if (errorLoad[7] != CommonInfo.NULL_VALUE) // Đèn vàng 2
            {
                if (!errorLoadBool[7])
                {
                    message = "Đèn vàng 2 hỏng";
                    list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[7] = true;
                }
            }
            else
            {
                if (errorLoadBool[7])
                {
                    message = "Đèn vàng 2 khôi phục tốt";
                    list.Add(new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                    errorLoadBool[7] = false;
                }
            }
            return list;
        }

        // Kiểm tra trạng thái: cảm biến có bị sự cố không
        private IEnumerable<ValueTable> CheckErrorSensor(report_value record)
        {
            var list = new List<ValueTable>();
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            string message;

            // Fields 8 to 13 hold six sensor voltages in tenths. A value outside the MIN/MAX
            // thresholds emits a color 2 row showing the reading once; a return to range emits a
            // color 3 row once.
            for (int i = 0; i < 6; i++)
            {
                double value = ConvertStringToDouble(tokens[8 + i]);
                // A value exactly equal to either threshold counts as in range.
                if ((value < CommonInfo.MIN_SENSOR_VOLTAGE_THRESHOLD) || (value > CommonInfo.MAX_SENSOR_VOLTAGE_THRESHOLD))
                {
                    if (!errorSensorBool[i])
                    {
                        message = string.Format("Điện áp cảm biến {0} lỗi, {1}V", (i + 1), value);
                        list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                        errorSensorBool[i] = true;
                    }
                }
                else
                {
                    if (errorSensorBool[i])
                    {
                        message = string.Format("Điện áp cảm biến {0} khôi phục tốt", (i + 1));
                        list.Add(new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                        errorSensorBool[i] = false;
                    }
                }
            }
            return list;
        }

        // Kiểm tra nguồn DC
        private ValueTable CheckDCSource(report_value record)
        {
            ValueTable section = null;
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            // Field 15 is the DC voltage in tenths. A value below MIN_SOURCE_VOLTAGE_THRESHOLD
            // latches a fault; a value equal or above clears it with a recovery row. No upper
            // limit is checked.
            double value = ConvertStringToDouble(tokens[15]);
            string message;

            if (value < CommonInfo.MIN_SOURCE_VOLTAGE_THRESHOLD)
            {
                if (!matmotchieu)
                {
                    message = string.Format("Nguồn DC lỗi, {0}V", value);
                    section = new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                    matmotchieu = true;
                }
            }
            else
            {
                if (matmotchieu)
                {
                    message = "Nguồn DC khôi phục tốt";
                    section = new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                    matmotchieu = false;
                }
            }
            return section;
        }

        // Kiểm tra nguồn 220v
        private ValueTable CheckACSource(report_value record)
        {
            ValueTable section = null;
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            // Slot 7 of field 3 equal to NULL_VALUE means AC is lost. The loss row is emitted
            // once, and a recovery row follows on the first report where the slot is set again.
            int[] barrier = ConvertStringToIntArray(tokens[3].Trim());
            string message;

            if (barrier[7] == CommonInfo.NULL_VALUE)
            {
                if (!matxoaychieu)
                {
                    message = "Mất nguồn xoay chiều 220VAC";
                    section = new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                    matxoaychieu = true;
                }
            }
            else
            {
                if (matxoaychieu)
                {
                    message = "Nguồn 220VAC khôi phục tốt";
                    section = new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss"));
                    matxoaychieu = false;
                }
            }
            return section;
        }

        // Kiểm tra trạng thái: cảm biến có bị sự cố không
        private IEnumerable<ValueTable> CheckErrorSensorActive(report_value record)
        {
            var list = new List<ValueTable>();
            string[] tokens = record.raw_data.Trim().Split(',');
            int seqNum = Convert.ToInt32(tokens[0].Trim());
            // Field 7 is decoded per character, but only slots 0 to 5 are checked, so the field
            // needs at least six characters.
            int[] active = ConvertStringToIntArray(tokens[7].Trim());
            string message = "";

            for (int i = 0; i < 6; i++)
            {
                // Here a non-NULL character is the fault case (color 2) and NULL the healthy one.
                // This is the reverse of CheckACSource, where NULL means loss.
                if (active[i] != CommonInfo.NULL_VALUE)
                {
                    if (!errorSensorActiveBool[i])
                    {
                        message = string.Format("Cảm biến {0} hoạt động kém", i + 1);
                        list.Add(new ValueTable(record.value_id, seqNum, 2, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                        errorSensorActiveBool[i] = true;
                    }
                }
                else
                {
                    if (errorSensorActiveBool[i])
                    {
                        message = string.Format("Cảm biến {0} hoạt động tốt", i + 1);
                        list.Add(new ValueTable(record.value_id, seqNum, 3, record.station_name, message, record.happened_time.ToString("dd/MM/yyyy"), record.happened_time.ToString("HH:mm:ss")));
                        errorSensorActiveBool[i] = false;
                    }
                }
            }
            return list;
        }
        #endregion

        #region CÁC HÀM HỖ TRỢ
        // Chuyển từ một đoạn dữ liệu sang mảng giá trị
        private int[] ConvertStringToIntArray(string strArr)
        {
            // Produces one int per character, so the array is exactly as long as the string.
            // Callers index fixed slots and throw IndexOutOfRangeException on a shorter field.
            int[] values = new int[strArr.Length];
            int i = 0;
            foreach (char c in strArr) // từ 4 trạng thái chung (trạng thái, chuông/đèn, cần chắn, cảm biến) chuyển thành mảng giá trị
            {
                // Characters equal to NULL_VALUE_STR become the NULL_VALUE sentinel that every
                // check compares against.
                if (c.Equals(CommonInfo.NULL_VALUE_STR))
                {
                    values[i] = CommonInfo.NULL_VALUE;
                }
                else
                {
                    // Any other character must be a decimal digit, so '7' gives 7. A letter makes
                    // Convert.ToInt32 throw FormatException.
                    values[i] = Convert.ToInt32(c.ToString());
                }
                i++;
            }
            return values;
        }

        private double ConvertStringToDouble(string number)
        {
            // The field is an integer count of tenths: "125" gives 12.5 and "-3" gives -0.3.
            // Convert.ToInt32 accepts surrounding whitespace, which matters because these tokens
            // are not trimmed, but it throws on a decimal point.
            int n = Convert.ToInt32(number);
            return (double)n / 10;
        }
        #endregion

        /// <summary>
        /// Lấy ra trạng thái của hệ thống là Tàu tới hay Tàu đi qua
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private string GetStatusOfSystem(int status)
        {
            string stt = "";
            // Returns an empty string for any code not listed, which CheckStatusOfSystem treats as
            // "no row and no state change".
            switch (status)
            {
                case 1:
                    stt = "Tàu lẻ";
                    break;
                case 2:
                    stt = "Tàu lẻ đến đường ngang";
                    break;
                case 3:
                    stt = "Tàu lẻ đã qua đường ngang";
                    break;
                // Codes 30 and 60 share one text and change no state in CheckStatusOfSystem. They
                // also enable the load check in ProcessData.
                case 30:
                    stt = "Chuông, đèn tắt";
                    break;
                case 4:
                    stt = "Tàu chẳn";
                    break;
                case 5:
                    stt = "Tàu chẳn đến đường ngang";
                    break;
                case 6:
                    stt = "Tàu chẳn đã qua đường ngang";
                    break;
                case 60:
                    stt = "Chuông, đèn tắt";
                    break;
                default:
                    break;
            }
            return stt;
        }

        /// <summary>
        /// Called only while startTime is MinValue. It returns after every history page has been
        /// fetched through Connection.RequestAndResponse, or after the first unusable page.
        /// </summary>
        private DateTime FindStartTime(int typeOfGetData, DateTime happenedTime, DateTime receivedTime, ref int statusOfTrain)
        {
            // Stays DateTime.MinValue unless an arrival or passing record is found, so callers
            // test the result against MinValue.
            DateTime startTime = new DateTime();
            string url = "";
            // typeOfGetData picks the history window. Any value other than 0, 1 or 2 leaves url
            // empty, skips the fetch and returns MinValue.
            switch (typeOfGetData)
            {
                // 0 asks PATH_GETDATA for the date part of the day before receivedTime, with 0 as
                // the last argument.
                case 0://lấy giá trị ngày đầu
                    url = string.Format(CommonInfo.PATH_GETDATA,
                                        id, receivedTime.AddDays(-1).Date.ToString("yyyy-MM-dd"), 0);
                    break;
                case 1://lấy giá trị của ngày cuối
                    // 1 asks PATH_GETREPORTDATA, with arguments 1 and 600, for the range from the
                    // day before happenedTime to happenedTime's own date.
                    url = string.Format(CommonInfo.PATH_GETREPORTDATA,
                                    id, 1, 600, happenedTime.AddDays(-1).Date.ToString("yyyy-MM-dd"), happenedTime.Date.ToString("yyyy-MM-dd"));
                    break;
                case 2:
                    // 2 covers the previous calendar month. For a happenedTime in month M this
                    // yields the first day of M-1 and, one month later, the first day of M. For
                    // January, AddMonths steps back into December of the previous year.
                    var firstDateOfPreviousMonth = new DateTime(happenedTime.AddMonths(-1).Date.Year, happenedTime.AddMonths(-1).Date.Month, 1);
                    var lastDateOfPreviousMonth = firstDateOfPreviousMonth.AddMonths(1);
                    url = string.Format(CommonInfo.PATH_GETREPORTDATA,
                                    id, 1, 600, firstDateOfPreviousMonth.ToString("yyyy-MM-dd"), lastDateOfPreviousMonth.ToString("yyyy-MM-dd"));
                    break;

                default:
                    break;
            }
            List<List<report_value>> allValues = new List<List<report_value>>();
            // Follows pagination.NextUrl until it is null or empty, collecting each page's data
            // list in fetch order.
            while (!string.IsNullOrEmpty(url)) //nếu url not null
            {
                //lay du lieu
                string data = Connection.RequestAndResponse(CommonInfo.HOST_ADDRESS + url, "GET", "");
                DataReportModel valueCurrentPage = JsonConvert.DeserializeObject<DataReportModel>(data);
                // A page that is null, or has a pageCount of zero, no data or no pagination, ends
                // the search at once with MinValue and discards the pages already read.
                if (valueCurrentPage == null || (valueCurrentPage != null && (valueCurrentPage.pageCount == 0 || valueCurrentPage.data == null || valueCurrentPage.pagination == null)))//không lấy được dữ liệu
                {
                    return startTime;
                }
                allValues.Add(valueCurrentPage.data);
                url = valueCurrentPage.pagination.NextUrl;
            }
            // Flattens the pages in fetch order; the loop then scans from the last record back to
            // the first.
            List<report_value> history = allValues.SelectMany(x => x).ToList();
            for (int i = history.Count - 1; i >= 0; i--)
            {
                string[] tokens = history[i].raw_data.Trim().Split(',');
                // Each history record must also have a numeric status in field 1, or
                // Convert.ToInt32 throws out of the whole lookup.
                int statusInt = Convert.ToInt32(tokens[1].Trim());
                // A restore (7) met first stops the scan with statusOfTrain 4 and no start time.
                // Any arrival stored before it in the list is therefore not used.
                if (statusInt == 7)
                {
                    //khôi phục
                    statusOfTrain = 4;
                    break;
                }
                //trạng thái đến hoặc đi qua
                if (statusInt == 1 || statusInt == 4 || statusInt == 3 || statusInt == 6)
                {
                    // The first arrival (1 or 4) or passing (3 or 6) met in the scan supplies the
                    // start time and sets statusOfTrain to 1 or 3. If none is met, statusOfTrain
                    // keeps the value it had on entry.
                    if (statusInt == 1 || statusInt == 4)
                    {
                        statusOfTrain = 1;//tàu đến
                    }
                    else if (statusInt == 3 || statusInt == 6)
                    {
                        statusOfTrain = 3;//tàu đi qua
                    }
                    startTime = history[i].happened_time;
                    break;
                }
            }
            return startTime;
        }
    }
}
