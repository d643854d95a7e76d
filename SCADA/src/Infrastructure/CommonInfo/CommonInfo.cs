/*
 * Holds the program's shared settings as compile-time constants. These include integer codes for
 * user groups, record status, crossing events, alert levels, train states and fetch modes. They
 * also include the display texts that go with the events, composite format strings with numbered
 * placeholders, voltage thresholds, and the host and request paths of a remote HTTP API. Because
 * every member is const, each calling assembly copies the value when it is compiled, so a changed
 * value reaches a caller only after that caller is rebuilt.
 */
namespace SCADA.Infrastructure.CommonInfo
{
	public static class CommonInfo
	{
        /// <summary>
        /// User group ids run 1 to 3. The same numbers come back in other groups below
        /// (STATUS_ACTIVE, TAU_CHAN, KHONG_TAU and INFORM are all 4), so a bare int does not show
        /// which group it belongs to.
        /// </summary>
        public const int USERGROUP_ADMINISTRATOR = 1;
        public const int USERGROUP_ADMIN = 2;
        public const int USERGROUP_USER = 3;

        public const int STATUS_ACTIVE = 4;
        public const int STATUS_DELETE = 9;

		public const string EMPTY_VALUE = "";
		public const string CONTACT_EMAIL = "contact@railmonitor.example";
		public const string DATABASE_NAME = "RAILWAYDB";

        public const string COMPANY_CODE = "TTTHSAIGON";

		public const int INIT_SYSTEM = 0;

		/// <summary>
		/// The event codes from here down to KET_THUC_CANH_BAO_MAT_XOAY_CHIEU are all different
		/// from one another, so one int is enough to name the event. Keep new codes clear of every
		/// value already used, including 30, 60, 109, 119, 139 and 149.
		/// </summary>
		public const int TAU_LE = 1;
		public const int TAU_LE_DEN = 2;
		public const int TAU_LE_DA_QUA = 3;
		public const int TAU_LE_CHUONG_DEN_TAT = 30;

		public const int TAU_CHAN = 4;
		public const int TAU_CHAN_DEN = 5;
		public const int TAU_CHAN_DA_QUA = 6;
		public const int TAU_CHAN_CHUONG_DEN_TAT = 60;

		public const int KHOI_PHUC_HE_THONG = 7;
		public const int NHAN_NUT_DUY_TU = 8;

		public const int CAN_CHAN_1_OPEN = 10;
		public const int CAN_CHAN_1_CLOSE = 11;
		public const int CAN_CHAN_1_ERROR = 12;
        public const int CAN_CHAN_1_NOT_OPENED = 119;
        public const int CAN_CHAN_1_NOT_CLOSED = 109;

		public const int CAN_CHAN_2_OPEN = 13;
		public const int CAN_CHAN_2_CLOSE = 14;
		public const int CAN_CHAN_2_ERROR = 15;
        public const int CAN_CHAN_2_NOT_OPENED = 149;
        public const int CAN_CHAN_2_NOT_CLOSED = 139;

		public const int CANH_BAO = 90;
		public const int KET_THUC_CANH_BAO = 91;

		public const int CANH_BAO_TAU_CHAM = 92;
		public const int KET_THUC_CANH_BAO_TAU_CHAM = 93;

		public const int CANH_BAO_MAT_XOAY_CHIEU = 94;
		public const int KET_THUC_CANH_BAO_MAT_XOAY_CHIEU = 95;

        /// <summary>
        /// Each text goes with the code of the same name minus _STR, and they are linked by name
        /// only. Some texts are shared: both CHUONG_DEN_TAT texts are identical, and
        /// KET_THUC_CANH_BAO_STR equals KHOI_PHUC_HE_THONG_STR, so a text cannot be mapped back to
        /// a single code.
        /// </summary>
        public const string TAU_LE_STR = "Tàu lẻ";
        public const string TAU_LE_DEN_STR = "Tàu lẻ đến đường ngang";
        public const string TAU_LE_DA_QUA_STR = "Tàu lẻ đã qua đường ngang";
        public const string TAU_LE_CHUONG_DEN_TAT_STR = "Chuông, đèn tắt";

        public const string TAU_CHAN_STR = "Tàu chẳn";
        public const string TAU_CHAN_DEN_STR = "Tàu chẳn đến đường ngang";
        public const string TAU_CHAN_DA_QUA_STR = "Tàu chẳn đã qua đường ngang";
        public const string TAU_CHAN_CHUONG_DEN_TAT_STR = "Chuông, đèn tắt";

        public const string KHOI_PHUC_HE_THONG_STR = "Khôi phục hệ thống";
        public const string NHAN_NUT_DUY_TU_STR = "Ấn nút duy tu";

        public const string CAN_CHAN_1_OPEN_STR = "Cần chắn 1 mở";
        public const string CAN_CHAN_1_CLOSE_STR = "Cần chắn 1 đóng";
		public const string CAN_CHAN_1_ERROR_STR = "Cần chắn 1 trở ngại";
        public const string CAN_CHAN_1_NOT_OPENED_STR = "Cần chắn 1 mất trạng thái mở";
        public const string CAN_CHAN_1_NOT_CLOSED_STR = "Cần chắn 1 mất trạng thái đóng";


        public const string CAN_CHAN_2_OPEN_STR = "Cần chắn 2 mở";
        public const string CAN_CHAN_2_CLOSE_STR = "Cần chắn 2 đóng";
        public const string CAN_CHAN_2_ERROR_STR = "Cần chắn 2 trở ngại";
        public const string CAN_CHAN_2_NOT_OPENED_STR = "Cần chắn 2 mất trạng thái mở";
        public const string CAN_CHAN_2_NOT_CLOSED_STR = "Cần chắn 2 mất trạng thái đóng";

        public const string CANH_BAO_STR = "Ấn nút cảnh báo";
        public const string KET_THUC_CANH_BAO_STR = "Khôi phục hệ thống";

        public const string CANH_BAO_TAU_CHAM_STR = "Cảnh báo đèn vàng";
        public const string KET_THUC_CANH_BAO_TAU_CHAM_STR = "Kết thúc cảnh báo tàu chậm";

        public const string CANH_BAO_MAT_XOAY_CHIEU_STR = "Mất nguồn xoay chiều 220VAC";
        public const string KET_THUC_CANH_BAO_MAT_XOAY_CHIEU_STR = "Nguồn 220VAC khôi phục tốt";

        /// <summary>
        /// From here on, the DC, bell, light and sensor texts have no int code in this class. {0}
        /// and {1} are string.Format placeholders, and where a V follows a placeholder the caller
        /// passes only the number.
        /// </summary>
        public const string CANH_BAO_NGUON_DC_STR = "Nguồn DC lỗi, {0}V";
        public const string KET_THUC_CANH_BAO_NGUON_DC_STR = "Nguồn DC khôi phục tốt";

        public const string CHUONG_1_ERROR_STR = "Chuông 1 hỏng";
        public const string CHUONG_1_RESTORED_STR = "Chuông 1 khôi phục tốt";

        public const string CHUONG_2_ERROR_STR = "Chuông 2 hỏng";
        public const string CHUONG_2_RESTORED_STR = "Chuông 2 khôi phục tốt";

        public const string DEN_DO_1_ERROR_STR = "Đèn đỏ 1 hỏng";
        public const string DEN_DO_1_RESTORED_STR = "Đèn đỏ 1 khôi phục tốt";

        public const string DEN_DO_2_ERROR_STR = "Đèn đỏ 2 hỏng";
        public const string DEN_DO_2_RESTORED_STR = "Đèn đỏ 2 khôi phục tốt";

        public const string DEN_DO_3_ERROR_STR = "Đèn đỏ 3 hỏng";
        public const string DEN_DO_3_RESTORED_STR = "Đèn đỏ 3 khôi phục tốt";

        public const string DEN_DO_4_ERROR_STR = "Đèn đỏ 4 hỏng";
        public const string DEN_DO_4_RESTORED_STR = "Đèn đỏ 4 khôi phục tốt";

        public const string DEN_VANG_1_ERROR_STR = "Đèn vàng 1 hỏng";
        public const string DEN_VANG_1_RESTORED_STR = "Đèn vàng 1 khôi phục tốt";

        public const string DEN_VANG_2_ERROR_STR = "Đèn vàng 2 hỏng";
        public const string DEN_VANG_2_RESTORED_STR = "Đèn vàng 2 khôi phục tốt";
        
        public const string SENSOR_ERROR_STR = "Điện áp cảm biến {0} lỗi, {1}V";
        public const string SENSOR_RESTORED_STR = "Điện áp cảm biến {0} khôi phục tốt";

        public const string SENSOR_ACTIVE_ERROR = "Cảm biến {0} hoạt động kém";
        public const string SENSOR_ACTIVE_RESTORED = "Cảm biến {0} hoạt động tốt";

        /// <summary>
        /// Joins three values with single spaces.
        /// </summary>
        public const string CANH_BAO_CAN_CHAN_TRAILER = "{0} {1} {2}";
        
        /// <summary>
        /// NULL_VALUE is an int marker, and NULL_VALUE_STR is a char rather than a string despite
        /// its suffix.
        /// </summary>
        public const int NULL_VALUE = -1;
        public const char NULL_VALUE_STR = '_';

        /// <summary>
        /// Levels run 0 to 4 and share values with the train states below and with INIT_SYSTEM and
        /// GETTING_LIVE_DATA.
        /// </summary>
        public const int NORMAL = 0;
        public const int WARNING = 1;
        public const int ALERT = 2;
        public const int RESTORED = 3;
        public const int INFORM = 4;

        public const int LOST_SIGNAL_TIME_OUT = 15;
        public const int SEND_DELAY = 15;

        public const double MIN_SENSOR_VOLTAGE_THRESHOLD = 14.0;
        public const double MAX_SENSOR_VOLTAGE_THRESHOLD = 1000.0;

        public const double MIN_SOURCE_VOLTAGE_THRESHOLD = 22.0;

        public const int INIT_TAU = 0;
        public const int CO_TAU = 1;
        public const int TAU_DEN = 2;
        public const int TAU_QUA = 3;
        public const int KHONG_TAU = 4;
        public const int TAU_CHAM = 5;

        public const int GETTING_LIVE_DATA = 0;
        public const int GETTING_DAILY_REPORT = 1;
        public const int GETTING_MONTHLY_REPORT = 2;

        /// <summary>
        /// Request paths are appended to this host. Each one is a composite format string whose
        /// placeholders are filled in order; for example, PATH_GETDATA takes station id, date and
        /// last value id as {0}, {1} and {2}. string.Format does not URL-encode, so values with
        /// spaces or reserved characters must be escaped before they are passed.
        /// </summary>
        public const string HOST_ADDRESS = "http://203.0.113.10:8000";
        public const string PATH_GETSTATIONS = "/api/Stations/GetAll";
        public const string PATH_GETDATA = "/api/Values/GetTodayData?stationId={0}&date={1}&lastValueId={2}";
        public const string PATH_GETDATAFROMLASTVALUEID = "/api/Values/GetData?records_number={0}&last_value_id={1}&start_time={2}&end_time={3}";
        public const string PATH_GETREPORTDATA = "/api/Values/GetReportData?stationId={0}&pageNum={1}&pageSize={2}&startTime={3}&endTime={4}";
    }
}
