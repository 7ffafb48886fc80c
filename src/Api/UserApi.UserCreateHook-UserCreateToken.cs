/*
 * Sends POST requests for three user operations (creating a hook, creating an OAuth2 application,
 * obtaining a runner registration token) and holds the validation, logging and error hooks for a
 * fourth that creates an access token. Each request method follows the same fixed path: validate
 * input, build the URI from the HttpClient base address, fetch each credential from the key
 * providers and attach it to headers or the query, send, wrap the reply in a typed response, then
 * log and raise events. A 429 reply puts every credential used on that request into rate limiting.
 * Failures are logged, raised as error events and rethrown. The OrDefault variants call the
 * throwing method and turn any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Task = System.Threading.Tasks.Task;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi
    {
        /// <summary>
        /// Creates a hook for an authenticated user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of ApiResponse (Hook)</returns>
        public async Task<IUserCreateHookApiResponse> UserCreateHookAsync(Net.Model.CreateHookOption body, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can pass its Path to the error hook; if
            // validation throws first, the path is still the builder's initial value rather than
            // the endpoint route.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs inside the try, so an ArgumentNullException from a null body also goes
                // through the error logging and the error event before it is rethrown.
                ValidateUserCreateHook(body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from the base address; the path is
                    // built separately below so a base path is kept in front of the route.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/hooks" : HttpClient.BaseAddress.AbsolutePath + "/user/hooks";

                    // Starts an empty query collection that the query-bound credentials below add
                    // to; ToString on it later produces the encoded query text.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // A body that is already a Stream is sent as raw stream content; anything else
                    // is serialized to JSON with the shared serializer options. Disposing the
                    // request at the end of the using block also disposes this content.
                    httpRequestMessageLocalVar.Content = (object)body is System.IO.Stream stream
                                                       ? new StreamContent(stream)
                                                       : new StringContent(System.Text.Json.JsonSerializer.Serialize(body, _jsonSerializerOptions));
                    // Collects every credential attached to this request so that all of them can
                    // be put into rate limiting together if the server answers 429.
                    List<Net.Client.TokenBase> tokenBaseLocalVars = new List<Net.Client.TokenBase>();

                    // Each credential is fetched by name from the provider and awaited in turn, so
                    // cancellation can stop the method before any network call is made.
                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableX_MIVAZA_OTP);
                    // The first three credentials are applied to request headers; the next three
                    // go into the query string.
                    tokenApiKeyLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableAuthorization);
                    tokenApiKeyLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableSudo);
                    tokenApiKeyLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableAccessToken);
                    // The request, the URI builder and the shared query collection are all passed
                    // so the token can place its value into the query.
                    tokenApiKeyLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Query is rebuilt from the collection after each query credential, so the
                    // builder always reflects everything added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableSudoQuery);
                    tokenApiKeyLocalVariableSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableToken);
                    tokenApiKeyLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set only after all three query credentials have been applied, so the final
                    // URI carries the complete query string.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic credential is fetched with an empty name and applied as a header
                    // with an empty second argument; it is added to the list like the others so it
                    // is also rate limited on a 429.
                    Net.Client.BasicToken tokenBasicLocalVariable = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenBasicLocalVariable);
                    tokenBasicLocalVariable.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Content-Type header is set only when a type is selected and the request
                    // has content.
                    string contentTypeLocalVar = Net.Client.ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    // An Accept header is added only when a value is selected from the candidate
                    // list.
                    string acceptLocalVar = Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));


                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    // Captured in UTC just before sending; the response's DownloadedAt minus this
                    // value is what the logging hook reports as elapsed seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Disposing the response at the end of this block is safe for the returned
                    // object because the body has already been read into a string.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template is passed alongside the raw content and timing so the
                        // typed response can parse the body with the same serializer options used
                        // to send it.
                        UserCreateHookApiResponse apiResponseLocalVar = new UserCreateHookApiResponse(LoggerFactory.CreateLogger<UserCreateHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/hooks", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs before the public event, so the log entry is
                        // written even if an event subscriber throws.
                        AfterUserCreateHookDefaultImplementation(apiResponseLocalVar, body);

                        // An exception thrown here or later inside the try reaches the catch below
                        // and goes through the error path.
                        Events.ExecuteOnUserCreateHook(apiResponseLocalVar);
                        // Only status 429 triggers rate limiting, and it applies to every
                        // credential in the list, not only to the one the server may have
                        // rejected.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        // The response is returned for any status code, including errors;
                        // non-success statuses do not throw here.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Receives both the route template and the concrete path so the error can be
                // related to the endpoint.
                OnErrorUserCreateHookDefaultImplementation(e, "/user/hooks", uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorUserCreateHook(e);
                // Rethrows with the original stack trace after logging and the error event, so
                // callers of this method still see the failure.
                throw;
            }
        }

        /// <summary>
        /// The only check before the OAuth2 application request; a null body is rejected before any
        /// credential is fetched or any request is built.
        /// </summary>
        private void ValidateUserCreateOAuth2Application(Net.Model.CreateOAuth2ApplicationOptions body)
        {
            if (body == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        private void AfterUserCreateOAuth2ApplicationDefaultImplementation(IUserCreateOAuth2ApplicationApiResponse apiResponseLocalVar, Net.Model.CreateOAuth2ApplicationOptions body)
        {
            // Writes the round-trip time in seconds, padded to nine characters, followed by the
            // status code and the request path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorUserCreateOAuth2ApplicationDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Net.Model.CreateOAuth2ApplicationOptions body)
        {
            // Logs the exception with a fixed message; the path and body parameters are accepted
            // but not written to the log.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// creates a new OAuth2 application
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of ApiResponse (OAuth2Application)</returns>
        public async Task<IUserCreateOAuth2ApplicationApiResponse> UserCreateOAuth2ApplicationOrDefaultAsync(Net.Model.CreateOAuth2ApplicationOptions body, CancellationToken cancellationToken = default)
        {
            // Delegates to the throwing variant, which has already logged the error and raised the
            // error event before the exception reaches here.
            try
            {
                return await UserCreateOAuth2ApplicationAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure, including cancellation and argument errors, becomes a null result,
                // so callers must check for null instead of catching.
                return null;
            }
        }

        /// <summary>
        /// creates a new OAuth2 application
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of ApiResponse (OAuth2Application)</returns>
        public async Task<IUserCreateOAuth2ApplicationApiResponse> UserCreateOAuth2ApplicationAsync(Net.Model.CreateOAuth2ApplicationOptions body, CancellationToken cancellationToken = default)
        {
            // Same request pipeline as hook creation, aimed at the OAuth2 applications route.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateUserCreateOAuth2Application(body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Uses the same base-path rule as above; for example, a base path "/api" gives
                    // "/api/user/applications/oauth2".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/applications/oauth2" : HttpClient.BaseAddress.AbsolutePath + "/user/applications/oauth2";

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // A body that is a Stream is passed through as stream content; otherwise the
                    // options object is serialized to JSON.
                    httpRequestMessageLocalVar.Content = (object)body is System.IO.Stream stream
                                                       ? new StreamContent(stream)
                                                       : new StringContent(System.Text.Json.JsonSerializer.Serialize(body, _jsonSerializerOptions));
                    List<Net.Client.TokenBase> tokenBaseLocalVars = new List<Net.Client.TokenBase>();

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableX_MIVAZA_OTP);
                    tokenApiKeyLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableAuthorization);
                    tokenApiKeyLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableSudo);
                    tokenApiKeyLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableAccessToken);
                    tokenApiKeyLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableSudoQuery);
                    tokenApiKeyLocalVariableSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableToken);
                    tokenApiKeyLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    Net.Client.BasicToken tokenBasicLocalVariable = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenBasicLocalVariable);
                    tokenBasicLocalVariable.UseInHeader(httpRequestMessageLocalVar, "");

                    // Two content types are offered here; whichever one the selector returns
                    // becomes the Content-Type, provided it is not null and content exists.
                    string contentTypeLocalVar = Net.Client.ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    string acceptLocalVar = Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));


                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    // Taken just before sending so the logged duration covers sending the request
                    // and reading the full response body.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        UserCreateOAuth2ApplicationApiResponse apiResponseLocalVar = new UserCreateOAuth2ApplicationApiResponse(LoggerFactory.CreateLogger<UserCreateOAuth2ApplicationApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/applications/oauth2", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterUserCreateOAuth2ApplicationDefaultImplementation(apiResponseLocalVar, body);

                        Events.ExecuteOnUserCreateOAuth2Application(apiResponseLocalVar);
                        // On 429, every credential gathered for this request, from headers, query
                        // and basic auth, is put into rate limiting before the response is
                        // returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The builder path is available even when validation failed first, because the
                // builder was created before the try.
                OnErrorUserCreateOAuth2ApplicationDefaultImplementation(e, "/user/applications/oauth2", uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorUserCreateOAuth2Application(e);
                throw;
            }
        }

        /// <summary>
        /// Logs the same timing, status and path line as the other endpoints; this endpoint has no
        /// request body to pass.
        /// </summary>
        private void AfterUserCreateRunnerRegistrationTokenDefaultImplementation(IUserCreateRunnerRegistrationTokenApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception; the route template and concrete path are accepted but not used.
        /// </summary>
        private void OnErrorUserCreateRunnerRegistrationTokenDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns a runner registration token
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of ApiResponse (RegistrationToken)</returns>
        public async Task<IUserCreateRunnerRegistrationTokenApiResponse> UserCreateRunnerRegistrationTokenOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                // Calls the throwing variant, whose catch has already logged and raised the error
                // event before control reaches the catch here.
                return await UserCreateRunnerRegistrationTokenAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception becomes null, so a null return means the call failed for some
                // reason that is not reported here.
                return null;
            }
        }

        /// <summary>
        /// Returns a runner registration token
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of ApiResponse (RegistrationToken)</returns>
        public async Task<IUserCreateRunnerRegistrationTokenApiResponse> UserCreateRunnerRegistrationTokenAsync(CancellationToken cancellationToken = default)
        {
            // Takes no body, so there is no validation step, no request content and no
            // Content-Type or Accept header.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same base-path rule as above; a root base address gives just
                    // "/user/actions/runners/registration-token".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/runners/registration-token" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/runners/registration-token";

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Credentials are gathered in the same order as the other endpoints: three
                    // header credentials, three query credentials, then basic authentication.
                    List<Net.Client.TokenBase> tokenBaseLocalVars = new List<Net.Client.TokenBase>();

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableX_MIVAZA_OTP);
                    tokenApiKeyLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableAuthorization);
                    tokenApiKeyLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableSudo);
                    tokenApiKeyLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableAccessToken);
                    tokenApiKeyLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableSudoQuery);
                    tokenApiKeyLocalVariableSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Net.Client.ApiKeyToken tokenApiKeyLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenApiKeyLocalVariableToken);
                    tokenApiKeyLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned after the last query credential so the URI includes every value
                    // placed in the query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    Net.Client.BasicToken tokenBasicLocalVariable = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);

                    tokenBaseLocalVars.Add(tokenBasicLocalVariable);
                    tokenBasicLocalVariable.UseInHeader(httpRequestMessageLocalVar, "");


                    // Sent as a POST with no content.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built from the response string read above together with the timing and
                        // the route, in the same way as the other typed responses.
                        UserCreateRunnerRegistrationTokenApiResponse apiResponseLocalVar = new UserCreateRunnerRegistrationTokenApiResponse(LoggerFactory.CreateLogger<UserCreateRunnerRegistrationTokenApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/actions/runners/registration-token", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterUserCreateRunnerRegistrationTokenDefaultImplementation(apiResponseLocalVar);

                        Events.ExecuteOnUserCreateRunnerRegistrationToken(apiResponseLocalVar);
                        // A 429 reply marks every collected credential as rate limited; other
                        // statuses are returned without any credential change.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Error path as in the other methods: log, raise the endpoint's error event, then
                // rethrow.
                OnErrorUserCreateRunnerRegistrationTokenDefaultImplementation(e, "/user/actions/runners/registration-token", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorUserCreateRunnerRegistrationToken(e);
                throw;
            }
        }

        /// <summary>
        /// Input checks for access-token creation: the username is required, and the body is
        /// optional.
        /// </summary>
        private void ValidateUserCreateToken(string username, Net.Client.Option<Net.Model.CreateAccessTokenOption> body)
        {
            if (username == null)
                throw new System.ArgumentNullException(nameof(username));

            // An unset body passes; a body that was set but holds null is rejected, so an
            // explicitly supplied null is treated differently from leaving the argument out.
            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        private void AfterUserCreateTokenDefaultImplementation(IUserCreateTokenApiResponse apiResponseLocalVar, string username, Net.Client.Option<Net.Model.CreateAccessTokenOption> body)
        {
            // Same line format as the other endpoints; the username and body parameters are not
            // written to the log.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorUserCreateTokenDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, Net.Client.Option<Net.Model.CreateAccessTokenOption> body)
        {
            // Logs the exception with the shared fixed message; the other parameters are accepted
            // but not used.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Generate an access token for the specified user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="body">Options when create access token (optional)</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of ApiResponse (AccessToken)</returns>
        public async Task<IUserCreateTokenApiResponse> UserCreateTokenOrDefaultAsync(string username, Net.Client.Option<Net.Model.CreateAccessTokenOption> body = default, CancellationToken cancellationToken = default)
        {
            // The body defaults to an unset option, which validation accepts; only the username is
            // required.
            try
            {
                return await UserCreateTokenAsync(username, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception becomes null, so callers cannot tell a validation failure from a
                // network error through this method.
                return null;
            }
        }
    }
}
