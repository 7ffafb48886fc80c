/*
 * Sends HTTP requests for an issue's stopwatch, subscriber list and tracked times, and wraps three
 * calls in variants that return null instead of throwing. Each sending method validates its
 * arguments, builds the URI from HttpClient.BaseAddress and a path template, and adds any optional
 * query values. It then takes credentials from ApiKeyProvider and BasicTokenProvider and places
 * them in headers or the query, sends the request and wraps the reply in a typed response object.
 * After that it logs through an After hook, raises the matching Events callback and starts rate
 * limiting on every token used when the status is 429. On any exception it logs through an OnError
 * hook, raises the error event and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi, IApi
    {
        /// <summary>
        /// Stop an issue&#39;s existing stopwatch.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to stop the stopwatch on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueStopStopWatchApiResponse</returns>
        public async Task<IIssueStopStopWatchApiResponse> IssueStopStopWatchAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report
            // uriBuilderLocalVar.Path; when validation fails, the path is still the builder's
            // default.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs inside the try, so an ArgumentNullException from validation is logged and
                // raised as an error event before it reaches the caller.
                ValidateIssueStopStopWatch(owner, repo);

                // The request message is disposed when this block exits, whether the send succeeds
                // or throws.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port, scheme and path are taken from BaseAddress; its query and
                    // user info are not carried over.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/stopwatch/stop" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/stopwatch/stop";
                    // Setting UriBuilder.Path percent-escapes the braces, so the placeholders are
                    // matched in their escaped form. EscapeDataString also escapes a slash, so an
                    // owner of "a/b" becomes the single segment "a%2Fb" and cannot add a path
                    // level.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The long index is turned into text, so index 42 gives
                    // ".../issues/42/stopwatch/stop".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    // An empty collection from ParseQueryString serialises its entries URL-encoded
                    // when ToString is called, and that string becomes the query.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Collects every credential token added to this request, so that all of them
                    // can be marked as rate-limited if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // These three keys are applied as request headers. Each token is added to the
                    // list before it is applied to the request.
                    Client.ApiKeyToken apiKeyOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyOTP); apiKeyOTP.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken apiKeyAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyAuthorization); apiKeyAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken apiKeySudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeySudo); apiKeySudo.UseInHeader(httpRequestMessageLocalVar);
                    // These keys go into the query collection. The builder's Query is rewritten
                    // after each one, so the URI picks up every value added so far.
                    Client.ApiKeyToken apiKeyAccess_Token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyAccess_Token); apiKeyAccess_Token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken apiKeySudoOptional = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeySudoOptional); apiKeySudoOptional.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken apiKeyToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyToken); apiKeyToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is fixed here, after all query-based tokens. A query change made to
                    // the builder after this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token only sets a header, so applying it after RequestUri is
                    // assigned does not affect the URI.
                    Client.BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(basicToken); basicToken.UseInHeader(httpRequestMessageLocalVar, "");
                    // The stop call sends POST with no body and, unlike the GET methods below,
                    // adds no Accept header.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Taken in UTC just before sending. It is the start point for the elapsed time
                    // that the After hook logs.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                    // The default completion option buffers the response body. The cancellation
                    // token covers the send but not the later body read.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as text before any parsing, because the response
                        // object is built from this string.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object receives the path template with its placeholders,
                        // not the resolved path, together with the request, response, body, start
                        // time and serializer options.
                        IssueStopStopWatchApiResponse issueStopStopWatchApiResponseLocalVar = new IssueStopStopWatchApiResponse(LoggerFactory.CreateLogger<IssueStopStopWatchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/stopwatch/stop", requestedAtLocalVar, _jsonSerializerOptions);
                        // Runs before the event, so the log entry is written before any Events
                        // subscriber sees the response.
                        AfterIssueStopStopWatchDefaultImplementation(issueStopStopWatchApiResponseLocalVar, owner, repo, index);

                        // Subscribers are notified for every status, including errors and 429.
                        Events.ExecuteOnIssueStopStopWatch(issueStopStopWatchApiResponseLocalVar);
                        // A non-success status does not throw here. Only 429 gets extra handling,
                        // and the response is still returned to the caller.
                        if (issueStopStopWatchApiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {

                            foreach (var token in tokenBaseLocalVars)
                            {
                                // Every token gathered above is marked, including query-based keys
                                // and the basic token, not only the one that might have caused the
                                // limit.
                                token.BeginRateLimit();
                            }
                        }

                        // Returned for any status code; the caller must inspect StatusCode to tell
                        // success from failure.
                        return issueStopStopWatchApiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Gets the exception, the path template and the builder's current path, which
                // holds the substituted path if the failure came after path building.
                OnErrorIssueStopStopWatchDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/issues/{index}/stopwatch/stop", uriBuilderLocalVar.Path, owner, repo, index);
                Events.ExecuteOnErrorIssueStopStopWatch(exceptionLocalVar);
                // The bare throw keeps the original exception and stack trace, so callers see
                // ArgumentNullException, HttpRequestException or OperationCanceledException
                // unchanged.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateIssueSubscriptions(string owner, string repo)
        {
            // Only owner and repo are checked. index is a value type and page and limit are
            // options, so they need no null check.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterIssueSubscriptionsDefaultImplementation(IIssueSubscriptionsApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<int> page, Option<int> limit)
        {
            // Logs the time between RequestedAt and DownloadedAt in seconds, with the status and
            // path. For example, a request at 10:00:00.000 that finishes at 10:00:00.250 logs
            // 0.25.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorIssueSubscriptionsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<int> page, Option<int> limit)
        {
            // Only the exception goes into the log; the path and request arguments passed in are
            // not written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List subscribers
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueSubscriptionsApiResponse</returns>
        public async Task<IIssueSubscriptionsApiResponse?> IssueSubscriptionsOrDefaultAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The try covers validation, transport and hook failures alike, since all of them
            // surface as exceptions from the call below.
            try
            {
                // An error HTTP status does not throw inside IssueSubscriptionsAsync, so such
                // responses are returned here as they are, not replaced by null.
                return await IssueSubscriptionsAsync(owner, repo, index, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception becomes null, including cancellation and invalid arguments. The
                // called method has already logged the error and raised its error event.
                return null;
            }

        }

        /// <summary>
        /// List subscribers
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueSubscriptionsApiResponse</returns>
        public async Task<IIssueSubscriptionsApiResponse> IssueSubscriptionsAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the stopwatch method: the catch
            // reports its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation failures are logged, raised as events and rethrown by the catch
                // below.
                ValidateIssueSubscriptions(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same base-path rule as above. With the base at the root, the template stays
                    // "/repos/{owner}/{repo}/issues/{index}/subscriptions".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/subscriptions" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/subscriptions";
                    // Placeholders are matched in their percent-escaped form because the Path
                    // setter escaped the braces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    // Begins empty, so unset options leave no key at all in the query.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // An unset option adds nothing. For example, page 2 and limit 50 give the
                    // query "page=2&limit=50", in insertion order.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value, "o");

                    // The query is set once before the tokens run, so the query-based tokens add
                    // to a collection that already holds page and limit.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Holds every token used in this request for the 429 handling below.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    Client.ApiKeyToken apiKeyOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyOTP); apiKeyOTP.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken apiKeyAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyAuthorization); apiKeyAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken apiKeySudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeySudo); apiKeySudo.UseInHeader(httpRequestMessageLocalVar);
                    // Query-based keys are added after the paging values, and the builder's Query
                    // is rebuilt after each so none is lost.
                    Client.ApiKeyToken apiKeyAccess_Token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyAccess_Token); apiKeyAccess_Token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken apiKeySudoOptional = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeySudoOptional); apiKeySudoOptional.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken apiKeyToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyToken); apiKeyToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Fixed after all query values, including paging and tokens, have been written
                    // into the builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Client.BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(basicToken); basicToken.UseInHeader(httpRequestMessageLocalVar, "");
                    // An Accept header is added only when SelectHeaderAccept returns a value; a
                    // null result leaves the request without one.
                    string accept = Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // A GET request with no body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // UTC timestamp just before sending, used as RequestedAt in the response.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built from the fully read body and the unresolved path template.
                        IssueSubscriptionsApiResponse issueSubscriptionsApiResponseLocalVar = new IssueSubscriptionsApiResponse(LoggerFactory.CreateLogger<IssueSubscriptionsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/subscriptions", requestedAtLocalVar, _jsonSerializerOptions);
                        // Gets the paging options as well, though the default log entry uses only
                        // the response.
                        AfterIssueSubscriptionsDefaultImplementation(issueSubscriptionsApiResponseLocalVar, owner, repo, index, page, limit);

                        Events.ExecuteOnIssueSubscriptions(issueSubscriptionsApiResponseLocalVar);
                        // Like the stopwatch method, only 429 triggers extra handling; other
                        // failure statuses pass through in the returned response.
                        if (issueSubscriptionsApiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {

                            foreach (var token in tokenBaseLocalVars)
                            {
                                // Marks each token gathered for this request, whichever part of
                                // the request it was placed in.
                                token.BeginRateLimit();
                            }
                        }

                        return issueSubscriptionsApiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Forwards the paging options and the builder's current path to the error hook
                // before the event and rethrow.
                OnErrorIssueSubscriptionsDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/issues/{index}/subscriptions", uriBuilderLocalVar.Path, owner, repo, index, page, limit);
                Events.ExecuteOnErrorIssueSubscriptions(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="user"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateIssueTrackedTimes(string owner, string repo, Option<string> user)
        {
            // owner and repo must be non-null. index and the date, page and limit options are
            // value types and need no check.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset user passes. A user option that is set but holds null throws, because a set
            // option would otherwise send a null filter.
            if (user.IsSet && user.Value == null)
                throw new ArgumentNullException(nameof(user));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="user"></param>
        /// <param name="since"></param>
        /// <param name="before"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterIssueTrackedTimesDefaultImplementation(IIssueTrackedTimesApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<string> user, Option<DateTime> since, Option<DateTime> before, Option<int> page, Option<int> limit)
        {
            // Same timing log as the other After hooks; the filter and paging arguments are not
            // written.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="user"></param>
        /// <param name="since"></param>
        /// <param name="before"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorIssueTrackedTimesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<string> user, Option<DateTime> since, Option<DateTime> before, Option<int> page, Option<int> limit)
        {
            // Logs the exception only; the filter values passed in are not part of the message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List an issue&#39;s tracked times
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="user">optional filter by user (available for issue managers) (optional)</param>
        /// <param name="since">Only show times updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show times updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueTrackedTimesApiResponse</returns>
        public async Task<IIssueTrackedTimesApiResponse?> IssueTrackedTimesOrDefaultAsync(string owner, string repo, long index, Option<string> user = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Any failure from validation, sending or hooks reaches this catch as an exception.
            try
            {
                // A non-success HTTP status does not throw in the called method, so it comes back
                // here as a normal response.
                return await IssueTrackedTimesAsync(owner, repo, index, user, since, before, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Null means an exception occurred; it has already been logged and raised as an
                // error event by IssueTrackedTimesAsync.
                return null;
            }

        }

        /// <summary>
        /// List an issue&#39;s tracked times
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="user">optional filter by user (available for issue managers) (optional)</param>
        /// <param name="since">Only show times updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show times updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueTrackedTimesApiResponse</returns>
        public async Task<IIssueTrackedTimesApiResponse> IssueTrackedTimesAsync(string owner, string repo, long index, Option<string> user = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so its Path can be passed to the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // user is checked together with owner and repo, so a set-but-null user fails
                // before any URI work.
                ValidateIssueTrackedTimes(owner, repo, user);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same base-path handling as the other methods, with the "/times" template.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/times" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/times";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The index value replaces its escaped placeholder; for example 7 gives
                    // ".../issues/7/times".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    // Filter and paging values are added below only when their option is set.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // A set user value is written as the "user" query key through
                    // ParameterToString.
                    if (user.IsSet)
                        parseQueryStringLocalVar["user"] = Client.ClientUtils.ParameterToString(user.Value, "o");

                    // since and before are passed with "o", which in .NET standard date formats is
                    // the round-trip ISO 8601 pattern.
                    if (since.IsSet)
                        parseQueryStringLocalVar["since"] = Client.ClientUtils.ParameterToString(since.Value, "o");

                    if (before.IsSet)
                        parseQueryStringLocalVar["before"] = Client.ClientUtils.ParameterToString(before.Value, "o");

                    // page and limit follow the filters, so the query keeps the order user, since,
                    // before, page, limit for those that are set.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value, "o");

                    // Written before the tokens so that query-based keys are added alongside the
                    // filters.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Collects the tokens for the 429 handling below.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    Client.ApiKeyToken apiKeyOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyOTP); apiKeyOTP.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken apiKeyAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyAuthorization); apiKeyAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken apiKeySudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeySudo); apiKeySudo.UseInHeader(httpRequestMessageLocalVar);
                    // Each query-based key is followed by a rewrite of the builder's Query so the
                    // collection and URI stay in step.
                    Client.ApiKeyToken apiKeyAccess_Token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyAccess_Token); apiKeyAccess_Token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken apiKeySudoOptional = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeySudoOptional); apiKeySudoOptional.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken apiKeyToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyToken); apiKeyToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Set after every query value is in place.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Client.BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(basicToken); basicToken.UseInHeader(httpRequestMessageLocalVar, "");
                    // An Accept header is added only when SelectHeaderAccept returns a value.
                    string accept = Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // UTC start time for the elapsed value that the After hook logs.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read without the cancellation token, so cancellation during the body
                        // read is not observed through that call.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Uses the "/times" template with its placeholders as the response path.
                        IssueTrackedTimesApiResponse issueTrackedTimesApiResponseLocalVar = new IssueTrackedTimesApiResponse(LoggerFactory.CreateLogger<IssueTrackedTimesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/times", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterIssueTrackedTimesDefaultImplementation(issueTrackedTimesApiResponseLocalVar, owner, repo, index, user, since, before, page, limit);

                        // Subscribers see the response after it is logged and before the
                        // rate-limit check.
                        Events.ExecuteOnIssueTrackedTimes(issueTrackedTimesApiResponseLocalVar);
                        // Only 429 changes token state; the response is returned for every status.
                        if (issueTrackedTimesApiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {

                            foreach (var token in tokenBaseLocalVars)
                            {
                                // Each gathered token enters rate limiting, including the basic
                                // token and the query-based keys.
                                token.BeginRateLimit();
                            }
                        }

                        return issueTrackedTimesApiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Forwards every filter and paging option, plus the builder's current path, before
                // the event and rethrow.
                OnErrorIssueTrackedTimesDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/issues/{index}/times", uriBuilderLocalVar.Path, owner, repo, index, user, since, before, page, limit);
                Events.ExecuteOnErrorIssueTrackedTimes(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateIssueUnlockIssue(string owner, string repo)
        {
            // Only owner and repo can be null among the unlock arguments.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        private void AfterIssueUnlockIssueDefaultImplementation(IIssueUnlockIssueApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            // Logs seconds from RequestedAt to DownloadedAt, the status and the path, like the
            // other After hooks.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        private void OnErrorIssueUnlockIssueDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
        {
            // The path and request arguments are passed in but not logged.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Unlock an issue
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueUnlockIssueApiResponse</returns>
        public async Task<IIssueUnlockIssueApiResponse?> IssueUnlockIssueOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
        {
            // Exceptions from the called method are caught here and turned into null.
            try
            {
                // Calls the throwing unlock method; any response it returns, whatever its status,
                // is passed through unchanged.
                return await IssueUnlockIssueAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Null means the call threw, for example on cancellation, transport failure or a
                // null owner or repo.
                return null;
            }

        }
    }
}
