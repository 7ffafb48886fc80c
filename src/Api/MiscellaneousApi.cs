/*
 * Wraps the server's miscellaneous HTTP endpoints in one client class, with one typed response
 * class per endpoint. The endpoints cover gitignore, label and license templates, node info, the
 * signing key, the version, and markdown or markup rendering. Each XAsync method builds a URI from
 * HttpClient.BaseAddress and a fixed path, attaches the same API key and basic tokens to headers
 * and query string, sends the request, and wraps the raw body in its response class. It then logs,
 * raises the endpoint's event on Events, and puts every token it used into rate limiting when the
 * server answers 429. Each XOrDefaultAsync variant awaits its XAsync partner and turns any
 * exception into null. The response classes keep the body as a string and deserialize it only when
 * Ok or TryOk is called, using the serializer options this client was built with.
 */
using Mivaza.Net.Client;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed class MiscellaneousApi : IMiscellaneousApi
    {
        /// <summary>
        /// Read once from the provider in the constructor. It serializes request bodies for the
        /// markdown and markup endpoints and is handed to every response object, so Ok deserializes
        /// with the same settings the client serializes with.
        /// </summary>
        private JsonSerializerOptions _jsonSerializerOptions;

        /// <summary>
        /// The logger factory
        /// </summary>
        public ILoggerFactory LoggerFactory { get; }

        /// <summary>
        /// The logger
        /// </summary>
        public ILogger<MiscellaneousApi> Logger { get; }

        /// <summary>
        /// The http client
        /// </summary>
        public HttpClient HttpClient { get; }

        /// <summary>
        /// Defines MiscellaneousApiEvents
        /// </summary>
        public MiscellaneousApiEvents Events { get; }

        /// <summary>
        /// A token provider 
        /// </summary>
        public TokenProvider<ApiKeyToken> ApiKeyProvider { get; }
        /// <summary>
        /// A token provider 
        /// </summary>
        public TokenProvider<BasicToken> BasicTokenProvider { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MiscellaneousApi"/> class.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public MiscellaneousApi(ILogger<MiscellaneousApi> logger, ILoggerFactory loggerFactory, HttpClient httpClient, JsonSerializerOptionsProvider jsonSerializerOptionsProvider, MiscellaneousApiEvents miscellaneousApiEvents, TokenProvider<ApiKeyToken> apiKeyProvider, TokenProvider<BasicToken> basicTokenProvider)
        {
            // Only the Options value is kept; the provider object itself is not stored, so this
            // instance uses the options object it read here for its whole life.
            _jsonSerializerOptions = jsonSerializerOptionsProvider.Options;
            // The factory is kept because every request creates a fresh typed logger for its
            // response object from it.
            LoggerFactory = loggerFactory;
            // The Logger property is created from LoggerFactory, so a null factory throws
            // NullReferenceException here rather than at the first request.
            Logger = LoggerFactory.CreateLogger<MiscellaneousApi>();
            // The client must carry a BaseAddress, because every request method copies its host,
            // port, scheme and path prefix from it instead of using relative URIs.
            HttpClient = httpClient;
            // Per-endpoint success and error callbacks are raised through this object after each
            // response is wrapped, or from the catch block when a call fails.
            Events = miscellaneousApiEvents;
            // API key tokens are looked up by name on every request: three names end up in headers
            // and three in the query string.
            ApiKeyProvider = apiKeyProvider;
            // The basic token is requested with an empty key on every call and written as a header
            // after the request URI is fixed.
            BasicTokenProvider = basicTokenProvider;
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="name"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateGetGitignoreTemplateInfo(string name)
        {
            // Only null is rejected. An empty name passes and produces a path that ends in
            // /gitignore/templates/ with nothing after the final slash.
            if (name == null)
                throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Writes one Information-level line per response: elapsed seconds computed as DownloadedAt
        /// minus RequestedAt, then the status code, then the stored path template.
        /// </summary>
        private void AfterGetGitignoreTemplateInfoDefaultImplementation(IGetGitignoreTemplateInfoApiResponse apiResponseLocalVar, string name)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Runs inside the catch of GetGitignoreTemplateInfoAsync before the error event and the
        /// rethrow, and logs the exception at Error level with a fixed message.
        /// </summary>
        private void OnErrorGetGitignoreTemplateInfoDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string name)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get information of a gitignore template
        /// </summary>
        /// <param name="name">name of the template</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetGitignoreTemplateInfoApiResponse</returns>
        public async Task<IGetGitignoreTemplateInfoApiResponse?> GetGitignoreTemplateInfoOrDefaultAsync(string name, CancellationToken cancellationToken = default)
        {
            // Catches every exception, including OperationCanceledException from the token, and
            // returns null instead. GetGitignoreTemplateInfoAsync logs and raises its error event
            // before rethrowing, so those side effects still happen on this path.
            try
            {
                return await GetGitignoreTemplateInfoAsync(name, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null therefore means the call failed before a response object was returned. An
                // HTTP error status such as 404 still yields a non-null response whose IsNotFound
                // is true.
                return null;
            }
        }

        /// <summary>
        /// Get information of a gitignore template
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="name">name of the template</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetGitignoreTemplateInfoApiResponse</returns>
        public async Task<IGetGitignoreTemplateInfoApiResponse> GetGitignoreTemplateInfoAsync(string name, CancellationToken cancellationToken = default)
        {

            // Created outside the try so the catch block can still pass its Path to the error
            // handler. If the failure comes before the path is assigned, the handler sees the
            // builder's default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation sits inside the try, so a null name is logged and reported through
                // the error event before the ArgumentNullException reaches the caller.
                ValidateGetGitignoreTemplateInfo(name);

                // The request message lives until the response object has been built and returned;
                // the response object keeps a reference to it past this block.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // The null-forgiving operator only silences the compiler. Without a
                    // BaseAddress a NullReferenceException is thrown here, caught below, reported
                    // and rethrown.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path =  HttpClient.BaseAddress.AbsolutePath == "/" ? "/gitignore/templates/{name}" : $"{HttpClient.BaseAddress.AbsolutePath}/gitignore/templates/{{name}}";
                    // Assigning Path percent-encodes the braces, so the placeholder now reads
                    // %7Bname%7D, which is the text this replacement searches for. The name is
                    // escaped with Uri.EscapeDataString first, which turns a space into %20 and a
                    // slash into %2F.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", Uri.EscapeDataString((name)?.ToString() ?? ""));
                    // Starts an empty, writable query collection. The query tokens below add their
                    // pairs to it, and the builder's Query is rebuilt from the whole collection
                    // after each one.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Records every token attached to this request so that all of them, and only
                    // these, can be put into rate limiting if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The first of three header keys: X-MIVAZA-OTP, Authorization and Sudo are
                    // each awaited from the provider in turn, recorded, and then applied to the
                    // request message. The cancellation token can end any of these waits.
                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    // Authorization is fetched through the API key provider like the other keys,
                    // so its header value is whatever that token writes, not the basic token
                    // fetched later.
                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    // Sudo with a capital S goes into a header here; the lower-case sudo fetched
                    // below is a separate key that goes into the query string.
                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    // Three keys go into the query string: access_token, sudo and token.
                    // UseInQuery gets the builder and the shared collection, and the Query
                    // assignment after each call writes every pair added so far.
                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // ToString on the collection from ParseQueryString yields URL-encoded
                    // key=value pairs joined by ampersands, and the builder stores that as its
                    // query.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is fixed only now, after every query token has reached the
                    // builder. A query token applied after this line would not reach the server.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token writes a header and does not touch the URI, so it can safely
                    // be applied after RequestUri is set.
                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // Only JSON is offered for this response.
                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    // The null check leaves the Accept header off entirely when the helper selects
                    // nothing from the list.
                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // GET with no content; no Content-Type is ever set on this request.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    // The timestamp is taken in UTC just before sending and becomes the response's
                    // RequestedAt, which the after-response log subtracts from DownloadedAt.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // SendAsync with only a request and a token buffers the whole body before
                    // completing. The response message is disposed when this block ends, but the
                    // body survives as the string passed on below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read as a string whatever the status code, so 404 and 429
                        // bodies are kept too. A failure while reading lands in the catch.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path template, not the resolved URI, is stored as the response's
                        // path, so every template name is logged under the same
                        // /gitignore/templates/{name} text.
                        GetGitignoreTemplateInfoApiResponse apiResponseLocalVar = new GetGitignoreTemplateInfoApiResponse(LoggerFactory.CreateLogger<GetGitignoreTemplateInfoApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/gitignore/templates/{name}", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging runs first, then the event. If either throws, the catch reports
                        // the failure, the 429 handling is skipped and the caller gets the
                        // exception instead of the response.
                        AfterGetGitignoreTemplateInfoDefaultImplementation(apiResponseLocalVar, name);

                        Events.ExecuteOnGetGitignoreTemplateInfo(apiResponseLocalVar);

                        // On 429 every token collected above has BeginRateLimit called on it,
                        // whether it is a header, query or basic token. The response is still
                        // returned rather than thrown.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Gets the exception, the path template and whatever path the builder held when
                // the failure happened. The error event fires next, and the bare throw rethrows
                // the original exception with its stack trace intact.
                OnErrorGetGitignoreTemplateInfoDefaultImplementation(e,  "/gitignore/templates/{name}",uriBuilderLocalVar.Path, name);
                Events.ExecuteOnErrorGetGitignoreTemplateInfo(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="name"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateGetLabelTemplateInfo(string name)
        {
            // Null is the only rejected value, and it is checked before any token is fetched, so a
            // null name never reaches the providers or the server.
            if (name == null)
                throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Produces the same timing line as the other endpoints, fed by this response's
        /// RequestedAt, DownloadedAt, StatusCode and Path properties.
        /// </summary>
        private void AfterGetLabelTemplateInfoDefaultImplementation(IGetLabelTemplateInfoApiResponse apiResponseLocalVar, string name)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception once at Error level. Its extra arguments mirror the values the catch
        /// of GetLabelTemplateInfoAsync has at hand.
        /// </summary>
        private void OnErrorGetLabelTemplateInfoDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string name)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns all labels in a template
        /// </summary>
        /// <param name="name">name of the template</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetLabelTemplateInfoApiResponse</returns>
        public async Task<IGetLabelTemplateInfoApiResponse?> GetLabelTemplateInfoOrDefaultAsync(string name, CancellationToken cancellationToken = default)
        {
            // Lets callers test for null instead of catching. An unknown template answered with
            // 404 still comes back as a response object, not null.
            try
            {
                return await GetLabelTemplateInfoAsync(name, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns all labels in a template
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="name">name of the template</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetLabelTemplateInfoApiResponse</returns>
        public async Task<IGetLabelTemplateInfoApiResponse> GetLabelTemplateInfoAsync(string name, CancellationToken cancellationToken = default)
        {

            // Kept outside the try so the error path can report how far URI building got before a
            // failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Throws ArgumentNullException for a null name; the catch below logs it and raises
                // the error event before it reaches the caller.
                ValidateGetLabelTemplateInfo(name);

                // A new message is built for every call because a request message cannot be sent
                // twice.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/label/templates/{name}" : $"{HttpClient.BaseAddress.AbsolutePath}/label/templates/{{name}}";
                    // Validation has already rejected null, so the ?? fallback is never used here.
                    // A name such as "Default Set" is inserted as "Default%20Set".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", Uri.EscapeDataString((name)?.ToString() ?? ""));
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Tokens are added in the order fetched; on a 429 that is also the order in
                    // which BeginRateLimit is called.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header keys come first. Each await goes to the provider, so a provider that
                    // waits or throws delays or fails the whole request before anything is sent.
                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    // Each query token adds its pair to the shared collection, and Query is then
                    // rebuilt from the full collection rather than appended to.
                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // All three query tokens are in the builder's Query by now, so the Uri built
                    // here carries them alongside the escaped name.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Basic credentials are fetched with an empty key, the same lookup every
                    // endpoint in this class uses.
                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // The label template response is a JSON list, so JSON is the only media type
                    // requested.
                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // A fresh HttpMethod instance with the GET verb; the server sees the same
                    // method as HttpMethod.Get.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    // Taken after all provider waits, so the elapsed time in the log covers only
                    // the HTTP exchange and not token lookup.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The cancellation token passed in also governs the send; cancelling here
                    // throws into the catch, which logs and rethrows.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is held as a string, and the response object parses it
                        // later only if Ok or TryOk is called.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response wraps both messages, the raw body, the template path, the
                        // send time and the shared serializer options.
                        GetLabelTemplateInfoApiResponse apiResponseLocalVar = new GetLabelTemplateInfoApiResponse(LoggerFactory.CreateLogger<GetLabelTemplateInfoApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/label/templates/{name}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetLabelTemplateInfoDefaultImplementation(apiResponseLocalVar, name);

                        // Subscribers see the response after it has been logged and before any
                        // rate limiting starts.
                        Events.ExecuteOnGetLabelTemplateInfo(apiResponseLocalVar);

                        // Only status 429 starts rate limiting; other error statuses such as 404
                        // leave the tokens untouched.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The pathLocalVar argument shows how far URI building got: the default builder
                // path if the failure came early, the resolved path after that.
                OnErrorGetLabelTemplateInfoDefaultImplementation(e,  "/label/templates/{name}",uriBuilderLocalVar.Path, name);
                Events.ExecuteOnErrorGetLabelTemplateInfo(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="name"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateGetLicenseTemplateInfo(string name)
        {
            // Rejects null only; the license name is otherwise passed on unchecked apart from URI
            // escaping.
            if (name == null)
                throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Duration is computed from DateTime values, so a result such as 0.25 means a quarter of a
        /// second between send and download.
        /// </summary>
        private void AfterGetLicenseTemplateInfoDefaultImplementation(IGetLicenseTemplateInfoApiResponse apiResponseLocalVar, string name)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Does not rethrow; GetLicenseTemplateInfoAsync rethrows after calling it and raising the
        /// error event.
        /// </summary>
        private void OnErrorGetLicenseTemplateInfoDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string name)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns information about a mivaza license template
        /// </summary>
        /// <param name="name">name of the license</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetLicenseTemplateInfoApiResponse</returns>
        public async Task<IGetLicenseTemplateInfoApiResponse?> GetLicenseTemplateInfoOrDefaultAsync(string name, CancellationToken cancellationToken = default)
        {
            // Suited to callers that only need the parsed license when it exists: a null return
            // means the call failed, and a non-null response still needs IsOk or TryOk checked.
            try
            {
                return await GetLicenseTemplateInfoAsync(name, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns information about a mivaza license template
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="name">name of the license</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetLicenseTemplateInfoApiResponse</returns>
        public async Task<IGetLicenseTemplateInfoApiResponse> GetLicenseTemplateInfoAsync(string name, CancellationToken cancellationToken = default)
        {

            // The builder starts empty and gets host, port and scheme copied from the base address
            // below.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Runs before the request message is created, so a null name allocates no message
                // and fetches no tokens.
                ValidateGetLicenseTemplateInfo(name);

                // Disposing the message at the end of this block also disposes any content it
                // holds; GET requests here have none.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/licenses/{name}" : $"{HttpClient.BaseAddress.AbsolutePath}/licenses/{{name}}";
                    // Escaping the name keeps characters such as "?" and "#" inside the path
                    // segment; EscapeDataString turns them into %3F and %23.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", Uri.EscapeDataString((name)?.ToString() ?? ""));
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Seven tokens are gathered in all: three header keys, three query keys and
                    // one basic token.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The OTP key is written as a request header by its token, keyed by the name
                    // passed to the provider.
                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    // The first query key; from here on the builder's Query reflects the
                    // collection after each token adds its pair.
                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is final only now; if any query token threw, the request would never
                    // have been given a URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Applied as a header after the URI is fixed, and still recorded so that a 429
                    // also rate-limits it.
                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // License info is requested as JSON only.
                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // The method is set last among request settings; nothing before this point
                    // depends on it.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // Any transport failure or timeout from SendAsync is caught below, logged,
                    // reported through the error event and rethrown.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The response body is read in full even for error statuses so the
                        // response object can expose it.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The stored path is the template /licenses/{name}, so logs and events do
                        // not include the actual license name.
                        GetLicenseTemplateInfoApiResponse apiResponseLocalVar = new GetLicenseTemplateInfoApiResponse(LoggerFactory.CreateLogger<GetLicenseTemplateInfoApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/licenses/{name}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetLicenseTemplateInfoDefaultImplementation(apiResponseLocalVar, name);

                        // A throwing subscriber sends control to the catch, so the caller sees the
                        // exception instead of this response.
                        Events.ExecuteOnGetLicenseTemplateInfo(apiResponseLocalVar);

                        // A 429 still returns a normal response, and callers can check its
                        // StatusCode; the tokens are only marked for rate limiting.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The license name is passed to the error handler as well, alongside the template
                // and the partially built path.
                OnErrorGetLicenseTemplateInfoDefaultImplementation(e,  "/licenses/{name}",uriBuilderLocalVar.Path, name);
                Events.ExecuteOnErrorGetLicenseTemplateInfo(e);
                throw;
            }
        }

        /// <summary>
        /// Node info takes no parameters, so its logging hook receives only the response.
        /// </summary>
        private void AfterGetNodeInfoDefaultImplementation(IGetNodeInfoApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Receives the exception, the template path and the builder path; only the exception
        /// appears in the log entry.
        /// </summary>
        private void OnErrorGetNodeInfoDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns the nodeinfo of the Mivaza application
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetNodeInfoApiResponse</returns>
        public async Task<IGetNodeInfoApiResponse?> GetNodeInfoOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Returns null for any failure, including a missing BaseAddress, a provider error or
            // cancellation.
            try
            {
                return await GetNodeInfoAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the nodeinfo of the Mivaza application
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetNodeInfoApiResponse</returns>
        public async Task<IGetNodeInfoApiResponse> GetNodeInfoAsync(CancellationToken cancellationToken = default)
        {

            // Created before the try so the catch can always read its Path, even when a token
            // provider throws.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {

                // There is no validation step: the endpoint has no arguments, so the try begins
                // directly with the request.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/nodeinfo" : $"{HttpClient.BaseAddress.AbsolutePath}/nodeinfo";
                    // Starts empty; only the three query tokens below add entries to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Every token fetched for this request goes into this list, whether it ends up
                    // in a header or in the query string.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header keys are fetched and applied one after another; each provider wait
                    // can be cancelled through the token.
                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    // The query tokens share one collection, so the later Query assignments
                    // include every earlier pair.
                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned once, after the last query token, so the sent URI carries all of
                    // them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token changes only headers, so its position after the URI is set
                    // does not matter to the URI.
                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // Node info is requested as JSON.
                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // GET with no content.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    // UTC time avoids local clock shifts changing the logged duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The response is disposed at the end of this block; the returned object keeps
                    // only the data read from it.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read before the response object is built because its constructor takes
                        // the body as a string.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template /nodeinfo is stored as the path; it equals the resolved
                        // path minus any base prefix.
                        GetNodeInfoApiResponse apiResponseLocalVar = new GetNodeInfoApiResponse(LoggerFactory.CreateLogger<GetNodeInfoApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/nodeinfo", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetNodeInfoDefaultImplementation(apiResponseLocalVar);

                        // Raised after logging; handlers get the typed response and can inspect
                        // its status before any parsing.
                        Events.ExecuteOnGetNodeInfo(apiResponseLocalVar);

                        // Status 429 rate-limits all seven tokens gathered for this request.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs, then raises the error event, then rethrows; GetNodeInfoOrDefaultAsync
                // relies on this rethrow to return null.
                OnErrorGetNodeInfoDefaultImplementation(e,  "/nodeinfo",uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorGetNodeInfo(e);
                throw;
            }
        }

        /// <summary>
        /// Uses the same timing format as every other endpoint in this class.
        /// </summary>
        private void AfterGetSigningKeyDefaultImplementation(IGetSigningKeyApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log of the failure; called only from the catch in GetSigningKeyAsync.
        /// </summary>
        private void OnErrorGetSigningKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get default signing-key.gpg
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetSigningKeyApiResponse</returns>
        public async Task<IGetSigningKeyApiResponse?> GetSigningKeyOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Any exception becomes null; the error log and event have already run inside
            // GetSigningKeyAsync.
            try
            {
                return await GetSigningKeyAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get default signing-key.gpg
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetSigningKeyApiResponse</returns>
        public async Task<IGetSigningKeyApiResponse> GetSigningKeyAsync(CancellationToken cancellationToken = default)
        {

            // Outside the try so its state is visible to the error handler.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/signing-key.gpg" : $"{HttpClient.BaseAddress.AbsolutePath}/signing-key.gpg";
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // The same set of tokens as every other endpoint is attached, even though this
                    // endpoint takes no arguments.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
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

                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // Unlike the other GET endpoints, this one asks for text/plain.
                    String[] _accepts = new String[] {
                        "text/plain"
                    };

                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The default SendAsync overload completes only after the whole key text is
                    // buffered.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The key text is kept verbatim in the response's raw content.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response class parses the body only when Ok or TryOk is called; the
                        // raw text is available without parsing.
                        GetSigningKeyApiResponse apiResponseLocalVar = new GetSigningKeyApiResponse(LoggerFactory.CreateLogger<GetSigningKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/signing-key.gpg", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetSigningKeyDefaultImplementation(apiResponseLocalVar);

                        Events.ExecuteOnGetSigningKey(apiResponseLocalVar);

                        // A 429 marks all seven tokens for rate limiting and still returns the
                        // response.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error path receives the template /signing-key.gpg and the builder's path at
                // the moment of failure.
                OnErrorGetSigningKeyDefaultImplementation(e,  "/signing-key.gpg",uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorGetSigningKey(e);
                throw;
            }
        }

        /// <summary>
        /// The logged duration covers the time from just before the send until the response's
        /// DownloadedAt.
        /// </summary>
        private void AfterGetVersionDefaultImplementation(IGetVersionApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs at Error level with a fixed message; the call in GetVersionAsync rethrows
        /// afterwards.
        /// </summary>
        private void OnErrorGetVersionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns the version of the Mivaza application
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetVersionApiResponse</returns>
        public async Task<IGetVersionApiResponse?> GetVersionOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Null is returned for every exception, so callers cannot tell cancellation from
            // failure through this variant.
            try
            {
                return await GetVersionAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the version of the Mivaza application
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetVersionApiResponse</returns>
        public async Task<IGetVersionApiResponse> GetVersionAsync(CancellationToken cancellationToken = default)
        {

            // Available to the catch block whether or not the path has been set.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    // Gives /version under a root base address, or the base path followed by
                    // /version otherwise.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/version" : $"{HttpClient.BaseAddress.AbsolutePath}/version";
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Collected so that every token sent can have BeginRateLimit called on a 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI now holds the path plus the access_token, sudo and token pairs added
                    // by the query tokens.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // The version response is requested as JSON.
                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    // Captured after token lookup so the logged duration excludes provider waits.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The typed response gets its own logger from the factory for
                        // deserialization errors.
                        GetVersionApiResponse apiResponseLocalVar = new GetVersionApiResponse(LoggerFactory.CreateLogger<GetVersionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/version", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetVersionDefaultImplementation(apiResponseLocalVar);

                        // Event subscribers get the response before the rate-limit check runs.
                        Events.ExecuteOnGetVersion(apiResponseLocalVar);

                        // Only exactly 429 triggers rate limiting; other statuses are returned
                        // without touching the tokens.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Passes the exception to the error event after logging; the bare throw keeps the
                // original stack trace.
                OnErrorGetVersionDefaultImplementation(e,  "/version",uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorGetVersion(e);
                throw;
            }
        }

        /// <summary>
        /// Records timing, status and path template for each completed listing call.
        /// </summary>
        private void AfterListGitignoresTemplatesDefaultImplementation(IListGitignoresTemplatesApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level entry for any failure while building, sending or post-processing the listing
        /// request.
        /// </summary>
        private void OnErrorListGitignoresTemplatesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns a listing of all gitignore templates
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IListGitignoresTemplatesApiResponse</returns>
        public async Task<IListGitignoresTemplatesApiResponse?> ListGitignoresTemplatesOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Returns the response for any HTTP status and null only when an exception escaped.
            try
            {
                return await ListGitignoresTemplatesAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a listing of all gitignore templates
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IListGitignoresTemplatesApiResponse</returns>
        public async Task<IListGitignoresTemplatesApiResponse> ListGitignoresTemplatesAsync(CancellationToken cancellationToken = default)
        {

            // Kept outside the try so the error handler can read its path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    // The listing path has no placeholder, so unlike the single-template call no
                    // name replacement follows.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/gitignore/templates" : $"{HttpClient.BaseAddress.AbsolutePath}/gitignore/templates";
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // The listing call attaches the same seven tokens as the single-template call
                    // that shares its path prefix.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set after the last query token so the request URI includes every query key.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // GET with no content.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The full listing body is kept as a string; parsing into a list happens
                        // only through Ok or TryOk.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Stores /gitignore/templates as the path, which the after-response log
                        // prints.
                        ListGitignoresTemplatesApiResponse apiResponseLocalVar = new ListGitignoresTemplatesApiResponse(LoggerFactory.CreateLogger<ListGitignoresTemplatesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/gitignore/templates", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterListGitignoresTemplatesDefaultImplementation(apiResponseLocalVar);

                        Events.ExecuteOnListGitignoresTemplates(apiResponseLocalVar);

                        // A 429 rate-limits every token used here.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the failure with the listing path template and rethrows.
                OnErrorListGitignoresTemplatesDefaultImplementation(e,  "/gitignore/templates",uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorListGitignoresTemplates(e);
                throw;
            }
        }

        /// <summary>
        /// Same timing line format as the other endpoints, here for the label template listing.
        /// </summary>
        private void AfterListLabelTemplatesDefaultImplementation(IListLabelTemplatesApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception only; event and rethrow follow in the caller's catch.
        /// </summary>
        private void OnErrorListLabelTemplatesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns a listing of all label templates
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IListLabelTemplatesApiResponse</returns>
        public async Task<IListLabelTemplatesApiResponse?> ListLabelTemplatesOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Swallows any exception and returns null, after the error log and event have run in
            // ListLabelTemplatesAsync.
            try
            {
                return await ListLabelTemplatesAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a listing of all label templates
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IListLabelTemplatesApiResponse</returns>
        public async Task<IListLabelTemplatesApiResponse> ListLabelTemplatesAsync(CancellationToken cancellationToken = default)
        {

            // Created before the try so its Path can be passed to the error handler.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/label/templates" : $"{HttpClient.BaseAddress.AbsolutePath}/label/templates";
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // The tokens attached below are kept here for the 429 handling at the end.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixes the URI with the three query keys already in place.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // GET with no content.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response carries the raw body and the template path
                        // /label/templates.
                        ListLabelTemplatesApiResponse apiResponseLocalVar = new ListLabelTemplatesApiResponse(LoggerFactory.CreateLogger<ListLabelTemplatesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/label/templates", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterListLabelTemplatesDefaultImplementation(apiResponseLocalVar);

                        Events.ExecuteOnListLabelTemplates(apiResponseLocalVar);

                        // A 429 rate-limits each of the tokens attached above.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs, raises the error event, then rethrows the original exception.
                OnErrorListLabelTemplatesDefaultImplementation(e,  "/label/templates",uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorListLabelTemplates(e);
                throw;
            }
        }

        /// <summary>
        /// Logs the elapsed seconds, status and template path for the license listing.
        /// </summary>
        private void AfterListLicenseTemplatesDefaultImplementation(IListLicenseTemplatesApiResponse apiResponseLocalVar)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs any failure at Error level before the event and rethrow in
        /// ListLicenseTemplatesAsync.
        /// </summary>
        private void OnErrorListLicenseTemplatesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns a listing of all license templates
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IListLicenseTemplatesApiResponse</returns>
        public async Task<IListLicenseTemplatesApiResponse?> ListLicenseTemplatesOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Returns null instead of throwing; a non-success status still returns a response.
            try
            {
                return await ListLicenseTemplatesAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a listing of all license templates
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IListLicenseTemplatesApiResponse</returns>
        public async Task<IListLicenseTemplatesApiResponse> ListLicenseTemplatesAsync(CancellationToken cancellationToken = default)
        {

            // Kept outside the try so the catch can read how far the path was built.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    // Gives /licenses, the same prefix the single-license call appends a name to.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/licenses" : $"{HttpClient.BaseAddress.AbsolutePath}/licenses";
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Every token fetched for this call is recorded here.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is assigned only after the query tokens, so it includes their pairs.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // GET with no content.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Stores /licenses as the path and hands over the shared serializer
                        // options for later parsing.
                        ListLicenseTemplatesApiResponse apiResponseLocalVar = new ListLicenseTemplatesApiResponse(LoggerFactory.CreateLogger<ListLicenseTemplatesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/licenses", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterListLicenseTemplatesDefaultImplementation(apiResponseLocalVar);

                        Events.ExecuteOnListLicenseTemplates(apiResponseLocalVar);

                        // On 429, BeginRateLimit runs on each recorded token.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs, raises the error event and rethrows the exception unchanged.
                OnErrorListLicenseTemplatesDefaultImplementation(e,  "/licenses",uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorListLicenseTemplates(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="body"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRenderMarkdown(Option<MarkdownOption> body)
        {
            // Rejects only an option that is set but holds null. An option that is not set is
            // valid and leads to a POST with no content.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs timing, status and path; the body option is passed in but not written to the log.
        /// </summary>
        private void AfterRenderMarkdownDefaultImplementation(IRenderMarkdownApiResponse apiResponseLocalVar, Option<MarkdownOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the failure; the body option is available to the handler but not included in the
        /// entry.
        /// </summary>
        private void OnErrorRenderMarkdownDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<MarkdownOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Render a markdown document as HTML
        /// </summary>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRenderMarkdownApiResponse</returns>
        public async Task<IRenderMarkdownApiResponse?> RenderMarkdownOrDefaultAsync(Option<MarkdownOption> body = default, CancellationToken cancellationToken = default)
        {
            // Forwards the optional body unchanged and converts any exception into null.
            try
            {
                return await RenderMarkdownAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Render a markdown document as HTML
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRenderMarkdownApiResponse</returns>
        public async Task<IRenderMarkdownApiResponse> RenderMarkdownAsync(Option<MarkdownOption> body = default, CancellationToken cancellationToken = default)
        {

            // Created before validation so the catch can use it even when validation throws.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs inside the try, so a set-but-null body is logged and reported
                // through the error event before the exception reaches the caller.
                ValidateRenderMarkdown(body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    // Gives /markdown for a root base address, or the base path followed by
                    // /markdown.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/markdown" : $"{HttpClient.BaseAddress.AbsolutePath}/markdown";
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Content is attached only when body is set. A Stream value would be sent
                    // unchanged as StreamContent; any other value is serialized to JSON with the
                    // shared options and sent as StringContent.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is Stream stream
                            ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Content is set before the tokens are applied, but the tokens write only
                    // headers and query pairs, so the order does not matter to the body.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                    apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                    apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed after the query tokens, as in every other endpoint.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token adds its header last among the tokens.
                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // Offers JSON for the request body.
                    String[] _contentTypes = new String[] {
                        "application/json"
                    };

                    // The header is set only when there is content, so an unset body sends no
                    // Content-Type. For StringContent it replaces the text/plain default with
                    // application/json, with no charset parameter.
                    var contentType = ClientUtils.SelectHeaderContentType(_contentTypes);
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);

                    // The rendered output is requested as text/html.
                    String[] _accepts = new String[] {
                        "text/html"
                    };

                    // Skips the Accept header if the helper selects nothing.
                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // POST, the only kind of method besides GET that this class sends.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    // Taken just before sending, after the body has been serialized.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // Disposing the request message at the end of the outer block also disposes
                    // its content, including any StreamContent wrapping a caller's stream.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The rendered HTML is kept as a raw string; Ok parses it only on demand.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Stores /markdown as the path and passes the serializer options for Ok.
                        RenderMarkdownApiResponse apiResponseLocalVar = new RenderMarkdownApiResponse(LoggerFactory.CreateLogger<RenderMarkdownApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/markdown", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logs, then fires the event; a throwing handler sends control to the
                        // catch.
                        AfterRenderMarkdownDefaultImplementation(apiResponseLocalVar, body);

                        Events.ExecuteOnRenderMarkdown(apiResponseLocalVar);

                        // On 429 every token used for the render request is rate-limited.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error handler also receives the body option, after the template and builder
                // path.
                OnErrorRenderMarkdownDefaultImplementation(e,  "/markdown",uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorRenderMarkdown(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="body"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRenderMarkdownRaw(string body)
        {
            // The raw body is required, so null throws; an empty string passes and is posted as
            // empty content.
            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs the timing line; the body string is available to the handler but not written out.
        /// </summary>
        private void AfterRenderMarkdownRawDefaultImplementation(IRenderMarkdownRawApiResponse apiResponseLocalVar, string body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception once; the raw body is passed in but not logged.
        /// </summary>
        private void OnErrorRenderMarkdownRawDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Render raw text as HTML
        /// </summary>
        /// <param name="body">Request body to render</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRenderMarkdownRawApiResponse</returns>
        public async Task<IRenderMarkdownRawApiResponse?> RenderMarkdownRawOrDefaultAsync(string body, CancellationToken cancellationToken = default)
        {
            // Any exception, including the ArgumentNullException for a null body, becomes null
            // here after the error log and event.
            try
            {
                return await RenderMarkdownRawAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Render raw text as HTML
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Request body to render</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRenderMarkdownRawApiResponse</returns>
        public async Task<IRenderMarkdownRawApiResponse> RenderMarkdownRawAsync(string body, CancellationToken cancellationToken = default)
        {

            // Available to the catch whatever step fails.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Throws for null before any content or tokens are created.
                ValidateRenderMarkdownRaw(body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/markdown/raw" : $"{HttpClient.BaseAddress.AbsolutePath}/markdown/raw";
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Content is always attached because body has already been checked for null.
                    // The string is sent as plain text, not JSON-encoded, so "# Title" goes out as
                    // exactly those characters.
                    httpRequestMessageLocalVar.Content = (body as object) is Stream stream
                        ? new StreamContent(stream) : new StringContent(body);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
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

                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // Declares the body as text/plain, matching the raw string sent.
                    String[] _contentTypes = new String[] {
                        "text/plain"
                    };

                    // Replaces the StringContent header with a bare text/plain value, which drops
                    // its charset parameter.
                    var contentType = ClientUtils.SelectHeaderContentType(_contentTypes);
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);

                    // HTML is requested for the rendered result.
                    String[] _accepts = new String[] {
                        "text/html"
                    };

                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // POST with the raw text as the request content.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Stores /markdown/raw as the path and hands over the body read from the
                        // response.
                        RenderMarkdownRawApiResponse apiResponseLocalVar = new RenderMarkdownRawApiResponse(LoggerFactory.CreateLogger<RenderMarkdownRawApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/markdown/raw", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRenderMarkdownRawDefaultImplementation(apiResponseLocalVar, body);

                        Events.ExecuteOnRenderMarkdownRaw(apiResponseLocalVar);

                        // A 429 rate-limits every recorded token before the response is returned.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the failure with the raw body argument as well, then raises the error
                // event and rethrows.
                OnErrorRenderMarkdownRawDefaultImplementation(e,  "/markdown/raw",uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorRenderMarkdownRaw(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="body"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRenderMarkup(Option<MarkupOption> body)
        {
            // As with markdown, only a set option holding null is rejected; an unset option sends
            // no content.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs timing, status and the /markup template.
        /// </summary>
        private void AfterRenderMarkupDefaultImplementation(IRenderMarkupApiResponse apiResponseLocalVar, Option<MarkupOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log; the body option is passed along but not logged.
        /// </summary>
        private void OnErrorRenderMarkupDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<MarkupOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Render a markup document as HTML
        /// </summary>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRenderMarkupApiResponse</returns>
        public async Task<IRenderMarkupApiResponse?> RenderMarkupOrDefaultAsync(Option<MarkupOption> body = default, CancellationToken cancellationToken = default)
        {
            // Returns null for any exception, including the one from a set-but-null body.
            try
            {
                return await RenderMarkupAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Render a markup document as HTML
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRenderMarkupApiResponse</returns>
        public async Task<IRenderMarkupApiResponse> RenderMarkupAsync(Option<MarkupOption> body = default, CancellationToken cancellationToken = default)
        {

            // Built before validation so the catch can report its path state.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Inside the try, so a rejected body is still logged and reported through the
                // error event.
                ValidateRenderMarkup(body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/markup" : $"{HttpClient.BaseAddress.AbsolutePath}/markup";
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // When set, a Stream value is streamed as it is, and anything else, such as a
                    // MarkupOption, is JSON-serialized with the shared options into StringContent.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is Stream stream
                            ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                    apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVaraccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccessToken);
                    apiKeyTokenLocalVaraccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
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

                    BasicToken basicTokenLocalVarString = await BasicTokenProvider.GetAsync(String.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarString);
                    basicTokenLocalVarString.UseInHeader(httpRequestMessageLocalVar, String.Empty);

                    // The request body is declared as JSON.
                    String[] _contentTypes = new String[] {
                        "application/json"
                    };

                    // Content-Type is applied only when there is content, so an unset body leaves
                    // it off.
                    var contentType = ClientUtils.SelectHeaderContentType(_contentTypes);
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);

                    // Rendered output is requested as HTML.
                    String[] _accepts = new String[] {
                        "text/html"
                    };

                    var accept = ClientUtils.SelectHeaderAccept(_accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

                    // POST; the content, if any, was attached before the tokens.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response keeps the raw rendered body and the /markup template path.
                        RenderMarkupApiResponse apiResponseLocalVar = new RenderMarkupApiResponse(LoggerFactory.CreateLogger<RenderMarkupApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar,  "/markup", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRenderMarkupDefaultImplementation(apiResponseLocalVar, body);

                        Events.ExecuteOnRenderMarkup(apiResponseLocalVar);

                        // On 429 each token attached to this request is rate-limited.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs, raises the error event and rethrows, passing the body option to the
                // handler.
                OnErrorRenderMarkupDefaultImplementation(e,  "/markup",uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorRenderMarkup(e);
                throw;
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;Mivaza.Net.Model.GitignoreTemplateInfo&gt;
        /// </summary>
        public class GetGitignoreTemplateInfoApiResponse : Mivaza.Net.Client.ApiResponse, IGetGitignoreTemplateInfoApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetGitignoreTemplateInfoApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public GetGitignoreTemplateInfoApiResponse(ILogger<GetGitignoreTemplateInfoApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger serves only the deserialization error handler. The other arguments go
                // to the ApiResponse base, from which RawContent, StatusCode and
                // _jsonSerializerOptions are read below.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="GetGitignoreTemplateInfoApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="GitignoreTemplateInfo"/>
            /// </summary>
            public Mivaza.Net.Model.GitignoreTemplateInfo? Ok()
            {
                // Parses on every call with no caching. Any status other than exactly 200,
                // including 201 or 404, yields null without parsing; malformed JSON throws out of
                // Ok, and TryOk catches it.
                return IsOk ? JsonSerializer.Deserialize<Mivaza.Net.Model.GitignoreTemplateInfo>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="GitignoreTemplateInfo"/>
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.GitignoreTemplateInfo? result)
            {
                // Set first so that the out value is null when Ok throws.
                result = null;
                
                // Turns a parse failure into a logged error and a false return instead of an
                // exception.
                try
                {
                    // Returns null without throwing when the status is not 200.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Passes HttpStatusCode.OK because only a 200 body is ever parsed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // False both for a non-200 status and for a 200 body that is the JSON literal
                // null, which deserializes to null.
                return result != null;
            }

            /// <summary>
            /// Returns true if <see cref="GetGitignoreTemplateInfoApiResponse.NotFound" /> succeeded.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            /// <summary>
            /// Logs the status as the structured {code} value along with the exception.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Error level, the same as the client's request failures, so parse problems appear
                // next to transport errors.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;List&lt;LabelTemplate&gt;&gt;
        /// </summary>
        public class GetLabelTemplateInfoApiResponse : Mivaza.Net.Client.ApiResponse, IGetLabelTemplateInfoApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetLabelTemplateInfoApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public GetLabelTemplateInfoApiResponse(ILogger<GetLabelTemplateInfoApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Keeps the typed logger for parse errors; the response data itself lives in the
                // base class.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="GetLabelTemplateInfoApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="List&lt;LabelTemplate&gt;"/>
            /// </summary>
            public List<Mivaza.Net.Model.LabelTemplate>? Ok()
            {
                // Parses the body as a JSON array: a body of [] gives an empty, non-null list, and
                // any status but 200 gives null.
                return IsOk ? JsonSerializer.Deserialize<List<Mivaza.Net.Model.LabelTemplate>>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="List&lt;LabelTemplate&gt;"/>
            /// </summary>
            public bool TryOk(out List<Mivaza.Net.Model.LabelTemplate>? result)
            {
                // Stays null if parsing throws.
                result = null;
                
                // Catches any exception from Ok, such as a JsonException for a body that is not an
                // array.
                try
                {
                    // Runs a full parse of the raw body on every call.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Records the exception with status OK, the only status Ok parses.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // An empty array counts as success: [] yields a non-null list with zero items, so
                // this returns true.
                return result != null;
            }

            /// <summary>
            /// Returns true if <see cref="GetLabelTemplateInfoApiResponse.NotFound" /> succeeded.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            /// <summary>
            /// Writes the deserialization failure with the status code as a structured value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // The message template names {code}, filled from the status argument.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;Mivaza.Net.Model.LicenseTemplateInfo&gt;
        /// </summary>
        public class GetLicenseTemplateInfoApiResponse : Mivaza.Net.Client.ApiResponse, IGetLicenseTemplateInfoApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetLicenseTemplateInfoApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public GetLicenseTemplateInfoApiResponse(ILogger<GetLicenseTemplateInfoApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stores the logger for parse errors; everything else is handled by the base
                // class.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="GetLicenseTemplateInfoApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="LicenseTemplateInfo"/>
            /// </summary>
            public Mivaza.Net.Model.LicenseTemplateInfo? Ok()
            {
                // Parses the 200 body as a JSON object into the license info model; other statuses
                // return null unparsed.
                return IsOk ? JsonSerializer.Deserialize<Mivaza.Net.Model.LicenseTemplateInfo>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="LicenseTemplateInfo"/>
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.LicenseTemplateInfo? result)
            {
                // Null until Ok completes without throwing.
                result = null;
                
                // Keeps a malformed 200 body from throwing out of TryOk.
                try
                {
                    // Repeats the parse on each call, since Ok keeps no result.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Reports the parse failure for the 200 response.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // True only when a 200 body parsed to a non-null object.
                return result != null;
            }

            /// <summary>
            /// Returns true if <see cref="GetLicenseTemplateInfoApiResponse.NotFound" /> succeeded.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            /// <summary>
            /// Parse failures are logged with the status that was being parsed.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Error-level log of the exception and status code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;Mivaza.Net.Model.NodeInfo&gt;
        /// </summary>
        public class GetNodeInfoApiResponse : Mivaza.Net.Client.ApiResponse, IGetNodeInfoApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetNodeInfoApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public GetNodeInfoApiResponse(ILogger<GetNodeInfoApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Only the parse-error handler uses this logger.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="GetNodeInfoApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="NodeInfo"/>
            /// </summary>
            public Mivaza.Net.Model.NodeInfo? Ok()
            {
                // Deserializes a 200 body into the node info model; with any other status no
                // parsing takes place.
                return IsOk ? JsonSerializer.Deserialize<Mivaza.Net.Model.NodeInfo>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="NodeInfo"/>
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.NodeInfo? result)
            {
                // The out value stays null when parsing fails.
                result = null;
                
                // Parsing errors are caught and logged rather than thrown.
                try
                {
                    // Parses afresh on every call.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Reports the failure with status OK.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // A 200 whose body is the literal null returns false even though parsing
                // succeeded.
                return result != null;
            }

            /// <summary>
            /// Logs the failure with its status code.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // The template's {code} is filled with the status passed in.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;string&gt;
        /// </summary>
        public class GetSigningKeyApiResponse : Mivaza.Net.Client.ApiResponse, IGetSigningKeyApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetSigningKeyApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public GetSigningKeyApiResponse(ILogger<GetSigningKeyApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger records parse failures of the key body.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="GetSigningKeyApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="string"/>
            /// </summary>
            public string? Ok()
            {
                // Ok expects the body as a JSON string literal: a body of "abc" in quotes gives
                // abc, and any other text makes Deserialize throw, which TryOk catches and logs.
                return IsOk ? JsonSerializer.Deserialize<string>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="string"/>
            /// </summary>
            public bool TryOk(out string? result)
            {
                // Null unless a JSON string was parsed.
                result = null;
                
                // A body that is not a JSON string throws inside Ok and is handled here.
                try
                {
                    // Each call parses the raw body again.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Logs the parse failure with status OK.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // True only for a 200 whose body parsed to a non-null string.
                return result != null;
            }

            /// <summary>
            /// Logs any failure to read the body as a JSON string.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Error level with the status as a structured value.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;Mivaza.Net.Model.ServerVersion&gt;
        /// </summary>
        public class GetVersionApiResponse : Mivaza.Net.Client.ApiResponse, IGetVersionApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetVersionApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public GetVersionApiResponse(ILogger<GetVersionApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept for parse-error logging of the version body.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="GetVersionApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="ServerVersion"/>
            /// </summary>
            public Mivaza.Net.Model.ServerVersion? Ok()
            {
                // Parses a 200 body into the server version model; any other status returns null
                // unparsed.
                return IsOk ? JsonSerializer.Deserialize<Mivaza.Net.Model.ServerVersion>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="ServerVersion"/>
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.ServerVersion? result)
            {
                // Starts null so a failed parse leaves the out value null.
                result = null;
                
                // Catches parse errors so TryOk never throws for bad JSON.
                try
                {
                    // Ok parses on each call; repeated calls repeat the work.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // The failure is logged against status OK.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // False for a non-200 status, a parse failure, or a JSON null body.
                return result != null;
            }

            /// <summary>
            /// Writes the parse failure and status to the log.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Same message text as the other response classes.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;List&lt;string&gt;&gt;
        /// </summary>
        public class ListGitignoresTemplatesApiResponse : Mivaza.Net.Client.ApiResponse, IListGitignoresTemplatesApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<ListGitignoresTemplatesApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public ListGitignoresTemplatesApiResponse(ILogger<ListGitignoresTemplatesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only when the listing body fails to parse.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="ListGitignoresTemplatesApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="List&lt;string&gt;"/>
            /// </summary>
            public List<string>? Ok()
            {
                // Parses a 200 body as an array of strings: a body such as ["Go","Node"] gives two
                // entries, and a non-200 status gives null.
                return IsOk ? JsonSerializer.Deserialize<List<string>>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="List&lt;string&gt;"/>
            /// </summary>
            public bool TryOk(out List<string>? result)
            {
                // Null until a list has been parsed.
                result = null;
                
                // A body that is not an array of strings throws inside Ok and is caught here.
                try
                {
                    // Each call parses the whole listing again.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Logs the failure with status OK.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // An empty array still returns true, with a list of zero names.
                return result != null;
            }

            /// <summary>
            /// Logs parse failures of the listing body.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // The status is logged as the structured {code} value.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;List&lt;string&gt;&gt;
        /// </summary>
        public class ListLabelTemplatesApiResponse : Mivaza.Net.Client.ApiResponse, IListLabelTemplatesApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<ListLabelTemplatesApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public ListLabelTemplatesApiResponse(ILogger<ListLabelTemplatesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger serves parse errors of the label template listing.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="ListLabelTemplatesApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="List&lt;string&gt;"/>
            /// </summary>
            public List<string>? Ok()
            {
                // Parses a 200 body as a JSON array of strings; anything but 200 returns null
                // without parsing.
                return IsOk ? JsonSerializer.Deserialize<List<string>>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="List&lt;string&gt;"/>
            /// </summary>
            public bool TryOk(out List<string>? result)
            {
                // Remains null if Ok throws.
                result = null;
                
                // Parse errors are logged instead of thrown.
                try
                {
                    // Parses the raw body on every call.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Reports the exception against status OK.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // True for any successfully parsed non-null list, including an empty one.
                return result != null;
            }

            /// <summary>
            /// Logs deserialization failures of the listing.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Error-level entry with the status code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;List&lt;LicensesTemplateListEntry&gt;&gt;
        /// </summary>
        public class ListLicenseTemplatesApiResponse : Mivaza.Net.Client.ApiResponse, IListLicenseTemplatesApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<ListLicenseTemplatesApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public ListLicenseTemplatesApiResponse(ILogger<ListLicenseTemplatesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The typed logger records license listing parse errors.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="ListLicenseTemplatesApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="List&lt;LicensesTemplateListEntry&gt;"/>
            /// </summary>
            public List<Mivaza.Net.Model.LicensesTemplateListEntry>? Ok()
            {
                // Parses a 200 body as a JSON array of license list entries; other statuses return
                // null without parsing.
                return IsOk ? JsonSerializer.Deserialize<List<Mivaza.Net.Model.LicensesTemplateListEntry>>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="List&lt;LicensesTemplateListEntry&gt;"/>
            /// </summary>
            public bool TryOk(out List<Mivaza.Net.Model.LicensesTemplateListEntry>? result)
            {
                // Null until the array has been parsed.
                result = null;
                
                // Catches any exception Ok raises while parsing.
                try
                {
                    // The full array is parsed on each call.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // The failure is logged with status OK.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // An empty array yields a non-null list, so this returns true with no entries.
                return result != null;
            }

            /// <summary>
            /// Logs a parse failure together with its status.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Error level, matching the other parse-error logs.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;string&gt;
        /// Mivaza.Net.Client.IUnprocessableContent
        /// </summary>
        public class RenderMarkdownApiResponse : Mivaza.Net.Client.ApiResponse, IRenderMarkdownApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RenderMarkdownApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public RenderMarkdownApiResponse(ILogger<RenderMarkdownApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Parse errors for the rendered markdown are logged through this logger.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="RenderMarkdownApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="string"/>
            /// </summary>
            public string? Ok()
            {
                // Expects the 200 body as a JSON string literal; other text makes Deserialize
                // throw, and a 422 or any other status returns null without parsing.
                return IsOk ? JsonSerializer.Deserialize<string>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="string"/>
            /// </summary>
            public bool TryOk(out string? result)
            {
                // Null until a JSON string has been parsed.
                result = null;
                
                // Any parse exception from Ok is caught and logged.
                try
                {
                    // Parses the raw body again on every call.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Logs the failure with status OK.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // True only for a 200 whose body parsed to a non-null string; a 422 response
                // returns false.
                return result != null;
            }

            /// <summary>
            /// Returns true if <see cref="RenderMarkdownApiResponse.UnprocessableContent" /> succeeded.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;

            /// <summary>
            /// Logs a failure to parse the rendered output.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // The status fills the {code} placeholder.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;string&gt;
        /// Mivaza.Net.Client.IUnprocessableContent
        /// </summary>
        public class RenderMarkdownRawApiResponse : Mivaza.Net.Client.ApiResponse, IRenderMarkdownRawApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RenderMarkdownRawApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public RenderMarkdownRawApiResponse(ILogger<RenderMarkdownRawApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This logger receives parse errors for the raw render response.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="RenderMarkdownRawApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="string"/>
            /// </summary>
            public string? Ok()
            {
                // Same parse rule as the markdown response: only a 200 body given as a JSON string
                // literal yields a value.
                return IsOk ? JsonSerializer.Deserialize<string>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="string"/>
            /// </summary>
            public bool TryOk(out string? result)
            {
                // Starts null so a failed parse returns false with a null result.
                result = null;
                
                // Turns a JsonException from a body that is not a JSON string into a logged error.
                try
                {
                    // Parses on each call; nothing is cached.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Reports the parse failure against status OK.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // False for 422 and every other non-200 status, as well as for a parse failure.
                return result != null;
            }

            /// <summary>
            /// Returns true if <see cref="RenderMarkdownRawApiResponse.UnprocessableContent" /> succeeded.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;

            /// <summary>
            /// Logs the exception raised while parsing the raw render result.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Structured log with the status code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Mivaza.Net.Client.IOk&lt;string&gt;
        /// Mivaza.Net.Client.IUnprocessableContent
        /// </summary>
        public class RenderMarkupApiResponse : Mivaza.Net.Client.ApiResponse, IRenderMarkupApiResponse
        {

            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RenderMarkupApiResponse> Logger { get; }
            
            /// <summary>
            /// The <see cref="ApiResponse"/> class for Ok
            /// </summary>
            /// <exception cref="ArgumentNullException"></exception>
            public RenderMarkupApiResponse(ILogger<RenderMarkupApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(   httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger handles parse errors of the markup render response.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="RenderMarkupApiResponse.Ok" /> succeeded.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
            
            /// <summary>
            /// Returns <see cref="string"/>
            /// </summary>
            public string? Ok()
            {
                // Returns the 200 body parsed as a JSON string and null for any other status,
                // including 422.
                return IsOk ? JsonSerializer.Deserialize<string>(RawContent, _jsonSerializerOptions) : null;
            }
            /// <summary>
            /// Tries to return <see cref="string"/>
            /// </summary>
            public bool TryOk(out string? result)
            {
                // Null unless Ok returned a string.
                result = null;
                
                // Catches parse failures so callers only see the false return.
                try
                {
                    // Repeats the parse on every call.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Logs with status OK, the only status that is parsed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                
                // True only when a 200 body parsed to a non-null string.
                return result != null;
            }

            /// <summary>
            /// Returns true if <see cref="RenderMarkupApiResponse.UnprocessableContent" /> succeeded.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;

            /// <summary>
            /// Records the failure to parse the markup render result.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Error level, with the status as the {code} value.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
    }
}
