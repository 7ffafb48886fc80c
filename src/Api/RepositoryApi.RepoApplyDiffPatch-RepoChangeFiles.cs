/*
 * Sends repository requests over a shared HttpClient: a POST to the diffpatch path, a DELETE to a
 * pull request's merge path and a POST to the contents path, plus the validation, logging hooks
 * and null-returning wrapper for a collaborator check. Each Async method validates its arguments
 * and builds the URI from HttpClient.BaseAddress and a path template. It then attaches keys from
 * ApiKeyProvider and a basic token from BasicTokenProvider, sends the request, wraps the reply in
 * a typed response object and runs the After hook and the Events callback. On an exception it runs
 * the OnError hook, notifies Events and rethrows, and the OrDefault wrappers turn that rethrow
 * into null. A 429 reply starts rate limiting on every token that the call used.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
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
        /// Apply diff patch to repository Use this endpoint to apply a diff patch to a repository.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoApplyDiffPatchApiResponse</returns>
        public async Task<IRepoApplyDiffPatchApiResponse> RepoApplyDiffPatchAsync(string owner, string repo, UpdateFileOptions body, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can pass the path built so far to the
            // error hook. If validation throws first, this is still the builder's default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs inside the try, so an ArgumentNullException from a null argument is also
                // logged by the error hook, passed to Events and rethrown before any token is
                // fetched or request sent.
                ValidateRepoApplyDiffPatch(owner, repo, body);

                // The request message is disposed when this block ends, which is after the
                // response has been read, wrapped and handed to the hooks.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only the scheme, host, port and path of BaseAddress are copied into the
                    // builder; any query string on BaseAddress is not carried over to the request.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/diffpatch" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/diffpatch";
                    // The Path setter stores the braces escaped, so the placeholder is matched as
                    // %7Bowner%7D. With owner "team1" the path becomes
                    // /api/v1/repos/team1/{repo}/diffpatch. EscapeDataString also escapes a slash
                    // in the value, so the value stays inside one path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Starts an empty query collection for the query-string tokens below. Its
                    // ToString output is URL-encoded and is written into the builder's Query.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // A body that is itself a Stream would be sent as raw bytes; any other object,
                    // such as this options model, is serialized to JSON with the shared
                    // _jsonSerializerOptions.
                    httpRequestMessageLocalVar.Content = (body as object as Stream) != null
                        ? new StreamContent(body as object as Stream)
                        : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));

                    // Every token attached to this request is kept here, so a 429 reply can put
                    // all of them into rate limiting at once.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The first three keys are placed in headers, in this fixed order. Each
                    // GetAsync is awaited in turn and receives the caller's cancellation token, so
                    // cancelling can stop the call before anything is sent.
                    ApiKeyToken apiKeyXMIVAZAOTPTokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyXMIVAZAOTPTokenLocalVar);
                    apiKeyXMIVAZAOTPTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyAuthorizationTokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyAuthorizationTokenLocalVar);
                    apiKeyAuthorizationTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeySudoTokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeySudoTokenLocalVar);
                    apiKeySudoTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // The next three keys go into the query collection. Query is rewritten after
                    // each one, so the builder always holds every parameter added so far.
                    ApiKeyToken apiKeyaccessTokenTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyaccessTokenTokenLocalVar);
                    apiKeyaccessTokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeysudoTokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeysudoTokenLocalVar);
                    apiKeysudoTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeytokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeytokenTokenLocalVar);
                    apiKeytokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is taken from the builder only after all query tokens have been
                    // added; a parameter added to the collection after this line would not reach
                    // the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic token is requested with an empty key and applied as a header,
                    // which is why it can come after the URI has been fixed.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // StringContent carries its own default media type; when a JSON content type
                    // is selected it replaces that header. The null check on Content means a
                    // request without a body gets no Content-Type.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
                    }

                    // The Accept header is added only when a value is selected, so a null result
                    // leaves the request without an Accept header.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json"
                     });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Captured just before sending. The response object receives it, and the
                    // default log line prints DownloadedAt minus RequestedAt in seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as a string for every status code, success or
                        // not, and handed to the response object below.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path template is passed with its placeholders still in place,
                        // together with the request, the response, the body text, the start time
                        // and the shared serializer options.
                        RepoApplyDiffPatchApiResponse apiResponseLocalVar = new RepoApplyDiffPatchApiResponse(LoggerFactory.CreateLogger<RepoApplyDiffPatchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/diffpatch", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook and its default log run before Events is notified. An
                        // exception thrown by either is caught below and handled as a request
                        // error, and the built response is then lost.
                        AfterRepoApplyDiffPatchDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoApplyDiffPatch(apiResponseLocalVar);

                        // Status codes other than 429 are not treated specially here: error
                        // statuses are returned as a normal response object and do not throw.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Each token from this call, whether used in a header, in the
                                // query or as basic authentication, starts its rate limit; what
                                // that changes is decided by TokenBase.
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // Receives both the path template and the path as built when the exception
                // occurred, for the OnError hook to use.
                OnErrorRepoApplyDiffPatchDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/diffpatch", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoApplyDiffPatch(exceptionLocalVar);
                // A bare throw keeps the original stack trace. The OrDefault wrappers depend on
                // this rethrow to return null.
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected. Empty strings pass and become empty path segments, so an empty
        /// owner gives /repos//{repo}/...
        /// </summary>
        private void ValidateRepoCancelScheduledAutoMerge(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Runs the optional hook first; when the hook sets suppressDefaultLog to true, the
        /// information line is skipped.
        /// </summary>
        private void AfterRepoCancelScheduledAutoMergeDefaultImplementation(IRepoCancelScheduledAutoMergeApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            bool suppressDefaultLog = false;
            // If the partial method has no implementing declaration, this call does nothing,
            // suppressDefaultLog stays false and the default line is always logged.
            AfterRepoCancelScheduledAutoMerge(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, index);
            if (suppressDefaultLog)
                return;

            // Logs the elapsed seconds padded to nine characters, the status code and the response
            // path. A response downloaded 250 ms after the request logs 0.25 as the first value.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Optional hook. An implementing declaration receives the response and arguments and may
        /// set suppressDefaultLog to replace the default log line.
        /// </summary>
        partial void AfterRepoCancelScheduledAutoMerge(ref bool suppressDefaultLog, IRepoCancelScheduledAutoMergeApiResponse apiResponseLocalVar, string owner, string repo, long index);

        /// <summary>
        /// pathFormatLocalVar is the template, and pathLocalVar is the path as built when the
        /// exception was thrown.
        /// </summary>
        private void OnErrorRepoCancelScheduledAutoMergeDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
        {
            bool suppressDefaultLog = false;

            // The hook runs before the default error log, so it can record the failure its own way
            // and suppress the generic line.
            OnErrorRepoCancelScheduledAutoMerge(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, index);

            if (suppressDefaultLog)
                return;

            // Only logs the exception. The caller rethrows it afterwards, so nothing is swallowed
            // here.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Optional error hook with the same suppression contract as the After hook above.
        /// </summary>
        partial void OnErrorRepoCancelScheduledAutoMerge(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index);

        /// <summary>
        /// Cancel the scheduled auto merge for the given pull request 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to merge</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>null</returns>
        public async Task<IRepoCancelScheduledAutoMergeApiResponse> RepoCancelScheduledAutoMergeOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited inside the try, so a failure from the asynchronous call is caught here
                // and does not surface through the returned task.
                return await RepoCancelScheduledAutoMergeAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            }
            // Error handled in local methods
            catch (Exception)
            {
                // Any exception, including a cancellation or a null argument, becomes null. The
                // inner method has already logged it and passed it to Events, so the caller only
                // sees the null.
                return null;
            }
        }

        /// <summary>
        /// Cancel the scheduled auto merge for the given pull request 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to merge</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCancelScheduledAutoMergeApiResponse</returns>
        public async Task<IRepoCancelScheduledAutoMergeApiResponse> RepoCancelScheduledAutoMergeAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as above: the error hook can report the
            // path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Checks only owner and repo, since index is a long and cannot be null.
                ValidateRepoCancelScheduledAutoMerge(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/merge" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/merge";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The index's text replaces the placeholder, so index 7 gives
                    // /repos/team1/tools/pulls/7/merge. No range check is made, so 0 or a negative
                    // value is sent as it is.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Collects this call's tokens so a 429 reply can rate-limit them together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Headers and query parameters are filled in the same order and the same way
                    // as in the diff patch call.
                    ApiKeyToken apiKeyXMIVAZAOTPTokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyXMIVAZAOTPTokenLocalVar);
                    apiKeyXMIVAZAOTPTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyAuthorizationTokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyAuthorizationTokenLocalVar);
                    apiKeyAuthorizationTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeySudoTokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeySudoTokenLocalVar);
                    apiKeySudoTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyaccessTokenTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyaccessTokenTokenLocalVar);
                    apiKeyaccessTokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeysudoTokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeysudoTokenLocalVar);
                    apiKeysudoTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeytokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeytokenTokenLocalVar);
                    apiKeytokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed after the last query token and before the basic header is
                    // added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // This DELETE carries no content, so no Content-Type is set, and this method
                    // adds no Accept header either.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Start time for the elapsed seconds in the default log line.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wraps the request, the response, the body text, the path template and
                        // the start time into the typed response returned to the caller.
                        RepoCancelScheduledAutoMergeApiResponse apiResponseLocalVar = new RepoCancelScheduledAutoMergeApiResponse(LoggerFactory.CreateLogger<RepoCancelScheduledAutoMergeApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/merge", requestedAtLocalVar, _jsonSerializerOptions);

                        // Hooks and Events run before the 429 check; an exception from them is
                        // caught below and reported as a request error.
                        AfterRepoCancelScheduledAutoMergeDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                        Events.ExecuteOnRepoCancelScheduledAutoMerge(apiResponseLocalVar);

                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Marks every token used for this call, in header, query or basic
                                // form, as rate limited.
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // Receives the template with {index} and the path as built at the time of failure.
                OnErrorRepoCancelScheduledAutoMergeDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/pulls/{index}/merge", uriBuilderLocalVar.Path, owner, repo, index);
                Events.ExecuteOnErrorRepoCancelScheduledAutoMerge(exceptionLocalVar);
                // Rethrows unchanged, so RepoCancelScheduledAutoMergeOrDefaultAsync can turn the
                // failure into null.
                throw;
            }
        }

        /// <summary>
        /// Unlike the auto-merge check, the body is required too, so the serialization below always
        /// has an object to write.
        /// </summary>
        private void ValidateRepoChangeFiles(string owner, string repo, ChangeFilesOptions body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Same suppression contract as the other After defaults: the hook runs first and can skip
        /// the information line.
        /// </summary>
        private void AfterRepoChangeFilesDefaultImplementation(IRepoChangeFilesApiResponse apiResponseLocalVar, string owner, string repo, ChangeFilesOptions body)
        {
            bool suppressDefaultLog = false;
            AfterRepoChangeFiles(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, body);
            if (suppressDefaultLog)
                return;

            // Logs the same three values as the other calls: elapsed seconds, status code and
            // path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        partial void AfterRepoChangeFiles(ref bool suppressDefaultLog, IRepoChangeFilesApiResponse apiResponseLocalVar, string owner, string repo, ChangeFilesOptions body);

        /// <summary>
        /// Receives the contents template and the path as built when the exception was thrown.
        /// </summary>
        private void OnErrorRepoChangeFilesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, ChangeFilesOptions body)
        {
            bool suppressDefaultLog = false;

            OnErrorRepoChangeFiles(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, body);

            if (suppressDefaultLog)
                return;

            // The exception is logged here and rethrown by RepoChangeFilesAsync.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        partial void OnErrorRepoChangeFiles(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, ChangeFilesOptions body);

        /// <summary>
        /// Modify multiple files in a repository 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>null</returns>
        public async Task<IRepoChangeFilesApiResponse> RepoChangeFilesOrDefaultAsync(string owner, string repo, ChangeFilesOptions body, CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited inside the try so that argument, network and cancellation failures all
                // end in the catch below.
                return await RepoChangeFilesAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            // Error handled in local methods
            catch (Exception)
            {
                // Returns null for any failure; logging and the Events call have already happened
                // in RepoChangeFilesAsync.
                return null;
            }
        }

        /// <summary>
        /// Modify multiple files in a repository 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoChangeFilesApiResponse</returns>
        public async Task<IRepoChangeFilesApiResponse> RepoChangeFilesAsync(string owner, string repo, ChangeFilesOptions body, CancellationToken cancellationToken = default)
        {
            // Declared before the try so its Path is available in the catch block.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Rejects a null owner, repo or body before any token lookup or network work.
                ValidateRepoChangeFiles(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/contents" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/contents";
                    // The placeholders are matched in escaped form because the Path setter escapes
                    // the braces; owner "team1" and repo "tools" give
                    // /api/v1/repos/team1/tools/contents.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // ChangeFilesOptions is not a Stream, so this call sends the JSON form of the
                    // body, written with the shared serializer options.
                    httpRequestMessageLocalVar.Content = (body as object as Stream) != null
                        ? new StreamContent(body as object as Stream)
                        : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));

                    // Every token fetched below is added here for the 429 handling.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyXMIVAZAOTPTokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyXMIVAZAOTPTokenLocalVar);
                    apiKeyXMIVAZAOTPTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyAuthorizationTokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyAuthorizationTokenLocalVar);
                    apiKeyAuthorizationTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeySudoTokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeySudoTokenLocalVar);
                    apiKeySudoTokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // Query tokens update the collection, and Query is reassigned after each one
                    // so no parameter is lost.
                    ApiKeyToken apiKeyaccessTokenTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyaccessTokenTokenLocalVar);
                    apiKeyaccessTokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeysudoTokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeysudoTokenLocalVar);
                    apiKeysudoTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeytokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeytokenTokenLocalVar);
                    apiKeytokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The final URI is taken here, after all three query tokens.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // Sets the JSON media type on the content when one is selected, replacing the
                    // text type that StringContent starts with.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
                    }

                    // Requests a JSON reply when an Accept value is selected.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json"
                     });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    // Sent as POST, like the diff patch call, but to the contents path.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block ends, after it has been
                    // wrapped and the hooks have run.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object receives the body text, the contents path template
                        // and the start time taken just before sending.
                        RepoChangeFilesApiResponse apiResponseLocalVar = new RepoChangeFilesApiResponse(LoggerFactory.CreateLogger<RepoChangeFilesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/contents", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook and the default log run before Events is notified.
                        AfterRepoChangeFilesDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoChangeFiles(apiResponseLocalVar);

                        // Only 429 triggers extra work; other error statuses come back as ordinary
                        // responses.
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
            catch (Exception exceptionLocalVar)
            {
                // Reports the failure with the template and the partly built path before Events is
                // notified.
                OnErrorRepoChangeFilesDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/contents", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoChangeFiles(exceptionLocalVar);
                // A bare rethrow keeps the stack trace; RepoChangeFilesOrDefaultAsync maps it to
                // null.
                throw;
            }
        }

        /// <summary>
        /// All three strings must be non-null. The collaborator name is checked the same way as
        /// owner and repo, and empty strings pass.
        /// </summary>
        private void ValidateRepoCheckCollaborator(string owner, string repo, string collaborator)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (collaborator == null)
                throw new ArgumentNullException(nameof(collaborator));
        }

        /// <summary>
        /// Runs the optional After hook for the collaborator check, then logs the default line
        /// unless the hook suppressed it.
        /// </summary>
        private void AfterRepoCheckCollaboratorDefaultImplementation(IRepoCheckCollaboratorApiResponse apiResponseLocalVar, string owner, string repo, string collaborator)
        {
            bool suppressDefaultLog = false;
            AfterRepoCheckCollaborator(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, collaborator);
            if (suppressDefaultLog)
                return;

            // Same default line as the other calls: elapsed seconds, status code and path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        partial void AfterRepoCheckCollaborator(ref bool suppressDefaultLog, IRepoCheckCollaboratorApiResponse apiResponseLocalVar, string owner, string repo, string collaborator);

        /// <summary>
        /// Error default for the collaborator check. The hook can suppress the generic error log,
        /// but the caller still rethrows.
        /// </summary>
        private void OnErrorRepoCheckCollaboratorDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string collaborator)
        {
            bool suppressDefaultLog = false;

            // Receives the template, the built path and all three string arguments, so the hook
            // can tell which collaborator check failed.
            OnErrorRepoCheckCollaborator(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, collaborator);

            if (suppressDefaultLog)
                return;

            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        partial void OnErrorRepoCheckCollaborator(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string collaborator);

        /// <summary>
        /// Check if a user is a collaborator of a repository 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="collaborator"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>null</returns>
        public async Task<IRepoCheckCollaboratorApiResponse> RepoCheckCollaboratorOrDefaultAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited inside the try so that any failure of the collaborator request is caught
                // here.
                return await RepoCheckCollaboratorAsync(owner, repo, collaborator, cancellationToken).ConfigureAwait(false);
            }
            // Error handled in local methods
            catch (Exception)
            {
                // Any exception becomes null, matching the other OrDefault wrappers; reporting has
                // already been done by the inner method.
                return null;
            }
        }
    }
}
