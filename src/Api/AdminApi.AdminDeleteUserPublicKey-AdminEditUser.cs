/*
 * Implements the administrator calls for deleting a user's public key, editing a system webhook,
 * editing a user, and the start of listing all emails. Each call validates its arguments and
 * builds an absolute URI from the HttpClient base address plus a route template with its
 * placeholders replaced. It then attaches every credential the ApiKeyProvider and
 * BasicTokenProvider hand out, sends the request, and wraps the reply in an operation-specific
 * response object. Per-operation After and OnError helpers log each outcome, and the Events hooks
 * fire for success and failure. A 429 reply starts a rate-limit period on every token used, and
 * each OrDefault wrapper turns any exception into a null result.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class AdminApi : IAdminApi, IApi
    {
        /// <summary>
        /// Delete a user&#39;s public key Deletes a public key of a user  Required permissions: admin
        /// </summary>
        /// <param name="username">username of user</param>
        /// <param name="id">id of the key to delete</param>
        /// <param name="cancellationToken">Cancellation token, optional</param>
        /// <returns>Task of ApiResponse</returns>
        public async Task<IAdminDeleteUserPublicKeyApiResponse> AdminDeleteUserPublicKeyAsync(string username, long id, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report whatever path was built
            // before a failure; if the failure happens before the path is assigned, the builder's
            // default path is reported instead.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs before any request object or token is created, so a bad argument
                // fails without touching the token providers or the network; the exception still
                // passes through the catch below and its logging and error events.
                ValidateAdminDeleteUserPublicKey(username);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only scheme, host, port and base path are copied from
                    // HttpClient.BaseAddress, so the HttpClient must have a base address; any
                    // exception from reading it is handled by the catch like other failures.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base address with a path is prefixed to the route. For example, a base
                    // path of /api/v1 gives /api/v1/admin/users/{username}/keys/{id}, while a bare
                    // / base path gives the route unchanged, avoiding a double slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users/{username}/keys/{id}" : HttpClient.BaseAddress.AbsolutePath + "/admin/users/{username}/keys/{id}";
                    // Setting UriBuilder.Path escapes the braces, so the placeholder is searched
                    // for as %7Busername%7D. The username is data-escaped first, so "bob smith"
                    // becomes bob%20smith and a slash in a name cannot add a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));
                    // The numeric id replaces its escaped placeholder the same way, so an id of 42
                    // yields /admin/users/bob/keys/42.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    // Starts as an empty query collection; query-string tokens add their
                    // parameters to it, and it is then written back into the builder.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);
                    // Every token attached below is also collected here so that all of them can be
                    // put into a rate-limit period if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The first three keys are attached as request headers, in the order the
                    // provider is asked for them; each await may wait on the provider and honours
                    // the cancellation token.
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // Query tokens write into the shared collection rather than the URI directly,
                    // so the builder's Query is reassigned after each one. After the third such
                    // token, the query holds every parameter added so far.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The request URI is fixed only after the last query token has been applied;
                    // setting it earlier would send the request without those parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential goes into a header, so it can be added after the URI
                    // has been fixed. It joins the token list like the keys.
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // The DELETE request carries no body and sets no Accept header.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Taken immediately before sending, in UTC, so the duration logged by the
                    // After helper spans the network call and the read of the body.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before the response object is
                        // built. The response message is disposed when this block ends, so the
                        // response object gets the already-read text.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template, not the concrete path, is passed to the response
                        // object, so logs and consumers can group calls by endpoint regardless of
                        // username or id.
                        AdminDeleteUserPublicKeyApiResponse apiResponseLocalVar = new AdminDeleteUserPublicKeyApiResponse(LoggerFactory.CreateLogger<AdminDeleteUserPublicKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/users/{username}/keys/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging happens before the event hooks run, and both run before the
                        // rate-limit check, so subscribers also see 429 replies.
                        AfterAdminDeleteUserPublicKeyDefaultImplementation(apiResponseLocalVar, username, id);

                        Events.ExecuteOnAdminDeleteUserPublicKey(apiResponseLocalVar);

                        // A 429 reply starts a rate-limit period on every token that was attached
                        // to this request, not only on the one the server may have objected to.
                        if(httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        // Every status code, including errors and 429, comes back as a response
                        // object; this method throws only for exceptions raised while validating,
                        // building, sending or reading.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Failures are logged with both the route template and the path built so far, then
                // reported to the error event subscribers.
                OnErrorAdminDeleteUserPublicKeyDefaultImplementation(e, "/admin/users/{username}/keys/{id}", uriBuilderLocalVar.Path, username, id);
                Events.ExecuteOnErrorAdminDeleteUserPublicKey(e);
                // The bare rethrow keeps the original exception and stack trace for the caller,
                // after the logging and events have already run.
                throw;
            }
        }

        /// <summary>
        /// An unset option is allowed and means no request body; only an option that is explicitly
        /// set to null is rejected. The numeric id needs no check.
        /// </summary>
        private void ValidateAdminEditHook(Option<EditHookOption?> body)
        {
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Writes the elapsed seconds between request and download, the status code and the path,
        /// with the seconds value left-aligned in nine characters. The id and body parameters are
        /// accepted but not logged.
        /// </summary>
        private void AfterAdminEditHookDefaultImplementation(IAdminEditHookApiResponse apiResponseLocalVar, long id, Option<EditHookOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message; the template, path, id and body arguments are
        /// accepted but not included in the log entry.
        /// </summary>
        private void OnErrorAdminEditHookDefaultImplementation(Exception exception, string pathFormat, string path, long id, Option<EditHookOption?> body)
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Edit a system webhook An error is returned if the Hook is default.
        /// </summary>
        /// <param name="id">id of the hook</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation token, optional</param>
        /// <returns>IAdminEditHookApiResponse</returns>
        public async Task<IAdminEditHookApiResponse> AdminEditHookOrDefaultAsync(long id, Option<EditHookOption?> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited inside the try so that faults from the asynchronous call are caught here
                // and not passed to the caller.
                return await AdminEditHookAsync(id, body, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception, including cancellation, becomes a null result. The inner method
                // has already logged the error and fired its error event before rethrowing.
                return null;
            }
        }

        /// <summary>
        /// Edit a system webhook An error is returned if the Hook is default.
        /// </summary>
        /// <param name="id">id of the hook</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation token, optional</param>
        /// <returns>Task of ApiResponse</returns>
        public async Task<IAdminEditHookApiResponse> AdminEditHookAsync(long id, Option<EditHookOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the delete call: the catch reports
            // the path that was reached.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Checks only the optional body; if the option is set to null, the exception is
                // raised before any URI or request is built.
                ValidateAdminEditHook(body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same base-path joining as the delete call; for example a base path of /api
                    // gives /api/admin/hooks/{id}.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/hooks/{id}" : HttpClient.BaseAddress.AbsolutePath + "/admin/hooks/{id}";
                    // Only one placeholder exists here; id 7 produces /admin/hooks/7 under a root
                    // base address.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);

                    // A body that is a Stream is sent as raw stream content without serialization;
                    // any other value is serialized to JSON with the client's shared serializer
                    // options. An unset option leaves the request with no content at all.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Collected for the 429 handling further down, in the same way as in the
                    // delete call.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same credential sequence as the delete call: three header keys, three query
                    // keys, then the basic credential.
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The query is rebuilt from the collection after each query token so the
                    // builder always holds the full set of parameters added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned only after the last query token, since later query changes would
                    // not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Accept header is added only when the helper picks a value from the list;
                    // a null choice leaves Accept unset.
                    String[] accepts = new String[] { "application/json" };
                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // The Content-Type header belongs to the content, so it is set only when a
                    // body was attached; a PATCH with an unset body goes out without one.
                    String[] contentTypes = new String[] { "application/json" };
                    String contentTypeLocalVar = ClientUtils.SelectHeaderContentType(contentTypes);
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // Timestamp for the duration logged by the After helper, taken after all
                    // headers are in place.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is buffered as text before the response object is built and
                        // before the response message is disposed.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built with the /admin/hooks/{id} template instead of the concrete path,
                        // for per-endpoint grouping.
                        AdminEditHookApiResponse apiResponseLocalVar = new AdminEditHookApiResponse(LoggerFactory.CreateLogger<AdminEditHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterAdminEditHookDefaultImplementation(apiResponseLocalVar, id, body);

                        Events.ExecuteOnAdminEditHook(apiResponseLocalVar);

                        // A 429 reply places every token attached above into a rate-limit period
                        // after the events have run.
                        if(httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        // Any status code is returned as a response object; callers must check the
                        // status themselves.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error helper receives the template, the path reached and the original
                // arguments before the events fire and the exception is rethrown.
                OnErrorAdminEditHookDefaultImplementation(e, "/admin/hooks/{id}", uriBuilderLocalVar.Path, id, body);
                Events.ExecuteOnErrorAdminEditHook(e);
                throw;
            }
        }

        /// <summary>
        /// The username is required because it is placed in the path; a null username fails here,
        /// before ToString is called on it during path building.
        /// </summary>
        private void ValidateAdminEditUser(string username, Option<EditUserOption?> body)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));

            // As with the hook body, an unset option is accepted and only an explicitly null value
            // is rejected.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        private void AfterAdminEditUserDefaultImplementation(IAdminEditUserApiResponse apiResponseLocalVar, string username, Option<EditUserOption?> body)
        {
            // Logs the elapsed seconds, status code and path; the username and body are not
            // written to the log.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorAdminEditUserDefaultImplementation(Exception exception, string pathFormat, string path, string username, Option<EditUserOption?> body)
        {
            // Logs the exception with a fixed message and leaves out the path and arguments it
            // receives.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Edit an existing user
        /// </summary>
        /// <param name="username">username of user to edit</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation token, optional</param>
        /// <returns>IAdminEditUserApiResponse</returns>
        public async Task<IAdminEditUserApiResponse> AdminEditUserOrDefaultAsync(string username, Option<EditUserOption?> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaiting inside the try lets this wrapper catch asynchronous failures of the
                // edit call.
                return await AdminEditUserAsync(username, body, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Every exception yields null, so callers cannot tell a validation failure from a
                // network error or cancellation; the details are only in the log and error events.
                return null;
            }
        }

        /// <summary>
        /// Edit an existing user
        /// </summary>
        /// <param name="username">username of user to edit</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation token, optional</param>
        /// <returns>Task of ApiResponse</returns>
        public async Task<IAdminEditUserApiResponse> AdminEditUserAsync(string username, Option<EditUserOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch can pass along the partly built path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before the request is created, so a null username or an explicitly null
                // body fails without contacting any token provider.
                ValidateAdminEditUser(username, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Base-path joining as above; a base path of /api yields
                    // /api/admin/users/{username}.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users/{username}" : HttpClient.BaseAddress.AbsolutePath + "/admin/users/{username}";
                    // The data-escaped username replaces the escaped placeholder, so a name such
                    // as a/b becomes a%2Fb and stays one path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);

                    // A Stream body is passed through unchanged; any other body is serialized to
                    // JSON; an unset option sends no content.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Holds every attached credential so all of them can be rate-limited on a 429
                    // reply.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Final query rebuild; the collection now contains all three query-string
                    // credentials.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed after all query tokens so none of their parameters are lost.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // Here Content-Type is set before Accept, the reverse of the hook call; the
                    // two headers are independent, so the order does not change the request.
                    String[] contentTypes = new String[] { "application/json" };
                    String contentTypeLocalVar = ClientUtils.SelectHeaderContentType(contentTypes);
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    String[] accepts = new String[] { "application/json" };
                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // Sent as PATCH like the hook edit.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // Start time for the duration written by the After helper.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object gets the buffered text and the route template rather
                        // than the concrete path.
                        AdminEditUserApiResponse apiResponseLocalVar = new AdminEditUserApiResponse(LoggerFactory.CreateLogger<AdminEditUserApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/users/{username}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterAdminEditUserDefaultImplementation(apiResponseLocalVar, username, body);

                        Events.ExecuteOnAdminEditUser(apiResponseLocalVar);

                        // On 429 every token in the list, header and query alike, begins a
                        // rate-limit period.
                        if(httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the failure with the template and the path reached, then fires the error
                // event before rethrowing.
                OnErrorAdminEditUserDefaultImplementation(e, "/admin/users/{username}", uriBuilderLocalVar.Path, username, body);
                Events.ExecuteOnErrorAdminEditUser(e);
                throw;
            }
        }

        /// <summary>
        /// Logs duration, status and path for the email listing; the page and limit options are
        /// accepted but not logged.
        /// </summary>
        private void AfterAdminGetAllEmailsDefaultImplementation(IAdminGetAllEmailsApiResponse apiResponseLocalVar, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message; the paging options and paths are not part of
        /// the entry.
        /// </summary>
        private void OnErrorAdminGetAllEmailsDefaultImplementation(Exception exception, string pathFormat, string path, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List all emails
        /// </summary>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token, optional</param>
        /// <returns>IAdminGetAllEmailsApiResponse</returns>
        public async Task<IAdminGetAllEmailsApiResponse> AdminGetAllEmailsOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Paging options are passed through unchanged; an unset option means that
                // parameter is not supplied by this wrapper.
                return await AdminGetAllEmailsAsync(page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception from the listing call is swallowed and reported to the caller only
                // as a null result.
                return null;
            }
        }
    }
}
