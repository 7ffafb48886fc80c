/*
 * Sends repository API requests over a shared HttpClient: downloading an artifact's zip archive,
 * creating a repository from a template, and reading an annotated tag, plus a no-throw wrapper for
 * getting an artifact. Each ...Async method checks its arguments and builds the URL from
 * HttpClient.BaseAddress and a path template. It attaches the keys from ApiKeyProvider and the
 * credential from BasicTokenProvider, sends the request and wraps the reply in a typed response
 * object. It then logs, raises the matching event and, on HTTP 429, starts rate limiting on every
 * token it used. On any exception it logs, raises the error event and rethrows; each
 * ...OrDefaultAsync wrapper turns that into a null result.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Called when DownloadArtifact throws
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        private void OnErrorDownloadArtifactDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string owner,
            string repo,
            string artifactId
            )
        {
            // Only logs the exception with a fixed message; the other arguments are passed in but
            // not used here. DownloadArtifactAsync raises the error event after this returns and
            // then rethrows, so logging here never stops the exception from reaching the caller.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Get a redirect to the &#x60;zip&#x60; archive of an artifact. This operation is only available to the owner or collaborators of a repository.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="artifactId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDownloadArtifactApiResponse</returns>
        public async System.Threading.Tasks.Task<IDownloadArtifactApiResponse> DownloadArtifactOrDefaultAsync(string owner, string repo, string artifactId, System.Threading.CancellationToken cancellationToken = default)
        {
            // No-throw form of DownloadArtifactAsync: whatever the inner call throws is caught
            // here, after it has already been logged and its error event raised.
            try
            {
                // ConfigureAwait(false) keeps the continuation off the caller's synchronization
                // context, as in every await in this class.
                return await DownloadArtifactAsync(owner, repo, artifactId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure gives null, whether it is a null argument, an HTTP failure or a
                // cancelled token (OperationCanceledException derives from Exception). Callers
                // must check for null and cannot tell these cases apart.
                return null;
            }
        }

        /// <summary>
        /// Get a redirect to the &#x60;zip&#x60; archive of an artifact. This operation is only available to the owner or collaborators of a repository.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="artifactId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDownloadArtifactApiResponse</returns>
        public async System.Threading.Tasks.Task<IDownloadArtifactApiResponse> DownloadArtifactAsync(string owner, string repo, string artifactId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report its Path. A fresh
            // UriBuilder has the path "/", so if validation throws before the path is built, "/"
            // is what the error handler receives.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before any request object is made, so bad arguments fail fast and still
                // pass through the catch block's logging and error event.
                ValidateDownloadArtifact(owner, repo, artifactId);


                // The request message is disposed when this block exits, which happens after the
                // response has been read and wrapped.
                using (var httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from BaseAddress; any query string on
                    // the base address is not carried over.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A root base path is not prepended, which avoids a leading double slash. A
                    // base path such as "/api/v1" gives
                    // "/api/v1/repos/{owner}/{repo}/actions/artifacts/{artifact_id}/zip".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}/zip" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}/zip";
                    // The UriBuilder.Path setter escapes the braces, so the placeholders are
                    // stored as "%7Bowner%7D" and must be matched in that form. EscapeDataString
                    // also encodes any '/' in the value, so one argument cannot add path segments.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString((owner).ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString((repo).ToString()));
                    // A value left unreplaced would stay in the path as a literal escaped
                    // placeholder, so every placeholder in the template needs its own Replace.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bartifact_id%7D", System.Uri.EscapeDataString((artifactId).ToString()));

                    // Starts an empty, mutable name/value collection. The query-placed tokens
                    // below add to it, and the URL's query is rebuilt from the whole collection
                    // each time.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);


                    // Every token attached to this request is collected here, so that a 429 reply
                    // can start rate limiting on all of them at once.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    // Each GetAsync awaits the provider with the caller's token, so cancellation
                    // can stop the request before anything is sent.
                    var apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    // Header tokens only touch the request message, not the URL, so they can be
                    // applied before the URI is final.
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);


                    var apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);


                    var apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);


                    // Query tokens write into the shared collection through UseInQuery. The
                    // uriBuilder is passed along as well.
                    var apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Rebuilding Query from the full collection after each token keeps entries
                    // added by earlier tokens. With two tokens set, the query ends up holding both
                    // pairs, not only the last.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed only here, after every query-placed token has been applied.
                    // Anything added to the collection after this line would not reach the
                    // request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential goes into a header, so it can come after the URI has
                    // been set.
                    var basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    // This GET sets no Accept header, unlike the other requests here that expect
                    // JSON bodies.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken just before sending, so the response object's timing covers only the
                    // network exchange and reading the body, not building the request.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block exits, so its body is read
                    // in full first and handed on as a string.
                    using (var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // ReadAsStringAsync is called without the cancellation token, so once
                        // headers have arrived, cancelling does not stop the body read.
                        var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The unexpanded path template is passed rather than the built path, so
                        // responses for different owners and artifacts share the same Path value.
                        var apiResponseLocalVar = new DownloadArtifactApiResponse(LoggerFactory.CreateLogger<DownloadArtifactApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}/zip", requestedAtLocalVar, _jsonSerializerOptions);

                        // Runs the per-operation post-processing before subscribers see the
                        // response through the event.
                        AfterDownloadArtifactDefaultImplementation(apiResponseLocalVar, owner, repo, artifactId);

                        // Subscribers are notified for every completed exchange, including error
                        // status codes, since the status is only checked afterwards.
                        Events.ExecuteOnDownloadArtifact(apiResponseLocalVar);

                        // Only 429 starts rate limiting; other error codes are still returned as
                        // normal responses and do not throw here.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            // BeginRateLimit is called on every gathered token, including the ones
                            // placed in the query and the basic credential.
                            tokenBaseLocalVars.ForEach(tokenBaseLocalVar => tokenBaseLocalVar.BeginRateLimit());
                        }

                        // Returned even for non-success codes. The caller reads the status from
                        // the response object, since no exception is raised for it here.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Receives the template and whatever path had been built when the failure
                // happened. That path is "/" if validation failed, the filled-in path if sending
                // failed.
                OnErrorDownloadArtifactDefaultImplementation(e, "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}/zip", uriBuilderLocalVar.Path, owner, repo, artifactId);
                Events.ExecuteOnErrorDownloadArtifact(e);
                // A bare throw keeps the original stack trace, so the caller sees the exception
                // exactly as it was raised.
                throw;
            }

        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="templateOwner"></param>
        /// <param name="templateRepo"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateGenerateRepo(string templateOwner, string templateRepo, Option<GenerateRepoOption?> body)
        {
            // Null checks only; empty strings pass and end up as empty path segments.
            if (templateOwner == null)
                throw new ArgumentNullException(nameof(templateOwner));

            if (templateRepo == null)
                throw new ArgumentNullException(nameof(templateRepo));

            // An unset Option means no body is sent and is allowed. A set Option holding null is
            // rejected, so "no body" must be written as an unset Option, not as null.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));

        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="templateOwner"></param>
        /// <param name="templateRepo"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void AfterGenerateRepoDefaultImplementation(IGenerateRepoApiResponse apiResponseLocalVar, string templateOwner, string templateRepo, Option<GenerateRepoOption?> body)
        {
            // Logs elapsed seconds (DownloadedAt minus RequestedAt), the status code and the path
            // template. Each value is passed to the message template by position.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called when GenerateRepo throws
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        private void OnErrorGenerateRepoDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string templateOwner,
            string templateRepo,
            Option<GenerateRepoOption?> body
            )
        {
            // Logs the exception with a fixed message; GenerateRepoAsync then raises the error
            // event and rethrows.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Create a repository using a template
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="templateOwner">name of the template repository owner</param>
        /// <param name="templateRepo">name of the template repository</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGenerateRepoApiResponse</returns>
        public async System.Threading.Tasks.Task<IGenerateRepoApiResponse> GenerateRepoOrDefaultAsync(string templateOwner, string templateRepo, Option<GenerateRepoOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // No-throw form of GenerateRepoAsync. A null body, a failed POST and a cancellation
            // all come back as the same null result.
            try
            {
                return await GenerateRepoAsync(templateOwner, templateRepo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null here means the call failed in any way; it is never a successful response.
                return null;
            }
        }

        /// <summary>
        /// Create a repository using a template
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="templateOwner">name of the template repository owner</param>
        /// <param name="templateRepo">name of the template repository</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGenerateRepoApiResponse</returns>
        public async System.Threading.Tasks.Task<IGenerateRepoApiResponse> GenerateRepoAsync(string templateOwner, string templateRepo, Option<GenerateRepoOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch block can report the path; it is still "/" if
            // validation throws.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Rejects a null owner or template name, or a set body holding null, before the
                // request message is created.
                ValidateGenerateRepo(templateOwner, templateRepo, body);


                using (var httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same root check as the other requests: a base path of "/" gives
                    // "/repos/{template_owner}/{template_repo}/generate", while "/api" gives
                    // "/api/repos/...".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{template_owner}/{template_repo}/generate" : HttpClient.BaseAddress.AbsolutePath + "/repos/{template_owner}/{template_repo}/generate";
                    // Matches the escaped placeholder form that the Path setter stored; the value
                    // itself is encoded with EscapeDataString.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btemplate_owner%7D", System.Uri.EscapeDataString((templateOwner).ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btemplate_repo%7D", System.Uri.EscapeDataString((templateRepo).ToString()));

                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // With the body unset, no content is attached and the POST goes out with no
                    // body. A value that is a Stream is sent as raw stream content; anything else
                    // is serialized to JSON with the shared serializer options.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = ((body.Value as object) as Stream) != null
                        ? (httpRequestMessageLocalVar.Content = new StreamContent((body.Value as object) as Stream))
                        : (httpRequestMessageLocalVar.Content = new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions)));

                    // Collects every token put on this request so that all of them can start rate
                    // limiting on a 429 reply.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    var apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);


                    var apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);


                    var apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);


                    // From here on, tokens go into the query collection instead of headers. The
                    // URL query is rebuilt after each one so earlier entries are kept.
                    var apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is set once all query tokens are in; later tokens may only touch
                    // headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is applied as a header after the URI is set, so it does
                    // not depend on the query.
                    var basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    // Content-Type is set only when there is content. Without a body the request
                    // has no content headers, and setting them would fail on a null Content.
                    var contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    // Asks for a JSON reply when the helper selects a media type; a null selection
                    // leaves Accept unset.
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Timestamp taken right before the POST so the logged duration covers the send
                    // and the body read.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    using (var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string while the response message is still
                        // open.
                        var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wraps the request, response, body text, path template, start time and
                        // serializer options; the typed response object is built from these.
                        var apiResponseLocalVar = new GenerateRepoApiResponse(LoggerFactory.CreateLogger<GenerateRepoApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{template_owner}/{template_repo}/generate", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logs timing and status before subscribers are notified.
                        AfterGenerateRepoDefaultImplementation(apiResponseLocalVar, templateOwner, templateRepo, body);

                        Events.ExecuteOnGenerateRepo(apiResponseLocalVar);

                        // Only HTTP 429 triggers rate limiting; other failure codes are returned
                        // as ordinary responses.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            tokenBaseLocalVars.ForEach(tokenBaseLocalVar => tokenBaseLocalVar.BeginRateLimit());
                        }

                        // Returned for any status code; non-success codes are not turned into
                        // exceptions here.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Reports the template together with the built path, which is "/" if validation
                // failed first.
                OnErrorGenerateRepoDefaultImplementation(e, "/repos/{template_owner}/{template_repo}/generate", uriBuilderLocalVar.Path, templateOwner, templateRepo, body);
                Events.ExecuteOnErrorGenerateRepo(e);
                // Rethrows unchanged so GenerateRepoOrDefaultAsync, or any other caller, sees the
                // original exception.
                throw;
            }

        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateGetAnnotatedTag(string owner, string repo, string sha)
        {
            // Each argument is checked for null only; empty strings pass validation.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A null sha fails here, before any token is fetched or any request is built.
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
        /// <returns></returns>
        private void AfterGetAnnotatedTagDefaultImplementation(IGetAnnotatedTagApiResponse apiResponseLocalVar, string owner, string repo, string sha)
        {
            // Logs elapsed seconds, the status code and the path template through positional
            // placeholders.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called when GetAnnotatedTag throws
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        private void OnErrorGetAnnotatedTagDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string owner,
            string repo,
            string sha
            )
        {
            // Logs the exception with a fixed message; GetAnnotatedTagAsync then raises the error
            // event and rethrows.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Gets the tag object for an annotated tag. Note that this API does not support lightweight tags.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha">sha of the tag. The Git tags API only supports annotated tag objects, not lightweight tags.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetAnnotatedTagApiResponse</returns>
        public async System.Threading.Tasks.Task<IGetAnnotatedTagApiResponse> GetAnnotatedTagOrDefaultAsync(string owner, string repo, string sha, System.Threading.CancellationToken cancellationToken = default)
        {
            // No-throw form of GetAnnotatedTagAsync.
            try
            {
                return await GetAnnotatedTagAsync(owner, repo, sha, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure, including a cancelled token or a null sha, comes back as null.
                return null;
            }
        }

        /// <summary>
        /// Gets the tag object for an annotated tag. Note that this API does not support lightweight tags.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha">sha of the tag. The Git tags API only supports annotated tag objects, not lightweight tags.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetAnnotatedTagApiResponse</returns>
        public async System.Threading.Tasks.Task<IGetAnnotatedTagApiResponse> GetAnnotatedTagAsync(string owner, string repo, string sha, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch block can report the path built so far.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Argument errors raised here pass through the catch block, so they are logged and
                // raise the error event before being rethrown.
                ValidateGetAnnotatedTag(owner, repo, sha);


                using (var httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/git/tags/{sha}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/git/tags/{sha}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString((owner).ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString((repo).ToString()));
                    // The sha is encoded with EscapeDataString like the other segments, so
                    // reserved characters cannot change the path's structure.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsha%7D", System.Uri.EscapeDataString((sha).ToString()));

                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);


                    // Gathers the tokens so a 429 reply can start rate limiting on all of them.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    var apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);


                    var apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);


                    var apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);


                    // From here on, tokens are placed in the query collection. The URL query is
                    // rebuilt after each one so all entries are kept.
                    var apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The request URI is set only after the last query token has been applied.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    // Asks for JSON when the helper picks a media type; this GET sends no body and
                    // so sets no Content-Type.
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Start time for the duration computed later from DownloadedAt minus
                    // RequestedAt.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    using (var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read into a string before the using block disposes the
                        // response message.
                        var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path template, not the expanded path, becomes the response's Path,
                        // so log lines group by endpoint.
                        var apiResponseLocalVar = new GetAnnotatedTagApiResponse(LoggerFactory.CreateLogger<GetAnnotatedTagApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/git/tags/{sha}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Post-processing runs before the event, so the log line comes before
                        // subscribers run.
                        AfterGetAnnotatedTagDefaultImplementation(apiResponseLocalVar, owner, repo, sha);

                        Events.ExecuteOnGetAnnotatedTag(apiResponseLocalVar);

                        // Rate limiting starts only on 429; the response is returned either way.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            tokenBaseLocalVars.ForEach(tokenBaseLocalVar => tokenBaseLocalVar.BeginRateLimit());
                        }

                        // Returned whatever its status; callers check the status on the response
                        // object.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Passes the template, the path built so far and the original arguments to the
                // error handler.
                OnErrorGetAnnotatedTagDefaultImplementation(e, "/repos/{owner}/{repo}/git/tags/{sha}", uriBuilderLocalVar.Path, owner, repo, sha);
                Events.ExecuteOnErrorGetAnnotatedTag(e);
                // A bare rethrow keeps the original stack trace.
                throw;
            }

        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="artifactId"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateGetArtifact(string owner, string repo, string artifactId)
        {
            // Null checks only; empty strings are allowed through.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A null artifactId is rejected here, before any request work starts.
            if (artifactId == null)
                throw new ArgumentNullException(nameof(artifactId));

        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="artifactId"></param>
        /// <returns></returns>
        private void AfterGetArtifactDefaultImplementation(IGetArtifactApiResponse apiResponseLocalVar, string owner, string repo, string artifactId)
        {
            // Logs elapsed seconds, the status code and the path template through positional
            // placeholders.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called when GetArtifact throws
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        private void OnErrorGetArtifactDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string owner,
            string repo,
            string artifactId
            )
        {
            // Logs the exception with a fixed message; the other arguments are not used.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Gets a specific artifact for a workflow run
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="artifactId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetArtifactApiResponse</returns>
        public async System.Threading.Tasks.Task<IGetArtifactApiResponse> GetArtifactOrDefaultAsync(string owner, string repo, string artifactId, System.Threading.CancellationToken cancellationToken = default)
        {
            // No-throw form of GetArtifactAsync, following the same pattern as the other
            // ...OrDefaultAsync wrappers here.
            try
            {
                return await GetArtifactAsync(owner, repo, artifactId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception, including cancellation, becomes a null result, so callers must
                // null-check.
                return null;
            }
        }
    }
}
