using System.Collections.Generic;
using Railway.Models;

namespace RailwayMonitoringApplication
{
    /// <summary>
    /// One page of a station's reports from the web API; pagination.NextUrl is empty on the last
    /// page.
    /// </summary>
    public class DataReportModel
    {
        public int pageCount { get; set; }
        public List<report_value> data { get; set; }
        public PaginationModel pagination { get; set; }
    }
}
