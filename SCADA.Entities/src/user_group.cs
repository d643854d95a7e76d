/*
 * Describes a named group of users with an integer value and a display order.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SCADA.Entities
{
    public class user_group: common_entity
    {
        public int id { get; set; }
        [Display(Name = "Tên nhóm")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string name { get; set; }
        [Display(Name = "Giá trị")]
        public int value { get; set; }
        [Display(Name = "Thứ tự hiển thị")]
        public int disp_order { get; set; }

        /// <summary>
        /// The constructor leaves listUser null, unlike station, which starts its collections
        /// empty; code that adds users must create the list first.
        /// </summary>
        public virtual List<user> listUser { get; set; }

        public user_group()
        {
            id = -1;
            name = "";
            value = 0;
            disp_order = 0;
            note = "";
        }
    }
}
