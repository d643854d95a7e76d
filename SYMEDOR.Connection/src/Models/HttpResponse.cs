/*
 * Plain record of an HTTP outcome: success flag, status code, message and body text.
 */
using System.Net;

namespace SYMEDOR.Connection.Models
{
	public class HttpResponse
	{
		public bool Success { get; set; }

		public HttpStatusCode StatusCode { get; set; }

		public string Message { get; set; }

		public string Content { get; set; }
	}
}
