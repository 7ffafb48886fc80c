/*
 * Sends authenticated GET requests for a single label, the labels on an issue and a single
 * milestone, and wraps each reply in a typed response object; the milestone list gets its
 * validation, logging hooks and null-returning wrapper here. Each request method validates its
 * arguments, builds the URI from HttpClient.BaseAddress plus a route template, pulls tokens from
 * ApiKeyProvider and BasicTokenProvider into headers or the query string, sends, then passes the
 * response to a logging hook and to Events. A 429 reply calls BeginRateLimit on every token the
 * request used, yet is still returned. Failures are logged, raised as an error event and rethrown,
 * and each OrDefault wrapper turns any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;

using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi, IApi
    {
        /// <summary>
        /// Get a label
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <exception cref="ArgumentNullException" />
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueGetLabelApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueGetLabelApiResponse> IssueGetLabelAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Created outside the try so the catch block can still read its Path; if anything
            // throws before the path is set, the builder still holds its default path rather than
            // the label route.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before any token is fetched, so a rejected argument costs no provider call;
                // its exception travels through the catch below like any other failure.
                ValidateIssueGetLabel(owner, repo);

                // The request is disposed when this block ends, after the response has been read
                // into a string and wrapped.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // to determine the Uri, consider that the this.HttpClient.BaseAddress may contain a path, relative or absolute.							
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    // Port and Scheme come from the same BaseAddress as Host, so only path and
                    // query are composed here; a null BaseAddress throws on the line above and is
                    // routed through the catch.
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/labels/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/labels/{id}";
                    // The Path setter percent-escapes the braces, which is why the placeholder is
                    // searched for as "%7Bowner%7D" rather than "{owner}"; EscapeDataString turns
                    // an owner of "my org" into "my%20org" and a "/" into "%2F", so a value cannot
                    // add a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // id is a long, so 42 simply yields ".../labels/42" once substituted.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    // Starts an empty query collection that the query-bound tokens below write
                    // into; its ToString renders the encoded query string.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Every token used on this request is kept here so a 429 reply can call
                    // BeginRateLimit on each of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each key is requested from the same ApiKeyProvider with the caller's
                    // cancellation token; a cancellation or provider failure lands in the catch
                    // and is rethrown.
                    ApiKeyToken apiKeyTokenLocalVar0 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    // The first three keys are written onto the request as headers.
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                    

                    ApiKeyToken apiKeyTokenLocalVar1 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    

                    ApiKeyToken apiKeyTokenLocalVar2 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    

                    // From here the keys go into the query collection instead of the headers.
                    ApiKeyToken apiKeyTokenLocalVar3 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Query is reassigned after every query token so the builder reflects the
                    // collection so far; only the state after the last token reaches the URI.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // This lowercase "sudo" is a separate key from the "Sudo" header above,
                    // fetched on its own and placed in the query string.
                    ApiKeyToken apiKeyTokenLocalVar4 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Uri is a snapshot of the builder at this moment, so it must be taken only
                    // after the last query token has written its parameter; taken earlier, those
                    // parameters would be missing.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched with an empty key and written only to headers, so
                    // it can follow the fixed RequestUri without loss.
                    BasicToken basicTokenLocalVar = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // When no Accept value is selected, the request goes out without an Accept
                    // header.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // All three request methods here build a GET; nothing is placed in a request
                    // body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Captured just before sending and passed to the response as RequestedAt,
                    // which the After hooks in this class subtract from DownloadedAt to log
                    // elapsed time.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block exits, so the body is read into a
                    // string inside it.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read whatever the status code, so error replies are wrapped
                        // and returned rather than thrown here.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object receives the request, the response, the body text,
                        // the unfilled route template rather than the escaped path, the send time
                        // and the shared serializer options.
                        var apiResponseLocalVar = new IssueGetLabelApiResponse(LoggerFactory.CreateLogger<IssueGetLabelApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/labels/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs first, then the events, and both run before the
                        // 429 check, so subscribers see a rate-limited reply before its tokens are
                        // limited.
                        AfterIssueGetLabelDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        Events.ExecuteOnIssueGetLabel(apiResponseLocalVar);

                        // Handle rate limit if 429
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Disable each token for a period of time whenever we get a 429 response
                            // GitHub secondary rate limits do not tell you how long you are limited
                            // for so let's just ban each token for a minute or so
                            foreach (TokenBase token in tokenBaseLocalVars)
                            {
                                // Applies to every token collected above, header, query and basic
                                // alike.
                                token.BeginRateLimit();
                            }
                        }

                        // A 429 reply is still returned to the caller as an ordinary response
                        // rather than thrown.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Gets both the route template and whatever path the builder held at the moment of
                // failure, so an early failure reports the builder's default path.
                OnErrorIssueGetLabelDefaultImplementation(e, "/repos/{owner}/{repo}/labels/{id}", uriBuilderLocalVar.Path, owner, repo, id);

                Events.ExecuteOnErrorIssueGetLabel(e);

                // Rethrows with the original stack after the log and the error event; only the
                // OrDefault wrappers turn the failure into null.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>

        private void ValidateIssueGetLabels(string owner, string repo)
        {
            // Only null is rejected; an empty owner passes and leaves an empty segment after
            // substitution, e.g. "/repos//r/issues/1/labels".
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            // Likewise an empty repo passes, giving "/repos/o//issues/1/labels".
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

        private void AfterIssueGetLabelsDefaultImplementation(IIssueGetLabelsApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            // Logs elapsed seconds left-aligned in a nine-character column, then the status code
            // and path; a request sent at 10:00:00.000 and downloaded at 10:00:00.250 logs 0.25.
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
        private void OnErrorIssueGetLabelsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
        {
            // Called from the catch of IssueGetLabelsAsync before the error event fires and the
            // exception is rethrown, so each failure of that method is logged here once.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <inheritdoc />
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        public async System.Threading.Tasks.Task<IIssueGetLabelsApiResponse> IssueGetLabelsOrDefaultAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // Every exception becomes null, including ArgumentNullException from validation and
            // OperationCanceledException from a cancelled token; HTTP error statuses still come
            // back as a non-null response, since the inner method returns rather than throws on
            // them.
            try
            {
                // Passes all arguments, the cancellation token included, straight through to the
                // throwing variant.
                return await IssueGetLabelsAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Callers must check for null before reading the result, and cannot tell from it
                // which failure occurred.
                return null;
            }
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <exception cref="ArgumentNullException" />
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueGetLabelsApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueGetLabelsApiResponse> IssueGetLabelsAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // Held outside the try for the same reason as in the label lookup: the catch reports
            // its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Rejects a null owner or repo with ArgumentNullException, which the catch logs,
                // raises as an event and rethrows.
                ValidateIssueGetLabels(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // to determine the Uri, consider that the this.HttpClient.BaseAddress may contain a path, relative or absolute.							
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    // As in the label lookup, host, port and scheme are copied from BaseAddress
                    // and only the path is composed.
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Route for the labels attached to one issue, keyed by the issue index rather
                    // than by a label id.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/labels" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/labels";
                    // The braces were escaped by the Path setter, so the escaped placeholder is
                    // what gets replaced.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // With owner "o", repo "r" and index 7 under a root base address the path
                    // becomes "/repos/o/r/issues/7/labels".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                    // Fresh query collection per call, so parameters never carry over between
                    // requests.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Collects the tokens so a 429 reply can limit each of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same key sequence and placement as IssueGetLabelAsync: three header keys,
                    // then three query keys, then the basic token.
                    ApiKeyToken apiKeyTokenLocalVar0 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                    

                    ApiKeyToken apiKeyTokenLocalVar1 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    

                    ApiKeyToken apiKeyTokenLocalVar2 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    

                    // Query-bound from here; each write is followed by a reassignment of the
                    // builder's Query.
                    ApiKeyToken apiKeyTokenLocalVar3 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar4 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // After this last reassignment the query string is complete.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed only now, after the last query parameter has been written, since the
                    // Uri does not follow later builder changes.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Header-only, so it can follow RequestUri.
                    BasicToken basicTokenLocalVar = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Accept header is added only when a value is selected.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Becomes the response's RequestedAt for the elapsed time that
                    // AfterIssueGetLabelsDefaultImplementation logs.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    // Send failures and cancellation throw here and go to the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read whatever the status code, so error replies are wrapped rather than
                        // thrown.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The stored path is the template with placeholders, not the escaped path
                        // actually requested.
                        var apiResponseLocalVar = new IssueGetLabelsApiResponse(LoggerFactory.CreateLogger<IssueGetLabelsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/labels", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logs elapsed seconds, status code and path through the hook defined
                        // above.
                        AfterIssueGetLabelsDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                        // Subscribers see every reply, error statuses and 429 included, before any
                        // rate limit starts.
                        Events.ExecuteOnIssueGetLabels(apiResponseLocalVar);

                        // Handle rate limit if 429
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Disable each token for a period of time whenever we get a 429 response
                            // GitHub secondary rate limits do not tell you how long you are limited
                            // for so let's just ban each token for a minute or so
                            foreach (TokenBase token in tokenBaseLocalVars)
                            {
                                // Limits each collected token, the basic token included.
                                token.BeginRateLimit();
                            }
                        }

                        // Returned for any status code, 429 included.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the template and the builder's path as it stood when the failure
                // happened.
                OnErrorIssueGetLabelsDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/labels", uriBuilderLocalVar.Path, owner, repo, index);

                // The error event fires after the log entry and before the rethrow.
                Events.ExecuteOnErrorIssueGetLabels(e);

                // IssueGetLabelsOrDefaultAsync is what converts this rethrow into a null result.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>

        private void ValidateIssueGetMilestone(string owner, string repo, string id)
        {
            // Milestone ids are strings here, so unlike the label lookup's long id they need their
            // own null check.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // Only null is rejected; an empty id passes and leaves a trailing empty segment,
            // "/repos/o/r/milestones/".
            if (id == null)
                throw new ArgumentNullException(nameof(id));

        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>

        private void AfterIssueGetMilestoneDefaultImplementation(IIssueGetMilestoneApiResponse apiResponseLocalVar, string owner, string repo, string id)
        {
            // Same log line as for issue labels; a reply that took 1.5 seconds logs 1.5 padded to
            // nine characters, then status and path.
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
        private void OnErrorIssueGetMilestoneDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string id)
        {
            // Called from the catch of IssueGetMilestoneAsync before its error event and rethrow.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <inheritdoc />
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        public async System.Threading.Tasks.Task<IIssueGetMilestoneApiResponse> IssueGetMilestoneOrDefaultAsync(string owner, string repo, string id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from the inner call is swallowed, including validation and
            // cancellation failures.
            try
            {
                // Passes every argument, the cancellation token included, to the throwing variant.
                return await IssueGetMilestoneAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null result means the call threw; a reply with an error status still comes
                // back non-null.
                return null;
            }
        }

        /// <summary>
        /// Get a milestone
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <exception cref="ArgumentNullException" />
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueGetMilestoneApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueGetMilestoneApiResponse> IssueGetMilestoneAsync(string owner, string repo, string id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch can read its Path even after an early failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Checks owner, repo and id for null before any token is fetched.
                ValidateIssueGetMilestone(owner, repo, id);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // to determine the Uri, consider that the this.HttpClient.BaseAddress may contain a path, relative or absolute.							
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    // Port and scheme come from BaseAddress, like the host above.
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/milestones/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/milestones/{id}";
                    // Replaces the escaped placeholder left by the Path setter with the
                    // data-escaped owner.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // Because id is a string it is escaped like owner and repo, so "v 1" becomes
                    // "v%201"; ToString on a string returns the same text.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    // Empty collection that the query-bound tokens write into.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Kept for the 429 handling below.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same key order as the two methods above: three header keys, three query
                    // keys, then the basic token.
                    ApiKeyToken apiKeyTokenLocalVar0 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                    

                    ApiKeyToken apiKeyTokenLocalVar1 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    

                    ApiKeyToken apiKeyTokenLocalVar2 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    

                    // From here the keys go into the query collection.
                    ApiKeyToken apiKeyTokenLocalVar3 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Query is refreshed after each query token so the final Uri includes them
                    // all.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar4 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Last query write; the query string is complete after this line.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Snapshot taken only once every query parameter is in place.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    // The basic token touches only headers, so its position after RequestUri is
                    // harmless.
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    // No Accept header is added when none is selected.
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Send time that becomes RequestedAt for the elapsed-time log.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    // Network errors and cancellation surface here and go to the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read before the response is disposed and for any status
                        // code.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wrapped with the milestone route template, not the escaped path that was
                        // sent.
                        var apiResponseLocalVar = new IssueGetMilestoneApiResponse(LoggerFactory.CreateLogger<IssueGetMilestoneApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/milestones/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs before the events and the 429 check.
                        AfterIssueGetMilestoneDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        // Subscribers receive each reply, 429 included, before its tokens are
                        // limited.
                        Events.ExecuteOnIssueGetMilestone(apiResponseLocalVar);

                        // Handle rate limit if 429
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Disable each token for a period of time whenever we get a 429 response
                            // GitHub secondary rate limits do not tell you how long you are limited
                            // for so let's just ban each token for a minute or so
                            foreach (TokenBase token in tokenBaseLocalVars)
                            {
                                // Every token gathered for this request is limited, whether it was
                                // used as header, query or basic credential.
                                token.BeginRateLimit();
                            }
                        }

                        // A 429 reply is returned, not thrown.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Passes the template and the path the builder held when the exception occurred.
                OnErrorIssueGetMilestoneDefaultImplementation(e, "/repos/{owner}/{repo}/milestones/{id}", uriBuilderLocalVar.Path, owner, repo, id);

                // Raised after logging and before the rethrow.
                Events.ExecuteOnErrorIssueGetMilestone(e);

                // Rethrows with the original stack; IssueGetMilestoneOrDefaultAsync turns it into
                // null.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="state"></param>
        /// <param name="name"></param>

        private void ValidateIssueGetMilestonesList(string owner, string repo, Option<string> state, Option<string> name)
        {
            // owner and repo are required, so null is rejected outright.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset Option passes whatever it holds; only an Option that is set to null is
            // rejected, so a default state passes while a state explicitly set to null throws.
            if (state.IsSet && state.Value == null)
                throw new ArgumentNullException(nameof(state));

            // The same rule applies to name; page and limit are int Options and cannot hold null,
            // so they are not checked.
            if (name.IsSet && name.Value == null)
                throw new ArgumentNullException(nameof(name));

        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="state"></param>
        /// <param name="name"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>

        private void AfterIssueGetMilestonesListDefaultImplementation(IIssueGetMilestonesListApiResponse apiResponseLocalVar, string owner, string repo, Option<string> state, Option<string> name, Option<int> page, Option<int> limit)
        {
            // Logs elapsed seconds, status code and path like the other After hooks.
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
        /// <param name="name"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorIssueGetMilestonesListDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<string> state, Option<string> name, Option<int> page, Option<int> limit)
        {
            // Logs the exception once at error level for a failed milestone-list request.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <inheritdoc />
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        public async System.Threading.Tasks.Task<IIssueGetMilestonesListApiResponse> IssueGetMilestonesListOrDefaultAsync(string owner, string repo, Option<string> state = default, Option<string> name = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception, whether from validation, cancellation or sending, becomes null.
            try
            {
                // Passes each optional argument on as given, so unset Options stay unset for the
                // inner call.
                return await IssueGetMilestonesListAsync(owner, repo, state, name, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null result means the inner call threw; replies with error statuses come back
                // as responses.
                return null;
            }
        }
    }
}
