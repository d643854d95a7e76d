/*
 * Derives from LoginModel and passes both login values straight to its constructor.
 */
using Railway.Models;

namespace Common.Models
{
    public class LoginPostModel : LoginModel
    {
        public LoginPostModel(string user_name, string password) : base(user_name, password)
        {
        }
    }
}
