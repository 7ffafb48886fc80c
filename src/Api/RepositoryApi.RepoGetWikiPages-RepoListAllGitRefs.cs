/*
 * Builds, authenticates and sends GET requests for a repository's wiki pages, Actions secrets and
 * activity feeds, and wraps each reply in a typed response object; the git-refs listing adds its
 * validation, its hooks and a null-returning wrapper here. Each operation takes the same path: a
 * Validate method rejects a null owner or repo, and the Async method fills a UriBuilder from
 * HttpClient.BaseAddress, the route template and the query options that are set. It then attaches
 * every credential from ApiKeyProvider and BasicTokenProvider, sends the request, and runs the
 * result through an After hook, a success event and a rate-limit check. A failure anywhere on that
 * path goes to an OnError hook and an error event and is then rethrown, and each OrDefault variant
 * turns any exception into null. All operations share HttpClient, both token providers, Events,
 * Logger, LoggerFactory and _jsonSerializerOptions.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Throws ArgumentNullException for a null owner or repo; empty strings pass. It runs
        /// inside the try block of RepoGetWikiPagesAsync, so a null argument also reaches the
        /// OnError hook and the error event before it propagates.
        /// </summary>
        private void ValidateRepoGetWikiPages(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Writes one information line per completed call: the seconds between RequestedAt and
        /// DownloadedAt, the status code and the path. It runs for every status the server returns,
        /// not only for success, and page and limit are passed in but not logged.
        /// </summary>
        private void AfterRepoGetWikiPagesDefaultImplementation(IRepoGetWikiPagesApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception at error level with a fixed message; the path template, the filled
        /// path and the call arguments are passed in but not written out.
        /// </summary>
        private void OnErrorRepoGetWikiPagesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get all wiki pages (asynchronously)
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task containing an object of type <see cref="Option{WikiPageList}"/> if successful, otherwise null.</returns>
        public async Task<IRepoGetWikiPagesApiResponse> RepoGetWikiPagesOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Wraps RepoGetWikiPagesAsync so the caller gets null instead of an exception. This
            // covers ArgumentNullException from validation, transport errors and cancellation
            // through the token, and the inner call has already logged each of them and raised its
            // error event.
            try
            {
                return await RepoGetWikiPagesAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null result cannot tell a validation failure from a network failure or a
                // cancelled request, and a non-null result can still carry a non-success status
                // code.
                return null;
            }
        }

        /// <summary>
        /// Get all wiki pages (asynchronously)
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task containing an object of type <see cref="ApiResponse{Task}"/></returns>
        public async Task<IRepoGetWikiPagesApiResponse> RepoGetWikiPagesAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so that the catch block can pass its Path to the error hook;
            // if the failure comes before a path is assigned, the hook receives the builder's
            // default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation sits inside the try, so a null argument is logged and raised as an
                // error event in the same way as a transport failure.
                ValidateRepoGetWikiPages(owner, repo);
                // The request message is disposed when this block exits, which happens after the
                // response has been read and wrapped.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port come from HttpClient.BaseAddress, so BaseAddress must
                    // be set before any call; otherwise this line throws and the catch block
                    // handles the exception.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/wiki/pages" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/wiki/pages";
                    // The UriBuilder.Path setter percent-escapes the braces of the template, which
                    // is why the placeholder is matched as %7Bowner%7D rather than {owner}. The
                    // owner is passed through Uri.EscapeDataString first, so a character such as
                    // '/' is encoded and does not split the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    // The same substitution for repo, matched against its escaped placeholder.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // Starts from an empty collection whose ToString produces a URL-encoded query.
                    // Only options whose IsSet is true are added, so a default Option leaves the
                    // parameter out of the URI.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Example: page 2 with limit 50 gives the query "page=2&limit=50"; with
                    // neither set, the query is empty.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);

                    // The query is written here and written again after each query-string token
                    // below, because those tokens add entries to the same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Every credential fetched for this request is kept in this list so that a 429
                    // reply can start the rate limit on each one.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Three API keys go into headers, in the order X-MIVAZA-OTP, Authorization,
                    // Sudo; each is awaited from ApiKeyProvider, which also receives the
                    // cancellation token.
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInHeader(httpRequestMessageLocalVar);
                    // The next three keys, access_token, sudo and token, go into the query string
                    // through the shared collection instead of into headers.
                    ApiKeyToken apiKeyTokenLocalVar7 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar7);
                    apiKeyTokenLocalVar7.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Rebuilds the query from the collection, which now holds whatever the token
                    // just added.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar8 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar8);
                    apiKeyTokenLocalVar8.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar9 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar9);
                    apiKeyTokenLocalVar9.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is set only after the last query token has written to the
                    // collection, so every query key is in the URI that is sent. The basic token
                    // that follows uses UseInHeader and receives only the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is added to the same list, so it also takes part in the
                    // rate-limit step below.
                    BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Accept header is added only when SelectHeaderAccept returns a value for
                    // the offered JSON media type.
                    string httpRequestHeaderAcceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (httpRequestHeaderAcceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(httpRequestHeaderAcceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken just before sending; the response object keeps it as RequestedAt, and
                    // the After hook logs the time from here to DownloadedAt in seconds.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    // The response message is disposed when this block exits, so the body is read
                    // in full into a string while it is still open.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The route template with its placeholders, not the filled path, is given
                        // to the response object together with the shared _jsonSerializerOptions.
                        RepoGetWikiPagesApiResponse apiResponseLocalVar = new RepoGetWikiPagesApiResponse(LoggerFactory.CreateLogger<RepoGetWikiPagesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/wiki/pages", requestedAtLocalVar, _jsonSerializerOptions);

                        // The order is log, then success event, then rate-limit check; the success
                        // event fires for any status code the server returns, including 404 or
                        // 429.
                        AfterRepoGetWikiPagesDefaultImplementation(apiResponseLocalVar, owner, repo, page, limit);

                        Events.ExecuteOnRepoGetWikiPages(apiResponseLocalVar);

                        // On 429 Too Many Requests, each credential used for this request (header,
                        // query and basic alike) begins its rate limit; the response is still
                        // returned, not thrown.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // The caller receives the wrapper whatever the status code; this method
                        // does not inspect success.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Receives the route template and the builder's current path, which can still hold
                // unreplaced placeholders or the default path if the failure came early.
                OnErrorRepoGetWikiPagesDefaultImplementation(e, "/repos/{owner}/{repo}/wiki/pages", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorRepoGetWikiPages(e);
                // The bare throw rethrows the original exception with its stack trace, after both
                // the log and the error event have run.
                throw;
            }
        }

        /// <summary>
        /// Rejects a null owner or repo with ArgumentNullException; because it is called inside the
        /// try of RepoListActionsSecretsAsync, that exception also goes through the error hook and
        /// the error event.
        /// </summary>
        private void ValidateRepoListActionsSecrets(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path for each completed secrets call, whatever its
        /// status; page and limit are not written.
        /// </summary>
        private void AfterRepoListActionsSecretsDefaultImplementation(IRepoListActionsSecretsApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message and ignores the other arguments it receives.
        /// </summary>
        private void OnErrorRepoListActionsSecretsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List an repo&#39;s actions secrets 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task containing an object of type <see cref="Option{List{PublicSecret}}"/> if successful, otherwise null.</returns>
        public async Task<IRepoListActionsSecretsApiResponse> RepoListActionsSecretsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Turns every exception from RepoListActionsSecretsAsync into a null result, including
            // a null argument and a cancelled token; the logging and error event have already
            // happened inside the inner call.
            try
            {
                return await RepoListActionsSecretsAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null here means only that the call threw; HTTP error statuses come back as a
                // non-null response.
                return null;
            }
        }

        /// <summary>
        /// List an repo&#39;s actions secrets 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task containing an object of type <see cref="ApiResponse{Task}"/></returns>
        public async Task<IRepoListActionsSecretsApiResponse> RepoListActionsSecretsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch block can report its Path even when the failure
            // happens early.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before the request message or URI is built, so a null owner or repo fails
                // without any network activity.
                ValidateRepoListActionsSecrets(owner, repo);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Requires HttpClient.BaseAddress to be set; the scheme, host and port of
                    // every request come from it.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The route is used as is when the base path is "/" and is otherwise appended
                    // to it, for example /api/v1/repos/{owner}/{repo}/actions/secrets.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/secrets" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/secrets";
                    // The placeholders are matched in their escaped %7B...%7D form because the
                    // Path setter has already escaped the braces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // Only page and limit values that are set become query entries; unset options
                    // are left out rather than sent empty.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);

                    // Written now and rewritten after each query token, because the tokens add to
                    // the same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Collects each credential so that all of them can be placed under a rate
                    // limit if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same header credentials, in the same order, as the wiki-pages request:
                    // X-MIVAZA-OTP, Authorization, Sudo.
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInHeader(httpRequestMessageLocalVar);
                    // The access_token, sudo and token keys are written into the query collection,
                    // and the URI query is rebuilt after each one.
                    ApiKeyToken apiKeyTokenLocalVar7 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar7);
                    apiKeyTokenLocalVar7.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar8 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar8);
                    apiKeyTokenLocalVar8.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar9 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar9);
                    apiKeyTokenLocalVar9.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned after the last query key so that the sent URI carries all of them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is applied to headers only, after the URI has been
                    // fixed.
                    BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Accept header is skipped when no media type is selected.
                    string httpRequestHeaderAcceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (httpRequestHeaderAcceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(httpRequestHeaderAcceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Marks the send time used for the elapsed seconds in the After hook.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read as a string before the response message is disposed at
                        // the end of the using block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The response is created with the route template, the send time and the
                        // shared serializer options.
                        RepoListActionsSecretsApiResponse apiResponseLocalVar = new RepoListActionsSecretsApiResponse(LoggerFactory.CreateLogger<RepoListActionsSecretsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/secrets", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook logs first, then the success event fires, whatever the
                        // status code.
                        AfterRepoListActionsSecretsDefaultImplementation(apiResponseLocalVar, owner, repo, page, limit);

                        Events.ExecuteOnRepoListActionsSecrets(apiResponseLocalVar);

                        // A 429 starts the rate limit on every credential attached above, and the
                        // response is still returned to the caller.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Reports the template and the builder's path at the moment of failure, then
                // raises the error event before rethrowing.
                OnErrorRepoListActionsSecretsDefaultImplementation(e, "/repos/{owner}/{repo}/actions/secrets", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorRepoListActionsSecrets(e);
                // Rethrows the same exception, so RepoListActionsSecretsOrDefaultAsync sees it and
                // returns null.
                throw;
            }
        }

        /// <summary>
        /// Null checks for owner and repo only; date, page and limit are optional and are not
        /// validated.
        /// </summary>
        private void ValidateRepoListActivityFeeds(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path; date, page and limit are passed in but not
        /// logged.
        /// </summary>
        private void AfterRepoListActivityFeedsDefaultImplementation(IRepoListActivityFeedsApiResponse apiResponseLocalVar, string owner, string repo, Option<DateTime> date, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log with a fixed message; the template, path and arguments are ignored.
        /// </summary>
        private void OnErrorRepoListActivityFeedsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<DateTime> date, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a repository&#39;s activity feeds 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="date">the date of the activities to be found (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task containing an object of type <see cref="Option{List{Activity}}"/> if successful, otherwise null.</returns>
        public async Task<IRepoListActivityFeedsApiResponse> RepoListActivityFeedsOrDefaultAsync(string owner, string repo, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Returns null for any exception thrown by RepoListActivityFeedsAsync, including
            // ArgumentNullException and cancellation.
            try
            {
                return await RepoListActivityFeedsAsync(owner, repo, date, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null here cannot be told apart from other failures; a non-null result may
                // still hold an error status.
                return null;
            }
        }

        /// <summary>
        /// List a repository&#39;s activity feeds 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="date">the date of the activities to be found (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task containing an object of type <see cref="ApiResponse{Task}"/></returns>
        public async Task<IRepoListActivityFeedsApiResponse> RepoListActivityFeedsAsync(string owner, string repo, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so its Path is available to the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null owner or repo throws here and goes through the error hook and error event
                // like any other failure.
                ValidateRepoListActivityFeeds(owner, repo);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A root base path gives /repos/{owner}/{repo}/activities/feeds; any other
                    // base path is put in front of it.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/activities/feeds" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/activities/feeds";
                    // Matches the escaped placeholder form produced by the Path setter and
                    // substitutes the data-escaped owner.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // Up to three optional entries, date, page and limit, are added in that order,
                    // each only when its Option is set.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // The date is turned into text by ClientUtils.ParameterToString before it is
                    // placed in the query.
                    if (date.IsSet)
                        parseQueryStringLocalVar["date"] = ClientUtils.ParameterToString(date.Value);

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);

                    // Query is set from the collection now and rewritten after each query-string
                    // token below.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Tracks every credential for this request so that a 429 can place all of them
                    // under a rate limit.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header credentials X-MIVAZA-OTP, Authorization and Sudo are fetched and
                    // applied in that order, each with the cancellation token.
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInHeader(httpRequestMessageLocalVar);
                    // The query-string credentials access_token, sudo and token follow, each
                    // followed by a rebuild of the URI query.
                    ApiKeyToken apiKeyTokenLocalVar7 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar7);
                    apiKeyTokenLocalVar7.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar8 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar8);
                    apiKeyTokenLocalVar8.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar9 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar9);
                    apiKeyTokenLocalVar9.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after every query credential has been added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is added to headers and to the rate-limit list.
                    BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Accept header is added only if SelectHeaderAccept returns a value.
                    string httpRequestHeaderAcceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (httpRequestHeaderAcceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(httpRequestHeaderAcceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Send time for the elapsed seconds shown in the After hook's log line.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully before the response message is disposed when the
                        // block exits.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The wrapper receives the activities-feeds route template, the send time
                        // and the shared serializer options.
                        RepoListActivityFeedsApiResponse apiResponseLocalVar = new RepoListActivityFeedsApiResponse(LoggerFactory.CreateLogger<RepoListActivityFeedsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/activities/feeds", requestedAtLocalVar, _jsonSerializerOptions);

                        // The log runs before the success event, and both run for any status code.
                        AfterRepoListActivityFeedsDefaultImplementation(apiResponseLocalVar, owner, repo, date, page, limit);

                        Events.ExecuteOnRepoListActivityFeeds(apiResponseLocalVar);

                        // Too Many Requests starts the rate limit on each collected credential;
                        // the response is still returned.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Passes the template, the current builder path and all arguments to the error
                // hook, then raises the error event.
                OnErrorRepoListActivityFeedsDefaultImplementation(e, "/repos/{owner}/{repo}/activities/feeds", uriBuilderLocalVar.Path, owner, repo, date, page, limit);
                Events.ExecuteOnErrorRepoListActivityFeeds(e);
                // Rethrows the original exception unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null owner or repo; this operation takes no optional
        /// parameters to check.
        /// </summary>
        private void ValidateRepoListAllGitRefs(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path for a completed git-refs call, for any status
        /// code.
        /// </summary>
        private void AfterRepoListAllGitRefsDefaultImplementation(IRepoListAllGitRefsApiResponse apiResponseLocalVar, string owner, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception at error level with a fixed message; the template, path, owner and
        /// repo are not written.
        /// </summary>
        private void OnErrorRepoListAllGitRefsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get specified ref or filtered repository&#39;s refs 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task containing an object of type <see cref="Option{List{Reference}}"/> if successful, otherwise null.</returns>
        public async Task<IRepoListAllGitRefsApiResponse> RepoListAllGitRefsOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Delegates to RepoListAllGitRefsAsync and returns null in place of any exception it
            // throws, including cancellation through the token.
            try
            {
                return await RepoListAllGitRefsAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null reports only that the call threw; a response with an error status is
                // returned as a non-null object.
                return null;
            }
        }
    }
}
