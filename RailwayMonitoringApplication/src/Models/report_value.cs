/*
 * Holds one reported value for a station: its raw data string and when the event happened and was
 * received.
 */
using System;
namespace RailwayMonitoringApplication.Models
{
    public class report_value
    {
        public int value_id { get; set; }
        public string station_name { get; set; }
        public string station_code { get; set; }
        public string raw_data { get; set; }
        public DateTime happened_time { get; set; }
        public DateTime received_time { get; set; }

        public report_value()
        {
            value_id = 0;
            station_name = "";
            station_code = "";
            raw_data = "";
            // Both times default to the current local time, read by two separate calls, so they
            // can differ slightly.
            happened_time = DateTime.Now;
            received_time = DateTime.Now;
        }
    }
}
