namespace Common
{
    /// <summary>
    /// Describes one event kind: its text, display style, alarm level and restore status, plus the
    /// train and barrier flags it applies to. The flags are independent booleans, and nothing here
    /// keeps them mutually exclusive.
    /// </summary>
    public class EventConfiguration
    {
        /// <summary>
        /// Ten event
        /// </summary>
        public string EventContent { get; set; }
        /// <summary>
        /// hinh thuc su kien
        /// </summary>
        public EventStyle Style { get; set; }

        /// <summary>
        /// Tàu chẵn
        /// </summary>
        public bool IsEvenTrain { get; set; }
        /// <summary>
        /// Tàu lẻ
        /// </summary>
        public bool IsOddTrain { get; set; }
        /// <summary>
        /// Tàu ra khỏi tram
        /// </summary>
        public bool IsTrainPassed { get; set; }
        /// <summary>
        /// Rào ngang đang đóng
        /// </summary>
        public bool IsBarrierClosing { get; set; }
        /// <summary>
        /// Rào ngang đang mở
        /// </summary>
        public bool IsBarrierOpening { get; set; }
        /// <summary>
        /// Tàu đến ga
        /// </summary>
        public bool IsTrainArrived { get; set; }
        /// <summary>
        /// Rào ngang đã đóng
        /// </summary>
        public bool IsBarrierClosed { get; set; }
        /// <summary>
        /// Rào ngang đã mở
        /// </summary>
        public bool IsBarrierOpened { get; set; }

        /// <summary>
        /// Độ ưu tiên  / alarm level
        /// </summary>
        public EnumAlarmLevel AlarmLevel { get; set; }

        /// <summary>
        /// trạng thái của cảnh báo
        /// </summary>
        public ResetAlarmModel RestoreStatus { get; set; }
    }
}
