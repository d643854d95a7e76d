/*
 * Shared constant table for the monitoring client. It holds integer event and state codes with
 * their display texts, severity levels, voltage thresholds, user roles, REST paths, message-box
 * texts and report headers. Nothing here holds state. Every member is a compile-time const except
 * HOST_ADDRESS, which reads the HostAddress app setting on each access and falls back to a
 * built-in value when the key is absent. Several strings are format templates that must be filled
 * with string.Format. Numeric codes are meaningful only within their own group, since groups reuse
 * the same values.
 */
using System;
using Railway.Models;
using System.Windows.Forms;

namespace RailwayMonitoringApplication
{
    public static class CommonInfo
    {
        #region Warning
        /// <summary>
        /// Event codes. Every value in this group is distinct, so a code identifies one event. The
        /// values are not contiguous: 30, 60, 109, 119, 139 and 149 sit outside the 0–15 and 90–95
        /// runs, so code must not treat the group as a dense range.
        /// </summary>
        public const int INIT_SYSTEM = 0;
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
        /// Display texts, matched to the codes above by name. Two pairs share identical text: the
        /// two CHUONG_DEN_TAT strings, and KHOI_PHUC_HE_THONG_STR with KET_THUC_CANH_BAO_STR. A
        /// lookup from text back to code cannot tell either pair apart.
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
        /// One-argument template. string.Format(CANH_BAO_NGUON_DC_STR, 19.5) puts 19.5 right before
        /// the trailing V, using the current culture's decimal separator. The restore text that
        /// follows takes no argument.
        /// </summary>
        public const string CANH_BAO_NGUON_DC_STR = "Nguồn DC lỗi, {0}V";
        public const string KET_THUC_CANH_BAO_NGUON_DC_STR = "Nguồn DC khôi phục tốt";
        /// <summary>
        /// These bell and lamp texts have no matching int code in this class.
        /// </summary>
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
        /// <summary>
        /// Takes two arguments in order, and the second is printed just before the V. The three
        /// sensor texts after it take only {0}.
        /// </summary>
        public const string SENSOR_ERROR_STR = "Điện áp cảm biến {0} lỗi, {1}V";
        public const string SENSOR_RESTORED_STR = "Điện áp cảm biến {0} khôi phục tốt";
        public const string SENSOR_ACTIVE_ERROR = "Cảm biến {0} hoạt động kém";
        public const string SENSOR_ACTIVE_RESTORED = "Cảm biến {0} hoạt động tốt";
        /// <summary>
        /// Joins three arguments with single spaces, so "A", "B", "C" gives "A B C".
        /// </summary>
        public const string CANH_BAO_CAN_CHAN_TRAILER = "{0} {1} {2}";


        /// <summary>
        /// Sentinel pair for absent values: -1 for integers and '_' as the placeholder character in
        /// text. Every code defined in this class is zero or positive, so -1 cannot collide with
        /// one.
        /// </summary>
        public const int NULL_VALUE = -1;
        public const char NULL_VALUE_STR = '_';
        #endregion

        #region Cảnh Báo
        /// <summary>
        /// Severity levels 0–4. These same numbers also appear in the event and train-state groups,
        /// so a level must only be compared with other levels.
        /// </summary>
        public const int NORMAL = 0;
        public const int WARNING = 1;
        public const int ALERT = 2;
        public const int RESTORED = 3;
        public const int INFORM = 4;
        #endregion

        public const int LOST_SIGNAL_TIME_OUT = 15;
        public const int SEND_DELAY = 15;

        /// <summary>
        /// Sensor readings get both a lower and an upper bound (15 and 1000), while the source
        /// voltage has only a lower bound of 22.
        /// </summary>
        public const double MIN_SENSOR_VOLTAGE_THRESHOLD = 15;// volt
        public const double MAX_SENSOR_VOLTAGE_THRESHOLD = 1000;
        public const double MIN_SOURCE_VOLTAGE_THRESHOLD = 22;

        #region Trạng thái tàu
        /// <summary>
        /// Train states 0–5. INIT_TAU shares 0 with INIT_SYSTEM and NORMAL, so the group a value
        /// belongs to must be known from context.
        /// </summary>
        public const int INIT_TAU = 0;
        public const int CO_TAU = 1;
        public const int TAU_DEN = 2;/*Tàu đến*/
        public const int TAU_QUA = 3;/*Tàu đã qua*/
        public const int KHONG_TAU = 4;/*Không có tàu*/
        public const int TAU_CHAM = 5;/*trạng thái tàu chạy chậm*/
        #endregion Trạng thái tàu

        public const double MAX_TIME_TO_CHANGE_CCTD_STATUS = 50;/*Thời gian tối đa mà trạng thái đèn vàng tồn tại là 50s*/


        #region ComboBox
        #region Selected Value
        /// <summary>
        /// Three distinct selection codes numbered 0, 1 and 2, one per data source.
        /// </summary>
        public const int GETTING_LIVE_DATA = 0;
        public const int GETTING_DAILY_REPORT = 1;
        public const int GETTING_MONTHLY_REPORT = 2;
        #endregion
        #endregion

        #region Quan Ly Nguoi Dung
        #region User Role
        /// <summary>
        /// Role codes 1–3. Only ADMIN and USER have display strings, so ADMINISTRATOR has no text
        /// here.
        /// </summary>
        public const int ADMINISTRATOR = 1;
        public const int ADMIN = 2;
        public const String ADMIN_STR = "Admin";
        public const int USER = 3;
        public const String USER_STR = "User";
        #endregion User Role
        #endregion

        #region RESTful paths
        /// <summary>
        /// The web API address, from the HostAddress setting of the App.config.
        /// </summary>
        public static string HOST_ADDRESS => System.Configuration.ConfigurationManager.AppSettings["HostAddress"] ?? "http://203.0.113.10:8000";
        /// <summary>
        /// Relative API paths, each starting with a slash. The login, register and edit-profile
        /// paths also end with a slash, unlike the others.
        /// </summary>
        public const string PATH_GETUSERS = "/api/User/GetAll";
        public const string PATH_LOGIN = "/api/User/Login/";
        public const string PATH_REGISTER = "/api/User/Register/";
        public const string PATH_EDITPROFILE = "/api/User/EditProfile/";
        public const string PATH_DELETE = "/api/User/Delete";
        public const string PATH_GETCOMPANIES = "/api/Companies/GetAll";

        public const string PATH_GETSTATIONS = "/api/Stations/GetAll";
        public const string PATH_CREATESTATION = "/api/Stations/Create";
        public const string PATH_EDITSTATION = "/api/Stations/Edit";
        public const string PATH_DELETESTATION = "/api/Stations/Delete";

        /// <summary>
        /// Query templates filled by string.Format in placeholder order. For example,
        /// string.Format(PATH_GETALIVESTATIONS, 5) gives /api/Values/GetAliveStations?minute=5.
        /// Formatting does not URL-encode its arguments, so dates or times containing spaces or
        /// colons reach the query string as written.
        /// </summary>
        public const string PATH_GETDATA = "/api/Values/GetTodayData?stationId={0}&date={1}&lastValueId={2}";
        public const string PATH_GETDATAFROMLASTVALUEID = "/api/Values/GetData?records_number={0}&last_value_id={1}&start_time={2}&end_time={3}";
        public const string PATH_GETALIVESTATIONS = "/api/Values/GetAliveStations?minute={0}";
        public const string PATH_GETREPORTDATA = "/api/Values/GetReportData?stationId={0}&pageNum={1}&pageSize={2}&startTime={3}&endTime={4}";
        #endregion

        #region Message Boxes contents
        /// <summary>
        /// Message-box texts. The \n splits the longer ones onto two lines.
        /// </summary>
        public const string NO_CONNECTION_ERROR = "Không thể kết nối đến server!";
        public const string BADREQUEST_ERROR = "Thông tin không hợp lệ!\nVui lòng kiểm tra lại.";
        public const string INTERNAL_SERVER_ERROR = "Có lỗi xảy ra ở server!\nVui lòng kiểm tra lại.";
        public const string QLND_ERROR = "Thông tin người dùng không hợp lệ!\nVui lòng kiểm tra lại.";
        public const string QLDN_ERROR = "Thông tin đường ngang không hợp lệ!\nVui lòng kiểm tra lại.";
        #endregion
        #region AlarmExporter
        /// <summary>
        /// Report header lines. HEADER_3 takes one argument, and HEADER_4 is a single space.
        /// </summary>
        public const string HEADER_1 = "HỆ THỐNG GIÁM SÁT TỪ XA ĐƯỜNG NGANG CẢNH BÁO TỰ ĐỘNG";
        public const string HEADER_2 = "DOANH NGHIỆP MẪU";
        public const string HEADER_3 = "Số liệu theo dõi hoạt động dường ngang CBTĐ {0}";
        public const string HEADER_4 = " ";
        #endregion
    }
}
