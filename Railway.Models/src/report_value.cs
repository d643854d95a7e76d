using System;

namespace Railway.Models
{
    public class report_value
    {
        /// <summary>
        /// 报点的id, 用来唯一标识这个报点
        /// </summary>
        public int value_id { get; set; }

        /// <summary>
        /// 报点所在的车站名称
        /// </summary>
        public string station_name { get; set; }

        /// <summary>
        /// 报点所在的车站代码
        /// </summary>
        public string station_code { get; set; }

        /// <summary>
        /// 下发至车站的报点原始数据
        /// </summary>
        public string raw_data { get; set; }

        /// <summary>
        /// 下发的时间
        /// </summary>
        public DateTime happened_time { get; set; }

        /// <summary>
        /// 车站确认接收的时间
        /// </summary>
        public DateTime received_time { get; set; }

        public report_value()
        {
            value_id = 0;
            // Text fields start empty rather than null.
            station_name = "";
            station_code = "";
            raw_data = "";

            // Both times start as the local current time, read separately, so received_time holds
            // a value before any confirmation happens.
            happened_time = DateTime.Now;
            received_time = DateTime.Now;
        }
    }
}
