/*
 * Sends authenticated HTTP requests for user-scoped endpoints and wraps each reply in a typed
 * response object. The endpoints are repository creation, variable creation, runner deletion and
 * secret deletion. Each request method follows the same path: validate the arguments, build the
 * URI from the HttpClient base address, attach any body as JSON or as a stream, and put API key
 * tokens into headers and the query string and a basic token into a header. It then sends, runs
 * the after-hook, default log and success event, and puts every token used into rate limiting on a
 * 429 reply. A failure runs an error hook, log and error event and rethrows, while the OrDefault
 * variants turn any exception into null. The serializer options, logger factory, HttpClient,
 * events and token providers are set once in the constructor and shared by every call.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

#pragma warning disable CS8618
#pragma warning disable CS0169

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents an API client for interacting with user-related endpoints.
    /// </summary>
    public sealed partial class UserApi : IUserApi, IApi
    {
        /// <summary>
        /// Provides JSON serialization options for configuring the serialization behavior.
        /// </summary>
        private System.Text.Json.JsonSerializerOptions _jsonSerializerOptions;

        /// <summary>
        /// Gets the logger factory used for configuring and creating logger instances.
        /// </summary>
        public Microsoft.Extensions.Logging.ILoggerFactory LoggerFactory { get; }

        /// <summary>
        /// Gets the logger used by this API client.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<UserApi> Logger { get; }

        /// <summary>
        /// Provides an instance of <see cref="System.Net.Http.HttpClient"/> used for making HTTP requests.
        /// </summary>
        public System.Net.Http.HttpClient HttpClient { get; }

        /// <summary>
        /// Holds the different events that can occur.
        /// </summary>
        public UserApiEvents Events { get; }

        /// <summary>
        /// Provides generated api keys
        /// </summary>
        public TokenProvider<Mivaza.Net.Client.ApiKeyToken> ApiKeyProvider { get; }

        /// <summary>
        /// Provides generated basic tokens
        /// </summary>
        public TokenProvider<Mivaza.Net.Client.BasicToken> BasicTokenProvider { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserApi" /> class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="loggerFactory"></param>
        /// <param name="httpClient">An instance of <see cref="HttpClient"/>.</param>
        /// <param name="jsonSerializerOptionsProvider">provider for serialization options.</param>
        /// <param name="userApiEvents">events that are triggered when requests are processed.</param>
        /// <param name="apiKeyProvider">provides access tokens for authenticated requests.</param>
        /// <param name="basicTokenProvider">provides access tokens for authenticated requests.</param>
        public UserApi(Microsoft.Extensions.Logging.ILogger<UserApi> logger, Microsoft.Extensions.Logging.ILoggerFactory loggerFactory, System.Net.Http.HttpClient httpClient, Mivaza.Net.Client.JsonSerializerOptionsProvider jsonSerializerOptionsProvider, UserApiEvents userApiEvents, TokenProvider<Mivaza.Net.Client.ApiKeyToken> apiKeyProvider, TokenProvider<Mivaza.Net.Client.BasicToken> basicTokenProvider)
        {
            // Only the options object is kept, not the provider. The same instance serializes
            // every request body and is handed to every response object for reading the reply.
            _jsonSerializerOptions = jsonSerializerOptionsProvider.Options;
            LoggerFactory = loggerFactory;
            // Logger writes the default information and error lines in the DefaultImplementation
            // helpers. LoggerFactory is kept as well because each response object is given its own
            // logger created from it.
            Logger = loggerFactory.CreateLogger<UserApi>();
            // Every request method copies host, port, scheme and path from HttpClient.BaseAddress,
            // so BaseAddress must be set before any request. If it is null, the access throws
            // inside the request's try block and takes the error path.
            HttpClient = httpClient;
            // Per request, Events receives either one success notification carrying the response
            // or one error notification carrying the exception, never both.
            Events = userApiEvents;
            // Both providers are queried on every request. Each token they return is remembered
            // for that request so that a 429 reply can put all of them into rate limiting.
            ApiKeyProvider = apiKeyProvider;
            BasicTokenProvider = basicTokenProvider;
        }

        partial void FormatCreateCurrentUserRepo(Mivaza.Net.Client.Option<CreateRepoOption?> body);

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="body"></param>
        private void ValidateCreateCurrentUserRepo(Mivaza.Net.Client.Option<CreateRepoOption?> body)
        {
            // Option separates "not supplied" from "supplied as null". An unset body passes and
            // the request is sent without content, while a body set to null throws
            // ArgumentNullException. The caller runs this inside its try block, so the throw also
            // goes through the error hook, log and event.
            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        private void AfterCreateCurrentUserRepoDefaultImplementation(ICreateCurrentUserRepoApiResponse apiResponseLocalVar, Mivaza.Net.Client.Option<CreateRepoOption?> body)
        {
            // The flag starts false and is passed by ref so an implementation of the partial hook
            // can set it true to silence the default line. If no part of the class implements the
            // hook, the call has no effect and the line is always written.
            bool suppressDefaultLog = false;
            AfterCreateCurrentUserRepo(ref suppressDefaultLog, apiResponseLocalVar, body);
            // The first value is DownloadedAt minus RequestedAt in seconds: a request sent at
            // 10.000 s whose body arrived at 10.250 s gives 0.25.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="body"></param>
        partial void AfterCreateCurrentUserRepo(ref bool suppressDefaultLog, ICreateCurrentUserRepoApiResponse apiResponseLocalVar, Mivaza.Net.Client.Option<CreateRepoOption?> body);

        /// <summary>
        /// The hook receives both the path template and the path actually built. If validation
        /// failed before the path was assigned, the built path is still the builder's default "/".
        /// </summary>
        private void OnErrorCreateCurrentUserRepoDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Mivaza.Net.Client.Option<CreateRepoOption?> body)
        {
            bool suppressDefaultLog = false;
            OnErrorCreateCurrentUserRepo(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, body);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="body"></param>
        partial void OnErrorCreateCurrentUserRepo(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Mivaza.Net.Client.Option<CreateRepoOption?> body);

        /// <summary>
        /// Create a repository
        /// </summary>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task" /> containing <see cref="ICreateCurrentUserRepoApiResponse"/>.</returns>
        public async Task<ICreateCurrentUserRepoApiResponse?> CreateCurrentUserRepoOrDefaultAsync(Mivaza.Net.Client.Option<CreateRepoOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Any exception is caught here, including validation failures, transport failures and
            // cancellation through the token. By the time null is returned, the error hook, log
            // and event inside CreateCurrentUserRepoAsync have already run.
            try
            {
                return await CreateCurrentUserRepoAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null means only that an exception occurred. A reply with an error status code
                // does not throw and is still returned as a response object.
                return null;
            }
        }

        /// <summary>
        /// Create a repository
        /// </summary>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task" /> containing <see cref="ICreateCurrentUserRepoApiResponse"/>.</returns>
        public async Task<ICreateCurrentUserRepoApiResponse?> CreateCurrentUserRepoAsync(Mivaza.Net.Client.Option<CreateRepoOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so that the catch block can pass its current Path to the
            // error hook, whatever point the failure was reached.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation sits inside the try, so bad arguments are logged and raised as error
                // events like any other failure before being rethrown.
                ValidateCreateCurrentUserRepo(body);

                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                
                // The request message declared above is disposed when the try block ends, after
                // the response object has been built and returned.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/repos" : HttpClient.BaseAddress.AbsolutePath + "/user/repos";

                // Starts an empty query collection that the query tokens add to. Its ToString
                // renders URL-encoded name=value pairs joined by '&'.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // A body that is a Stream is sent through StreamContent without serialization.
                // Anything else is serialized to JSON text with the shared options. StringContent
                // alone would be labelled text/plain; the Content-Type step below overwrites that
                // label.
                if (body.IsSet)
                    httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream bodyStream ? new System.Net.Http.StreamContent(bodyStream) : new System.Net.Http.StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                // Collects every token used for this request so that all of them can be put into
                // rate limiting on a 429 reply.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenLocalVar;

                
                // The first three API key tokens are each fetched by key and applied as request
                // headers, and each is added to the list before it is used.
                tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                // A query token adds its value to the shared collection rather than to the URI
                // directly, so the collection is the single source of the query string.
                tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Query is rebuilt from the whole collection after each query token, so it
                // accumulates: after the third token it holds all three values, not only the last
                // one.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // RequestUri is fixed only after all query tokens are added; a query token added
                // after this line would not reach the URI. The basic token below only sets a
                // header, so it can safely follow.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken basicTokenLocalVar;

                
                // The basic token is applied as a header and joins the same list, so a 429 reply
                // puts it into rate limiting along with the API key tokens.
                basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                // The Content-Type header is set only when SelectHeaderContentType picks a type
                // and the request has content. A request whose body was left unset therefore
                // carries no Content-Type.
                string? contentTypeLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(new string[] {
                        "application/json"
                    });
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                // An Accept header is added only when SelectHeaderAccept returns a value.
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // Taken just before sending and passed to the response object. The default log
                // line subtracts it from DownloadedAt to report elapsed seconds.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // The response is disposed when this block ends, so its body is first read into a
                // string. The hook, event and rate-limit check all run inside the block.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The cancellation token is not passed to this read, so cancelling after the
                    // headers arrive does not interrupt reading the body.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response object gets the request, the response, the raw body text, the
                    // path template rather than the built path, the request time, the serializer
                    // options and a logger from the factory.
                    RepositoryApi.CreateCurrentUserRepoApiResponse apiResponseLocalVar = new RepositoryApi.CreateCurrentUserRepoApiResponse(LoggerFactory.CreateLogger<RepositoryApi.CreateCurrentUserRepoApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/repos", requestedAtLocalVar, _jsonSerializerOptions);

                    // The after-hook and default log run first, then the success event, then the
                    // rate-limit check. This happens for every status code, error statuses
                    // included.
                    AfterCreateCurrentUserRepoDefaultImplementation(apiResponseLocalVar, body);

                    Events.ExecuteOnCreateCurrentUserRepo(apiResponseLocalVar);

                    // Only status 429 triggers rate limiting; other error statuses return without
                    // touching the tokens.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // Every collected token gets BeginRateLimit, whether it went into a header
                        // or the query. With six API key tokens and one basic token, that is seven
                        // calls.
                        foreach (Mivaza.Net.Client.TokenBase tokenBase in tokenBaseLocalVars)
                        {
                            tokenBase.BeginRateLimit();
                        }
                    }


                    // Returned whatever the status code, so callers must inspect the status
                    // themselves.
                    return apiResponseLocalVar;
                }
            }
            catch(Exception e)
            {
                // The builder's current path reflects how far URI building got before the failure;
                // it is "/" if validation threw.
                OnErrorCreateCurrentUserRepoDefaultImplementation(e, "/user/repos", uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorCreateCurrentUserRepo(e);
                // A bare throw rethrows the original exception with its stack trace, after the
                // hook, log and event have run.
                throw;
            }
        }

        partial void FormatCreateUserVariable(string? variablename, Mivaza.Net.Client.Option<CreateVariableOption?> body);

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="variablename"></param>
        /// <param name="body"></param>
        private void ValidateCreateUserVariable(string? variablename, Mivaza.Net.Client.Option<CreateVariableOption?> body)
        {
            // A null name is rejected before any URI work, since it is inserted into the path
            // later.
            if (variablename == null)
                throw new System.ArgumentNullException(nameof(variablename));

            // Same body rule as repository creation: an unset body is allowed, but a body set to
            // null is rejected.
            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Same suppress-or-log pattern as repository creation. The hook also receives the variable
        /// name so it can tell requests apart.
        /// </summary>
        private void AfterCreateUserVariableDefaultImplementation(ICreateUserVariableApiResponse apiResponseLocalVar, string? variablename, Mivaza.Net.Client.Option<CreateVariableOption?> body)
        {
            bool suppressDefaultLog = false;
            AfterCreateUserVariable(ref suppressDefaultLog, apiResponseLocalVar, variablename, body);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="variablename"></param>
        /// <param name="body"></param>
        partial void AfterCreateUserVariable(ref bool suppressDefaultLog, ICreateUserVariableApiResponse apiResponseLocalVar, string? variablename, Mivaza.Net.Client.Option<CreateVariableOption?> body);

        /// <summary>
        /// Passes the variable name through so an error hook can report which variable failed,
        /// along with the template and built path.
        /// </summary>
        private void OnErrorCreateUserVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string? variablename, Mivaza.Net.Client.Option<CreateVariableOption?> body)
        {
            bool suppressDefaultLog = false;
            OnErrorCreateUserVariable(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, variablename, body);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="variablename"></param>
        /// <param name="body"></param>
        partial void OnErrorCreateUserVariable(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string? variablename, Mivaza.Net.Client.Option<CreateVariableOption?> body);

        /// <summary>
        /// Create a user-level variable which is created with level &#x60;user&#x60; <br/>
        /// </summary>
        /// <param name="variablename">name of the variable</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task" /> containing <see cref="ICreateUserVariableApiResponse"/>.</returns>
        public async Task<ICreateUserVariableApiResponse?> CreateUserVariableOrDefaultAsync(string? variablename, Mivaza.Net.Client.Option<CreateVariableOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Swallows every exception, cancellation included, and returns null. The error
            // handling inside CreateUserVariableAsync has already run by then.
            try
            {
                return await CreateUserVariableAsync(variablename, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Create a user-level variable which is created with level &#x60;user&#x60; <br/>
        /// </summary>
        /// <param name="variablename">name of the variable</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task" /> containing <see cref="ICreateUserVariableApiResponse"/>.</returns>
        public async Task<ICreateUserVariableApiResponse?> CreateUserVariableAsync(string? variablename, Mivaza.Net.Client.Option<CreateVariableOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch block can report the path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateCreateUserVariable(variablename, body);

                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // The template still contains the placeholder. Setting Path escapes the braces, so
                // reading Path back yields %7Bvariablename%7D.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/variables/{variablename}" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/variables/{variablename}";

                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", System.Uri.EscapeDataString(variablename.ToString()));

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // As with repository creation, a Stream body is streamed and any other body is
                // serialized to JSON.
                if (body.IsSet)
                    httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream bodyStream ? new System.Net.Http.StreamContent(bodyStream) : new System.Net.Http.StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                // Holds each token for this request so they can all be rate limited together.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenLocalVar;

                
                // The same three header tokens as repository creation, fetched and applied in the
                // same order.
                tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                // Query tokens add to the shared collection, and Query is rebuilt after each one
                // so all values accumulate.
                tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // The URI is assigned only once every query token has been added.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken basicTokenLocalVar;

                
                // The basic token only touches headers, so fetching it after the URI is assigned
                // is fine.
                basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                // Content-Type is applied only when content exists. Unlike repository creation,
                // this endpoint adds no Accept header.
                string? contentTypeLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(new string[] {
                        "application/json"
                    });
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);


                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // Start time for the elapsed seconds in the default log line.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // Everything that reads the response runs before it is disposed at the end of this
                // block.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response object records the path template with its placeholder, not the
                    // name that was substituted into it.
                    CreateUserVariableApiResponse apiResponseLocalVar = new UserApi.CreateUserVariableApiResponse(LoggerFactory.CreateLogger<UserApi.CreateUserVariableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);

                    // The hook and log run before the event, and both run before any rate
                    // limiting, for every status code.
                    AfterCreateUserVariableDefaultImplementation(apiResponseLocalVar, variablename, body);

                    Events.ExecuteOnCreateUserVariable(apiResponseLocalVar);

                    // A 429 reply puts all collected tokens, header, query and basic, into rate
                    // limiting.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (Mivaza.Net.Client.TokenBase tokenBase in tokenBaseLocalVars)
                        {
                            tokenBase.BeginRateLimit();
                        }
                    }


                    // Any status code is returned as a response object.
                    return apiResponseLocalVar;
                }
            }
            catch(Exception e)
            {
                // Error handling order: hook and default log, then the error event, then a
                // rethrow.
                OnErrorCreateUserVariableDefaultImplementation(e, "/user/actions/variables/{variablename}", uriBuilderLocalVar.Path, variablename, body);
                Events.ExecuteOnErrorCreateUserVariable(e);
                throw;
            }
        }

        partial void FormatDeleteUserRunner(string? runnerId);

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="runnerId"></param>
        private void ValidateDeleteUserRunner(string? runnerId)
        {
            // A null runner id is rejected here, because the path substitution below calls
            // ToString on it.
            if (runnerId == null)
                throw new System.ArgumentNullException(nameof(runnerId));
        }

        /// <summary>
        /// Same suppress-or-log pattern as the other endpoints, with the runner id passed to the
        /// hook.
        /// </summary>
        private void AfterDeleteUserRunnerDefaultImplementation(IDeleteUserRunnerApiResponse apiResponseLocalVar, string? runnerId)
        {
            bool suppressDefaultLog = false;
            AfterDeleteUserRunner(ref suppressDefaultLog, apiResponseLocalVar, runnerId);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="runnerId"></param>
        partial void AfterDeleteUserRunner(ref bool suppressDefaultLog, IDeleteUserRunnerApiResponse apiResponseLocalVar, string? runnerId);

        /// <summary>
        /// Gives the error hook the runner id, the template and the path built so far.
        /// </summary>
        private void OnErrorDeleteUserRunnerDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string? runnerId)
        {
            bool suppressDefaultLog = false;
            OnErrorDeleteUserRunner(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, runnerId);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="runnerId"></param>
        partial void OnErrorDeleteUserRunner(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string? runnerId);

        /// <summary>
        /// Delete an user-level runner
        /// </summary>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task" /> containing <see cref="IDeleteUserRunnerApiResponse"/>.</returns>
        public async Task<IDeleteUserRunnerApiResponse?> DeleteUserRunnerOrDefaultAsync(string? runnerId, CancellationToken cancellationToken = default)
        {
            // Swallows every exception and returns null, after DeleteUserRunnerAsync has already
            // logged it and raised the error event.
            try
            {
                return await DeleteUserRunnerAsync(runnerId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delete an user-level runner
        /// </summary>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task" /> containing <see cref="IDeleteUserRunnerApiResponse"/>.</returns>
        public async Task<IDeleteUserRunnerApiResponse?> DeleteUserRunnerAsync(string? runnerId, CancellationToken cancellationToken = default)
        {
            // Outside the try so the error path can still read its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateDeleteUserRunner(runnerId);

                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/runners/{runner_id}" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/runners/{runner_id}";

                // Replaces the escaped placeholder with the percent-encoded id; id 42 gives
                // /api/v1/user/actions/runners/42.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brunner_id%7D", System.Uri.EscapeDataString(runnerId.ToString()));

                // Empty collection that the three query tokens below fill in.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // This request never gets content, so no Content-Type is set; no Accept header is
                // added either.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenLocalVar;

                
                // Header tokens are fetched and applied in the same order as for the other
                // endpoints.
                tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                // The collection grows with each query token, and Query is rebuilt after each one.
                tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                
                tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar);
                tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Fixed after the last query token has been added.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken basicTokenLocalVar;

                
                // The basic token is added to the list and set as a header after the URI is
                // assigned.
                basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                // DELETE with no body. The reply is still read as a string and wrapped like any
                // other response.
                httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                // Start time for the elapsed-seconds log line.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // The response is disposed when this block ends, after the body has been read into
                // a string.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Built with the path template, not the substituted id.
                    DeleteUserRunnerApiResponse apiResponseLocalVar = new UserApi.DeleteUserRunnerApiResponse(LoggerFactory.CreateLogger<UserApi.DeleteUserRunnerApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/actions/runners/{runner_id}", requestedAtLocalVar, _jsonSerializerOptions);

                    // The hook and log run before the success event and before any rate limiting.
                    AfterDeleteUserRunnerDefaultImplementation(apiResponseLocalVar, runnerId);

                    Events.ExecuteOnDeleteUserRunner(apiResponseLocalVar);

                    // Only 429 puts the collected tokens into rate limiting.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (Mivaza.Net.Client.TokenBase tokenBase in tokenBaseLocalVars)
                        {
                            tokenBase.BeginRateLimit();
                        }
                    }


                    // Returned for any status code; callers decide whether a deletion succeeded.
                    return apiResponseLocalVar;
                }
            }
            catch(Exception e)
            {
                // Reports the template and the path reached, raises the error event, then rethrows
                // the original exception.
                OnErrorDeleteUserRunnerDefaultImplementation(e, "/user/actions/runners/{runner_id}", uriBuilderLocalVar.Path, runnerId);
                Events.ExecuteOnErrorDeleteUserRunner(e);
                throw;
            }
        }

        partial void FormatDeleteUserSecret(string? secretname);

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="secretname"></param>
        private void ValidateDeleteUserSecret(string? secretname)
        {
            // A null secret name is rejected before any request is built.
            if (secretname == null)
                throw new System.ArgumentNullException(nameof(secretname));
        }

        /// <summary>
        /// Same suppress-or-log pattern; the hook receives the secret name.
        /// </summary>
        private void AfterDeleteUserSecretDefaultImplementation(IDeleteUserSecretApiResponse apiResponseLocalVar, string? secretname)
        {
            bool suppressDefaultLog = false;
            AfterDeleteUserSecret(ref suppressDefaultLog, apiResponseLocalVar, secretname);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="secretname"></param>
        partial void AfterDeleteUserSecret(ref bool suppressDefaultLog, IDeleteUserSecretApiResponse apiResponseLocalVar, string? secretname);

        /// <summary>
        /// Passes the secret name with the template and the built path to the error hook.
        /// </summary>
        private void OnErrorDeleteUserSecretDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string? secretname)
        {
            bool suppressDefaultLog = false;
            OnErrorDeleteUserSecret(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, secretname);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="secretname"></param>
        partial void OnErrorDeleteUserSecret(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string? secretname);

        /// <summary>
        /// Delete a secret in a user scope
        /// </summary>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task" /> containing <see cref="IDeleteUserSecretApiResponse"/>.</returns>
        public async Task<IDeleteUserSecretApiResponse?> DeleteUserSecretOrDefaultAsync(string? secretname, CancellationToken cancellationToken = default)
        {
            try
            {
                // Forwards to DeleteUserSecretAsync, whose own error handling runs before any
                // exception reaches this catch.
                return await DeleteUserSecretAsync(secretname, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception, including cancellation, becomes null, so a null result does not
                // say which failure happened.
                return null;
            }
        }
    }
}
#pragma warning restore CS8618
#pragma warning restore CS0169
