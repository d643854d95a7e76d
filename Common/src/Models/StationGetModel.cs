/*
 * Derives from Station under Common.Models and adds nothing to it.
 */
using Railway.Models;

namespace Common.Models
{
    public class StationGetModel : Station
    {
    }
}
