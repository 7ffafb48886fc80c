/*
 * Builds, authenticates and sends HTTP DELETE requests that remove reactions and attachments on
 * issues and issue comments, and returns wrapped responses. Each full request method follows the
 * same path: it validates the arguments, fills a path template under the HttpClient base address,
 * applies API-key tokens to headers and the query string plus a basic token, sends the request,
 * wraps the response, logs it, raises a response event, and marks every used token rate-limited on
 * HTTP 429. Failures are logged, raised as error events and rethrown. The OrDefault methods wrap
 * these calls and turn any exception into null. All methods share the class's HttpClient, token
 * providers, loggers, events and JSON options.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi
    {
        /// <summary>
        /// Called after every completed round trip of the comment-reaction delete, whatever the
        /// status code. It passes the logger the elapsed seconds (DownloadedAt minus RequestedAt),
        /// the status code and the path.
        /// </summary>
        private void AfterIssueDeleteCommentReactionDefaultImplementation(Api.IIssueDeleteCommentReactionApiResponse apiResponseLocalVar, string owner, string repo, long id, Mivaza.Net.Client.Option<Model.EditReactionOption?> content)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called from the catch block of the full request method, before the error event is raised
        /// and the exception rethrown. Only the exception and a fixed message reach the log; the
        /// path and argument values it receives are not written.
        /// </summary>
        private void OnErrorIssueDeleteCommentReactionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, Mivaza.Net.Client.Option<Model.EditReactionOption?> content)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Remove a reaction from a comment of an issue 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="content"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="Api.IIssueDeleteCommentReactionApiResponse"/></returns>
        public async Task<Api.IIssueDeleteCommentReactionApiResponse?> IssueDeleteCommentReactionOrDefaultAsync(string owner, string repo, long id, Mivaza.Net.Client.Option<Model.EditReactionOption?> content = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from the full call is caught here and turned into null. That includes
            // an ArgumentNullException from validation, transport errors and cancellation. The
            // full method has already logged the exception and raised the error event before
            // rethrowing, so those side effects still happen.
            try
            {
                return await IssueDeleteCommentReactionAsync(owner, repo, id, content, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null therefore means the call threw, not that the server refused: a 404 or 429
                // answer still comes back as a response object.
                return null;
            }
        }

        /// <summary>
        /// Remove a reaction from a comment of an issue 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="content"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="Api.IIssueDeleteCommentReactionApiResponse"/></returns>
        public async Task<Api.IIssueDeleteCommentReactionApiResponse> IssueDeleteCommentReactionAsync(string owner, string repo, long id, Mivaza.Net.Client.Option<Model.EditReactionOption?> content = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can report whatever path the builder
            // held when the failure happened. If validation throws, the builder has not been
            // touched and still holds its default path.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Runs inside the try, so an argument error gets the same logging, error event and
                // rethrow as a network failure.
                ValidateIssueDeleteCommentReaction(owner, repo, content);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // The null-forgiving operator assumes HttpClient has a base address. If it has
                    // none, this dereference throws and the call goes down the catch path.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Prefixes the endpoint template with the base address path unless that path
                    // is just the root. For a base path of /api/v1 the result is
                    // /api/v1/repos/{owner}/{repo}/issues/comments/{id}/reactions. For a root base
                    // it is the template alone, which avoids a leading double slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/comments/{id}/reactions" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/comments/{id}/reactions";
                    // The Path setter percent-encodes the braces, so each placeholder is searched
                    // for as %7B…%7D rather than in brace form. Values go through
                    // EscapeDataString, so an owner of "my org" becomes my%20org, and a slash
                    // inside a value is encoded instead of adding a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The long id is formatted with ToString, so comment 42 gives
                    // …/issues/comments/42/reactions.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    // Starts an empty query collection. Each query-token step below receives it,
                    // and the URI query is rebuilt from it.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // The optional reaction body is attached only when the caller set the option.
                    // A Stream value is sent as stream content; any other value is serialized to
                    // JSON with the shared serializer options. When the option is unset, the
                    // DELETE goes out with no body.
                    if (content.IsSet)
                        httpRequestMessageLocalVar.Content = ((content.Value as object) is System.IO.Stream contentStream)
                            ? new System.Net.Http.StreamContent(contentStream)
                            : new System.Net.Http.StringContent(System.Text.Json.JsonSerializer.Serialize(content.Value, _jsonSerializerOptions));
                    // Collects every token applied to this request, so that a 429 answer can put
                    // all of them into rate limiting together.
                    List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();


                    // Three API-key tokens are looked up by key name and each is applied as a
                    // request header. Every lookup receives the cancellation token, so cancelling
                    // during any of them ends the call through the catch path.
                    Client.ApiKeyToken tokenInHeader1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInHeader1);
                    tokenInHeader1.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken tokenInHeader2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInHeader2);
                    tokenInHeader2.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken tokenInHeader3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInHeader3);
                    tokenInHeader3.UseInHeader(httpRequestMessageLocalVar);

                    // Each query token gets the request, the builder and the shared collection.
                    // The builder's Query is reassigned from the whole collection after each one,
                    // so the final query holds every entry gathered so far.
                    Client.ApiKeyToken tokenInQuery4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInQuery4);
                    tokenInQuery4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken tokenInQuery5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInQuery5);
                    tokenInQuery5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken tokenInQuery6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInQuery6);
                    tokenInQuery6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The request URI is taken from the builder only after all query tokens have
                    // run. Builder.Uri produces a new Uri snapshot, so query entries added after
                    // this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic token is fetched with an empty key and goes into a header, so it
                    // can follow the URI assignment.
                    Client.BasicToken tokenInBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInBasic);
                    tokenInBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // Chooses from the single candidate application/json. The header is set only
                    // when a body exists, so a bodiless DELETE carries no Content-Type. When a
                    // body exists, this replaces the content type that StringContent or
                    // StreamContent set by default.
                    string? contentTypeLocalVar = Client.ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("DELETE");

                    // Captured just before sending, so the duration logged by the after-hook runs
                    // from here to the response's DownloadedAt.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    // With the default completion option, the body is buffered before SendAsync
                    // returns. A non-success status does not throw here, so error statuses flow
                    // through the normal path below.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read into a string while the response is still alive,
                        // because the using block disposes the response when the method returns.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The wrapper receives the path template rather than the resolved path,
                        // together with the request, response, raw body, send time and JSON
                        // options.
                        IssueApi.IssueDeleteCommentReactionApiResponse apiResponseLocalVar = new IssueApi.IssueDeleteCommentReactionApiResponse(LoggerFactory.CreateLogger<IssueApi.IssueDeleteCommentReactionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/repos/{owner}/{repo}/issues/comments/{id}/reactions", requestedAtLocalVar, _jsonSerializerOptions);

                        // The order is fixed: the after-hook logs first, then event subscribers
                        // run, then rate limiting is checked. An exception thrown by a subscriber
                        // lands in the catch block and is rethrown.
                        AfterIssueDeleteCommentReactionDefaultImplementation(apiResponseLocalVar, owner, repo, id, content);

                        Events.ExecuteOnIssueDeleteCommentReaction(apiResponseLocalVar);

                        // Only HTTP 429 triggers rate limiting, and then on every collected token,
                        // the basic token included. Other error statuses are returned unchanged.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Client.TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();
                        }

                        // Returned for every status code, so callers must inspect it to tell
                        // success from failure.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs with the template and whatever path the builder had reached, then raises
                // the error event. The bare throw rethrows the original exception with its stack
                // trace intact.
                OnErrorIssueDeleteCommentReactionDefaultImplementation(e, "/repos/{owner}/{repo}/issues/comments/{id}/reactions", uriBuilderLocalVar.Path, owner, repo, id, content);
                Events.ExecuteOnErrorIssueDeleteCommentReaction(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null owner or repo with ArgumentNullException. Empty strings pass and become
        /// empty path segments. The two long ids need no check because they cannot be null.
        /// </summary>
        private void ValidateIssueDeleteIssueAttachment(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Same after-hook as for the reaction delete: it passes the logger the elapsed seconds,
        /// the status code and the path.
        /// </summary>
        private void AfterIssueDeleteIssueAttachmentDefaultImplementation(Api.IIssueDeleteIssueAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long index, long attachmentId)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception and a fixed message. The template, resolved path, index and
        /// attachment id it receives are not written.
        /// </summary>
        private void OnErrorIssueDeleteIssueAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, long attachmentId)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete an issue attachment 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="Api.IIssueDeleteIssueAttachmentApiResponse"/></returns>
        public async Task<Api.IIssueDeleteIssueAttachmentApiResponse?> IssueDeleteIssueAttachmentOrDefaultAsync(string owner, string repo, long index, long attachmentId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Converts any failure of the full attachment delete into null, after that method has
            // already logged and raised its error event.
            try
            {
                return await IssueDeleteIssueAttachmentAsync(owner, repo, index, attachmentId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A server error status is not a failure here; only a thrown exception yields
                // null.
                return null;
            }
        }

        /// <summary>
        /// Delete an issue attachment 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="Api.IIssueDeleteIssueAttachmentApiResponse"/></returns>
        public async Task<Api.IIssueDeleteIssueAttachmentApiResponse> IssueDeleteIssueAttachmentAsync(string owner, string repo, long index, long attachmentId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch block can pass the builder's current path to the
            // error hook.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Only owner and repo are checked; index and attachmentId are longs, so any value,
                // including zero or a negative number, goes into the path as is.
                ValidateIssueDeleteIssueAttachment(owner, repo);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The issue index and the attachment id follow the issue segment. For index 7
                    // and attachment 3, the path ends …/issues/7/assets/3.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                    // The search string keeps its underscore as %7Battachment_id%7D, since the
                    // Path setter encodes only the braces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Battachment_id%7D", System.Uri.EscapeDataString(attachmentId.ToString()));

                    // No request body is built for this endpoint, so the request carries only the
                    // path, the tokens and the verb.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Gathers every token used, for the rate-limit step on a 429 answer.
                    List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();


                    // Header tokens are applied in the same order as in the reaction delete, and
                    // each lookup can be cancelled.
                    Client.ApiKeyToken tokenInHeader1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInHeader1);
                    tokenInHeader1.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken tokenInHeader2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInHeader2);
                    tokenInHeader2.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken tokenInHeader3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInHeader3);
                    tokenInHeader3.UseInHeader(httpRequestMessageLocalVar);

                    // The query is rebuilt after each query token, so all three can contribute
                    // entries.
                    Client.ApiKeyToken tokenInQuery4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInQuery4);
                    tokenInQuery4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken tokenInQuery5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInQuery5);
                    tokenInQuery5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken tokenInQuery6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInQuery6);
                    tokenInQuery6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set after the last query token so the URI includes every query entry.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    Client.BasicToken tokenInBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInBasic);
                    tokenInBasic.UseInHeader(httpRequestMessageLocalVar, "");
                    // No Content is set here, so no content-type step is needed before the verb.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("DELETE");

                    // Marks the send time used for the logged duration.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    // SendAsync does not throw on error statuses, so 404 or 429 answers come back
                    // through this block.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The path template, not the resolved path, is stored in the wrapper.
                        IssueApi.IssueDeleteIssueAttachmentApiResponse apiResponseLocalVar = new IssueApi.IssueDeleteIssueAttachmentApiResponse(LoggerFactory.CreateLogger<IssueApi.IssueDeleteIssueAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before event subscribers, and any exception from either is
                        // caught, logged and rethrown below.
                        AfterIssueDeleteIssueAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, index, attachmentId);

                        Events.ExecuteOnIssueDeleteIssueAttachment(apiResponseLocalVar);

                        // On 429, every collected token, including the basic token, starts its
                        // rate limit before the response is returned.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Client.TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Reports the failure with the template and the builder's path at that moment,
                // raises the error event, then rethrows.
                OnErrorIssueDeleteIssueAttachmentDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}", uriBuilderLocalVar.Path, owner, repo, index, attachmentId);
                Events.ExecuteOnErrorIssueDeleteIssueAttachment(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null owner or repo. The comment id and attachment id are longs and are used
        /// without range checks.
        /// </summary>
        private void ValidateIssueDeleteIssueCommentAttachment(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Passes the logger the elapsed seconds, the status code and the path after each completed
        /// comment-attachment delete.
        /// </summary>
        private void AfterIssueDeleteIssueCommentAttachmentDefaultImplementation(Api.IIssueDeleteIssueCommentAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long id, long attachmentId)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception with a fixed message; its other arguments are not written.
        /// </summary>
        private void OnErrorIssueDeleteIssueCommentAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, long attachmentId)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a comment attachment 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="Api.IIssueDeleteIssueCommentAttachmentApiResponse"/></returns>
        public async Task<Api.IIssueDeleteIssueCommentAttachmentApiResponse?> IssueDeleteIssueCommentAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps the full comment-attachment delete and swallows any exception, including
            // cancellation, into a null result.
            try
            {
                return await IssueDeleteIssueCommentAttachmentAsync(owner, repo, id, attachmentId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The full method has already logged and raised the error event by the time this
                // null is returned.
                return null;
            }
        }

        /// <summary>
        /// Delete a comment attachment 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="Api.IIssueDeleteIssueCommentAttachmentApiResponse"/></returns>
        public async Task<Api.IIssueDeleteIssueCommentAttachmentApiResponse> IssueDeleteIssueCommentAttachmentAsync(string owner, string repo, long id, long attachmentId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same flow as the issue-attachment delete, except that a comment id replaces the
            // issue index.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                ValidateIssueDeleteIssueCommentAttachment(owner, repo);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // For comment 42 and attachment 3 on a root base address, the path becomes
                    // /repos/{owner}/{repo}/issues/comments/42/assets/3 before owner and repo are
                    // filled.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                    // Filled last, after owner, repo and id. Replace matches only the exact
                    // %7Battachment_id%7D string, so the earlier id placeholder is unaffected.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Battachment_id%7D", System.Uri.EscapeDataString(attachmentId.ToString()));

                    // An empty collection for the query-token steps; the query is rebuilt from it
                    // after each one.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();


                    // The same three header tokens are fetched by name and applied to the request.
                    Client.ApiKeyToken tokenInHeader1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInHeader1);
                    tokenInHeader1.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken tokenInHeader2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInHeader2);
                    tokenInHeader2.UseInHeader(httpRequestMessageLocalVar);
                    Client.ApiKeyToken tokenInHeader3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInHeader3);
                    tokenInHeader3.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenInQuery4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInQuery4);
                    tokenInQuery4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken tokenInQuery5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInQuery5);
                    tokenInQuery5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Client.ApiKeyToken tokenInQuery6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInQuery6);
                    tokenInQuery6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed only after all query tokens have run, so the request URI includes
                    // their entries.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    Client.BasicToken tokenInBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenInBasic);
                    tokenInBasic.UseInHeader(httpRequestMessageLocalVar, "");
                    // The request has no body, so the DELETE is sent without Content or a
                    // Content-Type.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("DELETE");

                    var requestedAtLocalVar = DateTime.UtcNow;
                    // Returns even for error statuses; only transport failures or cancellation
                    // throw here.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        IssueApi.IssueDeleteIssueCommentAttachmentApiResponse apiResponseLocalVar = new IssueApi.IssueDeleteIssueCommentAttachmentApiResponse(LoggerFactory.CreateLogger<IssueApi.IssueDeleteIssueCommentAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The after-hook logs, then event subscribers run; a throwing subscriber
                        // sends control to the catch block.
                        AfterIssueDeleteIssueCommentAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, id, attachmentId);

                        Events.ExecuteOnIssueDeleteIssueCommentAttachment(apiResponseLocalVar);

                        // Only a 429 answer starts rate limiting on the collected tokens.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Client.TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Reports the template and the current builder path, raises the error event, and
                // rethrows the original exception.
                OnErrorIssueDeleteIssueCommentAttachmentDefaultImplementation(e, "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}", uriBuilderLocalVar.Path, owner, repo, id, attachmentId);
                Events.ExecuteOnErrorIssueDeleteIssueCommentAttachment(e);
                throw;
            }
        }

        /// <summary>
        /// Besides the null checks on owner and repo, this rejects a body that was explicitly set
        /// to null. An unset option passes. Option distinguishes "not given" from "given as null",
        /// so default(Option) is accepted while a set null value throws ArgumentNullException.
        /// </summary>
        private void ValidateIssueDeleteIssueReaction(string owner, string repo, Mivaza.Net.Client.Option<Model.EditReactionOption?> content)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
            // IsSet is tested first, so an unset option is never treated as a null body.
            if (content.IsSet && content.Value == null)
                throw new ArgumentNullException(nameof(content));
        }

        /// <summary>
        /// Passes the logger the elapsed seconds, the status code and the path after an
        /// issue-reaction delete completes.
        /// </summary>
        private void AfterIssueDeleteIssueReactionDefaultImplementation(Api.IIssueDeleteIssueReactionApiResponse apiResponseLocalVar, string owner, string repo, long index, Mivaza.Net.Client.Option<Model.EditReactionOption?> content)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception and a fixed message; the index and content it receives are not
        /// written.
        /// </summary>
        private void OnErrorIssueDeleteIssueReactionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Mivaza.Net.Client.Option<Model.EditReactionOption?> content)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Remove a reaction from an issue 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="content"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="Api.IIssueDeleteIssueReactionApiResponse"/></returns>
        public async Task<Api.IIssueDeleteIssueReactionApiResponse?> IssueDeleteIssueReactionOrDefaultAsync(string owner, string repo, long index, Mivaza.Net.Client.Option<Model.EditReactionOption?> content = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from the issue-reaction delete, including validation errors and
            // cancellation, is caught here.
            try
            {
                return await IssueDeleteIssueReactionAsync(owner, repo, index, content, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null signals a thrown exception; a response with an error status is still
                // returned as an object.
                return null;
            }
        }
    }
}
