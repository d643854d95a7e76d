using System;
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
        /// Releases shared HttpConnection resources for all derived data-access classes.
        /// </summary>
        public static void DisposeResources()
        {
            HttpConnection.DisposeResources();
        }
    }
}
