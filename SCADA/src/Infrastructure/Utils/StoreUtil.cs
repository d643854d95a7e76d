/*
 * Turns backslashes into slashes and returns the result unchanged if it contains http or www
 * anywhere, in any case. Otherwise it strips leading slashes and puts a fixed store base URL in
 * front.
 */
using System;
using System.Linq;

namespace SCADA.Infrastructure.Utils
{
    public static class StoreUtil
    {
        public static string GetStoreURL(string url)
        {
            url = url.Replace("\\", "/");
            if (url.ToLower().Contains("http") || url.ToLower().Contains("www"))
            {
                return url;
            }
            else
            {
                while (url.StartsWith("/"))
                {
                    url = url.Substring(1, url.Length - 1);
                }
                return "http://www.store.example/" + url;
            }
        }
    }
}
