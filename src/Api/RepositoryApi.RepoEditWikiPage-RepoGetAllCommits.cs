/*
 * Part of RepositoryApi that wraps three repository endpoints in HTTP calls: PATCH for a wiki
 * page, GET for a repository, and GET for its commit list with optional filters. It also holds the
 * validation, logging and null-returning helpers for the archive endpoint. Each async method takes
 * the same path: validate arguments, build the URI from HttpClient.BaseAddress and a path
 * template, attach credentials from ApiKeyProvider and BasicTokenProvider, send, and wrap the
 * result in a typed response. On success it logs, raises the matching Events callback, and marks
 * every token used for rate limiting on a 429. On failure it logs, raises the error event and
 * rethrows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Primitives;
using Polly;
using Polly.Timeout;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

#nullable enable

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <inheritdoc/>
        public async Task<IRepoEditWikiPageApiResponse> RepoEditWikiPageAsync(string owner, string repo, string pageName, Option<CreateWikiPageOptions?> body = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report
            // uriBuilderLocalVar.Path. If validation throws before the path is built, the reported
            // path is the builder's default one, not the endpoint path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // Every failure in this block reaches the catch below: validation, token lookup,
            // serialization, sending and reading. That covers cancellation of the token as well.
            try
            {
                // parameter validation
                ValidateRepoEditWikiPage(owner, repo, pageName, body);
                // The request message is disposed once the response has been wrapped and returned,
                // or once an exception leaves the block.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base address with path /api/v1 gives
                    // "/api/v1/repos/{owner}/{repo}/wiki/page/{pageName}", while a root base
                    // address gives the bare template. UriBuilder escapes the braces when Path is
                    // set, which is why the replacements below look for "%7Bowner%7D" rather than
                    // "{owner}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/wiki/page/{pageName}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/wiki/page/{pageName}";
                    // Each placeholder is replaced with the value passed through
                    // Uri.EscapeDataString, so reserved characters in a name are percent-encoded
                    // rather than read as path syntax.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7BpageName%7D", Uri.EscapeDataString(pageName.ToString()));
                    // An empty query collection; here it only receives the query-string
                    // credentials added below, and its ToString output becomes the URI query.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // Content is attached only when the caller set the option. A body that is a
                    // Stream is sent as-is; anything else is serialized to JSON with the shared
                    // serializer options. An unset body leaves Content null, which also skips the
                    // content-type step below.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                        ? new StreamContent((System.IO.Stream)(object)body.Value!)
                        : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Collects every credential fetched for this request so that all of them can
                    // be put into rate limiting together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The tokens are fetched in a fixed order and the cancellation token is passed
                    // to each lookup. The first three are written into request headers by the
                    // token itself.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                    apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                    apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // The next three credentials go into the query string rather than headers.
                    // UseInQuery receives the shared collection and builder.
                    ApiKeyToken apiKeyTokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_tokenLocalVar);
                    apiKeyTokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The query is reassigned after each query token so that the builder always
                    // matches the collection. RequestUri is taken from the builder only after the
                    // last of them.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudoLocalVar);
                    apiKeyTokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentokenLocalVar);
                    apiKeyTokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The request URI is fixed here. Any query change made to the builder after
                    // this line would not reach the request, so every query credential must be
                    // added first.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic credential is fetched with an empty name and written as a header.
                    // This happens after RequestUri is set because it does not touch the query.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    // The content type is chosen from the declared media types, here JSON only.
                    String localVarContentType = ClientUtils.SelectHeaderContentType(new String[] { 
                        "application/json"
                     });
                    // The header is set only when both a content type was chosen and a body
                    // exists. Without a body there is no Content object to carry it.
                    if (localVarContentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(localVarContentType);

                    // make the HTTP request
                    String localVarAccept = ClientUtils.SelectHeaderAccept(new String[] {
                        "application/json",
                        "text/html"
                     });
                    // The Accept header lists the response types the endpoint declares, via
                    // ClientUtils.SelectHeaderAccept, and is added only when that returns a value.
                    if (localVarAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(localVarAccept));
                    // PATCH is built from the method name, since HttpMethod has no static PATCH
                    // member on every target.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");
                    // Captured in UTC just before sending. It is the start point for the elapsed
                    // time that the After hook logs.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, after its body has been
                    // copied into a string.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string here so the typed response can keep
                        // it after the HttpResponseMessage is disposed. This read does not take
                        // the cancellation token.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object gets the path template, not the resolved path,
                        // together with the request time and serializer options used to interpret
                        // the content.
                        var apiResponseLocalVar = new RepoEditWikiPageApiResponse(LoggerFactory.CreateLogger<RepoEditWikiPageApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/wiki/page/{pageName}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default After hook only writes an information log line; it runs
                        // before external listeners see the response.
                        AfterRepoEditWikiPageDefaultImplementation(apiResponseLocalVar, owner, repo, pageName, body);

                        // Listeners registered on Events are notified with the same response
                        // object that is returned to the caller.
                        Events.ExecuteOnRepoEditWikiPage(apiResponseLocalVar);

                        // A 429 status puts every credential used for this request into rate
                        // limiting; the response is still returned normally rather than thrown.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            tokenBaseLocalVars.ForEach(i => i.BeginRateLimit());

                        // Non-success status codes other than 429 are returned like successes;
                        // only exceptions take the error path.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives both the path template and whatever path the builder
                // held when the exception occurred.
                OnErrorRepoEditWikiPageDefaultImplementation(e, "/repos/{owner}/{repo}/wiki/page/{pageName}", uriBuilderLocalVar.Path, owner, repo, pageName, body);
                Events.ExecuteOnErrorRepoEditWikiPage(e);
                // The bare throw keeps the original exception and stack trace after logging and
                // event notification.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void ValidateRepoGet(string owner, string repo)
        {
            // Only null is rejected; empty strings pass and are substituted into the path as they
            // are.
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
        private void AfterRepoGetDefaultImplementation(IRepoGetApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Logs the seconds between RequestedAt and DownloadedAt with the status code and path;
            // the owner and repo arguments are not used.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void OnErrorRepoGetDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Called only from RepoGetAsync's catch block; it logs the exception, and the path and
            // argument parameters are not used in the message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc/>
        public async Task<IRepoGetApiResponse?> RepoGetOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // RepoGetAsync has already logged the failure and raised its error event before this
            // wrapper sees the exception.
            try
            {
                return await RepoGetAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception _)
            {
                // Any exception becomes null, including ArgumentNullException from validation and
                // cancellation, so a null result does not say which failure occurred.
                return null;
            }
        }

        /// <inheritdoc/>
        public async Task<IRepoGetApiResponse> RepoGetAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch can report the path reached before the failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // parameter validation
                ValidateRepoGet(owner, repo);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same template joining as the wiki call: a base path of /api/v1 gives
                    // "/api/v1/repos/{owner}/{repo}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}";
                    // owner and repo were checked for null by ValidateRepoGet above, so ToString
                    // here cannot see a null.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // No query filters exist for this endpoint, so the collection receives only
                    // the credentials added below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // Every token fetched below is kept so a 429 can rate-limit all of them at
                    // once.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                    apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                    apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // The three query-string credentials follow the header credentials; after each
                    // one the builder's Query is rebuilt from the collection.
                    ApiKeyToken apiKeyTokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_tokenLocalVar);
                    apiKeyTokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudoLocalVar);
                    apiKeyTokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentokenLocalVar);
                    apiKeyTokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is frozen only after all query credentials are present.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic credential uses an empty name and only adds a header, so it can
                    // follow the URI assignment.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // make the HTTP request
                    String localVarAccept = ClientUtils.SelectHeaderAccept(new String[] {
                        "application/json"
                     });
                    if (localVarAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(localVarAccept));
                    // GET with no Content, so no content-type header is set for this call.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    // Taken immediately before SendAsync, so the logged elapsed time includes the
                    // send and the header wait.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is buffered as a string before the response is disposed at the
                        // end of this block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The typed response is built from the template "/repos/{owner}/{repo}",
                        // not the resolved path.
                        var apiResponseLocalVar = new RepoGetApiResponse(LoggerFactory.CreateLogger<RepoGetApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoGetDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoGet(apiResponseLocalVar);

                        // On 429 each collected credential begins its rate limit, and the response
                        // is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            tokenBaseLocalVars.ForEach(i => i.BeginRateLimit());

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook logs the exception; the event below notifies listeners before the
                // exception is rethrown unchanged.
                OnErrorRepoGetDefaultImplementation(e, "/repos/{owner}/{repo}", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoGet(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha"></param>
        /// <param name="path"></param>
        /// <param name="not"></param>
        private void ValidateRepoGetAllCommits(string owner, string repo, Option<string?> sha, Option<string?> path, Option<string?> not)
        {
            // owner and repo are required and are rejected when null.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An optional string is rejected only when it was explicitly set to null; an unset
            // option passes and adds no query key.
            if (sha.IsSet && sha.Value == null)
                throw new ArgumentNullException(nameof(sha));

            if (path.IsSet && path.Value == null)
                throw new ArgumentNullException(nameof(path));

            // The bool and int options are not checked here, since they cannot hold null.
            if (not.IsSet && not.Value == null)
                throw new ArgumentNullException(nameof(not));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha"></param>
        /// <param name="path"></param>
        /// <param name="stat"></param>
        /// <param name="verification"></param>
        /// <param name="files"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        /// <param name="not"></param>
        private void AfterRepoGetAllCommitsDefaultImplementation(IRepoGetAllCommitsApiResponse apiResponseLocalVar, string owner, string repo, Option<string?> sha, Option<string?> path, Option<bool> stat, Option<bool> verification, Option<bool> files, Option<int> page, Option<int> limit, Option<string?> not)
        {
            // Logs elapsed seconds, status code and path; the filter arguments are passed in but
            // not used.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha"></param>
        /// <param name="path"></param>
        /// <param name="stat"></param>
        /// <param name="verification"></param>
        /// <param name="files"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        /// <param name="not"></param>
        private void OnErrorRepoGetAllCommitsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<string?> sha, Option<string?> path, Option<bool> stat, Option<bool> verification, Option<bool> files, Option<int> page, Option<int> limit, Option<string?> not)
        {
            // Only the exception is logged; the path and filter arguments are not part of the
            // message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc/>
        public async Task<IRepoGetAllCommitsApiResponse?> RepoGetAllCommitsOrDefaultAsync(string owner, string repo, Option<string?> sha = default, Option<string?> path = default, Option<bool> stat = default, Option<bool> verification = default, Option<bool> files = default, Option<int> page = default, Option<int> limit = default, Option<string?> not = default, CancellationToken cancellationToken = default)
        {
            // Forwards every filter unchanged, so the request and its logging are the same as
            // calling RepoGetAllCommitsAsync directly.
            try
            {
                return await RepoGetAllCommitsAsync(owner, repo, sha, path, stat, verification, files, page, limit, not, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception _)
            {
                // Any failure, from validation through cancellation, is turned into null after the
                // inner call has already logged it and raised its error event.
                return null;
            }
        }

        /// <inheritdoc/>
        public async Task<IRepoGetAllCommitsApiResponse> RepoGetAllCommitsAsync(string owner, string repo, Option<string?> sha = default, Option<string?> path = default, Option<bool> stat = default, Option<bool> verification = default, Option<bool> files = default, Option<int> page = default, Option<int> limit = default, Option<string?> not = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook can report the path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // parameter validation
                ValidateRepoGetAllCommits(owner, repo, sha, path, not);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base path of /api/v1 yields "/api/v1/repos/{owner}/{repo}/commits"; a root
                    // base address yields the template alone.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/commits" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/commits";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // This collection carries the commit filters first and then the query
                    // credentials, and one ToString of it becomes the URI query.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // Each filter is added only when its option is set, converted by
                    // ClientUtils.ParameterToString. For example, with only page=2 and limit=10
                    // set, the query holds just the page and limit keys.
                    if (sha.IsSet)
                        parseQueryStringLocalVar["sha"] = ClientUtils.ParameterToString(sha.Value, "o");

                    if (path.IsSet)
                        parseQueryStringLocalVar["path"] = ClientUtils.ParameterToString(path.Value, "o");

                    // The bool filters follow the same rule: an unset option adds no key, while an
                    // explicit false is still sent.
                    if (stat.IsSet)
                        parseQueryStringLocalVar["stat"] = ClientUtils.ParameterToString(stat.Value, "o");

                    if (verification.IsSet)
                        parseQueryStringLocalVar["verification"] = ClientUtils.ParameterToString(verification.Value, "o");

                    if (files.IsSet)
                        parseQueryStringLocalVar["files"] = ClientUtils.ParameterToString(files.Value, "o");

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // Setting the indexer replaces any earlier value for the same key, so each
                    // filter appears at most once.
                    if (not.IsSet)
                        parseQueryStringLocalVar["not"] = ClientUtils.ParameterToString(not.Value, "o");

                    // The filters are written into the builder before any credentials, and each
                    // credential step below rebuilds Query from the same collection, so the
                    // filters are kept.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // All credentials fetched below are collected so that a 429 response can
                    // rate-limit each of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                    apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                    apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_tokenLocalVar);
                    // Query credentials are added to the same collection as the filters, and the
                    // builder's query is refreshed after each.
                    apiKeyTokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudoLocalVar);
                    apiKeyTokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentokenLocalVar);
                    apiKeyTokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The request URI is taken only after both filters and query credentials are
                    // in the collection.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic credential adds only a header, so it comes after the URI is fixed.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // make the HTTP request
                    String localVarAccept = ClientUtils.SelectHeaderAccept(new String[] {
                        "application/json"
                     });
                    if (localVarAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(localVarAccept));
                    // Plain GET; no body is set, so no content type is chosen for this call.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    // Request start time in UTC, used with the response's download time for the
                    // logged duration.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is copied to a string so the typed response can still expose it
                        // after disposal of the HttpResponseMessage.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built with the "/repos/{owner}/{repo}/commits" template and the shared
                        // serializer options.
                        var apiResponseLocalVar = new RepoGetAllCommitsApiResponse(LoggerFactory.CreateLogger<RepoGetAllCommitsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/commits", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoGetAllCommitsDefaultImplementation(apiResponseLocalVar, owner, repo, sha, path, stat, verification, files, page, limit, not);

                        Events.ExecuteOnRepoGetAllCommits(apiResponseLocalVar);

                        // A 429 puts every credential used for this request into rate limiting;
                        // other status codes pass through untouched.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            tokenBaseLocalVars.ForEach(i => i.BeginRateLimit());

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives the template, the path reached so far and all filter
                // arguments, though by default it only logs the exception.
                OnErrorRepoGetAllCommitsDefaultImplementation(e, "/repos/{owner}/{repo}/commits", uriBuilderLocalVar.Path, owner, repo, sha, path, stat, verification, files, page, limit, not);
                Events.ExecuteOnErrorRepoGetAllCommits(e);
                // Rethrown unchanged, so callers of this method see the original exception; the
                // OrDefault wrapper turns it into null.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="archive"></param>
        private void ValidateRepoGetArchive(string owner, string repo, string archive)
        {
            // All three arguments are required; null in any of them throws before a request is
            // built.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (archive == null)
                throw new ArgumentNullException(nameof(archive));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="archive"></param>
        private void AfterRepoGetArchiveDefaultImplementation(IRepoGetArchiveApiResponse apiResponseLocalVar, string owner, string repo, string archive)
        {
            // Logs elapsed seconds between request and download, status code and path for the
            // archive call; the archive name is not used in the message.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="archive"></param>
        private void OnErrorRepoGetArchiveDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string archive)
        {
            // Logs only the exception; the path and argument parameters are available to the hook
            // but not used.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc/>
        public async Task<IRepoGetArchiveApiResponse?> RepoGetArchiveOrDefaultAsync(string owner, string repo, string archive, CancellationToken cancellationToken = default)
        {
            // Delegates to RepoGetArchiveAsync with the same arguments and cancellation token.
            try
            {
                return await RepoGetArchiveAsync(owner, repo, archive, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception _)
            {
                // Every exception, including validation and cancellation failures, is returned as
                // null instead of being thrown.
                return null;
            }
        }
    }
}
