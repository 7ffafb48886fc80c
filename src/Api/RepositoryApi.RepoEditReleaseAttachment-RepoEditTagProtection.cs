/*
 * Sends PATCH requests that edit a release attachment, a release and a tag protection, and
 * supplies the validation, logging and null-returning wrappers for editing a wiki page. Each Async
 * method follows the same steps. It validates the arguments, then builds the URL from the
 * HttpClient base address and a path template. It serializes the optional body, attaches every
 * credential the key providers return, then sends the request. It wraps the reply in a typed
 * response, runs the After hook and the success event, and starts rate limiting on each token when
 * the server answers 429. Any exception is logged, raised as an error event and rethrown, and the
 * OrDefault variants turn any exception into a null result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    ///  
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Edit a release attachment Edit a release attachment.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release</param>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="body">name of attachment (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoEditReleaseAttachmentApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoEditReleaseAttachmentApiResponse> RepoEditReleaseAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, Mivaza.Net.Client.Option<EditAttachmentOptions?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to the throwing variant, so validation, hooks, events and rate limiting
            // still run before any exception reaches this catch.
            try
            {
                return await RepoEditReleaseAttachmentAsync(owner, repo, id, attachmentId, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception )
            {
                // Every failure returns null, including an ArgumentNullException from validation,
                // a cancelled token or a transport error. Callers cannot tell these apart from the
                // result and should check for null before using it.
                return null;
            }
        }

        /// <summary>
        /// Edit a release attachment Edit a release attachment.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release</param>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="body">name of attachment (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoEditReleaseAttachmentApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoEditReleaseAttachmentApiResponse> RepoEditReleaseAttachmentAsync(string owner, string repo, long id, long attachmentId, Mivaza.Net.Client.Option<EditAttachmentOptions?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so that the catch block can still read the partly built
            // Path when a later step throws.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs inside the try, so a null owner or repo also goes through the
                // OnError hook and the error event before it is rethrown.
                ValidateRepoEditReleaseAttachment(owner, repo, body);
                // The request message is disposed when this block ends. That also disposes any
                // body content attached to it, including a caller's stream wrapped in
                // StreamContent.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only scheme, host and port are copied from the base address. The base path
                    // is handled separately on the next lines, and any query on the base address
                    // is not carried over.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A root base address uses the template as it stands. Otherwise the base path
                    // is prefixed, for example "/api/v1" gives
                    // "/api/v1/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}";
                    // Setting UriBuilder.Path percent-escapes the braces, so the placeholders are
                    // matched in their escaped "%7B...%7D" form. Each value is escaped with
                    // EscapeDataString, so an owner "my org" becomes "my%20org" and a "/" in a
                    // value cannot add a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The release id is formatted with long.ToString, so 42 becomes "42". The
                    // attachment id in the next step is substituted the same way.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Battachment_id%7D", System.Uri.EscapeDataString(attachmentId.ToString()));

                    // Starts from an empty collection that the query-bound tokens below fill in.
                    // Its ToString produces the URL-encoded query string that is written back into
                    // the builder.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    // to determine the Content-Type header
                    if (body.IsSet)
                    {
                        // A body value that is a Stream is sent as raw bytes. Any other value is
                        // serialized to JSON with the shared serializer options. When the body is
                        // not set, the request carries no content at all.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // Collects every token used for this request so that all of them can be put
                    // into rate limiting together if the server answers 429.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    // The first three credentials are fetched one by one and added as request
                    // headers. Each GetAsync is awaited with the caller's token, so cancellation
                    // can stop the request before anything is sent.
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarX_Mivaza_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_Mivaza_OTP);

                    tokenLocalVarX_Mivaza_OTP.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);

                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);

                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarAccess_Token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAccess_Token);

                    // The next three credentials go into the query string. After each UseInQuery
                    // the builder's Query is rebuilt from the shared collection, so the parameters
                    // accumulate rather than replace each other.
                    tokenLocalVarAccess_Token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Must follow every UseInQuery call. The builder only sees parameters that
                    // have been copied back from the collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarSudoQuery = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudoQuery);

                    tokenLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarToken);

                    tokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is frozen here, after the last query token has been added. Any query
                    // change made after this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic-auth token is fetched with an empty name and applied as a header.
                    // It is added after the URI is set, since it does not touch the query.
                    Mivaza.Net.Client.BasicToken tokenLocalVarBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasic);

                    tokenLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // make the HTTP request

                    string contentType = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(new string[] { "application/json"});
                    // StringContent sets its own text/plain type. This replaces it with the type
                    // chosen from the JSON list, and only when a body exists, so a request without
                    // a body gets no Content-Type header.
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);
                    }

                    // Adds an Accept header only when the selector returns a value from the
                    // offered JSON type.
                    string accept = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] {"application/json"});
                    if (accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(accept));
                    }

                    // The verb is set last, after all headers and the URI, and uses PATCH for this
                    // edit.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // Taken just before the send, in UTC. The response keeps it as RequestedAt,
                    // and the After hook subtracts it from DownloadedAt to log how long the call
                    // took.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block exits. Its body is read
                    // into a string first, so the typed response keeps the content after disposal.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is buffered as text whatever the status code, so error
                        // responses are read and wrapped as well.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Receives the path template, not the filled-in path, so logs and events
                        // group calls by endpoint rather than by owner or id.
                        RepoEditReleaseAttachmentApiResponse apiResponseLocalVar = new RepoEditReleaseAttachmentApiResponse(LoggerFactory.CreateLogger<RepoEditReleaseAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}", requestedAtLocalVar, _jsonSerializerOptions);
                        // Runs on every response, whether it succeeded or failed, before the event
                        // handlers see it.
                        AfterRepoEditReleaseAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, id, attachmentId, body);

                        // Success-path event. It fires for any HTTP status, because a status code
                        // alone never throws here.
                        Events.ExecuteOnRepoEditReleaseAttachment(apiResponseLocalVar);
                        
                        // A 429 starts rate limiting on every token collected above, including
                        // header, query and basic tokens, not only the one that was rejected.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }
                        // The typed response goes back to the caller even for non-success
                        // statuses. Checking the status code is up to the caller.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Passes both the template and whatever path the builder held when the failure
                // happened, which may still be empty if validation threw first.
                OnErrorRepoEditReleaseAttachmentDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}", uriBuilderLocalVar.Path, owner, repo, id, attachmentId, body);
                Events.ExecuteOnErrorRepoEditReleaseAttachment(exceptionLocalVar);
                // A bare throw keeps the original stack trace after the hook and the error event
                // have run.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void ValidateRepoEditReleaseAttachment(string owner, string repo, Mivaza.Net.Client.Option<EditAttachmentOptions?> body)
        {
            // Only null is rejected. Empty strings pass and produce an empty path segment.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset Option is allowed and sends no body. An Option that is explicitly set to
            // null is refused.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>
        /// <param name="attachmentId"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void AfterRepoEditReleaseAttachmentDefaultImplementation(IRepoEditReleaseAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long id, long attachmentId, Mivaza.Net.Client.Option<EditAttachmentOptions?> body)
        {
            // Logs the elapsed time, the status code and the path at Information level. The id,
            // attachment id and body arguments are accepted but not used.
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
        /// <param name="id"></param>
        /// <param name="attachmentId"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorRepoEditReleaseAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, long attachmentId, Mivaza.Net.Client.Option<EditAttachmentOptions?> body)
        {
            // Logs at Error level with the exception attached, and the error event runs
            // afterwards. The path and argument parameters are accepted but not used in the
            // message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Edit a release Update a release.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoEditReleaseApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoEditReleaseApiResponse> RepoEditReleaseAsync(string owner, string repo, long id, Mivaza.Net.Client.Option<EditReleaseOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same flow as the attachment edit. It uses one fewer path placeholder and its own
            // validation, hook and event members.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoEditRelease(owner, repo, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The template ends at the release id, so a non-root base path such as
                    // "/api/v1" gives "/api/v1/repos/{owner}/{repo}/releases/{id}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/releases/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The id is the release id as a long, formatted with its invariant digits, for
                    // example 7 becomes "7".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    // to determine the Content-Type header
                    if (body.IsSet)
                    {
                        // The EditReleaseOption value is serialized to JSON unless it is a Stream,
                        // and no content is attached when the Option is unset.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // The credentials are gathered in the same order: the header keys, then the
                    // query keys with the Query rebuilt after each one, then the URI is fixed and
                    // basic auth is added.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarX_Mivaza_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_Mivaza_OTP);

                    tokenLocalVarX_Mivaza_OTP.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);

                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);

                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarAccess_Token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAccess_Token);

                    tokenLocalVarAccess_Token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarSudoQuery = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudoQuery);

                    tokenLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarToken);

                    tokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed after all three query tokens have been merged, as in the attachment
                    // edit.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    Mivaza.Net.Client.BasicToken tokenLocalVarBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasic);

                    tokenLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // make the HTTP request

                    string contentType = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(new string[] { "application/json"});
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);
                    }

                    string accept = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] {"application/json"});
                    if (accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(accept));
                    }

                    // PATCH, so only the fields present in the body are expected to change on the
                    // server.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template and not the resolved path is stored, and the requested-at
                        // time comes from just before SendAsync.
                        RepoEditReleaseApiResponse apiResponseLocalVar = new RepoEditReleaseApiResponse(LoggerFactory.CreateLogger<RepoEditReleaseApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoEditReleaseDefaultImplementation(apiResponseLocalVar, owner, repo, id, body);

                        Events.ExecuteOnRepoEditRelease(apiResponseLocalVar);
                        
                        // On 429, every token from this call starts its rate limit, the same as
                        // for the other endpoints in this class.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The OnError hook runs before the event, and the exception is rethrown unchanged.
                OnErrorRepoEditReleaseDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/releases/{id}", uriBuilderLocalVar.Path, owner, repo, id, body);
                Events.ExecuteOnErrorRepoEditRelease(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Edit a tag protections for a repository. Only fields that are set will be changed
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of protected tag</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoEditTagProtectionApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoEditTagProtectionApiResponse> RepoEditTagProtectionOrDefaultAsync(string owner, string repo, int id, Mivaza.Net.Client.Option<EditTagProtectionOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps RepoEditTagProtectionAsync, so logging and events still happen before this
            // catch sees any exception.
            try
            {
                return await RepoEditTagProtectionAsync(owner, repo, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception )
            {
                // Any exception, whether from validation, cancellation or transport, becomes a
                // null result, so null means that no response was obtained.
                return null;
            }
        }

        /// <summary>
        /// Edit a tag protections for a repository. Only fields that are set will be changed
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of protected tag</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoEditTagProtectionApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoEditTagProtectionApiResponse> RepoEditTagProtectionAsync(string owner, string repo, int id, Mivaza.Net.Client.Option<EditTagProtectionOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch can report the builder's path. This variant takes
            // an int id, not a long.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Rejects a null owner or repo, or a body that is set to null, before any URL or
                // credential work is done.
                ValidateRepoEditTagProtection(owner, repo, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The tag protection template has a single id placeholder after
                    // "tag_protections", and is prefixed by any non-root base path.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/tag_protections/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/tag_protections/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The int id is escaped the same way as the long ids, so 3 becomes "3".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    // to determine the Content-Type header
                    if (body.IsSet)
                    {
                        // A Stream body is sent raw and any other value is serialized to JSON. An
                        // unset body leaves the request without content, which also skips the
                        // Content-Type step below.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // These tokens are the ones rate limited together if the reply is 429.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarX_Mivaza_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_Mivaza_OTP);

                    tokenLocalVarX_Mivaza_OTP.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);

                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);

                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarAccess_Token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAccess_Token);

                    // The query tokens are merged into the shared collection, and the builder's
                    // Query is refreshed after each one so that the final URI carries all of them.
                    tokenLocalVarAccess_Token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarSudoQuery = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudoQuery);

                    tokenLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVarToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarToken);

                    tokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is taken from the builder only after the last query token has been
                    // merged.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    Mivaza.Net.Client.BasicToken tokenLocalVarBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasic);

                    tokenLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // make the HTTP request

                    string contentType = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(new string[] { "application/json"});
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);
                    }

                    string accept = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] {"application/json"});
                    if (accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(accept));
                    }

                    // PATCH is used here as well.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response wraps the buffered body text, the request and response
                        // messages, the template, the start time and the serializer options.
                        RepoEditTagProtectionApiResponse apiResponseLocalVar = new RepoEditTagProtectionApiResponse(LoggerFactory.CreateLogger<RepoEditTagProtectionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/tag_protections/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoEditTagProtectionDefaultImplementation(apiResponseLocalVar, owner, repo, id, body);

                        Events.ExecuteOnRepoEditTagProtection(apiResponseLocalVar);
                        
                        // Starts the rate limit for every token used in this call when the status
                        // is 429.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Reports the failure with the template and the partial path, raises the error
                // event, then rethrows.
                OnErrorRepoEditTagProtectionDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/tag_protections/{id}", uriBuilderLocalVar.Path, owner, repo, id, body);
                Events.ExecuteOnErrorRepoEditTagProtection(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void ValidateRepoEditTagProtection(string owner, string repo, Mivaza.Net.Client.Option<EditTagProtectionOption?> body)
        {
            // Only null is checked for owner and repo. The int id has no range check, so zero or
            // negative values are sent to the server as they are.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset body is allowed, but a body explicitly set to null throws
            // ArgumentNullException.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void AfterRepoEditTagProtectionDefaultImplementation(IRepoEditTagProtectionApiResponse apiResponseLocalVar, string owner, string repo, int id, Mivaza.Net.Client.Option<EditTagProtectionOption?> body)
        {
            // Called after the typed response is built and before the success event. It logs the
            // duration, the status and the path at Information level.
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
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorRepoEditTagProtectionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, int id, Mivaza.Net.Client.Option<EditTagProtectionOption?> body)
        {
            // Logs at Error level with the exception attached, before the error event runs and the
            // exception is rethrown.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="pageName"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void ValidateRepoEditWikiPage(string owner, string repo, string pageName, Mivaza.Net.Client.Option<CreateWikiPageOptions?> body)
        {
            // Owner, repo and pageName must all be non-null. pageName is the only string path
            // argument among the methods here that gets its own check.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An empty page name is not rejected, only a null one.
            if (pageName == null)
                throw new ArgumentNullException(nameof(pageName));

            // The body Option follows the same rule as the other edits: unset is fine, but set to
            // null throws.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="pageName"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void AfterRepoEditWikiPageDefaultImplementation(IRepoEditWikiPageApiResponse apiResponseLocalVar, string owner, string repo, string pageName, Mivaza.Net.Client.Option<CreateWikiPageOptions?> body)
        {
            // The wiki-page After hook logs the elapsed seconds, the status and the path like the
            // others, and ignores the remaining arguments.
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
        /// <param name="pageName"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorRepoEditWikiPageDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string pageName, Mivaza.Net.Client.Option<CreateWikiPageOptions?> body)
        {
            // Logs the wiki-page failure at Error level with the exception attached. The path and
            // argument values are not part of the message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Edit a wiki page Edit a wiki page
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="pageName">name of the page</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoEditWikiPageApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoEditWikiPageApiResponse> RepoEditWikiPageOrDefaultAsync(string owner, string repo, string pageName, Mivaza.Net.Client.Option<CreateWikiPageOptions?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to RepoEditWikiPageAsync with the same arguments and converts any
            // exception it throws into a null result.
            try
            {
                return await RepoEditWikiPageAsync(owner, repo, pageName, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception )
            {
                // Null here covers every failure, including bad arguments and cancellation, so
                // callers must treat null as "no response" without knowing why.
                return null;
            }
        }
    }
}
