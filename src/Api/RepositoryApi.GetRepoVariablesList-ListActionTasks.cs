/*
 * Sends GET requests for repository variables, git trees and action tasks over a shared
 * HttpClient, and each one follows the same pipeline: it null-checks the route values, builds an
 * absolute URI from HttpClient.BaseAddress plus an endpoint template, attaches the credentials
 * returned by ApiKeyProvider and BasicTokenProvider, sends the request, wraps the reply in a typed
 * response, and then runs a logging hook followed by an event. Each endpoint has its own Validate,
 * After and OnError helpers, which its send method calls in that order. The OrDefault variants
 * call the throwing method and return null on any exception. Every token fetched for a request is
 * collected, so that a 429 reply can put each of them into rate limiting. Failures are logged and
 * raised through Events before being rethrown.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using Polly;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Get all repository variables
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">The owner of the repository.</param>
        /// <param name="repo">The name of the repository.</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results, default maximum page size is 50 (optional)</param>
        /// <param name="cancellationToken"></param>
        /// <returns><see cref="Task"/> of <see cref="IGetRepoVariablesListApiResponse"/></returns>
        public async Task<IGetRepoVariablesListApiResponse> GetRepoVariablesListAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is created outside the try so the catch block can still pass its Path to
            // the error hook. If validation throws first, that Path is still the new builder's
            // initial value, not the endpoint path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            // The try covers validation, URI building, token lookup, the send, the After hook and
            // the event, so an exception from any of them goes through the same log-and-rethrow
            // path.
            try
            {
                // Validation runs before any I/O or token lookup, so bad arguments fail without
                // contacting the server or the token providers.
                ValidateGetRepoVariablesList(owner, repo);

                // The request message is disposed when this block ends, whether the method returns
                // normally or throws.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port are copied from HttpClient.BaseAddress because the
                    // request gets an absolute RequestUri below, rather than a relative one that
                    // the client would resolve.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base path of just "/" is replaced by the template. Any other base path is
                    // prefixed to it, so a base path of /api/v1 gives
                    // /api/v1/repos/{owner}/{repo}/actions/variables.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/variables" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/variables";
                    // The search uses %7B and %7D because UriBuilder holds the path in escaped
                    // form, so the template's braces are stored percent-encoded.
                    // Uri.EscapeDataString percent-encodes reserved characters in the value, such
                    // as spaces and slashes, so an owner name cannot add extra path segments.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // ParseQueryString on an empty string returns an empty, writable name-value
                    // collection. Its ToString emits URL-encoded key=value pairs joined by &, and
                    // that output becomes the query.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Unset options are left out of the query entirely rather than sent as zero.
                    // With page 2 and limit 10 set, the query holds a page and a limit pair; with
                    // neither set, it stays empty.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The query is written to the builder here, and again after each token that is
                    // placed in the query, because UseInQuery works on this same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Collects every token used for this request, including the Basic token added
                    // later, so the 429 branch can call BeginRateLimit on each of them.
                    var tokenBaseLocalVars = new List<TokenBase>();

                    // Each key is awaited from ApiKeyProvider with the caller's cancellation token
                    // before it is applied. Cancelling during token lookup therefore stops the
                    // request before anything is sent, and the cancellation goes through the catch
                    // block.
                    var tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAccess_token);
                    // UseInQuery receives the request, the builder and the shared collection. The
                    // next line re-serializes the collection, so the builder's Query includes
                    // whatever this token added before the next token is applied.
                    tokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Without this step, a value added by the access_token entry would be missing
                    // from the URI assigned to RequestUri below.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudoQuery);
                    tokenLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarToken);
                    tokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is assigned only after the last query token is in place.
                    // Credentials applied after this point have to go in headers, as the Basic
                    // token does.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The Basic token is placed in a header, so coming after RequestUri has no
                    // effect on the URI.
                    var tokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasicToken);
                    tokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Accept header is added only when SelectHeaderAccept returns a value,
                    // which keeps null away from MediaTypeWithQualityHeaderValue.Parse.
                    string localVarAccept = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (localVarAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse(localVarAccept));

                    // GET carries no body, so no Content is set on the request.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken in UTC immediately before sending and passed into the response
                    // wrapper, so the After hook can report the round-trip time.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    // HttpClient.SendAsync does not throw for 4xx or 5xx status codes; those
                    // replies are wrapped and returned like any other. Transport failures and
                    // cancellation surface as exceptions and reach the catch block.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read into a string while the response message is still
                        // alive, so the content remains available as a string after the using
                        // block disposes the message.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The wrapper receives the path template rather than the filled-in path,
                        // together with the request start time and the shared serializer options.
                        var apiResponseLocalVar = new GetRepoVariablesListApiResponse(LoggerFactory.CreateLogger<GetRepoVariablesListApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/variables", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs before subscribers are notified. If either throws,
                        // the exception lands in the catch block and is reported as a failure of
                        // this call, even though the server has already replied.
                        AfterGetRepoVariablesListDefaultImplementation(apiResponseLocalVar, owner, repo, page, limit);

                        Events.ExecuteOnGetRepoVariablesList(apiResponseLocalVar);

                        // A 429 reply is still returned to the caller, not thrown. It only puts
                        // every token used for this request into rate limiting.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        // Returning from inside both using blocks disposes the response message
                        // and the request message before the caller receives the wrapper.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error hook gets both the template and the path built so far. The error event
                // is raised next, and throw; rethrows the original exception with its stack trace
                // intact.
                OnErrorGetRepoVariablesListDefaultImplementation(e, "/repos/{owner}/{repo}/actions/variables", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorGetRepoVariablesList(e);
                throw;
            }
        }
        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateGetTree(string owner, string repo, string sha)
        {
            // Only null is rejected. Empty strings pass, and each becomes an empty segment when it
            // is substituted into the tree path.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // The sha is checked last, so when several values are null, the exception names the
            // first one in the order owner, repo, sha.
            if (sha == null)
                throw new ArgumentNullException(nameof(sha));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha"></param>
        /// <param name="recursive"></param>
        /// <param name="page"></param>
        /// <param name="perPage"></param>
        private void AfterGetTreeDefaultImplementation(IGetTreeApiResponse apiResponseLocalVar, string owner, string repo, string sha, Option<bool> recursive, Option<int> page, Option<int> perPage)
        {
            // Takes the elapsed time in seconds between RequestedAt and DownloadedAt and hands it,
            // the status code and the path to the logger at information level. For example, a
            // reply downloaded 0.25 seconds after the request yields 0.25 as the first value.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha"></param>
        /// <param name="recursive"></param>
        /// <param name="page"></param>
        /// <param name="perPage"></param>
        private void OnErrorGetTreeDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, string sha, Option<bool> recursive, Option<int> page, Option<int> perPage)
        {
            // Logs at error level with the exception attached, so its type and stack trace go to
            // the logger along with the fixed message.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }
        /// <summary>
        /// Get a tree object
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha">sha of the commit</param>
        /// <param name="recursive">show all directories and files (optional)</param>
        /// <param name="page">page number; the \&quot;truncated\&quot; field in the response will be true if there are still more items after this page, false if the last page (optional)</param>
        /// <param name="perPage">number of items per page (optional)</param>
        /// <param name="cancellationToken"></param>
        /// <returns><see cref="Task"/> of <see cref="IGetTreeApiResponse"/></returns>
        public async Task<IGetTreeApiResponse> GetTreeOrDefaultAsync(string owner, string repo, string sha, Option<bool> recursive = default, Option<int> page = default, Option<int> perPage = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from GetTreeAsync is caught here, including ArgumentNullException for
            // a null owner, repo or sha and OperationCanceledException. By the time it is caught,
            // GetTreeAsync has already logged it and raised the error event.
            try
            {
                // Awaiting inside the try is what lets exceptions thrown asynchronously by
                // GetTreeAsync be caught here rather than escape through the returned task.
                return await GetTreeAsync(owner, repo, sha, recursive, page, perPage, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null result carries no detail, so callers cannot tell a validation failure
                // from a network error or a cancellation.
                return null;
            }
        }
        /// <summary>
        /// Get a tree object
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha">sha of the commit</param>
        /// <param name="recursive">show all directories and files (optional)</param>
        /// <param name="page">page number; the \&quot;truncated\&quot; field in the response will be true if there are still more items after this page, false if the last page (optional)</param>
        /// <param name="perPage">number of items per page (optional)</param>
        /// <param name="cancellationToken"></param>
        /// <returns><see cref="Task"/> of <see cref="IGetTreeApiResponse"/></returns>
        public async Task<IGetTreeApiResponse> GetTreeAsync(string owner, string repo, string sha, Option<bool> recursive = default, Option<int> page = default, Option<int> perPage = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Uses the same pipeline as GetRepoVariablesListAsync, with the sha as a third path
            // value and up to three optional query values.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // A null sha is rejected here, before any token lookup takes place.
                ValidateGetTree(owner, repo, sha);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a root base path, the template is used as is. With a base path of
                    // /api/v1, the result is /api/v1/repos/{owner}/{repo}/git/trees/{sha} before
                    // the placeholders are replaced.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/git/trees/{sha}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/git/trees/{sha}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The sha is escaped like the other path values before it replaces its
                    // %7Bsha%7D placeholder.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsha%7D", Uri.EscapeDataString(sha.ToString()));
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // recursive is sent only when it has been set; an unset option adds nothing to
                    // the query.
                    if (recursive.IsSet)
                        parseQueryStringLocalVar["recursive"] = ClientUtils.ParameterToString(recursive.Value, "o");
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    // The query key is per_page, in snake_case, even though the parameter is named
                    // perPage.
                    if (perPage.IsSet)
                        parseQueryStringLocalVar["per_page"] = ClientUtils.ParameterToString(perPage.Value, "o");

                    // The optional values are written first, so any token entries added to the
                    // same collection below come after them in the query.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Holds every token attached to this request, so a 429 reply marks each of
                    // them as rate limited.
                    var tokenBaseLocalVars = new List<TokenBase>();

                    var tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAccess_token);
                    tokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudoQuery);
                    tokenLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarToken);
                    tokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is set only after the last query token has been written back
                    // through the builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var tokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasicToken);
                    tokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string localVarAccept = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (localVarAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse(localVarAccept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    var requestedAtLocalVar = DateTime.UtcNow;

                    // Non-success status codes come back as a normal response here. Only transport
                    // failures and cancellation throw.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The tree path template, not the filled-in path, is stored on the wrapper
                        // along with the request time.
                        var apiResponseLocalVar = new GetTreeApiResponse(LoggerFactory.CreateLogger<GetTreeApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/git/trees/{sha}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterGetTreeDefaultImplementation(apiResponseLocalVar, owner, repo, sha, recursive, page, perPage);

                        Events.ExecuteOnGetTree(apiResponseLocalVar);

                        // After a 429, each token used here, both API keys and the Basic token, is
                        // put into rate limiting, and the response is still returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var token in tokenBaseLocalVars)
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
                // The error hook receives the tree template and the path built so far. The
                // exception is then raised as an event and rethrown unchanged.
                OnErrorGetTreeDefaultImplementation(e, "/repos/{owner}/{repo}/git/trees/{sha}", uriBuilderLocalVar.Path, owner, repo, sha, recursive, page, perPage);
                Events.ExecuteOnErrorGetTree(e);
                throw;
            }
        }
        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateListActionTasks(string owner, string repo)
        {
            // Rejects a null owner or repo before any URI work. No other checks are made, so empty
            // names pass.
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
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterListActionTasksDefaultImplementation(IListActionTasksApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Reports the seconds between RequestedAt and DownloadedAt, the status code and the
            // path at information level for the action tasks call.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorListActionTasksDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Logs the exception at error level with a fixed message. The caller raises
            // Events.ExecuteOnErrorListActionTasks afterwards and rethrows.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }
        /// <summary>
        /// List a repository&#x27;s action tasks
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results, default maximum page size is 50 (optional)</param>
        /// <param name="cancellationToken"></param>
        /// <returns><see cref="Task"/> of <see cref="IListActionTasksApiResponse"/></returns>
        public async Task<IListActionTasksApiResponse> ListActionTasksOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Turns any failure of ListActionTasksAsync into a null result. That includes argument
            // errors and cancellation, which have already been logged and raised as events by the
            // time they arrive here.
            try
            {
                return await ListActionTasksAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Callers cannot distinguish a bad argument, a cancelled call or a network
                // failure, because all of them arrive here as null.
                return null;
            }
        }
        /// <summary>
        /// List a repository&#x27;s action tasks
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results, default maximum page size is 50 (optional)</param>
        /// <param name="cancellationToken"></param>
        /// <returns><see cref="Task"/> of <see cref="IListActionTasksApiResponse"/></returns>
        public async Task<IListActionTasksApiResponse> ListActionTasksAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same request pipeline as the other send methods, targeting the action
            // tasks endpoint with optional page and limit values.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateListActionTasks(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a root base path, the template is used as is; otherwise the base path
                    // is prefixed, so a base path of /api/v1 gives
                    // /api/v1/repos/{owner}/{repo}/actions/tasks.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/tasks" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/tasks";
                    // Replaces the escaped {owner} placeholder. Because of Uri.EscapeDataString, a
                    // slash in an owner name stays inside one segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The page and limit values are written into the builder first, and the token
                    // loop below appends to the same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var tokenBaseLocalVars = new List<TokenBase>();

                    // The three header keys are fetched and applied one after another, each
                    // awaited with the caller's cancellation token.
                    var tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAccess_token);
                    tokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudoQuery);
                    tokenLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarToken);
                    // The last query token is followed by a final re-serialization, so the URI
                    // assigned next includes it.
                    tokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // From this point the URI is fixed, and later credentials can only go into
                    // headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Like the API keys, the Basic token is added to the list, so a 429 reply
                    // rate-limits it too.
                    var tokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasicToken);
                    tokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string localVarAccept = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (localVarAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse(localVarAccept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    var requestedAtLocalVar = DateTime.UtcNow;

                    // HttpClient.SendAsync returns 4xx and 5xx replies without throwing, and they
                    // are wrapped like successful ones.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The wrapper gets the body string, the action tasks template, the start
                        // time and the shared serializer options.
                        var apiResponseLocalVar = new ListActionTasksApiResponse(LoggerFactory.CreateLogger<ListActionTasksApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/tasks", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterListActionTasksDefaultImplementation(apiResponseLocalVar, owner, repo, page, limit);

                        Events.ExecuteOnListActionTasks(apiResponseLocalVar);

                        // A 429 reply marks each token used here as rate limited, and the response
                        // is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var token in tokenBaseLocalVars)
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
                // The error is logged with the template and the path built so far, raised as an
                // event, and rethrown unchanged.
                OnErrorListActionTasksDefaultImplementation(e, "/repos/{owner}/{repo}/actions/tasks", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorListActionTasks(e);
                throw;
            }
        }
        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateListForks(string owner, string repo)
        {
            // Only a null owner or repo is rejected. Empty strings pass this check.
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
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterListForksDefaultImplementation(IListForksApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Reports the elapsed seconds between RequestedAt and DownloadedAt, the status code
            // and the path for the forks call at information level.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorListForksDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Logs the forks request failure at error level with the exception attached.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }
        /// <summary>
        /// List a repository&#x27;s forks
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results, default maximum page size is 50 (optional)</param>
        /// <param name="cancellationToken"></param>
        /// <returns><see cref="Task"/> of <see cref="IListForksApiResponse"/></returns>
        public async Task<IListForksApiResponse> ListForksOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from ListForksAsync is caught here, including argument errors and
            // cancellation, and becomes a null result.
            try
            {
                return await ListForksAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null is the only signal of failure this method gives, so callers must check for
                // it before using the response.
                return null;
            }
        }
    }
}
