namespace Common
{
    /// <summary>
    /// Holds the alarm state that is shared; every property can be set, and no value is checked.
    /// </summary>
    public class AlarmModel
    {
        /// <summary>
        /// Trạng thái hiện tại của hệ thống
        /// </summary>
        public int SystemStatus { get; set; }

        /// <summary>
        /// Level hiện tại của DO báo động
        /// </summary>
        public EnumAlarmLevel AlarmLevel { get; set; }

        /// <summary>
        /// Mô hình trạng thái cho việc cho phép reset trạng thái DO Alarm
        /// </summary>
        public ResetAlarmModel RestoreStatus { get; set; }
    }
}
