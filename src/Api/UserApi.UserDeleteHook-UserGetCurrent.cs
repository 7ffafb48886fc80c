/*
 * Sends HTTP requests for several user-scoped endpoints: deleting a hook, deleting an OAuth2
 * application, patching a hook and fetching a user by name, plus a null-returning wrapper for
 * fetching the current user. Each request method follows one pipeline. It validates arguments,
 * builds an absolute URL from HttpClient.BaseAddress and a path template, and attaches six API-key
 * tokens (three as headers, three as query parameters) and a basic-auth token. It then sends,
 * wraps the raw response in an endpoint-specific response object, logs it, raises a success event,
 * and puts every token into rate-limit state on HTTP 429. A failure anywhere in that pipeline is
 * logged, raised as an error event and rethrown, and each OrDefault variant awaits its sibling and
 * turns any exception into a null result. All methods share UserApi's HttpClient, ApiKeyProvider,
 * BasicTokenProvider, Logger, LoggerFactory, Events and _jsonSerializerOptions members.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;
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
        /// Default post-response hook for the hook-delete call, run by UserDeleteHookAsync before
        /// the success event fires. It logs elapsed seconds (DownloadedAt minus RequestedAt,
        /// left-aligned in nine characters), the status code and the path template. The id argument
        /// is accepted but does not appear in the message.
        /// </summary>
        private void AfterUserDeleteHookDefaultImplementation(IUserDeleteHookApiResponse apiResponseLocalVar, long id)
        {
            // Microsoft.Extensions.Logging binds template placeholders to arguments by their order
            // of appearance, so the three values fill {0}, {1} and {3} in that order.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Default error hook for the hook-delete call. It writes the exception at error level with
        /// a fixed message; the path template, resolved path and id passed in by the catch block
        /// are not included in the entry.
        /// </summary>
        private void OnErrorUserDeleteHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserDeleteHookApiResponse"/>?</returns>
        public async Task<IUserDeleteHookApiResponse> UserDeleteHookOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from UserDeleteHookAsync ends here as a null result, including
            // transport failures, cancellation and a null BaseAddress. The inner call has already
            // logged it and fired the error event before rethrowing, so the caller loses only the
            // exception object.
            try
            {
                return await UserDeleteHookAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delete a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserDeleteHookApiResponse"/></returns>
        public async Task<IUserDeleteHookApiResponse> UserDeleteHookAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is created outside the try so the catch block can still read its Path.
            // If something throws before the endpoint path is assigned, the error hook receives
            // the builder's default path instead.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                // Host, port and scheme are copied from HttpClient.BaseAddress one by one because
                // the request URI is built absolute here rather than relative to the client's
                // base. A null BaseAddress throws at this point and goes through the error path
                // below.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                // A base path of just "/" would give a double slash if prefixed, so the template
                // is used as is; any other base path is prepended. For example, a base path of
                // "/api/v1" yields "/api/v1/user/hooks/{id}".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ?
                    "/user/hooks/{id}" :
                    HttpClient.BaseAddress.AbsolutePath + "/user/hooks/{id}";
                // Setting UriBuilder.Path percent-escapes the braces, so the placeholder is
                // searched for as "%7Bid%7D" rather than "{id}". For example, id 42 turns
                // "/user/hooks/%7Bid%7D" into "/user/hooks/42", and a negative id keeps its minus
                // sign, as in "-5".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                // An empty collection from ParseQueryString is used because its ToString yields a
                // URL-encoded "key=value&..." string, which the query-token steps below copy into
                // the builder.
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                // Every token fetched for this request is collected here so that a 429 response
                // can put all of them into rate-limit state together.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                // The first three keys are applied as request headers in a fixed order: the OTP
                // header, then Authorization, then Sudo. Each provider lookup is awaited in turn
                // and honours the cancellation token.
                ApiKeyToken apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                // The next three keys go into the query collection. After each one, the builder's
                // Query is rebuilt from the whole collection, so it holds every parameter added so
                // far.
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // RequestUri is assigned only after the last query token, so the sent URI carries
                // all three query parameters. Assigning it earlier would leave them out of the
                // request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic-auth token is looked up under an empty name and applied as a header.
                // Because it does not touch the URI, it can come after RequestUri is fixed.
                BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar0);
                basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                // The UTC timestamp is taken immediately before sending. The response object keeps
                // it as RequestedAt, and the after-hook subtracts it from DownloadedAt to log the
                // round-trip time.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);

                // The body is read fully into a string before the response message is disposed at
                // the end of the method. The response object is built from this string, not from
                // the stream.
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The wrapper receives the logger, request, response, body text, the serializer
                // options, and the unresolved path template rather than the concrete URL.
                Api.UserApi.UserDeleteHookApiResponse apiResponseLocalVar = new Api.UserApi.UserDeleteHookApiResponse(LoggerFactory.CreateLogger<Api.UserApi.UserDeleteHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                // The order is fixed: the default log hook runs first, then success-event
                // subscribers, then rate-limit handling, then the return. An exception thrown by a
                // subscriber is caught below and reported like a request failure.
                AfterUserDeleteHookDefaultImplementation(apiResponseLocalVar, id);

                Events.ExecuteOnUserDeleteHook(apiResponseLocalVar);

                // Only HTTP 429 triggers rate limiting. Other error statuses do not throw here;
                // they come back in the response object.
                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                {
                    // All seven tokens used for the request are put into rate-limit state, the six
                    // API keys and the basic token, not only the one that authenticated.
                    foreach (var tok in tokenBaseLocalVars)
                    {
                        tok.BeginRateLimit();
                    }
                }

                return apiResponseLocalVar;
            }
            catch (Exception exception)
            {
                // The catch logs first, then raises the error event, then rethrows with a bare
                // throw, which keeps the original stack trace. uriBuilderLocalVar.Path is the
                // resolved path only if it was set before the failure.
                OnErrorUserDeleteHookDefaultImplementation(exception, "/user/hooks/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorUserDeleteHook(exception);
                throw;
            }
        }

        /// <summary>
        /// Default post-response log hook for the OAuth2-application delete call. It uses the same
        /// elapsed-seconds, status and path-template format as the hook-delete hook.
        /// </summary>
        private void AfterUserDeleteOAuth2ApplicationDefaultImplementation(IUserDeleteOAuth2ApplicationApiResponse apiResponseLocalVar, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Default error hook for the OAuth2-application delete call; it logs the exception with a
        /// fixed message only.
        /// </summary>
        private void OnErrorUserDeleteOAuth2ApplicationDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete an OAuth2 Application
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">token to be deleted</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserDeleteOAuth2ApplicationApiResponse"/>?</returns>
        public async Task<IUserDeleteOAuth2ApplicationApiResponse> UserDeleteOAuth2ApplicationOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from UserDeleteOAuth2ApplicationAsync becomes a null result here,
            // after the inner method has logged it and fired its error event.
            try
            {
                return await UserDeleteOAuth2ApplicationAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delete an OAuth2 Application
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">token to be deleted</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserDeleteOAuth2ApplicationApiResponse"/></returns>
        public async Task<IUserDeleteOAuth2ApplicationApiResponse> UserDeleteOAuth2ApplicationAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // This runs the same pipeline as the hook delete, against the
            // "/user/applications/oauth2/{id}" template. The builder sits outside the try so the
            // catch block can read its path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                // With a base path of "/" the template is used unchanged; any other base path is
                // prefixed, so "/api" yields "/api/user/applications/oauth2/{id}".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ?
                    "/user/applications/oauth2/{id}" :
                    HttpClient.BaseAddress.AbsolutePath + "/user/applications/oauth2/{id}";
                // The Path setter above stores the braces escaped, hence the search for
                // "%7Bid%7D"; id 7 produces ".../oauth2/7".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                // Tokens are collected so that a 429 response can start rate limiting on each of
                // them.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                ApiKeyToken apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                // Each of the three query tokens rewrites Query from the full collection.
                // RequestUri below is set only after the last of them.
                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic-auth token goes in a header, so adding it after the URI is fixed does
                // not affect the address.
                BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar0);
                basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                // No body, Content-Type or Accept header is set for this DELETE.
                httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                // The UTC send time becomes RequestedAt and feeds the after-hook's elapsed-seconds
                // figure.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);

                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The wrapper is given the path template, not the resolved URL, so the after-hook
                // logs the template.
                Api.UserApi.UserDeleteOAuth2ApplicationApiResponse apiResponseLocalVar = new Api.UserApi.UserDeleteOAuth2ApplicationApiResponse(LoggerFactory.CreateLogger<Api.UserApi.UserDeleteOAuth2ApplicationApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/applications/oauth2/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                AfterUserDeleteOAuth2ApplicationDefaultImplementation(apiResponseLocalVar, id);

                Events.ExecuteOnUserDeleteOAuth2Application(apiResponseLocalVar);

                // On 429 all seven collected tokens enter rate-limit state, and the response is
                // still returned to the caller.
                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                {
                    foreach (var tok in tokenBaseLocalVars)
                    {
                        tok.BeginRateLimit();
                    }
                }

                return apiResponseLocalVar;
            }
            catch (Exception exception)
            {
                // The catch reports the failure with the template and the builder's current path,
                // raises the error event, then rethrows unchanged.
                OnErrorUserDeleteOAuth2ApplicationDefaultImplementation(exception, "/user/applications/oauth2/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorUserDeleteOAuth2Application(exception);
                throw;
            }
        }

        /// <summary>
        /// Rejects a body that was explicitly set to null; an unset Option passes and produces a
        /// request with no body. This check runs inside the try of UserEditHookAsync, so its
        /// ArgumentNullException is also logged and raised as an error event before it propagates.
        /// </summary>
        private void ValidateUserEditHook(Option<EditHookOption?> body)
        {
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Default post-response log hook for the hook update. The id and body arguments do not
        /// appear in the message.
        /// </summary>
        private void AfterUserEditHookDefaultImplementation(IUserEditHookApiResponse apiResponseLocalVar, long id, Option<EditHookOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Default error hook for the hook update; it logs the exception with a fixed message and
        /// ignores the other arguments.
        /// </summary>
        private void OnErrorUserEditHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id, Option<EditHookOption?> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Update a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to update</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserEditHookApiResponse"/>?</returns>
        public async Task<IUserEditHookApiResponse> UserEditHookOrDefaultAsync(long id, Option<EditHookOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Validation failures, transport errors and cancellation from UserEditHookAsync all
            // become a null result here.
            try
            {
                return await UserEditHookAsync(id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Update a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to update</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserEditHookApiResponse"/></returns>
        public async Task<IUserEditHookApiResponse> UserEditHookAsync(long id, Option<EditHookOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is outside the try so the catch block can report a path even when
            // validation fails before any path is set.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs first, before the request message or URI is created, so a null
                // body sends nothing.
                ValidateUserEditHook(body);
                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ?
                    "/user/hooks/{id}" :
                    HttpClient.BaseAddress.AbsolutePath + "/user/hooks/{id}";
                // The Path setter escapes the braces in the template, hence the "%7Bid%7D" search;
                // id 3 gives ".../user/hooks/3".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                // An unset body leaves Content null, so a PATCH with no body is sent. A set value
                // is tested for being a Stream by casting through object. A Stream is sent raw as
                // StreamContent; anything else is serialized to JSON with the shared serializer
                // options into StringContent.
                if (body.IsSet)
                    httpRequestMessageLocalVar.Content = (body.Value as object as Stream) != null ? new StreamContent(body.Value as object as Stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                // This is the same seven-token sequence as the other calls: three header keys,
                // three query keys, then one basic token.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                ApiKeyToken apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // RequestUri is fixed here, after all query tokens have been merged into the
                // builder.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar0);
                basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                // Content-Type is applied only when there is content, so an unset body sends no
                // Content-Type header. When it is set, it replaces whatever media type the content
                // object already carried.
                var contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                // An Accept header is added only when ClientUtils returns a value from the single
                // JSON candidate.
                var acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                // The UTC send time is recorded just before sending, for the elapsed-time figure
                // in the log.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);

                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The wrapper keeps the "/user/hooks/{id}" template, which the hook-delete call
                // also passes.
                Api.UserApi.UserEditHookApiResponse apiResponseLocalVar = new Api.UserApi.UserEditHookApiResponse(LoggerFactory.CreateLogger<Api.UserApi.UserEditHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                AfterUserEditHookDefaultImplementation(apiResponseLocalVar, id, body);

                Events.ExecuteOnUserEditHook(apiResponseLocalVar);

                // On 429, every collected token is put into rate-limit state and the response is
                // still returned.
                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                {
                    foreach (var tok in tokenBaseLocalVars)
                    {
                        tok.BeginRateLimit();
                    }
                }

                return apiResponseLocalVar;
            }
            catch (Exception exception)
            {
                // The body option is passed along to the error hook, which does not log it; the
                // error event then fires and the exception is rethrown.
                OnErrorUserEditHookDefaultImplementation(exception, "/user/hooks/{id}", uriBuilderLocalVar.Path, id, body);
                Events.ExecuteOnErrorUserEditHook(exception);
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected. An empty username passes and produces the path "/users/".
        /// </summary>
        private void ValidateUserGet(string username)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Default post-response log hook for the user lookup; the username does not appear in the
        /// message.
        /// </summary>
        private void AfterUserGetDefaultImplementation(IUserGetApiResponse apiResponseLocalVar, string username)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Default error hook for the user lookup; it logs the exception with a fixed message.
        /// </summary>
        private void OnErrorUserGetDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserGetApiResponse"/>?</returns>
        public async Task<IUserGetApiResponse> UserGetOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any failure of UserGetAsync, including a null username, yields a null result here.
            try
            {
                return await UserGetAsync(username, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get a user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserGetApiResponse"/></returns>
        public async Task<IUserGetApiResponse> UserGetAsync(string username, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is outside the try. If the username check fails, the error hook receives
            // the builder's default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // This check runs before username.ToString() below, so a null username surfaces as
                // ArgumentNullException rather than NullReferenceException.
                ValidateUserGet(username);
                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ?
                    "/users/{username}" :
                    HttpClient.BaseAddress.AbsolutePath + "/users/{username}";
                // The username is escaped with EscapeDataString before it replaces the escaped
                // placeholder, so, for example, "a b" is substituted as "a%20b".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                // This is the same token sequence as the other calls, and every token is kept for
                // rate-limit handling.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                ApiKeyToken apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar0);
                basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                // JSON is requested through Accept. No Content-Type is set because this GET
                // carries no body.
                var acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                // The UTC send time feeds RequestedAt for the logged round-trip time.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);

                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The wrapper keeps the "/users/{username}" template rather than the resolved path
                // containing the actual name.
                Api.UserApi.UserGetApiResponse apiResponseLocalVar = new Api.UserApi.UserGetApiResponse(LoggerFactory.CreateLogger<Api.UserApi.UserGetApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}", requestedAtLocalVar, _jsonSerializerOptions);
                AfterUserGetDefaultImplementation(apiResponseLocalVar, username);

                Events.ExecuteOnUserGet(apiResponseLocalVar);

                // Only 429 triggers rate limiting on all collected tokens; other statuses are
                // returned as they are.
                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                {
                    foreach (var tok in tokenBaseLocalVars)
                    {
                        tok.BeginRateLimit();
                    }
                }

                return apiResponseLocalVar;
            }
            catch (Exception exception)
            {
                // The error hook receives the template and the builder's current path, then the
                // error event fires and the exception is rethrown.
                OnErrorUserGetDefaultImplementation(exception, "/users/{username}", uriBuilderLocalVar.Path, username);
                Events.ExecuteOnErrorUserGet(exception);
                throw;
            }
        }

        /// <summary>
        /// Default log hook for the current-user call. It takes only the response because that call
        /// has no parameters.
        /// </summary>
        private void AfterUserGetCurrentDefaultImplementation(IUserGetCurrentApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Default error hook for the current-user call; it logs the exception with a fixed
        /// message.
        /// </summary>
        private void OnErrorUserGetCurrentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get the authenticated user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserGetCurrentApiResponse"/>?</returns>
        public async Task<IUserGetCurrentApiResponse> UserGetCurrentOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns null in place of any exception thrown while awaiting UserGetCurrentAsync,
            // including cancellation.
            try
            {
                return await UserGetCurrentAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
