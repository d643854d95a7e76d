using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common;
using Xunit;

namespace Railway.Tests
{
    /// <summary>
    /// DataReader on the shipped cfg/data_v2.xlsx, ValueTableReader, TaskHandle,
    /// AlarmSound. Reports are comma-separated raw data.
    /// </summary>
    public class CommonLibraryTests
    {
        internal static string Report(int seq, int code, string lights = "________", string barriers = "___1_1_1",
            string sensors = "______", int dcTenths = 245)
        {
            return $"{seq},{code},{lights},{barriers},0,0,0,{sensors},240,240,240,240,240,240,0,{dcTenths}";
        }

        [Fact]
        public void DataReader_ReadsFlagsValuesConditionsAndDependencies()
        {
            var reader = new DataReader();

            // Odd train arriving: red lights 1 and 4 (field 2: bells 0-1, red lights 2-5, yellow
            // lights 6-7), barriers closed, AC present, sensor 1 active.
            var s = reader.ReadStates(Report(1, 1, "__1__1__", "___1_1_1", "1_____", 245));
            Assert.Equal(24.5m, reader.ReadValues(Report(1, 1))["dc"]);
            Assert.Equal(new[] { "on", "off", "on", "on", "on" },
                new[] { s["lblD1"], s["lblD2"], s["lblD4"], s["pnlCB1"], s["lblNguonAC"] });
            Assert.Equal("on", s["lblNguonDC"]);
            Assert.Equal(new[] { "closed", "closed", "on", "on", "on", "off" },
                new[] { s["pbCanChan1"], s["pbCanChan2"], s["pbLight3"], s["pbLight2"], s["pnlRail1"], s["pnlRail3"] });
            Assert.Equal("off", s["lblIndicator"]);

            // Bell 1 only, barrier 1 open, barrier 2 neither, AC lost, DC 20.0 V; code 10 matches no
            // rail formula, so the rail keeps its state; the post-update lastAC still shows the last report.
            s = reader.ReadStates(Report(2, 10, "1_______", "______1_", dcTenths: 200));
            Assert.Equal(new[] { "on", "off", "off", "open", "fault", "on", "off", "noac", "on" },
                new[] { s["lblCH1"], s["lblD1"], s["pbLight3"], s["pbCanChan1"], s["pbCanChan2"], s["pnlRail1"], s["lblNguonDC"], s["lblIndicator"], s["lastAC"] });

            // Train passed, AC back: the rail clears and the indicator shows the AC's return.
            s = reader.ReadStates(Report(3, 3, barriers: "____1_11"));
            Assert.Equal(new[] { "off", "off", "acback" }, new[] { s["pnlRail1"], s["lastAC"], s["lblIndicator"] });

            reader.ReadStates(Report(4, 1));
            reader.ResetStateDict();
            s = reader.ReadStates(Report(5, 10));
            Assert.Equal("off", s["pnlRail1"]);
            Assert.Equal("on", s["lastAC"]);
        }

        [Fact]
        public void ValueTableReader_ReadsRowsAndSkipsIncompleteOnes()
        {
            var list = new ValueTableReader().ConfigList;

            Assert.Equal(5, list.Count);
            Assert.DoesNotContain(list, c => string.IsNullOrWhiteSpace(c.ItemCode));
            var dc = list.Single(c => c.ItemCode == "MIN_SOURCE_VOLTAGE_THRESHOLD");
            Assert.Equal(22m, dc.DefaultValue);
        }

        [Fact]
        public async Task TaskHandle_RepeatsThroughFailuresUntilStopped()
        {
            int count = 0;
            var handle = new TaskHandle(() =>
            {
                if (Interlocked.Increment(ref count) % 2 == 0)
                    throw new IOException("work item failed");
            }, "repeat", false, TimeSpan.FromMilliseconds(20));

            handle.Start();
            await WaitFor(() => count >= 4);
            await handle.Stop();
            int stopped = count;
            await Task.Delay(150);

            Assert.True(stopped >= 4, $"ran {stopped} times");
            Assert.Equal(stopped, count);
        }

        [Fact]
        public async Task TaskHandle_ZeroIntervalRunsBackToBackAndStartReturns()
        {
            int count = 0;
            var handle = new TaskHandle(() => Interlocked.Increment(ref count), "back to back", false, TimeSpan.Zero);

            bool returned = Task.Run(() => handle.Start()).Wait(2000);
            await WaitFor(() => count >= 3);
            await handle.Stop();
            Assert.True(returned, "Start did not return");
        }

        [Fact]
        public async Task TaskHandle_DurationEndsTheLoop()
        {
            int count = 0;
            var handle = new TaskHandle(() => Interlocked.Increment(ref count), "timed", false,
                TimeSpan.FromMilliseconds(10), TimeSpan.FromMilliseconds(300));

            handle.Start();
            await WaitFor(() => count >= 2);
            await Task.Delay(600);
            int ended = count;
            await Task.Delay(300);

            Assert.True(ended >= 2, $"ran {ended} times");
            Assert.Equal(ended, count);
            await handle.Stop();
        }

        private static async Task WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < deadline)
                await Task.Delay(20);
        }

        /// <summary>
        /// This machine has no sound card: Mono's SoundPlayer.Play returns and plays nothing
        /// (ALSA: cannot find card '0') while its play thread spins a core until Stop; a Stop that
        /// comes before that thread has started does not end it, hence the pause. The test checks
        /// the shipped files and that each level starts and stops.
        /// </summary>
        [Fact]
        public void AlarmSound_PlaysAndStopsEachLevel()
        {
            var sound = new AlarmSound();
            foreach (var level in new[] { EnumAlarmLevel.Level1, EnumAlarmLevel.Level2, EnumAlarmLevel.Level3, EnumAlarmLevel.NotAvailable })
            {
                sound.Play(level);
                Thread.Sleep(200);
                sound.Stop(level);
            }
            for (int i = 1; i <= 3; i++)
                Assert.True(File.Exists($"audio/alarm_level{i}.wav"));
        }
    }
}
