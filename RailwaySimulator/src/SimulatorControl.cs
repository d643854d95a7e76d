/*
 * Base user control that turns raw station event data into property changes on its named child
 * controls and tracks the station's alarm and connection status. Update keeps the latest data and
 * passes it to the event reader, drops events older than the lost-signal timeout, and applies each
 * configured item's mapped value to the matching control. It then updates the alarm status and
 * raises Updated. Subclasses supply the item configuration and the two status-label renderings.
 * CopyState copies another control's reader and status and replays its last data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common;
using Common.Models;

using RailwaySimulator.Models;

namespace RailwaySimulator
{
    public abstract class SimulatorControl : UserControl
    {
        /// <summary>
        /// The last arguments given to Update, kept so CopyState can replay them; they are stored
        /// even when the event turns out to be stale.
        /// </summary>
        private String _rawData;
        private DateTime _happenedTime;
        private DateTime _receivedTime;
        private EventReader _eventReader;
        public event EventHandler<UpdatedEventArgs> Updated;
        private StationStatus _stationStatus;


        /// <summary>
        /// For each item, maps state names to the value written into the item's target property;
        /// both Update and CheckConnection read it.
        /// </summary>
        protected abstract List<SimulatorConfiguration> ConfigList { get; }


        public SimulatorControl()
        {
            _eventReader = new EventReader();
            _stationStatus = new StationStatus();
        }

        /// <summary>
        /// Only when the status reports no connection: shows the no-connection label and applies
        /// each item's "off" value, leaving items with no "off" entry unchanged.
        /// </summary>
        public void CheckConnection()
        {
            if (_stationStatus.NoConnection)
            {
                UpdateStatusLabel(true);

                var state = "off";
                foreach (var config in ConfigList)
                {
                    if (config.States.TryGetValue(state, out var newValue))
                    {
                        UpdateComponent(config.ItemName, config.PropertyTarget, newValue, state);
                    }
                }
            }
        }

        /// <summary>
        /// If the source has no raw data yet, Update returns at once, but the label and connection
        /// check below still run.
        /// </summary>
        public async Task CopyState(SimulatorControl source)
        {            
            _eventReader.CopyFrom(source._eventReader);
            _stationStatus.CopyFrom(source._stationStatus);
            await Update(source._rawData, source._happenedTime, source._receivedTime);
            // The replay finds the copied alarms already open and so redraws no label: draw it.
            await UpdateStatusLabel(_stationStatus.HighestAlarmLevel);
            CheckConnection();
        }

        public async Task Update(string rawData, DateTime happenedTime, DateTime receivedTime)
        {
            if (string.IsNullOrWhiteSpace(rawData))
                return;

            _rawData = rawData;
            _happenedTime = happenedTime;
            _receivedTime = receivedTime;


            // The reader gets the data before the age check, so a stale event still passes through
            // it.
            var updateDict = _eventReader.ReadStates(rawData);

            // Skip if the event happened more than 15 minutes ago
            if (DateTime.Compare(happenedTime.AddMinutes(CommonInfo.LOST_SIGNAL_TIME_OUT), DateTime.Now) < 0) return;

            // An item is changed only if the event names it and its state has a mapped value;
            // anything else keeps its current look.
            foreach (var config in ConfigList)
            {
                if (updateDict.TryGetValue(config.ItemName, out var state))
                {
                    if (config.States.TryGetValue(state, out var newValue))
                    {
                        UpdateComponent(config.ItemName, config.PropertyTarget, newValue, state);
                    }
                }
            }

            // Status runs after the controls are changed, and subscribers are told last.
            await updateStatus(rawData, receivedTime);
            OnUpdated(new UpdatedEventArgs { RawData = rawData, HappenedTime = happenedTime, ReceivedTime = receivedTime });
        }

        protected virtual void OnUpdated(UpdatedEventArgs e)
        {
            Updated?.Invoke(this, e);
        }

        /// <summary>
        /// Tag records the state name only when a property was actually set; None, unknown targets
        /// and missing controls return before it.
        /// </summary>
        private void UpdateComponent(string itemCode, PropertyTarget updateTarget, string newValue, string newStatus)
        {
            Control component = FindControl(itemCode);
            if (component == null) return;

            switch (updateTarget)
            {
                case PropertyTarget.None: return;
                case PropertyTarget.BackColor: component.BackColor = System.Drawing.Color.FromName(newValue); break;
                case PropertyTarget.ForeColor: component.ForeColor = System.Drawing.Color.FromName(newValue); break;
                case PropertyTarget.Image:
                    // Throws if the control with this name is not a PictureBox.
                    var pictureBox = (PictureBox)component;
                    // The image it replaces is released once the new one is set.
                    var oldImage = pictureBox.Image;

                    if (!string.IsNullOrWhiteSpace(newValue))
                    {
                        // The images folder is shipped beside cfg/, relative to the working directory.
                        pictureBox.Image = System.Drawing.Image.FromFile(
                        Path.Combine(@"images", newValue));
                    }
                    else
                    {
                        pictureBox.Image = null;
                    }
                    // Disposed only after the replacement is assigned, so the box never shows a
                    // disposed image.
                    oldImage?.Dispose();
                    break;
                case PropertyTarget.Text: updateText(component, newValue); break;
                default: return;
            }
            component.Tag = newStatus;
        }

        private delegate void UpdateTextCallback(Control control, string text);

        /// <summary>
        /// Searches all nested controls; if names repeat, the first match wins.
        /// </summary>
        private Control FindControl(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;

            var matches = this.Controls.Find(name, true);

            if (matches.Length == 0) return null;

            return matches[0];
        }

        protected abstract Task UpdateStatusLabel(bool isNoConnection);

        /// <summary>
        /// Called off the UI thread, it re-invokes itself on the control's thread through Invoke;
        /// only text changes take this path.
        /// </summary>
        private void updateText(Control control, string text)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new UpdateTextCallback(updateText), new object[] { control, text });
            }
            else
            {
                control.Text = text;
            }
        }

        protected abstract Task UpdateStatusLabel(EnumAlarmLevel highestAlarmLevel);



        /// <summary>
        /// Takes a before and after snapshot of the status around the alarm change and redraws the
        /// label only on a transition.
        /// </summary>
        private async Task updateStatus(string rawData, DateTime receivedTime)
        {
            var noConnection = _stationStatus.NoConnection;
            var currentHighestAlarmLevel = _stationStatus.HighestAlarmLevel;

            // Recorded even when the data holds no alarm.
            _stationStatus.LastReceivedTime = receivedTime;

            var newAlarm = _eventReader.TranslateAlarm(rawData);

            if (newAlarm == null) return;

            // Any entry for this system status is removed first; a NotAvailable alarm therefore only
            // clears it, and any other level replaces it.
            _stationStatus.RemoveAlarm(newAlarm.SystemStatus);

            if (newAlarm.AlarmLevel != EnumAlarmLevel.NotAvailable)
            {
                _stationStatus.AddAlarm(newAlarm.AlarmLevel, newAlarm.RestoreStatus);
            }

            var newNoConnectionStatus = _stationStatus.NoConnection;
            var newHighestAlarmLevel = _stationStatus.HighestAlarmLevel;

            // Losing the connection draws the no-connection label once; regaining it draws the
            // current alarm level; while connected, the label is redrawn only when the highest
            // level changes.
            if (newNoConnectionStatus)
            {
                if (noConnection == false)
                    await UpdateStatusLabel(newNoConnectionStatus);
            }
            else if (noConnection)
            {
                await UpdateStatusLabel(newHighestAlarmLevel);
            }
            else if (newHighestAlarmLevel != currentHighestAlarmLevel)
            {
                await UpdateStatusLabel(newHighestAlarmLevel);
            }
        }





    }
}
