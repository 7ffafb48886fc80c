/*
 * Sends admin HTTP requests for searching users, listing unadopted repositories, and reading or
 * deleting a global actions runner. Each public Async method follows the same path: validate
 * arguments, build the URI from HttpClient.BaseAddress plus the endpoint path and query, attach
 * every API-key and basic token, send, and wrap the raw reply in a typed response object. After
 * the reply arrives, the method logs the elapsed time, raises the success event, and starts rate
 * limiting on every token it used if the status is 429. Any exception is logged, raised as an
 * error event and rethrown. The OrDefault twins turn that rethrow into a null result.
 */
using Mivaza.Net.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class AdminApi : IAdminApi
    {
        /// <summary>
        /// Default error hook for the user search. It writes only the exception and a fixed message
        /// to Logger; the path format, the built path and the caller's options are passed so the
        /// hook has the failing request's context.
        /// </summary>
        private void OnErrorAdminSearchUsersDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            Option<long> sourceId,
            Option<string> loginName,
            Option<int> page,
            Option<int> limit
        )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Search users according to filter conditions. Example: /admin/users?q&#x3D;admin&amp;limit&#x3D;50 
        /// </summary>
        /// <remarks>
        /// You must be an administrator to perform this request. 
        /// </remarks>
        /// <param name="sourceId">ID of the user&#39;s login source to search for (optional)</param>
        /// <param name="loginName">The user&#39;s login name to search for (optional)</param>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results. Default: &lt;see cref=\&quot;int\&quot;/&gt; MaxValue (optional, default to 2147483647)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IAdminSearchUsersApiResponse</returns>
        public async Task<IAdminSearchUsersApiResponse?> AdminSearchUsersOrDefaultAsync(Option<long> sourceId = default, Option<string> loginName = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Any exception from the full call, including argument validation, network failure or
            // cancellation, ends up here and becomes a null result. Callers therefore cannot tell
            // a failure from a successful reply by the result alone.
            try
            {
                // The awaited call has already logged the failure, raised the error event and
                // rethrown before this catch sees it, so nothing more is reported here.
                return await AdminSearchUsersAsync(sourceId, loginName, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Error was logged in AdminSearchUsersAsync
                return null;
            }
        }

        /// <summary>
        /// Search users according to filter conditions. Example: /admin/users?q&#x3D;admin&amp;limit&#x3D;50 
        /// </summary>
        /// <remarks>
        /// You must be an administrator to perform this request. 
        /// </remarks>
        /// <param name="sourceId">ID of the user&#39;s login source to search for (optional)</param>
        /// <param name="loginName">The user&#39;s login name to search for (optional)</param>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results. Default: &lt;see cref=\&quot;int\&quot;/&gt; MaxValue (optional, default to 2147483647)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IAdminSearchUsersApiResponse</returns>
        public async Task<IAdminSearchUsersApiResponse> AdminSearchUsersAsync(Option<long> sourceId = default, Option<string> loginName = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Created before the try so the catch block can pass its Path to the error hook even
            // when the failure happens partway through building the request.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {

                // Validation runs inside the try, so an argument exception also goes through the
                // error hook and the error event before it reaches the caller.
                ValidateAdminSearchUsers(loginName);

                // The request message is disposed when this block ends, which covers both the
                // return and an exception. The response object built below keeps a reference to
                // it, so that object should not rely on the message staying usable after the
                // method returns.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // We're istantiating a UriBuilder in order to have access to the Query property
                    // that enables a cleaner query string construction

                        uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                        uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                        uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                        uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users" : (HttpClient.BaseAddress.AbsolutePath + "/admin/users");

                    // Parsing an empty string yields an empty collection whose ToString emits a
                    // URL-encoded query string. A plain NameValueCollection would not produce that
                    // format.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);

                    // Only options the caller explicitly set become query keys; an unset Option
                    // leaves the key out entirely, so the server applies its own defaults, for
                    // example page 1.
                    if (sourceId.IsSet)
                        parseQueryStringLocalVar["source_id"] = ClientUtils.ParameterToString(sourceId.Value, "o");
                    if (loginName.IsSet)
                        parseQueryStringLocalVar["login_name"] = ClientUtils.ParameterToString(loginName.Value, "o");
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // Writes the caller's filters into the builder before any token is added. The
                    // token steps below read and extend the same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Gathers every token attached to this request, so all of them can be put into
                    // rate limiting together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    // The first three keys are attached as request headers. The last three are
                    // attached as query parameters. The provider is awaited with the caller's
                    // token, so cancellation can stop the request before anything is sent.
                    ApiKeyToken apiKeyTokenLocalVarOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarOTP);
                                apiKeyTokenLocalVarOTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                                apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                                apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccess_token);
                                // Query-style tokens add their entry to the shared collection
                                // rather than to the message. They must run before RequestUri is
                                // set below.
                                apiKeyTokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                // Copies the collection back into the builder after each query
                                // token, so the builder's query holds every parameter added so
                                // far.
                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                                apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                                apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // UriBuilder.Uri produces a new Uri from the builder's current state. Setting
                    // it here, after the last query token, is what gets the query-string
                    // credentials into the request. Setting it earlier would send the request
                    // without them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token goes only into headers, so it can be attached after the URI
                    // is fixed. It is still added to the list so a 429 also puts it into rate
                    // limiting.
                    BasicToken basicTokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(basicTokenLocalVarBasicToken);
                                basicTokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // Adds an Accept header only when a type is chosen from the offered list; a
                    // null choice sends the request with no Accept header rather than an empty
                    // one.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken in UTC right before sending, so the duration logged later covers the
                    // provider-independent network time plus reading the body, not the URI and
                    // token setup.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // The response is disposed when this block ends. Its body is read into a
                    // string first, so the returned response object does not depend on the stream
                    // staying open.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Reads the whole body as text whatever the status code. Error replies are
                        // still wrapped and returned rather than thrown, and only transport or
                        // reading failures reach the catch.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Passes the path template rather than the expanded path, together with
                        // the request, response, raw body, send time and the shared JSON options,
                        // so the response object can deserialize the body on demand.
                        AdminApi.AdminSearchUsersApiResponse apiResponseLocalVar = new AdminApi.AdminSearchUsersApiResponse(LoggerFactory.CreateLogger<AdminApi.AdminSearchUsersApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/users", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logs timing and status before subscribers hear about the response, so
                        // the log entry is written even if an event handler throws.
                        AfterAdminSearchUsersDefaultImplementation(apiResponseLocalVar, sourceId, loginName, page, limit);

                        // An exception thrown by a subscriber here lands in the catch below. The
                        // caller then gets that exception instead of the response, and the
                        // rate-limit step is skipped.
                        Events.ExecuteOnAdminSearchUsers(apiResponseLocalVar);
                        // A 429 reply is still returned to the caller as a normal response. The
                        // only side effect is that every token used for this request enters rate
                        // limiting.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returned for any status code, including 4xx and 5xx, so callers must
                        // check the response's status themselves.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception _exception)
            {
                // Logs with both the template and the path built so far. If the failure came
                // before the path was assigned, the builder still holds its default path.
                OnErrorAdminSearchUsersDefaultImplementation(
                    _exception,
                    "/admin/users",
                    uriBuilderLocalVar.Path,
                    sourceId,
                    loginName,
                    page,
                    limit
                );
                Events.ExecuteOnErrorAdminSearchUsers(_exception);
                // Rethrows without resetting the stack trace, after the log entry and the error
                // event, so the caller sees the original exception.
                throw;
            }
        }

        /// <summary>
        /// Rejects a pattern that was explicitly set to null. An unset Option passes, and so does
        /// any non-null string, including an empty one.
        /// </summary>
        private void ValidateAdminUnadoptedList(Option<string> pattern)
        {
            // IsSet is checked first so that reading Value on an unset Option never decides the
            // outcome.
            if (pattern.IsSet && pattern.Value == null)
                throw new System.ArgumentNullException(nameof(pattern));
        }

        /// <summary>
        /// Default success hook for the unadopted list. It logs elapsed seconds as the first
        /// argument, padded left-aligned to nine characters, then the status code and the response
        /// path.
        /// </summary>
        private void AfterAdminUnadoptedListDefaultImplementation(
            IAdminUnadoptedListApiResponse apiResponseLocalVar,
            Option<int> page,
            Option<int> limit,
            Option<string> pattern
        )
        {
            // The duration is DownloadedAt minus RequestedAt. For example, a send at 10.00 s and a
            // finished download at 10.25 s logs 0.25.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Default error hook for the unadopted list. It logs the exception with a fixed message,
        /// and its parameters carry the request context.
        /// </summary>
        private void OnErrorAdminUnadoptedListDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            Option<int> page,
            Option<int> limit,
            Option<string> pattern
        )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List repositories that are not initialized, **Not supported in Go-Mivaza**
        /// </summary>
        /// <remarks>
        /// You must be an administrator to perform this request. 
        /// </remarks>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results. Default: &lt;see cref=\&quot;int\&quot;/&gt; MaxValue (optional, default to 2147483647)</param>
        /// <param name="pattern">Pattern of repositories to search for (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IAdminUnadoptedListApiResponse</returns>
        public async Task<IAdminUnadoptedListApiResponse?> AdminUnadoptedListOrDefaultAsync(Option<int> page = default, Option<int> limit = default, Option<string> pattern = default, CancellationToken cancellationToken = default)
        {
            // Same null-on-failure wrapper as the user search. It swallows every exception type,
            // so cancellation also returns null instead of surfacing.
            try
            {
                return await AdminUnadoptedListAsync(page, limit, pattern, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Error was logged in AdminUnadoptedListAsync
                return null;
            }
        }

        /// <summary>
        /// List repositories that are not initialized, **Not supported in Go-Mivaza**
        /// </summary>
        /// <remarks>
        /// You must be an administrator to perform this request. 
        /// </remarks>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results. Default: &lt;see cref=\&quot;int\&quot;/&gt; MaxValue (optional, default to 2147483647)</param>
        /// <param name="pattern">Pattern of repositories to search for (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IAdminUnadoptedListApiResponse</returns>
        public async Task<IAdminUnadoptedListApiResponse> AdminUnadoptedListAsync(Option<int> page = default, Option<int> limit = default, Option<string> pattern = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch block can read the builder's Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {

                // A pattern explicitly set to null fails here, and the failure goes through the
                // error hook and the error event before it reaches the caller.
                ValidateAdminUnadoptedList(pattern);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // We're istantiating a UriBuilder in order to have access to the Query property
                    // that enables a cleaner query string construction

                        uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                        uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                        uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                        // Appends to any base path, as in the user search. A base of /api gives
                        // /api/admin/unadopted.
                        uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/unadopted" : (HttpClient.BaseAddress.AbsolutePath + "/admin/unadopted");

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    // The pattern string is placed raw into the collection, and its ToString
                    // URL-encodes the value when the query is built.
                    if (pattern.IsSet)
                        parseQueryStringLocalVar["pattern"] = ClientUtils.ParameterToString(pattern.Value, "o");

                    // The query holds only the paging and pattern options at this point. Token
                    // parameters are appended to the same collection afterwards.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    ApiKeyToken apiKeyTokenLocalVarOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarOTP);
                                apiKeyTokenLocalVarOTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                                apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                                apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccess_token);
                                apiKeyTokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                                apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                                apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed only after the three query-style tokens, so the credentials carried in
                    // the query string are part of the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(basicTokenLocalVarBasicToken);
                                basicTokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // Cancellation passed here can abort the send. Reading the body afterwards
                    // does not receive the token.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        AdminApi.AdminUnadoptedListApiResponse apiResponseLocalVar = new AdminApi.AdminUnadoptedListApiResponse(LoggerFactory.CreateLogger<AdminApi.AdminUnadoptedListApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/unadopted", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterAdminUnadoptedListDefaultImplementation(apiResponseLocalVar, page, limit, pattern);

                        Events.ExecuteOnAdminUnadoptedList(apiResponseLocalVar);
                        // On a 429 reply, every collected token, header, query and basic alike, is
                        // told to begin rate limiting.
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
            catch(Exception _exception)
            {
                // Receives the template and the partially built path. If validation failed, the
                // path is still the builder's default.
                OnErrorAdminUnadoptedListDefaultImplementation(
                    _exception,
                    "/admin/unadopted",
                    uriBuilderLocalVar.Path,
                    page,
                    limit,
                    pattern
                );
                Events.ExecuteOnErrorAdminUnadoptedList(_exception);
                // The exception propagates unchanged after logging and the error event, which is
                // what lets the OrDefault wrapper turn it into null.
                throw;
            }
        }

        /// <summary>
        /// A runner id is required. A null id throws ArgumentNullException before anything else,
        /// and an empty string passes.
        /// </summary>
        private void ValidateDeleteAdminRunner(string runnerId)
        {
            // The check happens here rather than later, because runnerId.ToString() and escaping
            // further down would fail on null with a less clear error.
            if (runnerId == null)
                throw new System.ArgumentNullException(nameof(runnerId));
        }

        /// <summary>
        /// Default success hook for runner deletion. It logs duration, status and path in the same
        /// layout as the other endpoints.
        /// </summary>
        private void AfterDeleteAdminRunnerDefaultImplementation(
            IDeleteAdminRunnerApiResponse apiResponseLocalVar,
            string runnerId
        )
        {
            // The logged Path comes from the response object, which received the template string
            // containing {runner_id}, not the escaped id.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Default error hook for runner deletion. It logs the exception and carries the runner id
        /// for context.
        /// </summary>
        private void OnErrorDeleteAdminRunnerDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string runnerId
        )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete an global runner
        /// </summary>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteAdminRunnerApiResponse</returns>
        public async Task<IDeleteAdminRunnerApiResponse?> DeleteAdminRunnerOrDefaultAsync(string runnerId, CancellationToken cancellationToken = default)
        {
            // Wraps the delete, so a failed or cancelled deletion yields null instead of an
            // exception.
            try
            {
                return await DeleteAdminRunnerAsync(runnerId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Error was logged in DeleteAdminRunnerAsync
                return null;
            }
        }

        /// <summary>
        /// Delete an global runner
        /// </summary>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteAdminRunnerApiResponse</returns>
        public async Task<IDeleteAdminRunnerApiResponse> DeleteAdminRunnerAsync(string runnerId, CancellationToken cancellationToken = default)
        {
            // Outside the try so its Path, possibly already containing the escaped id, is
            // available to the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {

                // A null id is rejected inside the try, so the rejection is logged and raised as
                // an error event before being rethrown.
                ValidateDeleteAdminRunner(runnerId);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                        uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                        uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                        uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                        // The placeholder is written literally into Path. The UriBuilder Path
                        // setter escapes the braces, which is why the next step searches for %7B
                        // and %7D.
                        uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/actions/runners/{runner_id}" : (HttpClient.BaseAddress.AbsolutePath + "/admin/actions/runners/{runner_id}");
                        // Replaces the escaped placeholder with the data-escaped id. For example,
                        // id "a b/c" becomes a%20b%2Fc, so a slash in the id cannot add a path
                        // segment.
                        uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brunner_id%7D", System.Uri.EscapeDataString(runnerId.ToString()));

                    // This endpoint has no query options. The collection exists only to receive
                    // the query-style tokens below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    ApiKeyToken apiKeyTokenLocalVarOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarOTP);
                                apiKeyTokenLocalVarOTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                                apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                                apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccess_token);
                                apiKeyTokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                                apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                                apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set after all query tokens, so the URI includes their parameters along with
                    // the substituted runner id.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(basicTokenLocalVarBasicToken);
                                basicTokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // DELETE requests get no Accept header here, unlike the user search and
                    // unadopted list.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response is built with the template path, not the concrete id, so
                        // log entries group by endpoint rather than by runner.
                        AdminApi.DeleteAdminRunnerApiResponse apiResponseLocalVar = new AdminApi.DeleteAdminRunnerApiResponse(LoggerFactory.CreateLogger<AdminApi.DeleteAdminRunnerApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/actions/runners/{runner_id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterDeleteAdminRunnerDefaultImplementation(apiResponseLocalVar, runnerId);

                        Events.ExecuteOnDeleteAdminRunner(apiResponseLocalVar);
                        // A rate-limited delete is returned rather than thrown, and every token
                        // used is put into rate limiting.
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
            catch(Exception _exception)
            {
                // Passes the raw runner id as well as the built path, so the error hook can see
                // which runner the failed call targeted.
                OnErrorDeleteAdminRunnerDefaultImplementation(
                    _exception,
                    "/admin/actions/runners/{runner_id}",
                    uriBuilderLocalVar.Path,
                    runnerId
                );
                Events.ExecuteOnErrorDeleteAdminRunner(_exception);
                // Rethrows the original exception so the caller, or the OrDefault wrapper, decides
                // how to handle it.
                throw;
            }
        }

        /// <summary>
        /// Same null guard as the delete. It protects the ToString and escape calls used when the
        /// id is substituted into the path.
        /// </summary>
        private void ValidateGetAdminRunner(string runnerId)
        {
            if (runnerId == null)
                throw new System.ArgumentNullException(nameof(runnerId));
        }

        /// <summary>
        /// Default success hook for fetching a runner. It logs elapsed seconds, status and
        /// templated path.
        /// </summary>
        private void AfterGetAdminRunnerDefaultImplementation(
            IGetAdminRunnerApiResponse apiResponseLocalVar,
            string runnerId
        )
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Default error hook for fetching a runner. It logs the exception with a fixed message.
        /// </summary>
        private void OnErrorGetAdminRunnerDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string runnerId
        )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get an global actions runner
        /// </summary>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetAdminRunnerApiResponse</returns>
        public async Task<IGetAdminRunnerApiResponse?> GetAdminRunnerOrDefaultAsync(string runnerId, CancellationToken cancellationToken = default)
        {
            // Turns any failure of the fetch, including a null id, into a null result.
            try
            {
                return await GetAdminRunnerAsync(runnerId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Error was logged in GetAdminRunnerAsync
                return null;
            }
        }

        /// <summary>
        /// Get an global actions runner
        /// </summary>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetAdminRunnerApiResponse</returns>
        public async Task<IGetAdminRunnerApiResponse> GetAdminRunnerAsync(string runnerId, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the error path can report how far URI building got.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {

                ValidateGetAdminRunner(runnerId);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                        uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                        uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                        uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                        uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/actions/runners/{runner_id}" : (HttpClient.BaseAddress.AbsolutePath + "/admin/actions/runners/{runner_id}");
                        // Same placeholder substitution as the delete. The id is escaped as a
                        // single path segment after the setter has already escaped the braces.
                        uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brunner_id%7D", System.Uri.EscapeDataString(runnerId.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    ApiKeyToken apiKeyTokenLocalVarOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarOTP);
                                apiKeyTokenLocalVarOTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                                apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                                apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccess_token);
                                apiKeyTokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                                apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                                apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                                tokenBaseLocalVars.Add(basicTokenLocalVarBasicToken);
                                basicTokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // GET with no body and no Accept header. The raw reply body is still captured
                    // below for the response object.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wraps the raw reply and JSON options so the typed runner can be
                        // deserialized from the stored body.
                        AdminApi.GetAdminRunnerApiResponse apiResponseLocalVar = new AdminApi.GetAdminRunnerApiResponse(LoggerFactory.CreateLogger<AdminApi.GetAdminRunnerApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/actions/runners/{runner_id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetAdminRunnerDefaultImplementation(apiResponseLocalVar, runnerId);

                        Events.ExecuteOnGetAdminRunner(apiResponseLocalVar);
                        // Rate limiting applies to the same token set as the other endpoints:
                        // three header keys, three query keys and the basic token.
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
            catch(Exception _exception)
            {
                OnErrorGetAdminRunnerDefaultImplementation(
                    _exception,
                    "/admin/actions/runners/{runner_id}",
                    uriBuilderLocalVar.Path,
                    runnerId
                );
                // Raised after the log entry, and before the rethrow, so subscribers see every
                // failure that the caller will also see.
                Events.ExecuteOnErrorGetAdminRunner(_exception);
                throw;
            }
        }

        /// <summary>
        /// Default success hook for the runner list. It takes no request arguments and logs only
        /// timing, status and path from the response.
        /// </summary>
        private void AfterGetAdminRunnersDefaultImplementation(
            IGetAdminRunnersApiResponse apiResponseLocalVar
        )
        {
            // Same layout as the other hooks: elapsed seconds left-aligned in nine characters,
            // then status code and path, separated by vertical bars.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
