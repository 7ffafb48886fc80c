/*
 * Sends four HTTP calls for the user endpoints: a GET that lists the caller's tracked times, and
 * DELETE calls that remove an access token, the avatar and email addresses. Each call has a
 * throwing Async method and an OrDefault wrapper that turns any exception into null. The Async
 * method builds the URI from HttpClient.BaseAddress, attaches the same credentials in the same
 * order, sends the request and wraps the reply in an endpoint-specific response object. It then
 * logs the timing, raises the success event and marks every credential used as rate-limited on a
 * 429 reply. On failure it logs, raises the error event and rethrows. The shared pieces are the
 * HttpClient, the two token providers, the logger factory, the event hub and the JSON options.
 */
#nullable enable

#pragma warning disable CS0618 // Type or member is obsolete

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi
    {
        /// <summary>
        /// Logs the time spent processing the request, as well as the status code and URI of the request.
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="since">Only show times updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show times updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        private void AfterUserCurrentTrackedTimesDefaultImplementation(IUserCurrentTrackedTimesApiResponse apiResponseLocalVar, Option<int> page, Option<int> limit, Option<DateTime> since, Option<DateTime> before)
        {
            // Logs the request duration as DownloadedAt minus RequestedAt, both read from the
            // response object, in seconds and left-aligned in nine characters. For example, 0.25
            // seconds prints as "0.25" followed by padding, then the status code and the path
            // template. The query arguments are accepted but not logged.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response.
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="since">Only show times updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show times updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        private void OnErrorUserCurrentTrackedTimesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<int> page, Option<int> limit, Option<DateTime> since, Option<DateTime> before)
        {
            // Only the exception and a fixed message are logged. The path template, resolved path
            // and query arguments are passed in but not written out.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the authenticated user&#x27;s tracked times in all repositories Shows all tracked times of the authenticated user in all repositories 
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="since">Only show times updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show times updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IUserCurrentTrackedTimesApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserCurrentTrackedTimesApiResponse?> UserCurrentTrackedTimesOrDefaultAsync(Option<int> page = default, Option<int> limit = default, Option<DateTime> since = default, Option<DateTime> before = default, CancellationToken cancellationToken = default)
        {
            // Because UserCurrentTrackedTimesAsync has already logged and raised its error event
            // before rethrowing, callers of this wrapper still get those side effects. They only
            // lose the exception itself.
            try
            {
                return await UserCurrentTrackedTimesAsync(page, limit, since, before, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception type is caught here, including cancellation, so a cancelled or
                // failed call and an unreachable server all look the same to the caller: a null
                // result.
                return null;
            }
        }

        /// <summary>
        /// List the authenticated user&#x27;s tracked times in all repositories Shows all tracked times of the authenticated user in all repositories 
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="since">Only show times updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show times updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IUserCurrentTrackedTimesApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserCurrentTrackedTimesApiResponse?> UserCurrentTrackedTimesAsync(Option<int> page = default, Option<int> limit = default, Option<DateTime> since = default, Option<DateTime> before = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can report whatever path had been built
            // when the failure happened. If the failure came before the path was set, the builder
            // still holds its default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // Every step, including the null-forgiving BaseAddress reads, runs inside this try. A
            // missing BaseAddress therefore surfaces as an exception that is logged and reported
            // through the error event before it is rethrown.
            try
            {
                // The request message is disposed when this block exits, so the response object
                // built below must not rely on the request staying usable after the method
                // returns.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from BaseAddress. Any base path is
                    // handled separately on the next step, and any query string on BaseAddress is
                    // not carried over.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // A base of just "/" would give a double slash if concatenated, so the route
                    // is used alone. Otherwise the base path is prefixed. For example, a base path
                    // of "/api/v1" yields "/api/v1/user/times".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/user/times" : HttpClient.BaseAddress.AbsolutePath + "/user/times";

                    // An empty parse result is a writable name/value collection whose ToString
                    // produces a URL-encoded query string. The access tokens below write into the
                    // same collection, so it accumulates both the filter parameters and any
                    // query-string credentials.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);
                    // Option.IsSet separates an omitted argument from an explicit value. An unset
                    // page is left out of the query entirely, while an explicitly set 0 is still
                    // sent.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The same "o" format argument is passed to ClientUtils for every query value,
                    // both integers and DateTime, so how each type is rendered depends on
                    // ClientUtils.
                    if (since.IsSet)
                        parseQueryStringLocalVar["since"] = ClientUtils.ParameterToString(since.Value, "o");

                    if (before.IsSet)
                        parseQueryStringLocalVar["before"] = ClientUtils.ParameterToString(before.Value, "o");


                    // Writes the filter parameters into the builder before any token is applied.
                    // Each query token step below rewrites Query again from the same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Collects every credential attached to this request. On a 429 reply, all of
                    // them are put into rate limiting together, regardless of which one the server
                    // counted.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each provider lookup can be cancelled through cancellationToken, and it is
                    // awaited before the request is sent. Slow token retrieval therefore delays
                    // the whole call and is not counted in the logged duration.
                    ApiKeyToken tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP);
                    tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    // Header credentials are attached directly to the request message, so their
                    // order relative to the query tokens does not affect the URI.
                    ApiKeyToken tokenLocalVariableAuthorizationAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAuthorizationAuthorization);
                    tokenLocalVariableAuthorizationAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    // "Sudo" here and "sudo" further down are separate provider lookups. The first
                    // is applied as a header and the second as a query parameter.
                    ApiKeyToken tokenLocalVariableSudoSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableSudoSudo);
                    tokenLocalVariableSudoSudo.UseInHeader(httpRequestMessageLocalVar);

                    // UseInQuery receives the shared collection and the builder. The Query
                    // reassignment after it copies the collection back into the builder, so the
                    // token value ends up in the final URI.
                    ApiKeyToken tokenLocalVariableAccess_tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAccess_tokenAccess_token);
                    tokenLocalVariableAccess_tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // This reassignment must follow each UseInQuery call. If it were dropped, a
                    // token added to the collection would be missing from the URI unless
                    // UseInQuery itself updated the builder.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Same pattern as the access token above: fetch the key, record it for rate
                    // limiting, add it to the query collection, then resync the builder's Query.
                    ApiKeyToken tokenLocalVariablesudosudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariablesudosudo);
                    tokenLocalVariablesudosudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // This is the last query credential. All query contributions must be in place
                    // before RequestUri is taken from the builder on the next step.
                    ApiKeyToken tokenLocalVariabletokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariabletokentoken);
                    tokenLocalVariabletokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // UriBuilder.Uri captures a snapshot of the builder. Any later change to the
                    // builder or the collection would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The Basic credential is looked up under an empty name and goes into a
                    // header, which is why it can come after RequestUri is fixed.
                    BasicToken tokenLocalVariableBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableBasic);
                    tokenLocalVariableBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // SelectHeaderAccept picks from the single JSON type offered. The Accept
                    // header is only added when that selection is not null. The DELETE calls in
                    // this class set no Accept header.
                    String? acceptLocalVar = ClientUtils.SelectHeaderAccept(new String[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // The method is set last. Nothing before this point depends on it.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The timestamp is taken in UTC right before sending, so the logged duration
                    // covers the network exchange and not the URI building or token lookups.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block ends. Its body is therefore
                    // read into a string first and handed to the response object, which keeps no
                    // need for the live stream.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Reads the whole body into memory regardless of status code. Error
                        // replies are kept as text too, and interpreting the body is left to the
                        // response object.
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object receives the path template, not the resolved path,
                        // together with the request, the raw reply, the body text, the send
                        // timestamp and the shared JSON options. Its logger is created from the
                        // class's logger factory for this response type.
                        UserCurrentTrackedTimesApiResponse apiResponseLocalVar = new UserCurrentTrackedTimesApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<UserApi.UserCurrentTrackedTimesApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/user/times", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the event is raised. If the log call throws, the
                        // success event is skipped and the catch block treats it as a request
                        // failure.
                        AfterUserCurrentTrackedTimesDefaultImplementation(apiResponseLocalVar, page, limit, since, before);

                        // Subscribers see the response before any rate limiting starts. An
                        // exception thrown by a handler lands in the catch below, so the error
                        // event fires and the exception is rethrown.
                        Events.ExecuteOnUserCurrentTrackedTimes(apiResponseLocalVar);

                        // A 429 reply is still returned as a normal response and not thrown. The
                        // only extra effect is that every collected token begins its rate-limit
                        // period.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returned for any status code. Callers must check StatusCode themselves,
                        // because non-success replies do not raise exceptions here.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVariable)
            {
                // The error hook gets both the path template and whatever path the builder held at
                // failure time. It is called before the error event.
                OnErrorUserCurrentTrackedTimesDefaultImplementation(exceptionLocalVariable, "/user/times", uriBuilderLocalVar.Path, page, limit, since, before);
                Events.ExecuteOnErrorUserCurrentTrackedTimes(exceptionLocalVariable);
                // A bare throw keeps the original stack trace, so callers of the Async method see
                // the real failure point and not this catch block.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateUserDeleteAccessToken(string username, string token)
        {
            // Only null is rejected. An empty username or token passes validation and produces an
            // empty path segment after substitution.
            if (username == null)
                throw new ArgumentNullException(nameof(username));

            // Both checks run inside the caller's try block. An ArgumentNullException is therefore
            // logged and reported through the error event like any send failure, and the OrDefault
            // wrapper converts it to null.
            if (token == null)
                throw new ArgumentNullException(nameof(token));
        }

        /// <summary>
        /// Logs the time spent processing the request, as well as the status code and URI of the request.
        /// </summary>
        /// <param name="username">username of the user</param>
        /// <param name="token">token to be deleted</param>
        private void AfterUserDeleteAccessTokenDefaultImplementation(IUserDeleteAccessTokenApiResponse apiResponseLocalVar, string username, string token)
        {
            // Same timing line as the other endpoints. The username and token are accepted but
            // kept out of the log.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response.
        /// </summary>
        /// <param name="username">username of the user</param>
        /// <param name="token">token to be deleted</param>
        private void OnErrorUserDeleteAccessTokenDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, string token)
        {
            // Logs only the exception. The username and token passed in are not recorded.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete an access token Deletes an access token of the specified user. 
        /// </summary>
        /// <param name="username">username of the user</param>
        /// <param name="token">token to be deleted</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IUserDeleteAccessTokenApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserDeleteAccessTokenApiResponse?> UserDeleteAccessTokenOrDefaultAsync(string username, string token, CancellationToken cancellationToken = default)
        {
            // A null username or token also ends up as null here, because validation runs inside
            // the Async method's try and its exception is caught below.
            try
            {
                return await UserDeleteAccessTokenAsync(username, token, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception is swallowed, including validation and cancellation errors,
                // after the Async method has already logged it and raised its error event.
                return null;
            }
        }

        /// <summary>
        /// Delete an access token Deletes an access token of the specified user. 
        /// </summary>
        /// <param name="username">username of the user</param>
        /// <param name="token">token to be deleted</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IUserDeleteAccessTokenApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserDeleteAccessTokenApiResponse?> UserDeleteAccessTokenAsync(string username, string token, CancellationToken cancellationToken = default)
        {
            // Created before validation so the catch block can always read a path, even when
            // validation fails before any path is set.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation happens before any token lookup or network call, so a null argument
                // never triggers provider access or a request.
                ValidateUserDeleteAccessToken(username, token);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // The template keeps its braces at this point. Assigning Path to UriBuilder
                    // escapes them, so reading Path back yields %7B and %7D, which is what the
                    // replacements below search for.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/users/{username}/tokens/{token}" : HttpClient.BaseAddress.AbsolutePath + "/users/{username}/tokens/{token}";
                    // EscapeDataString encodes characters such as "/" and spaces, so a username
                    // like "a/b" stays one path segment as "a%2Fb" and does not create an extra
                    // level in the route.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));
                    // The token value is substituted the same way as the username. An escaped
                    // value that happened to contain the literal text %7Btoken%7D would be
                    // replaced again on this step.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btoken%7D", System.Uri.EscapeDataString(token.ToString()));

                    // No endpoint parameters go into the query here. The collection exists only so
                    // the query-string credentials below have somewhere to write.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);

                    // Same credential sequence as the tracked-times call: three header keys, three
                    // query keys with a Query resync after each, then Basic.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each awaited lookup honours cancellationToken. Cancelling here is caught by
                    // the outer catch, logged and rethrown.
                    ApiKeyToken tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP);
                    tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenLocalVariableAuthorizationAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAuthorizationAuthorization);
                    tokenLocalVariableAuthorizationAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenLocalVariableSudoSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableSudoSudo);
                    tokenLocalVariableSudoSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenLocalVariableAccess_tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAccess_tokenAccess_token);
                    tokenLocalVariableAccess_tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenLocalVariablesudosudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariablesudosudo);
                    tokenLocalVariablesudosudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenLocalVariabletokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariabletokentoken);
                    tokenLocalVariabletokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Must come after the last query token and its Query resync, or that
                    // credential would be missing from the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Basic credentials only touch headers, so adding them after RequestUri is
                    // fixed does not change the URI.
                    BasicToken tokenLocalVariableBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableBasic);
                    tokenLocalVariableBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // No Content and no Accept header are set for this call. The request carries
                    // only the path, the credentials and the method.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed after this block. The body text read below
                    // is what the response object keeps.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path template is stored with its placeholders unsubstituted, so logs
                        // and events built from Path do not include the username or token.
                        UserDeleteAccessTokenApiResponse apiResponseLocalVar = new UserDeleteAccessTokenApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<UserApi.UserDeleteAccessTokenApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/users/{username}/tokens/{token}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Runs before the event. An exception here skips the event and goes to the
                        // catch block.
                        AfterUserDeleteAccessTokenDefaultImplementation(apiResponseLocalVar, username, token);

                        // Handlers run synchronously before rate limiting and before the response
                        // is returned.
                        Events.ExecuteOnUserDeleteAccessToken(apiResponseLocalVar);

                        // Every credential collected above, including Basic, begins rate limiting
                        // on 429. The response is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returned for every status code. A failed deletion is visible only
                        // through StatusCode and the body.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVariable)
            {
                // Receives the path as built so far. After validation succeeds, this includes the
                // substituted and escaped username and token values.
                OnErrorUserDeleteAccessTokenDefaultImplementation(exceptionLocalVariable, "/users/{username}/tokens/{token}", uriBuilderLocalVar.Path, username, token);
                Events.ExecuteOnErrorUserDeleteAccessToken(exceptionLocalVariable);
                // Rethrows with the original stack trace after logging and the error event have
                // run.
                throw;
            }
        }

        /// <summary>
        /// Logs the time spent processing the request, as well as the status code and URI of the request.
        /// </summary>
        private void AfterUserDeleteAvatarDefaultImplementation(IUserDeleteAvatarApiResponse apiResponseLocalVar)
        {
            // Prints the elapsed seconds, status code and path template for the avatar deletion.
            // This endpoint has no arguments to pass in.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response.
        /// </summary>
        private void OnErrorUserDeleteAvatarDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            // Only the exception is logged. Both path arguments are unused.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete avatar
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IUserDeleteAvatarApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserDeleteAvatarApiResponse?> UserDeleteAvatarOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Delegates to UserDeleteAvatarAsync and turns any exception into null. The logging
            // and error event inside that method still run first.
            try
            {
                return await UserDeleteAvatarAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Cancellation is swallowed too, so a null result cannot be told apart from a
                // failed request.
                return null;
            }
        }

        /// <summary>
        /// Delete avatar
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IUserDeleteAvatarApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserDeleteAvatarApiResponse?> UserDeleteAvatarAsync(CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch block can pass the builder's path to the error
            // hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // An empty base path of "/" uses the route alone. Otherwise the base path is
                    // prefixed. For example, "/api" becomes "/api/user/avatar".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/user/avatar" : HttpClient.BaseAddress.AbsolutePath + "/user/avatar";

                    // Starts empty and is filled only by the query-string credentials below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);

                    // Tracks every credential attached below so that a 429 reply can put all of
                    // them into rate limiting together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP);
                    tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenLocalVariableAuthorizationAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAuthorizationAuthorization);
                    tokenLocalVariableAuthorizationAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenLocalVariableSudoSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableSudoSudo);
                    tokenLocalVariableSudoSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenLocalVariableAccess_tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAccess_tokenAccess_token);
                    tokenLocalVariableAccess_tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenLocalVariablesudosudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariablesudosudo);
                    tokenLocalVariablesudosudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenLocalVariabletokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariabletokentoken);
                    tokenLocalVariabletokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set only after all three query credentials have been written back into the
                    // builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenLocalVariableBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableBasic);
                    tokenLocalVariableBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // A body-less DELETE with no Accept header, like the access-token deletion.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Sending may throw on network failure or cancellation. Those exceptions reach
                    // the catch, are logged and are rethrown.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The body text is passed even for empty replies. The response object is
                        // built before the response message is disposed.
                        UserDeleteAvatarApiResponse apiResponseLocalVar = new UserDeleteAvatarApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<UserApi.UserDeleteAvatarApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/user/avatar", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterUserDeleteAvatarDefaultImplementation(apiResponseLocalVar);

                        Events.ExecuteOnUserDeleteAvatar(apiResponseLocalVar);

                        // Rate limiting is applied after the event handlers have run and before
                        // returning.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVariable)
            {
                // Reports the route template and the builder's path, then raises the error event.
                // The order of these two calls is kept the same in every endpoint.
                OnErrorUserDeleteAvatarDefaultImplementation(exceptionLocalVariable, "/user/avatar", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorUserDeleteAvatar(exceptionLocalVariable);
                // Preserves the original exception and stack for callers of the throwing variant.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateUserDeleteEmail(Option<DeleteEmailOption?> body)
        {
            // An unset Option is allowed and means no body is sent. Only an explicitly set null is
            // rejected, so callers who want no body must leave the argument at its default.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs the time spent processing the request, as well as the status code and URI of the request.
        /// </summary>
        private void AfterUserDeleteEmailDefaultImplementation(IUserDeleteEmailApiResponse apiResponseLocalVar, Option<DeleteEmailOption?> body)
        {
            // Logs timing, status and path template only. The body is not written to the log.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response.
        /// </summary>
        private void OnErrorUserDeleteEmailDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<DeleteEmailOption?> body)
        {
            // Only the exception is logged. The body and both paths are ignored.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete email addresses
        /// </summary>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IUserDeleteEmailApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserDeleteEmailApiResponse?> UserDeleteEmailOrDefaultAsync(Option<DeleteEmailOption?> body = default, CancellationToken cancellationToken = default)
        {
            // A set-but-null body also yields null here, because the ArgumentNullException from
            // validation is caught inside the Async method, reported and rethrown, then swallowed
            // by this wrapper.
            try
            {
                return await UserDeleteEmailAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Swallows every exception type, so callers must treat null as "no usable
                // response" without further detail.
                return null;
            }
        }

        /// <summary>
        /// Delete email addresses
        /// </summary>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IUserDeleteEmailApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserDeleteEmailApiResponse?> UserDeleteEmailAsync(Option<DeleteEmailOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Created before validation so the error hook can read a path even when validation
            // throws.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before the request message is created, so an invalid body never leads to
                // token lookups or a network call.
                ValidateUserDeleteEmail(body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // Same base-path handling as the other routes. "/api" as the base path gives
                    // "/api/user/emails".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/user/emails" : HttpClient.BaseAddress.AbsolutePath + "/user/emails";

                    // The collection is used only by the query credentials. The email body is not
                    // placed in the query.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);
                    // A value that is a Stream is sent as its raw bytes. Anything else is
                    // serialized to JSON with the shared serializer options. When body is unset,
                    // the request has no Content at all.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is Stream streamLocalVar
                            ? new StreamContent(streamLocalVar)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // The body is attached before the credentials. Header credentials go on the
                    // request headers, not the content headers, so this order does not affect
                    // them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP);
                    tokenLocalVariableX_MIVAZA_OTPX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenLocalVariableAuthorizationAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAuthorizationAuthorization);
                    tokenLocalVariableAuthorizationAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenLocalVariableSudoSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableSudoSudo);
                    tokenLocalVariableSudoSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenLocalVariableAccess_tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableAccess_tokenAccess_token);
                    tokenLocalVariableAccess_tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenLocalVariablesudosudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariablesudosudo);
                    tokenLocalVariablesudosudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenLocalVariabletokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariabletokentoken);
                    tokenLocalVariabletokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Every query credential has been written back into the builder by this point,
                    // so the URI snapshot includes them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenLocalVariableBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVariableBasic);
                    tokenLocalVariableBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // SelectHeaderContentType chooses between JSON and plain text. The chosen type
                    // replaces whatever content type the content object set on creation.
                    String? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new String[] { "application/json", "text/plain" });
                    // Skipped when no body was set, so a body-less DELETE carries no Content-Type
                    // header.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    // A DELETE with a body. Whether the body arrives depends on the server and any
                    // proxies accepting content on DELETE.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Disposing the response message at the end of this block is why the body is
                    // read into a string first.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Stores the route template "/user/emails" and the send timestamp, which
                        // the logging step below uses to compute the duration.
                        UserDeleteEmailApiResponse apiResponseLocalVar = new UserDeleteEmailApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<UserApi.UserDeleteEmailApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/user/emails", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterUserDeleteEmailDefaultImplementation(apiResponseLocalVar, body);

                        Events.ExecuteOnUserDeleteEmail(apiResponseLocalVar);

                        // On 429, all collected credentials begin rate limiting, and the response
                        // is then returned normally.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returned for every status code. Success or failure of the deletion must
                        // be read from StatusCode.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVariable)
            {
                // Also receives the body, which the default hook does not log. The error event is
                // raised right after this call.
                OnErrorUserDeleteEmailDefaultImplementation(exceptionLocalVariable, "/user/emails", uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorUserDeleteEmail(exceptionLocalVariable);
                // Rethrows the original exception with its stack intact, after both the log entry
                // and the error event.
                throw;
            }
        }
    }
}
