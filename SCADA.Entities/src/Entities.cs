/*
 * Plain data classes for a SCADA program, each a set of private fields behind get/set properties
 * with no other logic. report_value carries one report received from a station, with its raw text,
 * when it happened and when it was received. StationData pairs a station id with raw data.
 * ValueTable is one row for a grid view: component-model attributes hide its bookkeeping columns
 * and set header text for the visible ones.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

//-------------------------------------------------------------------------------
namespace SCADA.Entities
{
    public class report_value
    {
        /// <summary>
        /// Backing fields are never read or written except through the matching property, so
        /// putting logic in a setter also covers the constructors.
        /// </summary>
        long _value_id;
        int _station_id;
        string _station_name;
        string _station_code;
        string _raw_data;
        DateTime _happened_time;
        DateTime _received_time;

        public long value_id
        {
            get { return _value_id; }
            set { _value_id = value; }
        }

        public int station_id
        {
            get { return _station_id; }
            set { _station_id = value; }
        }

        public string station_name
        {
            get { return _station_name; }
            set { _station_name = value; }
        }

        public string station_code
        {
            get { return _station_code; }
            set { _station_code = value; }
        }

        public string raw_data
        {
            get { return _raw_data; }
            set { _raw_data = value; }
        }

        public DateTime happened_time
        {
            get { return _happened_time; }
            set { _happened_time = value; }
        }

        public DateTime received_time
        {
            get { return _received_time; }
            set { _received_time = value; }
        }

        /// <summary>
        /// Only the numeric and string properties are reset here; happened_time and received_time
        /// keep default(DateTime), which is DateTime.MinValue, until a caller sets them.
        /// </summary>
        public report_value()
        {

            value_id = 0;
            station_id = 0;
            station_name = "";
            station_code = "";
            raw_data = "";
        }
    }

    /// <summary>
    /// Holds just a station id and its raw data; the defaults are 0 and an empty string, as in
    /// report_value.
    /// </summary>
    public class StationData
    {
        int _station_id;
        string _raw_data;

        public int station_id
        {
            get { return _station_id; }
            set { _station_id = value; }
        }

        public string raw_data
        {
            get { return _raw_data; }
            set { _raw_data = value; }
        }

        public StationData()
        {
            station_id = 0;
            raw_data = "";
        }
    }

    /// <summary>
    /// Table ValueTable, i.e. view of scada under the grid
    /// </summary>
    public class ValueTable
    {
        long _value_id;
        int _seq_num;
        int _color;
        string _station_name;
        string _content;
        string _date;
        string _time;
        string _time_to_come;

        [Browsable(false)]
        public long value_id
        {
            get { return _value_id; }
            set { _value_id = value; }
        }

        [Browsable(false)]
        public int seq_num
        {
            get { return _seq_num; }
            set { _seq_num = value; }
        }

        [Browsable(false)]
        public int color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// DisplayName gives the column header text for binding that reads component-model
        /// attributes; the property name stays the binding key.
        /// </summary>
        [DisplayName("Lý trình")]
        public string station_name
        {
            get { return _station_name; }
            set { _station_name = value; }
        }

        [DisplayName("Nội dung")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        [DisplayName("Ngày")]
        public string date
        {
            get { return _date; }
            set { _date = value; }
        }

        [DisplayName("Giờ")]
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }

        [DisplayName("Thời gian cảnh báo, đóng, mở cần chắn")]
        public string time_to_come
        {
            get { return _time_to_come; }
            set { _time_to_come = value; }
        }

        //------------------------------------
        public ValueTable() 
        {
            // Every string starts empty rather than null, so a grid bound to a default-constructed
            // row shows blank cells.
            value_id = 0;
            seq_num = 0;
            color = 0;
            station_name = "";
            content = "";
            date = "";
            time = "";
            time_to_come = "";
        }
        //------------------------------------
        public ValueTable(long value_id, int seq_num, string station_name, 
                          string content, string date, string time)
        {
            // Unlike the parameterless constructor, this overload leaves color at 0 and
            // time_to_come at null, not an empty string.
            this.value_id = value_id;
            this.seq_num = seq_num;
            this.station_name = station_name;
            this.content = content;
            this.date = date;
            this.time = time;
        }

        //------------------------------------
        public ValueTable(long value_id, int seq_num, int color, string station_name, string content, string date, string time)
        {
            // Same as the overload above plus color; time_to_come is still left null and must be
            // set separately.
            this.value_id = value_id;
            this.seq_num = seq_num;
            this.color = color;
            this.station_name = station_name;
            this.content = content;
            this.date = date;
            this.time = time;
        }
    

    }//end of ValueTable

}
