/*
 * Holds shared constants: integer event and state codes, voltage thresholds, and the server
 * address with relative API paths. The class has no mutable state; the host address is read from
 * application settings on every access, and callers append a path to it and fill the path's
 * placeholders.
 */
namespace RailwaySimulator
{
    public static class CommonInfo
    {
        public const int INIT_SYSTEM = 0;
        public const int TAU_LE = 1;
        public const int TAU_LE_DEN = 2;
        public const int TAU_LE_DA_QUA = 3;
        /// <summary>
        /// Multiples of 30 (30, 60, and 90 to 93 for the CANH_BAO group) keep these codes apart
        /// from the single-step codes 0 to 15, so every integer code in the class is distinct.
        /// </summary>
        public const int TAU_LE_CHUONG_DEN_TAT = 1 * 30;
        public const int TAU_CHAN = 4;
        public const int TAU_CHAN_DEN = 5;
        public const int TAU_CHAN_DA_QUA = 6;
        public const int TAU_CHAN_CHUONG_DEN_TAT = 2 * 30;
        public const int KHOI_PHUC_HE_THONG = 7;
        public const int AN_NUT_DUY_TU = 8;
        public const int CANH_BAO = 3 * 30;
        public const int KET_THUC_CANH_BAO = 3 * 30 + 1;
        public const int CANH_BAO_TAU_CHAM = 3 * 30 + 2;
        public const int KET_THUC_CANH_BAO_TAU_CHAM = 3 * 30 + 3;
        public const int CAN_CHAN_1_OPEN = 10;
        public const int CAN_CHAN_1_CLOSE = 11;
        public const int CAN_CHAN_1_ERROR = 12;
        public const int CAN_CHAN_2_OPEN = 13;
        public const int CAN_CHAN_2_CLOSE = 14;
        public const int CAN_CHAN_2_ERROR = 15;
        /// <summary>
        /// -1 lies outside every code above; the matching null marker is a single char, not a
        /// string.
        /// </summary>
        public const int NULL_VALUE = -1;
        public const char NULL_VALUE_STR = '_';
        public const int LOST_SIGNAL_TIME_OUT = 15;
        public const int SEND_DELAY = 15;

        public const double MIN_SENSOR_VOLTAGE_THRESHOLD = 15;
        public const double MAX_SENSOR_VOLTAGE_THRESHOLD = 1000;
        public const double MIN_SOURCE_VOLTAGE_THRESHOLD = 22;

        /// <summary>
        /// There is no trailing slash, because each path below starts with "/". Read from the
        /// HostAddress setting (App.config), whose default in code is http://203.0.113.10:8000.
        /// </summary>
        public static string HOST_ADDRESS { get { return Properties.Settings.Default.HostAddress; } }
        /// <summary>
        /// Each path starts with "/" and is appended to HOST_ADDRESS; for example,
        /// string.Format(PATH_GETSTATIONS, 5) yields "/api/Stations/GetAllOfCompany?company_id=5".
        /// </summary>
        public const string PATH_GETCOMPANIES = "/api/Companies/GetAll";
        public const string PATH_GETSTATIONS = "/api/Stations/GetAllOfCompany?company_id={0}";
        /// <summary>
        /// Takes two format arguments: {0} for the stationIds value and {1} for minute.
        /// </summary>
        public const string PATH_GETLATESTDATAFORALLSTATIONS = "/api/Values/GetLatestDataForAllStations?stationIds={0}&minute={1}";
        public const string PATH_GETTOPFIVELATESTDATA = "/api/Values/GetTopFiveLatestData?stationId={0}";
    }
}
