/*
 * Sends authenticated GET requests for four listing endpoints and wraps each reply in a typed
 * response object. Each request method checks its arguments, builds the URI from
 * HttpClient.BaseAddress and a route template, and adds the optional query values. It then applies
 * a fixed sequence of header, query and basic credentials taken from the providers, sends the
 * request, and passes the result to a private After hook and then to the matching Events callback.
 * Failures go through an OnError hook and an error event and are rethrown; the OrDefault wrappers
 * turn any exception into null. The HttpClient, providers, Events, loggers and serializer options
 * are class members that are read here and never assigned.
 */
#nullable enable
#pragma warning disable CS0618

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi, IApi
    {
        /// <summary>
        /// List the users that the given user is following
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListFollowingApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserListFollowingApiResponse> UserListFollowingAsync(string username, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Created outside the try so the catch block can still read its Path and report how
            // far URI construction got when something fails.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // Any exception from validation, token lookup, sending or building the response falls
            // into the catch below, which logs it, raises the error event and rethrows.
            try
            {
                // Runs before anything else, so a null username throws ArgumentNullException
                // before any token is fetched; that exception still passes through the catch
                // below.
                ValidateUserListFollowing(username);

                // Disposed when the block exits, whether by return or by exception.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from BaseAddress; the path is rebuilt
                    // on the next lines so that any base path prefix stays in front of the route.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/users/{username}/following" : HttpClient.BaseAddress.AbsolutePath + "/users/{username}/following";
                    // Assigning Path makes UriBuilder percent-encode the braces, so the
                    // placeholder is matched in its encoded form. The username is passed through
                    // EscapeDataString, so "a b" goes in as "a%20b" and a slash in the name is
                    // escaped rather than starting a new segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));

                    // Parsing an empty string yields an empty, writable name-value collection
                    // whose ToString gives a URL-encoded query string. It gathers the optional
                    // parameters here and any query-string credentials later.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // An unset Option adds nothing, so leaving page out omits the key entirely
                    // rather than sending an empty value.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // Assigned now and again after every query-based token, because each
                    // UseInQuery call receives this collection and the builder. The query must
                    // match the collection before RequestUri is taken.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Keeps every token fetched below so that a 429 response can put all of them
                    // into rate limiting together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header credentials are applied in the order OTP, Authorization, Sudo. Each
                    // is fetched by name and awaited with the caller's cancellation token, so
                    // cancelling can stop the call before anything is sent.
                    ApiKeyToken tokenOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenOTP);
                    tokenOTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    // The next three credentials go into the query string rather than headers. The
                    // lowercase "sudo" key asked for below is a separate name from the "Sudo"
                    // header above.
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Re-serialises the collection so that whatever UseInQuery added appears in
                    // the URI.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudo);
                    tokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentoken);
                    tokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // RequestUri is fixed only after the last query credential. Moving this line
                    // earlier would leave later query values out of the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is fetched last and goes into a header, so it cannot
                    // change the URI fixed just above.
                    BasicToken tokenBasicAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicAuth);
                    tokenBasicAuth.UseInHeader(httpRequestMessageLocalVar, "");

                    // SelectHeaderAccept can return null, and in that case no Accept header is
                    // added.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Captured just before sending, so the logged duration covers the exchange and
                    // leaves out URI building and token lookup.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, so the body is read into a
                    // string first and everything that needs the response happens inside.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read whatever the status code. A non-success reply still
                        // becomes a response object here rather than an exception.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response receives the route template, not the filled-in path,
                        // together with the request, response, body text, start time and
                        // serializer options.
                        UserListFollowingApiResponse apiResponseLocalVar = new UserListFollowingApiResponse(LoggerFactory.CreateLogger<UserListFollowingApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/following", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging runs before the public event. An exception thrown by an event
                        // handler lands in the catch below and is rethrown to the caller.
                        AfterUserListFollowingDefaultImplementation(apiResponseLocalVar, username, page, limit);

                        Events.ExecuteOnUserListFollowing(apiResponseLocalVar);

                        // Only status 429 triggers this step, and then every token in the list,
                        // header, query and basic alike, begins its rate limit.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Receives both the template and whatever path the builder held at the moment of
                // failure, so a failure during validation reports the builder's initial path
                // rather than the route.
                OnErrorUserListFollowingDefaultImplementation(e, "/users/{username}/following", uriBuilderLocalVar.Path, username, page, limit);
                Events.ExecuteOnErrorUserListFollowing(e);
                // A bare throw keeps the original stack trace. Callers of this method always see
                // the exception, unlike callers of the OrDefault wrappers.
                throw;
            }
        }

        /// <summary>
        /// Rejects only a null username; the name's content is not checked.
        /// </summary>
        private void ValidateUserListGPGKeys(string username)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        private void AfterUserListGPGKeysDefaultImplementation(IUserListGPGKeysApiResponse apiResponseLocalVar, string username, Option<int> page, Option<int> limit)
        {
            // The first argument is the elapsed time in seconds, taken from DownloadedAt minus
            // RequestedAt. For example, 12:00:00.250 minus 12:00:00.000 gives 0.25. It is passed
            // with the status code and the path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Writes the exception at error level with a fixed message. Rethrowing is left to the
        /// calling method.
        /// </summary>
        private void OnErrorUserListGPGKeysDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the given user&#39;s GPG keys
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListGPGKeysApiResponse?</returns>
        public async System.Threading.Tasks.Task<IUserListGPGKeysApiResponse?> UserListGPGKeysOrDefaultAsync(string username, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to the throwing variant. That method logs and raises its error event
            // before rethrowing, so a null result here still comes after those side effects.
            try
            {
                return await UserListGPGKeysAsync(username, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception becomes null, including ArgumentNullException from validation
                // and OperationCanceledException from cancellation, so callers cannot tell the
                // causes apart.
                return null;
            }
        }

        /// <summary>
        /// List the given user&#39;s GPG keys
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListGPGKeysApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserListGPGKeysApiResponse> UserListGPGKeysAsync(string username, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the following list: the catch reports
            // the partly built path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation comes first, so a null username fails before any provider is asked
                // for a token.
                ValidateUserListGPGKeys(username);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a base path of /api/v1 this becomes /api/v1/users/{username}/gpg_keys;
                    // a root base gives just /users/{username}/gpg_keys.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/users/{username}/gpg_keys" : HttpClient.BaseAddress.AbsolutePath + "/users/{username}/gpg_keys";
                    // Matches the encoded placeholder that UriBuilder produced from the braces and
                    // swaps in the escaped username.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));

                    // An empty collection that page and limit join only when set.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Tokens collected here receive BeginRateLimit together if the server answers
                    // 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenOTP);
                    tokenOTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    // UseInQuery may add to the collection, so the Query string is rebuilt
                    // straight after each such call.
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudo);
                    tokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentoken);
                    tokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Set after the third query credential so that every query value is part of
                    // the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicAuth);
                    tokenBasicAuth.UseInHeader(httpRequestMessageLocalVar, "");

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Start time for the elapsed seconds that
                    // AfterUserListGPGKeysDefaultImplementation logs.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read before the response is disposed at the end of the using block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template "/users/{username}/gpg_keys" is recorded, not the concrete
                        // path with the username.
                        UserListGPGKeysApiResponse apiResponseLocalVar = new UserListGPGKeysApiResponse(LoggerFactory.CreateLogger<UserListGPGKeysApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/gpg_keys", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterUserListGPGKeysDefaultImplementation(apiResponseLocalVar, username, page, limit);

                        Events.ExecuteOnUserListGPGKeys(apiResponseLocalVar);

                        // Rate limiting starts only on 429; other error statuses return normally
                        // with the response object.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs, then raises the GPG-key error event; the bare throw below keeps the stack
                // trace.
                OnErrorUserListGPGKeysDefaultImplementation(e, "/users/{username}/gpg_keys", uriBuilderLocalVar.Path, username, page, limit);
                Events.ExecuteOnErrorUserListGPGKeys(e);
                throw;
            }
        }

        /// <summary>
        /// Takes no username, because the hooks route has no placeholder.
        /// </summary>
        private void AfterUserListHooksDefaultImplementation(IUserListHooksApiResponse apiResponseLocalVar, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Same fixed error message as the other OnError hooks, written at error level with the
        /// exception attached.
        /// </summary>
        private void OnErrorUserListHooksDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the authenticated user&#39;s webhooks
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListHooksApiResponse?</returns>
        public async System.Threading.Tasks.Task<IUserListHooksApiResponse?> UserListHooksOrDefaultAsync(Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to UserListHooksAsync, which logs and raises its error event before any
            // exception reaches this wrapper.
            try
            {
                return await UserListHooksAsync(page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure, cancellation included, is reported as null.
                return null;
            }
        }

        /// <summary>
        /// List the authenticated user&#39;s webhooks
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListHooksApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserListHooksApiResponse> UserListHooksAsync(Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Outside the try so the catch can pass its Path to the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // No validation step here, because the method has no required argument that could
                // be null.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // There is no placeholder in this route, so the path is final after this line.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/hooks" : HttpClient.BaseAddress.AbsolutePath + "/user/hooks";

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // With only limit set to 10, for example, the query is "limit=10" and page
                    // does not appear.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenOTP);
                    tokenOTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudo);
                    tokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentoken);
                    tokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is taken only after all query credentials have been added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicAuth);
                    tokenBasicAuth.UseInHeader(httpRequestMessageLocalVar, "");

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response records "/user/hooks" as its path template.
                        UserListHooksApiResponse apiResponseLocalVar = new UserListHooksApiResponse(LoggerFactory.CreateLogger<UserListHooksApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/hooks", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterUserListHooksDefaultImplementation(apiResponseLocalVar, page, limit);

                        Events.ExecuteOnUserListHooks(apiResponseLocalVar);

                        // A 429 puts every collected token into rate limiting before the response
                        // is returned.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The hook gets the template and the builder's current path; there are no route
                // values to pass.
                OnErrorUserListHooksDefaultImplementation(e, "/user/hooks", uriBuilderLocalVar.Path, page, limit);
                Events.ExecuteOnErrorUserListHooks(e);
                throw;
            }
        }

        /// <summary>
        /// username is required, while fingerprint is optional but must not be explicitly null.
        /// </summary>
        private void ValidateUserListKeys(string username, Option<string?> fingerprint)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));

            // An unset Option, which is the default, passes. An Option that is set but holds null
            // throws ArgumentNullException, so a set fingerprint always has a value when it is
            // added to the query.
            if (fingerprint.IsSet && fingerprint.Value == null)
                throw new ArgumentNullException(nameof(fingerprint));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path in the same shape as the other After hooks.
        /// </summary>
        private void AfterUserListKeysDefaultImplementation(IUserListKeysApiResponse apiResponseLocalVar, string username, Option<string?> fingerprint, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Receives every argument of the request; only the exception and a fixed message are
        /// written.
        /// </summary>
        private void OnErrorUserListKeysDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, Option<string?> fingerprint, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the given user&#39;s public keys
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="fingerprint">fingerprint of the key (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListKeysApiResponse?</returns>
        public async System.Threading.Tasks.Task<IUserListKeysApiResponse?> UserListKeysOrDefaultAsync(string username, Option<string?> fingerprint = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Passes fingerprint, page and limit through unchanged to the throwing variant.
            try
            {
                return await UserListKeysAsync(username, fingerprint, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null here also covers the ArgumentNullException raised for an explicitly null
                // fingerprint.
                return null;
            }
        }

        /// <summary>
        /// List the given user&#39;s public keys
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="fingerprint">fingerprint of the key (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListKeysApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserListKeysApiResponse> UserListKeysAsync(string username, Option<string?> fingerprint = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so the error path can read how far the path got.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Checks both username and fingerprint before any network or provider work.
                ValidateUserListKeys(username, fingerprint);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/users/{username}/keys" : HttpClient.BaseAddress.AbsolutePath + "/users/{username}/keys";
                    // The escaped username replaces the encoded placeholder. For example, "a/b"
                    // goes in as "a%2Fb", so it stays a single segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Added before page and limit and only when set. Validation has already
                    // ensured that a set fingerprint is non-null.
                    if (fingerprint.IsSet)
                        parseQueryStringLocalVar["fingerprint"] = ClientUtils.ParameterToString(fingerprint.Value, "o");
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // With a fingerprint and page 2, for example, the query holds both keys; limit
                    // appears only if set.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenOTP);
                    tokenOTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudo);
                    tokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentoken);
                    tokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Fixed after the third query credential so that fingerprint, paging and
                    // credential values are all in the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicAuth);
                    tokenBasicAuth.UseInHeader(httpRequestMessageLocalVar, "");

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Start time for the duration logged by
                    // AfterUserListKeysDefaultImplementation.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response is built from the full body text and the
                        // "/users/{username}/keys" template.
                        UserListKeysApiResponse apiResponseLocalVar = new UserListKeysApiResponse(LoggerFactory.CreateLogger<UserListKeysApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/keys", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterUserListKeysDefaultImplementation(apiResponseLocalVar, username, fingerprint, page, limit);

                        Events.ExecuteOnUserListKeys(apiResponseLocalVar);

                        // Only 429 starts rate limiting for the collected tokens.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Passes fingerprint as well, so the error hook sees every argument of the failed
                // call.
                OnErrorUserListKeysDefaultImplementation(e, "/users/{username}/keys", uriBuilderLocalVar.Path, username, fingerprint, page, limit);
                Events.ExecuteOnErrorUserListKeys(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null username with ArgumentNullException; nothing else is checked.
        /// </summary>
        private void ValidateUserListRepos(string username)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path at information level, like the hooks for the
        /// other listings.
        /// </summary>
        private void AfterUserListReposDefaultImplementation(IUserListReposApiResponse apiResponseLocalVar, string username, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
