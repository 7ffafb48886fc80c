/*
 * Sends HTTP requests for issue operations on a repository: adding labels, subscribing a user,
 * adding tracked time and checking a subscription. Each path is built from owner, repo and issue
 * index on top of the HttpClient's base address. Each ...Async method runs the same pipeline:
 * validate the arguments, call an optional Format hook, build the URI, attach a JSON body where
 * the route has one, and collect credentials from the two token providers into headers and query.
 * It then sends the request, wraps the reply in a typed response, logs it, passes it to Events,
 * and starts rate limiting on every token it used when the server answers 429. A failure anywhere
 * in that pipeline is logged, passed to Events and rethrown, while each ...OrDefaultAsync wrapper
 * turns any exception into a null result.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;
using System.Web;

using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Mivaza.Net.Api;

namespace Mivaza.Net.Api
{
    /// <inheritdoc cref="IIssueApi" />
    public sealed partial class IssueApi : IIssueApi, IApi
    {
        /// <summary>
        /// Read once from the provider in the constructor. The same instance serializes request
        /// bodies and is handed to every response object built from a reply, so both directions
        /// share one set of JSON settings.
        /// </summary>
        private JsonSerializerOptions _jsonSerializerOptions;

        /// <inheritdoc />
        public ILoggerFactory LoggerFactory { get; }

        /// <inheritdoc />
        public ILogger<IssueApi> Logger { get; }

        /// <inheritdoc />
        public HttpClient HttpClient { get; }

        /// <inheritdoc />
        public IssueApiEvents Events { get; }

        /// <inheritdoc />
        public TokenProvider<ApiKeyToken> ApiKeyProvider { get; }

        /// <inheritdoc />
        public TokenProvider<BasicToken> BasicTokenProvider { get; }

        /// <inheritdoc />
        public IssueApi(ILogger<IssueApi> logger, ILoggerFactory loggerFactory, HttpClient httpClient, JsonSerializerOptionsProvider jsonSerializerOptionsProvider, IssueApiEvents issueApiEvents, TokenProvider<ApiKeyToken> apiKeyProvider, TokenProvider<BasicToken> basicTokenProvider)
        {
            _jsonSerializerOptions = jsonSerializerOptionsProvider.Options;
            LoggerFactory = loggerFactory;
            // The logger is created from the factory with the IssueApi category. Each response
            // object later gets its own logger from the same factory, so the factory passed in
            // must not be null.
            Logger = LoggerFactory.CreateLogger<IssueApi>();
            HttpClient = httpClient;
            Events = issueApiEvents;

            // Both providers are asked for tokens on every request. ApiKeyProvider supplies the
            // header and query credentials, and BasicTokenProvider supplies the basic credential.
            this.ApiKeyProvider = apiKeyProvider;

            this.BasicTokenProvider = basicTokenProvider;
        }

        /// <summary>
        /// This is a partial void hook: it can be given a body in an implementing declaration, and
        /// without one C# drops every call to it. Its parameters are passed by value, so a body can
        /// change the contents of the body object but cannot replace owner or repo for the request.
        /// </summary>
        partial void FormatIssueAddLabel(string owner, string repo, Option<IssueLabelsOption> body);

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateIssueAddLabel(string owner, string repo, Option<IssueLabelsOption> body)
        {
            // Only null is rejected. Empty strings pass and reach the URI as empty segments, and
            // index is a long, so it needs no check. This runs inside the caller's try block, so
            // an ArgumentNullException here still goes through error logging and Events before it
            // is rethrown.
            if(owner == null)
                throw new ArgumentNullException(nameof(owner));

            if(repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset Option means the request has no body at all and is allowed. Only an Option
            // whose IsSet is true while its Value is null throws.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterIssueAddLabelDefaultImplementation(IIssueAddLabelApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<IssueLabelsOption> body)
        {
            // The hook receives this flag by ref, so it can set it to true to replace the standard
            // information log with its own handling.
            bool suppressDefaultLog = false;
            AfterIssueAddLabel(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, index, body);
            // The entry records elapsed seconds (DownloadedAt minus RequestedAt), the status code
            // and the response's Path. For example, a reply that arrives 0.25 s after the
            // timestamp taken before sending logs 0.25 left-aligned in a nine-character column.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", ((apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds), apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// This post-response hook runs before Events is notified and receives every request
        /// argument, including index, which the Format hook does not get.
        /// </summary>
        partial void AfterIssueAddLabel(ref bool suppressDefaultLog, IIssueAddLabelApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<IssueLabelsOption> body);

        /// <summary>
        /// Does something with the exception
        /// </summary>
        private void OnErrorIssueAddLabelDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<IssueLabelsOption> body)
        {
            // The exception is logged at error level first. The hook then receives both the
            // unexpanded route template and the path actually built so far, which can differ when
            // the failure happened partway through building the URI.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");

            bool suppressDefaultLog = false;
            OnErrorIssueAddLabel(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, index, body);
        }

        partial void OnErrorIssueAddLabel(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<IssueLabelsOption> body);

        /// <inheritdoc />
        public async Task<IIssueAddLabelApiResponse?> IssueAddLabelOrDefaultAsync(string owner, string repo, long index, Option<IssueLabelsOption> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // ConfigureAwait(false) resumes without the caller's synchronization context, so a
                // UI thread that blocks on this task does not deadlock the continuation.
                return await IssueAddLabelAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception becomes null, whether it comes from validation, transport,
                // serialization or cancellation (OperationCanceledException is an Exception too).
                // By this point the inner catch has already logged it and passed it to Events, so
                // callers of this variant only lose the exception object.
                return null;
            }
        }

        /// <summary>
        /// Add a label to an issue Add a label to an issue
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of IIssueAddLabelApiResponse</returns>
        public async Task<IIssueAddLabelApiResponse> IssueAddLabelAsync(string owner, string repo, long index, Option<IssueLabelsOption> body = default, CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so the catch can report how far the path
            // got. If validation fails first, it still holds a fresh builder's default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs before the Format hook, so the hook never sees null owner or
                // repo values.
                ValidateIssueAddLabel(owner, repo, body);

                FormatIssueAddLabel(owner, repo, body);

                // Disposing the request at the end of this block also disposes its Content. The
                // response object below is built from this request while it is still alive.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // BaseAddress must be set on the injected HttpClient. The null-forgiving
                    // operator only silences the compiler warning, so a client without a base
                    // address throws NullReferenceException here, which the catch logs and
                    // rethrows.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/labels" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/issues/{{index}}/labels";
                    // Setting Path makes UriBuilder percent-encode the braces, so the placeholder
                    // reads back as %7Bowner%7D, and that is the text the replacement searches
                    // for. Each value goes through EscapeDataString first, so an owner of "my
                    // org/x" becomes my%20org%2Fx and cannot add an extra path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Because index is a long, it expands to plain digits: 42 gives
                    // /issues/42/labels.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

    			    
                    // Parsing an empty string yields a writable collection whose ToString emits a
                    // URL-encoded query such as a=1&b=2. The query tokens below are handed this
                    // same collection.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

    			    
                    // The body is only attached when the Option is set. When it is unset, Content
                    // stays null, and the Content-Type step below is skipped for that reason.
                    if (body.IsSet)
                    {
                        // A value that is a Stream is sent as raw bytes without serialization. Any
                        // other value is serialized to JSON with the shared options.
                        if ((body.Value as object) is System.IO.Stream stream)
                            httpRequestMessageLocalVar.Content = new StreamContent(stream);
                        else
                            httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }
                    
                    // Every token fetched for this request is collected here so that a 429 reply
                    // can start rate limiting on all of them, the basic token included.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The header keys are looked up by name one after another: X-MIVAZA-OTP,
                    // Authorization and Sudo. Each returned token is asked to place itself on the
                    // request's headers.
                    ApiKeyToken tokenApiKeyPrefixheaderXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixheaderXMIVAZAOTP);
                    tokenApiKeyPrefixheaderXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyPrefixheaderAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixheaderAuthorization);
                    tokenApiKeyPrefixheaderAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyPrefixheaderSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixheaderSudo);
                    tokenApiKeyPrefixheaderSudo.UseInHeader(httpRequestMessageLocalVar);
                    // Query tokens receive the request, the builder and the shared collection.
                    // After each one, the builder's Query is rewritten from the collection so it
                    // matches every entry added so far.
                    ApiKeyToken tokenApiKeyPrefixqueryaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixqueryaccess_token);
                    tokenApiKeyPrefixqueryaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyPrefixquerysudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixquerysudo);
                    tokenApiKeyPrefixquerysudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyPrefixquerytoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixquerytoken);
                    tokenApiKeyPrefixquerytoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is read from the builder only after the last query token, so
                    // every query credential is in the URI that is sent. The basic token that
                    // follows goes into a header and does not need the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched after the URI is fixed and added to the same
                    // list, so a 429 reply also puts it into rate limiting.
                    BasicToken tokenBasicAuthHttpUserNamePassword = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicAuthHttpUserNamePassword);
                    tokenBasicAuthHttpUserNamePassword.UseInHeader(httpRequestMessageLocalVar, "");

                    // StringContent starts with a text/plain content type, so the selected JSON
                    // type replaces it. The step is skipped when no body was set, because Content
                    // is then null.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    // The request asks for a JSON reply when the helper returns a media type. A
                    // null result leaves the Accept header untouched.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    // The UTC timestamp is taken just before sending, so the logged duration
                    // measures the exchange with the server and excludes the token lookups above.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, after the response object has
                    // been built from it and returned.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before the response object is
                        // built, so the object receives text rather than a live stream that
                        // disposal would close.
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The unexpanded route template is passed in, not the escaped path built
                        // above, together with the request timestamp and the shared serializer
                        // options.
                        IssueAddLabelApiResponse apiResponseLocalVar = new IssueAddLabelApiResponse(LoggerFactory.CreateLogger<IssueAddLabelApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/issues/{index}/labels", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging and the After hook run before Events, so event handlers see a
                        // response that has already been logged.
                        AfterIssueAddLabelDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnIssueAddLabel(apiResponseLocalVar);

                        // Only status 429 starts rate limiting, and it does so on every token used
                        // for this request. Other error statuses leave the tokens unchanged.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        // Non-success statuses such as 404 or 500 are not turned into exceptions
                        // here. The response object is returned for the caller to inspect.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error is logged with both the template and the path built so far, then
                // passed to Events. The bare throw rethrows it with its original stack trace.
                OnErrorIssueAddLabelDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/labels", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorIssueAddLabel(e);
                throw;
            }
        }

        /// <summary>
        /// Like the label hook, this one has no index parameter and receives only by-value copies
        /// of the strings.
        /// </summary>
        partial void FormatIssueAddSubscription(string owner, string repo, string user);

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateIssueAddSubscription(string owner, string repo, string user)
        {
            if(owner == null)
                throw new ArgumentNullException(nameof(owner));

            if(repo == null)
                throw new ArgumentNullException(nameof(repo));

            // This route also needs user in the path, so user is null-checked along with owner and
            // repo. An empty user still passes and yields an empty last segment.
            if(user == null)
                throw new ArgumentNullException(nameof(user));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterIssueAddSubscriptionDefaultImplementation(IIssueAddSubscriptionApiResponse apiResponseLocalVar, string owner, string repo, long index, string user)
        {
            // This route follows the same pattern as the label route: the hook may set the flag to
            // skip the standard information log.
            bool suppressDefaultLog = false;
            AfterIssueAddSubscription(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, index, user);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", ((apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds), apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        partial void AfterIssueAddSubscription(ref bool suppressDefaultLog, IIssueAddSubscriptionApiResponse apiResponseLocalVar, string owner, string repo, long index, string user);

        /// <summary>
        /// Does something with the exception
        /// </summary>
        private void OnErrorIssueAddSubscriptionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, string user)
        {
            // The error entry is written before the hook runs, and the hook receives the user
            // value along with the route template and the built path.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");

            bool suppressDefaultLog = false;
            OnErrorIssueAddSubscription(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, index, user);
        }

        partial void OnErrorIssueAddSubscription(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, string user);

        /// <inheritdoc />
        public async Task<IIssueAddSubscriptionApiResponse?> IssueAddSubscriptionOrDefaultAsync(string owner, string repo, long index, string user, CancellationToken cancellationToken = default)
        {
            try
            {
                // This forwards to IssueAddSubscriptionAsync with the same arguments and only
                // changes failure into a null result.
                return await IssueAddSubscriptionAsync(owner, repo, index, user, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // The inner method has already logged and reported the exception before this null
                // is returned.
                return null;
            }
        }

        /// <summary>
        /// Subscribe user to issue Subscribe user to issue
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="user">user to subscribe</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of IIssueAddSubscriptionApiResponse</returns>
        public async Task<IIssueAddSubscriptionApiResponse> IssueAddSubscriptionAsync(string owner, string repo, long index, string user, CancellationToken cancellationToken = default)
        {
            // The builder is kept outside the try so the catch can still report the path when
            // validation or token lookup fails.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateIssueAddSubscription(owner, repo, user);

                FormatIssueAddSubscription(owner, repo, user);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/subscriptions/{user}" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/issues/{{index}}/subscriptions/{{user}}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    // The user is escaped like the other segments, so a name containing a slash or
                    // space stays inside the last path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Buser%7D", Uri.EscapeDataString(user.ToString()));

    			    
                    // This route has no query parameters of its own, so the collection only
                    // receives whatever the query tokens add.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

    			    

                    // Tokens are collected here as for the other routes, so a 429 reply
                    // rate-limits every one of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyPrefixheaderXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixheaderXMIVAZAOTP);
                    tokenApiKeyPrefixheaderXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyPrefixheaderAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixheaderAuthorization);
                    tokenApiKeyPrefixheaderAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyPrefixheaderSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixheaderSudo);
                    tokenApiKeyPrefixheaderSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyPrefixqueryaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixqueryaccess_token);
                    tokenApiKeyPrefixqueryaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyPrefixquerysudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixquerysudo);
                    tokenApiKeyPrefixquerysudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyPrefixquerytoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixquerytoken);
                    tokenApiKeyPrefixquerytoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed after the last query token and before the basic token,
                    // which only touches headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicAuthHttpUserNamePassword = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicAuthHttpUserNamePassword);
                    tokenBasicAuthHttpUserNamePassword.UseInHeader(httpRequestMessageLocalVar, "");

                    // This route uses PUT and sends no body, so neither Content-Type nor Accept is
                    // set.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");
                    // The timestamp is taken just before sending, so the logged duration covers
                    // only the exchange with the server.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The reply is read in full as text so the response object does not depend
                        // on the HTTP content stream after disposal.
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        IssueAddSubscriptionApiResponse apiResponseLocalVar = new IssueAddSubscriptionApiResponse(LoggerFactory.CreateLogger<IssueAddSubscriptionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/issues/{index}/subscriptions/{user}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook and the standard log run first, then Events receives the
                        // response.
                        AfterIssueAddSubscriptionDefaultImplementation(apiResponseLocalVar, owner, repo, index, user);

                        Events.ExecuteOnIssueAddSubscription(apiResponseLocalVar);

                        // A 429 from this route starts rate limiting on every token used,
                        // including the basic one.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The subscription route's template and built path are reported, Events is
                // notified, and the original exception is rethrown.
                OnErrorIssueAddSubscriptionDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/subscriptions/{user}", uriBuilderLocalVar.Path, owner, repo, index, user);
                Events.ExecuteOnErrorIssueAddSubscription(e);
                throw;
            }
        }

        /// <summary>
        /// The hook gets owner, repo and the tracked-time body but not index, and it cannot replace
        /// any of them.
        /// </summary>
        partial void FormatIssueAddTime(string owner, string repo, Option<AddTimeOption> body);

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateIssueAddTime(string owner, string repo, Option<AddTimeOption> body)
        {
            if(owner == null)
                throw new ArgumentNullException(nameof(owner));

            if(repo == null)
                throw new ArgumentNullException(nameof(repo));

            // As with labels, an unset body is allowed and sends no content, while a set Option
            // holding null is rejected.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterIssueAddTimeDefaultImplementation(IIssueAddTimeApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<AddTimeOption> body)
        {
            // The hook may set this flag to replace the standard timing log for tracked-time
            // calls.
            bool suppressDefaultLog = false;
            AfterIssueAddTime(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, index, body);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", ((apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds), apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        partial void AfterIssueAddTime(ref bool suppressDefaultLog, IIssueAddTimeApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<AddTimeOption> body);

        /// <summary>
        /// Does something with the exception
        /// </summary>
        private void OnErrorIssueAddTimeDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<AddTimeOption> body)
        {
            // Errors from the tracked-time route are logged before the hook sees them.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");

            bool suppressDefaultLog = false;
            OnErrorIssueAddTime(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, index, body);
        }

        partial void OnErrorIssueAddTime(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<AddTimeOption> body);

        /// <inheritdoc />
        public async Task<IIssueAddTimeApiResponse?> IssueAddTimeOrDefaultAsync(string owner, string repo, long index, Option<AddTimeOption> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Any exception from IssueAddTimeAsync, including a validation error, becomes a
                // null result here.
                return await IssueAddTimeAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Add tracked time to a issue Add tracked time to a issue
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of IIssueAddTimeApiResponse</returns>
        public async Task<IIssueAddTimeApiResponse> IssueAddTimeAsync(string owner, string repo, long index, Option<AddTimeOption> body = default, CancellationToken cancellationToken = default)
        {
            // The builder is declared before the try so its path, possibly only partly built, is
            // available to the error path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateIssueAddTime(owner, repo, body);

                FormatIssueAddTime(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/times" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/issues/{{index}}/times";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

    			    
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

    			    
                    // The tracked-time body follows the same rule: JSON-serialized with the shared
                    // options unless the value is a Stream.
                    if (body.IsSet)
                    {
                        if ((body.Value as object) is System.IO.Stream stream)
                            httpRequestMessageLocalVar.Content = new StreamContent(stream);
                        else
                            httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }
                    
                    // Every header, query and basic token for this call goes into this list for
                    // the 429 handling below.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyPrefixheaderXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixheaderXMIVAZAOTP);
                    tokenApiKeyPrefixheaderXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyPrefixheaderAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixheaderAuthorization);
                    tokenApiKeyPrefixheaderAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyPrefixheaderSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixheaderSudo);
                    tokenApiKeyPrefixheaderSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyPrefixqueryaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixqueryaccess_token);
                    tokenApiKeyPrefixqueryaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyPrefixquerysudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixquerysudo);
                    tokenApiKeyPrefixquerysudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyPrefixquerytoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyPrefixquerytoken);
                    tokenApiKeyPrefixquerytoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The request URI is assigned only once all query credentials are in the
                    // builder's Query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicAuthHttpUserNamePassword = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicAuthHttpUserNamePassword);
                    tokenBasicAuthHttpUserNamePassword.UseInHeader(httpRequestMessageLocalVar, "");

                    // The JSON Content-Type is set only when a body was attached. Without one,
                    // Content is null and no content header exists.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // Tracked time is added with POST, like labels.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response records the route template, the request timestamp and the
                        // full body text.
                        IssueAddTimeApiResponse apiResponseLocalVar = new IssueAddTimeApiResponse(LoggerFactory.CreateLogger<IssueAddTimeApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/issues/{index}/times", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterIssueAddTimeDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnIssueAddTime(apiResponseLocalVar);

                        // A 429 puts every token used for this call into rate limiting. Other
                        // statuses are returned as they are.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The tracked-time error is logged with template and built path, passed to Events
                // and rethrown unchanged.
                OnErrorIssueAddTimeDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/times", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorIssueAddTime(e);
                throw;
            }
        }

        /// <summary>
        /// The check route takes only owner and repo here, with no body and no user.
        /// </summary>
        partial void FormatIssueCheckSubscription(string owner, string repo);

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateIssueCheckSubscription(string owner, string repo)
        {
            // Only owner and repo are checked, since index is a value type that cannot be null.
            if(owner == null)
                throw new ArgumentNullException(nameof(owner));

            if(repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterIssueCheckSubscriptionDefaultImplementation(IIssueCheckSubscriptionApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            // The flag starts false, so the standard log is written unless the hook sets it to
            // true.
            bool suppressDefaultLog = false;
            AfterIssueCheckSubscription(ref suppressDefaultLog, apiResponseLocalVar, owner, repo, index);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", ((apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds), apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        partial void AfterIssueCheckSubscription(ref bool suppressDefaultLog, IIssueCheckSubscriptionApiResponse apiResponseLocalVar, string owner, string repo, long index);

        /// <summary>
        /// Does something with the exception
        /// </summary>
        private void OnErrorIssueCheckSubscriptionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
        {
            // The error is logged first, then the hook receives the route template and the path
            // built so far.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");

            bool suppressDefaultLog = false;
            OnErrorIssueCheckSubscription(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, index);
        }

        partial void OnErrorIssueCheckSubscription(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index);

        /// <inheritdoc />
        public async Task<IIssueCheckSubscriptionApiResponse?> IssueCheckSubscriptionOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
        {
            try
            {
                // This forwards to IssueCheckSubscriptionAsync and only changes how failure is
                // surfaced.
                return await IssueCheckSubscriptionAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception becomes null, so callers cannot tell a validation error from a
                // transport failure or cancellation without the logs or Events.
                return null;
            }
        }
    }
}
