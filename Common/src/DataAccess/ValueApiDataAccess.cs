/*
 * Fetches station value data from a web API through three static calls that all work the same way.
 * Each call fills a path template with invariant-culture values and appends it to the host. It
 * then calls HttpConnection.GetDataAsync and turns the reply into a ResponseModel. A successful
 * reply body is deserialized into Data. A failed one becomes Message, so callers must check
 * whether Data or Message is set.
 */
using Common.Models;
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Common.DataAccess
{
    /// <summary>
    /// Every call reports failure through ResponseModel.Message instead of throwing, except JSON
    /// parse errors of a successful reply or of an "Exception" body, which are not caught.
    /// </summary>
    public class ValueApiDataAccess : WebApiDataAccess
    {
        /// <summary>
        /// Placeholders are positional, so the arguments passed to string.Format must follow the
        /// order of the query parameters.
        /// </summary>
        private static readonly string _PATH_GETTODAYDATA = "/api/Values/GetTodayData?stationId={0}&date={1}&lastValueId={2}";
        private static readonly string _PATH_GETDATAFROMLASTVALUEID = "/api/Values/GetData?records_number={0}&last_value_id={1}&start_time={2}&end_time={3}";
        private static readonly string _PATH_GETREPORTDATA = "/api/Values/GetReportData?stationId={0}&pageNum={1}&pageSize={2}&startTime={3}&endTime={4}";

        /// <summary>
        /// Requests one station's data for the calendar day of date, past lastValueId, and parses
        /// it as a single DataReportModel.
        /// </summary>
        public static async Task<ResponseModel<DataReportModel>> GetTodayDataAsync(int stationId, DateTime date, long lastValueId, string host, CancellationToken ct)
        {
            // Data and Message both start unset, so a caller can tell which path was taken by
            // which one is filled.
            ResponseModel<DataReportModel> modelReturn = new ResponseModel<DataReportModel>();
            SYMEDOR.Connection.Models.HttpResponse response;
            try
            {
                // Only the day part of date is sent, as yyyy-MM-dd in the invariant culture, so
                // the local culture cannot change the separators or digits.
                response = await SYMEDOR.Connection.HttpConnection.GetDataAsync(string.Format(host + _PATH_GETTODAYDATA, stationId.ToString(), date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture), lastValueId.ToString()), TIMEOUT, ct).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // An OperationCanceledException from ct is also caught here, so cancelling gives a
                // Message instead of a thrown exception.
                modelReturn.Message = ex.Message;
                return modelReturn;
            }

            if (response.Success == true)
            {
                modelReturn.Data = JsonConvert.DeserializeObject<DataReportModel>(response.Content);
            }
            else
            {
                // An error body that contains "Exception" is parsed as an ExceptionResponse; any
                // other error body is a JSON string literal, or else taken as it is.
                if (response.Content.Contains("Exception"))
                {
                    // Contains is case-sensitive, so a body with "exception" in lower case goes to
                    // ReadMessage instead.
                    var exceptionResponse = JsonConvert.DeserializeObject<SYMEDOR.Connection.Models.ExceptionResponse>(response.Content);

                    modelReturn.Message = exceptionResponse.Content;
                }
                else
                {
                    modelReturn.Message = ReadMessage(response.Content);
                }
            }
            return modelReturn;

        }

        /// <summary>
        /// Requests up to records_number values after last_value_id, optionally limited by a time
        /// range, and parses them as an array.
        /// </summary>
        public static async Task<ResponseModel<ValueReportGetModel[]>> GetDataAsync(int records_number, long last_value_id, DateTime? start_time, DateTime? end_time, string host, CancellationToken ct)
        {
            ResponseModel<ValueReportGetModel[]> modelReturn = new ResponseModel<ValueReportGetModel[]>();
            SYMEDOR.Connection.Models.HttpResponse response;
            try
            {
                // A null start_time or end_time sends that parameter with an empty value. For
                // example, records_number 100, last_value_id 42 and both times null give
                // records_number=100&last_value_id=42&start_time=&end_time=.
                response = await SYMEDOR.Connection.HttpConnection.GetDataAsync(string.Format(host + _PATH_GETDATAFROMLASTVALUEID, records_number.ToString(), last_value_id.ToString(), start_time.HasValue ? start_time.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) : "", end_time.HasValue ? end_time.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) : ""), TIMEOUT, ct).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                modelReturn.Message = ex.Message;
                return modelReturn;
            }

            if (response.Success == true)
            {
                modelReturn.Data = JsonConvert.DeserializeObject<ValueReportGetModel[]>(response.Content);
            }
            else
            {
                if (response.Content.Contains("Exception"))
                {
                    var exceptionResponse = JsonConvert.DeserializeObject<SYMEDOR.Connection.Models.ExceptionResponse>(response.Content);

                    modelReturn.Message = exceptionResponse.Content;
                }
                else
                {
                    modelReturn.Message = ReadMessage(response.Content);
                }
            }
            return modelReturn;

        }

        /// <summary>
        /// Requests one page of report data for a station between startTime and endTime, with
        /// paging set by pageNum and pageSize.
        /// </summary>
        public static async Task<ResponseModel<DataReportModel>> GetReportDataAsync(int stationId, int pageNum, int pageSize, DateTime startTime, DateTime endTime, string host, CancellationToken ct)
        {
            ResponseModel<DataReportModel> modelReturn = new ResponseModel<DataReportModel>();
            SYMEDOR.Connection.Models.HttpResponse response;
            try
            {
                // Both bounds keep their time of day, formatted yyyy-MM-dd HH:mm:ss in the
                // invariant culture, unlike the date-only format of GetTodayDataAsync.
                response = await SYMEDOR.Connection.HttpConnection.GetDataAsync(string.Format(host + _PATH_GETREPORTDATA, stationId.ToString(), pageNum.ToString(), pageSize.ToString(), startTime.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), endTime.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)), TIMEOUT, ct).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                modelReturn.Message = ex.Message;
                return modelReturn;
            }

            if (response.Success == true)
            {
                modelReturn.Data = JsonConvert.DeserializeObject<DataReportModel>(response.Content);
            }
            else
            {
                if (response.Content.Contains("Exception"))
                {
                    var exceptionResponse = JsonConvert.DeserializeObject<SYMEDOR.Connection.Models.ExceptionResponse>(response.Content);

                    modelReturn.Message = exceptionResponse.Content;
                }
                else
                {
                    modelReturn.Message = ReadMessage(response.Content);
                }
            }
            return modelReturn;

        }
    }
}
