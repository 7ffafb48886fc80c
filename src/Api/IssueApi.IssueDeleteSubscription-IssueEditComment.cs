/*
 * Sends REST calls that remove a user's subscription to an issue, remove a tracked-time entry from
 * an issue and edit an issue comment, and wraps each call in a variant that returns null instead
 * of throwing. Each request method checks its arguments, fills in a path template under the
 * HttpClient base address, adds credentials from the API-key and basic-token providers to headers
 * and the query string, then sends the request. The response is wrapped in an operation-specific
 * response object, logged, and raised through Events. Any exception is logged, raised as an error
 * event and rethrown, which is what the OrDefault variants swallow.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi
    {
#nullable enable

        /// <summary>
        /// Logs the seconds between RequestedAt and DownloadedAt, the status code and the request
        /// path. It runs only after a response object has been built, so failed sends never reach
        /// it.
        /// </summary>
        private void AfterIssueDeleteSubscriptionDefaultImplementation(IIssueDeleteSubscriptionApiResponse apiResponseLocalVar, string owner, string repo, long index, string user)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Runs from the catch block of IssueDeleteSubscriptionAsync before the error event fires
        /// and the exception is rethrown. It logs only the exception; the path and argument
        /// parameters are accepted but not written.
        /// </summary>
        private void OnErrorIssueDeleteSubscriptionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, string user)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <returns></returns>
        public async Task<IIssueDeleteSubscriptionApiResponse?> IssueDeleteSubscriptionOrDefaultAsync(string owner, string repo, long index, string user, CancellationToken cancellationToken = default)
        {
            // Turns every exception from the full call into a null result, including argument
            // validation, cancellation and network failures. The inner method has already logged
            // the error and raised its error event by then.
            try
            {
                return await IssueDeleteSubscriptionAsync(owner, repo, index, user, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Callers get null here, not an exception, so they must check for null before
                // reading the response.
                return default;
            }
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <returns></returns>
        public async Task<IIssueDeleteSubscriptionApiResponse> IssueDeleteSubscriptionAsync(string owner, string repo, long index, string user, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still pass whatever path had been
            // built when a failure happened.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs before any token is fetched or request object is created, so bad
                // arguments fail without network or provider calls.
                ValidateIssueDeleteSubscription(owner, repo, user);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // BaseAddress is assumed to be set on HttpClient; the null-forgiving operator
                    // only silences the compiler, and an unset base address throws here and is
                    // handled by the catch below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    const string pathFormatLocalVar = "/repos/{owner}/{repo}/issues/{index}/subscriptions/{user}";
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? pathFormatLocalVar : HttpClient.BaseAddress!.AbsolutePath + pathFormatLocalVar;
                    // UriBuilder stores the path with braces escaped, which is why the
                    // placeholders are searched as "%7Bowner%7D" and not "{owner}". Values go
                    // through EscapeDataString, so an owner such as "a/b" is inserted as "a%2Fb"
                    // and not as two path parts.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Buser%7D", Uri.EscapeDataString(user.ToString()));

                    // Starts an empty query collection that each query-string token adds to; it is
                    // shared across the token steps below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Collects every credential used on this request, so a 429 response can put
                    // each of them into rate limiting together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The first three keys go into request headers; the order of the header tokens
                    // does not affect the URI.
                    ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    // Query tokens write into the shared collection, and the builder's Query is
                    // rebuilt from the whole collection after each one, so parameters accumulate
                    // instead of replacing each other.
                    ApiKeyToken tokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenaccess_tokenLocalVar);
                    tokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString()!;

                    ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString()!;

                    ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString()!;

                    // RequestUri must be set only after the last query token, since the Uri is a
                    // snapshot of the builder at this moment and later query changes would be
                    // lost.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token goes into a header, so adding it after RequestUri is fixed
                    // has no effect on the URI.
                    BasicToken tokenBasicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicTokenLocalVar);
                    tokenBasicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Taken just before the send, so the logged duration covers the network round
                    // trip and not the awaited token lookups.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read into a string while the response is still undisposed;
                        // the response object is built from this string because the using block
                        // disposes the HttpResponseMessage on return.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Passes the path template, not the filled-in path, together with the
                        // start time and the shared JSON options the response uses for
                        // deserialization.
                        IssueDeleteSubscriptionApiResponse apiResponseLocalVar = new IssueDeleteSubscriptionApiResponse(LoggerFactory.CreateLogger<IssueDeleteSubscriptionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, pathFormatLocalVar, requestedAtLocalVar, _jsonSerializerOptions);
                        AfterIssueDeleteSubscriptionDefaultImplementation(apiResponseLocalVar, owner, repo, index, user);
                        // Subscribers see every completed response, whatever the status code. An
                        // exception thrown by a handler lands in the catch block below, so it is
                        // logged and rethrown like a send failure.
                        Events.ExecuteOnIssueDeleteSubscription(apiResponseLocalVar);

                        // Only HTTP 429 starts rate limiting; other error statuses are returned as
                        // normal response objects, not thrown.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Applies to every credential fetched above, including keys that may
                            // have been empty, because the request cannot tell which one the
                            // server limited.
                            foreach (TokenBase tokenLocalVar in tokenBaseLocalVars)
                                tokenLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // Passes the raw template plus the partial or complete built path, which stays
                // empty or default if the failure happened before the path was set.
                OnErrorIssueDeleteSubscriptionDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/issues/{index}/subscriptions/{user}", uriBuilderLocalVar.Path, owner, repo, index, user);
                Events.ExecuteOnErrorIssueDeleteSubscription(exceptionLocalVar);
                // A bare throw keeps the original stack trace after logging and the error event.
                throw;
            }
        }

        /// <summary>
        /// Same logging as the subscription variant: elapsed seconds, status code and path, written
        /// once per received response.
        /// </summary>
        private void AfterIssueDeleteTimeDefaultImplementation(IIssueDeleteTimeApiResponse apiResponseLocalVar, string owner, string repo, long index, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception; the template, path and argument parameters are carried along
        /// but not used in the message.
        /// </summary>
        private void OnErrorIssueDeleteTimeDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Only the two string arguments can be null; index and id are long values and pass through
        /// without range checks, so zero or negative numbers reach the server.
        /// </summary>
        private void ValidateIssueDeleteTime(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <returns></returns>
        public async Task<IIssueDeleteTimeApiResponse?> IssueDeleteTimeOrDefaultAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default)
        {
            // Any failure becomes null for the caller, after the inner method has logged it and
            // raised the error event.
            try
            {
                return await IssueDeleteTimeAsync(owner, repo, index, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <returns></returns>
        public async Task<IIssueDeleteTimeApiResponse> IssueDeleteTimeAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error path can read the partly built path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Throws ArgumentNullException for a null owner or repo, and the catch below logs
                // and rethrows it like any other failure.
                ValidateIssueDeleteTime(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    // The id segment identifies the tracked-time entry under the issue given by
                    // index.
                    const string pathFormatLocalVar = "/repos/{owner}/{repo}/issues/{index}/times/{id}";
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? pathFormatLocalVar : HttpClient.BaseAddress!.AbsolutePath + pathFormatLocalVar;
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    // Numeric values are formatted with ToString before escaping, so id 42 becomes
                    // "42" in place of "%7Bid%7D".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenaccess_tokenLocalVar);
                    // As above, the rebuilt Query carries every parameter added so far, so the
                    // last rebuild before RequestUri holds all three query tokens.
                    tokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString()!;

                    ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString()!;

                    ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString()!;

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicTokenLocalVar);
                    tokenBasicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    // Sent without a body and without Content-Type or Accept headers, unlike the
                    // comment edit below.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        IssueDeleteTimeApiResponse apiResponseLocalVar = new IssueDeleteTimeApiResponse(LoggerFactory.CreateLogger<IssueDeleteTimeApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, pathFormatLocalVar, requestedAtLocalVar, _jsonSerializerOptions);
                        AfterIssueDeleteTimeDefaultImplementation(apiResponseLocalVar, owner, repo, index, id);
                        Events.ExecuteOnIssueDeleteTime(apiResponseLocalVar);

                        // A 429 marks every credential in the list as rate limited; the response
                        // is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenLocalVar in tokenBaseLocalVars)
                                tokenLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                OnErrorIssueDeleteTimeDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/issues/{index}/times/{id}", uriBuilderLocalVar.Path, owner, repo, index, id);
                Events.ExecuteOnErrorIssueDeleteTime(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path; the body option is not written to the log.
        /// </summary>
        private void AfterIssueEditCommentDefaultImplementation(IIssueEditCommentApiResponse apiResponseLocalVar, string owner, string repo, long id, Option<EditIssueCommentOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorIssueEditCommentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, Option<EditIssueCommentOption?> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Rejects a null owner or repo, and a body that was explicitly set to null. An omitted
        /// body, where IsSet is false, passes and leads to a request with no content.
        /// </summary>
        private void ValidateIssueEditComment(string owner, string repo, Option<EditIssueCommentOption?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // Option separates "not given" from "given"; only the second case needs a non-null
            // value, since that value is serialized below.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <returns></returns>
        public async Task<IIssueEditCommentApiResponse?> IssueEditCommentOrDefaultAsync(string owner, string repo, long id, Option<EditIssueCommentOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Returns null in place of any exception, including the ArgumentNullException for an
            // explicitly null body.
            try
            {
                return await IssueEditCommentAsync(owner, repo, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <returns></returns>
        public async Task<IIssueEditCommentApiResponse> IssueEditCommentAsync(string owner, string repo, long id, Option<EditIssueCommentOption?> body = default, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before the URI or content is built, so a rejected body never reaches
                // serialization.
                ValidateIssueEditComment(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    // The comment is addressed by its id alone under the repository, with no issue
                    // number in the path.
                    const string pathFormatLocalVar = "/repos/{owner}/{repo}/issues/comments/{id}";
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? pathFormatLocalVar : HttpClient.BaseAddress!.AbsolutePath + pathFormatLocalVar;
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // A body that is a Stream is sent as raw stream content; anything else is
                    // serialized to JSON with the shared serializer options. When the body is not
                    // set, Content stays null.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenaccess_tokenLocalVar);
                    tokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString()!;

                    ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString()!;

                    ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString()!;

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicTokenLocalVar);
                    tokenBasicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // The content type comes from ClientUtils choosing among the one JSON
                    // candidate. It is applied only when there is content, because an omitted body
                    // leaves Content null and has no headers to set.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    // The Accept header is added whether or not a body is sent, and is skipped
                    // only if the selection returns null.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // PATCH sends only the fields present in the serialized option object.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The request with its content is disposed by the outer using once the
                    // response is returned or an exception escapes.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        IssueEditCommentApiResponse apiResponseLocalVar = new IssueEditCommentApiResponse(LoggerFactory.CreateLogger<IssueEditCommentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, pathFormatLocalVar, requestedAtLocalVar, _jsonSerializerOptions);
                        AfterIssueEditCommentDefaultImplementation(apiResponseLocalVar, owner, repo, id, body);
                        Events.ExecuteOnIssueEditComment(apiResponseLocalVar);

                        // Same rule as the other calls: a 429 rate-limits each credential, then
                        // the response is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenLocalVar in tokenBaseLocalVars)
                                tokenLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // Logs with the template and built path, raises the comment-edit error event, then
                // rethrows unchanged.
                OnErrorIssueEditCommentDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/issues/comments/{id}", uriBuilderLocalVar.Path, owner, repo, id, body);
                Events.ExecuteOnErrorIssueEditComment(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// The index parameter is an int here while id is a long; both are accepted for logging but
        /// not written, since the message uses only timing, status and path.
        /// </summary>
        private void AfterIssueEditCommentDeprecatedDefaultImplementation(IIssueEditCommentDeprecatedApiResponse apiResponseLocalVar, string owner, string repo, int index, long id, Option<EditIssueCommentOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception object with a fixed message; the extra parameters are not used.
        /// </summary>
        private void OnErrorIssueEditCommentDeprecatedDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, int index, long id, Option<EditIssueCommentOption?> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Same rules as the non-deprecated comment edit: owner and repo must be non-null, and a
        /// body that is set must carry a value.
        /// </summary>
        private void ValidateIssueEditCommentDeprecated(string owner, string repo, Option<EditIssueCommentOption?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An omitted body is allowed and means no request content; only an explicitly set null
            // body is rejected.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <returns></returns>
        public async Task<IIssueEditCommentDeprecatedApiResponse?> IssueEditCommentDeprecatedOrDefaultAsync(string owner, string repo, int index, long id, Option<EditIssueCommentOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Wraps the deprecated edit call and turns every exception into a null result.
            try
            {
                return await IssueEditCommentDeprecatedAsync(owner, repo, index, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Returns null for the nullable response type, so callers cannot tell a validation
                // failure from a network failure by the result alone.
                return default;
            }
        }
    }
}
