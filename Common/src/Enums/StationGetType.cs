/*
 * Chooses stations, crossings or both, with All as 2.
 */
namespace Common.Enums
{
    public enum StationGetType
    {
        StationsOnly    = 0,
        CrossingsOnly   = 1,
        All             = 2
    }
}
