/*
 * Sends issue requests over the shared HttpClient: a POST that adds a reaction to an issue
 * comment, a POST that adds a reaction to an issue, and a DELETE that removes an issue block.
 * Alongside them sit the validation, logging and null-returning wrappers, including those for
 * removing dependencies. Each sending method validates its arguments, builds the URI from
 * HttpClient.BaseAddress with escaped path values, and attaches a JSON or stream body when the
 * option is set. It then fetches tokens from ApiKeyProvider and BasicTokenProvider in a fixed
 * order, placing them in headers or in the query string. The response text is wrapped in a typed
 * response object and passed through the After hook and Events before it is returned. Failures
 * reach the OnError hook and Events and are then rethrown, and the OrDefault wrappers turn any
 * exception into null.
 */
using Mivaza.Net;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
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
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <inheritdoc cref="IIssueApi"/>
    public sealed partial class IssueApi : IIssueApi
    {
        /// <inheritdoc />
        public async Task<IIssuePostCommentReactionApiResponse> IssuePostCommentReactionAsync(string owner, string repo, long id, Option<EditReactionOption?> content = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report whatever path had been
            // built when the failure happened.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before any request object exists, so a null argument fails fast and never
                // reaches the network code.
                ValidateIssuePostCommentReaction(owner, repo, content);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port, scheme and path are copied from BaseAddress; any query on
                    // the base address is not carried over, and the query is rebuilt from the
                    // tokens below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a root base address the template is used as is, which avoids a doubled
                    // slash; otherwise the base path is prefixed, so a base of /api/v1 yields
                    // /api/v1/repos/{owner}/{repo}/issues/comments/{id}/reactions.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/comments/{id}/reactions" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/comments/{id}/reactions";
                    // The UriBuilder.Path setter escapes the braces, so the placeholders are
                    // matched in their %7B…%7D form; EscapeDataString keeps a value from adding
                    // segments, so an owner of a/b is inserted as a%2Fb.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // Parsing an empty string gives an empty, writable collection whose ToString
                    // produces an encoded query; the query-string tokens add their values to it.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // An option that was never set sends no body at all; a set value that is a
                    // Stream is sent raw, and any other value is serialized to JSON with the
                    // shared serializer options.
                    if (content.IsSet)
                        httpRequestMessageLocalVar.Content = ((object)content.Value as Stream) == null ? new StringContent(JsonSerializer.Serialize(content.Value, _jsonSerializerOptions)) : new StreamContent((object)content.Value as Stream);

                    // Collects every token used for this request so that all of them can be put
                    // into rate limiting if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Tokens are awaited one after another, in a fixed order, with
                    // ConfigureAwait(false) so continuations do not resume on a captured
                    // synchronization context.
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // Query tokens write into the shared collection; Query is reassigned after
                    // each one so the builder always holds every query value added so far.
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

                    // Must follow the last query token, because the URI is taken from the builder
                    // only once, at this point; a query value added afterwards would never reach
                    // the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Applied after RequestUri is set because it writes only a header and does not
                    // touch the URI.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    // Content-Type is attached only when a body exists, so a request without a
                    // body carries no content headers.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // The method is assigned last, after the URI, body and headers, so every
                    // request detail has been settled before sending.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Taken after all token fetches have finished, so the elapsed time logged
                    // later covers the exchange with the server and not the waits on the
                    // providers.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, so the body is read into a
                    // string first and everything the caller needs is copied into the response
                    // object.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Receives the path template rather than the filled-in path, together with
                        // the request, the raw response, its text and the send time.
                        IssuePostCommentReactionApiResponse apiResponseLocalVar = new IssuePostCommentReactionApiResponse(LoggerFactory.CreateLogger<IssuePostCommentReactionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/comments/{id}/reactions", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterIssuePostCommentReactionDefaultImplementation(apiResponseLocalVar, owner, repo, id, content);

                        // Event handlers run after the default logging and before the rate-limit
                        // check, and they see every response, whether it succeeded or failed.
                        Events.ExecuteOnIssuePostCommentReaction(apiResponseLocalVar);

                        // On a 429, every token collected above, the basic token included, has
                        // BeginRateLimit called, and the response is still returned to the caller
                        // rather than thrown.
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
            catch (Exception e)
            {
                // Receives both the template and whatever path the builder held when the exception
                // occurred; if validation failed, the builder has not yet been given the request
                // path.
                OnErrorIssuePostCommentReactionDefaultImplementation(e, "/repos/{owner}/{repo}/issues/comments/{id}/reactions", uriBuilderLocalVar.Path, owner, repo, id, content);
                Events.ExecuteOnErrorIssuePostCommentReaction(e);
                // A bare throw rethrows the original exception with its stack trace intact once
                // the logging hook and error events have run.
                throw;
            }
        }
        
        /// <summary>
        /// Rejects a null owner or repo; for content, an option left unset is accepted, but one
        /// explicitly set to null throws, which keeps an omitted body distinct from a null body.
        /// </summary>
        private void ValidateIssuePostIssueReaction(string owner, string repo, Option<EditReactionOption?> content)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (content.IsSet && content.Value == null)
                throw new ArgumentNullException(nameof(content));
        }

        /// <summary>
        /// Writes one information entry for each completed issue-reaction response, computing
        /// elapsed time as DownloadedAt minus RequestedAt in seconds.
        /// </summary>
        private void AfterIssuePostIssueReactionDefaultImplementation(IIssuePostIssueReactionApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<EditReactionOption?> content)
        {
            bool suppressDefaultLog = false;
            // The flag is a local set to false, so this branch runs on every call.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception at error level; the path and argument parameters are received but not
        /// used in the message.
        /// </summary>
        private void OnErrorIssuePostIssueReactionDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, long index, Option<EditReactionOption?> content)
        {
            bool suppressDefaultLog = false;
            if (!suppressDefaultLog)
                Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        public async Task<IIssuePostIssueReactionApiResponse> IssuePostIssueReactionOrDefaultAsync(string owner, string repo, long index, Option<EditReactionOption?> content = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // The inner call has already logged the exception and fired its error events
                // before rethrowing, so failures stay visible even though this wrapper swallows
                // them.
                return await IssuePostIssueReactionAsync(owner, repo, index, content, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception becomes null, cancellation and validation errors included, so a
                // caller cannot tell which kind of failure happened.
                return null;
            }
        }

        /// <inheritdoc />
        public async Task<IIssuePostIssueReactionApiResponse> IssuePostIssueReactionAsync(string owner, string repo, long index, Option<EditReactionOption?> content = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the comment-reaction call: the error
            // hook reads its path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateIssuePostIssueReaction(owner, repo, content);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same base-path rule as the comment-reaction route, using the issue index
                    // instead of a comment id.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/reactions" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/reactions";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // A long index becomes digits that need no escaping, so an index of 42 gives
                    // /repos/{owner}/{repo}/issues/42/reactions once the other placeholders are
                    // filled in.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Same body rule as above: no body when unset, raw bytes for a Stream, and
                    // JSON for anything else.
                    if (content.IsSet)
                        httpRequestMessageLocalVar.Content = ((object)content.Value as Stream) == null ? new StringContent(JsonSerializer.Serialize(content.Value, _jsonSerializerOptions)) : new StreamContent((object)content.Value as Stream);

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

                    // As before, the URI is frozen here, after the last query token has been
                    // written.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Sent with the caller's token, so cancellation can abort the send; an abort
                    // is reported through the catch below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        IssuePostIssueReactionApiResponse apiResponseLocalVar = new IssuePostIssueReactionApiResponse(LoggerFactory.CreateLogger<IssuePostIssueReactionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/reactions", requestedAtLocalVar, _jsonSerializerOptions);

                        // Default logging happens before the events run, so the log entry is
                        // written even if an event handler throws.
                        AfterIssuePostIssueReactionDefaultImplementation(apiResponseLocalVar, owner, repo, index, content);

                        Events.ExecuteOnIssuePostIssueReaction(apiResponseLocalVar);

                        // The 429 check comes after the events, so handlers see a rate-limited
                        // response before any token is marked.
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
            catch (Exception e)
            {
                // The template logged here matches the one given to the response object, so error
                // and success entries can be grouped by route.
                OnErrorIssuePostIssueReactionDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/reactions", uriBuilderLocalVar.Path, owner, repo, index, content);
                Events.ExecuteOnErrorIssuePostIssueReaction(e);
                throw;
            }
        }
        
        /// <summary>
        /// Unlike the reaction validators, this also rejects a null index, because here the index
        /// is a string reference rather than a long.
        /// </summary>
        private void ValidateIssueRemoveIssueBlocking(string owner, string repo, string index, Option<IssueMeta?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (index == null)
                throw new ArgumentNullException(nameof(index));

            // An explicitly null body is rejected here, while an unset body lets the DELETE go out
            // with no content.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Same elapsed-time log as for reactions, written for each completed block-removal
        /// response.
        /// </summary>
        private void AfterIssueRemoveIssueBlockingDefaultImplementation(IIssueRemoveIssueBlockingApiResponse apiResponseLocalVar, string owner, string repo, string index, Option<IssueMeta?> body)
        {
            bool suppressDefaultLog = false;
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error logging for block removal; only the exception and a fixed message are written.
        /// </summary>
        private void OnErrorIssueRemoveIssueBlockingDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, string index, Option<IssueMeta?> body)
        {
            bool suppressDefaultLog = false;
            if (!suppressDefaultLog)
                Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        public async Task<IIssueRemoveIssueBlockingApiResponse> IssueRemoveIssueBlockingOrDefaultAsync(string owner, string repo, string index, Option<IssueMeta?> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Errors are logged and events fire inside the inner call before this wrapper
                // discards the exception.
                return await IssueRemoveIssueBlockingAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Returns null on any failure, so the caller must check for null before reading
                // the response.
                return null;
            }
        }

        /// <inheritdoc />
        public async Task<IIssueRemoveIssueBlockingApiResponse> IssueRemoveIssueBlockingAsync(string owner, string repo, string index, Option<IssueMeta?> body = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook can read whatever path had been built.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateIssueRemoveIssueBlocking(owner, repo, index, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The blocks route follows the same base-path rule; a base of / gives
                    // /repos/{owner}/{repo}/issues/{index}/blocks.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/blocks" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/blocks";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The string index is escaped as data, so a value of 7 is inserted unchanged,
                    // while one containing a slash or space is percent-encoded and stays a single
                    // segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // A DELETE can carry a body here; the IssueMeta is serialized to JSON when
                    // set, and nothing is sent when it is not.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = ((object)body.Value as Stream) == null ? new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions)) : new StreamContent((object)body.Value as Stream);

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

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // Two content types are offered for the body, and ClientUtils picks one; if it
                    // returns null, the body goes out without a Content-Type.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // This route removes the block with DELETE, while the reaction routes above
                    // both POST.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Disposed at the end of the block, so the body text is read before the
                    // response object is built.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        IssueRemoveIssueBlockingApiResponse apiResponseLocalVar = new IssueRemoveIssueBlockingApiResponse(LoggerFactory.CreateLogger<IssueRemoveIssueBlockingApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/blocks", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterIssueRemoveIssueBlockingDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnIssueRemoveIssueBlocking(apiResponseLocalVar);

                        // Same rule as the reaction calls: a 429 puts every token used for this
                        // request into rate limiting, and the response is still returned.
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
            catch (Exception e)
            {
                // Runs the error hook and events with the blocks template before rethrowing the
                // original exception.
                OnErrorIssueRemoveIssueBlockingDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/blocks", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorIssueRemoveIssueBlocking(e);
                throw;
            }
        }
        
        /// <summary>
        /// Same checks as for block removal: owner, repo and index must be non-null, and a body
        /// option that is set must not hold null.
        /// </summary>
        private void ValidateIssueRemoveIssueDependencies(string owner, string repo, string index, Option<IssueMeta?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (index == null)
                throw new ArgumentNullException(nameof(index));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs elapsed seconds, status and path for each dependency-removal response, using the
        /// same format as the other After hooks.
        /// </summary>
        private void AfterIssueRemoveIssueDependenciesDefaultImplementation(IIssueRemoveIssueDependenciesApiResponse apiResponseLocalVar, string owner, string repo, string index, Option<IssueMeta?> body)
        {
            bool suppressDefaultLog = false;
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level entry with a fixed message; the route and argument parameters are not
        /// included in it.
        /// </summary>
        private void OnErrorIssueRemoveIssueDependenciesDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, string index, Option<IssueMeta?> body)
        {
            bool suppressDefaultLog = false;
            if (!suppressDefaultLog)
                Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        public async Task<IIssueRemoveIssueDependenciesApiResponse> IssueRemoveIssueDependenciesOrDefaultAsync(string owner, string repo, string index, Option<IssueMeta?> body = default, CancellationToken cancellationToken = default)
        {
            // Wraps the dependency-removal call and converts any exception it throws into a null
            // result.
            try
            {
                return await IssueRemoveIssueDependenciesAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null here stands for every kind of failure, so callers that need the cause
                // should call the non-wrapping method instead.
                return null;
            }
        }
    }
}
