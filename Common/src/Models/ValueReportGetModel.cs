/*
 * Derives from report_value unchanged; Common.Models.DataReportModel holds its data as an array of
 * these.
 */
using Railway.Models;

namespace Common.Models
{
    public class ValueReportGetModel : report_value
    {
    }
}
