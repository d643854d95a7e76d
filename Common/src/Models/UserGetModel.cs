/*
 * Derives from User under Common.Models and declares no members.
 */
using Railway.Models;

namespace Common.Models
{
    public class UserGetModel : User
    {
    }
}
