/*
 * Sends the POST requests that create a repository hook, a deploy key and a pull request under
 * /repos/{owner}/{repo}, together with the argument checks, logging hooks and null-returning
 * wrappers for those calls and for creating a pull review. Each Async method follows the same
 * path. It validates the arguments and builds the URI from the HttpClient's BaseAddress. It
 * serializes the optional body, attaches every credential from ApiKeyProvider and
 * BasicTokenProvider to headers or the query, sends the request, and wraps the reply. It then
 * logs, raises the matching event on Events, and starts rate limiting on a 429. On any exception
 * it logs, raises the error event and rethrows. The OrDefault wrappers turn that rethrown
 * exception into null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using Microsoft.Extensions.Logging;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCreateHookApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IRepoCreateHookApiResponse> RepoCreateHookAsync(string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateHookOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is created before the try so the catch block can still pass its Path to
            // the error hook. If the failure comes before the path is assigned, that Path is still
            // the "/" of a fresh UriBuilder.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so an ArgumentNullException from it is also
                // logged and reported through the error event before it is rethrown.
                ValidateRepoCreateHook(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port all come from HttpClient.BaseAddress, so BaseAddress
                    // must be set before any call; a base path, if any, is kept in front of the
                    // route two lines below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/hooks" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/hooks";
                    // Assigning Path escapes the braces, so the placeholder is stored as
                    // "%7Bowner%7D" and has to be searched for in that form. EscapeDataString
                    // first turns a value such as "my org" into "my%20org".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    // The repo name gets the same treatment; validation has already ruled out
                    // null, so ToString cannot fail here.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));

                    // Parsing an empty string gives an empty, writable collection; query-borne
                    // tokens add their pairs to it, and its ToString yields the encoded query
                    // text.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // The body is attached only when the Option is set. A value that is a Stream
                    // is sent as raw bytes, and anything else is serialized to JSON with the
                    // shared serializer options. When unset, the request has no content, so the
                    // Content-Type step below is skipped.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                        ? httpRequestMessageLocalVar.Content = new StreamContent(body.Value as object as Stream)
                        : httpRequestMessageLocalVar.Content = new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Every credential fetched for this request is kept here so that a 429 reply
                    // can put each of them into rate-limit mode afterwards.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    // Header-borne keys are fetched and applied first. Each await passes the
                    // cancellation token, so cancelling while a provider is waiting ends in the
                    // catch block.
                    Mivaza.Net.Client.ApiKeyToken tokenX_MIVAZA_OTP_BaseLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP_BaseLocalVar);
                    tokenX_MIVAZA_OTP_BaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenAuthorizationBaseLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationBaseLocalVar);
                    tokenAuthorizationBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenSudoBaseLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoBaseLocalVar);
                    tokenSudoBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenAccess_token_BaseLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_token_BaseLocalVar);
                    // Query-borne keys write into the shared collection, and Query is rebuilt
                    // after each one so the builder always holds all pairs gathered so far.
                    tokenAccess_token_BaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenSudo_BaseLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo_BaseLocalVar);
                    tokenSudo_BaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenToken_BaseLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken_BaseLocalVar);
                    tokenToken_BaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after the last query token; a query token applied
                    // after this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential goes into a header rather than the URI, so applying it
                    // after RequestUri is set still affects the request.
                    Mivaza.Net.Client.BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] httpContentTypes = new String[] {
                        "application/json"
                    };
                    // The JSON content type is set only when both a body and a selected type
                    // exist. It is applied to stream bodies too, so raw stream content is also
                    // labelled application/json.
                    String httpContentType = Client.ClientUtils.SelectHeaderContentType(httpContentTypes);
                    if (httpContentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(httpContentType);

                    String[] httpHeaderAccepts = new String[] {
                        "application/json"
                    };
                    // Accept is added only when the selector returns a value.
                    String httpHeaderAccept = Client.ClientUtils.SelectHeaderAccept(httpHeaderAccepts);
                    if (httpHeaderAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAccept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

            // This UTC time, taken just before sending, is handed to the response wrapper as its
            // request time.
            System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                    // The body is read fully into a string before the using block disposes the
                    // response, so the wrapper gets text rather than the live stream.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the route template, not the filled-in path, plus both
                        // messages, the body text, the request time and the serializer options.
                        Mivaza.Net.Api.RepositoryApi.RepoCreateHookApiResponse apiResponseLocalVar = new Mivaza.Net.Api.RepositoryApi.RepoCreateHookApiResponse(LoggerFactory.CreateLogger<Mivaza.Net.Api.RepositoryApi.RepoCreateHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/hooks", requestedAtLocalVar, _jsonSerializerOptions);
                        // The logging hook runs before the public event, and both run before the
                        // 429 check. An exception from either lands in the catch below, which
                        // reports it as a failed request even though a reply arrived.
                        AfterRepoCreateHookDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoCreateHook(apiResponseLocalVar);

                        // Only 429 Too Many Requests triggers this. Every collected token is told
                        // to begin its rate limit, whether it went in a header, the query or basic
                        // auth, and the response is still returned normally rather than thrown.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var b in tokenBaseLocalVars)
                            {
                                b.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The failure is logged with both the route template and the path built so far,
                // then the error event fires. The bare throw rethrows the original exception with
                // its stack trace.
                OnErrorRepoCreateHookDefaultImplementation(e, "/repos/{owner}/{repo}/hooks", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoCreateHook(e);
                throw;
            }
        }

        /// <summary>
        /// Checks the key-creation arguments. Owner and repo must be non-null, while an empty
        /// string passes. Body may be left unset, but once set its value must not be null.
        /// </summary>
        private void ValidateRepoCreateKey(string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateKeyOption?> body)
        {
            if (owner == null)
                throw new System.ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new System.ArgumentNullException(nameof(repo));

            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        private void AfterRepoCreateKeyDefaultImplementation(Mivaza.Net.Api.IRepoCreateKeyApiResponse apiResponseLocalVar, string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateKeyOption?> body)
        {
            // Elapsed time is DownloadedAt minus RequestedAt in seconds; it is passed to the
            // logger with the status code and the path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        private void OnErrorRepoCreateKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateKeyOption?> body)
        {
            // Writes at error level with the exception attached and a fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (IRepoCreateKeyApiResponse?)</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IRepoCreateKeyApiResponse?> RepoCreateKeyOrDefaultAsync(string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateKeyOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // By the time an exception reaches here, RepoCreateKeyAsync has already logged it
                // and raised its error event.
                return await RepoCreateKeyAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every failure becomes null, including bad arguments, network errors and
                // cancellation, so callers cannot tell them apart. A 4xx or 5xx reply is not an
                // exception in this path and still comes back as a response object.
                return null;
            }
        }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCreateKeyApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IRepoCreateKeyApiResponse> RepoCreateKeyAsync(string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateKeyOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is kept outside the try so the catch can report how far the path got.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Argument checks run first, so owner.ToString() and repo.ToString() below never
                // see null.
                ValidateRepoCreateKey(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // This uses the same base-path rule as the hook call but ends in /keys; with a
                    // base of "/" the result is exactly "/repos/{owner}/{repo}/keys" before
                    // substitution.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/keys" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/keys";
                    // The placeholders are matched in their escaped form because setting Path
                    // escaped the braces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // A stream body is sent unchanged, any other set body becomes a JSON string,
                    // and an unset body leaves the request without content.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                        ? httpRequestMessageLocalVar.Content = new StreamContent(body.Value as object as Stream)
                        : httpRequestMessageLocalVar.Content = new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Each token is recorded so that all of them can be rate-limited together if
                    // the server answers 429.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    Mivaza.Net.Client.ApiKeyToken tokenX_MIVAZA_OTP_BaseLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP_BaseLocalVar);
                    tokenX_MIVAZA_OTP_BaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenAuthorizationBaseLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationBaseLocalVar);
                    tokenAuthorizationBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenSudoBaseLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoBaseLocalVar);
                    tokenSudoBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenAccess_token_BaseLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_token_BaseLocalVar);
                    // Query is reassigned after every query-borne token so the builder reflects
                    // the full collection each time.
                    tokenAccess_token_BaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenSudo_BaseLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo_BaseLocalVar);
                    tokenSudo_BaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenToken_BaseLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken_BaseLocalVar);
                    tokenToken_BaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is set only after all query tokens are in place.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is added to a header after the URI is fixed, which still
                    // affects the outgoing request.
                    Mivaza.Net.Client.BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] httpContentTypes = new String[] {
                        "application/json"
                    };
                    // No Content-Type is set when there is no body, since Content is then null.
                    String httpContentType = Client.ClientUtils.SelectHeaderContentType(httpContentTypes);
                    if (httpContentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(httpContentType);

                    String[] httpHeaderAccepts = new String[] {
                        "application/json"
                    };
                    String httpHeaderAccept = Client.ClientUtils.SelectHeaderAccept(httpHeaderAccepts);
                    if (httpHeaderAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAccept));

                    // Method is assigned last; nothing before this depends on it.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

            // The request time is taken immediately before SendAsync.
            System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response body has already been read as a string; the wrapper
                        // receives it together with the route template
                        // "/repos/{owner}/{repo}/keys".
                        Mivaza.Net.Api.RepositoryApi.RepoCreateKeyApiResponse apiResponseLocalVar = new Mivaza.Net.Api.RepositoryApi.RepoCreateKeyApiResponse(LoggerFactory.CreateLogger<Mivaza.Net.Api.RepositoryApi.RepoCreateKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/keys", requestedAtLocalVar, _jsonSerializerOptions);
                        // The logging hook runs first, then the public event. A throwing handler
                        // sends control to the catch, and the caller sees an exception instead of
                        // the response.
                        AfterRepoCreateKeyDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoCreateKey(apiResponseLocalVar);

                        // On 429 every gathered credential begins its rate limit, and the response
                        // object is still returned.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var b in tokenBaseLocalVars)
                            {
                                b.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook gets the template and the built path, Events raises the
                // key-specific error, and the original exception is rethrown unchanged.
                OnErrorRepoCreateKeyDefaultImplementation(e, "/repos/{owner}/{repo}/keys", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoCreateKey(e);
                throw;
            }
        }

        /// <summary>
        /// Owner and repo must be non-null, and a set body must carry a non-null value; an unset
        /// body passes and produces a request with no content.
        /// </summary>
        private void ValidateRepoCreatePullRequest(string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreatePullRequestOption?> body)
        {
            if (owner == null)
                throw new System.ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new System.ArgumentNullException(nameof(repo));

            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        private void AfterRepoCreatePullRequestDefaultImplementation(Mivaza.Net.Api.IRepoCreatePullRequestApiResponse apiResponseLocalVar, string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreatePullRequestOption?> body)
        {
            // Logs the duration in seconds between the response's RequestedAt and DownloadedAt,
            // along with the status code and the path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        private void OnErrorRepoCreatePullRequestDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreatePullRequestOption?> body)
        {
            // The exception is logged at error level with a fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (IRepoCreatePullRequestApiResponse?)</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IRepoCreatePullRequestApiResponse?> RepoCreatePullRequestOrDefaultAsync(string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreatePullRequestOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Validation, transport and event-handler failures are all logged inside
                // RepoCreatePullRequestAsync before they arrive here.
                return await RepoCreatePullRequestAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception, cancellation included, is swallowed and reported as null;
                // non-success status codes still return a response object.
                return null;
            }
        }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCreatePullRequestApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IRepoCreatePullRequestApiResponse> RepoCreatePullRequestAsync(string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreatePullRequestOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so its Path is available to the error hook on failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // This throws ArgumentNullException for a null owner, a null repo, or a
                // set-but-null body, before any URI work is done.
                ValidateRepoCreatePullRequest(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The route ends in /pulls, and any non-root base path such as "/api/v1" is
                    // kept in front of it.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls";
                    // The placeholder text is "%7Bowner%7D" because the Path setter escaped the
                    // braces; the owner value itself is escaped with EscapeDataString.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Without a set body the POST goes out empty, and no Content-Type header is
                    // added below.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                        ? httpRequestMessageLocalVar.Content = new StreamContent(body.Value as object as Stream)
                        : httpRequestMessageLocalVar.Content = new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // This list lets a 429 reply start rate limiting on every credential used
                    // here.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    Mivaza.Net.Client.ApiKeyToken tokenX_MIVAZA_OTP_BaseLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP_BaseLocalVar);
                    tokenX_MIVAZA_OTP_BaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenAuthorizationBaseLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationBaseLocalVar);
                    tokenAuthorizationBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenSudoBaseLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoBaseLocalVar);
                    tokenSudoBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenAccess_token_BaseLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_token_BaseLocalVar);
                    // Each query-borne token adds to the shared collection, and the builder's
                    // Query is refreshed afterwards.
                    tokenAccess_token_BaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenSudo_BaseLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo_BaseLocalVar);
                    tokenSudo_BaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenToken_BaseLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken_BaseLocalVar);
                    tokenToken_BaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The final URI, carrying every query token, is assigned here.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is a header credential, so it can be applied after the URI
                    // is set.
                    Mivaza.Net.Client.BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] httpContentTypes = new String[] {
                        "application/json"
                    };
                    // Content-Type is application/json whenever a body exists and the selector
                    // returns a value.
                    String httpContentType = Client.ClientUtils.SelectHeaderContentType(httpContentTypes);
                    if (httpContentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(httpContentType);

                    String[] httpHeaderAccepts = new String[] {
                        "application/json"
                    };
                    String httpHeaderAccept = Client.ClientUtils.SelectHeaderAccept(httpHeaderAccepts);
                    if (httpHeaderAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAccept));

                    // The request is sent as POST.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

            // This timestamp becomes the wrapper's request time, which the logging hook subtracts
            // from the download time.
            System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper is built from the already-read body string, so it does not
                        // depend on the response stream after disposal.
                        Mivaza.Net.Api.RepositoryApi.RepoCreatePullRequestApiResponse apiResponseLocalVar = new Mivaza.Net.Api.RepositoryApi.RepoCreatePullRequestApiResponse(LoggerFactory.CreateLogger<Mivaza.Net.Api.RepositoryApi.RepoCreatePullRequestApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls", requestedAtLocalVar, _jsonSerializerOptions);
                        // The logging runs first, then the event. An exception in either is
                        // treated by the catch as a failed request.
                        AfterRepoCreatePullRequestDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoCreatePullRequest(apiResponseLocalVar);

                        // A 429 reply puts every collected token into rate-limit mode, and the
                        // reply is still returned to the caller.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var b in tokenBaseLocalVars)
                            {
                                b.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The failure is logged with the route template and the partial path, the
                // pull-request error event is raised, and the same exception is rethrown.
                OnErrorRepoCreatePullRequestDefaultImplementation(e, "/repos/{owner}/{repo}/pulls", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoCreatePullRequest(e);
                throw;
            }
        }

        /// <summary>
        /// Unlike the Option-typed bodies above, this body is required: owner, repo and body must
        /// each be non-null or an ArgumentNullException names the first one that fails.
        /// </summary>
        private void ValidateRepoCreatePullReview(string owner, string repo, Mivaza.Net.Model.CreatePullReviewOptions body)
        {
            if (owner == null)
                throw new System.ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new System.ArgumentNullException(nameof(repo));

            if (body == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to review</param>
        /// <param name="body"></param>
        private void AfterRepoCreatePullReviewDefaultImplementation(Mivaza.Net.Api.IRepoCreatePullReviewApiResponse apiResponseLocalVar, string owner, string repo, long index, Mivaza.Net.Model.CreatePullReviewOptions body)
        {
            // The elapsed seconds come from the response's DownloadedAt minus RequestedAt and are
            // logged with the status code and the path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to review</param>
        /// <param name="body"></param>
        private void OnErrorRepoCreatePullReviewDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Mivaza.Net.Model.CreatePullReviewOptions body)
        {
            // Logs the exception at error level with a fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to review</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (IRepoCreatePullReviewApiResponse?)</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IRepoCreatePullReviewApiResponse?> RepoCreatePullReviewOrDefaultAsync(string owner, string repo, long index, Mivaza.Net.Model.CreatePullReviewOptions body, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Index and body are forwarded unchanged; any exception raised by the call is
                // caught below.
                return await RepoCreatePullReviewAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure, including a null body or cancellation, yields null instead of an
                // exception.
                return null;
            }
        }
    }
}
