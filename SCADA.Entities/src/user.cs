/*
 * A login account with company and group ids; a missing user_name or password yields a message
 * filled with its Display name.
 */
using System.ComponentModel.DataAnnotations;

namespace SCADA.Entities
{
    public class user : common_entity
    {
        public int id { get; set; }
        [Display(Name = "Tên đăng nhập")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string user_name { get; set; }
        [Display(Name = "Mật khẩu")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string password { get; set; }
        public int company_id { get; set; }
        public int user_group_id { get; set; }

        /// <summary>
        /// Empty strings fail Required, so a fresh user is invalid until name and password are set.
        /// </summary>
        public user()
        {
            id = 0;
            user_name = "";
            password = "";
            company_id = 0;
            user_group_id = 0;
            note = "";
        }
    }
}
