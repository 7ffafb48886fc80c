/*
 * Sends POST requests to three repository endpoints: creating a pull review, requesting reviewers
 * on a pull request, and creating a release. It also holds the validation, hooks and
 * null-returning wrapper for uploading a release attachment. Each *Async method checks its
 * arguments, builds the URI from HttpClient.BaseAddress, serialises the body, attaches credentials
 * from the key providers as headers or query parameters, sends, and wraps the reply. On success it
 * runs the After hook, then the event, and marks every used token as rate limited on a 429. Any
 * exception goes through the OnError hook and event and is rethrown; the OrDefault wrappers turn
 * it into null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Extensions;

using Polly;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Creates a review on a pull request
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="owner"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="repo"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="body"/> is <c>null</c></exception>
        /// <returns><see cref="Task"/></returns>
        public async Task<IRepoCreatePullReviewApiResponse> RepoCreatePullReviewAsync(string owner, string repo, long index, CreatePullReviewOptions body, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report whatever path the
            // builder held when the failure happened.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs inside the try, so a null argument also reaches the error hook
                // and the error event before it is rethrown.
                ValidateRepoCreatePullReview(owner, repo, body);
                // Disposing the request also disposes its content, so a Stream body handed in by
                // the caller does not outlive this call.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/pulls/{index}/reviews"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/reviews";
                    // Setting UriBuilder.Path escapes the braces, so the placeholders are matched
                    // in their escaped %7B...%7D form. Each value is data-escaped before
                    // insertion, so an owner such as "a/b" becomes "a%2Fb" and cannot add a path
                    // segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The numeric index is inserted as text, so index 42 gives
                    // .../pulls/42/reviews.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    // Starts as an empty collection and is shared with every query-string token
                    // below, each of which may add its own parameter.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // A body that is itself a Stream is sent as raw bytes; anything else is
                    // serialised to JSON with the client's shared serializer options.
                    httpRequestMessageLocalVar.Content = (body as object) is Stream stream
                        ? new StreamContent(stream)
                        : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));

                    // Collects every token applied to this request so they can all be put into
                    // rate limiting together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = [];

                    // Three header credentials are fetched first, each awaited with the caller's
                    // cancellation token, so cancelling here aborts before anything is sent.
                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);

                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken token_Authorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(token_Authorization);

                    token_Authorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken token_Sudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(token_Sudo);

                    token_Sudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken queryaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(queryaccess_token);

                    // The query tokens write into the shared collection.
                    queryaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The builder's query is rebuilt after each query token, so it always reflects
                    // every parameter added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken querysudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(querysudo);

                    querysudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken querytoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(querytoken);

                    querytoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The request URI is a snapshot of the builder, so it must be taken after the
                    // last query token; the Basic token that follows only touches headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The Basic credential is looked up with an empty name and joins the same
                    // list, so it is rate limited along with the others.
                    BasicToken token_Basic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(token_Basic);

                    token_Basic.UseInHeader(httpRequestMessageLocalVar, "");
                    // The helper picks the Content-Type from the media types this endpoint
                    // accepts.
                    string contentTypeHeaderLocalVar = ClientUtils.SelectHeaderContentType(new string[]
                        {
                            "application/json",
                            "text/plain"
                        });
                    // The header is set only when a type was chosen and the request actually has
                    // content to carry it.
                    if (contentTypeHeaderLocalVar != null && httpRequestMessageLocalVar.Content is not null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeHeaderLocalVar);
                    }

                    // Same selection for the Accept header, which here only offers JSON.
                    string acceptHeaderLocalVar = ClientUtils.SelectHeaderAccept(new string[]
                        {
                            "application/json"
                        });

                    if (acceptHeaderLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptHeaderLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    // Captured just before sending; the default log subtracts it from the
                    // response's download time to report elapsed seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block ends, so everything the
                    // caller needs must be copied out before returning.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string first, which is what lets the
                        // returned object outlive the disposed HTTP response.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object is given the path template rather than the filled-in
                        // path, along with the request, response, body text and start time.
                        var apiResponseLocalVar = new RepoCreatePullReviewApiResponse(LoggerFactory.CreateLogger<RepoCreatePullReviewApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/reviews", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook and default log run before the event, so event
                        // subscribers see the response only after it has been logged.
                        AfterRepoCreatePullReviewDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnRepoCreatePullReview(apiResponseLocalVar);

                        // A 429 does not throw: every token used is marked rate limited, and the
                        // response is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error hook receives both the template and the builder's current path, which
                // may not yet have its values filled in if the failure came early.
                OnErrorRepoCreatePullReviewDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}/reviews", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorRepoCreatePullReview(e);
                // A bare throw keeps the original exception and stack trace for the caller after
                // logging and the event.
                throw;
            }
        }

        /// <summary>
        /// Rejects null owner, repo or body before any request is built; index is a value type and
        /// needs no check.
        /// </summary>
        private void ValidateRepoCreatePullReviewRequests(string owner, string repo, PullReviewRequestOptions body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// A partial method with no implementation is removed by the compiler, so the flag then
        /// stays false and the default log always runs.
        /// </summary>
        partial void AfterRepoCreatePullReviewRequests(ref bool suppressDefaultLog, IRepoCreatePullReviewRequestsApiResponse apiResponseLocalVar, string owner, string repo, long index, PullReviewRequestOptions body);

        /// <summary>
        /// The hook runs first and may set the flag to replace the default information log with its
        /// own handling.
        /// </summary>
        private void AfterRepoCreatePullReviewRequestsDefaultImplementation(IRepoCreatePullReviewRequestsApiResponse apiResponseLocalVar, string owner, string repo, long index, PullReviewRequestOptions body)
        {
            bool suppressDefaultLog = false;
            AfterRepoCreatePullReviewRequests(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, index, body);
            // The default log reports elapsed seconds, status code and path.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Same pattern as the After hook, but for failures; it receives the exception and both
        /// forms of the path.
        /// </summary>
        partial void OnErrorRepoCreatePullReviewRequests(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, PullReviewRequestOptions body);

        /// <summary>
        /// Logs the exception unless the hook suppressed it; the exception is still rethrown by the
        /// caller of this method.
        /// </summary>
        private void OnErrorRepoCreatePullReviewRequestsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, PullReviewRequestOptions body)
        {
            bool suppressDefaultLog = false;
            OnErrorRepoCreatePullReviewRequests(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, index, body);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Requests reviewers for a pull request Returns null if an error occurs.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="ArgumentNullException"><paramref name="owner"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="repo"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="body"/> is <c>null</c></exception>
        /// <returns><see cref="Task"/></returns>
        public async Task<IRepoCreatePullReviewRequestsApiResponse> RepoCreatePullReviewRequestsOrDefaultAsync(string owner, string repo, long index, PullReviewRequestOptions body, CancellationToken cancellationToken = default)
        {
            // Any failure, including validation, cancellation or transport errors, has already
            // been logged and raised as an event inside the inner call.
            try
            {
                // Delegates the whole request to the throwing variant and only changes how
                // failures surface.
                return await RepoCreatePullReviewRequestsAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // suppress log
            }

            // Callers must treat null as "the call failed", since the exception itself is
            // discarded.
            return null;
        }

        /// <summary>
        /// Requests reviewers for a pull request
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="owner"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="repo"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="body"/> is <c>null</c></exception>
        /// <returns><see cref="Task"/></returns>
        public async Task<IRepoCreatePullReviewRequestsApiResponse> RepoCreatePullReviewRequestsAsync(string owner, string repo, long index, PullReviewRequestOptions body, CancellationToken cancellationToken = default)
        {
            // Built outside the try for the same reason as in the other methods: the catch reports
            // its path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Checks owner, repo and body; a failure goes straight to the catch below.
                ValidateRepoCreatePullReviewRequests(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/pulls/{index}/requested_reviewers"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/requested_reviewers";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // For index 7 the path ends in /pulls/7/requested_reviewers.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // The reviewer request options are JSON-serialised unless the value happens to
                    // be a Stream.
                    httpRequestMessageLocalVar.Content = (body as object) is Stream stream
                        ? new StreamContent(stream)
                        : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));

                    // Rebuilt for every call, so a 429 here only rate limits the tokens fetched
                    // for this request.
                    List<TokenBase> tokenBaseLocalVars = [];

                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);

                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken token_Authorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(token_Authorization);

                    token_Authorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken token_Sudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(token_Sudo);

                    token_Sudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken queryaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(queryaccess_token);

                    queryaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken querysudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(querysudo);

                    querysudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken querytoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(querytoken);

                    querytoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Taken after the sudo and token query parameters have been written into the
                    // builder's query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken token_Basic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(token_Basic);

                    token_Basic.UseInHeader(httpRequestMessageLocalVar, "");
                    // The same two candidate content types are offered to the helper as for review
                    // creation.
                    string contentTypeHeaderLocalVar = ClientUtils.SelectHeaderContentType(new string[]
                        {
                            "application/json",
                            "text/plain"
                        });
                    if (contentTypeHeaderLocalVar != null && httpRequestMessageLocalVar.Content is not null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeHeaderLocalVar);
                    }

                    string acceptHeaderLocalVar = ClientUtils.SelectHeaderAccept(new string[]
                        {
                            "application/json"
                        });

                    if (acceptHeaderLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptHeaderLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Sent with the caller's cancellation token; a cancellation surfaces as an
                    // exception and goes through the error path.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wraps the reply with the requested_reviewers template so logs and
                        // handlers can tell the endpoints apart.
                        var apiResponseLocalVar = new RepoCreatePullReviewRequestsApiResponse(LoggerFactory.CreateLogger<RepoCreatePullReviewRequestsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/requested_reviewers", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoCreatePullReviewRequestsDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnRepoCreatePullReviewRequests(apiResponseLocalVar);

                        // The 429 check happens after the hook and event, so both see the response
                        // before tokens are marked.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error hook gets the reviewer-request template plus the builder path as it
                // stood at the failure.
                OnErrorRepoCreatePullReviewRequestsDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}/requested_reviewers", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorRepoCreatePullReviewRequests(e);
                throw;
            }
        }

        /// <summary>
        /// The body is optional, so only an explicitly set null value is rejected; an unset Option
        /// passes.
        /// </summary>
        private void ValidateRepoCreateRelease(string owner, string repo, Option< CreateReleaseOption>  body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // For example, an Option set to null throws here, while a default Option with IsSet
            // false is accepted and sends no body.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Release hooks have no index argument because the release path carries only owner and
        /// repo.
        /// </summary>
        partial void AfterRepoCreateRelease(ref bool suppressDefaultLog, IRepoCreateReleaseApiResponse apiResponseLocalVar, string owner, string repo, Option< CreateReleaseOption>  body);

        /// <summary>
        /// Runs the optional hook, then the default information log unless the hook suppressed it.
        /// </summary>
        private void AfterRepoCreateReleaseDefaultImplementation(IRepoCreateReleaseApiResponse apiResponseLocalVar, string owner, string repo, Option< CreateReleaseOption>  body)
        {
            bool suppressDefaultLog = false;
            AfterRepoCreateRelease(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, body);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for release creation; it receives the optional body as passed in.
        /// </summary>
        partial void OnErrorRepoCreateRelease(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option< CreateReleaseOption>  body);

        /// <summary>
        /// Logs the failure unless suppressed; rethrowing is left to RepoCreateReleaseAsync.
        /// </summary>
        private void OnErrorRepoCreateReleaseDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option< CreateReleaseOption>  body)
        {
            bool suppressDefaultLog = false;
            OnErrorRepoCreateRelease(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, body);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a release Returns null if an error occurs.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="ArgumentNullException"><paramref name="owner"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="repo"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="body"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="body.Value"/> is <c>null</c></exception>
        /// <returns><see cref="Task"/></returns>
        public async Task<IRepoCreateReleaseApiResponse> RepoCreateReleaseOrDefaultAsync(string owner, string repo, Option< CreateReleaseOption>  body = default, CancellationToken cancellationToken = default)
        {
            // Any exception from the release call, including a rejected body, is swallowed here
            // after the inner method has logged it.
            try
            {
                return await RepoCreateReleaseAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // suppress log
            }

            // Null means the release request did not complete; no partial response is returned.
            return null;
        }

        /// <summary>
        /// Create a release
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="owner"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="repo"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="body"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="body.Value"/> is <c>null</c></exception>
        /// <returns><see cref="Task"/></returns>
        public async Task<IRepoCreateReleaseApiResponse> RepoCreateReleaseAsync(string owner, string repo, Option< CreateReleaseOption>  body = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch can pass its path to the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Owner and repo are required; the body is checked only when set.
                ValidateRepoCreateRelease(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/releases"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases";
                    // Only owner and repo placeholders exist in this template, so there is no
                    // index substitution.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // When the body is unset the request has no content at all, which also skips
                    // the Content-Type header below.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = ((object)body.Value) is Stream stream
                        ? new StreamContent(stream)
                        : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    List<TokenBase> tokenBaseLocalVars = [];

                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);

                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken token_Authorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(token_Authorization);

                    token_Authorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken token_Sudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(token_Sudo);

                    token_Sudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken queryaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(queryaccess_token);

                    queryaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken querysudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(querysudo);

                    querysudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken querytoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(querytoken);

                    querytoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken token_Basic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(token_Basic);

                    token_Basic.UseInHeader(httpRequestMessageLocalVar, "");
                    // Only JSON is offered as the content type for this endpoint.
                    string contentTypeHeaderLocalVar = ClientUtils.SelectHeaderContentType(new string[]
                        {
                            "application/json"
                        });
                    // The content check matters here: with no body the request content is null and
                    // the header must not be set.
                    if (contentTypeHeaderLocalVar != null && httpRequestMessageLocalVar.Content is not null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeHeaderLocalVar);
                    }

                    string acceptHeaderLocalVar = ClientUtils.SelectHeaderAccept(new string[]
                        {
                            "application/json"
                        });

                    if (acceptHeaderLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptHeaderLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response is wrapped with the releases template, the request, the
                        // body text and the start time.
                        var apiResponseLocalVar = new RepoCreateReleaseApiResponse(LoggerFactory.CreateLogger<RepoCreateReleaseApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases", requestedAtLocalVar, _jsonSerializerOptions);

                        // The optional body is handed to the hook exactly as received, whether set
                        // or not.
                        AfterRepoCreateReleaseDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoCreateRelease(apiResponseLocalVar);

                        // On 429 every token used for this request is marked, and the response is
                        // still returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Reports the releases template and the builder's current path before the
                // exception is rethrown.
                OnErrorRepoCreateReleaseDefaultImplementation(e, "/repos/{owner}/{repo}/releases", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoCreateRelease(e);
                throw;
            }
        }

        /// <summary>
        /// Owner and repo are required; name and attachment are optional and rejected only when
        /// explicitly set to null.
        /// </summary>
        private void ValidateRepoCreateReleaseAttachment(string owner, string repo, Option<string>  name, Option<System.IO.Stream>  attachment)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A set name of null throws; an unset name is allowed.
            if (name.IsSet && name.Value == null)
                throw new ArgumentNullException(nameof(name));

            // The same rule for the attachment stream: unset is allowed, set-to-null is not.
            if (attachment.IsSet && attachment.Value == null)
                throw new ArgumentNullException(nameof(attachment));
        }

        /// <summary>
        /// The release id is passed to the attachment hooks along with the optional name and
        /// stream.
        /// </summary>
        partial void AfterRepoCreateReleaseAttachment(ref bool suppressDefaultLog, IRepoCreateReleaseAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long id, Option<string>  name, Option<System.IO.Stream>  attachment);

        /// <summary>
        /// Runs the optional hook and then the default information log unless the hook suppressed
        /// it.
        /// </summary>
        private void AfterRepoCreateReleaseAttachmentDefaultImplementation(IRepoCreateReleaseAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long id, Option<string>  name, Option<System.IO.Stream>  attachment)
        {
            bool suppressDefaultLog = false;
            AfterRepoCreateReleaseAttachment(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, id, name, attachment);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for attachment uploads, receiving the template, the current path and every
        /// argument.
        /// </summary>
        partial void OnErrorRepoCreateReleaseAttachment(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, Option<string>  name, Option<System.IO.Stream>  attachment);

        /// <summary>
        /// Logs the exception unless the hook suppressed it; the caller is responsible for
        /// rethrowing.
        /// </summary>
        private void OnErrorRepoCreateReleaseAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, Option<string>  name, Option<System.IO.Stream>  attachment)
        {
            bool suppressDefaultLog = false;
            OnErrorRepoCreateReleaseAttachment(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, id, name, attachment);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a release attachment Returns null if an error occurs.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id">id of the release</param>
        /// <param name="name">name of the attachment (optional)</param>
        /// <param name="attachment">attachment to upload (this parameter is a stream) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="ArgumentNullException"><paramref name="owner"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="repo"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> is <c>null</c></exception>
        /// <exception cref="ArgumentNullException"><paramref name="attachment"/> is <c>null</c></exception>
        /// <returns><see cref="Task"/></returns>
        public async Task<IRepoCreateReleaseAttachmentApiResponse> RepoCreateReleaseAttachmentOrDefaultAsync(string owner, string repo, long id, Option<string>  name = default, Option<System.IO.Stream>  attachment = default, CancellationToken cancellationToken = default)
        {
            // Wraps RepoCreateReleaseAttachmentAsync and turns any exception from it into a null
            // result.
            try
            {
                return await RepoCreateReleaseAttachmentAsync(owner, repo, id, name, attachment, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // suppress log
            }

            // Null tells the caller the upload failed; the exception itself is discarded.
            return null;
        }
    }
}
