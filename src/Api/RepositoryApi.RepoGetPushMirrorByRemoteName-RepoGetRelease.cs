/*
 * Sends authenticated GET requests to a repository API for a push mirror looked up by remote name,
 * for a raw file, and for a raw file or its LFS object, and wraps a release lookup so that failure
 * gives null. Each request method validates its arguments, builds the URI from
 * HttpClient.BaseAddress plus a path template, and attaches credentials from ApiKeyProvider and
 * BasicTokenProvider to headers and the query. It then sets Accept, sends, reads the body, and
 * wraps the result in a typed response object. After a response it calls the After hook, raises
 * the matching event, and on HTTP 429 starts rate limiting on every credential it used. On any
 * exception it calls the OnError hook, raises the error event and rethrows. The OrDefault variants
 * turn every exception into a null result.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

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
        /// Get a push mirror of the repository by remoteName
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="name">name of the remote</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="PushMirror"/></returns>
        public async Task<IRepoGetPushMirrorByRemoteNameApiResponse> RepoGetPushMirrorByRemoteNameAsync(string owner, string repo, string name, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so the catch block can pass its Path to the
            // error hook. If validation throws first, that Path is still whatever a new UriBuilder
            // starts with, not the request path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs before any provider or network call. A null owner, repo or name
                // therefore surfaces as ArgumentNullException through the catch below, where it is
                // logged, reported to the error event and rethrown.
                ValidateRepoGetPushMirrorByRemoteName(owner, repo, name);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only the scheme, host and port are copied from BaseAddress. Its path is
                    // handled by the next statement, and any query on the base address is not
                    // carried over, because Query is only ever set from the collection built
                    // below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // Setting UriBuilder.Path escapes the braces of the template, so "{owner}" is
                    // stored as "%7Bowner%7D", which is why the replacements below search for the
                    // escaped form. A base path of "/" gives just the template, while a base path
                    // such as "/api/v1" gives "/api/v1/repos/{owner}/{repo}/push_mirrors/{name}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/push_mirrors/{name}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/push_mirrors/{name}";
                    // Each value goes through Uri.EscapeDataString before substitution, so
                    // reserved characters cannot add segments or a query: a remote name "a b/c" is
                    // inserted as "a%20b%2Fc".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", Uri.EscapeDataString(name.ToString()));

                    // Parsing an empty string yields an empty, writable collection whose ToString
                    // renders URL-encoded "key=value" pairs joined by "&". This method adds no
                    // parameters of its own, so only the query-based credentials below write into
                    // it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);


                    // Every credential attached to this request is collected here so that a 429
                    // response can put each one into rate limiting.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The three header credentials are fetched by name. Each await passes the
                    // cancellation token, so a cancellation while waiting on a provider lands in
                    // the catch block like any other failure.
                    ApiKeyToken apiKeyTokenLocalvar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar1);
                    apiKeyTokenLocalvar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalvar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar2);
                    apiKeyTokenLocalvar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalvar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar3);
                    apiKeyTokenLocalvar3.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalvar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar4);
                    // The query-based credential writes into the shared collection, and Query is
                    // then rebuilt from the whole collection. Entries therefore accumulate across
                    // the three query credentials instead of replacing one another.
                    apiKeyTokenLocalvar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalvar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar5);
                    apiKeyTokenLocalvar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalvar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar6);
                    apiKeyTokenLocalvar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri takes a snapshot of the builder here, only after every query
                    // credential has been added. A query entry added to the builder after this
                    // line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


                    // The basic credential only touches headers, so it can be applied after the
                    // URI has been fixed.
                    BasicToken basicTokenLocalvar7 = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalvar7);
                    basicTokenLocalvar7.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                    string[] accepts = new string[] {
                        "application/json"
                    };

                    // If SelectHeaderAccept returns null, the request goes out with no Accept
                    // header at all rather than an empty one.
                    String localVarHttpHeaderAccept = ClientUtils.SelectHeaderAccept(accepts);
                    if (localVarHttpHeaderAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(localVarHttpHeaderAccept));

                    // make the HTTP request
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The start time is taken immediately before sending, so the elapsed time the
                    // After hook computes from RequestedAt covers the network call.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // HttpClient.SendAsync does not throw for non-success statuses such as 404 or
                    // 500. They come back as a response, and only 429 gets special handling below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully into a string inside the using block, because the
                        // response message is disposed when the block ends.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the unexpanded path template, not the escaped path,
                        // together with the request, response, body text, start time and the
                        // shared serializer options.
                        RepoGetPushMirrorByRemoteNameApiResponse apiResponseLocalVar = new RepoGetPushMirrorByRemoteNameApiResponse(LoggerFactory.CreateLogger<RepoGetPushMirrorByRemoteNameApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/push_mirrors/{name}", requestedAtLocalVar, _jsonSerializerOptions);
                        // After a response the order is: the After hook logs, event subscribers
                        // are notified, then a 429 starts rate limiting. Subscribers therefore see
                        // a 429 response before its tokens are marked.
                        AfterRepoGetPushMirrorByRemoteNameDefaultImplementation(apiResponseLocalVar, owner, repo, name);

                        Events.ExecuteOnRepoGetPushMirrorByRemoteName(apiResponseLocalVar);

                        // On 429 Too Many Requests every collected credential begins rate
                        // limiting, whether it was a header, query or basic one. The response is
                        // still returned normally, not thrown.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Any exception from the try reaches this point, including validation, provider,
                // cancellation and transport failures. It is logged and raised as an error event,
                // then the bare throw rethrows it with its original stack trace.
                OnErrorRepoGetPushMirrorByRemoteNameDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/push_mirrors/{name}", uriBuilderLocalVar.Path, owner, repo, name);
                Events.ExecuteOnErrorRepoGetPushMirrorByRemoteName(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="filepath"></param>
        /// <param name="varRef"></param>
        /// <returns></returns>
        private void ValidateRepoGetRawFile(string owner, string repo, string filepath, Option<string> varRef)
        {
            // Only null is rejected. An empty owner, repo or filepath passes validation and is
            // substituted into the path as is.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (filepath == null)
                throw new ArgumentNullException(nameof(filepath));

            // An unset varRef is allowed and means no ref query parameter. A varRef that is set
            // but holds null is rejected, so the request code can read Value without a null check.
            if (varRef.IsSet && varRef.Value == null)
                throw new ArgumentNullException(nameof(varRef));

        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="filepath"></param>
        /// <param name="varRef"></param>
        private void AfterRepoGetRawFileDefaultImplementation(IRepoGetRawFileApiResponse apiResponseLocalVar, string owner, string repo, string filepath, Option<string> varRef)
        {
            // Receives the finished response and passes the logger the elapsed seconds
            // (DownloadedAt minus RequestedAt, so 1.5 for a request that took one and a half
            // seconds), the status code and the path. The route arguments are not passed to the
            // logger.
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
        /// <param name="varRef"></param>
        private void OnErrorRepoGetRawFileDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string filepath, Option<string> varRef)
        {
            // Logs the exception at Error level with a fixed message. The caller rethrows
            // afterwards, so this hook records the failure but does not handle it.
            Logger.LogError(exceptionLocalVar, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns the raw file content or a 404 if the file doesn&#39;t exist.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="filepath">path of the file to get, relative to the repository root</param>
        /// <param name="varRef">The name of the commit/branch/tag. Defaults to the repos default branch. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetRawFileApiResponse</returns>
        public async Task<IRepoGetRawFileApiResponse> RepoGetRawFileOrDefaultAsync(string owner, string repo, string filepath, Option<string> varRef = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from RepoGetRawFileAsync becomes a null result, including argument
            // validation failures and cancellation. By then the inner method has already logged it
            // and raised its error event. Callers must check for null and still inspect the status
            // of a non-null response.
            try
            {
                return await RepoGetRawFileAsync(owner, repo, filepath, varRef, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the raw file content or a 404 if the file doesn&#39;t exist.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="filepath">path of the file to get, relative to the repository root</param>
        /// <param name="varRef">The name of the commit/branch/tag. Defaults to the repos default branch. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetRawFileApiResponse</returns>
        public async Task<IRepoGetRawFileApiResponse> RepoGetRawFileAsync(string owner, string repo, string filepath, Option<string> varRef = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // As in the push mirror request, the builder lives outside the try so the catch can
            // report whatever path was built before the failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoGetRawFile(owner, repo, filepath, varRef);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // The raw file route differs from the push mirror route in its template.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/raw/{filepath}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/raw/{filepath}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // filepath is escaped as a single data string, so "docs/readme.md" is
                    // substituted as "docs%2Freadme.md", one escaped value rather than separate
                    // path segments.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bfilepath%7D", Uri.EscapeDataString(filepath.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // The ref parameter is written before any query credential. With varRef set to
                    // "main", the query becomes "ref=main" and later credentials append to it.
                    if (varRef.IsSet)
                        parseQueryStringLocalVar["ref"] = ClientUtils.ParameterToString(varRef.Value, "o");



                    // With varRef unset and the collection still empty, this assigns an empty
                    // query.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The credential sequence matches the push mirror request: three header keys,
                    // then three query keys, then the basic credential, all recorded for rate
                    // limiting.
                    ApiKeyToken apiKeyTokenLocalvar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar1);
                    apiKeyTokenLocalvar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalvar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar2);
                    apiKeyTokenLocalvar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalvar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar3);
                    apiKeyTokenLocalvar3.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalvar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar4);
                    // Query is rebuilt from the whole collection after each query credential, so
                    // the ref parameter set earlier is kept alongside the credentials.
                    apiKeyTokenLocalvar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalvar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar5);
                    apiKeyTokenLocalvar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalvar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar6);
                    apiKeyTokenLocalvar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is frozen here, after ref and all query credentials, and before the
                    // header-only basic credential.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


                    BasicToken basicTokenLocalvar7 = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalvar7);
                    basicTokenLocalvar7.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                    // application/octet-stream asks for the file's raw content rather than a JSON
                    // description of it.
                    string[] accepts = new string[] {
                        "application/octet-stream"
                    };

                    String localVarHttpHeaderAccept = ClientUtils.SelectHeaderAccept(accepts);
                    if (localVarHttpHeaderAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(localVarHttpHeaderAccept));

                    // make the HTTP request
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The start time is taken just before SendAsync, so the logged duration
                    // includes the transfer.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read as text and, since octet-stream is requested, also as
                        // bytes: a binary file read only as text would be lost.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        byte[] responseBytesLocalVar = await httpResponseMessageLocalVar.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

                        // ContentBytes is set in an object initializer, so it is assigned only
                        // after the constructor has finished. Code inside the constructor cannot
                        // see the bytes.
                        RepoGetRawFileApiResponse apiResponseLocalVar = new RepoGetRawFileApiResponse(LoggerFactory.CreateLogger<RepoGetRawFileApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/raw/{filepath}", requestedAtLocalVar, _jsonSerializerOptions) { ContentBytes = responseBytesLocalVar };
                        // The After hook runs before event subscribers, and both run before the
                        // 429 check.
                        AfterRepoGetRawFileDefaultImplementation(apiResponseLocalVar, owner, repo, filepath, varRef);

                        Events.ExecuteOnRepoGetRawFile(apiResponseLocalVar);

                        // A 429 marks every credential collected above and still returns the
                        // response to the caller.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // This passes the path built so far, which still contains the escaped filepath if
                // the failure happened after path construction.
                OnErrorRepoGetRawFileDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/raw/{filepath}", uriBuilderLocalVar.Path, owner, repo, filepath, varRef);
                Events.ExecuteOnErrorRepoGetRawFile(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="filepath"></param>
        /// <param name="varRef"></param>
        /// <returns></returns>
        private void ValidateRepoGetRawFileOrLFS(string owner, string repo, string filepath, Option<string> varRef)
        {
            // Same rules as raw-file validation: owner, repo and filepath must not be null, and
            // empty strings pass.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (filepath == null)
                throw new ArgumentNullException(nameof(filepath));

            // varRef may be unset; only a set-but-null value throws.
            if (varRef.IsSet && varRef.Value == null)
                throw new ArgumentNullException(nameof(varRef));

        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="filepath"></param>
        /// <param name="varRef"></param>
        private void AfterRepoGetRawFileOrLFSDefaultImplementation(IRepoGetRawFileOrLFSApiResponse apiResponseLocalVar, string owner, string repo, string filepath, Option<string> varRef)
        {
            // Logs elapsed seconds from RequestedAt to DownloadedAt, the status code and the path
            // of the LFS-capable response.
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
        /// <param name="varRef"></param>
        private void OnErrorRepoGetRawFileOrLFSDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string filepath, Option<string> varRef)
        {
            // Records the exception at Error level only; the rethrow happens in the calling
            // method.
            Logger.LogError(exceptionLocalVar, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a file or it&#39;s LFS object from a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="filepath">path of the file to get, relative to the repository root</param>
        /// <param name="varRef">The name of the commit/branch/tag. Defaults to the repos default branch. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetRawFileOrLFSApiResponse</returns>
        public async Task<IRepoGetRawFileOrLFSApiResponse> RepoGetRawFileOrLFSOrDefaultAsync(string owner, string repo, string filepath, Option<string> varRef = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Every exception, including cancellation and ArgumentNullException from validation,
            // turns into null here after the inner method has logged it and raised its error
            // event.
            try
            {
                return await RepoGetRawFileOrLFSAsync(owner, repo, filepath, varRef, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get a file or it&#39;s LFS object from a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="filepath">path of the file to get, relative to the repository root</param>
        /// <param name="varRef">The name of the commit/branch/tag. Defaults to the repos default branch. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetRawFileOrLFSApiResponse</returns>
        public async Task<IRepoGetRawFileOrLFSApiResponse> RepoGetRawFileOrLFSAsync(string owner, string repo, string filepath, Option<string> varRef = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook can receive the path built before a failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoGetRawFileOrLFS(owner, repo, filepath, varRef);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // Same construction as the raw-file route except for the media segment of the
                    // template. The base path is prefixed unless it is "/".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/media/{filepath}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/media/{filepath}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // EscapeDataString turns every "/" in filepath into "%2F", so the whole file
                    // path fills the single {filepath} placeholder.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bfilepath%7D", Uri.EscapeDataString(filepath.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // ref is added only when varRef is set. Its value goes through
                    // ClientUtils.ParameterToString before being stored under "ref".
                    if (varRef.IsSet)
                        parseQueryStringLocalVar["ref"] = ClientUtils.ParameterToString(varRef.Value, "o");



                    // Query is assigned here so that the query credentials below start from a
                    // builder that already carries ref.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header credentials are attached first; each provider call can be cancelled
                    // through the token.
                    ApiKeyToken apiKeyTokenLocalvar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar1);
                    apiKeyTokenLocalvar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalvar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar2);
                    apiKeyTokenLocalvar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalvar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar3);
                    apiKeyTokenLocalvar3.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalvar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar4);
                    // The query credential updates the shared collection, and the next statement
                    // rebuilds the full query so no earlier parameter is lost.
                    apiKeyTokenLocalvar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalvar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar5);
                    apiKeyTokenLocalvar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalvar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalvar6);
                    apiKeyTokenLocalvar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // From here on the URI is fixed; only headers change before sending.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


                    BasicToken basicTokenLocalvar7 = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalvar7);
                    // The basic credential goes into a header, so its place after the URI snapshot
                    // does not matter.
                    basicTokenLocalvar7.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                    string[] accepts = new string[] {
                        "application/octet-stream"
                    };

                    // A null selection leaves Accept unset.
                    String localVarHttpHeaderAccept = ClientUtils.SelectHeaderAccept(accepts);
                    if (localVarHttpHeaderAccept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(localVarHttpHeaderAccept));

                    // make the HTTP request
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Start of the timed interval reported by the After hook.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is buffered whole, as a string and as the file's own bytes, before
                        // the response is disposed.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        byte[] responseBytesLocalVar = await httpResponseMessageLocalVar.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

                        // The wrapper stores the unexpanded media template as its path, and the
                        // buffered bytes are attached after construction.
                        RepoGetRawFileOrLFSApiResponse apiResponseLocalVar = new RepoGetRawFileOrLFSApiResponse(LoggerFactory.CreateLogger<RepoGetRawFileOrLFSApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/media/{filepath}", requestedAtLocalVar, _jsonSerializerOptions) { ContentBytes = responseBytesLocalVar };
                        AfterRepoGetRawFileOrLFSDefaultImplementation(apiResponseLocalVar, owner, repo, filepath, varRef);

                        // Subscribers are notified after logging and before any rate limiting is
                        // applied.
                        Events.ExecuteOnRepoGetRawFileOrLFS(apiResponseLocalVar);

                        // On 429 all seven collected credentials begin rate limiting, and the
                        // response is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook receives both the template and the path built so far, then the
                // error event fires and the exception is rethrown.
                OnErrorRepoGetRawFileOrLFSDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/media/{filepath}", uriBuilderLocalVar.Path, owner, repo, filepath, varRef);
                Events.ExecuteOnErrorRepoGetRawFileOrLFS(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void ValidateRepoGetRelease(string owner, string repo)
        {
            // Only owner and repo are checked. id is a long, so it cannot be null and is not
            // range-checked: zero or negative ids pass.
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
        /// <param name="id"></param>
        private void AfterRepoGetReleaseDefaultImplementation(IRepoGetReleaseApiResponse apiResponseLocalVar, string owner, string repo, long id)
        {
            // Logs elapsed seconds, status code and path for a release response. The id argument
            // is not included in the values logged.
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
        private void OnErrorRepoGetReleaseDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
        {
            // Logs at Error level with a fixed message; rethrowing is left to the caller.
            Logger.LogError(exceptionLocalVar, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a release
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetReleaseApiResponse</returns>
        public async Task<IRepoGetReleaseApiResponse> RepoGetReleaseOrDefaultAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Awaits RepoGetReleaseAsync and returns null for any exception, so a cancelled call
            // also yields null instead of throwing.
            try
            {
                return await RepoGetReleaseAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
