/*
 * Enforces a per-request timeout inside an HttpClient handler chain. Each request uses the value
 * set through SetTimeout, or DefaultTimeout of 100 seconds when none is set. A cancellation caused
 * by that timeout surfaces as TimeoutException, and cancellation by the caller still propagates as
 * OperationCanceledException.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using SYMEDOR.Connection.Extensions;

namespace SYMEDOR.Connection
{
	class TimeoutHandler : DelegatingHandler
	{
		public TimeSpan DefaultTimeout { get; set; }

		public TimeoutHandler() : base() { this.DefaultTimeout = TimeSpan.FromSeconds(100); }

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			using(var cts = GetCancellationTokenSource(request, cancellationToken))
			{
				try
				{
					return await base.SendAsync(request, (cts == null) ? cancellationToken : cts.Token).ConfigureAwait(false);
				}
				catch (OperationCanceledException)
				{
					// Because the caller's token is not cancelled, the linked source must have
					// fired, so the cancellation is reported as a timeout.
					if (!cancellationToken.IsCancellationRequested) throw new TimeoutException();
					else throw;
				}
			}
		}

		private CancellationTokenSource GetCancellationTokenSource(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			var timeout = request.GetTimeout() ?? this.DefaultTimeout;
			// An infinite timeout yields null, which the send path handles through its null check
			// and a using that skips disposal.
			if (timeout == Timeout.InfiniteTimeSpan)
			{
				// No need to create a CTS if there's no timeout
				return null;
			}
			else
			{
				var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
				cts.CancelAfter(timeout);
				return cts;
			}
		}
	}
	}
