/*
 * An alarm log entity that inherits its audit fields from common_entity. It links one contact and
 * one station by id and has navigation properties for both.
 */
using System.ComponentModel.DataAnnotations;

namespace SCADA.Entities
{
    public class alarm_log:common_entity
    {
        public int id { get; set; }

        [Display(Name = "Thông tin liên lạc")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public int alarm_contact_id { get; set; }

        [Display(Name = "Trạm đo")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public int station_id { get; set; }

        public virtual string station_name { get; set; }

        /// <summary>
        /// sms_content is the only Required message body; email_content may stay empty.
        /// </summary>
        [Display(Name = "Nội dung tin nhắn")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string sms_content { get; set; }

        [Display(Name = "Nội dung email")]
        public string email_content { get; set; }

        [Display(Name = "Loại cảnh báo")]
        public int alert_type { get; set; }
    
        public virtual alarm_contact alarm_contact { get; set; }
        public virtual station station_info { get; set; }

        /// <summary>
        /// alert_type starts at -1 rather than 0. note is inherited from common_entity and starts
        /// empty here instead of null.
        /// </summary>
        public alarm_log()
        {
            this.id = 0;
            this.alarm_contact_id = 0;
            this.station_id = 0;
            this.station_name = "";
            this.sms_content = "";
            this.email_content = "";
            this.note = "";
            this.alert_type = -1;
        }
    }
}
