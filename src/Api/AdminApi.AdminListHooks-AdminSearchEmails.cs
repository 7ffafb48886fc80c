/*
 * Sends admin requests to a REST service for webhooks, user badges, user renaming and email
 * search, and holds the validation and logging helpers for a user search. Each public ...Async
 * method runs the same sequence: validate arguments, build the URI from HttpClient.BaseAddress
 * plus a route and query, attach every credential from ApiKeyProvider and BasicTokenProvider,
 * send, buffer the body into a typed response, log, raise the matching Events callback and, on
 * HTTP 429, start rate limiting on every token used. Failures are logged and reported through
 * Events, then rethrown. Each ...OrDefaultAsync wrapper calls its ...Async sibling and turns any
 * exception into null. HttpClient, the token providers, LoggerFactory, Logger, Events and
 * _jsonSerializerOptions are shared by all calls.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class AdminApi : IAdminApi
    {
        /// <summary>
        /// Lists all webhooks.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="type">system, default, or system-default (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IAdminListHooksApiResponse}"/></returns>
        public async Task<IAdminListHooksApiResponse> AdminListHooksAsync(Option<int> page = default, Option<int> limit = default, Option<string?> type = default, CancellationToken cancellationToken = default)
        {
            // Created before the try so the catch block can pass its Path to the error hook. If
            // validation or BaseAddress access fails first, Path still holds the builder's default
            // value instead of the route.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before any network or token work. An invalid argument therefore surfaces as
                // an exception that goes through the catch below and is logged and reported the
                // same way as a transport failure.
                ValidateAdminListHooks(type);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Requires HttpClient.BaseAddress to be set. The null-forgiving operator only
                    // silences the compiler, so a missing base address throws here, and the catch
                    // logs that exception and rethrows it.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Appends the route to the base path rather than replacing it. A base path of
                    // /api gives /api/admin/hooks, while a base path of exactly / gives
                    // /admin/hooks.
                    uriBuilderLocalVar.Path =  HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/hooks" : HttpClient.BaseAddress.AbsolutePath + "/admin/hooks";

                    // ParseQueryString on an empty string returns an empty, mutable name-value
                    // collection. Its ToString produces a URL-encoded query, so it serves as the
                    // query builder for both the parameters and the query-string tokens.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Only Options that were explicitly set become parameters. With page 2 and
                    // limit 10 set and type unset, the query is page=2&limit=10 and no type key
                    // appears.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value);
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value);
                    if (type.IsSet)
                        parseQueryStringLocalVar["type"] = Client.ClientUtils.ParameterToString(type.Value);

                    // Written now so the builder already carries the parameters when the query
                    // tokens are handed the builder further down.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Collects every token applied to this request, so that a 429 response can put
                    // all of them into rate limiting rather than only one.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    // The first three API keys go into request headers. Each GetAsync is awaited
                    // in turn and observes the cancellation token, so a cancellation here aborts
                    // before anything is sent.
                    var tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                    tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                    tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    // The next three keys go into the query string. Each token receives the
                    // builder and the shared collection, and Query is rebuilt from the collection
                    // after each one, so whatever the token adds to the collection is carried into
                    // the URI.
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                    tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed only after the last query token has been applied. Moving this above
                    // those steps would send a URI without their parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic token is applied through a header method, after RequestUri is
                    // already fixed.
                    var tokenBasicLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar7);
                    tokenBasicLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    // SelectHeaderAccept may return null; in that case no Accept header is added.
                    string? acceptLocalVar = Client.ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));



                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Captured in UTC just before sending. The response object pairs it with
                    // DownloadedAt, so the after-hook can log the elapsed seconds.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    // SendAsync completes normally for any HTTP status, so 4xx and 5xx answers
                    // come back as response objects instead of exceptions. Only transport
                    // failures, timeouts and cancellation reach the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Buffers the whole body as a string while the response is still open. The
                        // using blocks dispose the response and request messages when the method
                        // returns, so this string is the copy of the body that outlives the call.
                        var rawContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // Built from the route template rather than the resolved path, together
                        // with the request, the response, the raw body, the send time and the
                        // shared serializer options.
                        var apiResponseLocalVar = new AdminListHooksApiResponse(LoggerFactory.CreateLogger<AdminListHooksApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContent, "/admin/hooks", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging runs before the Events callback, and both run before the
                        // rate-limit check, so subscribers see every response, including a 429.
                        AfterAdminListHooksDefaultImplementation(apiResponseLocalVar, page, limit, type);

                        Events.ExecuteOnAdminListHooks(apiResponseLocalVar);
                        // On HTTP 429, every token gathered above is told to begin rate limiting.
                        // The response is still returned to the caller; it is neither retried nor
                        // thrown.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                 // Any exception is logged here with the route template and whatever path the
                 // builder holds, then reported through Events. That includes an argument
                 // exception from validation and an OperationCanceledException from the token.
                 OnErrorAdminListHooksDefaultImplementation(e, "/admin/hooks", uriBuilderLocalVar.Path, page, limit, type);
                 Events.ExecuteOnErrorAdminListHooks(e);
                 // A bare throw rethrows the same exception with its original stack trace, so a
                 // caller of the Async method always sees the failure. Only the OrDefault wrappers
                 // turn it into null.
                 throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="username"></param>
        private void ValidateAdminListUserBadges(string username)
        {
            // Only a null username is rejected. An empty string passes and becomes an empty path
            // segment in the route.
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="username"></param>
        private void AfterAdminListUserBadgesDefaultImplementation(IAdminListUserBadgesApiResponse apiResponseLocalVar, string username)
        {
            // Subtracts RequestedAt from DownloadedAt to get elapsed seconds. That value goes to
            // LogInformation with the status code and path, the first value left-aligned in a
            // nine-character column.
            this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="username"></param>
        private void OnErrorAdminListUserBadgesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username)
        {
            // Logs the exception object at error level with a fixed message, so the details of the
            // failure come from the exception itself.
            this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the badges of a user 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>A task that represents the asynchronous operation</returns>
        public async Task<IAdminListUserBadgesApiResponse?> AdminListUserBadgesOrDefaultAsync(string username, CancellationToken cancellationToken = default)
        {
            // Delegates to AdminListUserBadgesAsync, which has already logged the failure and
            // raised the error event before rethrowing. The failure is therefore still recorded
            // even though it is swallowed here.
            try
            {
                return await AdminListUserBadgesAsync(username, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception becomes null here, including cancellation and a null username,
                // so callers must null-check and cannot tell causes apart. HTTP error statuses are
                // not exceptions and still arrive as responses.
                return null;
            }
        }


        /// <summary>
        /// List the badges of a user 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IAdminListUserBadgesApiResponse}"/></returns>
        public async Task<IAdminListUserBadgesApiResponse> AdminListUserBadgesAsync(string username, CancellationToken cancellationToken = default)
        {
            // Declared outside the try for the same reason as in the hooks listing: the catch
            // reports its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateAdminListUserBadges(username);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The template keeps {username} literally. Assigning it to Path
                    // percent-encodes the braces, which is why the next line searches for %7B and
                    // %7D.
                    uriBuilderLocalVar.Path =  HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users/{username}/badges" : HttpClient.BaseAddress.AbsolutePath + "/admin/users/{username}/badges";
                    // Replaces the placeholder with the username escaped as a single data segment
                    // by EscapeDataString, so a username of "a b" appears as a%20b in the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));


                    // This endpoint has no query parameters. The collection starts empty and
                    // exists only for the query-string tokens to write into.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Credentials follow the same sequence as the hooks listing: three header
                    // keys, three query keys with Query rebuilt after each, then the basic token
                    // after RequestUri is fixed.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    var tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                    tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                    tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                    tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var tokenBasicLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar7);
                    tokenBasicLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    string? acceptLocalVar = Client.ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));



                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    var requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        var rawContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // Stores the route template with the placeholder, not the resolved path
                        // with the escaped username.
                        var apiResponseLocalVar = new AdminListUserBadgesApiResponse(LoggerFactory.CreateLogger<AdminListUserBadgesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContent, "/admin/users/{username}/badges", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterAdminListUserBadgesDefaultImplementation(apiResponseLocalVar, username);

                        Events.ExecuteOnAdminListUserBadges(apiResponseLocalVar);
                        // As in every method here, a 429 starts rate limiting on all seven tokens
                        // of this request, and the response is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                 // The Path passed here is the resolved path if the builder got that far,
                 // otherwise the builder default, for example when validation rejected a null
                 // username.
                 OnErrorAdminListUserBadgesDefaultImplementation(e, "/admin/users/{username}/badges", uriBuilderLocalVar.Path, username);
                 Events.ExecuteOnErrorAdminListUserBadges(e);
                 throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="username"></param>
        /// <param name="body"></param>
        private void ValidateAdminRenameUser(string username, RenameUserOption body)
        {
            // Both arguments are checked before any URI or token work, username first, so a call
            // with both arguments null reports username.
            if (username == null)
                throw new ArgumentNullException(nameof(username));

            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="username"></param>
        /// <param name="body"></param>
        private void AfterAdminRenameUserDefaultImplementation(IAdminRenameUserApiResponse apiResponseLocalVar, string username, RenameUserOption body)
        {
            // Logs the same elapsed-seconds, status and path line as the other after-hooks.
            this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="username"></param>
        /// <param name="body"></param>
        private void OnErrorAdminRenameUserDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, RenameUserOption body)
        {
            // Logs the exception with the same fixed message as the other error hooks.
            this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Rename a user 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">existing username of user</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>A task that represents the asynchronous operation</returns>
        public async Task<IAdminRenameUserApiResponse?> AdminRenameUserOrDefaultAsync(string username, RenameUserOption body, CancellationToken cancellationToken = default)
        {
            // Runs AdminRenameUserAsync and turns any failure into null after the inner method has
            // logged and reported it, including an argument exception for a null body.
            try
            {
                return await AdminRenameUserAsync(username, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Rename a user 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">existing username of user</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IAdminRenameUserApiResponse}"/></returns>
        public async Task<IAdminRenameUserApiResponse> AdminRenameUserAsync(string username, RenameUserOption body, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateAdminRenameUser(username, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Uses the same template-then-replace scheme as the badges route: the encoded
                    // braces in Path are swapped for the escaped username on the next line.
                    uriBuilderLocalVar.Path =  HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users/{username}/rename" : HttpClient.BaseAddress.AbsolutePath + "/admin/users/{username}/rename";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));


                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);


                    // A body that is a Stream at run time is sent as it is. Any other body is
                    // serialized to a JSON string with the shared serializer options, so the
                    // naming and converter settings in _jsonSerializerOptions shape the payload.
                    httpRequestMessageLocalVar.Content = (body as object) is Stream bodyStream
                        ? new StreamContent(bodyStream)
                        : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));
                    var tokenBaseLocalVars = new List<TokenBase>();
                    var tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                    tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                    tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                    tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var tokenBasicLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar7);
                    tokenBasicLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    // Picks from the two offered media types. When the choice is null, the
                    // StringContent default of text/plain with UTF-8 remains; StreamContent
                    // carries no content type.
                    string? contentTypeLocalVar = Client.ClientUtils.SelectHeaderContentType("application/json", "text/plain");
                    // The content null check guards a request with no content; the body was
                    // attached above before this point.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);


                    // POST is the only verb in this file that sends a body. The GET methods never
                    // set Content.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    var requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        var rawContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // As in the GET methods, the stored path is the template, and the buffered
                        // body is what the typed response parses with the shared serializer
                        // options.
                        var apiResponseLocalVar = new AdminRenameUserApiResponse(LoggerFactory.CreateLogger<AdminRenameUserApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContent, "/admin/users/{username}/rename", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterAdminRenameUserDefaultImplementation(apiResponseLocalVar, username, body);

                        Events.ExecuteOnAdminRenameUser(apiResponseLocalVar);
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                 // The try also covers the JSON serialization of body above, so a serializer
                 // exception is logged, reported and rethrown like a network error.
                 OnErrorAdminRenameUserDefaultImplementation(e, "/admin/users/{username}/rename", uriBuilderLocalVar.Path, username, body);
                 Events.ExecuteOnErrorAdminRenameUser(e);
                 throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="q"></param>
        private void ValidateAdminSearchEmails(Option<string?> q)
        {
            // An unset q passes, and so does an empty string. Only a q that was explicitly set but
            // carries null is rejected, so ParameterToString below never receives a set null.
            if (q.IsSet && q.Value == null)
                throw new ArgumentNullException(nameof(q));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="q"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterAdminSearchEmailsDefaultImplementation(IAdminSearchEmailsApiResponse apiResponseLocalVar, Option<string?> q, Option<int> page, Option<int> limit)
        {
            // Same timing log line as the other after-hooks: elapsed seconds, status code and
            // path.
            this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="q"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorAdminSearchEmailsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<string?> q, Option<int> page, Option<int> limit)
        {
            // Logs the exception with the fixed error message shared by every error hook in this
            // class.
            this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Search all emails 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="q">keyword (optional)</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>A task that represents the asynchronous operation</returns>
        public async Task<IAdminSearchEmailsApiResponse?> AdminSearchEmailsOrDefaultAsync(Option<string?> q = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Wraps AdminSearchEmailsAsync. All three Options default to unset, so a call with no
            // arguments sends a search without q, page or limit.
            try
            {
                return await AdminSearchEmailsAsync(q, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Returns null for any exception, including a set-but-null q and cancellation. The
                // failure has already been logged and raised as an event by the inner method.
                return null;
            }
        }


        /// <summary>
        /// Search all emails 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="q">keyword (optional)</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IAdminSearchEmailsApiResponse}"/></returns>
        public async Task<IAdminSearchEmailsApiResponse> AdminSearchEmailsAsync(Option<string?> q = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook can report the path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateAdminSearchEmails(q);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a base path of /v1 this becomes /v1/admin/emails/search; with a base
                    // path of / it is /admin/emails/search.
                    uriBuilderLocalVar.Path =  HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/emails/search" : HttpClient.BaseAddress.AbsolutePath + "/admin/emails/search";

                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Each set Option is converted with ParameterToString and URL-encoded when the
                    // collection is turned into text, so a keyword containing spaces or an
                    // ampersand does not split the query.
                    if (q.IsSet)
                        parseQueryStringLocalVar["q"] = Client.ClientUtils.ParameterToString(q.Value);
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value);
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value);

                    // Assigned before the query tokens run, so they extend this query rather than
                    // replace it.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Same seven-token sequence as the other methods: header keys, query keys with
                    // Query rebuilt after each, then the basic token.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    var tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                    tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                    tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                    tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned after the last query token; any earlier and that token's parameters
                    // would be missing from the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var tokenBasicLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar7);
                    tokenBasicLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    string? acceptLocalVar = Client.ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));



                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    var requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        var rawContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The typed response keeps the route template, the buffered body and the
                        // send time for logging, events and later parsing.
                        var apiResponseLocalVar = new AdminSearchEmailsApiResponse(LoggerFactory.CreateLogger<AdminSearchEmailsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContent, "/admin/emails/search", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterAdminSearchEmailsDefaultImplementation(apiResponseLocalVar, q, page, limit);

                        Events.ExecuteOnAdminSearchEmails(apiResponseLocalVar);
                        // A 429 marks all seven tokens as rate limited before the response is
                        // returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                 // Reports the template and the current builder path. When validation failed, the
                 // path is the builder default rather than /admin/emails/search.
                 OnErrorAdminSearchEmailsDefaultImplementation(e, "/admin/emails/search", uriBuilderLocalVar.Path, q, page, limit);
                 Events.ExecuteOnErrorAdminSearchEmails(e);
                 throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="loginName"></param>
        private void ValidateAdminSearchUsers(Option<string?> loginName)
        {
            // Same rule as for q: loginName may be unset or any string, but not explicitly set to
            // null.
            if (loginName.IsSet && loginName.Value == null)
                throw new ArgumentNullException(nameof(loginName));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="sourceId"></param>
        /// <param name="loginName"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterAdminSearchUsersDefaultImplementation(IAdminSearchUsersApiResponse apiResponseLocalVar, Option<long> sourceId, Option<string?> loginName, Option<int> page, Option<int> limit)
        {
            // Receives sourceId along with loginName, page and limit, and logs the elapsed
            // seconds, status code and path in the shared format.
            this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
