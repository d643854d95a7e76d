/*
 * Derives from User unchanged, with no members of its own added.
 */
using Railway.Models;

namespace Common.Models
{
    public class UserPostModel : User
    {
    }
}
