/*
 * Sends HTTP requests for user endpoints of the API client: searching users, unblocking a user and
 * uploading an avatar, plus the validation, logging hooks and null-returning wrapper for updating
 * an OAuth2 application. Each request method first validates its arguments. It then builds the URI
 * from HttpClient.BaseAddress, the endpoint path and the query, and attaches every credential from
 * ApiKeyProvider and BasicTokenProvider. After sending, it wraps the reply in an endpoint-specific
 * response object, logs it, raises an event, and starts rate limiting on every token it used if
 * the reply is HTTP 429. Failures are logged, raised as error events and rethrown, while the
 * OrDefault variants turn any exception into null. Logger, HttpClient, Events, LoggerFactory, the
 * token providers and _jsonSerializerOptions are shared by all the methods.
 */
#nullable enable
#pragma warning disable CS0618

using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;


using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.DependencyInjection;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi
    {
        /// <summary>
        /// Logs one summary line per completed search: the elapsed seconds between RequestedAt and
        /// DownloadedAt, the status code and the path. Microsoft.Extensions.Logging fills
        /// message-template placeholders by position, so the third argument, the path, fills "{3}".
        /// </summary>
        private void AfterUserSearchDefaultImplementation(IUserSearchApiResponse apiResponseLocalVar, Option<string?> q, Option<long> uid, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook called from the catch block of UserSearchAsync before the error event is
        /// raised; it writes the exception at error level with a fixed message.
        /// </summary>
        private void OnErrorUserSearchDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            Option<string?> q, Option<long> uid, Option<int> page, Option<int> limit            )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when an API error occurs.  A Problem happened while starting a request on the Server or the response is unparsable. Server errors are returned as a IUserSearchApiResponse</exception>
        /// <returns>An instance of IUserSearchApiResponse or null if an exception is thrown.</returns>
        public async Task<IUserSearchApiResponse?> UserSearchOrDefaultAsync(Option<string?> q = default, Option<long> uid = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Catches every exception, including argument validation failures, network errors and
            // cancellation, and turns it into a null result; by then UserSearchAsync has already
            // run its error hook and raised its error event.
            try
            {
                return await UserSearchAsync(q, uid, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when an API error occurs.  A Problem happened while starting a request on the Server or the response is unparsable. Server errors are returned as a IUserSearchApiResponse</exception>
        public async Task<IUserSearchApiResponse> UserSearchAsync(Option<string?> q = default, Option<long> uid = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can pass its Path to the error hook; if
            // the failure comes before the path is assigned, the builder still holds its default
            // path.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before any token lookup or network traffic, so a rejected argument goes
                // straight to the catch block without sending anything.
                ValidateUserSearch(q);

                // The request message is disposed when this block ends, including when the send or
                // any token lookup throws.
                using (var httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port come from HttpClient.BaseAddress, so that property
                    // must be set before any call; only its absolute path is combined with the
                    // endpoint path below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/users/search"
                        : HttpClient.BaseAddress.AbsolutePath + "/users/search";

                    // Starts an empty query collection. Assigning a key replaces any earlier
                    // value, and ToString produces the URL-encoded query text.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Only parameters the caller set are sent: an unset Option leaves its key out,
                    // while a q that is set but null is still passed to
                    // ClientUtils.ParameterToString.
                    if (q.IsSet)
                        parseQueryStringLocalVar["q"] = ClientUtils.ParameterToString(q.Value, "o");

                    if (uid.IsSet)
                        parseQueryStringLocalVar["uid"] = ClientUtils.ParameterToString(uid.Value, "o");

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");


                    // Written once here so the URI carries the search parameters even if no query
                    // token adds anything later.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Holds every token used on this request so that a 429 reply can start rate
                    // limiting on all of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header tokens are attached straight to the request message. The lookups are
                    // awaited one after another in this fixed order, and any of them can throw,
                    // which ends the call through the catch block.
                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider!.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthorization = await ApiKeyProvider!.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudo = await ApiKeyProvider!.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // Query tokens write into the shared query collection. Query is reassigned
                    // after each one so the builder matches the collection, and all of this has to
                    // happen before RequestUri is taken below.
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider!.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenSudoQuery = await ApiKeyProvider!.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenToken = await ApiKeyProvider!.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, and later query changes would not reach the request;
                    // the Basic token only touches headers, so it can be applied afterwards.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The Basic token is fetched with an empty key and applied as a header with an
                    // empty argument; it also joins the list for rate limiting.
                    BasicToken tokenBasic = await BasicTokenProvider!.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // An Accept header is added only if ClientUtils returns a media type from the
                    // list.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Captured just before sending, so the elapsed time logged later covers the
                    // round trip and the body read.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block ends, after the wrapper has
                    // been built from it.
                    using (var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as a string for every status code; a reply that
                        // is not a success is wrapped and returned, not thrown.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the path template, the request start time and the
                        // shared JSON options, along with the request and response messages.
                        var apiResponseLocalVar = new UserSearchApiResponse(LoggerFactory.CreateLogger<UserSearchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/search", requestedAtLocalVar, _jsonSerializerOptions);

                        // Order: the log hook runs, then the event subscribers, then the
                        // rate-limit check. If the hook or a handler throws, control moves to the
                        // catch block, so the error hook and error event also run.
                        AfterUserSearchDefaultImplementation(apiResponseLocalVar, q, uid, page, limit);

                        Events.ExecuteOnUserSearch(apiResponseLocalVar);

                        // rate limited, begin rate limit on all tokens
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            // Every token in the list, header or query, starts rate limiting; the
                            // 429 response is still returned to the caller.
                            foreach(TokenBase token in tokenBaseLocalVars)
                                token.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The catch covers validation failures, token lookup failures, send errors
                // and response parsing. Each is logged, raised as an error event and then
                // rethrown.
                OnErrorUserSearchDefaultImplementation(e, "/users/search", uriBuilderLocalVar.Path, q, uid, page, limit);
                // Raised after the error is logged; throw; then rethrows the original exception
                // with its stack trace kept.
                Events.ExecuteOnErrorUserSearch(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null username before any URI is built. An empty string passes and leaves an
        /// empty final path segment.
        /// </summary>
        private void ValidateUserUnblockUser(string username)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Logs the elapsed seconds, status code and path of a finished unblock call; as in the
        /// search hook, placeholders are filled by position.
        /// </summary>
        private void AfterUserUnblockUserDefaultImplementation(IUserUnblockUserApiResponse apiResponseLocalVar, string username)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for UserUnblockUserAsync; it writes the exception at error level before the
        /// error event is raised.
        /// </summary>
        private void OnErrorUserUnblockUserDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string username            )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when an API error occurs.  A Problem happened while starting a request on the Server or the response is unparsable. Server errors are returned as a IUserUnblockUserApiResponse</exception>
        /// <returns>An instance of IUserUnblockUserApiResponse or null if an exception is thrown.</returns>
        public async Task<IUserUnblockUserApiResponse?> UserUnblockUserOrDefaultAsync(string username, CancellationToken cancellationToken = default)
        {
            // Any exception from the unblock call, including ArgumentNullException for a null
            // username, becomes null after the inner error hook and event have run.
            try
            {
                return await UserUnblockUserAsync(username, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when an API error occurs.  A Problem happened while starting a request on the Server or the response is unparsable. Server errors are returned as a IUserUnblockUserApiResponse</exception>
        public async Task<IUserUnblockUserApiResponse> UserUnblockUserAsync(string username, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch block can report whatever path was built before
            // the failure.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null username throws here, before the request message or any token is created.
                ValidateUserUnblockUser(username);

                using (var httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // The path still contains the literal "{username}" placeholder at this point
                    // and is filled in on the next line.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/user/blocks/{username}"
                        : HttpClient.BaseAddress.AbsolutePath + "/user/blocks/{username}";
                    // Setting UriBuilder.Path escapes the braces, so the placeholder appears as
                    // "%7Busername%7D". It is replaced by Uri.EscapeDataString of the name, which
                    // percent-encodes reserved characters such as "/" and spaces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString($"{username}"));

                    // The endpoint has no query parameters of its own; the empty collection exists
                    // so query tokens have somewhere to write.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same fixed token order as the search call: three header tokens first, then
                    // three query tokens, each added to the list for rate limiting.
                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider!.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthorization = await ApiKeyProvider!.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudo = await ApiKeyProvider!.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // Each query token updates the shared collection, and Query is reassigned at
                    // once so the URI taken below includes it.
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider!.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenSudoQuery = await ApiKeyProvider!.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenToken = await ApiKeyProvider!.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The final URI is taken only after all query tokens have written to the
                    // collection.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasic = await BasicTokenProvider!.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // Sent as DELETE with no request content.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Captured right before sending; the log hook later reports the time from here
                    // to DownloadedAt.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper is given the path template with its placeholder, not the
                        // expanded path.
                        var apiResponseLocalVar = new UserUnblockUserApiResponse(LoggerFactory.CreateLogger<UserUnblockUserApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/blocks/{username}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterUserUnblockUserDefaultImplementation(apiResponseLocalVar, username);

                        // Event subscribers run after the log hook; an exception from them leads
                        // to the catch block.
                        Events.ExecuteOnUserUnblockUser(apiResponseLocalVar);

                        // rate limited, begin rate limit on all tokens
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            // On 429 every token used for this call starts rate limiting, and the
                            // response is still returned.
                            foreach(TokenBase token in tokenBaseLocalVars)
                                token.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The template and the expanded builder path are both passed to the error hook,
                // followed by the error event and a rethrow.
                OnErrorUserUnblockUserDefaultImplementation(e, "/user/blocks/{username}", uriBuilderLocalVar.Path, username);
                Events.ExecuteOnErrorUserUnblockUser(e);
                throw;
            }
        }

        /// <summary>
        /// An unset body is allowed, but a body that is set to null throws ArgumentNullException.
        /// </summary>
        private void ValidateUserUpdateAvatar(Option<UpdateUserAvatarOption?> body)
        {
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path once the avatar reply has been wrapped.
        /// </summary>
        private void AfterUserUpdateAvatarDefaultImplementation(IUserUpdateAvatarApiResponse apiResponseLocalVar, Option<UpdateUserAvatarOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for UserUpdateAvatarAsync; it logs the exception at error level.
        /// </summary>
        private void OnErrorUserUpdateAvatarDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            Option<UpdateUserAvatarOption?> body            )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when an API error occurs.  A Problem happened while starting a request on the Server or the response is unparsable. Server errors are returned as a IUserUpdateAvatarApiResponse</exception>
        /// <returns>An instance of IUserUpdateAvatarApiResponse or null if an exception is thrown.</returns>
        public async Task<IUserUpdateAvatarApiResponse?> UserUpdateAvatarOrDefaultAsync(Option<UpdateUserAvatarOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Converts any exception from the avatar call into null once the inner error handling
            // has run.
            try
            {
                return await UserUpdateAvatarAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when an API error occurs.  A Problem happened while starting a request on the Server or the response is unparsable. Server errors are returned as a IUserUpdateAvatarApiResponse</exception>
        public async Task<IUserUpdateAvatarApiResponse> UserUpdateAvatarAsync(Option<UpdateUserAvatarOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Outside the try so the error hook can receive the path built so far.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Rejects a body that is set but null before anything is sent.
                ValidateUserUpdateAvatar(body);

                using (var httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/user/avatar"
                        : HttpClient.BaseAddress.AbsolutePath + "/user/avatar";

                    // The endpoint has no query parameters of its own; only query tokens add to
                    // this collection.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // A body whose value is a Stream is sent as raw StreamContent. Any other value
                    // is serialized to JSON with the shared options. An unset body leaves the
                    // request without content.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Tokens are fetched and applied in the same fixed order as the other calls,
                    // and each joins the list for rate limiting.
                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider!.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthorization = await ApiKeyProvider!.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudo = await ApiKeyProvider!.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // Query tokens write to the shared collection, and Query is reassigned after
                    // each so the URI taken below includes them.
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider!.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenSudoQuery = await ApiKeyProvider!.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenToken = await ApiKeyProvider!.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is taken after the last query token so every query credential is
                    // included.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasic = await BasicTokenProvider!.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Content-Type from ClientUtils is applied only when the request has
                    // content, so a call without a body sends no content headers.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    // Sent as POST, with or without content.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Start time for the elapsed seconds written by the log hook.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The reply is wrapped with the "/user/avatar" path and the shared JSON
                        // options.
                        var apiResponseLocalVar = new UserUpdateAvatarApiResponse(LoggerFactory.CreateLogger<UserUpdateAvatarApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/avatar", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterUserUpdateAvatarDefaultImplementation(apiResponseLocalVar, body);

                        // Subscribers run after logging; if one throws, the catch block runs the
                        // error hook and the error event.
                        Events.ExecuteOnUserUpdateAvatar(apiResponseLocalVar);

                        // rate limited, begin rate limit on all tokens
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            // A 429 reply starts rate limiting on every token used, and the
                            // response is still returned.
                            foreach(TokenBase token in tokenBaseLocalVars)
                                token.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs the failure, raises the error event, then rethrows the original exception.
                OnErrorUserUpdateAvatarDefaultImplementation(e, "/user/avatar", uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorUserUpdateAvatar(e);
                throw;
            }
        }

        /// <summary>
        /// The body is required, and null throws ArgumentNullException; the id argument is not
        /// checked here.
        /// </summary>
        private void ValidateUserUpdateOAuth2Application(CreateOAuth2ApplicationOptions body)
        {
            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path for a finished OAuth2 application update; the
        /// id and body are not written to the log.
        /// </summary>
        private void AfterUserUpdateOAuth2ApplicationDefaultImplementation(IUserUpdateOAuth2ApplicationApiResponse apiResponseLocalVar, long id, CreateOAuth2ApplicationOptions body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for the OAuth2 application update; it writes the exception at error level
        /// with a fixed message.
        /// </summary>
        private void OnErrorUserUpdateOAuth2ApplicationDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            long id, CreateOAuth2ApplicationOptions body            )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        /// <exception cref="ApiException">Thrown when an API error occurs.  A Problem happened while starting a request on the Server or the response is unparsable. Server errors are returned as a IUserUpdateOAuth2ApplicationApiResponse</exception>
        /// <returns>An instance of IUserUpdateOAuth2ApplicationApiResponse or null if an exception is thrown.</returns>
        public async Task<IUserUpdateOAuth2ApplicationApiResponse?> UserUpdateOAuth2ApplicationOrDefaultAsync(long id, CreateOAuth2ApplicationOptions body, CancellationToken cancellationToken = default)
        {
            // Passes id, body and the token to UserUpdateOAuth2ApplicationAsync; any exception,
            // including the ArgumentNullException for a null body, makes this method return null.
            try
            {
                return await UserUpdateOAuth2ApplicationAsync(id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
