/*
 * Sends GET requests for user data (activity feeds, blocked users, email addresses, followers,
 * following) and returns typed response wrappers. A request method runs a Validate method for a
 * required username, joins HttpClient.BaseAddress with a path template and fills the placeholder,
 * then adds each set Option value to the query. It then applies key tokens from ApiKeyProvider as
 * headers or query values and a basic token from BasicTokenProvider as a header, and sends. The
 * body is read into a string and wrapped, logged by a private after-hook, and passed to Events; on
 * HTTP 429 each token used is put into rate limiting. Failures go to a private error hook and an
 * Events error callback and are rethrown, and the OrDefault methods turn any such exception into
 * null.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi
    {
        /// <summary>
        /// Get a user&#x27;s activity feeds
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="onlyPerformedBy">Only return feeds by this user (optional)</param>
        /// <param name="date">the date of the feeds to request (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListActivityFeedsApiResponse</returns>
        public async Task<IUserListActivityFeedsApiResponse> UserListActivityFeedsAsync(string username, Option<bool> onlyPerformedBy = default, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Created before the try so the catch block can report its Path to the error hook; if
            // a failure happens before the path is assigned, the error hook receives the default
            // path of a fresh UriBuilder.
            var uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Runs before any URL or token work but inside the try, so a rejected username
                // still passes through the error hook, the error event and the rethrow below.
                ValidateUserListActivityFeeds(username);

                // The request message is disposed when this block ends, after the response has
                // been read and wrapped, so every use of it must stay inside the block.
                using (var httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Scheme, host and port are copied one by one from HttpClient.BaseAddress; if
                    // BaseAddress is null these reads throw a NullReferenceException, which the
                    // catch below logs and rethrows.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base path of exactly "/" is dropped so the result does not start with two
                    // slashes; otherwise the template is appended, e.g. base path /api/v1 gives
                    // /api/v1/users/{username}/activities/feeds.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/users/{username}/activities/feeds" : HttpClient.BaseAddress.AbsolutePath + "/users/{username}/activities/feeds";
                    // The UriBuilder Path setter escapes the braces, so the placeholder is
                    // searched for in its escaped form; the username is percent-escaped first,
                    // e.g. "a b" becomes a%20b, giving /users/a%20b/activities/feeds.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString((username)));
                    // Starts an empty name-value collection whose ToString yields a URL-encoded
                    // query string; optional values and query tokens are written into it, and it
                    // is re-serialized into the builder after each change.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Each optional value is written only when its Option is set, so an unset
                    // value is left out of the URL entirely instead of being sent as a default.
                    if (onlyPerformedBy.IsSet)
                        parseQueryStringLocalVar["only-performed-by"] = Mivaza.Net.Client.ClientUtils.ParameterToString(onlyPerformedBy.Value);
                    if (date.IsSet)
                        parseQueryStringLocalVar["date"] = Mivaza.Net.Client.ClientUtils.ParameterToString(date.Value);
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value);
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value);

                    // Serializes the optional values before any token is applied, because the
                    // query tokens below receive both this builder and this same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Collects each token used for this request so that the 429 branch below can
                    // start rate limiting on all of them.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    // Header tokens are fetched and applied in a fixed order, X-MIVAZA-OTP,
                    // Authorization, Sudo; each await observes the cancellation token, and a
                    // cancellation here reaches the catch like any other failure.
                    var tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    // Query tokens receive the request, the builder and the shared collection; the
                    // Query property is reassigned after each one so whatever it added to the
                    // collection reaches the URI.
                    var tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                    tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarsudo);
                    tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVartoken);
                    tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed only now, after all query tokens have been applied;
                    // anything written to the collection after this line would not be sent.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                   // The basic token comes from a separate provider and is applied as a header, so
                   // it can follow the point where RequestUri is set.
                   var tokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasicToken);
                    tokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // The endpoint offers a single response media type; the helper picks the
                    // Accept value from this list.
                    var acceptLocalVars = new String[] { 
                        "application/json"
                    };

                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    // If the helper returns null, no Accept header is added and the request goes
                    // out without one.
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // Equivalent to HttpMethod.Get; all the request methods here issue GET.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");
                    // Taken in UTC just before sending; the wrapper stores it, and the after-hook
                    // subtracts it from DownloadedAt to log elapsed seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // HttpClient.SendAsync does not throw for error status codes, so a 4xx or 5xx
                    // answer is wrapped and returned; transport failures, timeouts and
                    // cancellation go to the catch.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string while the response is still
                        // undisposed; the wrapper is built from this string together with the
                        // response message.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the path template with its placeholder, not the
                        // filled path, plus both messages, the request time and the shared
                        // serializer options.
                        var apiResponseLocalVar = new UserListActivityFeedsApiResponse(LoggerFactory.CreateLogger<UserListActivityFeedsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/activities/feeds", requestedAtLocalVar, _jsonSerializerOptions);

                        // The after-hook runs before the event, so logging precedes any subscriber
                        // code; it is also given the original arguments.
                        AfterUserListActivityFeedsDefaultImplementation(apiResponseLocalVar, username, onlyPerformedBy, date, page, limit);

                        // Subscribers are notified of every response that arrives, including error
                        // statuses, before the rate-limit check.
                        Events.ExecuteOnUserListActivityFeeds(apiResponseLocalVar);

                        // On HTTP 429 each collected token, header, query and basic alike, has
                        // BeginRateLimit called; the same response is still returned to the
                        // caller, with no retry and no exception.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenLocalVar in tokenBaseLocalVars)
                            {
                                tokenLocalVar.BeginRateLimit();
                            }
                            return apiResponseLocalVar;
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Reports both the template and the builder's current path, which contains the
                // escaped username only if the failure came after it was substituted.
                OnErrorUserListActivityFeedsDefaultImplementation(exceptionLocalVar, "/users/{username}/activities/feeds", uriBuilderLocalVar.Path, username, onlyPerformedBy, date, page, limit);
                Events.ExecuteOnErrorUserListActivityFeeds(exceptionLocalVar);
                // A bare throw rethrows the original exception with its stack trace intact; the
                // OrDefault methods catch it there and return null.
                throw;
            }
        }

        /// <summary>
        /// Logs one information line for a finished blocks request, built from the seconds between
        /// RequestedAt and DownloadedAt (e.g. 0.25 for a quarter second), left-aligned in a
        /// nine-character field, and the status code and path.
        /// </summary>
        private void AfterUserListBlocksDefaultImplementation(IUserListBlocksApiResponse apiResponseLocalVar, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode,apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception at error level with a fixed message and returns normally, leaving the
        /// caller to raise the error event and rethrow.
        /// </summary>
        private void OnErrorUserListBlocksDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the users that you have blocked
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListBlocksApiResponse</returns>
        public async Task<IUserListBlocksApiResponse> UserListBlocksOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Any exception from UserListBlocksAsync, including transport errors and cancellation,
            // is caught here; the inner method has already logged it and raised the error event
            // before this point.
            try
            {
                return await UserListBlocksAsync( page, limit,  cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Null is the only failure signal; a 429 or any other error status still produces
                // a non-null response, so callers must check both.
                return null;
            }
        }

        /// <summary>
        /// List the users that you have blocked
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListBlocksApiResponse</returns>
        public async Task<IUserListBlocksApiResponse> UserListBlocksAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Same request pipeline as UserListActivityFeedsAsync but with a fixed path, so there
            // is no validation step and no placeholder to substitute.
            var uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                using (var httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/blocks" : HttpClient.BaseAddress.AbsolutePath + "/user/blocks";
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // page and limit are the only caller-supplied query values; when neither is
                    // set the query holds only what the query tokens add.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value);
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value);

                    // Written before the query tokens run, so the collection they receive already
                    // holds page and limit.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Tokens are fetched in the same order and positions as for the activity feeds
                    // request, so the 429 branch puts the same six tokens into rate limiting.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    var tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                    // UseInQuery may add to the shared collection; the next Query assignment
                    // rebuilds the string from the whole collection, so page and limit stay in
                    // place.
                    tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarsudo);
                    tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVartoken);
                    tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // From here on the URI does not change; the basic token below only touches
                    // headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                   var tokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasicToken);
                    tokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    var acceptLocalVars = new String[] { 
                        "application/json"
                    };

                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");
                    // Captured just before SendAsync, so the duration logged by the after-hook
                    // starts at the send.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block ends, after the wrapper has
                    // been built and the after-hook and event have run.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Like the other wrappers, this one receives the fixed path as its
                        // template and the shared serializer options.
                        var apiResponseLocalVar = new UserListBlocksApiResponse(LoggerFactory.CreateLogger<UserListBlocksApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/blocks", requestedAtLocalVar, _jsonSerializerOptions);

                        // Runs the blocks after-hook defined above before subscribers are
                        // notified.
                        AfterUserListBlocksDefaultImplementation(apiResponseLocalVar, page, limit);

                        Events.ExecuteOnUserListBlocks(apiResponseLocalVar);

                        // HTTP 429 starts rate limiting on each of the seven collected tokens; the
                        // response is returned either way.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenLocalVar in tokenBaseLocalVars)
                            {
                                tokenLocalVar.BeginRateLimit();
                            }
                            return apiResponseLocalVar;
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Reached by any failure inside the try, such as a null BaseAddress or a canceled
                // token; logging happens before the event, then the exception is rethrown.
                OnErrorUserListBlocksDefaultImplementation(exceptionLocalVar, "/user/blocks", uriBuilderLocalVar.Path, page, limit);
                Events.ExecuteOnErrorUserListBlocks(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Same elapsed-seconds log line as the other after-hooks; this endpoint takes no
        /// arguments, so only the response is passed in.
        /// </summary>
        private void AfterUserListEmailsDefaultImplementation(IUserListEmailsApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode,apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Only logs; the rethrow in UserListEmailsAsync is what propagates the failure.
        /// </summary>
        private void OnErrorUserListEmailsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List all of the user&#x27;s email addresses
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListEmailsApiResponse</returns>
        public async Task<IUserListEmailsApiResponse> UserListEmailsOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Returns null instead of throwing; logging and the error event have already happened
            // inside UserListEmailsAsync by the time null is returned.
            try
            {
                return await UserListEmailsAsync( cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// List all of the user&#x27;s email addresses
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListEmailsApiResponse</returns>
        public async Task<IUserListEmailsApiResponse> UserListEmailsAsync(CancellationToken cancellationToken = default)
        {
            // This request takes no caller arguments, so there is no validation and no optional
            // query value.
            var uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                using (var httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The path is fixed: /user/emails under a root base address, or appended to
                    // any other base path.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/emails" : HttpClient.BaseAddress.AbsolutePath + "/user/emails";
                    // The collection starts empty and the Query property is first assigned only
                    // after the first query token, so the query string comes from tokens alone.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);


                    // The header and query tokens match the other requests here, name for name and
                    // in the same order.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    var tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                    // The builder's query is rebuilt after each query token so every token's
                    // additions are kept.
                    tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarsudo);
                    tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVartoken);
                    tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed once all three query tokens have had their turn.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                   // Applied after the URI is set because it only writes a header.
                   var tokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasicToken);
                    tokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    var acceptLocalVars = new String[] { 
                        "application/json"
                    };

                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");
                    // Start time for the logged duration, taken just before the send.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // As with the other requests, only transport failures or cancellation throw
                    // here; error statuses come back as a response.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The body string and the fixed path /user/emails go into the wrapper
                        // together with both messages.
                        var apiResponseLocalVar = new UserListEmailsApiResponse(LoggerFactory.CreateLogger<UserListEmailsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/emails", requestedAtLocalVar, _jsonSerializerOptions);

                        // The emails after-hook logs the elapsed seconds before subscribers see
                        // the response.
                        AfterUserListEmailsDefaultImplementation(apiResponseLocalVar);

                        Events.ExecuteOnUserListEmails(apiResponseLocalVar);

                        // A 429 begins rate limiting on each collected token; the response is
                        // returned in both branches.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenLocalVar in tokenBaseLocalVars)
                            {
                                tokenLocalVar.BeginRateLimit();
                            }
                            return apiResponseLocalVar;
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Only the template and the current builder path are reported, since there are no
                // arguments to pass.
                OnErrorUserListEmailsDefaultImplementation(exceptionLocalVar, "/user/emails", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorUserListEmails(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Rejects only a null username, with ArgumentNullException; an empty string passes and,
        /// under a root base address, yields the path /users//followers.
        /// </summary>
        private void ValidateUserListFollowers(string username)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));

        }

        /// <summary>
        /// Logs elapsed seconds and status for a followers request; username, page and limit are
        /// passed in alongside the response.
        /// </summary>
        private void AfterUserListFollowersDefaultImplementation(IUserListFollowersApiResponse apiResponseLocalVar, string username, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode,apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with the fixed error message; the caller then raises the error event
        /// and rethrows.
        /// </summary>
        private void OnErrorUserListFollowersDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the given user&#x27;s followers
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListFollowersApiResponse</returns>
        public async Task<IUserListFollowersApiResponse> UserListFollowersOrDefaultAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Null is returned for every exception, including ArgumentNullException for a null
            // username, so a null result does not say which failure occurred.
            try
            {
                return await UserListFollowersAsync(username,  page, limit,  cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// List the given user&#x27;s followers
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListFollowersApiResponse</returns>
        public async Task<IUserListFollowersApiResponse> UserListFollowersAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch can report the path reached before a failure.
            var uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Validation is inside the try, so a null username is logged through the error
                // hook and raised as an error event before it is rethrown.
                ValidateUserListFollowers(username);

                using (var httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base path of "/" is replaced by the template; any other base path is
                    // prefixed to it.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/users/{username}/followers" : HttpClient.BaseAddress.AbsolutePath + "/users/{username}/followers";
                    // The Path setter stores {username} escaped as %7Busername%7D, which is the
                    // form Replace looks for; the escaped username is substituted.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString((username)));
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Only set Options become query parameters; e.g. page set to 2 with limit
                    // unset gives page=2 and no limit.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value);
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value);

                    // Serialized before the query tokens run, because they share this collection
                    // and builder.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Holds each token so a 429 can start rate limiting on all of them.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    var tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    var tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                    // The Query reassignments after each query token keep the builder in step with
                    // the shared collection.
                    tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarsudo);
                    tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVartoken);
                    tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after the last query token.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                   // Basic token fetched last and applied only as a header.
                   var tokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarBasicToken);
                    tokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    var acceptLocalVars = new String[] { 
                        "application/json"
                    };

                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");
                    // Request start time, read by the after-hook to compute the logged duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // A non-success status does not throw here; it is wrapped and returned like a
                    // success.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the template /users/{username}/followers; the filled
                        // path is available only through the request message's URI.
                        var apiResponseLocalVar = new UserListFollowersApiResponse(LoggerFactory.CreateLogger<UserListFollowersApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/followers", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging through the followers after-hook comes before the event.
                        AfterUserListFollowersDefaultImplementation(apiResponseLocalVar, username, page, limit);

                        Events.ExecuteOnUserListFollowers(apiResponseLocalVar);

                        // On 429, rate limiting begins on each token used; the caller still
                        // receives the response.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenLocalVar in tokenBaseLocalVars)
                            {
                                tokenLocalVar.BeginRateLimit();
                            }
                            return apiResponseLocalVar;
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Passes the original arguments with the template and the builder's path so the
                // error hook has the full call context.
                OnErrorUserListFollowersDefaultImplementation(exceptionLocalVar, "/users/{username}/followers", uriBuilderLocalVar.Path, username, page, limit);
                Events.ExecuteOnErrorUserListFollowers(exceptionLocalVar);
                // Rethrown unchanged so the caller, or the OrDefault wrapper, sees the original
                // exception.
                throw;
            }
        }

        /// <summary>
        /// Same check as for followers: only null is rejected, so empty or whitespace usernames go
        /// on to the request.
        /// </summary>
        private void ValidateUserListFollowing(string username)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));

        }

        /// <summary>
        /// Same elapsed-seconds log line as the other after-hooks, here for a following request.
        /// </summary>
        private void AfterUserListFollowingDefaultImplementation(IUserListFollowingApiResponse apiResponseLocalVar, string username, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode,apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception at error level with the shared fixed message.
        /// </summary>
        private void OnErrorUserListFollowingDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the users that the given user is following
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserListFollowingApiResponse</returns>
        public async Task<IUserListFollowingApiResponse> UserListFollowingOrDefaultAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Calls UserListFollowingAsync with the same arguments and turns any exception it
            // throws into a null result.
            try
            {
                return await UserListFollowingAsync(username,  page, limit,  cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Null here covers every failure, including a null username and cancellation;
                // callers cannot tell them apart from the result.
                return null;
            }
        }
    }
}
