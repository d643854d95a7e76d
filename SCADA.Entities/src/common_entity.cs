/*
 * Base audit fields shared by entities: version, status, note, and creator and modifier stamps.
 * BeforeInsert sets every stamp, while BeforeUpdate advances only the modification ones.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SCADA.Entities
{
    public class common_entity
    {
        [Display(Name = "Phiên bản")]
        public int version { get; set; }

        [Display(Name = "Trạng thái")]
        public int status { get; set; }

        [Display(Name = "Ghi chú")]
        public string note { get; set; }

        [Display(Name = "Ngày tạo")]
        public DateTime created { get; set; }

        [Display(Name = "Người tạo")]
        public int create_user { get; set; }

        [Display(Name = "Ngày chỉnh sửa")]
        public DateTime modified { get; set; }

        [Display(Name = "Người chỉnh sửa")]
        public int modify_user { get; set; }

        /// <summary>
        /// Sets status to 4 and version to 0. With no user given, both user ids become -1.
        /// DateTime.Now is read twice, so created and modified can differ slightly.
        /// </summary>
        public void BeforeInsert(int loginUserId = -1)
        {
            this.modify_user = loginUserId;
            this.create_user = loginUserId;
            this.created = DateTime.Now;
            this.modified = DateTime.Now;
            this.status = 4;
            this.version = 0;
        }


        /// <summary>
        /// Increments version, so after one insert and two updates it reads 2. created and
        /// create_user are left untouched.
        /// </summary>
        public void BeforeUpdate(int loginUserId = -1)
        {
            this.modify_user = loginUserId;
            this.modified = DateTime.Now;
            this.version = this.version + 1;
        }
    }
}
