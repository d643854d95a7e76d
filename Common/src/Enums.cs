/*
 * Defines two enums: which control property a value targets, and alarm levels 1 to 3, with
 * NotAvailable as 4.
 */
namespace Common
{
    public enum PropertyTarget
    {
        None       = 0,
        BackColor  = 1,
        ForeColor  = 2,
        Image      = 3,
        Text       = 4
    }

    public enum EnumAlarmLevel
    {
        Level1      = 1,
        Level2      = 2,
        Level3      = 3,
        NotAvailable= 4
    }
}
