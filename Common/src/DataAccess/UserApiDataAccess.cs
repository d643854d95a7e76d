/*
 * Wraps the user endpoints of a web API as static async calls. Each call joins a host with a fixed
 * path, sends through HttpConnection with the inherited TIMEOUT, and turns the reply into a result
 * the caller reads without catching anything. GetAllAsync and LoginAsync return a ResponseModel
 * holding either the deserialized data or a message. RegisterAsync, EditProfileAsync and
 * DeleteAsync return only a message string. The methods share no state beyond the read-only path
 * constants.
 */
using SYMEDOR.Connection;
using SYMEDOR.Connection.Models;
using Common.Models;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Common.DataAccess
{
    public class UserApiDataAccess : WebApiDataAccess
    {
        private static readonly string _PATH_GETALL = "/api/User/GetAll";
        /// <summary>
        /// Data is set only on success; after a failure or an exception it keeps its default and
        /// Message says why. A body of JSON null yields null Data with no Message.
        /// </summary>
        public static async Task<ResponseModel<UserGetModel[]>> GetAllAsync(string host, CancellationToken ct)
        {
            var result = new ResponseModel<UserGetModel[]>();
            HttpResponse response;

            try
            {
                var url = string.Format($"{host}{_PATH_GETALL}");
                // ConfigureAwait(false) lets the rest of the method run off the caller's
                // synchronization context, so callers that touch UI state must marshal back
                // themselves.
                response = await HttpConnection.GetDataAsync(url, TIMEOUT, ct).ConfigureAwait(false);
            }
            catch (System.Exception ex)
            {
                // Any exception from building the URL or sending, including one thrown on
                // cancellation, becomes the message instead of propagating.
                result.Message = ex.Message;
                return result;
            }

            if (response.Success)
            {
                result.Data = JsonConvert.DeserializeObject<UserGetModel[]>(response.Content);
            }
            else
            {
                // A failed reply whose body holds the word "Exception" is read as an
                // ExceptionResponse; any other body is read as a JSON string, or else as it is.
                if (response.Content.Contains("Exception"))
                {
                    var exception = JsonConvert.DeserializeObject<ExceptionResponse>(response.Content);
                    result.Message = exception.Content;
                }
                else
                {
                    result.Message = ReadMessage(response.Content);
                }
            }

            return result;
        }

        private static readonly string _PATH_LOGIN = "/api/User/Login/";
        public async static Task<ResponseModel<UserGetModel>> LoginAsync(LoginPostModel model, string host, CancellationToken cancellationToken)
        {
            var result = new ResponseModel<UserGetModel>();
            // Serialization sits outside the try, so an exception here propagates to the caller
            // rather than becoming Message.
            var data = JsonConvert.SerializeObject(model);
            HttpResponse response;

            try
            {
                var url = string.Format($"{host}{_PATH_LOGIN}");
                response = await HttpConnection.PostDataAsync(url, data, TIMEOUT, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception ex)
            {
                result.Message = ex.Message;
                return result;
            }

            if (response.Success)
            {
                // On success the body is deserialized as a single user and Message is left unset.
                result.Data = JsonConvert.DeserializeObject<UserGetModel>(response.Content);
            }
            else
            {
                if (response.Content.Contains("Exception"))
                {
                    var exception = JsonConvert.DeserializeObject<ExceptionResponse>(response.Content);
                    result.Message = exception.Content;
                }
                else
                {
                    result.Message = ReadMessage(response.Content);
                }
            }

            return result;
        }

        private static readonly string _PATH_REGISTER = "/api/User/Register/";
        public async static Task<string> RegisterAsync(UserPostModel model, string host, CancellationToken cancellationToken)
        {
            string message;
            var data = JsonConvert.SerializeObject(model);
            HttpResponse response;

            try
            {
                var url = string.Format($"{host}{_PATH_REGISTER}");
                response = await HttpConnection.PostDataAsync(url, data, TIMEOUT, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }

            // Unlike the ResponseModel methods, Success is not consulted: every body, from a
            // success or a failure, goes through the same "Exception" check, so the returned
            // string is whatever the server wrote.
            if (response.Content.Contains("Exception"))
            {
                // The match is case-sensitive, so a body containing only "exception" in lower case
                // goes to ReadMessage instead.
                var exception = JsonConvert.DeserializeObject<ExceptionResponse>(response.Content);
                message = exception.Content;
            }
            else
            {
                message = ReadMessage(response.Content);
            }

            return message;
        }

        private static readonly string _PATH_EDITPROFILE = "/api/User/EditProfile/";
        /// <summary>
        /// Follows the same flow as RegisterAsync against the EditProfile path, posting the
        /// serialized model as the body.
        /// </summary>
        public async static Task<string> EditProfileAsync(UserPostModel model, string host, CancellationToken cancellationToken)
        {
            string message;
            var data = JsonConvert.SerializeObject(model);
            HttpResponse response;

            try
            {
                var url = string.Format($"{host}{_PATH_EDITPROFILE}");
                response = await HttpConnection.PostDataAsync(url, data, TIMEOUT, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }

            if (response.Content.Contains("Exception"))
            {
                var exception = JsonConvert.DeserializeObject<ExceptionResponse>(response.Content);
                message = exception.Content;
            }
            else
            {
                message = ReadMessage(response.Content);
            }

            return message;
        }

        /// <summary>
        /// The {0} placeholder survives the interpolation because it sits inside this constant's
        /// value, and string.Format fills it afterwards.
        /// </summary>
        private static readonly string _PATH_DELETE = "/api/User/Delete?id={0}";
        public static async Task<string> DeleteAsync(int id, string host, CancellationToken ct)
        {
            string message;
            HttpResponse response;

            try
            {
                var url = string.Format($"{host}{_PATH_DELETE}", id.ToString());
                response = await HttpConnection.GetDataAsync(url, TIMEOUT, ct).ConfigureAwait(false);
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }

            // The reply is read as in RegisterAsync, whatever its status.
            if (response.Content.Contains("Exception"))
            {
                var exception = JsonConvert.DeserializeObject<ExceptionResponse>(response.Content);
                message = exception.Content;
            }
            else
            {
                message = ReadMessage(response.Content);
            }

            return message;
        }
    }
}
