/*
 * Derives from Station unchanged, adding no members or constructors of its own.
 */
using Railway.Models;

namespace Common.Models
{
    public class StationPostModel : Station
    {
    }
}
