/*
 * Sends authenticated GET requests for the current user's OAuth2 applications, runner registration
 * token and stopwatches, and for the access tokens under a given username, and wraps the
 * activity-feed listing in a variant that returns null on failure. Each request method follows the
 * same sequence: build the URI from HttpClient.BaseAddress plus a route, add page and limit query
 * values where the method takes them, fetch credentials from ApiKeyProvider and BasicTokenProvider
 * and attach them to headers or the query, send, wrap the reply in a typed response object, then
 * run the After hook, the success event and the rate-limit check. A failure at any of these steps
 * goes to an OnError hook and an error event before it is rethrown. The OrDefault methods call the
 * matching Async method and turn any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api;

/// <inheritdoc cref="IUserApi"/>
public sealed partial class UserApi : IUserApi, IApi
{
    /// <summary>
    /// Get the OAuth2 applications
    ///
    /// Get the OAuth2 applications
    /// </summary>
    /// <param name="page">Page number of results to return (1-based) (optional)</param>
    /// <param name="limit">Page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IUserGetOauth2ApplicationApiResponse"/></returns>
    public async Task<IUserGetOauth2ApplicationApiResponse> UserGetOauth2ApplicationAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
    {
        // The builder is created outside the try block so the catch handler can still pass its
        // Path to the error hook, even when the failure happens before the path has been assigned.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {

            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            // BaseAddress is dereferenced with the null-forgiving operator; if the HttpClient has
            // no BaseAddress, this throws a NullReferenceException, which is logged by the catch
            // block and rethrown.
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/user/applications/oauth2" : HttpClient.BaseAddress!.AbsolutePath + "/user/applications/oauth2";

            // Parsing an empty string gives an empty, writable collection whose ToString produces
            // a URL-encoded query string, so it serves as the query accumulator for the whole
            // request.
            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            // Option values that were never set are left out of the query entirely, not sent as
            // zero. With page set to 2 and limit unset, the query becomes page=2.
            if (page.IsSet)
            {
                parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value);
            }

            if (limit.IsSet)
            {
                parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value);
            }


            // The query is written once here with only the caller's parameters, and it is
            // rewritten after each query-placed token so the builder always reflects the
            // collection's current contents.
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            // Every token fetched for this request is kept in this list so that all of them can be
            // put into rate-limit mode together if the server answers 429.
            List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

            // Each provider call is awaited in turn with the caller's token, so a cancellation
            // during any lookup ends the method through the catch block before anything is sent.
            Client.ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
            tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthorization);
            tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudo);
            tokenSudo.UseInHeader(httpRequestMessageLocalVar);
            // The next three keys are handed the shared builder and query collection instead of
            // the request headers. After each one, the builder's Query is reassigned so that any
            // entry the token added reaches the final URI.
            Client.ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccessToken);
            tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            Client.ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoQuery);
            tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            Client.ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenToken);
            tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            // The request URI is fixed only at this point, after all query-placed tokens have run;
            // moving this assignment earlier would drop their contributions.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


            // The basic credential is placed in a header, so fetching it after the URI is set does
            // not affect the address. It is still added to the token list so that it takes part in
            // rate limiting.
            Client.BasicToken tokenBasic = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasic);

            tokenBasic.UseInHeader(httpRequestMessageLocalVar, string.Empty);
            

            // If SelectHeaderAccept returns null, the request is sent without any Accept header.
            string? httpHeaderAccept = Client.ClientUtils.SelectHeaderAccept(new string[]{ "application/json" });
            if (httpHeaderAccept != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAccept));

            httpRequestMessageLocalVar.Method = new HttpMethod("GET");

            // The UTC timestamp is taken just before sending and passed to the response object;
            // the After hook logs DownloadedAt minus RequestedAt as the round-trip time in
            // seconds.
            DateTime requestedAtLocalVar = DateTime.UtcNow;
            using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
            // The whole body is read as a string before the typed response is built, so the
            // response object receives finished content and not a live stream.
            string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

            // The route template, not the resolved path, is given to the response object. This
            // keeps the logged Path identical for every call to this endpoint, whatever the query
            // values are.
            UserGetOauth2ApplicationApiResponse apiResponseLocalVar = new UserGetOauth2ApplicationApiResponse(LoggerFactory.CreateLogger<UserGetOauth2ApplicationApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/applications/oauth2", requestedAtLocalVar, _jsonSerializerOptions);

            // The log hook runs first, then the success event. If either one throws, control moves
            // to the catch block, so the error event can fire after a response has already been
            // received.
            AfterUserGetOauth2ApplicationDefaultImplementation(apiResponseLocalVar, page, limit);

            Events.ExecuteOnUserGetOauth2Application(apiResponseLocalVar);

            // A 429 status does not throw. The response is still returned to the caller, but every
            // credential used for this request is first told to begin rate limiting.
            if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
            {
                foreach(Client.TokenBase tokenLocalVar in tokenBaseLocalVars)
                    tokenLocalVar.BeginRateLimit();
            }

            return apiResponseLocalVar;
        }
        catch(Exception e)
        {
            // The error hook receives both the route template and the builder's current path. When
            // the failure occurs early, the path is still the builder's default value and not the
            // endpoint's path.
            OnErrorUserGetOauth2ApplicationDefaultImplementation(e, "/user/applications/oauth2", uriBuilderLocalVar.Path, page, limit);
            Events.ExecuteOnErrorUserGetOauth2Application(e);
            // A bare throw rethrows the original exception with its stack trace, after the log
            // entry and the error event have already been produced.
            throw;
        }
    }

    /// <summary>
    /// This is the log hook for the runner registration token call. It takes no request parameters
    /// because that endpoint has none.
    /// </summary>
    private void AfterUserGetRunnerRegistrationTokenDefaultImplementation(IUserGetRunnerRegistrationTokenApiResponse apiResponseLocalVar)
    {
        // The elapsed time is computed from the response object's two timestamps, and the status
        // code and path are passed alongside it as log arguments.
        this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    
    }
    /// <summary>
    /// The template and resolved path arguments are accepted but not used; only the exception and a
    /// fixed message are logged, at error level.
    /// </summary>
    private void OnErrorUserGetRunnerRegistrationTokenDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IUserGetRunnerRegistrationTokenApiResponse?> UserGetRunnerRegistrationTokenOrDefaultAsync(CancellationToken cancellationToken = default)
    {
        // Any exception from the inner call, including cancellation, is swallowed here. By this
        // point the inner method has already logged it and raised its error event.
        try
        {
            return await UserGetRunnerRegistrationTokenAsync(cancellationToken).ConfigureAwait(false);
        } catch 
        {
            // A null result covers both a failed request and a cancelled one, so callers cannot
            // tell these apart without the Async variant.
            return null;
        }
    }/// <summary>
    /// Get user&#39;s own runner registration token
    ///
    /// Returns a runner registration token
    /// </summary>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IUserGetRunnerRegistrationTokenApiResponse"/></returns>
    public async Task<IUserGetRunnerRegistrationTokenApiResponse> UserGetRunnerRegistrationTokenAsync(CancellationToken cancellationToken = default)
    {
        // This follows the same request pipeline as the OAuth2 applications call, but the endpoint
        // takes no paging parameters.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {

            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            // The route is joined to a non-root base path in the same way, for example
            // /api/v1/user/actions/runners/registration-token.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/user/actions/runners/registration-token" : HttpClient.BaseAddress!.AbsolutePath + "/user/actions/runners/registration-token";

            // The collection starts empty and, with no request parameters, holds only whatever the
            // query-placed tokens add below.
            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

            List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

            // The same six credentials are fetched in the same order as in the other methods;
            // header tokens go on the request and query tokens go into the shared collection.
            Client.ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
            tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthorization);
            tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudo);
            tokenSudo.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccessToken);
            tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            Client.ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoQuery);
            tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            Client.ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenToken);
            tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            // The URI is assigned after the last query token has run, for the same reason as in
            // the other methods.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


            Client.BasicToken tokenBasic = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasic);

            tokenBasic.UseInHeader(httpRequestMessageLocalVar, string.Empty);
            

            // Unlike the other GET methods here, this one sets no Accept header before sending.
            httpRequestMessageLocalVar.Method = new HttpMethod("GET");

            DateTime requestedAtLocalVar = DateTime.UtcNow;
            using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
            string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

            // The response object receives the request, the reply, the body text, the route
            // template, the send time and the shared serializer options.
            UserGetRunnerRegistrationTokenApiResponse apiResponseLocalVar = new UserGetRunnerRegistrationTokenApiResponse(LoggerFactory.CreateLogger<UserGetRunnerRegistrationTokenApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/actions/runners/registration-token", requestedAtLocalVar, _jsonSerializerOptions);

            AfterUserGetRunnerRegistrationTokenDefaultImplementation(apiResponseLocalVar);

            Events.ExecuteOnUserGetRunnerRegistrationToken(apiResponseLocalVar);

            // On 429 the whole token list, including the basic token, is put into rate limiting,
            // and the response is still returned normally.
            if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
            {
                foreach(Client.TokenBase tokenLocalVar in tokenBaseLocalVars)
                    tokenLocalVar.BeginRateLimit();
            }

            return apiResponseLocalVar;
        }
        catch(Exception e)
        {
            // The resolved path passed to the error hook is empty of query values, because the
            // query is held in the builder's Query and not in its Path.
            OnErrorUserGetRunnerRegistrationTokenDefaultImplementation(e, "/user/actions/runners/registration-token", uriBuilderLocalVar.Path);
            Events.ExecuteOnErrorUserGetRunnerRegistrationToken(e);
            throw;
        }
    }

    /// <summary>
    /// The paging options are accepted for symmetry with the request method, but only the
    /// response's timing, status and path are logged.
    /// </summary>
    private void AfterUserGetStopWatchesDefaultImplementation(IUserGetStopWatchesApiResponse apiResponseLocalVar, Option<int> page, Option<int> limit)
    {
        this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    
    }
    /// <summary>
    /// Like the other error hooks, this one ignores every argument except the exception.
    /// </summary>
    private void OnErrorUserGetStopWatchesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<int> page, Option<int> limit)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IUserGetStopWatchesApiResponse?> UserGetStopWatchesOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
    {
        // The Option values are forwarded unchanged, so an unset page or limit stays unset in the
        // inner call.
        try
        {
            return await UserGetStopWatchesAsync(page, limit, cancellationToken).ConfigureAwait(false);
        } catch 
        {
            return null;
        }
    }/// <summary>
    /// List the stopwatches of the current user
    ///
    /// List the stopwatches of the current user
    /// </summary>
    /// <param name="page">Page number of results to return (1-based) (optional)</param>
    /// <param name="limit">Page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IUserGetStopWatchesApiResponse"/></returns>
    public async Task<IUserGetStopWatchesApiResponse> UserGetStopWatchesAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
    {
        // The stopwatch listing uses the same structure as the OAuth2 applications call, including
        // the optional paging query and the JSON Accept header.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {

            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/user/stopwatches" : HttpClient.BaseAddress!.AbsolutePath + "/user/stopwatches";

            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            // With page 3 and limit 50, the collection's ToString yields page=3&limit=50, which
            // becomes the builder's Query.
            if (page.IsSet)
            {
                parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value);
            }

            if (limit.IsSet)
            {
                parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value);
            }


            // This write happens before any token lookup, so a failure in a provider still leaves
            // the paging query visible on the builder.
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

            Client.ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
            tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthorization);
            tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudo);
            tokenSudo.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccessToken);
            tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            Client.ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoQuery);
            tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            Client.ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenToken);
            tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


            Client.BasicToken tokenBasic = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasic);

            tokenBasic.UseInHeader(httpRequestMessageLocalVar, string.Empty);
            

            // JSON is the only media type offered here, so SelectHeaderAccept's choice is limited
            // to that single value or null.
            string? httpHeaderAccept = Client.ClientUtils.SelectHeaderAccept(new string[]{ "application/json" });
            if (httpHeaderAccept != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAccept));

            httpRequestMessageLocalVar.Method = new HttpMethod("GET");

            DateTime requestedAtLocalVar = DateTime.UtcNow;
            using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
            string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

            // The response object is built from the route template /user/stopwatches, so the
            // logged path does not include the query string.
            UserGetStopWatchesApiResponse apiResponseLocalVar = new UserGetStopWatchesApiResponse(LoggerFactory.CreateLogger<UserGetStopWatchesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/stopwatches", requestedAtLocalVar, _jsonSerializerOptions);

            AfterUserGetStopWatchesDefaultImplementation(apiResponseLocalVar, page, limit);

            Events.ExecuteOnUserGetStopWatches(apiResponseLocalVar);

            // Every token in the list, whether it was placed in a header or in the query, is
            // switched into rate limiting.
            if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
            {
                foreach(Client.TokenBase tokenLocalVar in tokenBaseLocalVars)
                    tokenLocalVar.BeginRateLimit();
            }

            return apiResponseLocalVar;
        }
        catch(Exception e)
        {
            // The paging options are passed to the error hook even though it logs only the
            // exception.
            OnErrorUserGetStopWatchesDefaultImplementation(e, "/user/stopwatches", uriBuilderLocalVar.Path, page, limit);
            Events.ExecuteOnErrorUserGetStopWatches(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="username">username of the user</param>
    /// <exception cref="ArgumentNullException"><paramref name="username"/> is null.</exception>
    private void ValidateUserGetTokens(string username)
    {
        // Only null is rejected; an empty username passes this check and is substituted into the
        // path as an empty segment.
        if (username == null)
            throw new ArgumentNullException(nameof(username));
    }

    /// <summary>
    /// This log hook receives the username and paging options, but it writes only the timing,
    /// status and route template.
    /// </summary>
    private void AfterUserGetTokensDefaultImplementation(IUserGetTokensApiResponse apiResponseLocalVar, string username, Option<int> page, Option<int> limit)
    {
        this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    
    }
    /// <summary>
    /// The username and paging options reach this hook unchanged; only the exception is written to
    /// the log.
    /// </summary>
    private void OnErrorUserGetTokensDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, Option<int> page, Option<int> limit)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IUserGetTokensApiResponse?> UserGetTokensOrDefaultAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
    {
        // A null username throws ArgumentNullException inside the inner call, and that exception
        // is also turned into null here.
        try
        {
            return await UserGetTokensAsync(username, page, limit, cancellationToken).ConfigureAwait(false);
        } catch 
        {
            return null;
        }
    }/// <summary>
    /// List the authenticated user&#39;s access tokens
    ///
    /// 
    /// </summary>
    /// <param name="username">username of the user</param>
    /// <param name="page">Page number of results to return (1-based) (optional)</param>
    /// <param name="limit">Page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IUserGetTokensApiResponse"/></returns>
    public async Task<IUserGetTokensApiResponse> UserGetTokensAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
    {
        // The builder exists before validation runs, so the catch block can still read its Path
        // when the username check fails.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            // Validation runs inside the try block, so a null username goes through the error hook
            // and the error event before it is rethrown.
            ValidateUserGetTokens(username);

            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            // The template placeholder is written into the path literally at first and substituted
            // on the next line.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/users/{username}/tokens" : HttpClient.BaseAddress!.AbsolutePath + "/users/{username}/tokens";
            // The UriBuilder Path setter escapes the braces, so the placeholder is stored as
            // %7Busername%7D, and that is the text the replacement searches for. For example,
            // username alice gives /users/alice/tokens.
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

            // The username goes into the path, while page and limit go into this collection as
            // optional query values.
            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            if (page.IsSet)
            {
                parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value);
            }

            if (limit.IsSet)
            {
                parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value);
            }


            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

            Client.ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
            tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthorization);
            tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudo);
            tokenSudo.UseInHeader(httpRequestMessageLocalVar);
            Client.ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccessToken);
            tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            Client.ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoQuery);
            tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            Client.ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenToken);
            tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            // The request URI now combines the substituted username path with the paging values
            // and any query-placed token values.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


            Client.BasicToken tokenBasic = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasic);

            tokenBasic.UseInHeader(httpRequestMessageLocalVar, string.Empty);
            

            string? httpHeaderAccept = Client.ClientUtils.SelectHeaderAccept(new string[]{ "application/json" });
            if (httpHeaderAccept != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpHeaderAccept));

            httpRequestMessageLocalVar.Method = new HttpMethod("GET");

            DateTime requestedAtLocalVar = DateTime.UtcNow;
            using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
            string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

            // The response object gets the unsubstituted template /users/{username}/tokens, so log
            // entries group calls under one route and do not contain the username.
            UserGetTokensApiResponse apiResponseLocalVar = new UserGetTokensApiResponse(LoggerFactory.CreateLogger<UserGetTokensApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/tokens", requestedAtLocalVar, _jsonSerializerOptions);

            // The username is passed to the hook along with the paging values, although the hook
            // writes neither of them.
            AfterUserGetTokensDefaultImplementation(apiResponseLocalVar, username, page, limit);

            Events.ExecuteOnUserGetTokens(apiResponseLocalVar);

            // As in the other calls, a 429 reply puts every credential into rate limiting, and the
            // response is still returned to the caller.
            if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
            {
                foreach(Client.TokenBase tokenLocalVar in tokenBaseLocalVars)
                    tokenLocalVar.BeginRateLimit();
            }

            return apiResponseLocalVar;
        }
        catch(Exception e)
        {
            // Both the template and the resolved path are passed here; after a failed validation,
            // the resolved path is the builder's default and contains no username.
            OnErrorUserGetTokensDefaultImplementation(e, "/users/{username}/tokens", uriBuilderLocalVar.Path, username, page, limit);
            Events.ExecuteOnErrorUserGetTokens(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="username">username of the user</param>
    /// <exception cref="ArgumentNullException"><paramref name="username"/> is null.</exception>
    private void ValidateUserListActivityFeeds(string username)
    {
        // This null check is the only validation on the username; the optional filters and paging
        // values are not checked.
        if (username == null)
            throw new ArgumentNullException(nameof(username));
    }

    /// <summary>
    /// The hook receives every filter option, but, like the other After hooks, it logs only elapsed
    /// seconds, status and path.
    /// </summary>
    private void AfterUserListActivityFeedsDefaultImplementation(IUserListActivityFeedsApiResponse apiResponseLocalVar, string username, Option<bool> onlyPerformedBy, Option<DateTime> date, Option<int> page, Option<int> limit)
    {
        this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    
    }
    /// <summary>
    /// The filter and paging values are accepted for each request but are not logged; only the
    /// exception and a fixed message are written.
    /// </summary>
    private void OnErrorUserListActivityFeedsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, Option<bool> onlyPerformedBy, Option<DateTime> date, Option<int> page, Option<int> limit)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IUserListActivityFeedsApiResponse?> UserListActivityFeedsOrDefaultAsync(string username, Option<bool> onlyPerformedBy = default, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
    {
        // All five request arguments and the cancellation token are forwarded as they are, and any
        // exception from the call, including cancellation, ends in a null result.
        try
        {
            return await UserListActivityFeedsAsync(username, onlyPerformedBy, date, page, limit, cancellationToken).ConfigureAwait(false);
        } catch 
        {
            // Returning null here means the caller gets no exception, and has to check for null to
            // detect a failed call.
            return null;
        }
    }
}
