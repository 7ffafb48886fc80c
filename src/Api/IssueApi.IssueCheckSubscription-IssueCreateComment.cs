/*
 * Sends authenticated HTTP requests for several repository issue endpoints and wraps each reply in
 * a typed response object, as one part of the partial IssueApi class. Each public async method
 * follows the same path. It validates its arguments, builds the URI from HttpClient.BaseAddress
 * plus a path template with escaped owner, repo and index, attaches every credential that
 * ApiKeyProvider and BasicTokenProvider return (some as headers, some as query parameters), sends,
 * and wraps the result. After a reply, a private After hook logs, the matching Events callback
 * fires, and a 429 reply puts every token used into rate limiting. On any exception the OnError
 * hook logs, the error event fires and the exception is rethrown; the OrDefaultAsync wrappers turn
 * that into a null result.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Hosting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    public sealed partial class IssueApi : IIssueApi, IApi
    {
        /// <summary>
        /// Check if a user is subscribed to an issue Status 200 User subscribed
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IIssueCheckSubscriptionApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IIssueCheckSubscriptionApiResponse> IssueCheckSubscriptionAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can pass whatever path was built so far
            // to the error hook; if validation throws first, the builder still holds its default
            // path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so an ArgumentNullException for a null owner or
                // repo also reaches the error hook and error event before it is rethrown.
                ValidateIssueCheckSubscription(owner, repo);

                // The request message is disposed when this block exits, which is after the
                // response has been read and wrapped.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme come from the shared HttpClient.BaseAddress, so that
                    // address must be set; a null BaseAddress throws here and is handled by the
                    // catch like any other failure.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/subscriptions/check" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/subscriptions/check";
                    // The UriBuilder Path setter percent-encodes the braces, so the placeholders
                    // are matched as %7Bowner%7D rather than {owner}. Each value is escaped with
                    // EscapeDataString so that a slash or space in a name stays inside one path
                    // segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // index is a long, so its plain decimal text replaces the placeholder: owner
                    // o, repo r and index 7 give /repos/o/r/issues/7/subscriptions/check.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                    // Starts an empty query collection; the query-string credentials below add
                    // their parameters to it.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Keeps every token attached to this request so that all of them can be put
                    // into rate limiting if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = [];

                    // Each credential is fetched by name from ApiKeyProvider with the caller's
                    // cancellation token; these first three are written as request headers.
                    var apiKeyTokenLocalVarXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarXMIVAZAOTP);
                    apiKeyTokenLocalVarXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInHeader(httpRequestMessageLocalVar);
                    // The next three credentials go into the query string. After each UseInQuery
                    // call the builder's Query is rebuilt from the whole collection, so the URI
                    // always holds every parameter added so far.
                    var apiKeyTokenLocalVaraccesstoken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccesstoken);
                    apiKeyTokenLocalVaraccesstoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVarsudo_0 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo_0);
                    apiKeyTokenLocalVarsudo_0.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // RequestUri is assigned only after all query credentials are in place; a
                    // parameter added to the collection after this line would not reach the
                    // request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic-auth token only writes a header, so it can be added after the URI
                    // is fixed.
                    var basicTokenTokenLocalVarbasicauth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenTokenLocalVarbasicauth);
                    basicTokenTokenLocalVarbasicauth.UseInHeader(httpRequestMessageLocalVar, "");

                    // Asks for JSON responses; no Accept header is added when SelectHeaderAccept
                    // returns null.
                    string[] acceptLocalVars = ["application/json"];
                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken in UTC just before sending. The response object keeps it so the After
                    // hook can compute the elapsed seconds up to DownloadedAt.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before wrapping, so the typed
                        // response can parse it later without needing the network stream.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response receives the path template with its placeholders, not the
                        // filled-in path; this template is the Path value the After hook passes to
                        // the logger.
                        IssueCheckSubscriptionApiResponse apiResponseLocalVar = new IssueCheckSubscriptionApiResponse(LoggerFactory.CreateLogger<IssueCheckSubscriptionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/subscriptions/check", requestedAtLocalVar, _jsonSerializerOptions);

                        // The log hook runs before the public event, so Events handlers see a
                        // response that has already been logged.
                        AfterIssueCheckSubscriptionDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                        // Subscribers get the same response object that this method then returns.
                        Events.ExecuteOnIssueCheckSubscription(apiResponseLocalVar);

                        // Begin rate limiting the tokens used for this request.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // A 429 reply is still returned as a normal response, not thrown.
                            // Every collected token, whether header, query or basic, is told to
                            // begin rate limiting.
                            foreach (var tokenLocalVar in tokenBaseLocalVars)
                            {
                                tokenLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The concrete path passed here may be only partly built, or still the default,
                // depending on how far the try got before the failure.
                OnErrorIssueCheckSubscriptionDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/subscriptions/check", uriBuilderLocalVar.Path, owner, repo, index);
                Events.ExecuteOnErrorIssueCheckSubscription(e);
                // The bare throw keeps the original stack trace. It runs after logging and the
                // error event, so every failure still reaches the caller as an exception.
                throw;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null owner or repo. Empty strings pass, and index
        /// needs no check because it is a value type.
        /// </summary>
        private void ValidateIssueClearLabels(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

        }

        /// <summary>
        /// Passes the elapsed seconds between RequestedAt and DownloadedAt, the status code and the
        /// path template to Logger.LogInformation; the owner, repo and index arguments are accepted
        /// but not used.
        /// </summary>
        private void AfterIssueClearLabelsDefaultImplementation(IIssueClearLabelsApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message; the path template, concrete path and argument
        /// values it receives are not written to the log.
        /// </summary>
        private void OnErrorIssueClearLabelsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Remove all labels from an issue Status 204 Issue labels cleared Status 403 Not repo writer, user does not have rights to update labels
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"/>.<see cref="System.Threading.Tasks.Task.ContinueWith(Action{System.Threading.Tasks.Task})"/> returning <see cref="IIssueClearLabelsApiResponse?"/></returns>
        public async System.Threading.Tasks.Task<IIssueClearLabelsApiResponse?> IssueClearLabelsOrDefaultAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from IssueClearLabelsAsync becomes a null result, including validation
            // failures, cancellation and network errors. Logging and the error event have already
            // run inside that call.
            try {
            return await IssueClearLabelsAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            } catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Remove all labels from an issue Status 204 Issue labels cleared Status 403 Not repo writer, user does not have rights to update labels
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IIssueClearLabelsApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IIssueClearLabelsApiResponse> IssueClearLabelsAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try for the same reason as in the other request methods: the
            // catch passes its path to the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateIssueClearLabels(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Path of the labels collection of one issue; owner o, repo r and index 7
                    // under a root base give /repos/o/r/issues/7/labels.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/labels" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/labels";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                    // Shared query collection for the access_token, sudo and token credentials
                    // below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Keeps every token used, so that a 429 reply can rate-limit them all
                    // together.
                    List<TokenBase> tokenBaseLocalVars = [];

                    // Credentials are attached in the same order and places as in
                    // IssueCheckSubscriptionAsync: three headers, three query parameters, then
                    // basic auth.
                    var apiKeyTokenLocalVarXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarXMIVAZAOTP);
                    apiKeyTokenLocalVarXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenLocalVaraccesstoken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccesstoken);
                    apiKeyTokenLocalVaraccesstoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVarsudo_0 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo_0);
                    apiKeyTokenLocalVarsudo_0.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Fixed only after the last query credential has rebuilt Query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var basicTokenTokenLocalVarbasicauth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenTokenLocalVarbasicauth);
                    // Basic auth is a header only, so adding it after the URI is fixed is safe for
                    // the request line.
                    basicTokenTokenLocalVarbasicauth.UseInHeader(httpRequestMessageLocalVar, "");

                    // This DELETE request carries no content, and no Accept header is set, unlike
                    // the GET and POST methods in this file.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Start time for the elapsed-seconds value the After hook computes.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read as a string even when the reply has no content, in
                        // which case it yields an empty string.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wrapped with the labels path template, which is what the After hook
                        // reports.
                        IssueClearLabelsApiResponse apiResponseLocalVar = new IssueClearLabelsApiResponse(LoggerFactory.CreateLogger<IssueClearLabelsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/labels", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterIssueClearLabelsDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                        Events.ExecuteOnIssueClearLabels(apiResponseLocalVar);

                        // Begin rate limiting the tokens used for this request.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // On 429 every token gathered above, including the basic-auth one,
                            // starts rate limiting; the response is still returned.
                            foreach (var tokenLocalVar in tokenBaseLocalVars)
                            {
                                tokenLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs, raises the error event, then rethrows, so IssueClearLabelsOrDefaultAsync
                // sees the exception and returns null.
                OnErrorIssueClearLabelsDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/labels", uriBuilderLocalVar.Path, owner, repo, index);
                Events.ExecuteOnErrorIssueClearLabels(e);
                throw;
            }
        }

        /// <summary>
        /// An unset body is allowed and sends no content. A body that is set but holds null is
        /// rejected with ArgumentNullException, as is a null owner or repo.
        /// </summary>
        private void ValidateIssueCreateComment(string owner, string repo, Option<CreateIssueCommentOption> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));

        }

        /// <summary>
        /// Logs timing, status code and path template like the other After hooks; the comment body
        /// is not logged.
        /// </summary>
        private void AfterIssueCreateCommentDefaultImplementation(IIssueCreateCommentApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<CreateIssueCommentOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Receives the body option but logs only the exception and a fixed message.
        /// </summary>
        private void OnErrorIssueCreateCommentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<CreateIssueCommentOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Add a comment to an issue Status 201 Comment successfully created
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="body">  (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"/>.<see cref="System.Threading.Tasks.Task.ContinueWith(Action{System.Threading.Tasks.Task})"/> returning <see cref="IIssueCreateCommentApiResponse?"/></returns>
        public async System.Threading.Tasks.Task<IIssueCreateCommentApiResponse?> IssueCreateCommentOrDefaultAsync(string owner, string repo, long index, Option<CreateIssueCommentOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Turns every failure of IssueCreateCommentAsync into null, so a caller cannot tell a
            // rejected argument from a failed request; body stays optional and defaults to unset.
            try {
            return await IssueCreateCommentAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            } catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Add a comment to an issue Status 201 Comment successfully created
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="body">  (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IIssueCreateCommentApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IIssueCreateCommentApiResponse> IssueCreateCommentAsync(string owner, string repo, long index, Option<CreateIssueCommentOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch can pass the path built so far to the error
            // hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateIssueCreateComment(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Path of the comments collection of one issue; owner o, repo r and index 7
                    // under a root base give /repos/o/r/issues/7/comments.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/comments" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/comments";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                    // Empty query collection, filled later by the query-string credentials.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Content is attached only when body is set. The cast through object lets a
                    // Stream value be sent unchanged as StreamContent; any other value is
                    // serialized to JSON with the shared _jsonSerializerOptions into a
                    // StringContent.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                        ? new StreamContent(body.Value as object as System.IO.Stream)
                        : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Collects every token used by this POST for rate limiting on a 429 reply.
                    List<TokenBase> tokenBaseLocalVars = [];

                    // Header credentials come first, then the three query credentials, with Query
                    // rebuilt after each, as in the other methods.
                    var apiKeyTokenLocalVarXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarXMIVAZAOTP);
                    apiKeyTokenLocalVarXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenLocalVaraccesstoken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccesstoken);
                    apiKeyTokenLocalVaraccesstoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVarsudo_0 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo_0);
                    apiKeyTokenLocalVarsudo_0.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Set only after the body and all query parameters are in place.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var basicTokenTokenLocalVarbasicauth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenTokenLocalVarbasicauth);
                    // Basic auth is added last because it changes only headers.
                    basicTokenTokenLocalVarbasicauth.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only JSON is offered as the request content type.
                    string[] contentTypes = ["application/json"];

                    // StringContent starts out as text/plain, so this replaces it with the
                    // selected JSON type; the step is skipped when body was unset and Content is
                    // null.
                    String contentTypeLocalVar = ClientUtils.SelectHeaderContentType(contentTypes);
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    // This overload takes a single media type rather than an array; the header is
                    // added only when the selection is not null.
                    String acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    // The method is set last, after content, headers and URI; it only has to be
                    // set before SendAsync.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Start time for the elapsed time in the After hook.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read fully into a string so the typed response can parse the created
                        // comment later.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wrapped with the comments path template, the serializer options and the
                        // request start time.
                        IssueCreateCommentApiResponse apiResponseLocalVar = new IssueCreateCommentApiResponse(LoggerFactory.CreateLogger<IssueCreateCommentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/comments", requestedAtLocalVar, _jsonSerializerOptions);

                        // The body is passed to the hook along with the other arguments, though
                        // the hook does not log it.
                        AfterIssueCreateCommentDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnIssueCreateComment(apiResponseLocalVar);

                        // Begin rate limiting the tokens used for this request.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // A 429 reply rate-limits every token that was attached, then falls
                            // through to return the response normally.
                            foreach (var tokenLocalVar in tokenBaseLocalVars)
                            {
                                tokenLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The body is passed to the error hook with the template and the concrete path
                // built so far, then the exception is rethrown.
                OnErrorIssueCreateCommentDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/comments", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorIssueCreateComment(e);
                throw;
            }
        }

        /// <summary>
        /// Same rules as for comments: owner and repo must not be null, and a set body must hold a
        /// value. There is no index parameter to check.
        /// </summary>
        private void ValidateIssueCreateIssue(string owner, string repo, Option<CreateIssueOption> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));

        }

        /// <summary>
        /// Logs timing, status code and path template; it takes no index, matching the parameters
        /// of IssueCreateIssueOrDefaultAsync.
        /// </summary>
        private void AfterIssueCreateIssueDefaultImplementation(IIssueCreateIssueApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateIssueOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message; the path and argument values are ignored.
        /// </summary>
        private void OnErrorIssueCreateIssueDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateIssueOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create an issue. If using deadline only the date will be taken into account, and time of day ignored.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body">  (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"/>.<see cref="System.Threading.Tasks.Task.ContinueWith(Action{System.Threading.Tasks.Task})"/> returning <see cref="IIssueCreateIssueApiResponse?"/></returns>
        public async System.Threading.Tasks.Task<IIssueCreateIssueApiResponse?> IssueCreateIssueOrDefaultAsync(string owner, string repo, Option<CreateIssueOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns null instead of throwing for any failure of IssueCreateIssueAsync, so
            // callers cannot tell a validation error from a network error or cancellation.
            try {
            return await IssueCreateIssueAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            } catch (Exception) {
                return null;
            }
        }
    }
}
