/*
 * Sends one blocking HTTP request and returns the body as a string. Only POST writes content,
 * ASCII-encoded and labelled as JSON. Any WebException gives an empty string, so callers cannot
 * tell a failed call from an empty reply.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using Railway.Models;


namespace RailwaySimulator
{
    public class Connection
    {
        public static string RequestAndResponse(string url, string methode = "GET", string content = "")
        {
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                // The 7000 ms limit applies to GetRequestStream and GetResponse; running past it
                // raises a WebException, which ends in the catch.
                httpWebRequest.Timeout = 7000;
                var data = System.Text.Encoding.ASCII.GetBytes(content);
                // Set the Method property of the request.
                httpWebRequest.Method = methode;
                
                httpWebRequest.Accept = "application/json";

                // The method name is compared case-sensitively, so "post" sends no body.
                if (methode.Equals("POST"))
                {
                    httpWebRequest.ContentType = "application/json";
                    // Set the ContentLength property of the WebRequest.
                    httpWebRequest.ContentLength = data.Length;
                    Stream stream = httpWebRequest.GetRequestStream();
                    // Write the data to the request stream.
                    using (stream)
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }

                string stringResult = "";
                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using(httpResponse)
                {
                    using (Stream stream = httpResponse.GetResponseStream())
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            stringResult = streamReader.ReadToEnd();
                        }
                    }
                }
                return stringResult;
            }
            catch(WebException ex)
            {
                // The error response is disposed on the way out, which frees its connection.
                using HttpWebResponse httpResponse = (HttpWebResponse)ex.Response;
                // ex.Response is null when no HTTP reply arrived, as on a timeout or a refused
                // connection.
                if (httpResponse == null)
                {
                    return "";
                }
                else if (httpResponse.StatusCode == HttpStatusCode.BadRequest || httpResponse.StatusCode == HttpStatusCode.InternalServerError)
                {
                    return "";
                }
                // Every error status, including the 400 and 500 cases handled above, ends as an
                // empty string; non-web exceptions are not caught here.
                return "";
            }
        }
    }

}
