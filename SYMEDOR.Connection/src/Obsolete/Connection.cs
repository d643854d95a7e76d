/*
 * Sends one synchronous HTTP request that asks for JSON and returns the response body as a string.
 * A POST writes the content as ASCII bytes into the request body with a JSON content type, while
 * other methods send no body. Any WebException, such as a timeout, an unreachable host or an error
 * status, is caught and yields an empty string, so callers cannot tell a failure from an empty
 * body.
 */
using System.IO;
using System.Net;
using System;

/// <summary>
/// Provides methods for making requests over http.
/// </summary>

namespace SYMEDOR.Connection.Obsolete
{
    public class Connection
    {

        public static String RequestAndResponse(String url, String methode = "GET", String content = "")
        {
            var returnValue = "";
            Stream dataStream;
            HttpWebResponse rs;

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                // This limit covers both GetRequestStream and GetResponse, and going past 5000 ms
                // raises a WebException that ends in the empty return.
                req.Timeout = 5000;  // milliseconds...5 seconds.
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(content);
                req.Method = methode;
                req.Accept = @"application/json";

                // The comparison is case-sensitive, so "post" is sent without a body or content
                // type.
                if (methode.Equals("POST"))
                {
                    req.ContentType = @"application/json";
                    req.ContentLength = bytes.Length;
                    using (dataStream = req.GetRequestStream())
                    {
                        dataStream.Write(bytes, 0, bytes.Length);
                    }
                }

                using (var response = (HttpWebResponse)req.GetResponse())
                {
                    using (dataStream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(dataStream))
                        {
                            // Read the content.
                            returnValue = reader.ReadToEnd();
                        }
                    }
                }

            }
            catch (WebException ex)
            {
                // Response is null when no reply arrived at all, for example on a timeout or a
                // name lookup failure.
                rs = (HttpWebResponse)ex.Response;

                if (rs == null)
                {
                }
                else if (rs.StatusCode == HttpStatusCode.InternalServerError)
                {
                }
                else if (rs.StatusCode == HttpStatusCode.BadRequest)
                {
                }
                // The error response is disposed, which frees its connection.
                rs?.Dispose();
            }


            return returnValue;

        }
    }
}
