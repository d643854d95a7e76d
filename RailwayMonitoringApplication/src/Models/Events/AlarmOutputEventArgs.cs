using System;
using Common;

namespace RailwayMonitoringApplication.Models.Events
{
    /// <summary>
    /// The source and level that started or stopped an alarm output.
    /// </summary>
    public class AlarmOutputEventArgs : EventArgs
    {
        public string ItemCode { get; set; }
        public EnumAlarmLevel AlarmLevel { get; set; }
    }
}
