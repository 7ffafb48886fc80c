/*
 * Sends HTTP DELETE requests for repository collaborators, file contents, git hooks and hooks
 * through the class's shared HttpClient. Each sending method follows the same path: check
 * arguments, build the URI from the client's base address and a templated path, attach API keys as
 * headers and query values and a basic token as a header, send, then wrap the status and body in
 * an endpoint-specific response object. After a response, a logging hook runs, the matching Events
 * callback fires, and a 429 status starts rate limiting on every token used. On any exception, the
 * error is logged, the error event fires and the exception is rethrown, while each OrDefault
 * wrapper turns the exception into a null result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using System.Web;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {


        /// <summary>
        /// Delete a collaborator from a repository
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo to add a collaborator to</param>
        /// <param name="repo">name of the repo to add a collaborator to</param>
        /// <param name="collaborator">username of the collaborator to add</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoDeleteCollaboratorApiResponse"/>&gt;</returns>
        public async Task<IRepoDeleteCollaboratorApiResponse> RepoDeleteCollaboratorAsync(string owner, string repo, string collaborator, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report the path built so far;
            // if validation throws first, the builder still holds its default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();


            // Everything that can fail, from argument checks to sending and reading the response,
            // sits inside this try so that one handler logs and signals every failure the same
            // way.
            try
            {
                // Only null is rejected here, so an empty owner, repo or collaborator passes and
                // ends up as an empty path segment.
                ValidateRepoDeleteCollaborator(owner, repo, collaborator);

                // The request message is disposed when this block ends, after the response has
                // been read and wrapped, so the response object must not rely on the request
                // outliving this method.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme are copied from the client's base address one by one,
                    // so the request URI is absolute even though the path and query are rebuilt
                    // from scratch.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base path of exactly "/" is dropped so the result does not start with
                    // "//"; any other base path, for example "/api/v1", is kept as a prefix,
                    // giving "/api/v1/repos/{owner}/{repo}/collaborators/{collaborator}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/collaborators/{collaborator}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/collaborators/{collaborator}";
                    // Setting UriBuilder.Path escapes the braces, so the template now holds
                    // "%7Bowner%7D" and the search has to use that escaped form. EscapeDataString
                    // turns reserved characters in the value into percent escapes, so an owner of
                    // "my org" is inserted as "my%20org".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The collaborator value is escaped like owner and repo, so a slash or
                    // question mark in a username cannot add a path segment or start a query.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bcollaborator%7D", Uri.EscapeDataString(collaborator.ToString()));

                    // Parsing an empty string yields an empty, writable collection whose ToString
                    // writes URL-encoded "key=value" pairs joined by "&", which query tokens add
                    // to below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Every token attached to this request is collected here so that all of them
                    // can be put into rate limiting together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each provider call is awaited in turn with the caller's token, so a
                    // cancellation here stops the request before anything is sent.
                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    // "Sudo" is read here for a header and "sudo" further down for the query; they
                    // are separate lookups, so each can be applied on its own.
                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    // Query tokens write into the shared collection, and the builder's Query is
                    // reassigned from it after each one, so the query always carries every value
                    // added so far.
                    ApiKeyToken apiKeyTokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Reassigning Query after each token keeps the builder in step with the
                    // collection. If a reassignment were dropped, that token's value would not
                    // reach the URI unless a later one copied the collection again.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccess_token);
                    ApiKeyToken apiKeyTokenLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudoQuery);
                    ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                    // RequestUri is taken from the builder only after the last query token has
                    // been applied; moving this line earlier would send a URI without the later
                    // query values.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic token goes into a header, not the URI, which is why it can be
                    // applied after RequestUri has been fixed.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    tokenBaseLocalVars.Add(basicTokenLocalVar);

                    // The method is set last but before sending; the request has no content, so no
                    // content type or Accept header is set here.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Captured in UTC immediately before sending, so the logged duration covers
                    // the round trip and the reading of the response body.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, so its body is read into a
                    // string first and the wrapper gets that string instead of a live stream.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read as a string whatever the status code, so error responses keep their
                        // body for the response object and for logging.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The unfilled template, not the concrete path, is passed along so the
                        // response object can report which endpoint it came from without the
                        // escaped argument values.
                        RepoDeleteCollaboratorApiResponse apiResponseLocalVar = new RepoDeleteCollaboratorApiResponse(LoggerFactory.CreateLogger<RepoDeleteCollaboratorApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/collaborators/{collaborator}", requestedAtLocalVar, _jsonSerializerOptions);
                        // The logging hook runs before the Events callback, so the log entry is
                        // written even if a subscriber throws; such a throw then reaches the catch
                        // below.
                        AfterRepoDeleteCollaboratorDefaultImplementation(apiResponseLocalVar, owner, repo, collaborator);

                        // Subscribers get the wrapped response after it has been logged and before
                        // any rate limiting starts.
                        Events.ExecuteOnRepoDeleteCollaborator(apiResponseLocalVar);

                        // A 429 does not throw: each token used for this request begins rate
                        // limiting and the response is still returned to the caller for
                        // inspection.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        // A non-success status other than 429 is also returned rather than thrown;
                        // callers must check the response themselves.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Passes both the template and the path built so far, which helps tell whether the
                // failure happened before or after the URI was assembled.
                OnErrorRepoDeleteCollaboratorDefaultImplementation(e, "/repos/{owner}/{repo}/collaborators/{collaborator}", uriBuilderLocalVar.Path, owner, repo, collaborator);
                Events.ExecuteOnErrorRepoDeleteCollaborator(e);
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see the real failure after logging and the error event.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="filepath"></param>
        /// <param name="body"></param>
        private void ValidateRepoDeleteFile(string owner, string repo, string filepath, DeleteFileOptions body)
        {
            // Each argument is checked in order and the first null one is named in the exception;
            // empty strings are allowed.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (filepath == null)
                throw new ArgumentNullException(nameof(filepath));

            // The body is checked as well, so the request built later always has non-null content.
            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="filepath"></param>
        /// <param name="body"></param>
        private void AfterRepoDeleteFileDefaultImplementation(IRepoDeleteFileApiResponse apiResponseLocalVar, string owner, string repo, string filepath, DeleteFileOptions body)
        {
            // The first value is the elapsed time in seconds, the difference between download and
            // request time, so a 250 ms round trip logs as 0.25; the status code and endpoint path
            // follow.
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
        /// <param name="filepath"></param>
        /// <param name="body"></param>
        private void OnErrorRepoDeleteFileDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string filepath, DeleteFileOptions body)
        {
            // Only the exception and a fixed message are logged; the path and argument values
            // passed in are not written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a file in a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="filepath">path of the file to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoDeleteFileApiResponse"/>&gt;</returns>
        public async Task<IRepoDeleteFileApiResponse> RepoDeleteFileOrDefaultAsync(string owner, string repo, string filepath, DeleteFileOptions body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to the throwing method, so validation, sending, logging and events behave
            // exactly the same as there.
            try
            {
                return await RepoDeleteFileAsync(owner, repo, filepath, body, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Every exception, including an ArgumentNullException from validation and
                // cancellation, becomes null, so a null result does not say which failure
                // happened; the logging and error event have already run by then.
                return null;
            }
        }

        /// <summary>
        /// Delete a file in a repository
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="filepath">path of the file to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoDeleteFileApiResponse"/>&gt;</returns>
        public async Task<IRepoDeleteFileApiResponse> RepoDeleteFileAsync(string owner, string repo, string filepath, DeleteFileOptions body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the collaborator request: the catch
            // block reports whatever path the builder holds.
            UriBuilder uriBuilderLocalVar = new UriBuilder();


            try
            {
                // Checks all four arguments, the body included, before any URI or content is
                // built.
                ValidateRepoDeleteFile(owner, repo, filepath, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same base-path rule as the other requests: a base path of "/" is dropped and
                    // any other is prefixed to "/repos/{owner}/{repo}/contents/{filepath}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/contents/{filepath}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/contents/{filepath}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The whole file path is escaped as one segment, so "docs/readme.md" is
                    // inserted as "docs%2Freadme.md" and its slash is not left as a plain path
                    // separator.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bfilepath%7D", Uri.EscapeDataString(filepath.ToString()));

                    // Created before the content is attached and filled only by the query tokens
                    // further down.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // If the runtime body object is a Stream it is sent as-is; otherwise it is
                    // serialized with the class's shared JSON options. This is the only shown
                    // request that carries a body.
                    httpRequestMessageLocalVar.Content = (body as object) is System.IO.Stream stream
                        ? new StreamContent(stream)
                        : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));
                    // Collects every token applied to this request, for rate limiting on a 429
                    // response.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    // As in the other requests, each query token writes into the shared collection
                    // and Query is copied from it right after.
                    ApiKeyToken apiKeyTokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccess_token);
                    ApiKeyToken apiKeyTokenLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudoQuery);
                    ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                    // Fixed after the last query token so all query values are in the URI; the
                    // basic token that follows only sets a header.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    // The content type is chosen from the list this endpoint declares, which here
                    // holds only JSON.
                    string mediaTypeLocalVar;

                    mediaTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] {
                        "application/json"
                    });
                    // The null checks keep the content's own default header when no type is
                    // selected; the content is never null at this point because the body was
                    // validated.
                    if (mediaTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mediaTypeLocalVar);
                    }

                    // Asks for a JSON reply; when no type is selected, no Accept header is added.
                    string mediaTypeAccept = ClientUtils.SelectHeaderAccept(new string[] {
                        "application/json"
                    });
                    if (mediaTypeAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(mediaTypeAccept));

                    // Sent as DELETE with a body, which is why content and its type header are set
                    // above.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Taken just before sending so the logged duration covers the request and
                    // reading the reply.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed at the end of this block, so everything the caller
                    // needs is copied into the wrapper first.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Given the unfilled template rather than the concrete path, so the
                        // wrapper's path never holds escaped user values.
                        RepoDeleteFileApiResponse apiResponseLocalVar = new RepoDeleteFileApiResponse(LoggerFactory.CreateLogger<RepoDeleteFileApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/contents/{filepath}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoDeleteFileDefaultImplementation(apiResponseLocalVar, owner, repo, filepath, body);

                        Events.ExecuteOnRepoDeleteFile(apiResponseLocalVar);

                        // On 429 every token used, header and query alike, starts rate limiting;
                        // the response is still returned rather than thrown.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The body is passed to the error hook along with the path, although the hook
                // shown only logs the exception.
                OnErrorRepoDeleteFileDefaultImplementation(e, "/repos/{owner}/{repo}/contents/{filepath}", uriBuilderLocalVar.Path, owner, repo, filepath, body);
                Events.ExecuteOnErrorRepoDeleteFile(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>
        private void ValidateRepoDeleteGitHook(string owner, string repo, string id)
        {
            // Only null is rejected; the hook id is a string here, so an empty id passes and
            // becomes an empty path segment.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // Last of the three checks; the first null argument in order owner, repo, id is the
            // one reported.
            if (id == null)
                throw new ArgumentNullException(nameof(id));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>
        private void AfterRepoDeleteGitHookDefaultImplementation(IRepoDeleteGitHookApiResponse apiResponseLocalVar, string owner, string repo, string id)
        {
            // Logs elapsed seconds, status code and path for the git hook request, in the same
            // form as the other logging hooks.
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
        /// <param name="id"></param>
        private void OnErrorRepoDeleteGitHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string id)
        {
            // Logs the exception with a fixed message; the path and argument parameters are
            // accepted but not written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a Git hook in a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoDeleteGitHookApiResponse"/>&gt;</returns>
        public async Task<IRepoDeleteGitHookApiResponse> RepoDeleteGitHookOrDefaultAsync(string owner, string repo, string id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps the throwing git hook request so callers can test for null instead of
            // catching.
            try
            {
                return await RepoDeleteGitHookAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception, validation and cancellation included, becomes null after the
                // inner method has already logged it and raised its error event.
                return null;
            }
        }

        /// <summary>
        /// Delete a Git hook in a repository
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoDeleteGitHookApiResponse"/>&gt;</returns>
        public async Task<IRepoDeleteGitHookApiResponse> RepoDeleteGitHookAsync(string owner, string repo, string id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so its path can be reported if anything below throws.
            UriBuilder uriBuilderLocalVar = new UriBuilder();


            try
            {
                // Runs before the HttpRequestMessage is created, so a null argument fails without
                // building a request.
                ValidateRepoDeleteGitHook(owner, repo, id);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The git hook path nests under "hooks/git", unlike the plain hook request
                    // below; the base path rule is the same as elsewhere.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/hooks/git/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/hooks/git/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The string id is escaped, so a slash in it becomes "%2F" and stays inside
                    // one segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    ApiKeyToken apiKeyTokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccess_token);
                    ApiKeyToken apiKeyTokenLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudoQuery);
                    ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                    // Set once all three query tokens have been copied into the builder's query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    tokenBaseLocalVars.Add(basicTokenLocalVar);

                    // No body is attached, so no content type or Accept header is set for this
                    // request.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The git hook template is passed unfilled so the wrapper reports the
                        // endpoint, not the escaped values.
                        RepoDeleteGitHookApiResponse apiResponseLocalVar = new RepoDeleteGitHookApiResponse(LoggerFactory.CreateLogger<RepoDeleteGitHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/hooks/git/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoDeleteGitHookDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        Events.ExecuteOnRepoDeleteGitHook(apiResponseLocalVar);

                        // A 429 starts rate limiting on each token collected above; the caller
                        // still gets the response.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs and raises the error event, then the rethrow below keeps the original
                // exception and stack.
                OnErrorRepoDeleteGitHookDefaultImplementation(e, "/repos/{owner}/{repo}/hooks/git/{id}", uriBuilderLocalVar.Path, owner, repo, id);
                Events.ExecuteOnErrorRepoDeleteGitHook(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void ValidateRepoDeleteHook(string owner, string repo)
        {
            // Only owner and repo are checked: the id is a long and cannot be null, so any value,
            // zero or negative included, reaches the server unchecked.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            // The first null argument, in order owner then repo, is the one named in the
            // exception.
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>
        private void AfterRepoDeleteHookDefaultImplementation(IRepoDeleteHookApiResponse apiResponseLocalVar, string owner, string repo, long id)
        {
            // Same timing and status log as the other requests; the long id is accepted but not
            // logged.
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
        /// <param name="id"></param>
        private void OnErrorRepoDeleteHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
        {
            // Writes the exception with a fixed message; the id and path parameters are unused
            // here.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a hook in a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo to modify.</param>
        /// <param name="repo">name of the repo to modify.</param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoDeleteHookApiResponse"/>&gt;</returns>
        public async Task<IRepoDeleteHookApiResponse> RepoDeleteHookOrDefaultAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to the throwing hook request, so all its side effects still happen before
            // any null result.
            try
            {
                return await RepoDeleteHookAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any failure, a bad argument, a network error or cancellation, returns null, so
                // callers cannot tell them apart from this result.
                return null;
            }
        }

        /// <summary>
        /// Delete a hook in a repository
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo to modify.</param>
        /// <param name="repo">name of the repo to modify.</param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoDeleteHookApiResponse"/>&gt;</returns>
        public async Task<IRepoDeleteHookApiResponse> RepoDeleteHookAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Outside the try so the catch can report whatever path had been built when the
            // failure happened.
            UriBuilder uriBuilderLocalVar = new UriBuilder();


            try
            {
                // The id is not passed because a long needs no null check.
                ValidateRepoDeleteHook(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Plain hook requests use "/repos/{owner}/{repo}/hooks/{id}", with the same
                    // rule that a base path of "/" is dropped.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/hooks/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/hooks/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The long id is turned into text with the current culture's ToString, then
                    // escaped; for plain digits such as 42 the escaping leaves it unchanged,
                    // giving ".../hooks/42".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    ApiKeyToken apiKeyTokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccess_token);
                    ApiKeyToken apiKeyTokenLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudoQuery);
                    ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                    // Assigned after the last query copy, so "access_token", "sudo" and "token"
                    // values all reach the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    tokenBaseLocalVars.Add(basicTokenLocalVar);

                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wraps the status and body under the unfilled hook template, with the
                        // shared JSON options passed for reading the body.
                        RepoDeleteHookApiResponse apiResponseLocalVar = new RepoDeleteHookApiResponse(LoggerFactory.CreateLogger<RepoDeleteHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoDeleteHookDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        Events.ExecuteOnRepoDeleteHook(apiResponseLocalVar);

                        // On 429 every token collected for this request, header and query alike,
                        // starts rate limiting; the response is still returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                OnErrorRepoDeleteHookDefaultImplementation(e, "/repos/{owner}/{repo}/hooks/{id}", uriBuilderLocalVar.Path, owner, repo, id);
                Events.ExecuteOnErrorRepoDeleteHook(e);
                // Rethrows the original exception after the error hook and event, so the caller
                // sees the real failure and its stack trace.
                throw;
            }
        }
    }
}
