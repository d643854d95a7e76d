/*
 * Fetches a URL in three ways. One is a synchronous HttpWebRequest call that returns the body or
 * an empty string, one is a cancellable async byte download, and one is an async string fetch
 * through a single HttpClient shared by every caller. That client is created once in the static
 * constructor with a five-second timeout and is released only by DisposeResources.
 * DisposeResources belongs at the end, because later GetDataAsync calls would use a disposed
 * client.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Threading;
using System.Linq.Expressions;
using System.IO.Compression;
using SYMEDOR.Connection.Extensions;

namespace SYMEDOR.Connection.Obsolete
{
	public static class Connection2
	{
		/// <summary>
		/// One instance serves every GetDataAsync call, so its Timeout applies to each of them.
		/// </summary>
		private static readonly HttpClient client;
		
		static Connection2()
		{
			client = new HttpClient();
			client.Timeout = new TimeSpan(0, 0, 5); // five seconds.
			
		}

		public static String RequestAndResponse(String url,
		                                        String methode = "GET",
		                                        String content = "")
		{

			var returnValue = "";
			Stream dataStream;
			HttpWebResponse rs;

			try
			{
				var req = (HttpWebRequest)WebRequest.Create(url);
				// Follows the same flow as Connection.RequestAndResponse, with a 7000 ms limit
				// instead of 5000 ms.
				req.Timeout = 7000;  // milliseconds...7 seconds.
				byte[] bytes = System.Text.Encoding.ASCII.GetBytes(content);
				req.Method = methode;
				req.Accept = @"application/json";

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

		public static async Task<byte[]> GetURLContentsAsync(string url, CancellationToken ct)
		{
			var content = new MemoryStream();

			var req = (HttpWebRequest)WebRequest.Create(url);

			// The extension aborts the request when ct is cancelled and then throws
			// OperationCanceledException in place of the WebException.
			using(WebResponse response = await req.GetResponseAsync(ct))
			using (Stream responseStream = response.GetResponseStream())
			{
				await responseStream.CopyToAsync(content, 4096, ct);
			}

			return content.ToArray();
		}


		public static async Task<string> GetDataAsync(string url, CancellationToken ct)
		{
			try
			{
				HttpResponseMessage result = await client.GetAsync(url, ct);

				result.EnsureSuccessStatusCode();

				return await result.Content.ReadAsStringAsync();
			}
			catch(System.Net.Http.HttpRequestException)
			{
				// Only non-success status codes and transport errors turn into an empty string,
				// while a timeout or cancellation still throws.
				return "";
			}
		}

		public static void DisposeResources()
		{
			client.Dispose();
		}

	}
}
