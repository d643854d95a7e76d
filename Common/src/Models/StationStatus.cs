/*
 * Keeps one station's open alarms, grouped by alarm level, together with the time data was last
 * received, and derives the station's worst open level and whether its signal counts as lost. The
 * constructor creates the level lists that AddAlarm, RemoveAlarm, CopyFrom and HighestAlarmLevel
 * all read or change. RemoveAlarm also reports which levels end up empty. LastReceivedTime starts
 * at 1970-01-01, so a new instance reads as disconnected whenever the timeout is shorter than the
 * time since then.
 */
using Common;
using System;
using System.Collections.Generic;

namespace Common.Models
{
    public class StationStatus
    {
        /// <summary>
        /// Holds one list of open alarms per level; the constructor adds the only keys, Level1 to
        /// Level3, and no method adds others.
        /// </summary>
        private Dictionary<EnumAlarmLevel, List<ResetAlarmModel>> _alarmsCollection;
       
        /// <summary>
        /// A smaller enum value counts as more severe. Levels with no open alarms are skipped, so a
        /// station with none reports NotAvailable.
        /// </summary>
        public EnumAlarmLevel HighestAlarmLevel
        {
            get {
                // A level replaces the running result only when its list is non-empty and its
                // value is smaller, so the answer does not depend on dictionary order: with alarms
                // open at two levels, the lower-valued one is returned.
                var highestStatus = EnumAlarmLevel.NotAvailable;
                foreach (var kvp in _alarmsCollection)
                {
                    if (kvp.Value.Count > 0)
                    {
                        if (kvp.Key < highestStatus)
                        {
                            highestStatus = kvp.Key;
                        }
                    }
                }
            
                return highestStatus;
            }
        }

        public DateTime LastReceivedTime { set; get; }

        public bool NoConnection
        {
            get
            {
                // True once LastReceivedTime plus the timeout in minutes lies before the current
                // local time: with data received at 10:00 and a 5-minute timeout, the result turns
                // true after 10:05. LastReceivedTime should therefore hold local time too.
                return DateTime.Compare(LastReceivedTime.AddMinutes(CommonInfo.LOST_SIGNAL_TIME_OUT), DateTime.Now) < 0;
            }
        }

        public StationStatus()
        {
            _alarmsCollection = new Dictionary<EnumAlarmLevel, List<ResetAlarmModel>>();
            _alarmsCollection.Add(EnumAlarmLevel.Level1, new List<ResetAlarmModel>());
            _alarmsCollection.Add(EnumAlarmLevel.Level2, new List<ResetAlarmModel>());
            _alarmsCollection.Add(EnumAlarmLevel.Level3, new List<ResetAlarmModel>());

            // Gives a fixed past default, so a status that never received data reads as
            // disconnected.
            LastReceivedTime = new DateTime(1970, 1, 1);
        }

        /// <summary>
        /// level must be Level1, Level2 or Level3. Any other value has no list and throws
        /// KeyNotFoundException.
        /// </summary>
        public void AddAlarm(EnumAlarmLevel level, ResetAlarmModel restoreStatus)
        {
            _alarmsCollection[level].Add(restoreStatus);
        }

        /// <summary>
        /// Takes over the source's open alarms and last received time.
        /// </summary>
        public void CopyFrom(StationStatus source)
        {
            foreach (var kvp in source._alarmsCollection)
            {
                // Each level gets a new list, so later adds or removes on either instance do not
                // change the other's lists; the alarm objects themselves are shared.
                _alarmsCollection[kvp.Key] = new List<ResetAlarmModel>(kvp.Value);
            }
            LastReceivedTime = source.LastReceivedTime;
        }

        public List<EnumAlarmLevel> RemoveAlarm(int restoreStatus)
        {
            var toReset = new List<EnumAlarmLevel>();

            // Walks every declared level, NotAvailable included; TryGetValue skips any value that
            // has no list.
            foreach (var level in (EnumAlarmLevel[])Enum.GetValues(typeof(EnumAlarmLevel)))
            {
                List<ResetAlarmModel> listValue;
                if (_alarmsCollection.TryGetValue(level, out listValue))
                {
                    // Drops every alarm for which IsMatched returns true for the given value,
                    // across all levels, not just the first match.
                    listValue.RemoveAll(i => i.IsMatched(restoreStatus));
                    if(listValue.Count == 0)
                    {
                        // A level is added whenever its list is empty after the removal, including
                        // one that was already empty before the call.
                        toReset.Add(level);
                    }
                }
            }
            return toReset;
        }
    }
}
