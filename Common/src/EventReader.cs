using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Common
{
    /// <summary>
    /// Turns a station's raw reports into states (through its own DataReader), alarms and event
    /// rows. The event of each status code is read from cfg/events.xlsx.
    /// </summary>
    public class EventReader
    {
        private const int TRAIN_NONE = 0;
        private const int TRAIN_ARRIVED = 1;
        private const int TRAIN_PASSED = 3;

        /// <summary>
        /// Shared by every instance and keyed by status code.
        /// </summary>
        private static readonly Dictionary<int, EventConfiguration> _eventConfigDict;

        private static readonly Dictionary<string, int> _styleCodes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "NORMAL", EventStyle.NORMAL },
            { "WARNING", EventStyle.WARNING },
            { "ALERT", EventStyle.ALERT },
            { "RESTORED", EventStyle.RESTORED },
            { "INFORM", EventStyle.INFORM }
        };

        private DataReader _dataReader;

        /// <summary>
        /// -1 before any report, so the first sequence number is never taken as a repeat.
        /// </summary>
        private int _currentSeqNum;
        /// <summary>
        /// Time of the train's arrival or passing, from which barrier events are measured.
        /// </summary>
        private DateTime _startTime;
        private int _statusOfTrain;

        /// <summary>
        /// Runs once per process; a missing file throws here, as in DataReader.
        /// </summary>
        static EventReader()
        {
            XSSFWorkbook wb;
            string filePath = Path.Combine("", string.Format(@"cfg/{0}", "events.xlsx"));
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                wb = new XSSFWorkbook(fileStream);
            }

            _eventConfigDict = new Dictionary<int, EventConfiguration>();
            var sheet = wb.GetSheetAt(0);
            // Row 0 is the header. Columns: 0 status code, 1 content, 2 style, 3 even train, 4 odd
            // train, 5 train arrived, 6 train passed, 7 barrier closing, 8 barrier closed, 9
            // barrier opening, 10 barrier opened, 11 alarm level, 12 onward restore status codes.
            for (int i = 1; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null)
                    continue;

                int statusCode;
                if (!Int32.TryParse(CellText(row, 0), out statusCode))
                    continue;

                int styleCode;
                string style = CellText(row, 2).Trim();
                if (!_styleCodes.TryGetValue(style, out styleCode) && !Int32.TryParse(style, out styleCode))
                    styleCode = EventStyle.NORMAL;

                EnumAlarmLevel alarmLevel;
                if (!Enum.TryParse(CellText(row, 11).Trim(), true, out alarmLevel))
                    alarmLevel = EnumAlarmLevel.NotAvailable;

                // Restore codes are read until the first missing cell, like DataReader's
                // dependency cells.
                var restoreStatus = new ResetAlarmModel();
                ICell cell;
                int j = 12;
                while ((cell = row.GetCell(j)) != null)
                {
                    int restoreCode;
                    if (Int32.TryParse(cell.ToString(), out restoreCode))
                        restoreStatus.RestoreStatuses.Add(restoreCode);
                    j++;
                }

                _eventConfigDict[statusCode] = new EventConfiguration
                {
                    EventContent = CellText(row, 1),
                    Style = new EventStyle(styleCode),
                    IsEvenTrain = IsSet(row, 3),
                    IsOddTrain = IsSet(row, 4),
                    IsTrainArrived = IsSet(row, 5),
                    IsTrainPassed = IsSet(row, 6),
                    IsBarrierClosing = IsSet(row, 7),
                    IsBarrierClosed = IsSet(row, 8),
                    IsBarrierOpening = IsSet(row, 9),
                    IsBarrierOpened = IsSet(row, 10),
                    AlarmLevel = alarmLevel,
                    RestoreStatus = restoreStatus
                };
            }
        }

        public EventReader()
        {
            _dataReader = new DataReader();
            ResetCurrentSeqNum(true);
        }

        /// <summary>
        /// The states of DataReader for this report.
        /// </summary>
        public Dictionary<string, string> ReadStates(string rawData)
        {
            return _dataReader.ReadStates(rawData);
        }

        /// <summary>
        /// The alarm of the report's status code, or null when the code has no row.
        /// </summary>
        public AlarmModel TranslateAlarm(string rawData)
        {
            int statusCode;
            string[] fields = rawData.Trim().Split(DataDefault.DELIMITER_CHAR);
            if (fields.Length < 2 || !Int32.TryParse(fields[1].Trim(), out statusCode))
                return null;

            EventConfiguration config;
            if (!_eventConfigDict.TryGetValue(statusCode, out config))
                return null;

            return new AlarmModel
            {
                SystemStatus = statusCode,
                AlarmLevel = config.AlarmLevel,
                RestoreStatus = config.RestoreStatus
            };
        }

        public void CopyFrom(EventReader source)
        {
            _dataReader.CopyFrom(source._dataReader);
            _currentSeqNum = source._currentSeqNum;
            _startTime = source._startTime;
            _statusOfTrain = source._statusOfTrain;
        }

        /// <summary>
        /// The events of one report. A report repeating the sequence number before it, or with a
        /// status code that has no row, gives none. A barrier closing after the train's arrival,
        /// or opening after its passing, carries the seconds since then as its occupation time.
        /// </summary>
        public List<EventModel> ReadEvents(string rawData, DateTime happenedTime)
        {
            var events = new List<EventModel>();
            if (String.IsNullOrWhiteSpace(rawData))
                return events;

            string[] fields = rawData.Trim().Split(DataDefault.DELIMITER_CHAR);
            int seqNum;
            int statusCode;
            if (fields.Length < 2 || !Int32.TryParse(fields[0].Trim(), out seqNum) || !Int32.TryParse(fields[1].Trim(), out statusCode))
                return events;

            if (seqNum == _currentSeqNum)
                return events;
            _currentSeqNum = seqNum;

            EventConfiguration config;
            if (!_eventConfigDict.TryGetValue(statusCode, out config))
                return events;

            var ev = new EventModel
            {
                EventId = statusCode,
                MyMessage = config.EventContent,
                MyStyle = config.Style,
                IncSoChuyenTauChan = config.IsEvenTrain,
                IncSoChuyenTauLe = config.IsOddTrain
            };

            if (config.IsTrainArrived)
            {
                _statusOfTrain = TRAIN_ARRIVED;
                _startTime = happenedTime;
            }
            else if (config.IsTrainPassed)
            {
                _statusOfTrain = TRAIN_PASSED;
                _startTime = happenedTime;
            }
            else if ((config.IsBarrierClosed && _statusOfTrain == TRAIN_ARRIVED)
                || (config.IsBarrierOpened && _statusOfTrain == TRAIN_PASSED))
            {
                ev.OccupationTime = (happenedTime - _startTime).TotalSeconds;
                ev.OccupationTimeString = ev.OccupationTime.ToString();
            }

            events.Add(ev);
            return events;
        }

        /// <summary>
        /// Forgets the last sequence number, so the next report is read even if it repeats it.
        /// With resetTrainStatus the train's arrival or passing is forgotten too.
        /// </summary>
        public void ResetCurrentSeqNum(bool resetTrainStatus)
        {
            _currentSeqNum = -1;
            if (resetTrainStatus)
            {
                _statusOfTrain = TRAIN_NONE;
                _startTime = DateTime.MinValue;
            }
        }

        private static string CellText(IRow row, int index)
        {
            ICell cell = row.GetCell(index);
            return cell != null ? cell.ToString() : "";
        }

        /// <summary>
        /// Any non-blank text turns a flag on, as DataReader reads its flags.
        /// </summary>
        private static bool IsSet(IRow row, int index)
        {
            return !String.IsNullOrWhiteSpace(CellText(row, index));
        }
    }
}
