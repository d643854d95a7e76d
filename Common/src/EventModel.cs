namespace Common
{
    public class EventModel
    {
        /// <summary>
        /// Event
        /// </summary>
        public int EventId { get; set; }
        /// <summary>
        /// Message
        /// </summary>
        public string MyMessage { get; set; }
        /// <summary>
        /// Event style
        /// </summary>
        public EventStyle MyStyle { get; set; }
        /// <summary>
        /// Thoi gian chiem dung ke
        /// </summary>
        public double OccupationTime { get; set; }
        /// <summary>
        /// Thoi gian chiem dung ke buc chuoi dinh dang de hien thi
        /// </summary>
        public string OccupationTimeString { get; set; }
        /// <summary>
        /// Tàu chẵn
        /// </summary>
        public bool IncSoChuyenTauChan { get; set; }
        /// <summary>
        /// Tàu lẻ
        /// </summary>
        public bool IncSoChuyenTauLe { get; set; }
        public EventModel()
        {
            this.EventId = 0;
            this.MyMessage = "";
            // Style starts null, so readers must allow for a missing style.
            this.MyStyle = null;
            // -1 marks that no occupation time has been set yet, which keeps it apart from a
            // measured time of zero.
            this.OccupationTime = -1;
            this.OccupationTimeString = "";
            this.IncSoChuyenTauChan = false;
            this.IncSoChuyenTauLe = false;
        }
    }
}
