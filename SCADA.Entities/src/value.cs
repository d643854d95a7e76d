/*
 * Holds one raw data string recorded for a station, with the time in happened.
 */
using System;

namespace SCADA.Entities
{
    public class value: common_entity
    {
        public long id { get; set; }
        public int station_id { get; set; }
        public string raw_data { get; set; }
        public DateTime happened { get; set; }

        /// <summary>
        /// happened is not set here, so it stays default(DateTime).
        /// </summary>
        public value()
        {
            id = 0;
            station_id = 0;
            raw_data = "";
            note = "";
        }
    } 
}
