/*
 * Wraps one page of report_value rows together with a page count and a pair of pagination links.
 */
using System.Collections.Generic;

namespace SCADA.Entities
{
    public class DataReportModel
    {
        public int pageCount { get; set; }
        
        public List<report_value> data { get; set; }

        public PaginationModel pagination { get; set; }

        /// <summary>
        /// data and pagination start null, so callers must assign them before reading.
        /// </summary>
        public DataReportModel()
        {
            this.pageCount = 0;
            this.data = null;
            this.pagination = null;
        }
    }
}
