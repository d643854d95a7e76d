/*
 * Stores and reads a per-request timeout in the request's property bag under one shared key;
 * TimeoutHandler reads it before sending.
 */
using System;
using System.Net.Http;

namespace SYMEDOR.Connection.Extensions
{
	public static class HttpRequestExtensions
	{
		private static string TimeoutPropertyKey = "RequestTimeout";

		public static HttpRequestMessage SetTimeout(this HttpRequestMessage request, TimeSpan? timeout)
		{
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}
			// Storing null still leaves an entry, and GetTimeout reports it as null because a
			// boxed null is not a TimeSpan.
			request.Properties[TimeoutPropertyKey] = timeout;
			return request;
		}

		public static TimeSpan? GetTimeout(this HttpRequestMessage request)
		{
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}
			object value;
			if (request.Properties.TryGetValue(TimeoutPropertyKey, out value))
			{
				if (value is TimeSpan)
				{
					return (TimeSpan)value;
				}
			}

			return null;
		}
	}
}
