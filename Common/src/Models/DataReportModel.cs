using SCADA.Entities;

namespace Common.Models
{
    /// <summary>
    /// One page of report data; pagination.NextUrl is empty on the last page.
    /// </summary>
    public class DataReportModel
    {
        public int pageCount { get; set; }

        public ValueReportGetModel[] data { get; set; }

        public PaginationModel pagination { get; set; }
    }
}
