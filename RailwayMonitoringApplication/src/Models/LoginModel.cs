/*
 * Carries a user name and password pair, both set by the constructor.
 */
namespace RailwayMonitoringApplication.Models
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
