/*
 * Sends PATCH requests that edit an issue comment, an issue, an issue attachment or a comment
 * attachment. Each request-sending method follows the same pipeline: it validates the arguments,
 * builds the URL from the HttpClient base address and a path template, attaches an optional stream
 * or JSON body, applies API-key tokens as headers and query parameters plus a basic token header,
 * sends, wraps the response, logs it and raises an event. On a 429 answer every token used is put
 * into rate limiting; on any exception the error is logged, raised as an event and rethrown. The
 * OrDefault variants call these methods and turn any exception into null. All of them share the
 * client, token providers, serializer options, logger and event hub held by the class.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi
    {
        /// <summary>
        /// Replace an existing comment
        /// </summary>
        /// <remarks>
        ///  Edit a comment
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">this parameter is ignored</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueEditCommentDeprecatedApiResponse</returns>
        public async Task<IIssueEditCommentDeprecatedApiResponse> IssueEditCommentDeprecatedAsync(string owner, string repo, int index, long id, Option<EditIssueCommentOption> body = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try block so the catch handler can still report the path the
            // builder held when the failure happened; if validation throws first, the builder
            // still has its default path.
            var uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Runs before any token or network work, so a null owner or repo, or a body that
                // is set but holds null, fails fast with ArgumentNullException, which the catch
                // below logs and rethrows; index and id are value types and go into the path
                // unchecked, zero and negatives included.
                ValidateIssueEditCommentDeprecated(owner, repo, body);
                // The message is disposed when this block ends, and disposing it also disposes
                // whatever content was attached below.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    // Only scheme, host, port and path are taken from BaseAddress, so any query or
                    // fragment on it is dropped; BaseAddress must be set, otherwise these lines
                    // throw inside the try and go through the error path.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base path of just "/" uses the template alone to avoid a double slash; any
                    // other base path is prefixed, so a base path of /api/v1 gives
                    // /api/v1/repos/{owner}/{repo}/issues/{index}/comments/{id} before
                    // substitution.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/comments/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/comments/{id}";
                    // Setting Path makes UriBuilder escape the template braces, which is why each
                    // placeholder is searched as %7Bname%7D; values go through EscapeDataString,
                    // so an owner "a b" is inserted as a%20b and a slash in a value cannot add a
                    // path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The index value is written into its segment like the others, so with owner
                    // "octo", repo "demo", index 7 and id 42 the path becomes
                    // /repos/octo/demo/issues/7/comments/42.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    // Parsing an empty string yields an empty, writable collection that the query
                    // tokens below add to; its ToString renders the URL-encoded query text.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Content is attached only when the Option is set; an unset body sends a PATCH
                    // with no content and, further down, no Content-Type header.
                    if (body.IsSet)
                    {
                        // A body whose value is a Stream is sent unchanged through StreamContent;
                        // any other value is serialized to JSON with the shared serializer options
                        // and wrapped in StringContent, whose default text/plain type is replaced
                        // below.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // Every token applied to this request is collected here so all of them can be
                    // put into rate limiting together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each key is fetched in turn and honours the cancellation token, so
                    // cancelling here aborts before anything is sent; the first three keys are
                    // written as request headers.
                    ApiKeyToken tokenLocalVarApiKeyXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyXMIVAZAOTP);
                    tokenLocalVarApiKeyXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarApiKeyAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyAuthorization);
                    tokenLocalVarApiKeyAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarApiKeySudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeySudo);
                    tokenLocalVarApiKeySudo.UseInHeader(httpRequestMessageLocalVar);
                    // The next three keys are applied to the query; after each one the builder's
                    // Query is rebuilt from the shared collection, so by the last step it carries
                    // every parameter the three calls placed there.
                    ApiKeyToken tokenLocalVarApiKeyAccesstoken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyAccesstoken);
                    tokenLocalVarApiKeyAccesstoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarApiKeySudoLowerCase = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeySudoLowerCase);
                    tokenLocalVarApiKeySudoLowerCase.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarApiKeyToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyToken);
                    tokenLocalVarApiKeyToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The Uri is a snapshot of the builder, so it is taken only after the final
                    // Query update; a query token applied after this line would never reach the
                    // request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token only touches headers, so applying it after the URI is fixed
                    // is harmless; it is still added to the list so a 429 also rate-limits it.
                    BasicToken tokenLocalVarBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasic);
                    tokenLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // Content-Type is set only when content exists, since a body-less request has
                    // no content headers to write to; for JSON bodies this overrides the
                    // text/plain default of StringContent.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
                    }
                    // Accept is added whenever the selector returns a value, whether or not a body
                    // was attached.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // Captured right before SendAsync, so the elapsed time logged later measures
                    // the exchange itself and not URL building or token lookups.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    // With the default completion option the response body is buffered before this
                    // await returns; the response is disposed when this block ends, after the
                    // wrapper has been built from it.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        // No status check happens here, so a 4xx or 5xx answer is read and
                        // returned inside the wrapper instead of being thrown by this method.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the unexpanded path template, not the substituted path,
                        // together with the raw body text, the send time and the serializer
                        // options it may use on that text.
                        var apiResponseLocalVar = new IssueEditCommentDeprecatedApiResponse(this.LoggerFactory.CreateLogger<IssueEditCommentDeprecatedApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/comments/{id}", requestedAtLocalVar, this._jsonSerializerOptions);
                        // The logging hook runs before the public event, so the entry is written
                        // even if a handler throws; an exception from either one lands in the
                        // catch below and is logged as a send error.
                        AfterIssueEditCommentDeprecatedDefaultImplementation(apiResponseLocalVar, owner, repo, index, id, body);
                        Events.ExecuteOnIssueEditCommentDeprecated(apiResponseLocalVar);

                        // A 429 puts every collected token, header, query and basic alike, into
                        // rate limiting, and the response is still returned normally rather than
                        // thrown.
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
                // Failures from validation, token lookups, sending, reading, wrapping or event
                // handlers all arrive here, cancellation included; the error is logged with the
                // template and the builder's current path, raised as an event, then rethrown with
                // a bare throw so the original stack trace is kept.
                OnErrorIssueEditCommentDeprecatedDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/comments/{id}", uriBuilderLocalVar.Path, owner, repo, index, id, body);
                Events.ExecuteOnErrorIssueEditCommentDeprecated(e);
                throw;
            }
        }

        /// <summary>
        /// Applies the argument rules for editing an issue: owner and repo must be non-null, while
        /// empty strings pass through and are inserted into the path as empty segments.
        /// </summary>
        private void ValidateIssueEditIssue(string owner, string repo, Option<EditIssueOption> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // Option separates "not given" from "given as null": an unset body is allowed and
            // produces no content, while a body explicitly set to null is refused.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Runs for every completed response, whatever its status code, including 429, and writes
        /// one information-level entry with the elapsed seconds and status.
        /// </summary>
        private void AfterIssueEditIssueDefaultImplementation(IIssueEditIssueApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<EditIssueOption> body = default)
        {
            // The elapsed value is fractional seconds from send to download; a 350 ms exchange
            // logs as 0.35, left-aligned in a nine-character field.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called from the catch block before the error event fires and the exception is rethrown,
        /// so each failure is logged once here at error level with the exception attached.
        /// </summary>
        private void OnErrorIssueEditIssueDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<EditIssueOption> body = default)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Edit an issue. If using deadline only the date will be taken into account, and time of day ignored.
        /// </summary>
        /// <remarks>
        ///  
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueEditIssueApiResponse</returns>
        public async Task<IIssueEditIssueApiResponse> IssueEditIssueOrDefaultAsync(string owner, string repo, long index, Option<EditIssueOption> body = default, CancellationToken cancellationToken = default)
        {
            // Awaits the throwing variant and swallows any exception, validation failures, network
            // errors and cancellation alike; the inner catch has already logged the failure and
            // raised the error event before this wrapper sees it.
            try
            {
                return await IssueEditIssueAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null stands for any failure, so callers must check for it and lose the cause; a
                // completed call with an error status still returns a non-null wrapper.
                return null;
            }
        }

        /// <summary>
        /// Edit an issue. If using deadline only the date will be taken into account, and time of day ignored.
        /// </summary>
        /// <remarks>
        ///  
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueEditIssueApiResponse</returns>
        public async Task<IIssueEditIssueApiResponse> IssueEditIssueAsync(string owner, string repo, long index, Option<EditIssueOption> body = default, CancellationToken cancellationToken = default)
        {
            // As in the comment-edit method, the builder lives outside the try so the error
            // handler can report the path reached so far.
            var uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Null owner, null repo or a body set to null throws here and is logged and
                // rethrown by the catch; the long index is not range-checked.
                ValidateIssueEditIssue(owner, repo, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    // BaseAddress supplies the scheme, host and port; without a base address these
                    // lines throw and the request fails through the catch.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Three placeholders are filled here; with owner "octo", repo "demo" and index
                    // 12 and a base path of "/", the final path is /repos/octo/demo/issues/12.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The long index is formatted with ToString, so a value beyond the int range,
                    // such as 9000000000, is written in full.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                    // Starts an empty query collection that only the query-placed tokens below
                    // contribute to.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // With no body set, the PATCH carries no content at all, so no Content-Type is
                    // sent either.
                    if (body.IsSet)
                    {
                        // Stream values bypass serialization and are streamed as-is; other values
                        // become a JSON string using the class-wide serializer options.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // Collects each token so a rate-limit answer can flag all of them at once.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenLocalVarApiKeyXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyXMIVAZAOTP);
                    tokenLocalVarApiKeyXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarApiKeyAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyAuthorization);
                    tokenLocalVarApiKeyAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarApiKeySudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeySudo);
                    tokenLocalVarApiKeySudo.UseInHeader(httpRequestMessageLocalVar);
                    // Query tokens are applied one by one, each followed by a rebuild of the
                    // builder's Query from the shared collection so earlier parameters are kept.
                    ApiKeyToken tokenLocalVarApiKeyAccesstoken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyAccesstoken);
                    tokenLocalVarApiKeyAccesstoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarApiKeySudoLowerCase = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeySudoLowerCase);
                    tokenLocalVarApiKeySudoLowerCase.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarApiKeyToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyToken);
                    tokenLocalVarApiKeyToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixing the URI here means all query parameters must already be in the
                    // collection; later steps only add headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token goes into a header, so it can follow the URI assignment
                    // without losing anything.
                    BasicToken tokenLocalVarBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasic);
                    tokenLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // The JSON content type is set only when content exists, replacing the
                    // text/plain type StringContent starts with.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
                    }
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // The send timestamp stored in the wrapper, used with the download time to
                    // compute the logged duration.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    // The response is fully buffered before this await completes and disposed once
                    // the wrapper has been returned from inside this block.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the template "/repos/{owner}/{repo}/issues/{index}"
                        // rather than the expanded path, plus the raw body text for later
                        // handling.
                        var apiResponseLocalVar = new IssueEditIssueApiResponse(this.LoggerFactory.CreateLogger<IssueEditIssueApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}", requestedAtLocalVar, this._jsonSerializerOptions);
                        // Logging happens first, then the public event; a throwing handler sends
                        // control to the catch, which logs it as a send error and rethrows.
                        AfterIssueEditIssueDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);
                        Events.ExecuteOnIssueEditIssue(apiResponseLocalVar);

                        // On 429 each token gathered above starts its rate limit; other error
                        // codes leave the tokens untouched.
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
                // Logs with both the template and the builder's current path, fires the error
                // event and rethrows, keeping the original stack trace.
                OnErrorIssueEditIssueDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorIssueEditIssue(e);
                throw;
            }
        }

        /// <summary>
        /// Same rules for attachment edits: owner and repo must be present, and a set body must not
        /// be null; index and attachment id are not checked.
        /// </summary>
        private void ValidateIssueEditIssueAttachment(string owner, string repo, Option<EditAttachmentOptions> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset body passes and leads to a request with no content; a body set to null is
            // rejected here before any token is fetched.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Writes the information entry for each completed attachment edit, whatever the status;
        /// only the response's timing and status are used.
        /// </summary>
        private void AfterIssueEditIssueAttachmentDefaultImplementation(IIssueEditIssueAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long index, long attachmentId, Option<EditAttachmentOptions> body = default)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log hook called by the catch block before the error event and rethrow.
        /// </summary>
        private void OnErrorIssueEditIssueAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, long attachmentId, Option<EditAttachmentOptions> body = default)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Edit an issue attachment
        /// </summary>
        /// <remarks>
        ///  Edit the name of an attachment
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueEditIssueAttachmentApiResponse</returns>
        public async Task<IIssueEditIssueAttachmentApiResponse> IssueEditIssueAttachmentOrDefaultAsync(string owner, string repo, long index, long attachmentId, Option<EditAttachmentOptions> body = default, CancellationToken cancellationToken = default)
        {
            // Delegates to the throwing attachment method and converts any exception into null;
            // the inner catch has already logged it and raised the error event.
            try
            {
                return await IssueEditIssueAttachmentAsync(owner, repo, index, attachmentId, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null means the call threw; a response with an error status code still comes back
                // as a wrapper.
                return null;
            }
        }

        /// <summary>
        /// Edit an issue attachment
        /// </summary>
        /// <remarks>
        ///  Edit the name of an attachment
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueEditIssueAttachmentApiResponse</returns>
        public async Task<IIssueEditIssueAttachmentApiResponse> IssueEditIssueAttachmentAsync(string owner, string repo, long index, long attachmentId, Option<EditAttachmentOptions> body = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so a failure at any later step can still be reported with the
            // path built so far.
            var uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Argument checks run first, so a bad owner, repo or body fails before any token
                // provider is called.
                ValidateIssueEditIssueAttachment(owner, repo, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    // Scheme, host and port come from BaseAddress; its path is handled separately
                    // below so the template can be prefixed.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The template's placeholder is spelled attachment_id, so it is searched as
                    // %7Battachment_id%7D; with index 3 and attachmentId 99 the tail of the path
                    // becomes /issues/3/assets/99.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                    // The parameter is attachmentId while the placeholder is attachment_id;
                    // renaming either without the other leaves the placeholder unreplaced in the
                    // URL.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Battachment_id%7D", System.Uri.EscapeDataString(attachmentId.ToString()));

                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // The body is optional; when unset, no content object exists and the
                    // Content-Type step below is skipped.
                    if (body.IsSet)
                    {
                        // Stream values are sent raw, anything else is serialized to JSON with the
                        // shared options.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // Holds every token used on this request so they can all be rate-limited
                    // together on a 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header-placed keys come first; each lookup is awaited and can be cancelled
                    // before anything is sent.
                    ApiKeyToken tokenLocalVarApiKeyXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyXMIVAZAOTP);
                    tokenLocalVarApiKeyXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarApiKeyAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyAuthorization);
                    tokenLocalVarApiKeyAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarApiKeySudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeySudo);
                    tokenLocalVarApiKeySudo.UseInHeader(httpRequestMessageLocalVar);
                    // Query-placed keys follow, each one followed by resetting the builder's Query
                    // from the shared collection so all added parameters accumulate.
                    ApiKeyToken tokenLocalVarApiKeyAccesstoken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyAccesstoken);
                    tokenLocalVarApiKeyAccesstoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarApiKeySudoLowerCase = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeySudoLowerCase);
                    tokenLocalVarApiKeySudoLowerCase.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarApiKeyToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarApiKeyToken);
                    tokenLocalVarApiKeyToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is frozen here, after the last query change; only header work
                    // follows.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is added as a header and joins the list for rate
                    // limiting.
                    BasicToken tokenLocalVarBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasic);
                    tokenLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // The content type is applied only when a body exists, overriding
                    // StringContent's default.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
                    }
                    // Accept is requested on every call, with or without a body.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // Send time recorded just before the request leaves, for the duration the log
                    // hook reports.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    // The response is buffered fully by this await and disposed after the wrapper
                    // is returned from within the block.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        // The body is read whatever the status; error codes are passed back in the
                        // wrapper, not thrown here.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper keeps the unexpanded template, the raw body, the send time
                        // and the serializer options.
                        var apiResponseLocalVar = new IssueEditIssueAttachmentApiResponse(this.LoggerFactory.CreateLogger<IssueEditIssueAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}", requestedAtLocalVar, this._jsonSerializerOptions);
                        // The log hook runs before the event; an exception from the event handler
                        // is caught below, logged and rethrown.
                        AfterIssueEditIssueAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, index, attachmentId, body);
                        Events.ExecuteOnIssueEditIssueAttachment(apiResponseLocalVar);

                        // A 429 answer starts rate limiting on every token gathered for this
                        // request; the wrapper is still returned.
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
                // Every failure in the method ends here: it is logged with the template and the
                // partial path, raised as an event and rethrown unchanged.
                OnErrorIssueEditIssueAttachmentDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}", uriBuilderLocalVar.Path, owner, repo, index, attachmentId, body);
                Events.ExecuteOnErrorIssueEditIssueAttachment(e);
                throw;
            }
        }

        /// <summary>
        /// Argument checks for editing a comment attachment: owner and repo non-null, a set body
        /// non-null; ids are not validated.
        /// </summary>
        private void ValidateIssueEditIssueCommentAttachment(string owner, string repo, Option<EditAttachmentOptions> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // Unset bodies are allowed and mean no content; only an explicitly set null is
            // rejected.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Writes one information entry with elapsed seconds and status for each completed
        /// comment-attachment edit.
        /// </summary>
        private void AfterIssueEditIssueCommentAttachmentDefaultImplementation(IIssueEditIssueCommentAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long id, long attachmentId, Option<EditAttachmentOptions> body = default)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log hook meant for the catch path, recording the exception with a fixed
        /// message.
        /// </summary>
        private void OnErrorIssueEditIssueCommentAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, long attachmentId, Option<EditAttachmentOptions> body = default)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Edit a comment attachment
        /// </summary>
        /// <remarks>
        ///  Edit the name of an attachment
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueEditIssueCommentAttachmentApiResponse</returns>
        public async Task<IIssueEditIssueCommentAttachmentApiResponse> IssueEditIssueCommentAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, Option<EditAttachmentOptions> body = default, CancellationToken cancellationToken = default)
        {
            // Awaits the throwing comment-attachment method with the same comment id, attachment
            // id, body and token, and swallows any exception it raises, cancellation included.
            try
            {
                return await IssueEditIssueCommentAttachmentAsync(owner, repo, id, attachmentId, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null signals that the call threw; callers cannot tell validation errors from
                // network failures or cancellation.
                return null;
            }
        }
    }
}
