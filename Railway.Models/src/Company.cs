/*
 * Holds a company's numeric id and name, which start out as 0 and an empty string.
 */
namespace Railway.Models
{
    public class Company
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// NAME
        /// </summary>
        public string name { get; set; }
        public Company()
        {
            this.id = 0;
            this.name = "";
        }
    }
}
