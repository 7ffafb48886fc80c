/*
 * Sends POST requests that upload an attachment to an issue comment, create an issue dependency
 * and create a label, and each one follows the same sequence. It validates the arguments, builds
 * the URI from the client's base address, attaches a body, adds API key and basic credentials,
 * sends the request and wraps the reply in a typed response object. After the reply arrives, a
 * logging hook runs and the matching event is raised; a 429 status also marks every credential
 * token used for that request as rate limited before the response is returned. Any exception along
 * the way is logged, raised as an error event and rethrown, while the OrDefault variants turn it
 * into null. The methods share the class's HttpClient, key and basic-token providers, logger,
 * logger factory, Events object and JSON options. The milestone members here cover its argument
 * checks, its logging hooks and its null-returning wrapper.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Mivaza.Net;
using Mivaza.Net.Client;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using System.Threading;
using System.Net;
using System.Net.Http.Headers;
using Mivaza.Net.Model;
using System.Text.Json;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi, IApi
    {
        /// <summary>
        /// Create comment attachment 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="attachment">attachment to upload</param>
        /// <param name="name">name of the attachment (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueCreateIssueCommentAttachmentApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueCreateIssueCommentAttachmentApiResponse> IssueCreateIssueCommentAttachmentAsync(string owner, string repo, long id, System.IO.Stream attachment, Option<string> name = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can pass whatever path has been built so
            // far to the error hook. If validation throws first, the path is still the fresh
            // builder's default.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so an argument failure goes through the same
                // error logging and error event as a network failure before it is rethrown, and no
                // token has been fetched or request sent yet.
                ValidateIssueCreateIssueCommentAttachment(owner, repo, attachment, name);
                // Disposing the request at the end of this block also disposes its content. That
                // includes the StreamContent wrapping the caller's attachment stream, so the
                // stream is disposed once the call finishes.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port are copied from HttpClient.BaseAddress. A null
                    // BaseAddress fails here with an exception that goes through the catch block.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a base path of exactly "/", the template is used as is; otherwise the
                    // template is appended, so a base path of /api/v1 gives
                    // /api/v1/repos/{owner}/{repo}/issues/comments/{id}/assets. The doubled braces
                    // in the interpolated string produce single literal braces.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? $"/repos/{{owner}}/{{repo}}/issues/comments/{{id}}/assets" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/issues/comments/{{id}}/assets";
                    // Setting UriBuilder.Path escapes the braces, so each placeholder reads back
                    // as %7B…%7D, and that escaped form is what gets replaced. Each value is
                    // passed through EscapeDataString before it is substituted.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The numeric id is turned into text before escaping; id 42, for example,
                    // fills the path as .../issues/comments/42/assets.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    // An empty collection from ParseQueryString is used because its ToString
                    // writes the collected keys as a URL-encoded query string. The same collection
                    // also receives the query-based tokens further down.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // The optional name goes into the query only when the caller set it; an unset
                    // Option adds no name key at all.
                    if (name.IsSet)
                        parseQueryStringLocalVar["name"] = Mivaza.Net.Client.ClientUtils.ParameterToString(name.Value, "o");

                    // The query is assigned here and reassigned after each token that writes into
                    // the collection, because the builder holds a string and not a live view of
                    // the collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // The content is attached to the request as soon as it is created, so it falls
                    // under the request's disposal.
                    MultipartFormDataContent multipartContentLocalVar = new MultipartFormDataContent();
                    httpRequestMessageLocalVar.Content = multipartContentLocalVar;
                    List<KeyValuePair<string, string>> formParameterLocalVars = new List<KeyValuePair<string, string>>();
                    multipartContentLocalVar.Add(new FormUrlEncodedContent(formParameterLocalVars));

                    // The attachment stream becomes the part named attachment with the file name
                    // attachment. The caller's name argument travels only in the query, not in
                    // this part.
                    multipartContentLocalVar.Add(new StreamContent(attachment), "attachment", "attachment");

                    // Every token fetched below is kept in this list so that a 429 reply can mark
                    // each one as rate limited.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Tokens are fetched one at a time in a fixed order, each awaiting the
                    // provider with the caller's cancellation token. The first three are applied
                    // as request headers.
                    ApiKeyToken apiKeyTokenLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableX_MIVAZA_OTP);
                    apiKeyTokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAuthorization);
                    apiKeyTokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo);
                    apiKeyTokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    // The next three keys are applied through the builder and the query
                    // collection, so the query is rebuilt from the collection after each one to
                    // keep it current.
                    ApiKeyToken apiKeyTokenLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAccessToken);
                    apiKeyTokenLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVariableSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo2);
                    apiKeyTokenLocalVariableSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableToken);
                    apiKeyTokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed only after all query-based tokens are in. The basic token
                    // that follows goes into a header and does not change the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is added last, as a header, and is also kept in the list so
                    // a 429 reply marks it too.
                    BasicToken basicTokenLocalVariable = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVariable);
                    basicTokenLocalVariable.UseInHeader(httpRequestMessageLocalVar, "");

                    string httpContentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[]{
                        "multipart/form-data",
                    });
                    // The content type is set on the content headers, so it is skipped when the
                    // request has no body. The form content already names its type with the
                    // boundary, which is kept.
                    if (httpContentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType ??= new MediaTypeHeaderValue(httpContentTypeLocalVar);

                    // An Accept header for JSON is added when the selector returns a value; a null
                    // result leaves Accept unset.
                    string httpHeaderAcceptLocalVar = ClientUtils.SelectHeaderAccept(new string[]{
                        "application/json",

                    });
                    if (httpHeaderAcceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAcceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

            // The timestamp is taken after all token lookups, so credential retrieval is not
            // counted in the time between RequestedAt and DownloadedAt.
            DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block ends, so its body is read
                    // fully into a string before the wrapper is built from it.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the path template rather than the filled path,
                        // along with the raw body, the request and response messages, the request
                        // time, the shared JSON options and a logger of its own from the logger
                        // factory.
                        IssueCreateIssueCommentAttachmentApiResponse issueCreateIssueCommentAttachmentApiResponseLocalVar = new IssueApi.IssueCreateIssueCommentAttachmentApiResponse(LoggerFactory.CreateLogger<IssueApi.IssueCreateIssueCommentAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/comments/{id}/assets", requestedAtLocalVar, _jsonSerializerOptions);

                        // The after-response hook runs before the event is raised, so its log
                        // entry precedes anything the subscribers do.
                        AfterIssueCreateIssueCommentAttachmentDefaultImplementation(issueCreateIssueCommentAttachmentApiResponseLocalVar, owner, repo, id, attachment, name);

                        Events.ExecuteOnIssueCreateIssueCommentAttachment(issueCreateIssueCommentAttachmentApiResponseLocalVar);

            // A 429 reply is still returned normally. It also calls BeginRateLimit on every token
            // in the list, which here means all seven gathered for this call.
            if (issueCreateIssueCommentAttachmentApiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
            foreach(var item in tokenBaseLocalVars)
                item.BeginRateLimit();

                        return issueCreateIssueCommentAttachmentApiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                        // Logs the error with both the path template and the path built up to the
                        // point of failure, then raises the error event. The throw without an
                        // argument rethrows the original exception with its stack trace.
                        OnErrorIssueCreateIssueCommentAttachmentDefaultImplementation(e, "/repos/{owner}/{repo}/issues/comments/{id}/assets", uriBuilderLocalVar.Path, owner, repo, id, attachment, name);
                Events.ExecuteOnErrorIssueCreateIssueCommentAttachment(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        private void ValidateIssueCreateIssueDependencies(string owner, string repo, string index, Option<IssueMeta> body)
        {
            // Only null is rejected; an empty owner, repo or index passes and is sent as an empty
            // path segment.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (index == null)
                throw new ArgumentNullException(nameof(index));

        // An unset body is allowed and means the request has no content. A body that is set but
        // holds null is rejected, so callers must leave it unset rather than pass null.
        if(body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        private void AfterIssueCreateIssueDependenciesDefaultImplementation(IIssueCreateIssueDependenciesApiResponse apiResponseLocalVar, string owner, string repo, string index, Option<IssueMeta> body)
        {
            // Logs the seconds between RequestedAt and DownloadedAt, left-aligned in a
            // nine-character column, followed by the status code and the path. For example, a 0.25
            // second round trip writes 0.25 padded to nine characters before the status.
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
        /// <param name="index"></param>
        /// <param name="body"></param>
        private void OnErrorIssueCreateIssueDependenciesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string index, Option<IssueMeta> body)
        {
            // Logs the exception at error level with a fixed message; the path and argument values
            // are not included in the entry.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create an issue dependency
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueCreateIssueDependenciesApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueCreateIssueDependenciesApiResponse> IssueCreateIssueDependenciesOrDefaultAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default)
        {
            // Wraps the throwing call so that any exception yields null instead, including
            // validation failures, HTTP errors and cancellation. The inner call has already logged
            // the failure and raised the error event before rethrowing, so the failure is still
            // recorded.
            try
            {
                return await IssueCreateIssueDependenciesAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                return null;
            }
        }


        /// <summary>
        /// Create an issue dependency 
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueCreateIssueDependenciesApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueCreateIssueDependenciesApiResponse> IssueCreateIssueDependenciesAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Follows the same validate, build and send order as the attachment upload. The
                // differences are a JSON or stream body instead of multipart form data, and a
                // string index in the path.
                ValidateIssueCreateIssueDependencies(owner, repo, index, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The index is a string and is escaped like owner and repo, so an index of 1
                    // fills the path as .../issues/1/dependencies.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? $"/repos/{{owner}}/{{repo}}/issues/{{index}}/dependencies" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/issues/{{index}}/dependencies";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                    // This operation has no query parameters of its own, so the collection
                    // receives only token entries.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // With no body set, the request has no content. A set body that is a Stream at
                    // runtime is sent raw; anything else is serialized to JSON with the shared
                    // options, which decide the property names and formatting.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken apiKeyTokenLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableX_MIVAZA_OTP);
                    apiKeyTokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAuthorization);
                    apiKeyTokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo);
                    apiKeyTokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAccessToken);
                    apiKeyTokenLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVariableSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo2);
                    apiKeyTokenLocalVariableSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableToken);
                    apiKeyTokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVariable = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVariable);
                    basicTokenLocalVariable.UseInHeader(httpRequestMessageLocalVar, "");

                    // The selector may choose either type. When it returns one, that type replaces
                    // the text/plain; charset=utf-8 type that StringContent sets by default. With
                    // no body there is no content to label, and the Content check skips it.
                    string httpContentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[]{
                        "application/json",
                        "text/plain",
                    });
                    if (httpContentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(httpContentTypeLocalVar);

                    string httpHeaderAcceptLocalVar = ClientUtils.SelectHeaderAccept(new string[]{
                        "application/json",

                    });
                    if (httpHeaderAcceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAcceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

            DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Follows the same send, read, wrap, hook, event and rate-limit sequence as
                    // the upload method.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        IssueCreateIssueDependenciesApiResponse issueCreateIssueDependenciesApiResponseLocalVar = new IssueApi.IssueCreateIssueDependenciesApiResponse(LoggerFactory.CreateLogger<IssueApi.IssueCreateIssueDependenciesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/dependencies", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterIssueCreateIssueDependenciesDefaultImplementation(issueCreateIssueDependenciesApiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnIssueCreateIssueDependencies(issueCreateIssueDependenciesApiResponseLocalVar);

            // A 429 reply marks all seven tokens gathered for this call as rate limited, and the
            // response is still returned to the caller.
            if (issueCreateIssueDependenciesApiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
            foreach(var item in tokenBaseLocalVars)
                item.BeginRateLimit();

                        return issueCreateIssueDependenciesApiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                        // The error path matches the upload's: log with the template and the
                        // partial path, raise the error event, then rethrow.
                        OnErrorIssueCreateIssueDependenciesDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/dependencies", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorIssueCreateIssueDependencies(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        private void ValidateIssueCreateLabel(string owner, string repo, Option<CreateLabelOption> body)
        {
            // As with dependencies, only a null owner or repo is rejected; empty strings are
            // accepted.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A label body that is set to null is rejected; an unset body sends the request with
            // no content.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        private void AfterIssueCreateLabelDefaultImplementation(IIssueCreateLabelApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateLabelOption> body)
        {
            // Logs the round-trip seconds, status code and path in the same format as the other
            // after-response hooks.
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
        /// <param name="body"></param>
        private void OnErrorIssueCreateLabelDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateLabelOption> body)
        {
            // Logs only the exception, with the same fixed message as the other error hooks.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a label
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueCreateLabelApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueCreateLabelApiResponse> IssueCreateLabelOrDefaultAsync(string owner, string repo, Option<CreateLabelOption> body = default, CancellationToken cancellationToken = default)
        {
            // Any exception from the label call becomes null, after the inner method has already
            // logged it and raised its error event.
            try
            {
                return await IssueCreateLabelAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                return null;
            }
        }


        /// <summary>
        /// Create a label 
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueCreateLabelApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueCreateLabelApiResponse> IssueCreateLabelAsync(string owner, string repo, Option<CreateLabelOption> body = default, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateIssueCreateLabel(owner, repo, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The label path has only owner and repo placeholders; with base path /api/v1,
                    // owner o and repo r, it becomes /api/v1/repos/o/r/labels.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? $"/repos/{{owner}}/{{repo}}/labels" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/labels";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // The CreateLabelOption is serialized to JSON unless the value is a Stream at
                    // runtime; an unset body leaves the request without content.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken apiKeyTokenLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableX_MIVAZA_OTP);
                    apiKeyTokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAuthorization);
                    apiKeyTokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo);
                    apiKeyTokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAccessToken);
                    apiKeyTokenLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVariableSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo2);
                    apiKeyTokenLocalVariableSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableToken);
                    apiKeyTokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVariable = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVariable);
                    basicTokenLocalVariable.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only application/json is offered. When the selector returns it, it replaces
                    // StringContent's default text/plain type on the body.
                    string httpContentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[]{
                        "application/json",
                    });
                    if (httpContentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(httpContentTypeLocalVar);

                    string httpHeaderAcceptLocalVar = ClientUtils.SelectHeaderAccept(new string[]{
                        "application/json",

                    });
                    if (httpHeaderAcceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAcceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

            // The timestamp is taken after the tokens are resolved and just before the send, as in
            // the other methods.
            DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        IssueCreateLabelApiResponse issueCreateLabelApiResponseLocalVar = new IssueApi.IssueCreateLabelApiResponse(LoggerFactory.CreateLogger<IssueApi.IssueCreateLabelApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/labels", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterIssueCreateLabelDefaultImplementation(issueCreateLabelApiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnIssueCreateLabel(issueCreateLabelApiResponseLocalVar);

            // On a 429 reply, each of the seven tokens used here begins rate limiting, and the
            // response is still returned.
            if (issueCreateLabelApiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
            foreach(var item in tokenBaseLocalVars)
                item.BeginRateLimit();

                        return issueCreateLabelApiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                        // Reports the label path template and the path built so far, raises the
                        // error event and rethrows.
                        OnErrorIssueCreateLabelDefaultImplementation(e, "/repos/{owner}/{repo}/labels", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorIssueCreateLabel(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        private void ValidateIssueCreateMilestone(string owner, string repo, Option<CreateMilestoneOption> body)
        {
            // Milestone arguments follow the same rule: a null owner or repo throws, while empty
            // strings pass.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A milestone body that is set to null throws; leaving the body unset is allowed.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        private void AfterIssueCreateMilestoneDefaultImplementation(IIssueCreateMilestoneApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateMilestoneOption> body)
        {
            // Writes the same timing, status and path log line as the other after-response hooks.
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
        /// <param name="body"></param>
        private void OnErrorIssueCreateMilestoneDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateMilestoneOption> body)
        {
            // Logs only the exception, with the fixed error message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a milestone
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueCreateMilestoneApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueCreateMilestoneApiResponse> IssueCreateMilestoneOrDefaultAsync(string owner, string repo, Option<CreateMilestoneOption> body = default, CancellationToken cancellationToken = default)
        {
            // Returns null for any exception thrown by IssueCreateMilestoneAsync, so callers must
            // check for null instead of catching.
            try
            {
                return await IssueCreateMilestoneAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                return null;
            }
        }

    }
}
