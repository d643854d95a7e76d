/*
 * Shared status markers and delimiter, kept in public static fields that are not readonly.
 */
namespace Common
{
    public static class DataDefault
    {
        public static char STATUSCODE_OFF = '_';

        public static char DELIMITER_CHAR = ',';

        public static string STATUS_OFF = "off";
        public static string STATUS_ON = "on";
    }
}
