/*
 * Describes a station owned by one company, with contact fields, integer sim_money, value and
 * display order, and four collections that link it to users, sensors, values and alarm contacts.
 * The parameterless constructor fills every field and collection; the second one sets only the
 * five values it is given.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SCADA.Entities
{
    public class station: common_entity
    {
        public int id { get; set; }
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        [Display(Name = "Công ty")]
        public int company_id { get; set; }
        [Display(Name = "Tên trạm")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]

        public string name { get; set; }
        [Display(Name = "Mã trạm")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string code { get; set; }
        [Display(Name = "Địa chỉ")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string address { get; set; }
        [Display(Name = "Số điện thoại")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string phone { get; set; }
        [Display(Name = "Fax")]
        public string fax { get; set; }
        [Display(Name = "Email")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string email { get; set; }
        [Display(Name = "Tiền sim")]
        public int sim_money { get; set; }
        /// <summary>
        /// Inside this class, value is both this int property and the entity type: in type
        /// positions such as HashSet&lt;value&gt; the name means the class, and as an expression it
        /// means this property.
        /// </summary>
        [Display(Name = "Giá trị thể hiện")]
        public int value { get; set; }
        [Display(Name = "Thứ tự hiển thị")]
        public int disp_order { get; set; }
        public station()
        {
            // Each collection starts as an empty HashSet, so items can be added to a new station
            // at once.
            this.user_station_association = new HashSet<user_station_association>();
            sensors = new HashSet<sensor>();
            values = new HashSet<value>();
            this.alarm_contact = new HashSet<alarm_contact>();
            id = 0;
            name = "";
            code = "";
            company_id = 0;
            address = "";
            fax = "";
            email = "";
            phone = "";
            sim_money = 0;
            value = 0;
            disp_order = 0;
            note = "";
        }
        /// <summary>
        /// Does not chain to the parameterless constructor, so the collections, address, phone and
        /// email stay null and the other numeric fields stay zero.
        /// </summary>
        public station(
            int company_id, string name,
            string code, string fax, int id = 0)
        {
            this.id = id;
            this.company_id = company_id;
            this.name = name;
            this.code = code;
            this.fax = fax;
        }

        public virtual company company { get; set; }
        public virtual ICollection<user_station_association> user_station_association { get; set; }
        public virtual ICollection<sensor> sensors { get; set; } 
        public virtual ICollection<value> values { get; set; } 
        public virtual ICollection<alarm_contact> alarm_contact { get; set; } 
    }
}
