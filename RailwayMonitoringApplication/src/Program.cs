using System;
using System.Windows.Forms;

namespace RailwayMonitoringApplication
{
    static class Program
    {
        /// <summary>
        /// Opens the report for a user: RailwayMonitoringApplication.exe userId reportType, the
        /// report type by name (Daily, Monthly, DateRange) or number.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormBaoCaoNgay(int.Parse(args[0]), (ReportType)Enum.Parse(typeof(ReportType), args[1], true)));
        }
    }
}
