/*
 * Derives from Company under Common.Models and adds no members.
 */
using Railway.Models;

namespace Common.Models
{
    public class CompanyGetModel : Company
    {
    }
}
