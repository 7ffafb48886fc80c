/*
 * Builds and sends two HTTP requests against the user endpoints (a PATCH that carries a body and a
 * bodiless POST), and defines response wrapper classes for several other user operations. Each
 * send method rebuilds the URL from HttpClient.BaseAddress and asks ApiKeyProvider and then
 * BasicTokenProvider for tokens in a fixed order. It attaches those tokens to headers or the query
 * string, sends the request, and wraps the body string and status in a response object. A logging
 * hook and then the Events callback run on that wrapper, and a 429 status puts every gathered
 * token into rate limiting, while exceptions are logged, raised as error events and rethrown. The
 * wrapper classes expose flags that compare StatusCode with fixed codes, and the ones implementing
 * IOk parse RawContent into a typed value only for status 200.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api;

/// <inheritdoc/>
public sealed partial class UserApi : IUserApi, IApi
{
    /// <summary>
    /// Updates an OAuth2 application, this includes regenerating the client secret.
    /// </summary>
    public async global::System.Threading.Tasks.Task<IUserUpdateOAuth2ApplicationApiResponse> UserUpdateOAuth2ApplicationAsync(long id, global::Mivaza.Net.Model.CreateOAuth2ApplicationOptions body, global::System.Threading.CancellationToken cancellationToken = default)
    {
        // The builder is declared outside the try so the catch block can still read its path; if
        // the failure comes before the path is assigned, the builder's initial path is what gets
        // reported.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            // Validation runs before any request object or token is created, so an exception here
            // skips every provider call and goes straight to the error hooks with the id and body.
            ValidateUserUpdateOAuth2Application(body);

            // The request message is disposed when this block is left, whether by the return below
            // or by an exception.
            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                // Only host, port and scheme are copied from BaseAddress, which must be set or a
                // NullReferenceException reaches the catch; any query on BaseAddress is not
                // carried over.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/applications/oauth2/{id}" : HttpClient.BaseAddress.AbsolutePath + "/user/applications/oauth2/{id}";
                // UriBuilder escapes the braces when Path is assigned, so the placeholder has to
                // be matched in its escaped form; with id 42 and base path "/api" the path becomes
                // "/api/user/applications/oauth2/42".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", global::System.Uri.EscapeDataString(id.ToString()));

                // An empty HttpUtility collection is used because its ToString writes the entries
                // back out as an encoded key=value&key=value string, which is what Query is set
                // from after each query token.
                NameValueCollection parseQueryStringLocalVar = global::System.Web.HttpUtility.ParseQueryString(string.Empty);

                // The body is tested as object so that a Stream-derived value is sent as raw bytes
                // through StreamContent; any other body is serialized to JSON text with
                // _jsonSerializerOptions.
                httpRequestMessageLocalVar.Content = ((object)body is global::System.IO.Stream stream)
                    ? new StreamContent(stream)
                    : new StringContent(global::System.Text.Json.JsonSerializer.Serialize(body, _jsonSerializerOptions));

                // Every token fetched for this request, whether it is used in a header or in the
                // query, is collected here so a 429 response can start rate limiting on all of
                // them together.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Header tokens are fetched in the order X-MIVAZA-OTP, Authorization, Sudo; each
                // GetAsync receives the cancellation token, so a cancellation between fetches
                // leaves earlier headers already on the message before the catch runs.
                Client.ApiKeyToken tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVarSudo);
                tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                // UseInQuery receives the builder and the shared collection, and Query is
                // reassigned from that collection after each call, so the builder always reflects
                // every entry gathered so far.
                Client.ApiKeyToken tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // The lower-case "sudo" key used for the query is requested separately from the
                // "Sudo" header key above, so the provider is asked twice with keys that differ
                // only in case.
                Client.ApiKeyToken tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVarsudo);
                tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken tokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVartoken);
                tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // RequestUri is assigned only after the last query token, since a query entry
                // added after this point would not reach the request; the basic token below goes
                // only into a header, so it may come later.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token joins the same list, so a 429 response also puts it into rate
                // limiting.
                Client.BasicToken tokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVarBasicToken);
                tokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");
                
                // When a media type is selected it replaces the content's own Content-Type;
                // StringContent otherwise defaults to text/plain with UTF-8.
                string? contentTypeHeaderLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });

                // If the selector returns null, the content keeps whatever type it was created
                // with.
                if (contentTypeHeaderLocalVar != null && httpRequestMessageLocalVar.Content != null)
                {
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeHeaderLocalVar);
                }

                // Accept is added only when the selector yields a value, so a null result sends
                // the request with no Accept header.
                string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });

                if (acceptLocalVar != null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                }

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PATCH");

                // The UTC timestamp is taken just before sending and handed to the wrapper, where
                // it pairs with DownloadedAt to give the elapsed time that the after-response
                // hooks log.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // SendAsync without a completion option buffers the whole body before this await
                // returns; the using disposes the response once the wrapper has been returned.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read into a string while the response is still open, and the
                    // wrapper is given that string, which Ok() later parses as RawContent.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The path template, not the filled path, is passed to the wrapper, so it is
                    // the same for every id.
                    global::Mivaza.Net.Api.UserApi.UserUpdateOAuth2ApplicationApiResponse apiResponseLocalVar = new UserUpdateOAuth2ApplicationApiResponse(LoggerFactory.CreateLogger<global::Mivaza.Net.Api.UserApi.UserUpdateOAuth2ApplicationApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/applications/oauth2/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                    // The hook runs before the Events callback and also receives the original id
                    // and body.
                    AfterUserUpdateOAuth2ApplicationDefaultImplementation(apiResponseLocalVar, id, body);

                    // Event callbacks see the response before the rate-limit check below, so they
                    // observe a 429 before the tokens are marked.
                    Events.ExecuteOnUserUpdateOAuth2Application(apiResponseLocalVar);

                    // Only status 429 triggers this, and every collected token gets
                    // BeginRateLimit; the response is still returned normally rather than thrown.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (TokenBase tokenBase in tokenBaseLocalVars)
                        {
                            tokenBase.BeginRateLimit();
                        }
                    }
                    // Statuses other than success are returned too, since nothing here throws on a
                    // status code; callers tell outcomes apart through the wrapper.
                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception exceptionLocalVar)
        {
            // The hook receives both the path template and the builder's current path, which shows
            // how far URL building got before the failure, plus the id and body.
            OnErrorUserUpdateOAuth2ApplicationDefaultImplementation(exceptionLocalVar, "/user/applications/oauth2/{id}", uriBuilderLocalVar.Path, id, body);
            // The error event runs after the hook and before the rethrow, so both see the
            // exception before the caller does.
            Events.ExecuteOnErrorUserUpdateOAuth2Application(exceptionLocalVar);
            // A bare throw keeps the original stack trace, so cancellation and transport
            // exceptions reach the caller unchanged after the hooks have run.
            throw;
        }
    }

    /// <summary>
    /// Default after-response hook for the GPG verify call; it logs at information level, passing
    /// elapsed seconds, status code and path as the message arguments.
    /// </summary>
    private void AfterUserVerifyGPGKeyDefaultImplementation(IUserVerifyGPGKeyApiResponse apiResponseLocalVar)
    {
        // TotalSeconds is fractional, so a download finishing 1250 ms after the request gives
        // 1.25; the ",-9" alignment left-justifies that value in a nine-character field.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Default error hook for the GPG verify call; it writes the exception at error level with a
    /// fixed message.
    /// </summary>
    private void OnErrorUserVerifyGPGKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc/>
    public async global::System.Threading.Tasks.Task<IUserVerifyGPGKeyApiResponse?> UserVerifyGPGKeyOrDefaultAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {
        // Any exception from the call, including OperationCanceledException, becomes null here;
        // the inner method has already run its error hook and event before rethrowing, so the
        // failure is logged and then swallowed.
        try
        {
            // HTTP error statuses do not throw, so a 404 or 429 still comes back as a wrapper
            // rather than null.
            return await UserVerifyGPGKeyAsync(cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <inheritdoc/>
    public async global::System.Threading.Tasks.Task<IUserVerifyGPGKeyApiResponse> UserVerifyGPGKeyAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {
        // Follows the same steps as the PATCH call, but with no validation, path parameter or
        // request body.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // The path has no placeholder, so no replacement step follows; the "/" rule works
                // as above.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/gpg_key_verify" : HttpClient.BaseAddress.AbsolutePath + "/user/gpg_key_verify";

                NameValueCollection parseQueryStringLocalVar = global::System.Web.HttpUtility.ParseQueryString(string.Empty);

                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Tokens are fetched in the same order as in the PATCH call: three header keys,
                // then three query keys with Query rebuilt after each one.
                Client.ApiKeyToken tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVarSudo);
                tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVarsudo);
                tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken tokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVartoken);
                tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Set after all query tokens, so every gathered query entry is part of the sent
                // URL.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // As before, the basic token is added to the list, so it takes part in rate
                // limiting on a 429.
                Client.BasicToken tokenLocalVarBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVarBasicToken);
                tokenLocalVarBasicToken.UseInHeader(httpRequestMessageLocalVar, "");
                
                // No Content-Type is negotiated because this request carries no content; only
                // Accept is set.
                string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });

                if (acceptLocalVar != null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                }

                // Content is never assigned in this method, so the POST goes out with no body.
                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                // Captured just before sending, for the elapsed time computed in the
                // after-response hook.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read into a string inside the using, while the response is still
                    // open, and the wrapper is built from that string.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    global::Mivaza.Net.Api.UserApi.UserVerifyGPGKeyApiResponse apiResponseLocalVar = new UserVerifyGPGKeyApiResponse(LoggerFactory.CreateLogger<global::Mivaza.Net.Api.UserApi.UserVerifyGPGKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/gpg_key_verify", requestedAtLocalVar, _jsonSerializerOptions);

                    // This hook gets only the response, since the call takes no arguments.
                    AfterUserVerifyGPGKeyDefaultImplementation(apiResponseLocalVar);

                    Events.ExecuteOnUserVerifyGPGKey(apiResponseLocalVar);

                    // Same rate-limit rule as the PATCH call: a 429 marks every collected token,
                    // and the wrapper is still returned.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (TokenBase tokenBase in tokenBaseLocalVars)
                        {
                            tokenBase.BeginRateLimit();
                        }
                    }
                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception exceptionLocalVar)
        {
            // The reported path is the fixed one if URL building finished, or the builder's
            // initial path if the failure came earlier, such as an unset BaseAddress.
            OnErrorUserVerifyGPGKeyDefaultImplementation(exceptionLocalVar, "/user/gpg_key_verify", uriBuilderLocalVar.Path);
            Events.ExecuteOnErrorUserVerifyGPGKey(exceptionLocalVar);
            throw;
        }
    }

    /// <summary>
    /// The <see cref="CreateUserVariable" /> apiresponse.
    /// </summary>
    public class CreateUserVariableApiResponse : Client.ApiResponse, ICreateUserVariableApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<CreateUserVariableApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="CreateUserVariable" /> apiresponse
        /// </summary>
        public CreateUserVariableApiResponse(ILogger<CreateUserVariableApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Keeps the logger for this wrapper's error handler while the base class receives the
            // rest; this wrapper has no typed accessor, only the IsCreated, IsNoContent,
            // IsBadRequest and IsNotFound flags, so a status outside those four leaves all of them
            // false.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if Created.
        /// </summary>
        /// <returns></returns>
        public bool IsCreated => HttpStatusCode.Created == StatusCode;

        /// <summary>
        /// Returns true if NoContent.
        /// </summary>
        /// <returns></returns>
        public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

        /// <summary>
        /// Returns true if BadRequest.
        /// </summary>
        /// <returns></returns>
        public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

        /// <summary>
        /// Returns true if NotFound.
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

        /// <summary>
        /// Handle deserialization errors when using defaults.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="httpStatusCode">The HttpStatusCode.</param>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The status code fills the {code} placeholder as a structured value, so
            // HttpStatusCode.OK would be written as "the OK response".
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
    /// <summary>
    /// The <see cref="DeleteUserRunner" /> apiresponse.
    /// </summary>
    public class DeleteUserRunnerApiResponse : Client.ApiResponse, IDeleteUserRunnerApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<DeleteUserRunnerApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="DeleteUserRunner" /> apiresponse
        /// </summary>
        public DeleteUserRunnerApiResponse(ILogger<DeleteUserRunnerApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // This wrapper offers only the IsNoContent, IsBadRequest and IsNotFound flags, each a
            // direct comparison with StatusCode, so for example a 500 leaves all three false.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if NoContent.
        /// </summary>
        /// <returns></returns>
        public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

        /// <summary>
        /// Returns true if BadRequest.
        /// </summary>
        /// <returns></returns>
        public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

        /// <summary>
        /// Returns true if NotFound.
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

        /// <summary>
        /// Handle deserialization errors when using defaults.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="httpStatusCode">The HttpStatusCode.</param>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Writes at error level under this wrapper's own logger category, which ILogger<T>
            // takes from the type name.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
    /// <summary>
    /// The <see cref="DeleteUserSecret" /> apiresponse.
    /// </summary>
    public class DeleteUserSecretApiResponse : Client.ApiResponse, IDeleteUserSecretApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<DeleteUserSecretApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="DeleteUserSecret" /> apiresponse
        /// </summary>
        public DeleteUserSecretApiResponse(ILogger<DeleteUserSecretApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The outcome is read through the three status flags alone; there is no method here
            // that parses the body.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if NoContent.
        /// </summary>
        /// <returns></returns>
        public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

        /// <summary>
        /// Returns true if BadRequest.
        /// </summary>
        /// <returns></returns>
        public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

        /// <summary>
        /// Returns true if NotFound.
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

        /// <summary>
        /// Handle deserialization errors when using defaults.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="httpStatusCode">The HttpStatusCode.</param>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Same handler as in the other wrappers, but it logs through this wrapper's own
            // Logger.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
    /// <summary>
    /// The <see cref="DeleteUserVariable" /> apiresponse.
    /// </summary>
    public class DeleteUserVariableApiResponse : Client.ApiResponse, IDeleteUserVariableApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<DeleteUserVariableApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="DeleteUserVariable" /> apiresponse
        /// </summary>
        public DeleteUserVariableApiResponse(ILogger<DeleteUserVariableApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Flags cover 201, 204, 400 and 404, and each one is a direct comparison with
            // StatusCode; there is no typed body accessor.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if Created.
        /// </summary>
        /// <returns></returns>
        public bool IsCreated => HttpStatusCode.Created == StatusCode;

        /// <summary>
        /// Returns true if NoContent.
        /// </summary>
        /// <returns></returns>
        public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

        /// <summary>
        /// Returns true if BadRequest.
        /// </summary>
        /// <returns></returns>
        public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

        /// <summary>
        /// Returns true if NotFound.
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

        /// <summary>
        /// Handle deserialization errors when using defaults.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="httpStatusCode">The HttpStatusCode.</param>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The status code is logged as a structured argument, so log sinks can filter on it.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
    /// <summary>
    /// The <see cref="GetUserRunner" /> apiresponse.
    /// </summary>
    public class GetUserRunnerApiResponse : Client.ApiResponse, IGetUserRunnerApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<GetUserRunnerApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="GetUserRunner" /> apiresponse
        /// </summary>
        public GetUserRunnerApiResponse(ILogger<GetUserRunnerApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Although this wrapper has an IsOk flag, it offers no Ok() parser; callers that need
            // the body must read it some other way.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if Ok.
        /// </summary>
        /// <returns></returns>
        public bool IsOk => HttpStatusCode.OK == StatusCode;

        /// <summary>
        /// Returns true if BadRequest.
        /// </summary>
        /// <returns></returns>
        public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

        /// <summary>
        /// Returns true if NotFound.
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

        /// <summary>
        /// Handle deserialization errors when using defaults.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="httpStatusCode">The HttpStatusCode.</param>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Writes through the logger injected in the constructor, under this wrapper's
            // category.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
    /// <summary>
    /// The <see cref="GetUserRunners" /> apiresponse.
    /// </summary>
    public class GetUserRunnersApiResponse : Client.ApiResponse, IGetUserRunnersApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<GetUserRunnersApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="GetUserRunners" /> apiresponse
        /// </summary>
        public GetUserRunnersApiResponse(ILogger<GetUserRunnersApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // As with the single-runner wrapper, only the 200, 400 and 404 flags are offered, with
            // no parser for the body.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if Ok.
        /// </summary>
        /// <returns></returns>
        public bool IsOk => HttpStatusCode.OK == StatusCode;

        /// <summary>
        /// Returns true if BadRequest.
        /// </summary>
        /// <returns></returns>
        public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

        /// <summary>
        /// Returns true if NotFound.
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

        /// <summary>
        /// Handle deserialization errors when using defaults.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="httpStatusCode">The HttpStatusCode.</param>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Logs through this wrapper's Logger with the status as the {code} value.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
    /// <summary>
    /// The <see cref="GetUserSettings" /> apiresponse.
    /// </summary>
    public class GetUserSettingsApiResponse : Client.ApiResponse, IGetUserSettingsApiResponse, Client.IOk<List<UserSettings>>
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<GetUserSettingsApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="GetUserSettings" /> apiresponse
        /// </summary>
        public GetUserSettingsApiResponse(ILogger<GetUserSettingsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Only status 200 has a flag here; Ok() and TryOk() below build on it.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if Ok.
        /// </summary>
        /// <returns></returns>
        public bool IsOk => HttpStatusCode.OK == StatusCode;

        /// <inheritdoc/>
        public List<UserSettings>? Ok()
        {
            // A status other than 200 returns null without reading RawContent; a 200 whose body is
            // the JSON literal null also returns null, so null alone does not tell the two apart.
            if (!IsOk)
                return null;

            // Malformed JSON makes Deserialize throw a JsonException, which Ok() lets through and
            // TryOk() catches; a body of [] gives an empty list, not null.
            return JsonSerializer.Deserialize<List<UserSettings>>(RawContent, _jsonSerializerOptions);
        }

        /// <inheritdoc/>
        public bool TryOk(out List<UserSettings>? result)
        {
            // The out value is cleared first so it is null on every failing path, including the
            // catch.
            result = null;

            try
            {
                // Any exception from the parse is caught below, so TryOk itself never throws
                // because of the body.
                result = Ok();
            }
            catch (Exception deserializationException)
            {
                // The error is reported against OK because 200 is the only status whose body Ok()
                // parses.
                OnDeserializationErrorDefaultImplementation(deserializationException, HttpStatusCode.OK);
            }

            // True only for a non-null list: a non-200 status, a JSON null body or a parse failure
            // give false, while an empty list [] gives true.
            return result is not null;
        }
        /// <summary>
        /// Handle deserialization errors when using defaults.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="httpStatusCode">The HttpStatusCode.</param>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Called from TryOk when parsing fails, with the exception and the OK status.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
    /// <summary>
    /// The <see cref="GetUserVariable" /> apiresponse.
    /// </summary>
    public class GetUserVariableApiResponse : Client.ApiResponse, IGetUserVariableApiResponse, Client.IOk<ActionVariable>
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<GetUserVariableApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="GetUserVariable" /> apiresponse
        /// </summary>
        public GetUserVariableApiResponse(ILogger<GetUserVariableApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Flags cover 200, 400 and 404, and only the 200 case has a typed parser.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if Ok.
        /// </summary>
        /// <returns></returns>
        public bool IsOk => HttpStatusCode.OK == StatusCode;

        /// <inheritdoc/>
        public ActionVariable? Ok()
        {
            // Returns null for any status other than 200, so the 400 and 404 bodies are never
            // parsed here.
            if (!IsOk)
                return null;

            // A JSON object becomes an ActionVariable; a top-level array or a bare JSON string
            // makes Deserialize throw a JsonException.
            return JsonSerializer.Deserialize<ActionVariable>(RawContent, _jsonSerializerOptions);
        }

        /// <inheritdoc/>
        public bool TryOk(out ActionVariable? result)
        {
            // Cleared first so a failed parse leaves the out value null.
            result = null;

            try
            {
                // Delegates to Ok(), so the status check and the parse behave exactly as they do
                // there.
                result = Ok();
            }
            catch (Exception deserializationException)
            {
                // A JsonException or any other exception from the parse is logged rather than
                // thrown.
                OnDeserializationErrorDefaultImplementation(deserializationException, HttpStatusCode.OK);
            }

            // False for a non-200 status, a null JSON body or a parse failure; true once an object
            // was built.
            return result is not null;
        }

        /// <summary>
        /// Returns true if BadRequest.
        /// </summary>
        /// <returns></returns>
        public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

        /// <summary>
        /// Returns true if NotFound.
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

        /// <summary>
        /// Handle deserialization errors when using defaults.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="httpStatusCode">The HttpStatusCode.</param>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Called from TryOk when parsing fails, and writes at error level with this wrapper's
            // logger category.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
    /// <summary>
    /// The <see cref="GetUserVariablesList" /> apiresponse.
    /// </summary>
    public class GetUserVariablesListApiResponse : Client.ApiResponse, IGetUserVariablesListApiResponse, Client.IOk<List<ActionVariable>>
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<GetUserVariablesListApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="GetUserVariablesList" /> apiresponse
        /// </summary>
        public GetUserVariablesListApiResponse(ILogger<GetUserVariablesListApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Only the 200 case parses the body; the 400 and 404 flags just compare status codes.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if Ok.
        /// </summary>
        /// <returns></returns>
        public bool IsOk => HttpStatusCode.OK == StatusCode;

        /// <inheritdoc/>
        public List<ActionVariable>? Ok()
        {
            // A non-200 status gives null before any parsing, so RawContent is read only for 200.
            if (!IsOk)
                return null;

            // The body must be a JSON array: [] gives an empty list, while a top-level object
            // throws a JsonException.
            return JsonSerializer.Deserialize<List<ActionVariable>>(RawContent, _jsonSerializerOptions);
        }

        /// <inheritdoc/>
        public bool TryOk(out List<ActionVariable>? result)
        {
            // Reset so that it stays null if the call below throws.
            result = null;

            try
            {
                // Ok() handles both the status test and the parse; any exception from it is caught
                // below.
                result = Ok();
            }
            catch (Exception deserializationException)
            {
                // Failures are logged against status 200, the only status whose body is parsed.
                OnDeserializationErrorDefaultImplementation(deserializationException, HttpStatusCode.OK);
            }

            // An empty list counts as success here; only null, from a non-200 status, a null body
            // or a failed parse, gives false.
            return result is not null;
        }

        /// <summary>
        /// Returns true if BadRequest.
        /// </summary>
        /// <returns></returns>
        public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

        /// <summary>
        /// Returns true if NotFound.
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

        /// <summary>
        /// Handle deserialization errors when using defaults.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="httpStatusCode">The HttpStatusCode.</param>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Writes the exception and the status code through this wrapper's Logger.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
    /// <summary>
    /// The <see cref="GetVerificationToken" /> apiresponse.
    /// </summary>
    public class GetVerificationTokenApiResponse : Client.ApiResponse, IGetVerificationTokenApiResponse, Client.IOk<string>
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<GetVerificationTokenApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="GetVerificationToken" /> apiresponse
        /// </summary>
        public GetVerificationTokenApiResponse(ILogger<GetVerificationTokenApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // This wrapper only flags 200 and 404, and parses the body for 200 alone.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if Ok.
        /// </summary>
        /// <returns></returns>
        public bool IsOk => HttpStatusCode.OK == StatusCode;

        /// <inheritdoc/>
        public string? Ok()
        {
            // Any status other than 200, including 404, gives null without reading the body.
            if (!IsOk)
                return null;

            // The body must be a JSON string literal: "\"abc\"" yields abc, bare text abc throws a
            // JsonException, and null yields null.
            return JsonSerializer.Deserialize<string>(RawContent, _jsonSerializerOptions);
        }

        /// <inheritdoc/>
        public bool TryOk(out string? result)
        {
            // Starts null so that every failing path returns with the out value unset.
            result = null;

            try
            {
                // Ok() does the status check and the JSON string parse, so bare text in the body
                // throws here and is caught.
                result = Ok();
            }
            catch (Exception deserializationException)
            {
                // The parse failure is logged with status OK instead of being passed to the
                // caller.
                OnDeserializationErrorDefaultImplementation(deserializationException, HttpStatusCode.OK);
            }

            // A body of two quote marks yields an empty but non-null string, so TryOk returns true
            // for it.
            return result is not null;
        }

        /// <summary>
        /// Returns true if NotFound.
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

        /// <summary>
        /// Handle deserialization errors when using defaults.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="httpStatusCode">The HttpStatusCode.</param>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Used only by TryOk in this wrapper, and writes through the same Logger set in the
            // constructor.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
