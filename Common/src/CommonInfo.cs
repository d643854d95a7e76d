/*
 * Holds shared constants: two timing values, three numeric role codes with display names for two
 * of them, a host address, and user-facing validation messages.
 */
namespace Common
{
    public static class CommonInfo
    {
        public const int LOST_SIGNAL_TIME_OUT = 15;
        public const int SEND_DELAY = 15;

        /// <summary>
        /// The role codes run 1 to 3, and only ADMIN and USER have matching string names below.
        /// </summary>
        public const int ADMINISTRATOR          = 1;
        public const int ADMIN                  = 2;
        public const string ADMIN_STR           = "Admin";
        public const int USER                   = 3;
        public const string USER_STR            = "User";

        public const string HOST_ADDRESS        = "http://server.example";

        /// <summary>
        /// Each message has an embedded newline, so a dialog shows it on two lines.
        /// </summary>
        public const string QLND_ERROR_INVALIDUSERNAME      = "Tên không hợp lệ!\nVui lòng kiểm tra lại.";
        public const string QLND_ERROR_INVALIDPASSWORD      = "Mật khẩu không hợp lệ!\nVui lòng kiểm tra lại.";
        public const string QLND_ERROR_INVALIDUSERGROUP     = "Thông tin quyền truy cập không hợp lệ!\nVui lòng kiểm tra lại.";
        public const string QLDN_ERROR_INVALIDCOMPANY       = "Thông tin xí nghiệp không hợp lệ!\nVui lòng kiểm tra lại.";
        public const string QLDN_ERROR_INVALIDSTATIONCODE   = "ID đường ngang không hợp lệ!\nVui lòng kiểm tra lại.";

        public const string QLGA_ERROR_INVALIDSTATIONNAME   = "Tên ga không hợp lệ!\nVui lòng kiểm tra lại.";
    }
}
