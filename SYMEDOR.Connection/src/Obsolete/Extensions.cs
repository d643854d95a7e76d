using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace SYMEDOR.Connection.Obsolete
{
	public static class Extensions
	{
		public static async Task<HttpWebResponse> GetResponseAsync(this HttpWebRequest request, CancellationToken ct)
		{
			// The registration is disposed once the call finishes, so a later cancel never aborts
			// a completed request.
			using (ct.Register(() => request.Abort(), useSynchronizationContext: false))
			{
				try
				{
					var response = await request.GetResponseAsync();
					return (HttpWebResponse)response;
				}
				catch (WebException ex)
				{
					// WebException is thrown when request.Abort() is called,
					// but there may be many other reasons,
					// propagate the WebException to the caller correctly
					if (ct.IsCancellationRequested)
					{
						// the WebException will be available as Exception.InnerException
						throw new OperationCanceledException(ex.Message, ex, ct);
					}

					// cancellation hasn't been requested, rethrow the original WebException
					throw;
				}
			}
		}
	}
}
