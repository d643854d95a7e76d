/*
 * Holds a user's name, password, company and group ids; the parameterless constructor gives empty
 * strings and zero ids.
 */
namespace RailwayMonitoringApplication.Models
{
    public class User
    {
        public int id { get; set; }
        public string user_name { get; set; }
        public string password { get; set; }
        public int company_id { get; set; }
        public int user_group_id { get; set; }

        public User()
        {
            id = 0;
            user_name = "";
            password = "";
            company_id = 0;
            user_group_id = 0;
        }

        /// <summary>
        /// id defaults to 0 when left out, as for a user not yet assigned one.
        /// </summary>
        public User(string user_name, string password, int company_id, int user_group_id, int id = 0)
        {
            this.id = id;
            this.user_name = user_name;
            this.password = password;
            this.company_id = company_id;
            this.user_group_id = user_group_id;
        }
    }
}
