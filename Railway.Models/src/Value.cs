using System;

namespace Railway.Models
{
    public class Value : CommonEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// ステーションID
        /// </summary>
        public int station_id { get; set; }
        /// <summary>
        /// 値
        /// </summary>
        public string raw_data { get; set; }
        /// <summary>
        /// 発生日時
        /// </summary>
        public DateTime happened { get; set; }
        
        /// <summary>
        /// happened stays DateTime.MinValue and the audit fields stay at their defaults until set.
        /// raw_data and note start empty.
        /// </summary>
        public Value()
        {
            id = 0;
            station_id = 0;
            raw_data = "";
            note = "";
        }
    }
}
