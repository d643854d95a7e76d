/*
 * Describes one slider entry with an optional image and content, a required title and URL, and an
 * integer display order.
 */
using System.ComponentModel.DataAnnotations;

namespace SCADA.Entities
{
    public class slider: common_entity
    {
        public int id { get; set; }
        [Display(Name = "Ảnh")]
        public byte[] slider_image { get; set; }
        [Display(Name = "Tiêu đề")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string slider_title { get; set; }
        [Display(Name = "Nội dung")]
        public string slider_content { get; set; }
        [Display(Name = "Thứ tự hiển thị")]
        public int disp_order { get; set; }
        [Display(Name = "Link ảnh slider")]
        [Required(ErrorMessage = "Vui lòng điền {0}")]
        public string slider_url { get; set; }
        /// <summary>
        /// As in setting, id starts at -1.
        /// </summary>
        public slider()
        {
            id = -1;
            // An empty array rather than null, so code reading slider_image can take its Length
            // without a null check.
            slider_image = new byte[0];
            slider_title = "";
            slider_content = "";
            disp_order = 0;
            slider_url = "";
            note = "";
        }
    }
}
