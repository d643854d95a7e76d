/*
 * Checks EventReader, StationStatus and SimulatorConfigReader through what they return, using
 * comma-separated reports from CommonLibraryTests.Report, which takes a sequence number and an
 * event code and fills every other field with defaults. Each test creates its own reader, status
 * or workbook, so no state passes between tests. Within a test, though, the order of calls
 * matters. The reader keeps rail state, the last sequence number and the time of earlier reports,
 * so each assertion depends on the reports fed before it.
 */
using System;
using System.IO;
using Common;
using Common.Models;
using NPOI.XSSF.UserModel;
using Xunit;
using static Railway.Tests.CommonLibraryTests;

namespace Railway.Tests
{
    /// <summary>
    /// EventReader on the shipped cfg/events.xlsx and data_v2.xlsx, StationStatus, and
    /// SimulatorConfigReader.
    /// </summary>
    public class CommonEventTests
    {
        [Fact]
        public void EventReader_ReadsStatesAndTranslatesAlarms()
        {
            var reader = new EventReader();
            // Code 1 sets pnlRail1 to "on"; the copy at the end of this test relies on that kept
            // state.
            Assert.Equal("on", reader.ReadStates(Report(1, 1))["pnlRail1"]);

            // Alarm 90 is Level1 and is restored by code 91 but not by 93. Code 91 on its own
            // translates to NotAvailable, and an unknown code such as 999 gives null rather than
            // an alarm.
            var alarm = reader.TranslateAlarm(Report(2, 90));
            Assert.Equal(90, alarm.SystemStatus);
            Assert.Equal(EnumAlarmLevel.Level1, alarm.AlarmLevel);
            Assert.True(alarm.RestoreStatus.IsMatched(91));
            Assert.False(alarm.RestoreStatus.IsMatched(93));
            Assert.Equal(EnumAlarmLevel.NotAvailable, reader.TranslateAlarm(Report(3, 91)).AlarmLevel);
            Assert.Null(reader.TranslateAlarm(Report(4, 999)));

            // A copy carries the kept rail state into its next read.
            var copy = new EventReader();
            copy.CopyFrom(reader);
            Assert.Equal("on", copy.ReadStates(Report(5, 10))["pnlRail1"]);
        }

        [Fact]
        public void StationStatus_TracksOpenAlarmsConnectionAndCopies()
        {
            var reader = new EventReader();
            var status = new StationStatus();
            // A new status has no alarms and counts as disconnected until a receive time is set.
            Assert.Equal(EnumAlarmLevel.NotAvailable, status.HighestAlarmLevel);
            Assert.True(status.NoConnection);

            // As SimulatorControl applies them: the code's own entry is replaced.
            foreach (var code in new[] { 94, 90, 94 })
            {
                var alarm = reader.TranslateAlarm(Report(code, code));
                // Removing before adding keeps one entry per code. The second 94 replaces the
                // first, so the list ends as one entry from 90 and one from 94.
                status.RemoveAlarm(alarm.SystemStatus);
                status.AddAlarm(alarm.AlarmLevel, alarm.RestoreStatus);
            }
            Assert.Equal(EnumAlarmLevel.Level1, status.HighestAlarmLevel);
            // 91 restores alarm 90 (see the first test), so only 94's Level2 entry is left; 95
            // then clears that one too.
            status.RemoveAlarm(91);
            Assert.Equal(EnumAlarmLevel.Level2, status.HighestAlarmLevel);
            status.RemoveAlarm(95);
            Assert.Equal(EnumAlarmLevel.NotAvailable, status.HighestAlarmLevel);

            // The two receive times bracket the cutoff: 14 minutes old still counts as connected,
            // while 16 minutes counts as lost.
            status.LastReceivedTime = DateTime.Now.AddMinutes(-14);
            Assert.False(status.NoConnection);
            status.LastReceivedTime = DateTime.Now.AddMinutes(-16);
            Assert.True(status.NoConnection);

            var slow = reader.TranslateAlarm(Report(1, 92));
            status.AddAlarm(slow.AlarmLevel, slow.RestoreStatus);
            var copy = new StationStatus();
            copy.CopyFrom(status);
            // Clearing the Level3 alarm on the original leaves the copy at Level3. This shows that
            // CopyFrom gives the copy its own alarm list and does not share the original's.
            status.RemoveAlarm(93);
            Assert.Equal(EnumAlarmLevel.NotAvailable, status.HighestAlarmLevel);
            Assert.Equal(EnumAlarmLevel.Level3, copy.HighestAlarmLevel);
            Assert.Equal(status.LastReceivedTime, copy.LastReceivedTime);
        }

        [Fact]
        public void ReadEvents_GivesTrainAndBarrierRowsWithOccupationTimes()
        {
            var reader = new EventReader();
            // A fixed base time keeps every occupation time an exact number of seconds.
            var t0 = new DateTime(2024, 1, 1, 10, 0, 0);

            var arrival = reader.ReadEvents(Report(1, 1), t0);
            Assert.Equal("Tàu lẻ", Assert.Single(arrival).MyMessage);
            Assert.True(arrival[0].IncSoChuyenTauLe);
            Assert.False(arrival[0].IncSoChuyenTauChan);
            Assert.Equal(EventStyle.INFORM, arrival[0].MyStyle.Code);

            // Occupation times count from the arrival at t0: 20 s later gives "20" as text and 25
            // s later gives 25.
            Assert.Equal("20", reader.ReadEvents(Report(2, 11), t0.AddSeconds(20))[0].OccupationTimeString);
            Assert.Equal(25, reader.ReadEvents(Report(3, 14), t0.AddSeconds(25))[0].OccupationTime);
            Assert.Equal(-1, reader.ReadEvents(Report(4, 3), t0.AddSeconds(90))[0].OccupationTime);
            // Code 10 at 98 s gives 8, that is 98 − 90, counted from the code-3 report that gave
            // -1.
            var opened = Assert.Single(reader.ReadEvents(Report(5, 10), t0.AddSeconds(98)));
            Assert.Equal("Cần chắn 1 mở", opened.MyMessage);
            Assert.Equal(8, opened.OccupationTime);

            // A repeated sequence number yields no events. After ResetCurrentSeqNum(true) the same
            // report goes through, but with -1, so the reset also drops the kept time.
            Assert.Empty(reader.ReadEvents(Report(5, 10), t0.AddSeconds(99)));
            reader.ResetCurrentSeqNum(true);
            var again = Assert.Single(reader.ReadEvents(Report(5, 10), t0.AddSeconds(99)));
            Assert.Equal(-1, again.OccupationTime);
        }

        [Fact]
        public void ReadConfig_ReadsItemTargetAndStateValues()
        {
            // A unique temporary name keeps parallel runs from clashing, and the finally block
            // deletes the file even when an assertion fails.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            var wb = new XSSFWorkbook();
            var sheet = wb.CreateSheet();
            // The first row is a header. The Sound row does not appear in the result, "off:" maps
            // to an empty string, and "noac:AC: 0" splits only at its first colon.
            string[][] rows =
            {
                new[] { "Item", "Target", "States" },
                new[] { "pbLight2", "Image", "on:light_red.png", "off:" },
                new[] { "lbKm", "Sound", "on:x" },
                new[] { "lblIndicator", "Text", "noac:AC: 0", "lowdc:DC" },
            };
            for (int i = 0; i < rows.Length; i++)
            {
                var row = sheet.CreateRow(i);
                for (int j = 0; j < rows[i].Length; j++)
                    row.CreateCell(j).SetCellValue(rows[i][j]);
            }
            using (var fs = File.Create(path))
                wb.Write(fs);

            try
            {
                var list = SimulatorConfigReader.ReadConfig(path);
                // Two items come back, because the Sound row is skipped.
                Assert.Equal(2, list.Count);
                Assert.Equal("pbLight2", list[0].ItemName);
                Assert.Equal(PropertyTarget.Image, list[0].PropertyTarget);
                Assert.Equal("light_red.png", list[0].States["on"]);
                Assert.Equal("", list[0].States["off"]);
                Assert.Equal(PropertyTarget.Text, list[1].PropertyTarget);
                Assert.Equal("AC: 0", list[1].States["noac"]);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
