/*
 * Sends GET requests that list an issue's attachments, a comment's attachments and an issue's
 * dependencies, and holds the validation, logging and null-returning helpers for listing a
 * repository's issues. The attachment and dependency request methods all follow the same path.
 * They validate their arguments, build the URI from HttpClient.BaseAddress plus a templated path,
 * attach every key from ApiKeyProvider and a basic token to the headers or query, send the request
 * and wrap the reply in a typed response. They then run the After hook, raise the success event
 * and put all used tokens into rate-limit on HTTP 429. Failures are logged, raised as error events
 * and rethrown, and the OrDefault wrappers turn any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class IssueApi : IIssueApi
{
    /// <summary>
    /// List issue attachments
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="index"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueListIssueAttachmentsApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueListIssueAttachmentsApiResponse> IssueListIssueAttachmentsAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
    {
        // Created before the try so the catch block can still read its Path. If the failure comes
        // before the path is assigned, for example from validation, the error hook receives the
        // builder's default path rather than the endpoint path.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {

            // Runs before anything else so a null owner or repo throws before any provider lookup
            // or request object exists; that exception is still caught below, logged, raised as an
            // event and rethrown.
            ValidateIssueListIssueAttachments(owner, repo);

            // The request message lives only inside this block and is disposed when the method
            // returns the wrapped response or when an exception leaves the block.
            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {

                // Host, port and scheme are copied from the client's BaseAddress, so BaseAddress
                // must be set before calling; if it is null the property access throws here and
                // the failure goes through the catch block.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/assets" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/assets");
                // Setting UriBuilder.Path escapes the braces, which is why the placeholders are
                // searched for as %7B...%7D. Each value is percent-escaped before insertion, so
                // owner "my org" becomes my%20org and a slash inside a name cannot create an extra
                // path segment.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // index is a long, so it renders as plain digits: index 42 with owner o and repo r
                // gives /repos/o/r/issues/42/assets.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                // Parsing an empty string yields an empty, writable collection whose ToString
                // renders URL-encoded name=value pairs; the same instance is handed to every
                // query-based token below so their entries accumulate.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                



                // Collects every token attached to this request, header-based and query-based
                // alike, so all of them can be put into rate-limit together if the server answers
                // 429.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Header-based keys are fetched and applied one after another in a fixed order;
                // cancellationToken is passed to every lookup so a cancelled call can stop before
                // the request is sent.
                ApiKeyToken apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken_access_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken_access_tokenLocalVar);
                // Query-based tokens receive the request, the builder and the shared collection
                // rather than writing to the request directly.
                apiKeyToken_access_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Query is rebuilt from the whole collection after every query-based token;
                // without this step that token's entries would be missing from the final Uri.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken_sudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken_sudoLocalVar);
                apiKeyToken_sudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken_tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken_tokenLocalVar);
                apiKeyToken_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Assigned only after the last query-based token, so the request Uri carries every
                // query entry added above.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                

                // The basic token is applied after RequestUri is set; it is handed only the
                // request message, so its position does not change the URI.
                BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");



                // Only one media type is offered, and the Accept header is added only when
                // SelectHeaderAccept returns a non-null value for it.
                String localVarHttpHeaderAccept = ClientUtils.SelectHeaderAccept(
                            "application/json");
                if (localVarHttpHeaderAccept != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(localVarHttpHeaderAccept));

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                // Captured in UTC just before sending; the After hook subtracts it from the
                // response's DownloadedAt to get the elapsed seconds.
                var requestedAtLocalVar = DateTime.UtcNow;
                
                // HttpClient.SendAsync does not throw for non-success status codes, so 4xx and 5xx
                // replies arrive here and are wrapped like successes; the response message is
                // disposed when this block exits.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {                    
                    // The whole body is read into a string before wrapping, so the response
                    // wrapper receives text rather than a stream.
                    string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    
                    // The wrapper receives the unexpanded path template rather than the concrete
                    // path, together with the start time and the shared JSON options it is
                    // constructed with.
                    var apiResponseLocalVar  = new IssueListIssueAttachmentsApiResponse(LoggerFactory.CreateLogger<IssueListIssueAttachmentsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/issues/{index}/assets", requestedAtLocalVar, _jsonSerializerOptions);

                    // The logging hook runs before the success event, so event handlers see a
                    // response that has already been logged.
                    AfterIssueListIssueAttachmentsDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                    Events.ExecuteOnIssueListIssueAttachments(apiResponseLocalVar);

                    // A 429 status puts every token used by this request into rate-limit, but the
                    // response is still returned to the caller rather than thrown.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(var tokenBase in tokenBaseLocalVars)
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
            // Logs with both the template and whatever path the builder held when the failure
            // occurred; the error event is raised next, and the bare throw rethrows the original
            // exception with its stack trace.
            OnErrorIssueListIssueAttachmentsDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/assets", uriBuilderLocalVar.Path, owner, repo, index);
            Events.ExecuteOnErrorIssueListIssueAttachments(e);
            throw;
        }
    }

    /// <summary>
    /// Only the two string arguments can be null; the comment id is a long and needs no check.
    /// </summary>
    private void ValidateIssueListIssueCommentAttachments(string owner, string repo)
    {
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
    private void AfterIssueListIssueCommentAttachmentsDefaultImplementation(IIssueListIssueCommentAttachmentsApiResponse apiResponseLocalVar, string owner, string repo, long id)
    {
        
         
        
        // Elapsed time is DownloadedAt minus RequestedAt in seconds; the owner, repo and id
        // arguments are accepted but not used by this hook.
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
    private void OnErrorIssueListIssueCommentAttachmentsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
    {
        // Only the exception and a fixed message are logged; the path template, the concrete path
        // and the argument values passed in are not used.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// List all comment attachments List all comment attachments
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="id"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueListIssueCommentAttachmentsApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueListIssueCommentAttachmentsApiResponse?> IssueListIssueCommentAttachmentsOrDefaultAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
    {
        // Delegates to the throwing variant, which has already logged the failure and raised its
        // error event by the time an exception reaches this catch.
        try
        {
            return await IssueListIssueCommentAttachmentsAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            // Every exception becomes null here, including a null argument, a failed send and
            // cancellation, so a null result does not tell the caller which of these happened.
            return null;
        }
    }

    /// <summary>
    /// List all comment attachments
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="id"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueListIssueCommentAttachmentsApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueListIssueCommentAttachmentsApiResponse> IssueListIssueCommentAttachmentsAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared outside the try for the same reason as in the issue-attachment request: the
        // catch block reports the builder's path even when it was never filled in.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {

            // Validation runs before the path is built, so a null owner or repo fails fast and the
            // error hook sees the builder's default path.
            ValidateIssueListIssueCommentAttachments(owner, repo);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {

                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // This endpoint is keyed by the comment id rather than an issue index; with a root
                // base address, id 7, owner o and repo r give /repos/o/r/issues/comments/7/assets.
                uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/comments/{id}/assets" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/comments/{id}/assets");
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // The placeholder is {id} here, so the search string is %7Bid%7D; a placeholder
                // name that did not match the template would leave the escaped braces in the
                // request path.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                // A fresh, empty query collection for this request; the comment-attachment
                // endpoint adds no query parameters of its own, so only tokens write to it.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                



                // Every token fetched below is recorded here so a 429 reply can put all of them
                // into rate-limit.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                ApiKeyToken apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken_access_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken_access_tokenLocalVar);
                apiKeyToken_access_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Rebuilding Query after each query-based token keeps the builder in step with the
                // shared collection before the next token is applied.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken_sudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken_sudoLocalVar);
                apiKeyToken_sudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken_tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken_tokenLocalVar);
                apiKeyToken_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Set once all query-based tokens have run, so the request carries their combined
                // query string.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                

                // Applied last among the tokens and only to headers, so the already assigned
                // RequestUri is unaffected.
                BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");



                String localVarHttpHeaderAccept = ClientUtils.SelectHeaderAccept(
                            "application/json");
                if (localVarHttpHeaderAccept != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(localVarHttpHeaderAccept));

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                // Start time in UTC, used by the After hook to compute elapsed seconds.
                var requestedAtLocalVar = DateTime.UtcNow;
                
                // Non-success replies do not throw from SendAsync and are wrapped like successes;
                // only transport failures and cancellation reach the catch block.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {                    
                    string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    
                    var apiResponseLocalVar  = new IssueListIssueCommentAttachmentsApiResponse(LoggerFactory.CreateLogger<IssueListIssueCommentAttachmentsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/issues/comments/{id}/assets", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logging hook first, then the success event, then the 429 check; handlers
                    // therefore run even when the reply turns out to be rate-limited.
                    AfterIssueListIssueCommentAttachmentsDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                    Events.ExecuteOnIssueListIssueCommentAttachments(apiResponseLocalVar);

                    // On 429 each recorded token begins rate-limiting; the wrapped response is
                    // still returned normally.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(var tokenBase in tokenBaseLocalVars)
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
            // The catch block logs via the hook, raises the error event and rethrows, so OrDefault
            // callers see null only after both have happened.
            OnErrorIssueListIssueCommentAttachmentsDefaultImplementation(e, "/repos/{owner}/{repo}/issues/comments/{id}/assets", uriBuilderLocalVar.Path, owner, repo, id);
            Events.ExecuteOnErrorIssueListIssueCommentAttachments(e);
            throw;
        }
    }

    /// <summary>
    /// Unlike the attachment endpoints, index is a string here, so it is null-checked together with
    /// owner and repo; page and limit are Option values and are not checked.
    /// </summary>
    private void ValidateIssueListIssueDependencies(string owner, string repo, string index)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));

        if (index == null)
            throw new ArgumentNullException(nameof(index));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="index"></param>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    private void AfterIssueListIssueDependenciesDefaultImplementation(IIssueListIssueDependenciesApiResponse apiResponseLocalVar, string owner, string repo, string index, Option<int> page, Option<int> limit)
    {
        
         
        
        // The page and limit arguments are accepted but not used by this hook; it logs only
        // timing, status and path values taken from the response.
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
    /// <param name="page"></param>
    /// <param name="limit"></param>
    private void OnErrorIssueListIssueDependenciesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string index, Option<int> page, Option<int> limit)
    {
        // Only the exception and a fixed message are logged; the paging options and path values
        // passed in are not used.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// List issue dependencies List issue dependencies
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="page">Page number of results to return (1-based). (optional)</param>
    /// <param name="limit">Page size of results. (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueListIssueDependenciesApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueListIssueDependenciesApiResponse?> IssueListIssueDependenciesOrDefaultAsync(string owner, string repo, string index, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Forwards page and limit unchanged, so an unset Option stays unset in the underlying
        // call.
        try
        {
            return await IssueListIssueDependenciesAsync(owner, repo, index, page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            // Any failure, whether validation, sending or cancellation, yields null after the
            // underlying method has logged it and raised its error event.
            return null;
        }
    }

    /// <summary>
    /// List issue dependencies
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="page">Page number of results to return (1-based). (optional)</param>
    /// <param name="limit">Page size of results. (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueListIssueDependenciesApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueListIssueDependenciesApiResponse> IssueListIssueDependenciesAsync(string owner, string repo, string index, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared before the try so the catch block can report the path, which stays at the
        // builder's default if validation fails.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {

            // A null owner, repo or index throws here and goes through the same log, event and
            // rethrow path as a failed send.
            ValidateIssueListIssueDependencies(owner, repo, index);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {

                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/dependencies" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/dependencies");
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // index is already a string here, so ToString returns it as is and
                // EscapeDataString encodes any reserved characters it contains.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // page is added only when the Option is set; an unset page adds no page entry to
                // the query at all.
                if (page.IsSet)
                    parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                // limit follows the same rule as page, so either one can be sent without the
                // other.
                if (limit.IsSet)
                    parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                // Query is rendered from page and limit before any token runs; each later rebuild
                // renders the whole collection, so for example page=2&limit=10 stays in place and
                // token entries are added to it.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                



                // Tokens are recorded for the 429 handling below, in the same order as in the
                // other request methods.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                ApiKeyToken apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken_access_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken_access_tokenLocalVar);
                // The query-based token writes into the same collection that already holds page
                // and limit, so paging and token entries end up in one query string.
                apiKeyToken_access_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken_sudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken_sudoLocalVar);
                apiKeyToken_sudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken_tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken_tokenLocalVar);
                apiKeyToken_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Assigned only after the paging entries and every query-based token are in the
                // builder.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                

                // Header-only token applied after the URI is fixed; it receives no query objects.
                BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");



                String localVarHttpHeaderAccept = ClientUtils.SelectHeaderAccept(
                            "application/json");
                if (localVarHttpHeaderAccept != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(localVarHttpHeaderAccept));

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                var requestedAtLocalVar = DateTime.UtcNow;
                
                // 4xx and 5xx replies are wrapped and returned like successes; the catch block is
                // reached only on exceptions.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {                    
                    string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    
                    var apiResponseLocalVar  = new IssueListIssueDependenciesApiResponse(LoggerFactory.CreateLogger<IssueListIssueDependenciesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/issues/{index}/dependencies", requestedAtLocalVar, _jsonSerializerOptions);

                    // The hook receives the original page and limit options along with the
                    // response, before the success event fires.
                    AfterIssueListIssueDependenciesDefaultImplementation(apiResponseLocalVar, owner, repo, index, page, limit);

                    Events.ExecuteOnIssueListIssueDependencies(apiResponseLocalVar);

                    // A 429 puts all recorded tokens into rate-limit and still returns the
                    // response to the caller.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(var tokenBase in tokenBaseLocalVars)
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
            // The error hook receives the template, the current builder path and every argument
            // including the paging options; the exception is then raised as an event and rethrown
            // unchanged.
            OnErrorIssueListIssueDependenciesDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/dependencies", uriBuilderLocalVar.Path, owner, repo, index, page, limit);
            Events.ExecuteOnErrorIssueListIssueDependencies(e);
            throw;
        }
    }

    /// <summary>
    /// owner and repo must be non-null. Each optional string is rejected only when it is set and
    /// holds null, so an Option that is not set passes. since, before, page and limit are not
    /// parameters here and are never checked.
    /// </summary>
    private void ValidateIssueListIssues(string owner, string repo, Option<string> state, Option<string> labels, Option<string> q, Option<string> type, Option<string> milestones, Option<string> createdBy, Option<string> assignedBy, Option<string> mentionedBy)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));

        // Example: a state Option that is set but holds null throws ArgumentNullException naming
        // state, while a state Option that is not set passes and reaches the next check.
        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state));

        if (labels.IsSet && labels.Value == null)
            throw new ArgumentNullException(nameof(labels));

        if (q.IsSet && q.Value == null)
            throw new ArgumentNullException(nameof(q));

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type));

        if (milestones.IsSet && milestones.Value == null)
            throw new ArgumentNullException(nameof(milestones));

        if (createdBy.IsSet && createdBy.Value == null)
            throw new ArgumentNullException(nameof(createdBy));

        if (assignedBy.IsSet && assignedBy.Value == null)
            throw new ArgumentNullException(nameof(assignedBy));

        if (mentionedBy.IsSet && mentionedBy.Value == null)
            throw new ArgumentNullException(nameof(mentionedBy));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="state"></param>
    /// <param name="labels"></param>
    /// <param name="q"></param>
    /// <param name="type"></param>
    /// <param name="milestones"></param>
    /// <param name="since"></param>
    /// <param name="before"></param>
    /// <param name="createdBy"></param>
    /// <param name="assignedBy"></param>
    /// <param name="mentionedBy"></param>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    private void AfterIssueListIssuesDefaultImplementation(IIssueListIssuesApiResponse apiResponseLocalVar, string owner, string repo, Option<string> state, Option<string> labels, Option<string> q, Option<string> type, Option<string> milestones, Option<DateTime> since, Option<DateTime> before, Option<string> createdBy, Option<string> assignedBy, Option<string> mentionedBy, Option<int> page, Option<int> limit)
    {
        
         
        
        // Elapsed time is DownloadedAt minus RequestedAt in seconds; none of the filter or paging
        // arguments are used by this hook.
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
    /// <param name="state"></param>
    /// <param name="labels"></param>
    /// <param name="q"></param>
    /// <param name="type"></param>
    /// <param name="milestones"></param>
    /// <param name="since"></param>
    /// <param name="before"></param>
    /// <param name="createdBy"></param>
    /// <param name="assignedBy"></param>
    /// <param name="mentionedBy"></param>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    private void OnErrorIssueListIssuesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<string> state, Option<string> labels, Option<string> q, Option<string> type, Option<string> milestones, Option<DateTime> since, Option<DateTime> before, Option<string> createdBy, Option<string> assignedBy, Option<string> mentionedBy, Option<int> page, Option<int> limit)
    {
        // Only the exception and a fixed message are logged; the long list of filter arguments is
        // accepted but not used.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// List issues List a repository&#x27;s issues
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="state">Whether issue is open or closed (optional, default to all)</param>
    /// <param name="labels">comma separated list of labels. Fetch only issues that have any of this labels. Non existent labels are discarded. (optional)</param>
    /// <param name="q">search string (optional)</param>
    /// <param name="type">filter by type (issues / pulls) if set (optional, default to issues)</param>
    /// <param name="milestones">comma separated list of milestone names or ids. It uses names and fall back to ids. Fetch only issues that have any of this milestones. Non existent milestones are discarded. (optional)</param>
    /// <param name="since">Only show items updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
    /// <param name="before">Only show items updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
    /// <param name="createdBy">Only show items which were created by the given user (optional)</param>
    /// <param name="assignedBy">Only show items for which the given user is assigned (optional)</param>
    /// <param name="mentionedBy">Only show items in which the given user was mentioned (optional)</param>
    /// <param name="page">Page number of results to return (1-based). (optional)</param>
    /// <param name="limit">Page size of results. (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueListIssuesApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueListIssuesApiResponse?> IssueListIssuesOrDefaultAsync(string owner, string repo, Option<string> state = default, Option<string> labels = default, Option<string> q = default, Option<string> type = default, Option<string> milestones = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<string> createdBy = default, Option<string> assignedBy = default, Option<string> mentionedBy = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Every filter and paging Option is forwarded unchanged to the throwing variant, so unset
        // options stay unset.
        try
        {
            return await IssueListIssuesAsync(owner, repo, state, labels, q, type, milestones, since, before, createdBy, assignedBy, mentionedBy, page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            // Any exception, including a null required argument or a set-but-null filter, becomes
            // null here, after the underlying method has handled it.
            return null;
        }
    }
}
