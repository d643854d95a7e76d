/*
 * Describes a sensor tied to one station and one condition; each required field's error message
 * inserts its Display name through the {0} placeholder.
 */
using System.ComponentModel.DataAnnotations;

namespace SCADA.Entities
{
    public class sensor: common_entity
    {
        public int id { get; set; }
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        [Display(Name = "Tên cảm biến")]
        public string name { get; set; }
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        [Display(Name = "Trạm đo")]
        public int station_id { get; set; }
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        [Display(Name = "Loại tham số")]
        public int condition_id { get; set; }
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        [Display(Name = "Mã cảm biến")]
        public string code { get; set; }

        /// <summary>
        /// Fills every field with empty strings or zeros, including the inherited note; the station
        /// and condition references are left null.
        /// </summary>
        public sensor()
        {
            id = 0;
            name = "";
            station_id = 0;
            condition_id = 0;
            code = "";
            note = "";
        }
        /// <summary>
        /// Navigation references that pair with station_id and condition_id.
        /// </summary>
        public virtual station station { get; set; }
        public virtual condition condition { get; set; }
    }    
}
