/*
 * Sends authenticated GET requests to a repository issue API for an issue attachment, a comment
 * attachment and an issue's reactions, and wraps each reply in a typed response object. Each async
 * method validates owner and repo, builds the URL from HttpClient.BaseAddress plus a path
 * template, attaches six API-key tokens (three as headers, three as query parameters) and one
 * basic token, then sends. After the reply it runs a logging hook and an event before returning,
 * and a 429 reply puts every token used by that call into rate-limit mode. Failures are logged,
 * raised as an error event and rethrown, while the OrDefault variants turn any exception into a
 * default result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization.Metadata;
using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <inheritdoc cref="IIssueApi" />
    public sealed partial class IssueApi : IIssueApi, IApi
    {
        /// <inheritdoc/>
        public async Task<IIssueGetIssueAttachmentApiResponse> IssueGetIssueAttachmentAsync(string owner, string repo, long index, long attachmentId, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report the path built so far;
            // if the failure comes before the path is set, the builder's default path is what gets
            // logged.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Runs before any network work, so a null owner or repo fails fast with
                // ArgumentNullException, which the catch below logs, raises as an error event and
                // rethrows.
                ValidateIssueGetIssueAttachment(owner, repo);

                // The request message is disposed when this block ends, after the response wrapper
                // has been built from it and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port come from HttpClient.BaseAddress; if BaseAddress is
                    // null these reads throw inside the try and take the error path.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // A base path of "/" uses the template alone so the result does not start with
                    // "//"; otherwise the template is appended, e.g. base "/api/v1" gives
                    // "/api/v1/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}";
                    // UriBuilder escapes the braces when Path is assigned, so placeholders are
                    // matched in their %7B...%7D form; with owner "octo", repo "demo", index 7 and
                    // attachmentId 12 the four replacements give
                    // "/repos/octo/demo/issues/7/assets/12".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Battachment_id%7D", Uri.EscapeDataString(attachmentId.ToString()));

                    // An empty collection from ParseQueryString whose ToString yields a
                    // URL-encoded query string; the query-token calls below add their keys to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);


                    // Every token applied to this request is collected here so that all of them
                    // can be put into rate-limit mode if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Each token is fetched by its scheme name and may wait on the provider; the
                    // cancellation token is passed through so a cancelled call stops here too.
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    // These three tokens go into the query string rather than headers; each writes
                    // into the shared collection, and the Query line after it copies the
                    // collection back into the builder.
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The query is re-assigned after every query token so the builder always
                    // reflects all parameters added so far, not just the last one.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed only after all query tokens have been applied; any query
                    // change made after this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is added as a header, so it can be applied after RequestUri
                    // is set without affecting the URL.
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    // Only JSON is offered; the Accept header is added only when
                    // SelectHeaderAccept returns a non-null value.
                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(_accepts);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken in UTC right before sending; the response wrapper keeps it as
                    // RequestedAt, which the logging hook subtracts from DownloadedAt to get the
                    // elapsed seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, so its body is read into a
                    // string first and handed to the wrapper.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the request, response, body text, the unfilled path
                        // template and the shared serializer options, so later parsing does not
                        // need the disposed response stream.
                        IssueGetIssueAttachmentApiResponse apiResponseLocalVar = new IssueGetIssueAttachmentApiResponse(LoggerFactory.CreateLogger<IssueGetIssueAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}", requestedAtLocalVar, _jsonSerializerOptions);
                        // The logging hook runs before the event handlers, so timing and status
                        // are logged even if a handler later throws.
                        AfterIssueGetIssueAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, index, attachmentId);

                        // Subscribers see the response before the rate-limit check; an exception
                        // from a handler goes to the catch below and is rethrown.
                        Events.ExecuteOnIssueGetIssueAttachment(apiResponseLocalVar);

                        // On HTTP 429 every collected token, header, query and basic alike, begins
                        // its rate limit, not only the one that might have caused it.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Receives both the path template and the escaped path actually built, plus the
                // original arguments, before the error event fires.
                OnErrorIssueGetIssueAttachmentDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}", uriBuilderLocalVar.Path, owner, repo, index, attachmentId);
                Events.ExecuteOnErrorIssueGetIssueAttachment(e);
                // A bare throw keeps the original stack trace, so callers of this method always
                // see the failure; only the OrDefault variants suppress it.
                throw;
            }
        }

        /// <summary>
        /// Checks only for null; empty strings pass and end up as empty path segments.
        /// </summary>
        private void ValidateIssueGetIssueCommentAttachment(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path at Information level after each
        /// comment-attachment reply.
        /// </summary>
        private void AfterIssueGetIssueCommentAttachmentDefaultImplementation(IIssueGetIssueCommentAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long id, long attachmentId)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message; the path and argument parameters are accepted
        /// but not used in the message.
        /// </summary>
        private void OnErrorIssueGetIssueCommentAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, long attachmentId)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Wraps the throwing variant and returns default (null for this interface type) on any
        /// exception, including cancellation, so callers must null-check the result instead of
        /// catching.
        /// </summary>
        public async Task<IIssueGetIssueCommentAttachmentApiResponse> IssueGetIssueCommentAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default)
        {
            try
            {
                return await IssueGetIssueCommentAttachmentAsync(owner, repo, id, attachmentId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Reached after the inner method has already logged and raised its error event, so
                // nothing is lost from logs by swallowing here.
                return default;
            }
        }

        /// <inheritdoc/>
        public async Task<IIssueGetIssueCommentAttachmentApiResponse> IssueGetIssueCommentAttachmentAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default)
        {
            // Same structure as the issue-attachment call: validate, build path, apply tokens,
            // send, hook, event, rate-limit check.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateIssueGetIssueCommentAttachment(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // The comment template uses {id} for the comment rather than an issue index,
                    // e.g. id 5 and attachmentId 9 give
                    // "/repos/octo/demo/issues/comments/5/assets/9".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Battachment_id%7D", Uri.EscapeDataString(attachmentId.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);


                    // The same six API-key scheme names and one basic token are applied in the
                    // same order as the other calls; "Sudo" goes to a header and "sudo" to the
                    // query.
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

                    // Set after the three query tokens for the same reason as in the attachment
                    // call.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(_accepts);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read fully before the using block disposes the response.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        IssueGetIssueCommentAttachmentApiResponse apiResponseLocalVar = new IssueGetIssueCommentAttachmentApiResponse(LoggerFactory.CreateLogger<IssueGetIssueCommentAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterIssueGetIssueCommentAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, id, attachmentId);

                        Events.ExecuteOnIssueGetIssueCommentAttachment(apiResponseLocalVar);

                        // A 429 reply starts the rate limit on every token applied to this
                        // request.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs with the comment-attachment template and whatever path the builder holds at
                // the moment of failure.
                OnErrorIssueGetIssueCommentAttachmentDefaultImplementation(e, "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}", uriBuilderLocalVar.Path, owner, repo, id, attachmentId);
                Events.ExecuteOnErrorIssueGetIssueCommentAttachment(e);
                throw;
            }
        }

        /// <summary>
        /// Same null-only checks as the other validators; index is a long and needs no null check.
        /// </summary>
        private void ValidateIssueGetIssueReactions(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Logs timing, status and path; page and limit are passed in but not logged.
        /// </summary>
        private void AfterIssueGetIssueReactionsDefaultImplementation(IIssueGetIssueReactionsApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception only; the path and paging arguments are not used.
        /// </summary>
        private void OnErrorIssueGetIssueReactionsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns default instead of throwing; page and limit default to unset Option values, so
        /// no paging parameters are sent unless the caller sets them.
        /// </summary>
        public async Task<IIssueGetIssueReactionsApiResponse> IssueGetIssueReactionsOrDefaultAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            try
            {
                return await IssueGetIssueReactionsAsync(owner, repo, index, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <inheritdoc/>
        public async Task<IIssueGetIssueReactionsApiResponse> IssueGetIssueReactionsAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Unlike the attachment calls, this one may add paging parameters to the query before
            // any token is applied.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateIssueGetIssueReactions(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // Same base-path joining rule; only three placeholders are filled, e.g. index
                    // 7 gives "/repos/octo/demo/issues/7/reactions".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/reactions" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/reactions";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    // Paging values go into the same collection the query tokens later extend, so
                    // both end up in one query string.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // A parameter is written only when its Option is set, so an unset page is
                    // omitted entirely rather than sent as 0; page 2 with limit unset yields
                    // "page=2".
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // Assigned now so the URL carries the paging values even before the token
                    // steps re-assign the query.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Tokens are applied after the paging parameters and append to the same
                    // collection, so the final query holds both.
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

                    // Set after the last query token so both paging and token parameters reach the
                    // request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(_accepts);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The reactions wrapper gets the unfilled template and the shared
                        // serializer options, like the other calls.
                        IssueGetIssueReactionsApiResponse apiResponseLocalVar = new IssueGetIssueReactionsApiResponse(LoggerFactory.CreateLogger<IssueGetIssueReactionsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/reactions", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterIssueGetIssueReactionsDefaultImplementation(apiResponseLocalVar, owner, repo, index, page, limit);

                        Events.ExecuteOnIssueGetIssueReactions(apiResponseLocalVar);

                        // On 429 every token applied to this request begins its rate limit.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Paging arguments are passed to the error hook along with the template and the
                // path built so far.
                OnErrorIssueGetIssueReactionsDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/reactions", uriBuilderLocalVar.Path, owner, repo, index, page, limit);
                Events.ExecuteOnErrorIssueGetIssueReactions(e);
                throw;
            }
        }

        /// <summary>
        /// Null-only checks for the label call; empty strings are accepted.
        /// </summary>
        private void ValidateIssueGetLabel(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Logs elapsed seconds, status and path for a label reply; the id is not logged.
        /// </summary>
        private void AfterIssueGetLabelDefaultImplementation(IIssueGetLabelApiResponse apiResponseLocalVar, string owner, string repo, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with the shared fixed message.
        /// </summary>
        private void OnErrorIssueGetLabelDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delegates to the throwing label call and maps any exception to default, so a null result
        /// means the call failed or was cancelled.
        /// </summary>
        public async Task<IIssueGetLabelApiResponse> IssueGetLabelOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default)
        {
            try
            {
                return await IssueGetLabelAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Reached only after the inner call has thrown; its own error hook and event have
                // already run by then.
                return default;
            }
        }
    }
}
