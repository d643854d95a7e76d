/*
 * A flat alarm-log record that carries contact and station names next to their ids, plus the SMS
 * and email bodies. Data-annotation validation limits each text field to 100 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace SCADA.Entities
{
    public class AlarmLogModel
    {
        public int alarm_log_id { get; set; }

        public int alarm_contact_id { get; set; }

        public int station_id { get; set; }

        /// <summary>
        /// In each StringLength message, {0} is filled with the Display name and {1} with the
        /// limit, 100.
        /// </summary>
        [StringLength(100, ErrorMessage = "{0} không được vượt quá {1} ký tự")]
        [Display(Name = "Tên người liên lạc")]
        public string contact_name { get; set; }

        [Display(Name = "Tên trạm")]
        [StringLength(100, ErrorMessage = "{0} không được vượt quá {1} ký tự")]
        public string station_name { get; set; }

        [StringLength(100, ErrorMessage = "{0} không được vượt quá {1} ký tự")]
        [Display(Name = "Nội dung Email")]
        public string email_content { get; set; }

        [StringLength(100, ErrorMessage = "{0} không được vượt quá {1} ký tự")]
        [Display(Name = "Nội dung SMS")]
        public string sms_content { get; set; }

        [Display(Name = "Số điện thoại")]
        [StringLength(100, ErrorMessage = "{0} không được vượt quá {1} ký tự")]
        public string contact_phone { get; set; }

        [StringLength(100, ErrorMessage = "{0} không được vượt quá {1} ký tự")]
        [Display(Name = "email")]
        public string contact_email { get; set; }

        /// <summary>
        /// Ids start at 0 and the two message bodies start as empty strings. The name, phone and
        /// email fields stay null until they are assigned.
        /// </summary>
        public AlarmLogModel()
        {
            this.alarm_contact_id = 0;
            this.alarm_log_id = 0;
            this.station_id = 0;
            this.sms_content = "";
            this.email_content = "";
        }
    }
}
