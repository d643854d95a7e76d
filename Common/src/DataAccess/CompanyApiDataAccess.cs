/*
 * Fetches the company list from a web API host with a GET on a fixed path, using the shared
 * five-minute timeout, and turns the JSON body into an array. Both transport failures and
 * unsuccessful responses yield null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SYMEDOR.Connection;
using SYMEDOR.Connection.Models;
using Common.Models;
using Newtonsoft.Json;

namespace Common.DataAccess
{
    public class CompanyApiDataAccess : WebApiDataAccess
    {
        private static readonly string _PATH_GETALL         = "/api/Companies/GetAll";


        public static async Task<CompanyGetModel[]> GetAllAsync(string host, CancellationToken ct)
        {
            HttpResponse response;
            try
            {
                // The host is joined by plain concatenation, so a host ending in a slash produces
                // a double slash before "api".
                var link = string.Format(host + _PATH_GETALL);
                response = await HttpConnection.GetDataAsync(link, TIMEOUT, ct).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // This also catches cancellation through ct, so a cancelled call returns null
                // instead of throwing.
                return null;
            }
            if (response.Success)
            {
                // Errors from deserializing the body are not caught here and reach the caller.
                return JsonConvert.DeserializeObject<CompanyGetModel[]>(response.Content);
            }
            return null;
        }
    }
}
