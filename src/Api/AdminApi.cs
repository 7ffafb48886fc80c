/*
 * Sends admin requests through one shared HttpClient and wraps each reply in a typed response
 * object. Every operation follows the same path. A Validate method rejects null arguments. The
 * Async method then builds the URI from HttpClient.BaseAddress and a path template, attaches any
 * JSON body, applies six API-key tokens and one basic token to headers or the query string, and
 * sends the request. After the reply it logs, raises the matching event, and puts every token it
 * used into rate limiting on a 429. Failures are logged, reported through the matching error event
 * and rethrown, while each OrDefaultAsync wrapper turns any exception into null. The serializer
 * options, loggers, HttpClient, events object and token providers are set once in the constructor
 * and shared by every operation.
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
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Diagnostics.CodeAnalysis;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class AdminApi : IAdminApi, IApi
    {
        /// <summary>
        /// Taken once from the provider in the constructor, then reused to serialize request bodies
        /// and passed to every response object each operation builds.
        /// </summary>
        private JsonSerializerOptions _jsonSerializerOptions;
        /// <summary>
        /// Logger factory for the <see cref="AdminApi"/> class.
        /// </summary>
        public ILoggerFactory LoggerFactory { get; }

        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<AdminApi> Logger { get; }

        /// <summary>
        /// The <see cref="HttpClient"/>.
        /// </summary>
        public HttpClient HttpClient { get; }

        /// <summary>
        /// The events.
        /// </summary>
        public AdminApiEvents Events { get; }

        /// <summary>
        /// The token provider for bearer tokens
        /// </summary>
        public TokenProvider<ApiKeyToken> ApiKeyProvider { get; }

        /// <summary>
        /// The token provider for basic tokens.
        /// </summary>
        public TokenProvider<BasicToken> BasicTokenProvider { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdminApi"/> class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="loggerFactory"></param>
        /// <param name="httpClient">An instance of <see cref="HttpClient"/></param>
        /// <param name="jsonSerializerOptionsProvider">A provider for the json serializer options.</param>
        /// <param name="adminApiEvents">Events for this instance of the <see cref="AdminApi"/> class.</param>
        /// <param name="apiKeyProvider">A token provider for API Key schemes.</param>
        /// <param name="basicTokenProvider">A token provider for Basic schemes.</param>
        public AdminApi(
            ILogger<AdminApi> logger,
            ILoggerFactory loggerFactory,
            HttpClient httpClient,
            JsonSerializerOptionsProvider jsonSerializerOptionsProvider,
            AdminApiEvents adminApiEvents,
            TokenProvider<ApiKeyToken> apiKeyProvider,
            TokenProvider<BasicToken> basicTokenProvider
        )
        {
            // All shared state is set here and only read afterwards, so one instance serves every
            // operation with the same client, tokens and serializer settings.
            _jsonSerializerOptions = jsonSerializerOptionsProvider.Options;
            LoggerFactory = loggerFactory;
            // Logger is created from the factory rather than taken from the logger argument; each
            // response object later gets its own logger from this same factory.
            Logger = LoggerFactory.CreateLogger<AdminApi>();
            HttpClient = httpClient;
            Events = adminApiEvents;
            ApiKeyProvider = apiKeyProvider;
            BasicTokenProvider = basicTokenProvider;
        }

        /// <summary>
        /// Validate the given parameters for <see cref="AdminAddUserBadges"/>.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="body"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateAdminAddUserBadges(string username, Option<UserBadgeOption?> body)
        {
            // Only null is rejected: an empty username passes, and Uri.EscapeDataString("") yields
            // "", so the path becomes "/admin/users//badges".
            if (username == null)
                throw new ArgumentNullException(nameof(username));

            // Option separates "not given" from "given as null". An unset body is allowed and
            // sends no content, while a body that is set but holds null is rejected here.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// After AdminAddUserBadges.
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="username"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void AfterAdminAddUserBadgesDefaultImplementation(IAdminAddUserBadgesApiResponse apiResponseLocalVar, string username, Option<UserBadgeOption?> body)
        {
            // Logs the elapsed seconds between RequestedAt and DownloadedAt, the status code and
            // the response path. It runs for every reply, whatever its status, before the success
            // event fires.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// On error for AdminAddUserBadges.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="username"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorAdminAddUserBadgesDefaultImplementation(Exception exception, string pathFormat, string path, string username, Option<UserBadgeOption?> body)
        {
            // Logs the exception with a fixed message. The path and argument values are accepted
            // but are not part of the message, and this runs before the error event fires.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Add a badge to a user Adds a badge to a user.
        /// </summary>
        /// <param name="username">username of user to receive the badge</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task&lt;<see cref="IAdminAddUserBadgesApiResponse"/>&gt;</returns>
        public async Task<IAdminAddUserBadgesApiResponse?> AdminAddUserBadgesOrDefaultAsync(string username, Option<UserBadgeOption?> body = default, CancellationToken cancellationToken = default)
        {
    
            // Catches every exception, including cancellation and the ArgumentNullException from
            // validation, and returns null, so a caller cannot tell failure kinds apart. By then
            // AdminAddUserBadgesAsync has already logged the error and raised the error event.
            try
            {
                return await AdminAddUserBadgesAsync(username, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Add a badge to a user Adds a badge to a user.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="username">username of user to receive the badge</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <see cref="IAdminAddUserBadgesApiResponse"/></returns>
        public async Task<IAdminAddUserBadgesApiResponse> AdminAddUserBadgesAsync(string username, Option<UserBadgeOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can pass its Path to the error logger.
            // If validation fails, the path logged is still the builder's default.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs inside the try, so argument errors also go through the error logging and
                // the error event before being rethrown.
                ValidateAdminAddUserBadges(username, body);

                // Disposed when the method exits, after the response object has been built from it
                // and returned.
                using var httpRequestMessageLocalVar = new HttpRequestMessage();

                // BaseAddress must be set on the HttpClient. The null-forgiving operator only
                // silences the compiler, so a null BaseAddress raises NullReferenceException here,
                // which the catch logs and rethrows.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;

                uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/admin/users/{username}/badges" : $"{HttpClient.BaseAddress!.AbsolutePath}/admin/users/{{username}}/badges";
                // Setting UriBuilder.Path escapes the braces, so the placeholder is stored as
                // %7Busername%7D and must be matched in that form. For username "a b",
                // EscapeDataString gives "a%20b", and the path ends in "/users/a%20b/badges".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString((username).ToString()));

                // Starts an empty, URL-encoding collection that the query-string tokens below add
                // their values to. Its ToString output becomes the URI query.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);


                // The body is sent only when the Option is set. A Stream value would be streamed
                // as-is, and anything else is serialized to JSON with the shared options.
                if (body.IsSet)
                    httpRequestMessageLocalVar.Content = ((body.Value as object) as System.IO.Stream) != null
                    ? new StreamContent((body.Value as object) as System.IO.Stream)
                    : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                // Collects every token applied to this request so that a 429 reply can put all of
                // them into rate limiting together.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // These three API-key tokens are fetched by name from the provider and written as
                // request headers.
                ApiKeyToken tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                // These three tokens go into the query string instead. Query is reassigned after
                // each one so the builder always matches the collection.
                ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                ApiKeyToken tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                // Set only after all query tokens have been added. If it were set earlier, the
                // query values would be missing from the URI that is sent.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is fetched and written as a header. It is also kept in the list,
                // so it is rate-limited with the others.
                BasicToken tokenBasicLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBasicLocalVar1);
                tokenBasicLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                // Replaces the text/plain type that StringContent sets by default. It is skipped
                // when no body was attached, since only content can carry this header.
                string? httpContentTypeLocalVar = ClientUtils.SelectHeaderContentType("application/json");
                if (httpContentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(httpContentTypeLocalVar);

                // Every operation shown uses POST. The method is set after the content and
                // headers, just before sending.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // Captured in UTC just before sending, so the elapsed time the response reports
                // covers both the send and the body download.
                DateTime requestedAtLocalVar = DateTime.UtcNow;


                // The response message is disposed when this block ends, after the return value
                // has been produced.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The whole body is read as a string whatever the status code. A non-success
                    // status does not throw here; it is only recorded in the response object.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Receives the path template rather than the filled-in path, and the request
                    // time captured above, along with the raw content and the shared serializer
                    // options.
                    var apiResponseLocalVar = new AdminAddUserBadgesApiResponse(LoggerFactory.CreateLogger<AdminAddUserBadgesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/users/{username}/badges", requestedAtLocalVar, _jsonSerializerOptions);

                    // The order is fixed: log first, then raise the success event, then check for
                    // rate limiting. An exception thrown by an event handler falls into the catch
                    // below and is reported as a request error.
                    AfterAdminAddUserBadgesDefaultImplementation(apiResponseLocalVar, username, body);

                    Events.ExecuteOnAdminAddUserBadges(apiResponseLocalVar);

                    // On 429 Too Many Requests, every token collected for this request, API-key
                    // and basic alike, starts its rate limit. The response is still returned
                    // normally rather than thrown.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                        {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    // Returned for any status code, so callers must inspect StatusCode themselves
                    // to detect server-side failures.
                    return apiResponseLocalVar;
                }
            }
            catch (Exception e)
            {
                // Passes the template and whatever path the builder held at the time of failure,
                // then raises the error event. Both steps run before rethrowing.
                OnErrorAdminAddUserBadgesDefaultImplementation(e, "/admin/users/{username}/badges", uriBuilderLocalVar.Path, username, body);
                Events.ExecuteOnErrorAdminAddUserBadges(e);
                // A bare throw keeps the original stack trace. The OrDefault wrapper relies on the
                // exception still propagating to turn it into null.
                throw;
            }
        }
        /// <summary>
        /// Validate the given parameters for <see cref="AdminAdoptRepository"/>.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateAdminAdoptRepository(string owner, string repo)
        {
            // Only null is rejected. An empty owner passes and leaves an empty path segment.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            // Same rule for repo: null throws, and an empty name leaves an empty path segment.
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// After AdminAdoptRepository.
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void AfterAdminAdoptRepositoryDefaultImplementation(IAdminAdoptRepositoryApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Same logging as the other After methods: elapsed seconds, status code and path, for
            // every reply whatever its status.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// On error for AdminAdoptRepository.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void OnErrorAdminAdoptRepositoryDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo)
        {
            // Fixed-message error log. It runs before the error event, and the extra arguments do
            // not appear in the message.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Adopt unadopted files as a repository Adopt unadopted files as a repository
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task&lt;<see cref="IAdminAdoptRepositoryApiResponse"/>&gt;</returns>
        public async Task<IAdminAdoptRepositoryApiResponse?> AdminAdoptRepositoryOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
    
            // Swallows every exception, including cancellation and validation errors, and returns
            // null. The logging and error event have already happened inside
            // AdminAdoptRepositoryAsync.
            try
            {
                return await AdminAdoptRepositoryAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Adopt unadopted files as a repository Adopt unadopted files as a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <see cref="IAdminAdoptRepositoryApiResponse"/></returns>
        public async Task<IAdminAdoptRepositoryApiResponse> AdminAdoptRepositoryAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so its Path is still available to the error logger in the
            // catch.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation errors go through the same catch, so they are logged and raised as
                // error events too.
                ValidateAdminAdoptRepository(owner, repo);

                // Disposed at method exit, after the response object has been built.
                using var httpRequestMessageLocalVar = new HttpRequestMessage();

                // HttpClient.BaseAddress must be set; a null value throws here and is reported
                // through the catch.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;

                // Two placeholders are filled. For owner "team" and repo "my repo" with a root
                // base address, the result is "/admin/unadopted/team/my%20repo".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/admin/unadopted/{owner}/{repo}" : $"{HttpClient.BaseAddress!.AbsolutePath}/admin/unadopted/{{owner}}/{{repo}}";
                // The braces were escaped by the Path setter, so each replacement matches the
                // %7B...%7D form.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString((owner).ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString((repo).ToString()));

                // Collects query-string token values. This operation has no body, so no content or
                // content-type step follows.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // Every token applied below is recorded so that all of them can be rate-limited
                // together on a 429.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // The first three tokens go into headers, the next three into the query string, in
                // the same order as every other operation.
                ApiKeyToken tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                // Query is reassigned after each query token so the builder matches the collection
                // before the URI is read.
                ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                ApiKeyToken tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                // Must follow the last query token so the sent URI carries all of them.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is fetched and applied as a header after the URI is final, and
                // it is kept in the list for rate limiting.
                BasicToken tokenBasicLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBasicLocalVar1);
                tokenBasicLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                // A POST with no content, since adoption takes only path arguments.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // UTC time taken just before sending, so the recorded duration includes the send
                // and the download.
                DateTime requestedAtLocalVar = DateTime.UtcNow;


                // The response is disposed when the block ends, after the return value is
                // produced.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // Read fully as a string for any status. Error statuses do not throw here.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Built with the path template, not the filled-in path, plus the request time
                    // and the shared serializer options.
                    var apiResponseLocalVar = new AdminAdoptRepositoryApiResponse(LoggerFactory.CreateLogger<AdminAdoptRepositoryApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/unadopted/{owner}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logging, then the success event, then the rate-limit check, in that order,
                    // for every reply.
                    AfterAdminAdoptRepositoryDefaultImplementation(apiResponseLocalVar, owner, repo);

                    Events.ExecuteOnAdminAdoptRepository(apiResponseLocalVar);

                    // A 429 puts all seven tokens used by this request into rate limiting. The
                    // response is still returned.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                        {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    // Any status code is returned as a normal result; callers check StatusCode.
                    return apiResponseLocalVar;
                }
            }
            catch (Exception e)
            {
                // Logs and raises the error event, then rethrows with the original stack trace.
                OnErrorAdminAdoptRepositoryDefaultImplementation(e, "/admin/unadopted/{owner}/{repo}", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorAdminAdoptRepository(e);
                throw;
            }
        }
        /// <summary>
        /// Validate the given parameters for <see cref="AdminCreateHook"/>.
        /// </summary>
        /// <param name="body"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateAdminCreateHook(CreateHookOption body)
        {
            // The hook body is required, unlike the optional Option body of AdminAddUserBadges, so
            // null is rejected before any request is built.
            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// After AdminCreateHook.
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void AfterAdminCreateHookDefaultImplementation(IAdminCreateHookApiResponse apiResponseLocalVar, CreateHookOption body)
        {
            // Logs elapsed seconds, status code and path for every reply, before the success
            // event.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// On error for AdminCreateHook.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorAdminCreateHookDefaultImplementation(Exception exception, string pathFormat, string path, CreateHookOption body)
        {
            // Fixed-message error log that runs before the error event.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a hook
        /// </summary>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task&lt;<see cref="IAdminCreateHookApiResponse"/>&gt;</returns>
        public async Task<IAdminCreateHookApiResponse?> AdminCreateHookOrDefaultAsync(CreateHookOption body, CancellationToken cancellationToken = default)
        {
    
            // Returns null on any exception, including cancellation and a null body, after
            // AdminCreateHookAsync has already logged it and raised the error event.
            try
            {
                return await AdminCreateHookAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Create a hook
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <see cref="IAdminCreateHookApiResponse"/></returns>
        public async Task<IAdminCreateHookApiResponse> AdminCreateHookAsync(CreateHookOption body, CancellationToken cancellationToken = default)
        {
            // Outside the try so the catch can log its Path, which is still the default if
            // validation fails.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null body throws here and goes through the shared error path.
                ValidateAdminCreateHook(body);

                using var httpRequestMessageLocalVar = new HttpRequestMessage();

                // HttpClient.BaseAddress must be non-null; otherwise the exception is reported and
                // rethrown by the catch.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;

                // No placeholders, so the path is just the template, prefixed by any non-root base
                // path.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/admin/hooks" : $"{HttpClient.BaseAddress!.AbsolutePath}/admin/hooks";

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // The body is always attached here, because validation already guarantees it is
                // not null. A Stream is sent raw; anything else is serialized as JSON.
                httpRequestMessageLocalVar.Content = ((body as object) as System.IO.Stream) != null
                    ? new StreamContent((body as object) as System.IO.Stream)
                    : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));

                // Holds every token applied to this request for the 429 handling below.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Header tokens first, then query tokens, then the basic token, matching the other
                // operations.
                ApiKeyToken tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                // Each query token is followed by a Query reassignment so the builder reflects the
                // collection.
                ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                ApiKeyToken tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                // Assigned after all query tokens so none are dropped from the sent URI.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token goes into a header and is recorded for rate limiting.
                BasicToken tokenBasicLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBasicLocalVar1);
                tokenBasicLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                // Overrides the text/plain default of StringContent. The content is never null
                // here because a body is required.
                string? httpContentTypeLocalVar = ClientUtils.SelectHeaderContentType("application/json");
                if (httpContentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(httpContentTypeLocalVar);

                // Among the operations shown, only this one also sets an Accept header asking for
                // JSON. It is added only when SelectHeaderAccept returns a value.
                string? httpHeaderAcceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                if (httpHeaderAcceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAcceptLocalVar));

                // Sent as POST with the JSON body built above.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // UTC timestamp taken just before sending, so the measured time covers the whole
                // exchange.
                DateTime requestedAtLocalVar = DateTime.UtcNow;


                // The response is disposed once the block ends, after the return value is
                // produced.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The content is read as a string for any status, including errors.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Gets the template "/admin/hooks", the request time and the shared serializer
                    // options.
                    var apiResponseLocalVar = new AdminCreateHookApiResponse(LoggerFactory.CreateLogger<AdminCreateHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/hooks", requestedAtLocalVar, _jsonSerializerOptions);

                    // Log, then success event, then rate-limit check, the same fixed order as the
                    // other operations.
                    AfterAdminCreateHookDefaultImplementation(apiResponseLocalVar, body);

                    Events.ExecuteOnAdminCreateHook(apiResponseLocalVar);

                    // On 429, every token used by this request begins rate limiting; the response
                    // is still returned.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                        {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    // Returned for any status code, so callers must inspect StatusCode.
                    return apiResponseLocalVar;
                }
            }
            catch (Exception e)
            {
                // Error logging and the error event run before the bare rethrow, which keeps the
                // stack trace.
                OnErrorAdminCreateHookDefaultImplementation(e, "/admin/hooks", uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorAdminCreateHook(e);
                throw;
            }
        }
        /// <summary>
        /// Validate the given parameters for <see cref="AdminCreateOrg"/>.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="organization"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateAdminCreateOrg(string username, CreateOrgOption organization)
        {
            // Null is rejected; an empty username is not.
            if (username == null)
                throw new ArgumentNullException(nameof(username));

            // The organization options are required, so null throws before any request work.
            if (organization == null)
                throw new ArgumentNullException(nameof(organization));
        }

        /// <summary>
        /// After AdminCreateOrg.
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="username"></param>
        /// <param name="organization"></param>
        /// <returns></returns>
        private void AfterAdminCreateOrgDefaultImplementation(IAdminCreateOrgApiResponse apiResponseLocalVar, string username, CreateOrgOption organization)
        {
            // Logs elapsed seconds, status code and path for each reply of this operation.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// On error for AdminCreateOrg.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="username"></param>
        /// <param name="organization"></param>
        /// <returns></returns>
        private void OnErrorAdminCreateOrgDefaultImplementation(Exception exception, string pathFormat, string path, string username, CreateOrgOption organization)
        {
            // Fixed-message error log; the path and arguments are not included in the text.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Create an organization
        /// </summary>
        /// <param name="username">username of the user that will own the created organization</param>
        /// <param name="organization"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task&lt;<see cref="IAdminCreateOrgApiResponse"/>&gt;</returns>
        public async Task<IAdminCreateOrgApiResponse?> AdminCreateOrgOrDefaultAsync(string username, CreateOrgOption organization, CancellationToken cancellationToken = default)
        {
    
            // Any exception from AdminCreateOrgAsync, including cancellation and null arguments,
            // becomes a null result.
            try
            {
                return await AdminCreateOrgAsync(username, organization, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
