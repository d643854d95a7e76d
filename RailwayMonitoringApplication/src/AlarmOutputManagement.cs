/*
 * Tracks which items keep each alarm level active. It raises AlarmStart when a level gets its
 * first item and AlarmStop when its last item leaves. Add and Remove change the per-level lists
 * under one lock and only record whether a transition happened. The event is raised after the lock
 * is released, so handlers never run while holding it. RemoveAll clears a level and raises
 * AlarmStop every time it is called.
 */
using System;
using System.Collections.Generic;
using Common;
using RailwayMonitoringApplication.Models.Events;

namespace RailwayMonitoringApplication
{
    public class AlarmOutputManagement
    {
        private Dictionary<EnumAlarmLevel, List<string>> _usingItems;
        private readonly object _lockUsingItems = new object();
        public AlarmOutputManagement()
        {
            // Only Level3, Level2 and Level1 are tracked; any other level is silently ignored by
            // Add, Remove and RemoveAll.
            _usingItems = new Dictionary<EnumAlarmLevel, List<string>>();
            _usingItems.Add(EnumAlarmLevel.Level3, new List<string>());
            _usingItems.Add(EnumAlarmLevel.Level2, new List<string>());
            _usingItems.Add(EnumAlarmLevel.Level1, new List<string>());
        }

        public void Add(EnumAlarmLevel alarmLevel, string item)
        {
            bool isAlarmStart = false;
            lock (_lockUsingItems)
            {
                if (_usingItems.ContainsKey(alarmLevel))
                {
                    var items = _usingItems[alarmLevel];
                    // A duplicate item is ignored, so the same item added twice does not count
                    // twice.
                    if (!items.Contains(item))
                    {
                        items.Add(item);
                        // Only the change from zero items to one starts the alarm. For example,
                        // adding "A" and then "B" to Level2 raises AlarmStart once, carrying "A".
                        isAlarmStart = (items.Count == 1);
                    }
                }
            }
            if (isAlarmStart)
            {
                OnAlarmStart(new AlarmOutputEventArgs
                {
                    ItemCode = item,
                    AlarmLevel = alarmLevel
                });
            }
        }

        public void Remove(EnumAlarmLevel alarmLevel, string item)
        {
            bool isAlarmStop = false;
            lock (_lockUsingItems)
            {
                if (_usingItems.ContainsKey(alarmLevel))
                {
                    var items = _usingItems[alarmLevel];
                    if (items.Contains(item))
                    {
                        items.Remove(item);
                        // Only the change to zero items stops the alarm. Removing "A" while "B" is
                        // still listed raises nothing.
                        isAlarmStop = (items.Count == 0);
                    }
                }
            }

            if (isAlarmStop)
            {
                OnAlarmStop(new AlarmOutputEventArgs
                {
                    ItemCode = item,
                    AlarmLevel = alarmLevel
                });
            }
        }
        public void RemoveAll(EnumAlarmLevel alarmLevel)
        {
            lock (_lockUsingItems)
            {
                if (_usingItems.ContainsKey(alarmLevel))
                {
                    var items = _usingItems[alarmLevel];
                    items.Clear();
                }
            }
            // This is raised even when the level was already empty or is not tracked, so
            // subscribers must accept a stop for an idle level. ItemCode is left unset here.
            OnAlarmStop(new AlarmOutputEventArgs
            {
                AlarmLevel = alarmLevel
            });
        }

        public event EventHandler<AlarmOutputEventArgs> AlarmStart;
        public event EventHandler<AlarmOutputEventArgs> AlarmStop;


        protected virtual void OnAlarmStart(AlarmOutputEventArgs e)
        {
            // Copying the delegate to a local first means a subscriber detaching between the null
            // check and the call cannot cause a null invocation.
            EventHandler<AlarmOutputEventArgs> handler = AlarmStart;
            handler?.Invoke(this, e);
        }

        protected virtual void OnAlarmStop(AlarmOutputEventArgs e)
        {
            EventHandler<AlarmOutputEventArgs> handler = AlarmStop;
            handler?.Invoke(this, e);
        }
    }
}
