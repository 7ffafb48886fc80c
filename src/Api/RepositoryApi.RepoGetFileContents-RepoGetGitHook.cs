/*
 * Builds, authenticates and sends HTTP requests for repository file-content and Git hook
 * endpoints, and wraps each reply in a typed response object. The three request methods follow one
 * path: validate arguments, fill a UriBuilder from HttpClient.BaseAddress and a path template, add
 * query parameters, apply API-key and basic tokens from the providers, set Accept (and
 * Content-Type for the POST), then send. After the reply they log, raise the matching Events
 * callback and call BeginRateLimit on every token used if the server answered 429. Failures are
 * logged, passed to the error event and rethrown, while the *OrDefaultAsync wrappers turn any
 * exception into a null result.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;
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
        /// Gets the file or symlink at the a particular path at the commit and location given by the query strings.
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <param name="varRef">The name of the commit/branch/tag. Default to the repository’s default branch. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>!</returns>
        public async Task<IRepoGetFileContentsApiResponse> RepoGetFileContentsAsync(string owner, string repo, string body, Option<string> varRef = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report whatever path was built
            // before a failure; if validation throws first, the path passed to the error hook is
            // the builder's default.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Runs before any URI or token work, so a bad argument fails fast and reaches the
                // catch block, where it is logged, raised as an error event and rethrown.
                ValidateRepoGetFileContents(owner, repo, body, varRef);

                // The request message is disposed when this block ends, after the response has
                // been read and wrapped.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from BaseAddress; any base path is
                    // handled separately on the next lines so it can be prefixed to the endpoint
                    // template.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/file-contents" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/file-contents";
                    // Setting UriBuilder.Path percent-encodes the braces, so the placeholders must
                    // be searched for in their escaped %7B...%7D form; EscapeDataString keeps a
                    // value such as "my org" from breaking the path by turning it into "my%20org".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // An empty parse yields a writable collection whose ToString emits a
                    // URL-encoded query string, which is why it is used rather than concatenating
                    // text by hand.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // In this GET call the body argument travels as a "body" query parameter,
                    // because a GET request here carries no content.
                    parseQueryStringLocalVar["body"] = ClientUtils.ParameterToString(body);
                    // ref is only added when the caller set the option, so an unset ref leaves the
                    // server to choose the default branch.
                    if (varRef.IsSet)
                    {
                        parseQueryStringLocalVar["ref"] = ClientUtils.ParameterToString(varRef.Value);
                    }

                    // Written now so the query already holds body and ref before the
                    // query-parameter tokens below add their own entries.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Every token fetched for this request is kept here so that a 429 reply can
                    // put all of them into rate limiting together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Header tokens are applied directly to the request message; their order only
                    // matters in that each await must finish before the next token is fetched.
                    ApiKeyToken apiKeyOtpHeaderToken = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyOtpHeaderToken);
                    apiKeyOtpHeaderToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyAuthorizationHeaderToken = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyAuthorizationHeaderToken);
                    apiKeyAuthorizationHeaderToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeySudoHeaderToken = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeySudoHeaderToken);
                    apiKeySudoHeaderToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyAccessTokenQueryParamToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyAccessTokenQueryParamToken);
                    // Query tokens receive the builder and the collection, and the Query is
                    // rewritten after each one so any parameter a token put into the collection
                    // reaches the URI.
                    apiKeyAccessTokenQueryParamToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeySudoQueryParamToken = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeySudoQueryParamToken);
                    apiKeySudoQueryParamToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenQueryParamToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenQueryParamToken);
                    apiKeyTokenQueryParamToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // RequestUri is fixed only after all query tokens have had their turn;
                    // assigning it earlier would drop their parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token goes into a header, so it can be applied after the URI is
                    // final.
                    BasicToken basicToken0 = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken0);
                    basicToken0.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // to determine the Accept header
                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    // The Accept header is only added when a value is selected; a null selection
                    // sends the request with no Accept header.
                    String localVarAccept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (localVarAccept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(localVarAccept));
                    }
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken just before sending so that, together with the response's
                    // DownloadedAt, it measures the round trip that the logging hook reports.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed at the end of this block, so its body is
                    // read into a string first and the wrapper is built while the message is still
                    // open.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path template, not the filled-in path, is handed to the response
                        // along with the serializer options used for this client.
                        RepoGetFileContentsApiResponse apiResponseLocalVar = new RepoGetFileContentsApiResponse(LoggerFactory.CreateLogger<RepoGetFileContentsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/file-contents", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging happens before the event is raised, so the log entry exists even
                        // if an event handler throws.
                        AfterRepoGetFileContentsDefaultImplementation(apiResponseLocalVar, owner, repo, body, varRef);

                        // This call is inside the try, so an exception from a subscriber is logged
                        // as a request error, raised as an error event and rethrown.
                        Events.ExecuteOnRepoGetFileContents(apiResponseLocalVar);

                        // On 429 every token used by this request, header, query and basic alike,
                        // starts its rate limit; the response is still returned to the caller
                        // rather than thrown.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
                // Receives both the template and the partly or fully built path, so a failure can
                // be tied to the concrete URL even when it happened mid-build.
                OnErrorRepoGetFileContentsDefaultImplementation(e, "/repos/{owner}/{repo}/file-contents", uriBuilderLocalVar.Path, owner, repo, body, varRef);

                Events.ExecuteOnErrorRepoGetFileContents(e);

                // A bare throw rethrows the same exception with its stack trace intact, after
                // logging and the error event have run.
                throw;
            }
        }

        /// <summary>
        /// Same null checks as the GET variant's validation, but body here is a typed options
        /// object sent as the request content.
        /// </summary>
        private void ValidateRepoGetFileContentsPost(string owner, string repo, GetFilesOptions body, Option<string> varRef)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body == null)
                throw new ArgumentNullException(nameof(body));

            // An unset ref is allowed, but a ref that was set to null is rejected, since it would
            // otherwise become an empty query value.
            if (varRef.IsSet && varRef.Value == null)
                throw new ArgumentNullException(nameof(varRef));
        }

        /// <summary>
        /// Logs the elapsed seconds left-aligned in nine characters, the status code and the path;
        /// e.g. RequestedAt 10:00:00.000 and DownloadedAt 10:00:01.250 give 1.25.
        /// </summary>
        private void AfterRepoGetFileContentsPostDefaultImplementation(IRepoGetFileContentsPostApiResponse apiResponseLocalVar, string owner, string repo, GetFilesOptions body, Option<string> varRef)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Only the exception is logged; the template, path and arguments are received but not
        /// written to the log.
        /// </summary>
        private void OnErrorRepoGetFileContentsPostDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, GetFilesOptions body, Option<string> varRef)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Wrapper for <see cref="RepoGetFileContentsPostAsync"/>.<br /> 
        /// This wrapper returns null instead of throwing an exception.
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <param name="varRef">The name of the commit/branch/tag. Default to the repository’s default branch. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="IApiResponse"/>! Returns null if an exception occurs!</returns>
        public async Task<IRepoGetFileContentsPostApiResponse> RepoGetFileContentsPostOrDefaultAsync(string owner, string repo, GetFilesOptions body, Option<string> varRef = default, CancellationToken cancellationToken = default)
        {
            // Every exception, including argument validation failures and cancellation, becomes a
            // null result, so callers cannot tell a bad argument from a network failure.
            try
            {
                return await RepoGetFileContentsPostAsync(owner, repo, body, varRef, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // The caught exception is dropped here, although the inner call has already logged
                // it and raised its error event before rethrowing.
                return null;
            }
        }

        /// <summary>
        /// Gets a list of file summaries or a singular file object at a particular ref. 
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <param name="varRef">The name of the commit/branch/tag. Default to the repository’s default branch. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>!</returns>
        public async Task<IRepoGetFileContentsPostApiResponse> RepoGetFileContentsPostAsync(string owner, string repo, GetFilesOptions body, Option<string> varRef = default, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoGetFileContentsPost(owner, repo, body, varRef);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same path construction as the GET file-contents call; the two methods target
                    // one URL and differ in HTTP method and in how body is sent.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/file-contents" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/file-contents";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // Unlike the GET variant there is no "body" query parameter; only ref, when
                    // set, goes into the query.
                    if (varRef.IsSet)
                    {
                        parseQueryStringLocalVar["ref"] = ClientUtils.ParameterToString(varRef.Value);
                    }

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // A Stream is sent as raw stream content; any other body is serialized to JSON
                    // with the client's serializer options and sent as string content.
                    httpRequestMessageLocalVar.Content = (body as object) is System.IO.Stream stream
                            ? httpRequestMessageLocalVar.Content = new StreamContent(stream)
                            : httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));
                    // Token handling matches the GET call exactly: three header keys, three query
                    // keys with the Query rewritten after each, then the basic token.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken apiKeyOtpHeaderToken = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyOtpHeaderToken);
                    apiKeyOtpHeaderToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyAuthorizationHeaderToken = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyAuthorizationHeaderToken);
                    apiKeyAuthorizationHeaderToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeySudoHeaderToken = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeySudoHeaderToken);
                    apiKeySudoHeaderToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyAccessTokenQueryParamToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyAccessTokenQueryParamToken);
                    apiKeyAccessTokenQueryParamToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeySudoQueryParamToken = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeySudoQueryParamToken);
                    apiKeySudoQueryParamToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenQueryParamToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenQueryParamToken);
                    apiKeyTokenQueryParamToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicToken0 = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken0);
                    basicToken0.UseInHeader(httpRequestMessageLocalVar, String.Empty);
                    String[] _contentTypes = new String[] {
                        "application/json",
                        "text/plain"
                    };

                    // StringContent starts with a text/plain UTF-8 content type, and that is
                    // replaced by whichever of the two candidates the selector returns; a null
                    // choice leaves the content's own type.
                    string localVarContentType = ClientUtils.SelectHeaderContentType(_contentTypes);
                    // The Content null check guards the header write, as a content object must
                    // exist before its headers can be set.
                    if (localVarContentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(localVarContentType);

                    // to determine the Accept header
                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    String localVarAccept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (localVarAccept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(localVarAccept));
                    }
                    // POST is set last; the rest of the pipeline after this point is identical to
                    // the GET call.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        RepoGetFileContentsPostApiResponse apiResponseLocalVar = new RepoGetFileContentsPostApiResponse(LoggerFactory.CreateLogger<RepoGetFileContentsPostApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/file-contents", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoGetFileContentsPostDefaultImplementation(apiResponseLocalVar, owner, repo, body, varRef);

                        Events.ExecuteOnRepoGetFileContentsPost(apiResponseLocalVar);

                        // A 429 on the POST rate-limits the same set of tokens that the GET call
                        // would.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
                // Uses the POST-specific error hook and event, so handlers can tell which of the
                // two file-content calls failed.
                OnErrorRepoGetFileContentsPostDefaultImplementation(e, "/repos/{owner}/{repo}/file-contents", uriBuilderLocalVar.Path, owner, repo, body, varRef);

                Events.ExecuteOnErrorRepoGetFileContentsPost(e);

                throw;
            }
        }

        /// <summary>
        /// id is a string for this endpoint, so it needs its own null check in addition to owner
        /// and repo.
        /// </summary>
        private void ValidateRepoGetGitHook(string owner, string repo, string id)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (id == null)
                throw new ArgumentNullException(nameof(id));
        }

        /// <summary>
        /// Same elapsed-time log line as the other after-hooks; owner, repo and id are received but
        /// not logged.
        /// </summary>
        private void AfterRepoGetGitHookDefaultImplementation(IRepoGetGitHookApiResponse apiResponseLocalVar, string owner, string repo, string id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception, with the same fixed message as the other error hooks.
        /// </summary>
        private void OnErrorRepoGetGitHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Wrapper for <see cref="RepoGetGitHookAsync"/>.<br /> 
        /// This wrapper returns null instead of throwing an exception.
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="IApiResponse"/>! Returns null if an exception occurs!</returns>
        public async Task<IRepoGetGitHookApiResponse> RepoGetGitHookOrDefaultAsync(string owner, string repo, string id, CancellationToken cancellationToken = default)
        {
            // Any exception from the inner call, including ArgumentNullException for a null id, is
            // turned into a null result here.
            try
            {
                return await RepoGetGitHookAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Get a Git hook
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>!</returns>
        public async Task<IRepoGetGitHookApiResponse> RepoGetGitHookAsync(string owner, string repo, string id, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoGetGitHook(owner, repo, id);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The base-path prefixing rule is the same as for file contents, with a third
                    // {id} placeholder in the template.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/hooks/git/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/hooks/git/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The hook id is escaped like the other segments, so an id containing "/"
                    // becomes %2F and stays within one path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // No endpoint parameters go into the query; it starts empty and only the query
                    // tokens below can add to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken apiKeyOtpHeaderToken = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyOtpHeaderToken);
                    apiKeyOtpHeaderToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyAuthorizationHeaderToken = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyAuthorizationHeaderToken);
                    apiKeyAuthorizationHeaderToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeySudoHeaderToken = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeySudoHeaderToken);
                    apiKeySudoHeaderToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyAccessTokenQueryParamToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyAccessTokenQueryParamToken);
                    apiKeyAccessTokenQueryParamToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeySudoQueryParamToken = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeySudoQueryParamToken);
                    apiKeySudoQueryParamToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenQueryParamToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenQueryParamToken);
                    apiKeyTokenQueryParamToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // With no other query values, the final URI's query holds only what the three
                    // query tokens added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicToken0 = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken0);
                    basicToken0.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // to determine the Accept header
                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    String localVarAccept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (localVarAccept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(localVarAccept));
                    }
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The hook template with its {id} placeholder is passed along, so all hook
                        // lookups share one template.
                        RepoGetGitHookApiResponse apiResponseLocalVar = new RepoGetGitHookApiResponse(LoggerFactory.CreateLogger<RepoGetGitHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/hooks/git/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoGetGitHookDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        Events.ExecuteOnRepoGetGitHook(apiResponseLocalVar);

                        // Rate limiting is triggered by status alone; the tokens are not removed
                        // from the list, and the response is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
                // The error hook receives the hook template and the path as built so far, which
                // includes the escaped id if the failure came after path construction.
                OnErrorRepoGetGitHookDefaultImplementation(e, "/repos/{owner}/{repo}/hooks/git/{id}", uriBuilderLocalVar.Path, owner, repo, id);

                Events.ExecuteOnErrorRepoGetGitHook(e);

                throw;
            }
        }

        /// <summary>
        /// id is a long for this endpoint and cannot be null, so only owner and repo are checked.
        /// </summary>
        private void ValidateRepoGetHook(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// The same log line as the other after-hooks, taking the numeric hook id in its signature.
        /// </summary>
        private void AfterRepoGetHookDefaultImplementation(IRepoGetHookApiResponse apiResponseLocalVar, string owner, string repo, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// The numeric id is received but not logged, like the arguments of the other error hooks.
        /// </summary>
        private void OnErrorRepoGetHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Wrapper for <see cref="RepoGetHookAsync"/>.<br /> 
        /// This wrapper returns null instead of throwing an exception.
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="IApiResponse"/>! Returns null if an exception occurs!</returns>
        public async Task<IRepoGetHookApiResponse> RepoGetHookOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default)
        {
            try
            {
                // Any exception thrown by RepoGetHookAsync, including cancellation, yields null
                // instead of reaching the caller.
                return await RepoGetHookAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
