/*
 * Wraps four GET endpoints that read instance-wide settings: the general API, attachments,
 * repositories and the user interface. Each endpoint method builds its URL from the HttpClient
 * base address and fetches key tokens, putting three in headers and three in the query string,
 * plus a basic token. It then sends the request and wraps the buffered body in a nested response
 * class. After the call it logs timing, raises the endpoint's event and, on a 429 reply, starts
 * rate limiting on every token it used; failures are logged, raised as an error event and
 * rethrown. An OrDefault twin turns any failure into null, and each response class turns a 200
 * body into a settings model through Ok or TryOk.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Mivaza.Net;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed class SettingsApi : ISettingsApi, IApi
    {
        /// <summary>
        /// Taken from the options provider once at construction and handed to every response
        /// object, so all four endpoints deserialize with the same options and any change to them
        /// affects every later call.
        /// </summary>
        private JsonSerializerOptions _jsonSerializerOptions;

        /// <summary>
        /// A <see cref="ILoggerFactory"/> instance.
        /// </summary>
        public ILoggerFactory LoggerFactory { get; }

        /// <summary>
        /// A <see cref="ILogger{SettingsApi}"/> instance.
        /// </summary>
        public ILogger<SettingsApi> Logger { get; }

        /// <summary>
        /// A <see cref="HttpClient"/> instance.
        /// </summary>
        public HttpClient HttpClient { get; }

        /// <summary>
        /// A <see cref="SettingsApiEvents"/> instance.
        /// </summary>
        public SettingsApiEvents Events { get; }

        /// <summary>
        /// An <see cref="TokenProvider{ApiKeyToken}"/> instance.
        /// </summary>
        public TokenProvider<ApiKeyToken> ApiKeyProvider { get; }

        /// <summary>
        /// An <see cref="TokenProvider{BasicToken}"/> instance.
        /// </summary>
        public TokenProvider<BasicToken> BasicTokenProvider { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsApi"/> class.
        /// </summary>
        /// <param name="logger">An instance of <see cref="ILogger{SettingsApi}"/>.</param>
        /// <param name="loggerFactory">An instance of <see cref="ILoggerFactory"/>.</param>
        /// <param name="httpClient">An instance of <see cref="HttpClient"/>.</param>
        /// <param name="jsonSerializerOptionsProvider">An instance of <see cref="JsonSerializerOptionsProvider"/>.</param>
        /// <param name="settingsApiEvents">A class containing methods to be run on specific events.</param>
        /// <param name="apiKeyProvider">An instance of <see cref="TokenProvider{ApiKeyToken}"/>.</param>
        /// <param name="basicTokenProvider">An instance of <see cref="TokenProvider{BasicToken}"/>.</param>
        public SettingsApi(ILogger<SettingsApi> logger, ILoggerFactory loggerFactory, HttpClient httpClient, JsonSerializerOptionsProvider jsonSerializerOptionsProvider, SettingsApiEvents settingsApiEvents, TokenProvider<ApiKeyToken> apiKeyProvider, TokenProvider<BasicToken> basicTokenProvider)
        {
            // All collaborators are stored once and shared by every call on this instance, so the
            // HttpClient, the two token providers and the events object must tolerate overlapping
            // calls if callers run requests concurrently.
            _jsonSerializerOptions = jsonSerializerOptionsProvider.Options;
            LoggerFactory = loggerFactory;
            // The class logger comes from the factory, and each endpoint later asks the same
            // factory for a separate logger for its response object.
            Logger = loggerFactory.CreateLogger<SettingsApi>();
            HttpClient = httpClient;
            Events = settingsApiEvents;
            ApiKeyProvider = apiKeyProvider;
            BasicTokenProvider = basicTokenProvider;
        }

        /// <summary>
        /// Runs for every completed response, whatever its status, before the endpoint event is
        /// raised; the first argument is the round trip in seconds, DownloadedAt minus RequestedAt,
        /// so a reply stamped 250 ms after the send logs as 0.25.
        /// </summary>
        private void AfterGetGeneralAPISettingsDefaultImplementation(IGetGeneralAPISettingsApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called from the endpoint's catch block before the error event and the rethrow; it only
        /// records the exception, so the caller still sees the original failure afterwards.
        /// </summary>
        private void OnErrorGetGeneralAPISettingsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns a <see cref="Task"/> containing a <see cref="IGetGeneralAPISettingsApiResponse"/>
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns><see cref="Task" />&lt;<see cref="IGetGeneralAPISettingsApiResponse"/>&gt;</returns>
        public async Task<IGetGeneralAPISettingsApiResponse> GetGeneralAPISettingsOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Any exception from the call below becomes a null result, including cancellation, a
            // missing base address or a token provider failure, and by then the inner method has
            // already logged it and raised the error event. A reply with a non-200 status is not
            // an exception here, so it still comes back as a non-null response whose IsOk is
            // false.
            try
            {
                return await GetGeneralAPISettingsAsync(cancellationToken).ConfigureAwait(false);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the instance-wide settings for the general API
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns><see cref="Task" />&lt;<see cref="IGetGeneralAPISettingsApiResponse"/>&gt;</returns>
        public async Task<IGetGeneralAPISettingsApiResponse> GetGeneralAPISettingsAsync(CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still read its Path when the failure
            // happens while the request is being built.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // The request message is disposed as this block exits, on the normal path and on
                // the exception path alike, so it never outlives the call.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from the base address. BaseAddress
                    // must be set, since a null one throws here and is handled by the catch below
                    // like any other failure.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A root base address yields just the endpoint path; otherwise the base path
                    // is prefixed, so a base path of /api/v1 gives /api/v1/settings/api and a base
                    // path of / gives /settings/api.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/settings/api" : HttpClient.BaseAddress.AbsolutePath + "/settings/api";

                    // ParseQueryString on an empty string gives an empty, writable name-value
                    // collection whose ToString produces an encoded query, so it serves as the
                    // accumulator for the query-string tokens added below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Every token applied to this request is kept here so that a 429 reply can
                    // start rate limiting on all of them together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Three key tokens are looked up by name and applied as headers. Each lookup
                    // awaits the provider with the caller's cancellation token, so cancelling
                    // during a lookup ends in the catch block before anything is sent.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    // This lookup under Sudo and the one under sudo further down are separate
                    // because the names differ in case; this one goes to a header and the other to
                    // the query string.
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // From here on the key tokens are written into the query collection instead of
                    // the headers.
                    ApiKeyToken apiKeyTokenaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenaccess_token);
                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The builder's query is rewritten from the whole collection after each token,
                    // so at every point it holds every parameter added so far; the rewrite after
                    // the last token is the one that reaches the URI.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The request URI is fixed only after the last query token has been written
                    // into the builder; setting it earlier would drop any query parameter added
                    // afterwards.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched and applied after the URI is set, which does not
                    // matter because it is applied only to headers; it also joins the list used
                    // for rate limiting.
                    BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // The JSON media type is offered to ClientUtils, and the Accept header is
                    // added only when it returns a non-null value.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // Each of the four endpoints sends a GET request with no body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken in UTC just before the send and handed to the response object, where
                    // the after-hook subtracts it from DownloadedAt to get the logged duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // HttpClient.SendAsync itself does not throw for error status codes, so 4xx
                    // and 5xx replies follow the same path as 200. Transport failures, timeouts
                    // and cancellation reach the catch instead.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully into a string before the response message is
                        // disposed at the end of this using block, which is what lets Ok
                        // deserialize it later.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The literal endpoint path, not the built one, is stored on the response,
                        // so logs and events see /settings/api whatever the base path is.
                        GetGeneralAPISettingsApiResponse apiResponseLocalVar = new GetGeneralAPISettingsApiResponse(LoggerFactory.CreateLogger<GetGeneralAPISettingsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/settings/api", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetGeneralAPISettingsDefaultImplementation(apiResponseLocalVar);
                        // The endpoint event runs after the default log line. An exception thrown
                        // by a handler is caught below, logged as a send error, raised again as
                        // the error event and rethrown.
                        Events.ExecuteOnGetGeneralAPISettings(apiResponseLocalVar);
                        // Only status 429 triggers rate limiting; any other status, including a
                        // 503, leaves the tokens untouched.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Every token gathered for this request, whether it was applied to
                                // a header or to the query, is told to begin its rate limit before
                                // the response is returned.
                                tokenBase.BeginRateLimit();
                            }
                        }
                        // The response is returned whatever its status; callers check IsOk or use
                        // TryOk to learn whether a settings model is available.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The path format and the builder's current path are handed to the default error
                // handler, which runs before the error event.
                OnErrorGetGeneralAPISettingsDefaultImplementation(e, "/settings/api", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorGetGeneralAPISettings(e);
                // A bare throw keeps the original stack trace, both for direct callers and for the
                // OrDefault wrapper, which turns the exception into null.
                throw;
            }
        }

        /// <summary>
        /// Provides the implementation of <see cref="IGetGeneralAPISettingsApiResponse" />
        /// </summary>
        public class GetGeneralAPISettingsApiResponse : Mivaza.Net.Client.ApiResponse, IGetGeneralAPISettingsApiResponse
        {
            /// <summary>
            /// A <see cref="ILogger"/> instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<SettingsApi.GetGeneralAPISettingsApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the <see cref="GetGeneralAPISettingsApiResponse" /> class.
            /// </summary>
            /// <param name="logger">An instance of <see cref="ILogger{GetGeneralAPISettingsApiResponse}"/></param>
            /// <param name="httpRequestMessage">A <see cref="HttpRequestMessage"/></param>
            /// <param name="httpResponseMessage">A<see cref="HttpResponseMessage"/></param>
            /// <param name="rawContent">The raw content of this <see cref="IApiResponse" /></param>
            /// <param name="path">The path of the request.</param>
            /// <param name="requestedAt">The <see cref="DateTime"/> when the request was made.</param>
            /// <param name="jsonSerializerOptions">A <see cref="JsonSerializerOptions"/>. to deserialize the response string.</param>
            public GetGeneralAPISettingsApiResponse(ILogger<SettingsApi.GetGeneralAPISettingsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Only the logger is kept here; status, raw content, path, timing and serializer
                // options go to the base constructor, and the members below read them from there.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is successful.
            /// </summary>
            /// <returns></returns>
            public bool IsOk => 200 == (int)this.StatusCode;

            /// <summary>
            /// Returns the response <see cref="GeneralAPISettings"/> or null.
            /// </summary>
            /// <returns></returns>
            /// <exception cref="ApiException"></exception>
            public GeneralAPISettings Ok()
            {
                // Only an exact 200 counts as success, so a 201 or 204 reply returns null without
                // touching the body.
                if (!IsOk)
                {
                    return null;
                }

                // Parses with the options given to the base constructor. A body holding the JSON
                // literal null yields null, while empty or malformed content throws a
                // JsonException that reaches the caller unless TryOk is used.
                return JsonSerializer.Deserialize<GeneralAPISettings>(this.RawContent, this._jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the response <see cref="GeneralAPISettings"/>.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out GeneralAPISettings result)
            {
                // Set to null first so the out value is defined on every path, including when Ok
                // throws.
                result = null;
                try
                {
                    result = Ok();
                }
                catch(Exception e)
                {
                    // The exception is logged as a failure to read a 200 response, since Ok only
                    // parses when the status is 200, and then swallowed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // True only when a model was produced. A non-200 status, a JSON null body and a
                // parse failure all give false, but only the parse failure is logged.
                return result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Writes through the response's own logger, so parse failures appear under the
                // response class category rather than under SettingsApi.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Same timing line as the other endpoints: the seconds between RequestedAt and
        /// DownloadedAt, the status code and the stored /settings/attachment path.
        /// </summary>
        private void AfterGetGeneralAttachmentSettingsDefaultImplementation(IGetGeneralAttachmentSettingsApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Invoked from the attachment endpoint's catch block ahead of the error event; the caller
        /// still receives the exception after it returns.
        /// </summary>
        private void OnErrorGetGeneralAttachmentSettingsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns a <see cref="Task"/> containing a <see cref="IGetGeneralAttachmentSettingsApiResponse"/>
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns><see cref="Task" />&lt;<see cref="IGetGeneralAttachmentSettingsApiResponse"/>&gt;</returns>
        public async Task<IGetGeneralAttachmentSettingsApiResponse> GetGeneralAttachmentSettingsOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Returns null instead of throwing for any failure of the attachment request. Because
            // null hides the cause, callers that need it should subscribe to the error event or
            // call the throwing variant.
            try
            {
                return await GetGeneralAttachmentSettingsAsync(cancellationToken).ConfigureAwait(false);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the instance-wide settings for attachments
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns><see cref="Task" />&lt;<see cref="IGetGeneralAttachmentSettingsApiResponse"/>&gt;</returns>
        public async Task<IGetGeneralAttachmentSettingsApiResponse> GetGeneralAttachmentSettingsAsync(CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the failure path can pass the builder's path even if the
            // request was never sent.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a base path of /api/v1 this builds /api/v1/settings/attachment; a base
                    // address whose path is exactly / builds /settings/attachment.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/settings/attachment" : HttpClient.BaseAddress.AbsolutePath + "/settings/attachment";

                    // A fresh collection is made for each call, so query tokens from one request
                    // never carry into another.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Holds the seven tokens this request uses, six key tokens and one basic
                    // token, for the 429 handling below.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each header token is fetched and then applied at once, so if a later lookup
                    // throws, the partly built request is disposed and nothing is sent.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // Query-placed tokens write into the shared collection, and the builder's
                    // query is refreshed from it after each one.
                    ApiKeyToken apiKeyTokenaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenaccess_token);
                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Assigned once all three query tokens are in the builder, so the URI carries
                    // all of their parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Fetched last among the tokens; it is applied to headers only, so the URI
                    // assignment above is unaffected.
                    BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Captured in UTC just before sending, so the logged duration starts at the
                    // send rather than at token lookup.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The caller's cancellation token reaches the send as well; a cancelled or
                    // timed-out send ends in the catch block instead of producing a response.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Buffered into a string here because the response message is disposed
                        // when this block exits.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object gets its own logger from the factory, which TryOk
                        // uses to report parse failures.
                        GetGeneralAttachmentSettingsApiResponse apiResponseLocalVar = new GetGeneralAttachmentSettingsApiResponse(LoggerFactory.CreateLogger<GetGeneralAttachmentSettingsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/settings/attachment", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetGeneralAttachmentSettingsDefaultImplementation(apiResponseLocalVar);
                        // The attachment event is raised before the method returns, and it fires
                        // for every status code, not only 200.
                        Events.ExecuteOnGetGeneralAttachmentSettings(apiResponseLocalVar);
                        // A 429 reply starts rate limiting on every token gathered above before
                        // the response is handed back.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }
                        // Non-success replies are returned here too, and the caller decides what
                        // to do from IsOk.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports through the default log first and then the attachment error event, so
                // handlers see the exception before it is rethrown.
                OnErrorGetGeneralAttachmentSettingsDefaultImplementation(e, "/settings/attachment", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorGetGeneralAttachmentSettings(e);
                throw;
            }
        }

        /// <summary>
        /// Provides the implementation of <see cref="IGetGeneralAttachmentSettingsApiResponse" />
        /// </summary>
        public class GetGeneralAttachmentSettingsApiResponse : Mivaza.Net.Client.ApiResponse, IGetGeneralAttachmentSettingsApiResponse
        {
            /// <summary>
            /// A <see cref="ILogger"/> instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<SettingsApi.GetGeneralAttachmentSettingsApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the <see cref="GetGeneralAttachmentSettingsApiResponse" /> class.
            /// </summary>
            /// <param name="logger">An instance of <see cref="ILogger{GetGeneralAttachmentSettingsApiResponse}"/></param>
            /// <param name="httpRequestMessage">A <see cref="HttpRequestMessage"/></param>
            /// <param name="httpResponseMessage">A<see cref="HttpResponseMessage"/></param>
            /// <param name="rawContent">The raw content of this <see cref="IApiResponse" /></param>
            /// <param name="path">The path of the request.</param>
            /// <param name="requestedAt">The <see cref="DateTime"/> when the request was made.</param>
            /// <param name="jsonSerializerOptions">A <see cref="JsonSerializerOptions"/>. to deserialize the response string.</param>
            public GetGeneralAttachmentSettingsApiResponse(ILogger<SettingsApi.GetGeneralAttachmentSettingsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Keeps the factory-made logger; everything else about the reply lives in the base
                // class.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is successful.
            /// </summary>
            /// <returns></returns>
            public bool IsOk => 200 == (int)this.StatusCode;

            /// <summary>
            /// Returns the response <see cref="GeneralAttachmentSettings"/> or null.
            /// </summary>
            /// <returns></returns>
            /// <exception cref="ApiException"></exception>
            public GeneralAttachmentSettings Ok()
            {
                // A non-200 status skips deserialization entirely and yields null.
                if (!IsOk)
                {
                    return null;
                }

                // The stored raw string is parsed into GeneralAttachmentSettings with the shared
                // options, and a parse error propagates from here.
                return JsonSerializer.Deserialize<GeneralAttachmentSettings>(this.RawContent, this._jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the response <see cref="GeneralAttachmentSettings"/>.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out GeneralAttachmentSettings result)
            {
                // Defined as null up front so the out value is set even when Ok throws.
                result = null;
                try
                {
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Parse errors are logged against status 200, the only status for which Ok
                    // reads the body, and are not rethrown.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // False covers a non-200 reply, a JSON null body and a parse failure alike.
                return result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Logs the repository call's duration in seconds together with its status and stored path,
        /// for success and error statuses alike.
        /// </summary>
        private void AfterGetGeneralRepositorySettingsDefaultImplementation(IGetGeneralRepositorySettingsApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Runs before the repository error event; the exception is rethrown by the caller once
        /// both have run.
        /// </summary>
        private void OnErrorGetGeneralRepositorySettingsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns a <see cref="Task"/> containing a <see cref="IGetGeneralRepositorySettingsApiResponse"/>
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns><see cref="Task" />&lt;<see cref="IGetGeneralRepositorySettingsApiResponse"/>&gt;</returns>
        public async Task<IGetGeneralRepositorySettingsApiResponse> GetGeneralRepositorySettingsOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Turns every exception from the repository request into null, including cancellation;
            // the inner method has already logged it and raised the error event by then.
            try
            {
                return await GetGeneralRepositorySettingsAsync(cancellationToken).ConfigureAwait(false);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the instance-wide settings for repositories
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns><see cref="Task" />&lt;<see cref="IGetGeneralRepositorySettingsApiResponse"/>&gt;</returns>
        public async Task<IGetGeneralRepositorySettingsApiResponse> GetGeneralRepositorySettingsAsync(CancellationToken cancellationToken = default)
        {
            // Lives outside the try so the catch can read the path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The endpoint path is appended to any non-root base path, so a base path of
                    // /api/v1 gives /api/v1/settings/repository.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/settings/repository" : HttpClient.BaseAddress.AbsolutePath + "/settings/repository";

                    // Starts empty and collects only the three query-placed tokens written below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Tokens are added here in the order they are fetched, and a 429 reply walks
                    // the whole list.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The three header tokens come first; a provider failure or cancellation on
                    // any of them ends in the catch block with nothing sent.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    // Sudo here and sudo below are looked up separately because the names differ
                    // in case.
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // The remaining key tokens are written into the query collection rather than
                    // the headers.
                    ApiKeyToken apiKeyTokenaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenaccess_token);
                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // This final rewrite leaves the builder's query holding all three query
                    // parameters.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is set only now, after every query token has been applied, so none
                    // of them is lost.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token affects headers only and is added to the list so that a 429
                    // reply covers it too.
                    BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // Accept is added only if ClientUtils selects a value for the JSON media type.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // UTC send time, later subtracted from DownloadedAt to get the logged
                    // duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // A non-success status does not throw here; only transport errors, timeouts
                    // and cancellation leave through the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read completely before the using block disposes the response, so
                        // RawContent stays usable afterwards.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response records the literal /settings/repository path and the send
                        // time alongside the buffered body.
                        GetGeneralRepositorySettingsApiResponse apiResponseLocalVar = new GetGeneralRepositorySettingsApiResponse(LoggerFactory.CreateLogger<GetGeneralRepositorySettingsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/settings/repository", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetGeneralRepositorySettingsDefaultImplementation(apiResponseLocalVar);
                        // Handlers for the repository event see every completed response, and an
                        // exception from one of them is treated as a failure of this call.
                        Events.ExecuteOnGetGeneralRepositorySettings(apiResponseLocalVar);
                        // Status 429 is the only trigger for rate limiting; other error statuses
                        // are returned without it.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Each token in the list, header or query, basic or key, begins
                                // its rate limit.
                                tokenBase.BeginRateLimit();
                            }
                        }
                        // Returned regardless of status, with IsOk telling whether Ok will parse
                        // the body.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The default handler logs the exception before the repository error event runs.
                OnErrorGetGeneralRepositorySettingsDefaultImplementation(e, "/settings/repository", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorGetGeneralRepositorySettings(e);
                // Rethrown unchanged so the caller, or the OrDefault wrapper, receives the
                // original exception and stack trace.
                throw;
            }
        }

        /// <summary>
        /// Provides the implementation of <see cref="IGetGeneralRepositorySettingsApiResponse" />
        /// </summary>
        public class GetGeneralRepositorySettingsApiResponse : Mivaza.Net.Client.ApiResponse, IGetGeneralRepositorySettingsApiResponse
        {
            /// <summary>
            /// A <see cref="ILogger"/> instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<SettingsApi.GetGeneralRepositorySettingsApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the <see cref="GetGeneralRepositorySettingsApiResponse" /> class.
            /// </summary>
            /// <param name="logger">An instance of <see cref="ILogger{GetGeneralRepositorySettingsApiResponse}"/></param>
            /// <param name="httpRequestMessage">A <see cref="HttpRequestMessage"/></param>
            /// <param name="httpResponseMessage">A<see cref="HttpResponseMessage"/></param>
            /// <param name="rawContent">The raw content of this <see cref="IApiResponse" /></param>
            /// <param name="path">The path of the request.</param>
            /// <param name="requestedAt">The <see cref="DateTime"/> when the request was made.</param>
            /// <param name="jsonSerializerOptions">A <see cref="JsonSerializerOptions"/>. to deserialize the response string.</param>
            public GetGeneralRepositorySettingsApiResponse(ILogger<SettingsApi.GetGeneralRepositorySettingsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Only the logger is stored locally; the remaining constructor arguments are kept
                // by the base class.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is successful.
            /// </summary>
            /// <returns></returns>
            public bool IsOk => 200 == (int)this.StatusCode;

            /// <summary>
            /// Returns the response <see cref="GeneralRepoSettings"/> or null.
            /// </summary>
            /// <returns></returns>
            /// <exception cref="ApiException"></exception>
            public GeneralRepoSettings Ok()
            {
                // Statuses other than 200, such as 201 or 404, return null without reading the
                // body.
                if (!IsOk)
                {
                    return null;
                }

                // Parsed into GeneralRepoSettings with the options from the base constructor;
                // empty or malformed JSON throws a JsonException from here.
                return JsonSerializer.Deserialize<GeneralRepoSettings>(this.RawContent, this._jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the response <see cref="GeneralRepoSettings"/>.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out GeneralRepoSettings result)
            {
                // Null first, so the out value is defined on every path.
                result = null;
                try
                {
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Logs the parse failure against status 200 and swallows it, leaving result
                    // null.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // True only when a GeneralRepoSettings object was produced.
                return result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Logs the UI call's round-trip seconds, status and stored path after every completed
        /// response.
        /// </summary>
        private void AfterGetGeneralUISettingsDefaultImplementation(IGetGeneralUISettingsApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Invoked from the UI endpoint's catch block, before the UI error event and the rethrow.
        /// </summary>
        private void OnErrorGetGeneralUISettingsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns a <see cref="Task"/> containing a <see cref="IGetGeneralUISettingsApiResponse"/>
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns><see cref="Task" />&lt;<see cref="IGetGeneralUISettingsApiResponse"/>&gt;</returns>
        public async Task<IGetGeneralUISettingsApiResponse> GetGeneralUISettingsOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Any failure of the UI request yields null here; a completed request with an error
            // status still yields a non-null response.
            try
            {
                return await GetGeneralUISettingsAsync(cancellationToken).ConfigureAwait(false);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the instance-wide settings for the User Interface
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns><see cref="Task" />&lt;<see cref="IGetGeneralUISettingsApiResponse"/>&gt;</returns>
        public async Task<IGetGeneralUISettingsApiResponse> GetGeneralUISettingsAsync(CancellationToken cancellationToken = default)
        {
            // Declared before the try so its Path is reachable from the catch block.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base path of /api/v1 gives /api/v1/settings/ui, and a root base address
                    // gives /settings/ui.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/settings/ui" : HttpClient.BaseAddress.AbsolutePath + "/settings/ui";

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header tokens are fetched and applied one by one in this order, each
                    // awaiting its provider with the caller's cancellation token.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // The next three tokens go into the query collection, and the builder's query
                    // is refreshed after each.
                    ApiKeyToken apiKeyTokenaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenaccess_token);
                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // All three query parameters are in the builder by now, so the URI carries
                    // them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Added to the list like the key tokens, so a 429 reply starts rate limiting
                    // on it as well.
                    BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The send time is taken in UTC just before the request goes out, for the
                    // duration log.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Error statuses come back as normal responses; transport failures, timeouts
                    // and cancellation go to the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Buffered before disposal of the response message so that Ok can parse it
                        // later.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The stored path is the literal /settings/ui, independent of any base
                        // path.
                        GetGeneralUISettingsApiResponse apiResponseLocalVar = new GetGeneralUISettingsApiResponse(LoggerFactory.CreateLogger<GetGeneralUISettingsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/settings/ui", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetGeneralUISettingsDefaultImplementation(apiResponseLocalVar);
                        // The UI event fires for every status; an exception from a handler takes
                        // the error path below.
                        Events.ExecuteOnGetGeneralUISettings(apiResponseLocalVar);
                        // Only a 429 reply triggers rate limiting for this request's tokens.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Starts the rate limit on each of the seven tokens this request
                                // used.
                                tokenBase.BeginRateLimit();
                            }
                        }
                        // Returned whatever the status; IsOk and TryOk tell whether a model can be
                        // read.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The default log comes before the UI error event, and both run before the
                // rethrow.
                OnErrorGetGeneralUISettingsDefaultImplementation(e, "/settings/ui", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorGetGeneralUISettings(e);
                // A bare throw preserves the original exception for the caller.
                throw;
            }
        }

        /// <summary>
        /// Provides the implementation of <see cref="IGetGeneralUISettingsApiResponse" />
        /// </summary>
        public class GetGeneralUISettingsApiResponse : Mivaza.Net.Client.ApiResponse, IGetGeneralUISettingsApiResponse
        {
            /// <summary>
            /// A <see cref="ILogger"/> instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<SettingsApi.GetGeneralUISettingsApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the <see cref="GetGeneralUISettingsApiResponse" /> class.
            /// </summary>
            /// <param name="logger">An instance of <see cref="ILogger{GetGeneralUISettingsApiResponse}"/></param>
            /// <param name="httpRequestMessage">A <see cref="HttpRequestMessage"/></param>
            /// <param name="httpResponseMessage">A<see cref="HttpResponseMessage"/></param>
            /// <param name="rawContent">The raw content of this <see cref="IApiResponse" /></param>
            /// <param name="path">The path of the request.</param>
            /// <param name="requestedAt">The <see cref="DateTime"/> when the request was made.</param>
            /// <param name="jsonSerializerOptions">A <see cref="JsonSerializerOptions"/>. to deserialize the response string.</param>
            public GetGeneralUISettingsApiResponse(ILogger<SettingsApi.GetGeneralUISettingsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Keeps the response logger; status, body and serializer options are held by the
                // base class.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is successful.
            /// </summary>
            /// <returns></returns>
            public bool IsOk => 200 == (int)this.StatusCode;

            /// <summary>
            /// Returns the response <see cref="GeneralUISettings"/> or null.
            /// </summary>
            /// <returns></returns>
            /// <exception cref="ApiException"></exception>
            public GeneralUISettings Ok()
            {
                // Anything other than an exact 200 returns null without parsing.
                if (!IsOk)
                {
                    return null;
                }

                // Parsed into GeneralUISettings with the base class's options; an empty or
                // malformed body throws here.
                return JsonSerializer.Deserialize<GeneralUISettings>(this.RawContent, this._jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the response <see cref="GeneralUISettings"/>.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out GeneralUISettings result)
            {
                // Set to null before the attempt so a throwing Ok leaves a defined value.
                result = null;
                try
                {
                    result = Ok();
                }
                catch(Exception e)
                {
                    // The parse failure is logged against status 200 and not rethrown.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // False when the status was not 200, the body was JSON null or parsing failed.
                return result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Parse failures are written under the response class's logger category.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
    }
}
