/*
 * Carries a user name and password pair, both passed to the constructor and publicly settable
 * afterwards.
 */
namespace Railway.Models
{
    public class LoginModel
    {
        public string user_name { get; set; }
        public string password { get; set; }

        public LoginModel(string user_name, string password)
        {
            this.user_name = user_name;
            this.password = password;
        }
    }
}
