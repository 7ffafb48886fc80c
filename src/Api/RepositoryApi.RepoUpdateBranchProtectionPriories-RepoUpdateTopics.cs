/*
 * Sends three repository write requests through the shared HttpClient: a POST of a branch
 * protection priority body, a PUT of new file contents, and a POST that updates a pull request. It
 * also adds validation, logging and null-returning wrappers around these requests and around a
 * topics update. Each sending method runs the same pipeline. It validates the arguments, builds
 * the URI from the client's base address plus a path template, attaches any body, and fetches six
 * API key tokens and one basic token, placing each in a header or the query. It then sends the
 * request, wraps the reply in an endpoint-specific response object, logs it and raises an event,
 * and tells every token to begin rate limiting when the server answers 429. Any failure in that
 * pipeline is logged, raised through the error event and rethrown, while the OrDefault methods
 * turn any exception from the matching async method into a null result.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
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
        /// Change branch priorities
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>of <see cref="RepoUpdateBranchProtectionPrioriesApiResponse"/></returns>
        public async Task<IRepoUpdateBranchProtectionPrioriesApiResponse> RepoUpdateBranchProtectionPrioriesAsync(string owner, string repo, Option<UpdateBranchProtectionPriories?> body = default, CancellationToken cancellationToken = default)
        {
            // Created before the try block so the catch handler can still read its Path. If
            // validation throws, the builder has not yet been given the endpoint path, and the
            // error hook receives whatever default path a new UriBuilder holds.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Argument checks run inside the try. A null owner or repo is therefore logged and
                // raised through the error event before the ArgumentNullException is rethrown to
                // the caller.
                ValidateRepoUpdateBranchProtectionPriories(owner, repo, body);

                // Disposing the request message at the end of this block also disposes its
                // Content, including a caller-supplied stream that was wrapped in StreamContent.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    #region Set UriBuilder properties
                    // Only scheme, host and port come from BaseAddress. The base path is merged
                    // into Path on the next lines, and any query string on the base address is not
                    // copied into the builder.
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/branch_protections/priority" : this.HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branch_protections/priority";
                    // The Path setter percent-encodes the template braces, so the placeholders are
                    // looked up as %7Bowner%7D rather than {owner}. Each value goes through
                    // Uri.EscapeDataString, so characters such as spaces are percent-encoded
                    // instead of breaking the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    #endregion Set UriBuilder properties

                    #region Set HttpMethod properties
                    // This endpoint is called with POST; the body attached below is optional.
                    httpRequestMessageLocalVar.Method =  new HttpMethod("POST");
                    #endregion Set HttpMethod properties

                    // ParseQueryString on an empty string yields an empty, writable name/value
                    // collection whose ToString renders URL-encoded name=value pairs. It
                    // accumulates every query entry the tokens add. The body set right after it is
                    // attached only when the Option is set; otherwise the request has no content.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    #region Set HttpContent body properties

                    // We can't know if the content that was sent is supposed to be a stream or a string, so we have to check.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    #endregion Set HttpContent body properties

                    #region Set HttpHeaders properties

                    // Every token fetched for this request is collected here, whether it ends up
                    // in a header or in the query. A 429 reply can then put all of them into rate
                    // limiting together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each token is requested from the provider by name with the caller's
                    // cancellation token, and it is added to the list before UseInHeader writes it
                    // onto the request message.
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);

                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);

                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    // The header key Sudo and the query key sudo further down are separate names,
                    // requested from the provider in two separate calls.
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);

                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    #endregion Set HttpHeaders properties

                    #region Set HttpQueryString properties

                    // Query tokens write into the shared collection and also receive the builder.
                    // Query is therefore reassigned from the collection after each one, so the
                    // builder always holds every entry added so far.
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);

                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);

                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The third and last query token; after it the collection is complete for this
                    // request.
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);

                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is fixed only after all three query tokens have been applied.
                    // Anything added to the collection after this line would not reach the server.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    #endregion Set HttpQueryString properties

                    // The basic token is applied after RequestUri is set because it writes a
                    // header rather than query entries. It still joins the list so that a 429 also
                    // rate-limits it.
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);

                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    string? httpContentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] {
                        "application/json"
                    });
                    // A Content-Type is attached only when a body exists, so an omitted body means
                    // the request carries neither content nor content type. When set, this
                    // assignment replaces whatever media type StringContent or StreamContent had
                    // chosen.
                    if (httpContentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(httpContentTypeLocalVar);
                    // Captured in UTC immediately before sending. The after-hook logs DownloadedAt
                    // minus this value, in seconds, as the request's duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // SendAsync uses the default completion option, so the response body is
                    // buffered before this await completes. The response message is disposed when
                    // the block exits.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read as a string for every status code, so error replies
                        // reach the response object just as successful ones do.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The response object gets the unexpanded path template rather than the
                        // concrete path, together with the request time and the shared serializer
                        // options.
                        RepoUpdateBranchProtectionPrioriesApiResponse apiResponseLocalVar = new RepoUpdateBranchProtectionPrioriesApiResponse(LoggerFactory.CreateLogger<RepoUpdateBranchProtectionPrioriesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/branch_protections/priority", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the success event, and both run for every status
                        // code, including 4xx and 5xx. An exception thrown by either one lands in
                        // the catch below.
                        AfterRepoUpdateBranchProtectionPrioriesDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoUpdateBranchProtectionPriories(apiResponseLocalVar);

                        // On 429, every token used for this request is told to begin rate
                        // limiting: header, query and basic alike. The response is still returned
                        // normally rather than thrown.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // The error hook receives both the template and the builder's current Path, which
                // shows how far URI building had got when the failure happened.
                OnErrorRepoUpdateBranchProtectionPrioriesDefaultImplementation(e, "/repos/{owner}/{repo}/branch_protections/priority", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoUpdateBranchProtectionPriories(e);
                // A bare throw rethrows the original exception with its stack trace intact, after
                // logging and the error event have run.
                throw;
            }
        }

        /// <summary>
        /// Validate the request parameters
        /// </summary>
        private void ValidateRepoUpdateFile(string owner, string repo, string filepath, UpdateFileOptions body)
        {
            // All four arguments are required. The file update takes its body directly rather than
            // as an Option, so a null body is rejected outright instead of being treated as
            // omitted.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (filepath == null)
                throw new ArgumentNullException(nameof(filepath));

            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs the api response
        /// </summary>
        private void AfterRepoUpdateFileDefaultImplementation(IRepoUpdateFileApiResponse apiResponseLocalVar, string owner, string repo, string filepath, UpdateFileOptions body)
        {
            // Writes, at information level, the elapsed seconds between RequestedAt and
            // DownloadedAt, the status code and the response path. The request arguments are
            // accepted but not logged.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while sending the request
        /// </summary>
        private void OnErrorRepoUpdateFileDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, string filepath, UpdateFileOptions body)
        {
            // Only the exception and a fixed message are logged. The template, path and request
            // arguments passed in are not written.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Change an existing file in a repository
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="filepath">path of the file to update</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>of <see cref="IRepoUpdateFileApiResponse"/></returns>
        public async Task<IRepoUpdateFileApiResponse?> RepoUpdateFileOrDefaultAsync(string owner, string repo, string filepath, UpdateFileOptions body, CancellationToken cancellationToken = default)
        {
            // Delegates to RepoUpdateFileAsync and converts any exception into a null result,
            // whether it comes from validation, the HTTP call or cancellation. The inner method
            // has already logged the failure and raised its error event before it reaches here.
            try
            {
                return await RepoUpdateFileAsync(owner, repo, filepath, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The default for this nullable interface type is null, so callers must check the
                // result before using it.
                return default;
            }
        }

        /// <summary>
        /// Change an existing file in a repository
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="filepath">path of the file to update</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>of <see cref="RepoUpdateFileApiResponse"/></returns>
        public async Task<IRepoUpdateFileApiResponse> RepoUpdateFileAsync(string owner, string repo, string filepath, UpdateFileOptions body, CancellationToken cancellationToken = default)
        {
            // Follows the same pipeline as the priorities method, here for a PUT with a mandatory
            // body and an added Accept header.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoUpdateFile(owner, repo, filepath, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    #region Set UriBuilder properties

                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // With a root base address, owner acme, repo site and filepath index.html, the
                    // expanded path becomes /repos/acme/site/contents/index.html.
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/contents/{filepath}" : this.HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/contents/{filepath}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The whole filepath is escaped as one data string and fills a single
                    // placeholder. Reserved characters inside it are percent-encoded rather than
                    // read as path syntax.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bfilepath%7D", Uri.EscapeDataString(filepath.ToString()));
                    
                    #endregion Set UriBuilder properties
                    
                    #region Set HttpMethod properties

                    // Of the three requests built here, only this one uses PUT.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    #endregion Set HttpMethod properties
                    
                    // This endpoint has no query parameters of its own, so only the token
                    // providers add entries here. Because validation already rejected a null body,
                    // the content set next is always attached: a Stream is sent raw, and anything
                    // else is sent as serialized JSON.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    #region Set HttpContent body properties

                    // We can't know if the content that was sent is supposed to be a stream or a string, so we have to check.
                    httpRequestMessageLocalVar.Content = (body as object) is Stream stream
                        ? new StreamContent(stream)
                        : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));

                    #endregion Set HttpContent body properties

                    #region Set HttpHeaders properties

                    // The same six API key tokens and one basic token are gathered as in the
                    // priorities request, in the same order.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);

                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);

                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);

                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    #endregion Set HttpHeaders properties

                    #region Set HttpQueryString properties

                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);

                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);

                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);

                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, once the three query tokens have written into the
                    // collection.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    #endregion Set HttpQueryString properties

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);

                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    string? httpContentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] {
                        "application/json"
                    });
                    // Because the body is mandatory, Content always exists at this point, so the
                    // JSON content type is always applied.
                    if (httpContentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(httpContentTypeLocalVar);
                    // Of the three requests built here, only the file update adds an Accept
                    // header. If SelectHeaderAccept returns null, the request goes out without
                    // one.
                    string httpHeaderAcceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] {
                        "application/json"
                    });
                    if (httpHeaderAcceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAcceptLocalVar));
                    // Taken after all headers are set, so token lookups are not counted in the
                    // logged duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // Constructed as the concrete file response type and returned through the
                        // IRepoUpdateFileApiResponse interface.
                        RepoUpdateFileApiResponse apiResponseLocalVar = new RepoUpdateFileApiResponse(LoggerFactory.CreateLogger<RepoUpdateFileApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/contents/{filepath}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoUpdateFileDefaultImplementation(apiResponseLocalVar, owner, repo, filepath, body);

                        Events.ExecuteOnRepoUpdateFile(apiResponseLocalVar);

                        // A 429 reply marks every collected token for rate limiting, and the
                        // response is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // The hook receives every request argument, but the default implementation above
                // writes only the exception.
                OnErrorRepoUpdateFileDefaultImplementation(e, "/repos/{owner}/{repo}/contents/{filepath}", uriBuilderLocalVar.Path, owner, repo, filepath, body);
                Events.ExecuteOnErrorRepoUpdateFile(e);
                throw;
            }
        }

        /// <summary>
        /// Validate the request parameters
        /// </summary>
        private void ValidateRepoUpdatePullRequest(string owner, string repo, Option<string?> style)
        {
            // Only owner and repo are checked for null. The index is a long and cannot be null, so
            // it is not validated here.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // Option separates "not supplied" from "supplied as null": an unset style passes,
            // while an explicitly set null style is rejected.
            if (style.IsSet && style.Value == null)
                throw new ArgumentNullException(nameof(style));

        }

        /// <summary>
        /// Logs the api response
        /// </summary>
        private void AfterRepoUpdatePullRequestDefaultImplementation(IRepoUpdatePullRequestApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<string?> style)
        {
            // Records the same timing, status and path line as the other after-hooks. The index
            // and style values are not included.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while sending the request
        /// </summary>
        private void OnErrorRepoUpdatePullRequestDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, long index, Option<string?> style)
        {
            // Logs the exception with a fixed message; the path and the pull request arguments are
            // not written.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Merge PR's baseBranch into headBranch
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="style">how to update pull request (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>of <see cref="IRepoUpdatePullRequestApiResponse"/></returns>
        public async Task<IRepoUpdatePullRequestApiResponse?> RepoUpdatePullRequestOrDefaultAsync(string owner, string repo, long index, Option<string?> style = default, CancellationToken cancellationToken = default)
        {
            // A null result here cannot tell a validation failure apart from a network error, a
            // cancellation or an exception thrown by a logging or event hook.
            try
            {
                return await RepoUpdatePullRequestAsync(owner, repo, index, style, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Swallows the exception after the inner method has already logged it and raised
                // the error event.
                return default;
            }
        }

        /// <summary>
        /// Merge PR's baseBranch into headBranch
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="style">how to update pull request (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>of <see cref="RepoUpdatePullRequestApiResponse"/></returns>
        public async Task<IRepoUpdatePullRequestApiResponse> RepoUpdatePullRequestAsync(string owner, string repo, long index, Option<string?> style = default, CancellationToken cancellationToken = default)
        {
            // Builds a POST to the pull request's update path. Unlike the other two sending
            // methods, it attaches no body and has one optional query parameter of its own.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoUpdatePullRequest(owner, repo, style);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    #region Set UriBuilder properties

                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // For owner acme, repo site and index 42 under a base path of /api/v1, the
                    // expanded path becomes /api/v1/repos/acme/site/pulls/42/update.
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/update" : this.HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/update";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The index is a long, so for non-negative values ToString yields plain digits
                    // (42 becomes "42"), which EscapeDataString leaves unchanged.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    #endregion Set UriBuilder properties

                    #region Set HttpMethod properties

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    #endregion Set HttpMethod properties
                    
                    // Style is written into this collection before any token, so it sits first in
                    // the query string and the token entries follow it.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    
                    // When style is unset, no style key exists at all, so the server receives no
                    // parameter rather than an empty one. The value is converted with
                    // ClientUtils.ParameterToString.
                    if (style.IsSet)
                        parseQueryStringLocalVar["style"] = ClientUtils.ParameterToString(style.Value, "o");

                    // Setting Query here puts style into the builder straight away. Each token
                    // step below reassigns Query from the same collection, so style is kept.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    #region Set HttpHeaders properties

                    // No content is attached and no Content-Type or Accept header is chosen for
                    // this request. The token headers are the only headers this method adds.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);

                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);

                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);

                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    #endregion Set HttpHeaders properties

                    #region Set HttpQueryString properties

                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);

                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);

                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);

                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri now holds style plus any query entries the tokens added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    #endregion Set HttpQueryString properties

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);

                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // Captured just before sending, as in the other methods, for the duration that
                    // the after-hook logs.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // With no body, the request is sent with Content left null. Any response
                    // content, even an empty one, is still read as a string below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        RepoUpdatePullRequestApiResponse apiResponseLocalVar = new RepoUpdatePullRequestApiResponse(LoggerFactory.CreateLogger<RepoUpdatePullRequestApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/update", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoUpdatePullRequestDefaultImplementation(apiResponseLocalVar, owner, repo, index, style);

                        Events.ExecuteOnRepoUpdatePullRequest(apiResponseLocalVar);

                        // Every collected token is told to begin rate limiting, including the
                        // basic token, rather than any single one.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // The index reaches the error hook as the raw long. The path argument shows the
                // builder's state at the time of the failure.
                OnErrorRepoUpdatePullRequestDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}/update", uriBuilderLocalVar.Path, owner, repo, index, style);
                Events.ExecuteOnErrorRepoUpdatePullRequest(e);
                throw;
            }
        }

        /// <summary>
        /// Validate the request parameters
        /// </summary>
        private void ValidateRepoUpdateTopics(string owner, string repo, Option<RepoTopicOptions?> body)
        {
            // Same checks as the pull request validator: owner and repo must be non-null.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // Same rule as style above: an omitted body is allowed, but a body explicitly supplied
            // as null is rejected.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));

        }

        /// <summary>
        /// Logs the api response
        /// </summary>
        private void AfterRepoUpdateTopicsDefaultImplementation(IRepoUpdateTopicsApiResponse apiResponseLocalVar, string owner, string repo, Option<RepoTopicOptions?> body)
        {
            // Logs the elapsed seconds, status code and response path for the topics request. The
            // owner, repo and body are not logged.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while sending the request
        /// </summary>
        private void OnErrorRepoUpdateTopicsDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, Option<RepoTopicOptions?> body)
        {
            // Logs only the exception and a fixed message. The template, path and body passed in
            // are not written.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Replace list of repo&#39;s topics
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>of <see cref="IRepoUpdateTopicsApiResponse"/></returns>
        public async Task<IRepoUpdateTopicsApiResponse?> RepoUpdateTopicsOrDefaultAsync(string owner, string repo, Option<RepoTopicOptions?> body = default, CancellationToken cancellationToken = default)
        {
            // Wraps RepoUpdateTopicsAsync and passes the Option body through unchanged, so an
            // omitted body stays omitted for the inner call.
            try
            {
                return await RepoUpdateTopicsAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Returns null for any exception, including an ArgumentNullException from
                // validation, instead of passing it to the caller.
                return default;
            }
        }
    }
}
