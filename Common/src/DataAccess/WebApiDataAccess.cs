using System;
using Newtonsoft.Json;
using SYMEDOR.Connection;

namespace Common.DataAccess
{
    public class WebApiDataAccess
    {
        /// <summary>
        /// Shared five-minute limit for every web API request.
        /// </summary>
        public static readonly TimeSpan TIMEOUT = TimeSpan.FromMinutes(5);

        /// <summary>
        /// A reply's message is a JSON-encoded string; a body that is not, such as a plain-text or
        /// HTML error page, is the message as it stands.
        /// </summary>
        protected static string ReadMessage(string content)
        {
            try
            {
                return JsonConvert.DeserializeObject<string>(content);
            }
            catch (JsonException)
            {
                return content;
            }
        }

        /// <summary>
        /// Releases shared HttpConnection resources for all derived data-access classes.
        /// </summary>
        public static void DisposeResources()
        {
            HttpConnection.DisposeResources();
        }
    }
}
