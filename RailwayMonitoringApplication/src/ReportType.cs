namespace RailwayMonitoringApplication
{
    /// <summary>
    /// The report FormBaoCaoNgay opens on: one day, one month or a range of times.
    /// </summary>
    public enum ReportType
    {
        Daily       = 0,
        Monthly     = 1,
        DateRange   = 2
    }
}
