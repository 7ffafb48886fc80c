/*
 * Sends authenticated GET requests that list a repository's keys, pinned issues and pinned pull
 * requests, and provides the null-returning wrapper for listing pull requests. Each Async method
 * validates its arguments and builds the URL from the HttpClient base address, with escaped owner
 * and repo segments and a query. It attaches every credential fetched from the key and basic
 * providers, sends the request, and wraps the raw body text in a typed response object. After a
 * reply it runs an After hook that logs timing, raises the matching event, and calls
 * BeginRateLimit on every token it used if the status is HTTP 429. On any exception the OnError
 * hook logs it, the error event fires and the exception is rethrown, while the OrDefault variants
 * turn any exception into null.
 */
#nullable disable
using Mivaza.Net.Client;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// List a repository's keys
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="keyId">the key_id to search for (optional)</param>
        /// <param name="fingerprint">fingerprint of the key (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoListKeysApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoListKeysApiResponse> RepoListKeysAsync(string owner, string repo, Option<int> keyId = default, Option<string> fingerprint = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so the catch block can still report its
            // Path; if validation throws first, that Path is still the default of a new
            // UriBuilder, "/".
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs before any token lookup or request is built, so whatever it
                // throws goes straight to the catch block below, which logs it, raises the error
                // event and rethrows.
                ValidateRepoListKeys(owner, repo, fingerprint);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port and scheme are copied here; the base address path is handled
                    // on its own below, so a base address with a path prefix keeps that prefix in
                    // front of the route.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // A base path of exactly "/" is dropped to avoid a doubled slash; any other
                    // base path is prefixed, e.g. base path "/api/v1" gives
                    // "/api/v1/repos/{owner}/{repo}/keys".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/keys" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/keys";

                    // The Path setter escapes the braces, so the placeholder is searched for as
                    // "%7Bowner%7D" rather than "{owner}"; with owner "team1" the path above
                    // becomes "/api/v1/repos/team1/%7Brepo%7D/keys". EscapeDataString turns a
                    // slash inside owner into %2F, so the owner cannot add a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));

                    // Parsing an empty string yields an empty collection whose ToString
                    // URL-encodes its pairs into "key=value&key=value" form, which is what the
                    // Query assignments below rely on.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Only options marked as set are sent; an unset option adds no key at all, so
                    // for example an unset page sends no page key and the server applies whatever
                    // default it has.
                    if (keyId.IsSet)
                        parseQueryStringLocalVar["key_id"] = ClientUtils.ParameterToString(keyId.Value, "o");

                    if (fingerprint.IsSet)
                        parseQueryStringLocalVar["fingerprint"] = ClientUtils.ParameterToString(fingerprint.Value, "o");

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // Written once for the endpoint's own parameters; with none set, the query is
                    // empty at this point and only the query tokens below can add to it.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Collects every token attached to this request, whether used in a header or
                    // in the query, so the 429 branch below can call BeginRateLimit on each of
                    // them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Three key tokens go into headers and three into the query, in the order they
                    // are added to the list; each lookup receives the call's cancellation token.
                    ApiKeyToken tokenApiKeyOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyOTPLocalVar);
                    tokenApiKeyOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyTokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyTokenLocalVar);
                    tokenApiKeyTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    // UseInQuery gets the same collection and builder, and Query is rewritten
                    // right after each call so the builder reflects every pair the collection
                    // holds so far.
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeySudoLocalVar2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar2);
                    tokenApiKeySudoLocalVar2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyTokenLocalVar2);
                    tokenApiKeyTokenLocalVar2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // RequestUri is taken from the builder only after the last query token and its
                    // Query rewrite, so it includes every pair in the collection at that point.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is looked up with an empty name and applied as a header
                    // with an empty second argument; it joins the same list, so a 429 reply also
                    // calls BeginRateLimit on it.
                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // JSON is the only media type offered for the Accept header.
                    String[] _contentTypes = new String[] {
        "application/json"
      };
                    String _accept = ClientUtils.SelectHeaderAccept(_contentTypes);
                    // The Accept header is added only when SelectHeaderAccept returns a value, so
                    // a null result sends the request with no Accept header.
                    if (_accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Captured just before sending and passed to the response wrapper; the After
                    // hook logs DownloadedAt minus this value as the elapsed seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // SendAsync returns error statuses as ordinary responses, so a 404 or 429
                    // reply continues through the same path as a 200 instead of throwing here.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as text whatever the status code, so the response
                        // wrapper and caller receive error bodies too.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the route template rather than the filled path,
                        // along with its own logger, both messages, the raw text, requestedAt and
                        // the shared JSON options.
                        RepoListKeysApiResponse apiResponseLocalVar = new RepoListKeysApiResponse(LoggerFactory.CreateLogger<RepoListKeysApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/keys", requestedAtLocalVar, _jsonSerializerOptions);

                        // The hook runs before the event, so the timing line is logged even if an
                        // event handler then throws; a throw from either one lands in the catch
                        // block, which logs it and rethrows.
                        AfterRepoListKeysDefaultImplementation(apiResponseLocalVar, owner, repo, keyId, fingerprint, page, limit);

                        Events.ExecuteOnRepoListKeys(apiResponseLocalVar);

                        // A 429 reply is not turned into an exception: every token in the list
                        // gets BeginRateLimit, and the response is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The hook receives both the route template and the path built so far, which may
                // still contain %7B placeholders or be "/" when the failure came before
                // substitution; the default implementation writes only the exception.
                OnErrorRepoListKeysDefaultImplementation(e, "/repos/{owner}/{repo}/keys", uriBuilderLocalVar.Path, owner, repo, keyId, fingerprint, page, limit);
                Events.ExecuteOnErrorRepoListKeys(e);
                // A bare throw keeps the original stack trace, so callers see the exception from
                // where it arose; only the OrDefault wrappers swallow it.
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected for owner and repo; an empty string passes and becomes an empty
        /// path segment, e.g. owner "" gives "/repos//r/issues/pinned" for repo "r".
        /// </summary>
        private void ValidateRepoListPinnedIssues(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        private void AfterRepoListPinnedIssuesDefaultImplementation(IRepoListPinnedIssuesApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Microsoft.Extensions.Logging binds placeholders by position, not by their number, so
            // "{3}" takes the third argument, the path; the first hole left-aligns the elapsed
            // seconds in nine characters. The owner and repo arguments are accepted but not
            // written.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Only the exception and a fixed message are logged; the route template, the built path,
        /// owner and repo are accepted but not written.
        /// </summary>
        private void OnErrorRepoListPinnedIssuesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a repo's pinned issues
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoListPinnedIssuesApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoListPinnedIssuesApiResponse> RepoListPinnedIssuesOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception becomes null, including an ArgumentNullException from validation and a
            // cancellation; the inner call has already logged it and raised the error event before
            // this catch sees it.
            try
            {
                return await RepoListPinnedIssuesAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Callers must null-check the result, and a non-null result can still carry an
                // error status such as 404 or 429, because those are returned rather than thrown.
                return null;
            }
        }

        /// <summary>
        /// List a repo&#39;s pinned issues
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoListPinnedIssuesApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoListPinnedIssuesApiResponse> RepoListPinnedIssuesAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same sequence as RepoListKeysAsync, but this endpoint has no optional
            // parameters, so the query holds only what the query tokens add.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null owner or repo throws here and is logged, evented and rethrown by the
                // catch below without any token lookup.
                ValidateRepoListPinnedIssues(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // With a base path of "/" the route is used as is; otherwise it is appended,
                    // e.g. "/api/v1/repos/{owner}/{repo}/issues/pinned".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/pinned" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/pinned";

                    // Braces were escaped by the Path setter, so the encoded placeholder is what
                    // gets replaced.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));

                    // Starts empty and receives only pairs added by UseInQuery below.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyOTPLocalVar);
                    tokenApiKeyOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyTokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyTokenLocalVar);
                    tokenApiKeyTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeySudoLocalVar2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar2);
                    tokenApiKeySudoLocalVar2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyTokenLocalVar2);
                    tokenApiKeyTokenLocalVar2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Set after the last query token so every query credential in the collection
                    // is part of the sent URL.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _contentTypes = new String[] {
        "application/json"
      };
                    String _accept = ClientUtils.SelectHeaderAccept(_contentTypes);
                    if (_accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // As above, error statuses come back as ordinary responses and are wrapped
                    // rather than thrown.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template is stored on the response, not the substituted path.
                        RepoListPinnedIssuesApiResponse apiResponseLocalVar = new RepoListPinnedIssuesApiResponse(LoggerFactory.CreateLogger<RepoListPinnedIssuesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/pinned", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoListPinnedIssuesDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoListPinnedIssues(apiResponseLocalVar);

                        // On 429 each header, query and basic token used for this request has
                        // BeginRateLimit called; the response is still returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the exception with the template and partly built path available to the
                // hook, then raises the error event before rethrowing.
                OnErrorRepoListPinnedIssuesDefaultImplementation(e, "/repos/{owner}/{repo}/issues/pinned", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoListPinnedIssues(e);
                throw;
            }
        }

        /// <summary>
        /// Checks only owner and repo for null; empty strings pass and yield empty path segments.
        /// </summary>
        private void ValidateRepoListPinnedPullRequests(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path for the pinned pull request call; owner and
        /// repo go unused in the message.
        /// </summary>
        private void AfterRepoListPinnedPullRequestsDefaultImplementation(IRepoListPinnedPullRequestsApiResponse apiResponseLocalVar, string owner, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Writes the exception with a fixed message; the path values and arguments are not
        /// included.
        /// </summary>
        private void OnErrorRepoListPinnedPullRequestsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a repo's pinned pull requests
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoListPinnedPullRequestsApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoListPinnedPullRequestsApiResponse> RepoListPinnedPullRequestsOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Turns every exception from the inner call into null after that call has already
            // logged it and raised its error event.
            try
            {
                return await RepoListPinnedPullRequestsAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null result means the call threw; a non-null result may still hold a
                // non-success status.
                return null;
            }
        }

        /// <summary>
        /// List a repo&#39;s pinned pull requests
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoListPinnedPullRequestsApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoListPinnedPullRequestsApiResponse> RepoListPinnedPullRequestsAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same sequence as the pinned issues call with the route
            // "/repos/{owner}/{repo}/pulls/pinned"; no optional parameters go into the query.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoListPinnedPullRequests(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // A base path of "/" is dropped to avoid a doubled slash; any other base path
                    // is prefixed to the route.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/pinned" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/pinned";

                    // Both placeholders are replaced in their escaped form with the data-escaped
                    // owner and repo.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyOTPLocalVar);
                    tokenApiKeyOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyTokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyTokenLocalVar);
                    tokenApiKeyTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeySudoLocalVar2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar2);
                    tokenApiKeySudoLocalVar2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyTokenLocalVar2);
                    tokenApiKeyTokenLocalVar2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Fixed only after the final query token, so the URL carries every pair
                    // collected by then.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _contentTypes = new String[] {
        "application/json"
      };
                    String _accept = ClientUtils.SelectHeaderAccept(_contentTypes);
                    if (_accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, after its body has been read
                    // into a string and wrapped.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        RepoListPinnedPullRequestsApiResponse apiResponseLocalVar = new RepoListPinnedPullRequestsApiResponse(LoggerFactory.CreateLogger<RepoListPinnedPullRequestsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/pinned", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoListPinnedPullRequestsDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoListPinnedPullRequests(apiResponseLocalVar);

                        // A 429 reply calls BeginRateLimit on every token in the list and then
                        // returns the response normally.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Passes the template and the path as built so far, then the error event fires and
                // the exception is rethrown.
                OnErrorRepoListPinnedPullRequestsDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/pinned", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoListPinnedPullRequests(e);
                throw;
            }
        }

        /// <summary>
        /// owner and repo must not be null; each optional value is rejected only when it is set and
        /// holds null, so an option whose IsSet is false always passes. milestone, page and limit
        /// are not passed in, since their values are numbers and cannot be null.
        /// </summary>
        private void ValidateRepoListPullRequests(string owner, string repo, Option<string> baseBranch, Option<string> state, Option<string> sort, Option<List<long>> labels, Option<string> poster)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // baseBranch set to null throws here, while baseBranch left unset passes.
            if (baseBranch.IsSet && baseBranch.Value == null)
                throw new ArgumentNullException(nameof(baseBranch));

            if (state.IsSet && state.Value == null)
                throw new ArgumentNullException(nameof(state));

            if (sort.IsSet && sort.Value == null)
                throw new ArgumentNullException(nameof(sort));

            // A set but empty labels list passes, since only a null list is rejected.
            if (labels.IsSet && labels.Value == null)
                throw new ArgumentNullException(nameof(labels));

            if (poster.IsSet && poster.Value == null)
                throw new ArgumentNullException(nameof(poster));
        }

        /// <summary>
        /// Receives every request argument but logs only elapsed seconds, status code and path.
        /// </summary>
        private void AfterRepoListPullRequestsDefaultImplementation(IRepoListPullRequestsApiResponse apiResponseLocalVar, string owner, string repo, Option<string> baseBranch, Option<string> state, Option<string> sort, Option<long> milestone, Option<List<long>> labels, Option<string> poster, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Receives the template, built path and every argument, yet writes only the exception with
        /// a fixed message.
        /// </summary>
        private void OnErrorRepoListPullRequestsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<string> baseBranch, Option<string> state, Option<string> sort, Option<long> milestone, Option<List<long>> labels, Option<string> poster, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a repo&#39;s pull requests
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="baseBranch">Filter by target base branch of the pull request (optional)</param>
        /// <param name="state">State of pull request (optional, default to open)</param>
        /// <param name="sort">Type of sort (optional)</param>
        /// <param name="milestone">ID of the milestone (optional)</param>
        /// <param name="labels">Label IDs (optional, default to new List&lt;long&gt;())</param>
        /// <param name="poster">Filter by pull request author (optional)</param>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoListPullRequestsApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoListPullRequestsApiResponse> RepoListPullRequestsOrDefaultAsync(string owner, string repo, Option<string> baseBranch = default, Option<string> state = default, Option<string> sort = default, Option<long> milestone = default, Option<List<long>> labels = default, Option<string> poster = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Forwards every argument unchanged and maps any exception, including validation and
            // cancellation failures, to null after the inner call has logged it and raised its
            // error event.
            try
            {
                return await RepoListPullRequestsAsync(owner, repo, baseBranch, state, sort, milestone, labels, poster, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null here means the call threw; non-success statuses still arrive as response
                // objects.
                return null;
            }
        }
    }
}
