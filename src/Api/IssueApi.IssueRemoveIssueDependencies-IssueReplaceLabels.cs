/*
 * Sends issue requests over the shared HttpClient: deleting an issue's dependency links, deleting
 * one label from an issue, and replacing an issue's labels, plus the validation, logging hooks and
 * null-returning wrapper for IssueResetTime. Each send method follows the same steps: validate the
 * arguments, build the URL from HttpClient.BaseAddress and a path template with escaped segments,
 * attach every API key token and a basic token, send, and wrap the reply in a typed response
 * object. After a reply, a default method calls an optional partial hook that may suppress the
 * information log, and then the matching event fires. On 429 Too Many Requests, every token used
 * for that request starts its rate limit. Failures go through a matching error hook and error
 * event and are rethrown, while the OrDefault wrappers turn any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <inheritdoc cref="IIssueApi"/>
    public sealed partial class IssueApi : IIssueApi, IApi
    {
        /// <inheritdoc cref="IIssueApi.IssueRemoveIssueDependenciesAsync"/>
        public async Task<IIssueRemoveIssueDependenciesApiResponse> IssueRemoveIssueDependenciesAsync(string owner, string repo, string index, Option<IssueMeta> body = default, System.Threading.CancellationToken cancellationToken = default)
        {

            // Declared outside the try so the catch block can hand the error hook whatever path
            // had been built when the failure happened; if validation throws first, it still holds
            // the UriBuilder default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before any network work, so a bad argument surfaces as an exception that
                // passes through the same error hook and event as a failed send.
                ValidateIssueRemoveIssueDependencies(owner, repo, index, body);

                // The request message is disposed when this block ends, which is after the
                // response has been read and wrapped.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A non-root base path is kept in front of the template: a base address with
                    // path "/api/v1" gives
                    // "/api/v1/repos/{owner}/{repo}/issues/{index}/dependencies", while a root
                    // base uses the template alone.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/dependencies" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/dependencies";
                    // Assigning Path percent-escapes the braces, so each placeholder is matched in
                    // its %7B...%7D form. The value goes through EscapeDataString, so a slash
                    // inside owner becomes %2F and cannot add a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Here index is a string, not a number, so it is escaped exactly like owner
                    // and repo.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    


                    // Starts an empty query collection; only the query-placed tokens below write
                    // into it.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    

                    // Content is attached only when the option was set. A Stream value is sent as
                    // raw bytes, and any other value is serialized to JSON text with the shared
                    // serializer options. The cast to object lets the Stream pattern test compile
                    // against the IssueMeta type.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (object)body.Value is System.IO.Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Collects every token used for this request so that all of them can be put
                    // into rate limit together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    // Tokens are fetched in a fixed order: the first three are written into
                    // headers, the next three into the query string.
                    ApiKeyToken apiKeyTokenToken1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken1);

                    apiKeyTokenToken1.UseInHeader(httpRequestMessageLocalVar);
                    
                    ApiKeyToken apiKeyTokenToken2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken2);

                    apiKeyTokenToken2.UseInHeader(httpRequestMessageLocalVar);
                    
                    ApiKeyToken apiKeyTokenToken3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken3);

                    apiKeyTokenToken3.UseInHeader(httpRequestMessageLocalVar);
                    
                    ApiKeyToken apiKeyTokenToken4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken4);

                    apiKeyTokenToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The query is reassigned after each query token, so the builder always
                    // reflects every parameter collected so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    
                    ApiKeyToken apiKeyTokenToken5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken5);

                    apiKeyTokenToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    
                    ApiKeyToken apiKeyTokenToken6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken6);

                    apiKeyTokenToken6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned only after the last query token so the URI carries every query
                    // parameter; the basic token added next touches only headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    
                // The basic token joins the same list, so it is also put into rate limit on a 429.
                BasicToken basicTokenToken1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenToken1);

                basicTokenToken1.UseInHeader(httpRequestMessageLocalVar, "");

                        // Two content types are offered for this body; which one is used is left
                        // to ClientUtils.SelectHeaderContentType.
                        String[] _contentTypes = new String[] {
                            "application/json",
                            "text/plain"
                        };

                        String _contentType = ClientUtils.SelectHeaderContentType(_contentTypes);

                        // The header is set only when a body was attached; a request with an unset
                        // body goes out with no Content-Type.
                        if (_contentType != null && httpRequestMessageLocalVar.Content != null)
                            httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(_contentType);

                        string[] accepts = new string[] {
                            "application/json"
                        };

                        string accept = ClientUtils.SelectHeaderAccept(accepts);

                        // No Accept header is added if selection returns null.
                        if (accept != null)
                            httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    

                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Taken just before sending, so the logged duration (DownloadedAt minus
                    // RequestedAt) covers the round trip and the body read.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as a string while the response is still open,
                        // because the response message is disposed when this block exits.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the path template, not the filled path, so the Path
                        // it exposes and the default log prints is the same for every call to this
                        // endpoint.
                        IssueRemoveIssueDependenciesApiResponse apiResponseLocalVar = new IssueRemoveIssueDependenciesApiResponse(LoggerFactory.CreateLogger<IssueRemoveIssueDependenciesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/dependencies", requestedAtLocalVar, _jsonSerializerOptions);
                        // The after-hook runs first and the event second; both see the response
                        // before the rate-limit check.
                        AfterIssueRemoveIssueDependenciesDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnIssueRemoveIssueDependencies(apiResponseLocalVar);

                        // Only 429 starts rate limiting here; any other status code is returned in
                        // the response object without special handling.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tkn in tokenBaseLocalVars)
                                tkn.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {

                // Receives both the template and the path built so far. The error event then runs,
                // and `throw;` rethrows the original exception with its stack trace intact.
                OnErrorIssueRemoveIssueDependenciesDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/dependencies", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorIssueRemoveIssueDependencies(e);
                throw;
            }
        }

        /// <summary>
        /// Only owner and repo are checked because index and id are long values and cannot be null.
        /// </summary>
        private void ValidateIssueRemoveLabel(string owner, string repo)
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
        /// <param name="index"></param>
        /// <param name="id"></param>
        private void AfterIssueRemoveLabelDefaultImplementation(IIssueRemoveLabelApiResponse apiResponseLocalVar, string owner, string repo, long index, long id)
        {
            // Starts false so the default log runs unless the partial hook sets it to true; with
            // no hook implemented, the call is removed at compile time and the log always runs.
            bool suppressDefaultLog = false;
            AfterIssueRemoveLabel(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, index, id);
            // Writes elapsed seconds left-aligned to nine characters, then the status code, then
            // the path template.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="id"></param>
        partial void AfterIssueRemoveLabel(ref bool suppressDefaultLog, IIssueRemoveLabelApiResponse apiResponseLocalVar, string owner, string repo, long index, long id);

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="id"></param>
        private void OnErrorIssueRemoveLabelDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, long id)
        {
            // Same suppression pattern as the after-hook: the partial error hook may set the flag
            // to skip the default error log.
            bool suppressDefaultLog = false;
            OnErrorIssueRemoveLabel(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, index, id);
            // The exception is only logged here; rethrowing is done by the caller's catch block.
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="id"></param>
        partial void OnErrorIssueRemoveLabel(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, long id);

        /// <inheritdoc cref="IIssueApi.IssueRemoveLabelOrDefaultAsync"/>
        public async Task<IIssueRemoveLabelApiResponse> IssueRemoveLabelOrDefaultAsync(string owner, string repo, long index, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited inside the try so that exceptions raised by the asynchronous call,
                // cancellation included, are caught here.
                return await IssueRemoveLabelAsync(owner, repo, index, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure becomes null, including validation errors, cancellation and network
                // errors. By this point the error hook and error event have already run inside
                // IssueRemoveLabelAsync.
                return null;
            }
        }

        /// <inheritdoc cref="IIssueApi.IssueRemoveLabelAsync"/>
        public async Task<IIssueRemoveLabelApiResponse> IssueRemoveLabelAsync(string owner, string repo, long index, long id, System.Threading.CancellationToken cancellationToken = default)
        {

            // Kept outside the try for the same reason as in the other senders: the catch block
            // reads its path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Checks only owner and repo; the two long identifiers need no null check.
                ValidateIssueRemoveLabel(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // This template has four placeholders, with id after the labels segment.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/labels/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/labels/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    // index and id are longs and are converted with ToString before escaping, so
                    // index 5 and id 7 give ".../issues/5/labels/7".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    


                    // Empty query collection, filled only by the query-placed tokens.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    

                    

                    // Holds every token used for this request so all of them can begin rate
                    // limiting on a 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    ApiKeyToken apiKeyTokenToken1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken1);

                    apiKeyTokenToken1.UseInHeader(httpRequestMessageLocalVar);
                    
                    ApiKeyToken apiKeyTokenToken2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken2);

                    apiKeyTokenToken2.UseInHeader(httpRequestMessageLocalVar);
                    
                    ApiKeyToken apiKeyTokenToken3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken3);

                    apiKeyTokenToken3.UseInHeader(httpRequestMessageLocalVar);
                    
                    ApiKeyToken apiKeyTokenToken4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken4);

                    // The three query tokens share one collection, and the query is rewritten
                    // after each so none is lost.
                    apiKeyTokenToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    
                    ApiKeyToken apiKeyTokenToken5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken5);

                    apiKeyTokenToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    
                    ApiKeyToken apiKeyTokenToken6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken6);

                    apiKeyTokenToken6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned after all query tokens so the URI includes them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    
                // The basic token goes into a header only, so assigning the URI first does not
                // lose it.
                BasicToken basicTokenToken1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenToken1);

                basicTokenToken1.UseInHeader(httpRequestMessageLocalVar, "");

                    

                    // No content and no Content-Type or Accept header are set for this request;
                    // only the method is assigned.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Timestamp used in the default log as the start of the duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read fully before the response is disposed at the end of the block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built with the path template rather than the filled path, as the other
                        // senders do.
                        IssueRemoveLabelApiResponse apiResponseLocalVar = new IssueRemoveLabelApiResponse(LoggerFactory.CreateLogger<IssueRemoveLabelApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/labels/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterIssueRemoveLabelDefaultImplementation(apiResponseLocalVar, owner, repo, index, id);

                        Events.ExecuteOnIssueRemoveLabel(apiResponseLocalVar);

                        // Every collected token, basic token included, begins its rate limit when
                        // the server answers 429.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tkn in tokenBaseLocalVars)
                                tkn.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {

                // Logs through the error hook, raises the error event, then rethrows so callers
                // still see the failure.
                OnErrorIssueRemoveLabelDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/labels/{id}", uriBuilderLocalVar.Path, owner, repo, index, id);
                Events.ExecuteOnErrorIssueRemoveLabel(e);
                throw;
            }
        }

        /// <summary>
        /// Unlike the label-removal check, this one also rejects a body option that is set but
        /// holds null; an unset body passes and no content is sent.
        /// </summary>
        private void ValidateIssueReplaceLabels(string owner, string repo, Option<IssueLabelsOption> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // IsSet is tested first, so reading Value on an unset option is never reached here.
            if (body.IsSet && body.Value == null)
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
        private void AfterIssueReplaceLabelsDefaultImplementation(IIssueReplaceLabelsApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<IssueLabelsOption> body)
        {
            // The partial hook can set this flag to skip the default information log.
            bool suppressDefaultLog = false;
            AfterIssueReplaceLabels(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, index, body);
            // Logs duration in seconds, status code and path template when not suppressed.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        partial void AfterIssueReplaceLabels(ref bool suppressDefaultLog, IIssueReplaceLabelsApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<IssueLabelsOption> body);

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        private void OnErrorIssueReplaceLabelsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<IssueLabelsOption> body)
        {
            // Same suppression pattern for the error path.
            bool suppressDefaultLog = false;
            OnErrorIssueReplaceLabels(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, index, body);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        partial void OnErrorIssueReplaceLabels(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<IssueLabelsOption> body);

        /// <inheritdoc cref="IIssueApi.IssueReplaceLabelsOrDefaultAsync"/>
        public async Task<IIssueReplaceLabelsApiResponse> IssueReplaceLabelsOrDefaultAsync(string owner, string repo, long index, Option<IssueLabelsOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Wrapper over IssueReplaceLabelsAsync; exceptions from the awaited call land in
                // the catch below.
                return await IssueReplaceLabelsAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception type maps to null, so callers cannot tell a validation failure
                // from a network failure or a cancellation.
                return null;
            }
        }

        /// <inheritdoc cref="IIssueApi.IssueReplaceLabelsAsync"/>
        public async Task<IIssueReplaceLabelsApiResponse> IssueReplaceLabelsAsync(string owner, string repo, long index, Option<IssueLabelsOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {

            // Declared before the try so the catch can read the partially built path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs first so a set-but-null body throws before any token is fetched or any
                // request is sent.
                ValidateIssueReplaceLabels(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A non-root base path is kept as a prefix to the labels template, as in the
                    // other senders.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/labels" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/labels";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Three placeholders are replaced here; index is a long and is converted with
                    // ToString first.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    


                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    

                    // The body is attached only when set; a Stream is sent raw, and anything else
                    // is sent as JSON text.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (object)body.Value is System.IO.Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Every token used for this request, so all can start rate limiting if the
                    // server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    ApiKeyToken apiKeyTokenToken1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken1);

                    apiKeyTokenToken1.UseInHeader(httpRequestMessageLocalVar);
                    
                    ApiKeyToken apiKeyTokenToken2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken2);

                    apiKeyTokenToken2.UseInHeader(httpRequestMessageLocalVar);
                    
                    ApiKeyToken apiKeyTokenToken3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken3);

                    apiKeyTokenToken3.UseInHeader(httpRequestMessageLocalVar);
                    
                    ApiKeyToken apiKeyTokenToken4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken4);

                    apiKeyTokenToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    
                    ApiKeyToken apiKeyTokenToken5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken5);

                    apiKeyTokenToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    
                    ApiKeyToken apiKeyTokenToken6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken6);

                    apiKeyTokenToken6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // After this line the query holds every query-placed token parameter.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Final URI, including all query parameters, assigned before the basic token,
                    // which touches only headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    
                BasicToken basicTokenToken1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenToken1);

                basicTokenToken1.UseInHeader(httpRequestMessageLocalVar, "");

                        // Only JSON is offered as the body type for this request.
                        String[] _contentTypes = new String[] {
                            "application/json"
                        };

                        String _contentType = ClientUtils.SelectHeaderContentType(_contentTypes);

                        // No Content-Type is written when the body option was unset, because no
                        // content exists.
                        if (_contentType != null && httpRequestMessageLocalVar.Content != null)
                            httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(_contentType);

                        string[] accepts = new string[] {
                            "application/json"
                        };

                        string accept = ClientUtils.SelectHeaderAccept(accepts);

                        if (accept != null)
                            httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    

                    // Sent as PUT, carrying the JSON labels body when one was set.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    // Start time for the duration shown in the default log.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read while the response is still open; the response message is disposed
                        // when this block ends.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The typed wrapper gets the path template, the request and response, the
                        // body text and the serializer options.
                        IssueReplaceLabelsApiResponse apiResponseLocalVar = new IssueReplaceLabelsApiResponse(LoggerFactory.CreateLogger<IssueReplaceLabelsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/labels", requestedAtLocalVar, _jsonSerializerOptions);
                        // After-hook first, then the event, then the rate-limit check.
                        AfterIssueReplaceLabelsDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnIssueReplaceLabels(apiResponseLocalVar);

                        // Only 429 triggers rate limiting; other statuses are returned in the
                        // response object unchanged.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tkn in tokenBaseLocalVars)
                                tkn.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {

                // Error hook with the template and the partial path, then the error event, then a
                // rethrow of the same exception.
                OnErrorIssueReplaceLabelsDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/labels", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorIssueReplaceLabels(e);
                throw;
            }
        }

        /// <summary>
        /// Checks owner and repo only; index is a long and cannot be null.
        /// </summary>
        private void ValidateIssueResetTime(string owner, string repo)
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
        /// <param name="index"></param>
        private void AfterIssueResetTimeDefaultImplementation(IIssueResetTimeApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            // Starts false; the partial hook may set it to true to skip the default information
            // log.
            bool suppressDefaultLog = false;
            AfterIssueResetTime(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, index);
            // Same log layout as the other senders: seconds, status code, path template.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        partial void AfterIssueResetTime(ref bool suppressDefaultLog, IIssueResetTimeApiResponse apiResponseLocalVar, string owner, string repo, long index);

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        private void OnErrorIssueResetTimeDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
        {
            // The partial error hook may suppress the default error log by setting this flag.
            bool suppressDefaultLog = false;
            OnErrorIssueResetTime(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, index);
            // Logs only; rethrowing stays with the sender's catch block.
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        partial void OnErrorIssueResetTime(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index);

        /// <inheritdoc cref="IIssueApi.IssueResetTimeOrDefaultAsync"/>
        public async Task<IIssueResetTimeApiResponse> IssueResetTimeOrDefaultAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited inside the try so any exception from the reset call, cancellation
                // included, is caught.
                return await IssueResetTimeAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure becomes null; the error hook and event run inside
                // IssueResetTimeAsync before this point.
                return null;
            }
        }
    }
}
