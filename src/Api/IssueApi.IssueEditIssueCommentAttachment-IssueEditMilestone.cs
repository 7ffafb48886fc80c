/*
 * Sends four edit requests to a repository REST API: renaming a comment attachment, setting an
 * issue deadline, updating a label and updating a milestone. Each result is wrapped in a typed
 * response object. Every public *Async method checks its arguments and builds the URL from
 * HttpClient.BaseAddress plus a templated path. It then attaches the body and every credential
 * from the shared ApiKeyProvider and BasicTokenProvider, sends, runs a logging hook and an event,
 * and returns the response. On an exception it logs through an error hook, raises an error event
 * and rethrows. The OrDefault variants call their *Async counterpart and turn any exception into
 * null.
 */
#nullable enable

using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;
using Polly;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi, IApi
    {
        /// <summary>
        /// Edit an issue attachment Edit the name of an issue attachment.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task"/> containing <see cref="IIssueEditIssueCommentAttachmentApiResponse"/></returns>
        public async Task<IIssueEditIssueCommentAttachmentApiResponse?> IssueEditIssueCommentAttachmentAsync(string owner, string repo, long id, long attachmentId, Option<EditAttachmentOptions?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can hand the error hook whatever path has
            // been built so far; if validation throws first, this method has not set that path
            // yet.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            // Everything that can fail, from argument checks to hooks and event handlers, runs
            // inside this try, so each failure reaches the error hook and error event before being
            // rethrown.
            try
            {
                
                // Runs before any URL, body or token work, so a rejected argument fetches no
                // credential and sends nothing.
                ValidateIssueEditIssueCommentAttachment(owner, repo, body);

                // Disposing the request at the end of this block also disposes its content,
                // including any caller-supplied stream wrapped in StreamContent below.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // HttpClient.BaseAddress must be set before calling; its scheme, host and port
                    // become those of the request URL.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // A non-root base path is prefixed to the template. With base path /api/v1
                    // this gives
                    // /api/v1/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}. A
                    // root base path "/" gives the template alone, without a leading double slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}";
                    // Assigning Path makes UriBuilder percent-encode the braces, so each
                    // placeholder is searched for as %7Bname%7D rather than {name}; the value is
                    // escaped with Uri.EscapeDataString before insertion.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Numeric ids are written with ToString. With owner alice, repo demo, id 42
                    // and attachmentId 7, the finished path ends in
                    // /repos/alice/demo/issues/comments/42/assets/7.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Battachment_id%7D", Uri.EscapeDataString(attachmentId.ToString()));

                    // Starts an empty query collection that the query-placed tokens below add to;
                    // its ToString produces the encoded query string.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // With body unset, no content is attached and the content-type step below is
                    // skipped. A Stream value is sent as raw bytes through StreamContent. Any
                    // other value is serialized to JSON with the shared _jsonSerializerOptions.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Gathers every token applied to this request, so that all of them can be put
                    // into rate limiting if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Credentials are fetched by name from the shared ApiKeyProvider with the
                    // caller's cancellation token. The first three are placed in headers, and the
                    // three fetched after them go into the query string.
                    ApiKeyToken tokenLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableX_MIVAZA_OTP);
                    tokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAuthorization);
                    tokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableSudo);
                    tokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAccessToken);
                    // After each query token is applied, Query is rewritten from the whole
                    // collection. Earlier query tokens are kept, and the last assignment carries
                    // all three.
                    tokenLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVariablesudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariablesudo);
                    tokenLocalVariablesudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableToken);
                    tokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Must follow the last query token, because the Uri is taken from the builder
                    // at this moment and later builder changes would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential only writes a header, so it can come after RequestUri
                    // is fixed; it still joins the token list for rate limiting.
                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(tokenBasicLocalVar); tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _contentTypes = new String[] {
                        "application/json"
                    };

                    // Set only when content exists, since a request without body has no Content
                    // headers to carry it. For a JSON body it replaces the type StringContent
                    // starts with.
                    String? _contentType = ClientUtils.SelectHeaderContentType(_contentTypes);
                    if (_contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(_contentType);

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    // The Accept header is added whether or not a body was attached.
                    String? _accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (_accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));

                    // Renaming an attachment is sent as PATCH.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // Stamped just before sending and stored in the response object; the
                    // after-hook logs the response's DownloadedAt minus this value, in seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    

                    // The response is disposed when this block exits, after the return value has
                    // been built from it.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully into a string before disposal, so the returned
                        // object carries the raw text. SendAsync does not throw on error statuses,
                        // so a 4xx or 5xx reply also comes back as a response object.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Receives the unresolved path template rather than the filled-in path,
                        // along with the request, response, raw text, send time and serializer
                        // options.
                        IssueEditIssueCommentAttachmentApiResponse apiResponseLocalVar = new IssueEditIssueCommentAttachmentApiResponse(LoggerFactory.CreateLogger<IssueEditIssueCommentAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs before the event, so its entry is written before
                        // any subscriber runs; an exception from either still goes to the catch
                        // block.
                        AfterIssueEditIssueCommentAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, id, attachmentId, body);

                        // Events is shared by the class, so subscribers receive responses from
                        // every call of this operation.
                        Events.ExecuteOnIssueEditIssueCommentAttachment(apiResponseLocalVar);

                        // On 429, every token gathered above begins rate limiting, including the
                        // query-placed keys and the basic credential. Any other status leaves the
                        // tokens untouched.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook gets both the template and the path built so far. The bare throw
                // then rethrows the original exception with its stack trace intact.
                OnErrorIssueEditIssueCommentAttachmentDefaultImplementation(e, "/repos/{owner}/{repo}/issues/comments/{id}/assets/{attachment_id}", uriBuilderLocalVar.Path, owner, repo, id, attachmentId, body);
                Events.ExecuteOnErrorIssueEditIssueCommentAttachment(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null owner or repo, and a body that is set but holds null. An unset body is
        /// allowed and yields a request without content; index is a long and needs no check.
        /// </summary>
        void ValidateIssueEditIssueDeadline(string owner, string repo, Option<EditDeadlineOption?> body)
        {
            // Each check throws ArgumentNullException naming the offending parameter, so the
            // caller can tell which one was missing.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Writes one information-level entry from the response's DownloadedAt minus RequestedAt in
        /// seconds, with its status code and path as further arguments; the other parameters are
        /// not used.
        /// </summary>
        void AfterIssueEditIssueDeadlineDefaultImplementation(IIssueEditIssueDeadlineApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<EditDeadlineOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path );
        }

        /// <summary>
        /// Logs the exception at error level with a fixed message; the path and argument parameters
        /// are accepted but left out of the entry.
        /// </summary>
        void OnErrorIssueEditIssueDeadlineDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<EditDeadlineOption?> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Edit a deadline 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task"/> containing <see cref="IIssueEditIssueDeadlineApiResponse"/></returns>
        public async Task<IIssueEditIssueDeadlineApiResponse?> IssueEditIssueDeadlineOrDefaultAsync(string owner, string repo, long index, Option<EditDeadlineOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from IssueEditIssueDeadlineAsync is swallowed here, including
            // validation errors and cancellation. By then the inner method has already logged it
            // and raised its error event.
            try
            {
                return await IssueEditIssueDeadlineAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            // Null therefore means the call threw. An HTTP error status does not throw and still
            // yields a response object.
            return null;
        }

        /// <summary>
        /// Edit a deadline 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task"/> containing <see cref="IIssueEditIssueDeadlineApiResponse"/></returns>
        public async Task<IIssueEditIssueDeadlineApiResponse?> IssueEditIssueDeadlineAsync(string owner, string repo, long index, Option<EditDeadlineOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the other methods: the catch block
            // reports the path reached so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Owner, repo and a set body must be non-null. A failure here skips the request
                // entirely but still passes through the error hook and error event.
                ValidateIssueEditIssueDeadline(owner, repo, body);

                // Request and any attached content are disposed together at the end of this block.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // The URL starts from the scheme, host and port of HttpClient.BaseAddress,
                    // which must therefore be set.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // With base path /api/v1, owner alice, repo demo and index 5, the resolved
                    // path becomes /api/v1/repos/alice/demo/issues/5/deadline once the
                    // replacements below run.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/deadline" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/deadline";
                    // The braces were percent-encoded when Path was assigned, so the encoded
                    // placeholder is replaced; string values are escaped first.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    // Empty collection that the three query-placed tokens fill; it becomes the
                    // query string.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // The option object is serialized to JSON unless it is a Stream, which is sent
                    // unchanged; with body unset the request goes without content.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Every token used below is remembered here for the rate-limit step after the
                    // response.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same six named keys in the same order as the other operations: three go into
                    // headers, three into the query.
                    ApiKeyToken tokenLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableX_MIVAZA_OTP);
                    tokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAuthorization);
                    tokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableSudo);
                    tokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAccessToken);
                    // Each query token adds to the shared collection, then Query is regenerated
                    // from all entries added so far.
                    tokenLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVariablesudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariablesudo);
                    tokenLocalVariablesudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableToken);
                    tokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed only after the query tokens, since the Uri is copied from the builder
                    // at this point.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Header-only basic credential, applied after the URL and still recorded for
                    // rate limiting.
                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(tokenBasicLocalVar); tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _contentTypes = new String[] {
                        "application/json"
                    };

                    String? _contentType = ClientUtils.SelectHeaderContentType(_contentTypes);
                    // Skipped when no body was set, because there are no content headers to write
                    // to.
                    if (_contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(_contentType);

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    // The Accept header is always requested as JSON for this call.
                    String? _accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (_accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));

                    // Unlike the other three operations, which use PATCH, the deadline edit is
                    // sent as POST.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // The send time stored in the response and used for the elapsed-time log
                    // entry.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    

                    // The cancellation token is passed to the send; a cancelled send throws into
                    // the catch block below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Reading the body as text first keeps it available in the response object
                        // after the HTTP response is disposed.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object is built from the request, the response, the raw
                        // text, the unresolved template and the send time.
                        IssueEditIssueDeadlineApiResponse apiResponseLocalVar = new IssueEditIssueDeadlineApiResponse(LoggerFactory.CreateLogger<IssueEditIssueDeadlineApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/deadline", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logs the timing entry first, then the event below notifies subscribers.
                        AfterIssueEditIssueDeadlineDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        // Subscribers to the shared Events instance receive this response before
                        // it is returned.
                        Events.ExecuteOnIssueEditIssueDeadline(apiResponseLocalVar);

                        // A 429 status puts all gathered tokens, query keys and the basic
                        // credential included, into rate limiting before the response is returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs through the deadline error hook, raises the error event, then rethrows the
                // original exception unchanged.
                OnErrorIssueEditIssueDeadlineDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/deadline", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorIssueEditIssueDeadline(e);
                throw;
            }
        }

        /// <summary>
        /// Same rules as the other validators: owner and repo must be non-null, and a body may be
        /// unset but not set to null. The label id is a long and is not checked.
        /// </summary>
        void ValidateIssueEditLabel(string owner, string repo, Option<EditLabelOption?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path arguments for a label update at information
        /// level.
        /// </summary>
        void AfterIssueEditLabelDefaultImplementation(IIssueEditLabelApiResponse apiResponseLocalVar, string owner, string repo, long id, Option<EditLabelOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path );
        }

        /// <summary>
        /// Error-level log entry with a fixed message; the identifying arguments go unused.
        /// </summary>
        void OnErrorIssueEditLabelDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, Option<EditLabelOption?> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Update a label 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the label to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task"/> containing <see cref="IIssueEditLabelApiResponse"/></returns>
        public async Task<IIssueEditLabelApiResponse?> IssueEditLabelOrDefaultAsync(string owner, string repo, long id, Option<EditLabelOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps IssueEditLabelAsync so that any thrown exception, already logged and raised as
            // an event by the inner call, becomes a null result.
            try
            {
                return await IssueEditLabelAsync(owner, repo, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            // Reached only when the inner call threw; a response with an error status is returned
            // above, not turned into null.
            return null;
        }

        /// <summary>
        /// Update a label 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the label to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task"/> containing <see cref="IIssueEditLabelApiResponse"/></returns>
        public async Task<IIssueEditLabelApiResponse?> IssueEditLabelAsync(string owner, string repo, long id, Option<EditLabelOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the error hook can see how far the path got.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                
                // An invalid argument throws here, before any credential is fetched or any request
                // is sent.
                ValidateIssueEditLabel(owner, repo, body);

                // Disposal of the request at block end also releases the content built from the
                // body.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port come from HttpClient.BaseAddress.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // For owner alice, repo demo and id 12 under a root base address, the path
                    // resolves to /repos/alice/demo/labels/12.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/labels/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/labels/{id}";
                    // Placeholders are matched in their percent-encoded form because UriBuilder
                    // encoded the braces on assignment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // Query collection for the query-placed tokens below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // A Stream body goes out raw, anything else as JSON; with body unset there is
                    // no content.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Tokens recorded here are the ones put into rate limiting on a 429 reply.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The six named keys are requested one after another with the caller's
                    // cancellation token; an exception from the provider goes to the catch block.
                    ApiKeyToken tokenLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableX_MIVAZA_OTP);
                    tokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAuthorization);
                    tokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableSudo);
                    tokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAccessToken);
                    // Each query token writes to the shared collection, and Query is rebuilt after
                    // every one so none are lost.
                    tokenLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVariablesudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariablesudo);
                    tokenLocalVariablesudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableToken);
                    tokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URL is copied into the request only after every query token has been
                    // applied.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Basic credential in a header, added to the token list like the others.
                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(tokenBasicLocalVar); tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _contentTypes = new String[] {
                        "application/json"
                    };

                    String? _contentType = ClientUtils.SelectHeaderContentType(_contentTypes);
                    // Content type applies only when a body was attached.
                    if (_contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(_contentType);

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    // JSON is requested for the reply whether or not a body was sent.
                    String? _accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (_accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));

                    // Label updates are sent as PATCH.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // Send time used for the elapsed seconds in the log entry.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    

                    // Response lifetime ends with this block; the returned object keeps the text
                    // read below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // An error status does not throw here; the full body text is kept for the
                        // caller either way.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object is created from the template path, not the filled-in
                        // one.
                        IssueEditLabelApiResponse apiResponseLocalVar = new IssueEditLabelApiResponse(LoggerFactory.CreateLogger<IssueEditLabelApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/repos/{owner}/{repo}/labels/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook, then the event, run before the rate-limit check and
                        // the return.
                        AfterIssueEditLabelDefaultImplementation(apiResponseLocalVar, owner, repo, id, body);

                        Events.ExecuteOnIssueEditLabel(apiResponseLocalVar);

                        // Every token used for this request is marked when the server answers 429.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the failure through the label error hook and event; the bare throw keeps
                // the original exception and stack.
                OnErrorIssueEditLabelDefaultImplementation(e, "/repos/{owner}/{repo}/labels/{id}", uriBuilderLocalVar.Path, owner, repo, id, body);
                Events.ExecuteOnErrorIssueEditLabel(e);
                throw;
            }
        }

        /// <summary>
        /// Unlike the validators for long ids, this one also null-checks id, because milestones are
        /// addressed by a string.
        /// </summary>
        void ValidateIssueEditMilestone(string owner, string repo, string id, Option<EditMilestoneOption?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
            // A null id is rejected here; without this check, id.ToString would throw inside the
            // path step.
            if (id == null)
                throw new ArgumentNullException(nameof(id));
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs the timing, status code and path arguments for a milestone update at information
        /// level.
        /// </summary>
        void AfterIssueEditMilestoneDefaultImplementation(IIssueEditMilestoneApiResponse apiResponseLocalVar, string owner, string repo, string id, Option<EditMilestoneOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path );
        }

        /// <summary>
        /// Logs the failure at error level; the template, path and arguments are passed but not
        /// written.
        /// </summary>
        void OnErrorIssueEditMilestoneDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string id, Option<EditMilestoneOption?> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Update a milestone 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the milestone</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task"/> containing <see cref="IIssueEditMilestoneApiResponse"/></returns>
        public async Task<IIssueEditMilestoneApiResponse?> IssueEditMilestoneOrDefaultAsync(string owner, string repo, string id, Option<EditMilestoneOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from IssueEditMilestoneAsync becomes null here, after the inner method
            // has logged it and raised its error event.
            try
            {
                return await IssueEditMilestoneAsync(owner, repo, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            // Only reached after an exception; responses with error statuses are returned above.
            return null;
        }

        /// <summary>
        /// Update a milestone 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the milestone to edit, identified by ID and if not available by name</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task"/> containing <see cref="IIssueEditMilestoneApiResponse"/></returns>
        public async Task<IIssueEditMilestoneApiResponse?> IssueEditMilestoneAsync(string owner, string repo, string id, Option<EditMilestoneOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Available to the catch block so the error hook receives the partial path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                
                // Checks owner, repo, the string id and a set body for null before any other work.
                ValidateIssueEditMilestone(owner, repo, id, body);

                // The request and its content are disposed when this block ends.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // The request URL takes its scheme, host and port from HttpClient.BaseAddress.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // Non-root base paths are prefixed; a root base address uses the template
                    // alone.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/milestones/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/milestones/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The string id is escaped with Uri.EscapeDataString like owner and repo, so
                    // it cannot add path segments of its own.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // Empty collection that receives the query-placed tokens.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // A set body becomes StreamContent when it is a Stream and JSON text
                    // otherwise.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // List of tokens for the rate-limit step on a 429 reply.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same named keys as the other operations, fetched in the same order.
                    ApiKeyToken tokenLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableX_MIVAZA_OTP);
                    tokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAuthorization);
                    tokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableSudo);
                    tokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAccessToken);
                    // Query is regenerated after each query token, so the final string holds all
                    // of them.
                    tokenLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVariablesudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariablesudo);
                    tokenLocalVariablesudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableToken);
                    tokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Must follow the query tokens, since the Uri is copied from the builder here.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential only writes a header and is recorded for rate limiting.
                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(tokenBasicLocalVar); tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _contentTypes = new String[] {
                        "application/json"
                    };

                    String? _contentType = ClientUtils.SelectHeaderContentType(_contentTypes);
                    // The content type is set only when there is a body.
                    if (_contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(_contentType);

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    // JSON is requested for the reply.
                    String? _accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (_accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));

                    // Milestone updates are sent as PATCH.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // Send time stored in the response for the elapsed-time log.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed after the return value is built.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Reads the whole reply as text; error statuses come back as response
                        // objects rather than exceptions.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built with the unresolved template path and the shared serializer
                        // options.
                        IssueEditMilestoneApiResponse apiResponseLocalVar = new IssueEditMilestoneApiResponse(LoggerFactory.CreateLogger<IssueEditMilestoneApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/repos/{owner}/{repo}/milestones/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The log entry comes before the event, and both run before the return.
                        AfterIssueEditMilestoneDefaultImplementation(apiResponseLocalVar, owner, repo, id, body);

                        Events.ExecuteOnIssueEditMilestone(apiResponseLocalVar);

                        // A 429 reply starts rate limiting on all tokens used for this request.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The milestone error hook and error event run first; the original exception is
                // then rethrown unchanged.
                OnErrorIssueEditMilestoneDefaultImplementation(e, "/repos/{owner}/{repo}/milestones/{id}", uriBuilderLocalVar.Path, owner, repo, id, body);
                Events.ExecuteOnErrorIssueEditMilestone(e);
                throw;
            }
        }
    }
}
