/*
 * Wraps the station endpoints of a web API in static async methods. Each method joins the host
 * with a path template, sends a GET or POST through SYMEDOR.Connection.HttpConnection with the
 * inherited TIMEOUT, and maps the reply. A thrown call becomes a message instead of propagating.
 * The two list methods return a ResponseModel whose Data is set on success and whose Message is
 * set otherwise. Create, Edit and Delete return a single string on every outcome. The only state
 * shared is the set of read-only path templates.
 */
using Common.Models;
using Common.Enums;
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Common.DataAccess
{
    public class StationApiDataAccess : WebApiDataAccess
    {
        #region Static Datas

        private static readonly string _PATH_GETALL = "/api/Stations/GetAll?type={0}";

        /// <summary>
        /// Placeholder order is user id, then type.
        /// </summary>
        private static readonly string _PATH_GETALLOFUSER = "/api/Stations/GetAllOfUser?user_id={0}&type={1}";

        private static readonly string _PATH_CREATE = "/api/Stations/Create";

        private static readonly string _PATH_EDIT = "/api/Stations/Edit";

        /// <summary>
        /// Delete is sent as a GET request, with the id in the query string.
        /// </summary>
        private static readonly string _PATH_DELETE = "/api/Stations/Delete?id={0}";

        #endregion Static Datas

        #region Static Methods

        /// <summary>
        /// Tüm kayıtları döndürür.
        /// </summary>
        public static async Task<ResponseModel<StationGetModel[]>> GetAllAsync(StationGetType type, string host, CancellationToken ct)
        {
            // On each path through this method only one of Data or Message is assigned.
            var result = new ResponseModel<StationGetModel[]>();

            SYMEDOR.Connection.Models.HttpResponse response;

            try
            {
                // The host is joined to the template before formatting, so braces inside the host
                // are read as placeholders. A malformed one throws a FormatException, which the
                // catch below turns into the message.
                var path = string.Format(host + _PATH_GETALL, ((int)type).ToString());

                // The ConfigureAwait(false) call means the rest of this method does not resume on
                // the caller's captured context.
                response = await SYMEDOR.Connection.HttpConnection.GetDataAsync(path, TIMEOUT, ct).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // Every exception is caught here, including one caused by cancelling through ct,
                // so cancellation comes back as a message and is not rethrown.
                result.Message = e.Message;
                return result;
            }

            if (response.Success == true)
            {
                // Deserialization is outside the try block, so malformed JSON in a successful
                // reply throws to the caller.
                result.Data = JsonConvert.DeserializeObject<StationGetModel[]>(response.Content);
            }
            else
            {
                // A failed body that contains the word "Exception" is read as an
                // ExceptionResponse, and its Content becomes the message. Any other failed body is
                // a JSON-encoded string, or else taken as it is.
                if (response.Content.Contains("Exception"))
                {
                    var errorResponse = JsonConvert.DeserializeObject<SYMEDOR.Connection.Models.ExceptionResponse>(response.Content);
                    result.Message = errorResponse.Content;
                }
                else
                {
                    result.Message = ReadMessage(response.Content);
                }
            }

            return result;
        }

        /// <summary>
        /// Kullanıcıya ait tüm kayıtları döndürür.
        /// </summary>
        public static async Task<ResponseModel<StationGetModel[]>> GetAllOfUserAsync(int userId, StationGetType type, string host, CancellationToken ct)
        {
            var result = new ResponseModel<StationGetModel[]>();

            SYMEDOR.Connection.Models.HttpResponse response;

            try
            {
                // For example, userId 7 with type value 1 gives "?user_id=7&type=1".
                var path = string.Format(host + _PATH_GETALLOFUSER, userId.ToString(), ((int)type).ToString());

                response = await SYMEDOR.Connection.HttpConnection.GetDataAsync(path, TIMEOUT, ct).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                result.Message = e.Message;
                return result;
            }

            if (response.Success == true)
            {
                result.Data = JsonConvert.DeserializeObject<StationGetModel[]>(response.Content);
            }
            else
            {
                if (response.Content.Contains("Exception"))
                {
                    var errorResponse = JsonConvert.DeserializeObject<SYMEDOR.Connection.Models.ExceptionResponse>(response.Content);
                    result.Message = errorResponse.Content;
                }
                else
                {
                    result.Message = ReadMessage(response.Content);
                }
            }

            return result;
        }

        /// <summary>
        /// Success is never checked here, so the returned string carries both success and failure
        /// text. The caller has to tell them apart by its content.
        /// </summary>
        public static async Task<string> CreateAsync(StationPostModel model, string host, CancellationToken cancellationToken)
        {
            var result = default(string);

            // Serialization runs before the try block, so a failure here reaches the caller
            // uncaught.
            var postData = JsonConvert.SerializeObject(model);

            SYMEDOR.Connection.Models.HttpResponse response;

            try
            {
                // This string.Format call has no arguments, but it still parses braces in the host
                // and can throw inside the try.
                var path = string.Format(host + _PATH_CREATE);

                response = await SYMEDOR.Connection.HttpConnection.PostDataAsync(path, postData, TIMEOUT, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                result = e.Message;
                return result;
            }

            // Contains is ordinal and case-sensitive, so a body with only lowercase "exception"
            // takes the ReadMessage branch.
            if (response.Content.Contains("Exception"))
            {
                var errorResponse = JsonConvert.DeserializeObject<SYMEDOR.Connection.Models.ExceptionResponse>(response.Content);
                result = errorResponse.Content;
            }
            else
            {
                result = ReadMessage(response.Content);
            }

            return result;
        }

        /// <summary>
        /// Works the same way as CreateAsync, but posts to the edit path.
        /// </summary>
        public static async Task<string> EditAsync(StationPostModel model, string host, CancellationToken cancellationToken)
        {
            var result = default(string);

            var postData = JsonConvert.SerializeObject(model);

            SYMEDOR.Connection.Models.HttpResponse response;

            try
            {
                var path = string.Format(host + _PATH_EDIT);

                response = await SYMEDOR.Connection.HttpConnection.PostDataAsync(path, postData, TIMEOUT, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                result = e.Message;
                return result;
            }

            if (response.Content.Contains("Exception"))
            {
                var errorResponse = JsonConvert.DeserializeObject<SYMEDOR.Connection.Models.ExceptionResponse>(response.Content);
                result = errorResponse.Content;
            }
            else
            {
                result = ReadMessage(response.Content);
            }

            return result;
        }

        public static async Task<string> DeleteAsync(int id, string host, CancellationToken ct)
        {
            var result = default(string);

            SYMEDOR.Connection.Models.HttpResponse response;

            try
            {
                // For example, id 5 gives "/api/Stations/Delete?id=5" after the host.
                var path = string.Format(host + _PATH_DELETE, id.ToString());

                response = await SYMEDOR.Connection.HttpConnection.GetDataAsync(path, TIMEOUT, ct).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                result = e.Message;
                return result;
            }

            // As with Create and Edit, the status is not checked, and the body alone decides which
            // branch runs.
            if (response.Content.Contains("Exception"))
            {
                var errorResponse = JsonConvert.DeserializeObject<SYMEDOR.Connection.Models.ExceptionResponse>(response.Content);
                result = errorResponse.Content;
            }
            else
            {
                result = ReadMessage(response.Content);
            }

            return result;
        }

        #endregion Static Methods
    }
}
