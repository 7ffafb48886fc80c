/*
 * Sends admin requests for the runner registration token, user creation, cron listing and cron
 * runs, with null-returning wrappers for these and for hook deletion. Each Async method builds a
 * URI from HttpClient.BaseAddress plus a fixed endpoint path and fills in query values. It then
 * attaches six API-key tokens and one basic token from the shared providers, sends the request and
 * wraps the result in a typed response built with the shared _jsonSerializerOptions. It logs
 * through its After hook, raises the matching Events callback and, on a 429 status, puts every
 * token it used into rate limiting. Any exception goes through the OnError hook and the error
 * event, then is rethrown; the OrDefault wrappers turn that rethrow into a null result.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class AdminApi : IAdminApi, IApi
    {
        /// <summary>
        /// Create a registration token to register global runners
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IAdminCreateRunnerRegistrationTokenApiResponse> AdminCreateRunnerRegistrationTokenAsync(System.Threading.CancellationToken cancellationToken = default)
        {
            // Created outside the try so the catch block can still read its Path. If a failure
            // happens before the path is assigned, the catch sees the default path of a fresh
            // UriBuilder, which is "/".
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // The request message is disposed when this block ends, which is after the
                // response object has been built and returned from inside it.
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from the base address; its query,
                    // fragment and user info are not carried over. BaseAddress must be set,
                    // otherwise this dereference throws and the failure goes through the catch
                    // block like any other error.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/actions/runners/registration-token" : HttpClient.BaseAddress.AbsolutePath + "/admin/actions/runners/registration-token";

                    // Starts from an empty collection whose ToString renders URL-encoded
                    // name=value pairs joined by '&'. The query-string tokens below write into
                    // this one collection.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Every token obtained for this request is collected here so that a 429
                    // response can put all of them into rate limiting, not just one.
                    List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

                    // The first three keys are requested and attached in this fixed order through
                    // UseInHeader. Each GetAsync is awaited in turn and honours the cancellation
                    // token.
                    Client.ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    // The next three keys go through UseInQuery, which receives both the builder
                    // and the shared collection. Query is reassigned after each one so the builder
                    // always reflects everything added to the collection so far.
                    Client.ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Client.ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Client.ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed on the request only after the last query token, so any
                    // builder change made after this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is applied after RequestUri is set because it goes through
                    // UseInHeader and does not need the query collection.
                    Client.BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // This POST carries no Content, so no Content-Type or Accept header is set for
                    // it.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    // Taken after all token awaits have finished, so the timing stored in the
                    // response covers the HTTP exchange and not the time spent fetching
                    // credentials.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // SendAsync does not throw for non-success status codes, so 4xx and 5xx
                    // replies come back here as ordinary responses rather than going to the catch
                    // block.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read as a string before the response message is disposed,
                        // whatever the status code, so the response object below keeps the raw
                        // text.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response receives the endpoint template rather than the resolved
                        // URI, along with the request start time and the serializer options it
                        // uses.
                        AdminCreateRunnerRegistrationTokenApiResponse apiResponseLocalVar = new AdminCreateRunnerRegistrationTokenApiResponse(LoggerFactory.CreateLogger<AdminCreateRunnerRegistrationTokenApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/actions/runners/registration-token", requestedAtLocalVar, this._jsonSerializerOptions);
                        // The default After hook runs before the event, so its log entry comes
                        // ahead of anything the subscribers do.
                        AfterAdminCreateRunnerRegistrationTokenDefaultImplementation(apiResponseLocalVar);

                        // This call is inside the try, so an exception thrown by a subscriber goes
                        // through the error hook and error event and is then rethrown.
                        Events.ExecuteOnAdminCreateRunnerRegistrationToken(apiResponseLocalVar);

                        // Only status 429 triggers rate limiting; other failures, including 5xx,
                        // return the response without touching the tokens.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Client.TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Each token gathered above is marked, whether it was attached
                                // through a header or through the query.
                                tokenBase.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Receives both the endpoint template and whatever path the builder held when the
                // failure happened, which may still be the builder's default.
                OnErrorAdminCreateRunnerRegistrationTokenDefaultImplementation(e, "/admin/actions/runners/registration-token", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorAdminCreateRunnerRegistrationToken(e);
                // A bare throw keeps the original stack trace, so callers see where the failure
                // actually happened.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="body">Options for creating the user </param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateAdminCreateUser(Client.Option<Model.CreateUserOption> body)
        {
            // An unset Option passes and the request is sent without a body; only an Option that
            // is explicitly set to null is rejected.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="body">Options for creating the user </param>
        private void AfterAdminCreateUserDefaultImplementation(IAdminCreateUserApiResponse apiResponseLocalVar, Client.Option<Model.CreateUserOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="body">Options for creating the user </param>
        private void OnErrorAdminCreateUserDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Client.Option<Model.CreateUserOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a user Create a user. Sudo is required to perform this operation.
        /// </summary>
        /// <param name="body">Options for creating the user  (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IAdminCreateUserApiResponse</returns>
        public async System.Threading.Tasks.Task<IAdminCreateUserApiResponse> AdminCreateUserOrDefaultAsync(Client.Option<Model.CreateUserOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from AdminCreateUserAsync, including a cancellation or a validation
            // failure, becomes a null result. The inner call has already logged it and raised the
            // error event before rethrowing.
            try
            {
                return await AdminCreateUserAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Create a user Create a user. Sudo is required to perform this operation.
        /// </summary>
        /// <param name="body">Options for creating the user  (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IAdminCreateUserApiResponse> AdminCreateUserAsync(Client.Option<Model.CreateUserOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the catch block; if validation fails, the path logged there
            // is still the builder default "/".
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so an ArgumentNullException is logged, reported
                // through the error event and then rethrown like a transport error.
                ValidateAdminCreateUser(body);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // The same joining rule as the other endpoints: "/" gives "/admin/users", and
                    // "/gw" gives "/gw/admin/users".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users" : HttpClient.BaseAddress.AbsolutePath + "/admin/users";

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // A body value that is a Stream is sent as raw stream content; any other value
                    // is serialized to JSON with the shared options. An unset body leaves Content
                    // null, which also skips the Content-Type step below.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = ((object)body.Value) is System.IO.Stream streamLocalVar
                            ? new StreamContent(streamLocalVar)
                            : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Collected tokens are used only for the 429 handling after the response
                    // arrives.
                    List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

                    Client.ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // The query tokens write into the same collection; the reassignment after each
                    // one copies that collection into the builder.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Client.ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Client.ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // From here on the URI is frozen on the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Client.BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // Replaces the Content-Type that StringContent or StreamContent set on its own
                    // with the selected value. The check on Content means a request with no body
                    // gets no Content-Type header.
                    string contentTypeLocalVar = Client.ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    // Accept is added only if a value is selected; a null result leaves the
                    // request without an Accept header.
                    string acceptLocalVar = Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    // The response later combines this start time with its own download time.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read in full before the using block disposes the response message.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        AdminCreateUserApiResponse apiResponseLocalVar = new AdminCreateUserApiResponse(LoggerFactory.CreateLogger<AdminCreateUserApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/users", requestedAtLocalVar, this._jsonSerializerOptions);
                        // The body Option is passed along with the response, matching the
                        // signature of the After hook.
                        AfterAdminCreateUserDefaultImplementation(apiResponseLocalVar, body);

                        Events.ExecuteOnAdminCreateUser(apiResponseLocalVar);

                        // A 429 reply marks every collected token as rate limited and is still
                        // returned to the caller.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Client.TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The body Option is forwarded to the error hook alongside the template and the
                // current builder path.
                OnErrorAdminCreateUserDefaultImplementation(e, "/admin/users", uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorAdminCreateUser(e);
                throw;
            }
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        private void AfterAdminCronListDefaultImplementation(IAdminCronListApiResponse apiResponseLocalVar, Client.Option<int> page, Client.Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        private void OnErrorAdminCronListDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Client.Option<int> page, Client.Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List cron tasks List all cron tasks
        /// </summary>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IAdminCronListApiResponse</returns>
        public async System.Threading.Tasks.Task<IAdminCronListApiResponse> AdminCronListOrDefaultAsync(Client.Option<int> page = default, Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns null instead of throwing for any failure of AdminCronListAsync, after that
            // call has already logged the error and raised its error event.
            try
            {
                return await AdminCronListAsync(page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// List cron tasks List all cron tasks
        /// </summary>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IAdminCronListApiResponse> AdminCronListAsync(Client.Option<int> page = default, Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try for use in the catch block.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // The list endpoint has no placeholders, so the joined path is used as it is.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/cron" : HttpClient.BaseAddress.AbsolutePath + "/admin/cron";

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Paging values are sent only when their Option is set. For example, page set
                    // to 2 with limit unset adds a page entry and no limit key, leaving paging
                    // defaults to the server.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value, "o");

                    // Formatted by ClientUtils.ParameterToString with the same "o" format argument
                    // as page.
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value, "o");

                    // Written before the tokens are added, so later UseInQuery calls add to these
                    // paging values rather than replacing them.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

                    Client.ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // The same collection already holds page and limit, so the rebuilt query
                    // contains both the paging values and any token values.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Client.ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Client.ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set only after all query values are in place, so paging and token values
                    // both reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Client.BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // A GET with no body gets only an Accept header; no Content-Type step is
                    // needed.
                    string acceptLocalVar = Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // GET is the only verb in this file's requests that sends no Content at all by
                    // design of the method, since no body parameter exists.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The content is read even for error statuses, so callers can inspect the
                        // server's reply text.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        AdminCronListApiResponse apiResponseLocalVar = new AdminCronListApiResponse(LoggerFactory.CreateLogger<AdminCronListApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/cron", requestedAtLocalVar, this._jsonSerializerOptions);
                        // The page and limit Options are passed to the After hook along with the
                        // response.
                        AfterAdminCronListDefaultImplementation(apiResponseLocalVar, page, limit);

                        // Subscribers see the response after the default log entry has been
                        // written.
                        Events.ExecuteOnAdminCronList(apiResponseLocalVar);

                        // On 429 the tokens are marked before the response is handed back, so
                        // later calls can see the rate-limited state.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Client.TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Page and limit are passed to the error hook so it receives the same inputs as
                // the request.
                OnErrorAdminCronListDefaultImplementation(e, "/admin/cron", uriBuilderLocalVar.Path, page, limit);
                Events.ExecuteOnErrorAdminCronList(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="task">task to run</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateAdminCronRun(string task)
        {
            // Only null is rejected; an empty string passes and produces the path "/admin/cron/".
            if (task == null)
                throw new ArgumentNullException(nameof(task));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="task">task to run</param>
        private void AfterAdminCronRunDefaultImplementation(IAdminCronRunApiResponse apiResponseLocalVar, string task)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="task">task to run</param>
        private void OnErrorAdminCronRunDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string task)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Run a cron task
        /// </summary>
        /// <param name="task">task to run</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IAdminCronRunApiResponse</returns>
        public async System.Threading.Tasks.Task<IAdminCronRunApiResponse> AdminCronRunOrDefaultAsync(string task, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Any failure, including cancellation or a null task, produces null instead of an
                // exception, after the inner call has already logged it and raised its error
                // event.
                return await AdminCronRunAsync(task, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Run a cron task
        /// </summary>
        /// <param name="task">task to run</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IAdminCronRunApiResponse> AdminCronRunAsync(string task, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try; after the placeholder replacement, the catch block sees the
            // resolved path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null task throws inside the try, so it is logged and reported through the
                // error event before being rethrown.
                ValidateAdminCronRun(task);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // The template keeps a literal {task} placeholder, which is filled in on the
                    // next line.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/cron/{task}" : HttpClient.BaseAddress.AbsolutePath + "/admin/cron/{task}";
                    // The UriBuilder Path setter escapes braces, so the placeholder is looked up
                    // in its escaped form %7Btask%7D. The task value is percent-encoded with
                    // EscapeDataString, so a character such as '/' or '?' in it is encoded instead
                    // of being read as part of the URI structure.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btask%7D", Uri.EscapeDataString(task.ToString()));
                    // Created after the path is final; this endpoint adds no query values of its
                    // own, only token values.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // These tokens are the ones marked as rate limited if the server replies with
                    // 429.
                    List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

                    Client.ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // The query is rebuilt after each token so the builder holds everything placed
                    // in the collection so far.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Client.ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Client.ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Captures the resolved task path together with the token query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Client.BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // The cron run is a POST with no Content and no Accept header.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    // Taken after all tokens are fetched, just before sending.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template "/admin/cron/{task}" is stored rather than the resolved
                        // path, so responses for different tasks share the same path value.
                        AdminCronRunApiResponse apiResponseLocalVar = new AdminCronRunApiResponse(LoggerFactory.CreateLogger<AdminCronRunApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/cron/{task}", requestedAtLocalVar, this._jsonSerializerOptions);
                        // The task is passed to the After hook along with the response.
                        AfterAdminCronRunDefaultImplementation(apiResponseLocalVar, task);

                        // A subscriber exception here goes to the catch block and is rethrown
                        // after the error hook runs.
                        Events.ExecuteOnAdminCronRun(apiResponseLocalVar);

                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Client.TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Each token used for this request is marked, not only the one
                                // that may have caused the 429.
                                tokenBase.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The builder path passed here holds the escaped task value if the failure came
                // after the placeholder was replaced.
                OnErrorAdminCronRunDefaultImplementation(e, "/admin/cron/{task}", uriBuilderLocalVar.Path, task);
                Events.ExecuteOnErrorAdminCronRun(e);
                throw;
            }
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="id">id of the hook</param>
        private void AfterAdminDeleteHookDefaultImplementation(IAdminDeleteHookApiResponse apiResponseLocalVar, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="id">id of the hook</param>
        private void OnErrorAdminDeleteHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a hook Delete a hook
        /// </summary>
        /// <param name="id">id of the hook</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IAdminDeleteHookApiResponse</returns>
        public async System.Threading.Tasks.Task<IAdminDeleteHookApiResponse> AdminDeleteHookOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // The hook id is forwarded unchanged to AdminDeleteHookAsync, and any exception it
            // throws, including cancellation, becomes a null result.
            try
            {
                return await AdminDeleteHookAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
