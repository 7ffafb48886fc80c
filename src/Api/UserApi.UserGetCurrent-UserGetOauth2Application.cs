/*
 * Sends authenticated GET requests for the current user, a user's heatmap, one hook and one OAuth2
 * application, and wraps each reply in a typed response object. The last region adds only a
 * null-on-failure wrapper around the OAuth2 application list call, plus its logging helpers. Each
 * full request method follows the same sequence: build the URI from HttpClient.BaseAddress and a
 * route template, substitute any path parameter, and attach six API-key tokens and one basic token
 * as headers or query entries. It then sets Accept and the GET method, sends, reads the body into
 * a string, builds the response, logs it, raises the matching Events callback, and marks all
 * gathered tokens rate limited on HTTP 429. Any failure goes through a per-endpoint error logger
 * and Events error callback and is then rethrown, and each OrDefault variant turns that rethrown
 * exception into a null result.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi
    {
        #region user GetCurrent 

        /// <summary>
        /// Get the authenticated user
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserGetCurrentApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IUserGetCurrentApiResponse> UserGetCurrentAsync(System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report its Path. If the
            // failure happens before Path is assigned, the path reported is the builder's default
            // of "/".
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Scheme, host and port are copied from HttpClient.BaseAddress, so BaseAddress
                    // must be set before calling; a null BaseAddress throws here, and that
                    // exception takes the catch path below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user" : HttpClient.BaseAddress.AbsolutePath + "/user";

                    // ParseQueryString on an empty string yields an empty, writable collection.
                    // Its ToString renders URL-encoded key=value pairs joined by &, which is what
                    // the query-string tokens below rely on.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Holds every token applied to this request, header and query alike, so that
                    // all of them can enter rate limiting together when the server answers 429.
                    var tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    {
                        // Tokens are fetched one at a time, in a fixed order, each receiving the
                        // cancellation token; the first three API-key tokens are written as
                        // request headers.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        // The last three API-key tokens go into the query string. UseInQuery
                        // writes into the shared collection, and Query is rebuilt from the whole
                        // collection after each token, so the builder always holds every query
                        // entry added so far.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // The URI is fixed only after all query-string tokens are in place; assigning
                    // it earlier would send the request without them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // The basic token only touches headers, so it can be added after
                        // RequestUri is set. It joins the same list, which brings the total to
                        // seven tokens subject to the 429 handling.
                        var tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    // The Accept header is added only when SelectHeaderAccept returns a value; a
                    // null result leaves the request without an Accept header rather than failing.
                    string httpHeaderAcceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                        if (httpHeaderAcceptLocalVar != null)
                            httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(httpHeaderAcceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Captured in UTC immediately before sending, so the duration logged later
                    // starts at the send. It is handed to the response object, which exposes it as
                    // RequestedAt.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // The response message is disposed when this block exits, so the body is read
                    // into a string first and the typed response is built from that string inside
                    // the block.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template is passed as the response's path; for this route it
                        // equals the expanded path, because there is no parameter. The class-wide
                        // serializer options are handed over for reading the body.
                        UserGetCurrentApiResponse apiResponseLocalVar = new UserGetCurrentApiResponse(LoggerFactory.CreateLogger<UserGetCurrentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging runs before the Events callback, so a response is logged even if
                        // a handler throws. Such a handler exception then takes the catch path and
                        // is rethrown to the caller.
                        AfterUserGetCurrentDefaultImplementation(apiResponseLocalVar);

                        Events.ExecuteOnUserGetCurrent(apiResponseLocalVar);

                        // A 429 reply is still returned normally rather than thrown, but first
                        // every token gathered above, all seven, is told to begin its rate limit.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // Reports the route template and whatever path the builder held when the failure
                // happened, then raises the error event. The bare throw rethrows the original
                // exception with its stack trace intact.
                OnErrorUserGetCurrentDefaultImplementation(exceptionLocalVar, "/user", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorUserGetCurrent(exceptionLocalVar);
                throw;
            }
        }
        #endregion user GetCurrent 

        #region user GetHeatmapData 

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="username"></param>
        private void ValidateUserGetHeatmapData(string username)
        {
            // Only null is rejected here; an empty username passes validation and is substituted
            // into the path unchanged.
            if (username == null)
                throw new System.ArgumentNullException(nameof(username));
        }
        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="username"></param>
        private void AfterUserGetHeatmapDataDefaultImplementation(IUserGetHeatmapDataApiResponse apiResponseLocalVar, string username)
        {
            // Logs the elapsed seconds (the response's DownloadedAt minus RequestedAt),
            // left-aligned in a nine-character field, followed by the status code and the stored
            // path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs an error that occurred while sending the request
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="username"></param>
        private void OnErrorUserGetHeatmapDataDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username)
        {
            // Writes the exception at error level with a fixed message, then returns so the caller
            // can raise the error event and rethrow.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a user&#39;s heatmap
        /// </summary>
        /// <param name="username">username of user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserGetHeatmapDataApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IUserGetHeatmapDataApiResponse?> UserGetHeatmapDataOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default)
        {
            // Every exception from the full call is swallowed here and turned into a null result,
            // including ArgumentNullException for a null username and cancellation. By then the
            // full call has already logged it and raised its error event.
            try
            {
                return await UserGetHeatmapDataAsync(username, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// Get a user&#39;s heatmap
        /// </summary>
        /// <param name="username">username of user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserGetHeatmapDataApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IUserGetHeatmapDataApiResponse> UserGetHeatmapDataAsync(string username, System.Threading.CancellationToken cancellationToken = default)
        {
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Validation runs inside the try, so a null username is logged through the error
                // path with the builder's default path "/" before the ArgumentNullException
                // reaches the caller.
                ValidateUserGetHeatmapData(username);
                
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The template is stored with its placeholder still in braces; the next line
                    // substitutes it.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/users/{username}/heatmap" : HttpClient.BaseAddress.AbsolutePath + "/users/{username}/heatmap";
                    // Setting UriBuilder.Path escapes the braces, so the placeholder reads back as
                    // %7Busername%7D rather than {username}. That escaped form is what must be
                    // matched and replaced with Uri.EscapeDataString of the username.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Gathers the seven tokens used below so a 429 reply can rate limit all of
                    // them at once.
                    var tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    {
                        // Same token order as the current-user request: three API-key headers
                        // first, then three query-string keys.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        // The query is re-serialised after each query token, so the builder's
                        // Query always reflects every entry added so far.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // Assigned only after the path substitution and all query tokens, so the sent
                    // URI carries both.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // Header-only, so adding it after the URI is fixed loses nothing.
                        var tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    string httpHeaderAcceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                        if (httpHeaderAcceptLocalVar != null)
                            httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(httpHeaderAcceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Taken just before the send, so the logged duration starts when the request
                    // goes out.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // The body is read into a string inside this block because the response
                    // message is disposed when it exits.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template "/users/{username}/heatmap" is stored as the path, not the
                        // expanded one, so every username logs and reports under the same route.
                        UserGetHeatmapDataApiResponse apiResponseLocalVar = new UserGetHeatmapDataApiResponse(LoggerFactory.CreateLogger<UserGetHeatmapDataApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/heatmap", requestedAtLocalVar, _jsonSerializerOptions);
                        // Runs before the event so the response is logged even if an event handler
                        // throws.
                        AfterUserGetHeatmapDataDefaultImplementation(apiResponseLocalVar, username);

                        Events.ExecuteOnUserGetHeatmapData(apiResponseLocalVar);

                        // A throttled reply is returned, not thrown; all gathered tokens begin
                        // rate limiting first.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // Passes the template, the builder's path at failure time and the username, then
                // raises the error event and rethrows unchanged.
                OnErrorUserGetHeatmapDataDefaultImplementation(exceptionLocalVar, "/users/{username}/heatmap", uriBuilderLocalVar.Path, username);
                Events.ExecuteOnErrorUserGetHeatmapData(exceptionLocalVar);
                throw;
            }
        }
        #endregion user GetHeatmapData 

        #region user GetHook 

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="id"></param>
        private void AfterUserGetHookDefaultImplementation(IUserGetHookApiResponse apiResponseLocalVar, long id)
        {
            // Writes elapsed seconds, status code and route template for a completed hook request.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs an error that occurred while sending the request
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="id"></param>
        private void OnErrorUserGetHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            // Logs the exception at error level; the caller raises the event and rethrows
            // afterwards.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a hook
        /// </summary>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserGetHookApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IUserGetHookApiResponse?> UserGetHookOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Turns any exception from the full call, cancellation included, into a null result
            // after that call has already logged it and raised its event.
            try
            {
                return await UserGetHookAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// Get a hook
        /// </summary>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserGetHookApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IUserGetHookApiResponse> UserGetHookAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so its Path is available to the error logger; it is "/" if the
            // failure comes before the path is set.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/hooks/{id}" : HttpClient.BaseAddress.AbsolutePath + "/user/hooks/{id}";
                    // The id is formatted with ToString and data-escaped. The replacement looks
                    // for %7Bid%7D because the Path setter escaped the braces; digits and a
                    // leading minus sign pass through unchanged, so id -5 gives "/user/hooks/-5".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    var tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    {
                        // Three API-key tokens go into headers in a fixed order, each fetched with
                        // the caller's cancellation token.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        // Three further API-key tokens are written to the shared query collection,
                        // which is re-serialised into the builder's Query after each one.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // Fixing the URI here captures the substituted id and every query token.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // The basic token goes into the headers and is listed for rate limiting
                        // with the other six.
                        var tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    string httpHeaderAcceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                        if (httpHeaderAcceptLocalVar != null)
                            httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(httpHeaderAcceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // UTC start time handed to the response object, which later yields the logged
                    // duration.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The body string, both messages, the route template and the shared
                        // serializer options go into the typed response, all before the using
                        // blocks dispose the messages.
                        UserGetHookApiResponse apiResponseLocalVar = new UserGetHookApiResponse(LoggerFactory.CreateLogger<UserGetHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterUserGetHookDefaultImplementation(apiResponseLocalVar, id);

                        Events.ExecuteOnUserGetHook(apiResponseLocalVar);

                        // On 429 each of the seven gathered tokens begins rate limiting, and the
                        // response is still returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // The id is passed to the error logger along with the template and current path,
                // then the error event fires and the exception is rethrown as is.
                OnErrorUserGetHookDefaultImplementation(exceptionLocalVar, "/user/hooks/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorUserGetHook(exceptionLocalVar);
                throw;
            }
        }
        #endregion user GetHook 

        #region user GetOAuth2Application 

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="id"></param>
        private void AfterUserGetOAuth2ApplicationDefaultImplementation(IUserGetOAuth2ApplicationApiResponse apiResponseLocalVar, long id)
        {
            // Logs duration, status and route template once an OAuth2 application response has
            // been built.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs an error that occurred while sending the request
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="id"></param>
        private void OnErrorUserGetOAuth2ApplicationDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            // Error-level log of the exception with a fixed message; event raising and rethrow are
            // left to the caller.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get an OAuth2 Application
        /// </summary>
        /// <param name="id">id of token to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserGetOAuth2ApplicationApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IUserGetOAuth2ApplicationApiResponse?> UserGetOAuth2ApplicationOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Swallows every exception from the full call and returns null; logging and the error
            // event have already happened inside that call.
            try
            {
                return await UserGetOAuth2ApplicationAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// Get an OAuth2 Application
        /// </summary>
        /// <param name="id">id of token to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserGetOAuth2ApplicationApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IUserGetOAuth2ApplicationApiResponse> UserGetOAuth2ApplicationAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Lives outside the try so a failure at any point can still report its path.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base path such as /api yields "/api/user/applications/oauth2/{id}", while
                    // a root base yields the route as written.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/applications/oauth2/{id}" : HttpClient.BaseAddress.AbsolutePath + "/user/applications/oauth2/{id}";
                    // Replaces the escaped %7Bid%7D form left by the Path setter with the escaped
                    // id; for id 7 the path ends in "/oauth2/7".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    var tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    {
                        // Header tokens come first, in the same order as every other request here.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        // Query tokens follow, with Query rebuilt from the whole collection after
                        // each so no earlier entry is lost.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // Set only once the id and all query entries are in the builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // Added after the URI because it only writes headers; it is the seventh
                        // token in the list.
                        var tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                            tokenBaseLocalVars.Add(tokenLocalVar);
                            tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    string httpHeaderAcceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                        if (httpHeaderAcceptLocalVar != null)
                            httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(httpHeaderAcceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Start time for the logged duration, taken in UTC just before the send.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built inside the inner using so the response message is still undisposed
                        // when the body string and headers are handed over.
                        UserGetOAuth2ApplicationApiResponse apiResponseLocalVar = new UserGetOAuth2ApplicationApiResponse(LoggerFactory.CreateLogger<UserGetOAuth2ApplicationApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/applications/oauth2/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging comes before the event so a handler exception cannot prevent the
                        // log line.
                        AfterUserGetOAuth2ApplicationDefaultImplementation(apiResponseLocalVar, id);

                        Events.ExecuteOnUserGetOAuth2Application(apiResponseLocalVar);

                        // A 429 reply puts every token used on this request into rate limiting and
                        // is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // Reports the template, the current path and the id, raises the error event, then
                // rethrows the original exception.
                OnErrorUserGetOAuth2ApplicationDefaultImplementation(exceptionLocalVar, "/user/applications/oauth2/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorUserGetOAuth2Application(exceptionLocalVar);
                throw;
            }
        }
        #endregion user GetOAuth2Application 

        #region user GetOauth2Application 

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterUserGetOauth2ApplicationDefaultImplementation(IUserGetOauth2ApplicationApiResponse apiResponseLocalVar, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            // Logs duration, status and path for the OAuth2 application list response; the page
            // and limit options are received alongside.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs an error that occurred while sending the request
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorUserGetOauth2ApplicationDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            // Writes the exception at error level with a fixed message, leaving the error event
            // and rethrow to the caller.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the authenticated user&#39;s oauth2 applications
        /// </summary>
        /// <param name="page">Page number of results to return (1-based)</param>
        /// <param name="limit">Page size of results, maximum page size is 50</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserGetOauth2ApplicationApiResponse</returns>
        public async System.Threading.Tasks.Task<Mivaza.Net.Api.IUserGetOauth2ApplicationApiResponse?> UserGetOauth2ApplicationOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Forwards page and limit unchanged, so an option left at its default stays unset for
            // the full call.
            try
            {
                // Any exception from the full list call, including cancellation, ends here and
                // yields null instead of propagating.
                return await UserGetOauth2ApplicationAsync(page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return default;
            }
        }
        #endregion user GetOauth2Application 
    }
}
