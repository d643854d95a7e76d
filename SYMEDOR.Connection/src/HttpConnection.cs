/*
 * Sends HTTP GET and POST requests through one shared HttpClient and turns each reply into an
 * HttpResponse holding the success flag, status code, reason phrase and body text. Every public
 * method follows the same path: it builds an HttpRequestMessage from an absolute URL, attaches a
 * per-request timeout with SetTimeout, and optionally adds a JSON body, an Authorization header or
 * a multipart file. It then sends the request with the whole body buffered and copies the result
 * out before the message is disposed. The client is built once in the static constructor and
 * shared by all callers and threads, and DisposeResources ends its use for every later call.
 */
using SYMEDOR.Connection.Extensions;
using SYMEDOR.Connection.Models;
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SYMEDOR.Connection
{
    /// <summary>
    /// Error status codes do not throw; they come back with Success set to false. Transport
    /// failures, cancellation and invalid URLs surface as exceptions from the awaited task instead.
    /// </summary>
    public static class HttpConnection
    {
        /// <summary>
        /// 공용되는 HttpClient 객체 인터페이스
        /// </summary>
        static readonly HttpClient _httpClient;
        /// <summary>
        /// Runs once before the class is first used, so every method shares one client and its
        /// connection pool instead of opening new sockets per call.
        /// </summary>
        static HttpConnection()
        {
            // Requests pass through this handler before reaching the HttpClientHandler that does
            // the network I/O; it is given a five-minute DefaultTimeout.
            var timeoutHandler = new TimeoutHandler
            {
                DefaultTimeout = TimeSpan.FromMinutes(5),
                InnerHandler = new HttpClientHandler()
            };
            _httpClient = new HttpClient(timeoutHandler);
            // Turning off the client's own timeout (100 seconds by default) keeps it from cutting
            // off calls whose per-request timeout is longer; any time limit then comes from the
            // handler chain and the cancellation token.
            _httpClient.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
        }

        /// <summary>
        /// Get 메소드로 전송 
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static async Task<HttpResponse> GetDataAsync(string url, TimeSpan timeout)
        {
            // new Uri(url) needs an absolute URL. A relative or malformed one throws
            // UriFormatException and a null one throws ArgumentNullException, before anything is
            // sent. The using declaration disposes the request when the method returns.
            using var request = new HttpRequestMessage(HttpMethod.Get, new Uri(url))
                .SetTimeout(timeout);

            // ResponseContentRead makes the task complete only after the full body is buffered, so
            // the response can be disposed right after it is read. ConfigureAwait(false) lets the
            // continuation run on any thread, which avoids deadlocks when a caller blocks on the
            // task from a UI or synchronisation context.
            using var responseMessage = await
                _httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead)
                           .ConfigureAwait(false);

            // The body is already in memory, so ReadAsStringAsync decodes it from the buffer,
            // using the charset in the Content-Type header when one is given.
            return new HttpResponse
            {
                Success = responseMessage.IsSuccessStatusCode,
                StatusCode = responseMessage.StatusCode,
                Message = responseMessage.ReasonPhrase,
                Content = await responseMessage.Content.ReadAsStringAsync()
                                               .ConfigureAwait(false)
            };
        }

        /// <summary>
        /// Get 메소드로 호출
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static async Task<HttpResponse> GetDataAsync(
            string url, TimeSpan timeout, CancellationToken ct)
        {
            using var request = new HttpRequestMessage(HttpMethod.Get, new Uri(url))
                .SetTimeout(timeout);
            // The token cancels both the send and the buffering of the body; cancellation surfaces
            // as an OperationCanceledException rather than as an HttpResponse.
            using var responseMessage = await _httpClient.SendAsync(
                request, HttpCompletionOption.ResponseContentRead, ct)
                .ConfigureAwait(false);

            return new HttpResponse
            {
                Success = responseMessage.IsSuccessStatusCode,
                StatusCode = responseMessage.StatusCode,
                Message = responseMessage.ReasonPhrase,
                Content = await responseMessage.Content.ReadAsStringAsync()
                                               .ConfigureAwait(false)
            };
        }

        /// <summary>
        /// 결과를 File로 받는다.(Get)
        /// </summary>
        /// <param name="url"></param>
        /// <param name="filePath"></param>
        /// <param name="timeout"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static async Task<HttpResponse> GetFileAsync(
            string url, string filePath, TimeSpan timeout, CancellationToken ct)
        {
            using var request = new HttpRequestMessage(HttpMethod.Get, new Uri(url))
                .SetTimeout(timeout);

            // The body is buffered in memory first, so a large download needs memory for the whole
            // file before anything is written to disk.
            using (var responseMessage = await _httpClient.SendAsync(
                request, HttpCompletionOption.ResponseContentRead, ct)
                .ConfigureAwait(false))
            {
                // FileMode.Create makes a new file or truncates an existing one. The body is
                // written whatever the status code, so callers should check Success before
                // trusting the file. The stream is closed before returning, so the file is
                // complete and unlocked when the task finishes.
                using (var fs = new FileStream(filePath, FileMode.Create))
                    await responseMessage.Content.CopyToAsync(fs)
                                          .ConfigureAwait(false);

                // Content stays empty because the body went to the file instead.
                return new HttpResponse
                {
                    Success = responseMessage.IsSuccessStatusCode,
                    StatusCode = responseMessage.StatusCode,
                    Message = responseMessage.ReasonPhrase,
                    Content = ""
                };
            }
        }

        /// <summary>
        /// POST 메소드로 호출
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static async Task<HttpResponse> PostDataAsync(
            string url, TimeSpan timeout, CancellationToken ct)
        {
            // No content is set, so the POST goes out with an empty body.
            using var request = new HttpRequestMessage(HttpMethod.Post, new Uri(url))
                .SetTimeout(timeout);

            using var responseMessage = await _httpClient.SendAsync(
                request, HttpCompletionOption.ResponseContentRead, ct)
                .ConfigureAwait(false);

            return new HttpResponse
            {
                Success = responseMessage.IsSuccessStatusCode,
                StatusCode = responseMessage.StatusCode,
                Message = responseMessage.ReasonPhrase,
                Content = await responseMessage.Content.ReadAsStringAsync()
                                               .ConfigureAwait(false)
            };
        }

        /// <summary>
        /// POST 메소드로 호출
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postContent"></param>
        /// <param name="timeout"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static async Task<HttpResponse> PostDataAsync(
            string url, string postContent, TimeSpan timeout, CancellationToken ct)
        {
            using var request = new HttpRequestMessage(HttpMethod.Post, new Uri(url))
                .SetTimeout(timeout);

            // The body is sent as UTF-8 with Content-Type application/json; the string is not
            // checked to be valid JSON. Disposing the request also disposes this content.
            request.Content = new StringContent(postContent, Encoding.UTF8,
                                                "application/json");

            using var responseMessage = await _httpClient.SendAsync(
                request, HttpCompletionOption.ResponseContentRead, ct)
                .ConfigureAwait(false);

            return new HttpResponse
            {
                Success = responseMessage.IsSuccessStatusCode,
                StatusCode = responseMessage.StatusCode,
                Message = responseMessage.ReasonPhrase,
                Content = await responseMessage.Content.ReadAsStringAsync()
                                               .ConfigureAwait(false)
            };
        }

        /// <summary>
        /// POST 메소드로 파일첨부해서 호출
        /// </summary>
        /// <param name="url"></param>
        /// <param name="filePath"></param>
        /// <param name="timeout"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static async Task<HttpResponse> PostFileAsync(
            string url, string filePath, TimeSpan timeout, CancellationToken ct)
        {
            using var request = new HttpRequestMessage(HttpMethod.Post, new Uri(url))
                .SetTimeout(timeout);

            // The using declarations are disposed in reverse order when the method returns, so the
            // file stays open until the upload has finished.
            using var multipart = new MultipartFormDataContent();
            // Opens the file before any network call; a missing or locked file throws here and
            // nothing is sent.
            using var file = File.OpenRead(filePath);
            using var fileContent = new StreamContent(file);

            // The file goes out as the form field named file, with its name stripped of
            // directories as the file name: for example, C:\data\report.pdf is sent as report.pdf.
            multipart.Add(fileContent, "file", Path.GetFileName(filePath));
            request.Content = multipart;

            using var responseMessage = await _httpClient.SendAsync(
                request, HttpCompletionOption.ResponseContentRead, ct)
                .ConfigureAwait(false);
            return new HttpResponse
            {
                Success = responseMessage.IsSuccessStatusCode,
                StatusCode = responseMessage.StatusCode,
                Message = responseMessage.ReasonPhrase,
                Content = await responseMessage.Content.ReadAsStringAsync()
                                               .ConfigureAwait(false)
            };
        }

        /// <summary>
        /// POST 메소드로 첨부해서 메세지 전송
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postContent"></param>
        /// <param name="authKey"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static async Task<HttpResponse> PostDataAsync(
            string url, string postContent, string authKey, TimeSpan timeout)
        {
            // Same steps as the cancellable overload below, but without a token the caller cannot
            // cancel the call; it ends only on completion, failure or the handler's timeout.
            using var request = new HttpRequestMessage(HttpMethod.Post, new Uri(url))
                .SetTimeout(timeout);

            // The key is added verbatim without format checks, so the caller must supply any
            // scheme prefix such as Bearer. The boolean result is ignored, so a rejected value
            // leaves the request without an Authorization header.
            request.Headers.TryAddWithoutValidation("Authorization", authKey);
            request.Content = new StringContent(postContent, Encoding.UTF8,
                                                "application/json");

            using var responseMessage = await _httpClient.SendAsync(
                request, HttpCompletionOption.ResponseContentRead)
                .ConfigureAwait(false);
            return new HttpResponse
            {
                Success = responseMessage.IsSuccessStatusCode,
                StatusCode = responseMessage.StatusCode,
                Message = responseMessage.ReasonPhrase,
                Content = await responseMessage.Content.ReadAsStringAsync()
                                               .ConfigureAwait(false)
            };
        }

        /// <summary>
        /// POST 메소드로 첨부해서 메세지 전송
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postContent"></param>
        /// <param name="authKey"></param>
        /// <param name="timeout"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static async Task<HttpResponse> PostDataAsync(
            string url, string postContent, string authKey, TimeSpan timeout,
            CancellationToken ct)
        {
            // Same steps as the overload above, with the token also able to cancel the send and
            // the body read.
            using var request = new HttpRequestMessage(HttpMethod.Post, new Uri(url))
                .SetTimeout(timeout);

            request.Headers.TryAddWithoutValidation("Authorization", authKey);
            request.Content = new StringContent(postContent, Encoding.UTF8,
                                                "application/json");

            using var responseMessage = await _httpClient.SendAsync(
                request, HttpCompletionOption.ResponseContentRead, ct)
                .ConfigureAwait(false);
            return new HttpResponse
            {
                Success = responseMessage.IsSuccessStatusCode,
                StatusCode = responseMessage.StatusCode,
                Message = responseMessage.ReasonPhrase,
                Content = await responseMessage.Content.ReadAsStringAsync()
                                               .ConfigureAwait(false)
            };
        }

        /// <summary>
        /// 공용 HttpClient 객체를 해제
        /// </summary>
        public static void DisposeResources()
        {
            // The client is static readonly and never rebuilt, so after this call every method in
            // the class throws ObjectDisposedException; call it only when no more requests will be
            // made.
            _httpClient.Dispose();
        }
    }
}
