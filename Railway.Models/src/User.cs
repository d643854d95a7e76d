/*
 * Carries a login account: its id, login name, password, owning company id and user group id. The
 * empty constructor gives zeros and empty strings, while the other copies all five values in as
 * given.
 */
namespace Railway.Models
{
    public class User
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// ログインID
        /// </summary>
        public string user_name { get; set; }
        /// <summary>
        /// Password
        /// </summary>
        public string password { get; set; }
        /// <summary>
        /// 所属会社
        /// </summary>
        public int company_id { get; set; }
        /// <summary>
        /// ユーザグループ
        /// </summary>
        public int user_group_id { get; set; }
        public User()
        {
            this.id = 0;
            this.user_name = "";
            this.password = "";
            this.company_id = 0;
            this.user_group_id = 0;
        }
        /// <summary>
        /// The id comes last and is optional, so a user built without one keeps id 0.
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
