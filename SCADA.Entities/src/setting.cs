/*
 * Holds one setting as a key, value and type, all strings, each required and checked through data
 * annotation attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace SCADA.Entities
{
    public class setting: common_entity
    {
        public int id { get; set; }
        [Display(Name = "Key thiết lập")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string setting_key { get; set; }
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        [Display(Name = "Giá trị thiết lập")]
        public string setting_value { get; set; }
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        [Display(Name = "Kiểu thiết lập")]
        public string setting_type { get; set; }
        /// <summary>
        /// Unlike sensor, id starts at -1 here; the strings and the inherited note start empty
        /// rather than null.
        /// </summary>
        public setting()
        {
            id = -1;
            setting_key = "";
            setting_value = "";
            setting_type = "";
            note = "";
        }
    }
}
