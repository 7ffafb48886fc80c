#nullable enable

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API resources
    /// </summary>
    public sealed partial class UserApi : IUserApi
    {
        /// <summary>
        /// Called when the API client's Error event invocation encounters an <see cref="Exception"/>.
        /// Developers may optionally define a handler of this event.
        /// </summary>
        /// <param name="exception">The exception which is highlighted for developer logging.</param>
        /// <remarks>
        ///   Useful for error handling, logging and tracing.
        /// </remarks>
        /// <seealso cref="Events.ExecuteOnError"/>
        private void OnErrorUserListReposDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string username,
            Option<int> page,
            Option<int> limit
        )
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the repos that the given user has access to
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserListReposApiResponse</returns>
        public async Task<IUserListReposApiResponse?> UserListReposOrDefaultAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Any exception from the call, including cancellation, is swallowed and null is
            // returned. Callers cannot tell a failed request from an exception here; a non-success
            // HTTP status still comes back as a response object.
            try
            {
                return await UserListReposAsync(username, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// List the repos that the given user has access to
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserListReposApiResponse</returns>
        public async Task<IUserListReposApiResponse?> UserListReposAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so the catch block can report whatever path
            // had been built. If the failure happens before the path is set, the default path of a
            // new UriBuilder is reported.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null username throws here, inside the try. It therefore still goes through the
                // error hook and error event before being rethrown.
                ValidateUserListRepos(username);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port, scheme and path are taken from the client's base address.
                    // Any query on the base address is not carried over, because the query is
                    // rebuilt from scratch below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The doubled braces in the interpolated string produce a literal "{username}"
                    // placeholder. Checking for a root base path avoids a leading "//". For
                    // example, a base of "/api/v1" gives "/api/v1/users/{username}/repos", while
                    // "/" gives "/users/{username}/repos".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? $"/users/{{username}}/repos" : $"{HttpClient.BaseAddress.AbsolutePath}/users/{{username}}/repos";
                    // The Path setter escapes the braces, so the placeholder is stored as
                    // "%7Busername%7D" and the replacement must search for that escaped form.
                    // EscapeDataString keeps the username as a single segment: "a/b" becomes
                    // "a%2Fb".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    // ParseQueryString on an empty string returns a collection whose ToString
                    // produces a URL-encoded query string. A plain NameValueCollection would not
                    // give a usable query from ToString.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Page and limit are sent only when the caller set them; otherwise the server
                    // applies its own defaults.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The query is written once here so the URI is complete even if no token adds
                    // query values.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Every token applied to this request is collected so that all of them can be
                    // put into rate limiting if the response is 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The three header credentials are fetched and applied in turn. Each provider
                    // call can be cancelled by the token passed in.
                    ApiKeyToken tokenApiKeyX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTPLocalVar);
                    tokenApiKeyX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessTokenLocalVar);
                    // Query tokens add their value to the shared collection, not to the builder's
                    // query string. The query must therefore be reassigned after each one, or the
                    // added value is lost from the final URI.
                    tokenAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);
                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is assigned only after every query token has been applied. Later
                    // steps touch headers only, so the URI is final at this point.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is applied as a header after the URI is fixed, so its
                    // position after RequestUri does not affect the query.
                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Accept header is added only when a media type is selected for
                    // "application/json"; otherwise the request goes without one.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The timestamp is taken right before sending, so the elapsed time logged
                    // later excludes the time spent fetching credentials.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read to a string inside the using block because the response
                        // is disposed when the block ends.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template, not the expanded path, is passed as the response
                        // path, so logs and handlers see the same path for every username.
                        UserListReposApiResponse userListReposApiResponseLocalVar = new UserListReposApiResponse(LoggerFactory.CreateLogger<UserListReposApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/repos", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs before the event so the timing line is written
                        // before any subscriber handles the response.
                        AfterUserListReposDefaultImplementation(userListReposApiResponseLocalVar, username, page, limit);

                        Events.ExecuteOnUserListRepos(userListReposApiResponseLocalVar);

                        // A 429 response is still returned to the caller. Before that, every
                        // credential used on this request is put into rate limiting so later
                        // requests with them can back off.
                        if (userListReposApiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return userListReposApiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The template and the concrete path are both passed to the error hook, then the
                // error event fires. The bare throw rethrows the same exception with its stack
                // trace intact.
                OnErrorUserListReposDefaultImplementation(e, "/users/{username}/repos", uriBuilderLocalVar.Path, username, page, limit);
                Events.ExecuteOnErrorUserListRepos(e);
                throw;
            }
        }
        /// <summary>
        /// This is the only precondition checked before a starred-repositories request: the
        /// username must not be null. An empty username is not rejected here.
        /// </summary>
        private void ValidateUserListStarred(string username)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Called after the API response has been deserialized.
        /// Place any custom response logging or processing here.
        /// </summary>
        /// <remarks>
        ///   Useful for accessing, observing and/or modifying the response in memory.
        /// </remarks>
        /// <param name="apiResponseLocalVar">Contains the response sent back from the API along with the deserialized content if any.</param>
        /// <param name="username">username of the user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        private void AfterUserListStarredDefaultImplementation(IUserListStarredApiResponse apiResponseLocalVar, string username, Option<int> page, Option<int> limit)
        {
            // The first value is the elapsed time in seconds between the request timestamp and the
            // download timestamp. For example, 0.25 seconds is left-aligned in a nine-character
            // column.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called when the API client's Error event invocation encounters an <see cref="Exception"/>.
        /// Developers may optionally define a handler of this event.
        /// </summary>
        /// <param name="exception">The exception which is highlighted for developer logging.</param>
        /// <remarks>
        ///   Useful for error handling, logging and tracing.
        /// </remarks>
        /// <seealso cref="Events.ExecuteOnError"/>
        private void OnErrorUserListStarredDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string username,
            Option<int> page,
            Option<int> limit
        )
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// The repos that the given user has starred
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserListStarredApiResponse</returns>
        public async Task<IUserListStarredApiResponse?> UserListStarredOrDefaultAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // All exceptions are turned into a null result. An HTTP error status still yields a
            // response object.
            try
            {
                return await UserListStarredAsync(username, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// The repos that the given user has starred
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserListStarredApiResponse</returns>
        public async Task<IUserListStarredApiResponse?> UserListStarredAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so the catch block can report the path built
            // so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Null validation runs inside the try, so an argument error also reaches the error
                // hook and event.
                ValidateUserListStarred(username);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The "{{username}}" text becomes a literal placeholder. A root base path is
                    // special-cased so the result starts with a single slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? $"/users/{{username}}/starred" : $"{HttpClient.BaseAddress.AbsolutePath}/users/{{username}}/starred";
                    // The setter stores the braces as "%7B" and "%7D", which is why the escaped
                    // placeholder is replaced. The escaped username cannot add path segments.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Unset paging options are left out of the query entirely, so the server's
                    // default page size applies.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTPLocalVar);
                    tokenApiKeyX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessTokenLocalVar);
                    // Each query token writes into the collection, and the builder's query is
                    // refreshed right after so the value is not dropped.
                    tokenAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);
                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed only after all query credentials are in place.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The start time is taken after credential lookup and just before sending.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The content is read before the response is disposed at the end of the
                        // using block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        UserListStarredApiResponse userListStarredApiResponseLocalVar = new UserListStarredApiResponse(LoggerFactory.CreateLogger<UserListStarredApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/starred", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterUserListStarredDefaultImplementation(userListStarredApiResponseLocalVar, username, page, limit);

                        Events.ExecuteOnUserListStarred(userListStarredApiResponseLocalVar);

                        // On 429, all credentials used for this request begin rate limiting, and
                        // the response is still returned.
                        if (userListStarredApiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return userListStarredApiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error hook and event run first; the bare throw then rethrows the same
                // exception to the caller.
                OnErrorUserListStarredDefaultImplementation(e, "/users/{username}/starred", uriBuilderLocalVar.Path, username, page, limit);
                Events.ExecuteOnErrorUserListStarred(e);
                throw;
            }
        }

        /// <summary>
        /// A null username is rejected before the watched-repositories request is built; an empty
        /// one passes.
        /// </summary>
        private void ValidateUserListSubscriptions(string username)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Called after the API response has been deserialized.
        /// Place any custom response logging or processing here.
        /// </summary>
        /// <remarks>
        ///   Useful for accessing, observing and/or modifying the response in memory.
        /// </remarks>
        /// <param name="apiResponseLocalVar">Contains the response sent back from the API along with the deserialized content if any.</param>
        /// <param name="username">username of the user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        private void AfterUserListSubscriptionsDefaultImplementation(IUserListSubscriptionsApiResponse apiResponseLocalVar, string username, Option<int> page, Option<int> limit)
        {
            // Elapsed seconds from request to download, padded to nine characters, followed by the
            // status code.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called when the API client's Error event invocation encounters an <see cref="Exception"/>.
        /// Developers may optionally define a handler of this event.
        /// </summary>
        /// <param name="exception">The exception which is highlighted for developer logging.</param>
        /// <remarks>
        ///   Useful for error handling, logging and tracing.
        /// </remarks>
        /// <seealso cref="Events.ExecuteOnError"/>
        private void OnErrorUserListSubscriptionsDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string username,
            Option<int> page,
            Option<int> limit
        )
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the repositories watched by a user
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserListSubscriptionsApiResponse</returns>
        public async Task<IUserListSubscriptionsApiResponse?> UserListSubscriptionsOrDefaultAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Every exception, cancellation included, becomes null here.
            try
            {
                return await UserListSubscriptionsAsync(username, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// List the repositories watched by a user
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserListSubscriptionsApiResponse</returns>
        public async Task<IUserListSubscriptionsApiResponse?> UserListSubscriptionsAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The builder sits outside the try so the catch can pass its current path to the error
            // hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null username fails inside the try, so it is logged and raised as an error
                // event before being rethrown.
                ValidateUserListSubscriptions(username);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A root base path gives "/users/{username}/subscriptions"; otherwise the base
                    // path is prefixed.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? $"/users/{{username}}/subscriptions" : $"{HttpClient.BaseAddress.AbsolutePath}/users/{{username}}/subscriptions";
                    // The placeholder is matched in its escaped form, because the Path setter has
                    // already escaped the braces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTPLocalVar);
                    tokenApiKeyX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessTokenLocalVar);
                    // The query is reassigned after every query token, since the tokens only
                    // change the collection.
                    tokenAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);
                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // All query values are in place before the URI is taken from the builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The timing covers the send and the body read, not the credential lookups.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body must be read while the response is still undisposed.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        UserListSubscriptionsApiResponse userListSubscriptionsApiResponseLocalVar = new UserListSubscriptionsApiResponse(LoggerFactory.CreateLogger<UserListSubscriptionsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/subscriptions", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterUserListSubscriptionsDefaultImplementation(userListSubscriptionsApiResponseLocalVar, username, page, limit);

                        Events.ExecuteOnUserListSubscriptions(userListSubscriptionsApiResponseLocalVar);

                        // A 429 marks every credential used on this request as rate limited; the
                        // response is returned regardless.
                        if (userListSubscriptionsApiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return userListSubscriptionsApiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is reported through the hook and event, then rethrown unchanged.
                OnErrorUserListSubscriptionsDefaultImplementation(e, "/users/{username}/subscriptions", uriBuilderLocalVar.Path, username, page, limit);
                Events.ExecuteOnErrorUserListSubscriptions(e);
                throw;
            }
        }

        /// <summary>
        /// Called after the API response has been deserialized.
        /// Place any custom response logging or processing here.
        /// </summary>
        /// <remarks>
        ///   Useful for accessing, observing and/or modifying the response in memory.
        /// </remarks>
        /// <param name="apiResponseLocalVar">Contains the response sent back from the API along with the deserialized content if any.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        private void AfterUserListTeamsDefaultImplementation(IUserListTeamsApiResponse apiResponseLocalVar, Option<int> page, Option<int> limit)
        {
            // The same timing line as the other calls: seconds between request and download, then
            // the status code.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called when the API client's Error event invocation encounters an <see cref="Exception"/>.
        /// Developers may optionally define a handler of this event.
        /// </summary>
        /// <param name="exception">The exception which is highlighted for developer logging.</param>
        /// <remarks>
        ///   Useful for error handling, logging and tracing.
        /// </remarks>
        /// <seealso cref="Events.ExecuteOnError"/>
        private void OnErrorUserListTeamsDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            Option<int> page,
            Option<int> limit
        )
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List all the teams a user belongs to
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserListTeamsApiResponse</returns>
        public async Task<IUserListTeamsApiResponse?> UserListTeamsOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Failures of any kind produce null rather than an exception.
            try
            {
                return await UserListTeamsAsync(page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// List all the teams a user belongs to
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserListTeamsApiResponse</returns>
        public async Task<IUserListTeamsApiResponse?> UserListTeamsAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The builder is kept outside the try so the error hook can receive its path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // This route takes no username, so there is no validation step and no placeholder
                // replacement.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The path is fixed apart from the base prefix: "/user/teams" under a root
                    // base address, otherwise appended to the base path.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? $"/user/teams" : $"{HttpClient.BaseAddress.AbsolutePath}/user/teams";

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Paging values are added only when set, so an unset limit leaves the default
                    // to the server.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTPLocalVar);
                    tokenApiKeyX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessTokenLocalVar);
                    // Query credentials go into the shared collection, and the builder's query is
                    // refreshed after each one.
                    tokenAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);
                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is taken only after the last query credential is added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The request time is captured just before sending so credential fetches are
                    // not counted.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read before the using block disposes the response.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        UserListTeamsApiResponse userListTeamsApiResponseLocalVar = new UserListTeamsApiResponse(LoggerFactory.CreateLogger<UserListTeamsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/teams", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterUserListTeamsDefaultImplementation(userListTeamsApiResponseLocalVar, page, limit);

                        Events.ExecuteOnUserListTeams(userListTeamsApiResponseLocalVar);

                        // On 429 every credential used here begins rate limiting, and the response
                        // is still handed back.
                        if (userListTeamsApiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return userListTeamsApiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error hook gets the template and the built path, then the event fires and
                // the exception is rethrown as is.
                OnErrorUserListTeamsDefaultImplementation(e, "/user/teams", uriBuilderLocalVar.Path, page, limit);
                Events.ExecuteOnErrorUserListTeams(e);
                throw;
            }
        }

        /// <summary>
        /// An unset option passes. An option that is set but holds null is rejected, so the caller
        /// must either omit the value or give a non-null one.
        /// </summary>
        private void ValidateUserSearch(Option<string?> q)
        {
            if (q.IsSet && q.Value == null)
                throw new ArgumentNullException(nameof(q));
        }
    }
}
