using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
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
    public sealed partial class AdminApi : IAdminApi, IApi
    {
        /// <summary>
        /// Default error handling only logs the exception. The path arguments are accepted but not
        /// written to the log.
        /// </summary>
        private void OnErrorGetAdminRunnersDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar
        )
        {
            // The message carries no path or status, so the exception itself is the only detail in
            // the log.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// get global actions runners
        /// </summary>
        /// <exception cref="HttpRequestException">Thrown when fails to make API call.</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IGetAdminRunnersApiResponse"/></returns>
        public async Task<IGetAdminRunnersApiResponse> GetAdminRunnersOrDefaultAsync(
            CancellationToken cancellationToken = default
        )
        {
            // Any exception from the call is swallowed here, including cancellation through the
            // token, and the caller gets null instead of a response object. Callers must check for
            // null rather than inspecting a status code.
            try
            {
                return await GetAdminRunnersAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // Null means the request never produced a response. A server error status still
                // arrives as a normal response object.
                return null;
            }
        }


        /// <summary>
        /// get global actions runners
        /// </summary>
        /// <exception cref="HttpRequestException">Thrown when fails to make API call.</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IGetAdminRunnersApiResponse"/></returns>
        public async Task<IGetAdminRunnersApiResponse> GetAdminRunnersAsync(
            CancellationToken cancellationToken = default
        )
        {
            // The builder is created outside the try block so the catch can still report its path.
            // If the failure happens before the path is set, that path is the builder's default.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base address of "/" would otherwise give a double slash. Any other base
                    // path is kept as a prefix, so "/api/v1" becomes
                    // "/api/v1/admin/actions/runners". A base path ending in "/" still produces a
                    // double slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/actions/runners" : HttpClient.BaseAddress.AbsolutePath + "/admin/actions/runners";

                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each token provider call is awaited in turn, and the cancellation token is
                    // passed along, so cancelling can stop the request before it is sent. Every
                    // token is also kept in the list so a 429 can mark them all.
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
                    // The query string is rebuilt after each token writes into the shared
                    // collection. This keeps the builder's query current before the next token
                    // reads or changes it, and before the request URI is taken from the builder.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is fixed here, after every query token has been applied. A query
                    // token added after this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic token is added last and goes into a header, so it has no effect on
                    // the URI already assigned.
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");



                    // The request time is taken just before sending, so it does not include the
                    // time spent fetching tokens.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as a string before the response is disposed. The
                        // response object keeps this text so it can deserialize later, after the
                        // message is gone.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object is built from the template path rather than the
                        // final URI, so query parameters carrying tokens are not part of the path
                        // it stores.
                        GetAdminRunnersApiResponse apiResponseLocalVar = new GetAdminRunnersApiResponse(LoggerFactory.CreateLogger<GetAdminRunnersApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/admin/actions/runners", requestedAtLocalVar, _jsonSerializerOptions);

                        // The local hook runs before the public event, so any handling done here
                        // happens before subscribers see the response.
                        AfterGetAdminRunnersDefaultImplementation(apiResponseLocalVar);

                        Events.ExecuteOnGetAdminRunners(apiResponseLocalVar);

                        // Only a 429 reply marks the tokens as rate limited, and every token
                        // gathered for this request is marked, not just one of them. Other status
                        // codes, including other 4xx and 5xx replies, come back to the caller
                        // untouched and don't throw.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error is logged and raised as an event, then rethrown with its stack intact.
                // The OrDefault wrapper depends on this rethrow to turn the failure into null.
                OnErrorGetAdminRunnersDefaultImplementation(e, "/admin/actions/runners", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorGetAdminRunners(e);
                throw;
            }
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminAddUserBadges
        /// </summary>
        public class AdminAddUserBadgesApiResponse : Mivaza.Net.Client.ApiResponse, IAdminAddUserBadgesApiResponse, IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminAddUserBadgesApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminAddUserBadgesApiResponse(ILogger<AdminApi.AdminAddUserBadgesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored as given, and it is used only when a body parse fails.
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 204 NoContent
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            /// <summary>
            /// This type offers only status checks and no body parsing, so nothing shown here calls
            /// this logger.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminAdoptRepository
        /// </summary>
        public class AdminAdoptRepositoryApiResponse : Mivaza.Net.Client.ApiResponse, IAdminAdoptRepositoryApiResponse, IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminAdoptRepositoryApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminAdoptRepositoryApiResponse(ILogger<AdminApi.AdminAdoptRepositoryApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 204 NoContent
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 404 NotFound
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            /// <summary>
            /// No body is parsed in this type, so nothing shown calls this handler.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminCreateHook
        /// </summary>
        public class AdminCreateHookApiResponse : Mivaza.Net.Client.ApiResponse, IAdminCreateHookApiResponse, IApiResponse, ICreated<Hook>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminCreateHookApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminCreateHookApiResponse(ILogger<AdminApi.AdminCreateHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored as given. Its only use in this class is to record a failed
                // parse in TryCreated.
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 201 Created
            /// </summary>
            public bool IsCreated { get { return 201 == (int)StatusCode; } }

            /// <summary>
            /// Returns <see cref="Hook"/> if <see cref="IsCreated"/> is true.
            /// <br/>
            /// Returns null if <see cref="IsCreated"/> is false.
            /// </summary>
            public Hook Created()
            {
                // Any status other than 201 yields null without reading the body, so an error body
                // is never parsed as a hook.
                if (!IsCreated)
                    return default(Hook);

                // This can throw on malformed JSON. A body of the JSON literal null returns null
                // without throwing.
                return JsonSerializer.Deserialize<Hook>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if <see cref="Hook"/> returned from the server successfully deserialized
            /// </summary>
            public bool TryCreated(out Hook result)
            {
                // The result starts as null, so if deserialization throws the caller sees null and
                // false, never a partly built value.
                result = default(Hook);
                try
                {
                    result = Created();
                }
                catch(Exception e)
                {
                    // A failed parse is logged against 201, since parsing is only attempted for
                    // that status.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }
                // False covers three cases: a non-201 status, a parse failure, and a body that
                // deserialized to null. The caller cannot tell them apart from this value alone.
                return result != null;
            }

            #endregion Properties
            #region Status
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminCreateOrg
        /// </summary>
        public class AdminCreateOrgApiResponse : Mivaza.Net.Client.ApiResponse, IAdminCreateOrgApiResponse, IApiResponse, ICreated<Organization>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminCreateOrgApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminCreateOrgApiResponse(ILogger<AdminApi.AdminCreateOrgApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored as given and is only used by TryCreated when parsing fails.
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 201 Created
            /// </summary>
            public bool IsCreated { get { return 201 == (int)StatusCode; } }

            /// <summary>
            /// Returns <see cref="Organization"/> if <see cref="IsCreated"/> is true.
            /// <br/>
            /// Returns null if <see cref="IsCreated"/> is false.
            /// </summary>
            public Organization Created()
            {
                // Any status other than 201, including 403 and 422, returns null without reading
                // the body.
                if (!IsCreated)
                    return default(Organization);

                // This can throw on malformed JSON. A JSON null body returns null.
                return JsonSerializer.Deserialize<Organization>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if <see cref="Organization"/> returned from the server successfully deserialized
            /// </summary>
            public bool TryCreated(out Organization result)
            {
                // Starting from null means a thrown parse leaves the out value empty.
                result = default(Organization);
                try
                {
                    result = Created();
                }
                catch(Exception e)
                {
                    // Logged against 201 because parsing only happens for a Created status.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }
                // False means a non-201 status, a failed parse, or a null body.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminCreatePublicKey
        /// </summary>
        public class AdminCreatePublicKeyApiResponse : Mivaza.Net.Client.ApiResponse, IAdminCreatePublicKeyApiResponse, IApiResponse, ICreated<PublicKey>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminCreatePublicKeyApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminCreatePublicKeyApiResponse(ILogger<AdminApi.AdminCreatePublicKeyApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored as given and is only used by TryCreated when parsing fails.
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 201 Created
            /// </summary>
            public bool IsCreated { get { return 201 == (int)StatusCode; } }

            /// <summary>
            /// Returns <see cref="PublicKey"/> if <see cref="IsCreated"/> is true.
            /// <br/>
            /// Returns null if <see cref="IsCreated"/> is false.
            /// </summary>
            public PublicKey Created()
            {
                // Any status other than 201 returns null without reading the body, so 403 and 422
                // bodies are never parsed as a key.
                if (!IsCreated)
                    return default(PublicKey);

                // This can throw on malformed JSON. A JSON null body returns null.
                return JsonSerializer.Deserialize<PublicKey>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if <see cref="PublicKey"/> returned from the server successfully deserialized
            /// </summary>
            public bool TryCreated(out PublicKey result)
            {
                // The out value stays null if the parse throws.
                result = default(PublicKey);
                try
                {
                    result = Created();
                }
                catch(Exception e)
                {
                    // Logged against 201, the only status for which a parse is tried.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }
                // False covers a non-201 status, a parse failure and a null body alike.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminCreateRepo
        /// </summary>
        public class AdminCreateRepoApiResponse : Mivaza.Net.Client.ApiResponse, IAdminCreateRepoApiResponse, IApiResponse, ICreated<Repository>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminCreateRepoApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminCreateRepoApiResponse(ILogger<AdminApi.AdminCreateRepoApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored as given and is only used by TryCreated when parsing fails.
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 201 Created
            /// </summary>
            public bool IsCreated { get { return 201 == (int)StatusCode; } }

            /// <summary>
            /// Returns <see cref="Repository"/> if <see cref="IsCreated"/> is true.
            /// <br/>
            /// Returns null if <see cref="IsCreated"/> is false.
            /// </summary>
            public Repository Created()
            {
                // Statuses 400, 403, 404, 409 and 422 all return null here without the body being
                // read.
                if (!IsCreated)
                    return default(Repository);

                // This can throw on malformed JSON. A JSON null body returns null.
                return JsonSerializer.Deserialize<Repository>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if <see cref="Repository"/> returned from the server successfully deserialized
            /// </summary>
            public bool TryCreated(out Repository result)
            {
                // The out value stays null if the parse throws.
                result = default(Repository);
                try
                {
                    result = Created();
                }
                catch(Exception e)
                {
                    // Logged against 201, since parsing is only attempted for Created.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }
                // False means a non-201 status, a failed parse, or a null body.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 400 BadRequest
            /// </summary>
            public bool IsBadRequest { get { return 400 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 404 NotFound
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 409 Conflict
            /// </summary>
            public bool IsConflict { get { return 409 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminCreateRunnerRegistrationToken
        /// </summary>
        public class AdminCreateRunnerRegistrationTokenApiResponse : Mivaza.Net.Client.ApiResponse, IAdminCreateRunnerRegistrationTokenApiResponse, IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminCreateRunnerRegistrationTokenApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminCreateRunnerRegistrationTokenApiResponse(ILogger<AdminApi.AdminCreateRunnerRegistrationTokenApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 200 OK
            /// </summary>
            public bool IsOk { get { return 200 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            /// <summary>
            /// A 200 status is reported, but this type has no method that reads the body, so
            /// nothing shown calls this handler.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminCreateUser
        /// </summary>
        public class AdminCreateUserApiResponse : Mivaza.Net.Client.ApiResponse, IAdminCreateUserApiResponse, IApiResponse, ICreated<User>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminCreateUserApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminCreateUserApiResponse(ILogger<AdminApi.AdminCreateUserApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored as given and is only used by TryCreated when parsing fails.
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 201 Created
            /// </summary>
            public bool IsCreated { get { return 201 == (int)StatusCode; } }

            /// <summary>
            /// Returns <see cref="User"/> if <see cref="IsCreated"/> is true.
            /// <br/>
            /// Returns null if <see cref="IsCreated"/> is false.
            /// </summary>
            public User Created()
            {
                // Any status other than 201, including 400, 403 and 422, returns null unread.
                if (!IsCreated)
                    return default(User);

                // This can throw on malformed JSON. A JSON null body returns null.
                return JsonSerializer.Deserialize<User>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if <see cref="User"/> returned from the server successfully deserialized
            /// </summary>
            public bool TryCreated(out User result)
            {
                // The out value stays null if the parse throws.
                result = default(User);
                try
                {
                    result = Created();
                }
                catch(Exception e)
                {
                    // Logged against 201, the only status that is parsed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }
                // False means a non-201 status, a failed parse, or a null body.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 400 BadRequest
            /// </summary>
            public bool IsBadRequest { get { return 400 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminCronList
        /// </summary>
        public class AdminCronListApiResponse : Mivaza.Net.Client.ApiResponse, IAdminCronListApiResponse, IApiResponse, IOk<List<Cron>>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminCronListApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminCronListApiResponse(ILogger<AdminApi.AdminCronListApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored as given and is only used by TryOk when parsing fails.
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 200 OK
            /// </summary>
            public bool IsOk { get { return 200 == (int)StatusCode; } }

            /// <summary>
            /// Returns <see cref="List{Cron}"/> if <see cref="IsOk"/> is true.
            /// <br/>
            /// Returns null if <see cref="IsOk"/> is false.
            /// </summary>
            public List<Cron> Ok()
            {
                // Only 200 is parsed, and a 403 returns null without reading the body.
                if (!IsOk)
                    return default(List<Cron>);

                // An empty JSON array gives an empty list, not null, so TryOk returns true for
                // zero cron tasks. A JSON null body gives null.
                return JsonSerializer.Deserialize<List<Cron>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if <see cref="List{Cron}"/> returned from the server successfully deserialized
            /// </summary>
            public bool TryOk(out List<Cron> result)
            {
                // The out value stays null if the parse throws.
                result = default(List<Cron>);
                try
                {
                    result = Ok();
                }
                catch(Exception e)
                {
                    // Logged against 200, the only status that is parsed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // An empty list still counts as success. Only a null result, from a non-200
                // status, a failed parse or a JSON null body, returns false.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminCronRun
        /// </summary>
        public class AdminCronRunApiResponse : Mivaza.Net.Client.ApiResponse, IAdminCronRunApiResponse, IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminCronRunApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminCronRunApiResponse(ILogger<AdminApi.AdminCronRunApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 204 NoContent
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 404 NotFound
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            /// <summary>
            /// This type only checks status, so nothing shown calls this handler.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminDeleteHook
        /// </summary>
        public class AdminDeleteHookApiResponse : Mivaza.Net.Client.ApiResponse, IAdminDeleteHookApiResponse, IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminDeleteHookApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminDeleteHookApiResponse(ILogger<AdminApi.AdminDeleteHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 204 NoContent
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            /// <summary>
            /// This type only checks status, so nothing shown calls this handler.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminDeleteUnadoptedRepository
        /// </summary>
        public class AdminDeleteUnadoptedRepositoryApiResponse : Mivaza.Net.Client.ApiResponse, IAdminDeleteUnadoptedRepositoryApiResponse, IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminDeleteUnadoptedRepositoryApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminDeleteUnadoptedRepositoryApiResponse(ILogger<AdminApi.AdminDeleteUnadoptedRepositoryApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 204 NoContent
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            /// <summary>
            /// This type only checks status, so nothing shown calls this handler.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminDeleteUser
        /// </summary>
        public class AdminDeleteUserApiResponse : Mivaza.Net.Client.ApiResponse, IAdminDeleteUserApiResponse, IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminDeleteUserApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminDeleteUserApiResponse(ILogger<AdminApi.AdminDeleteUserApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 204 NoContent
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 404 NotFound
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            /// <summary>
            /// This type only checks status, so nothing shown calls this handler.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminDeleteUserBadges
        /// </summary>
        public class AdminDeleteUserBadgesApiResponse : Mivaza.Net.Client.ApiResponse, IAdminDeleteUserBadgesApiResponse, IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminDeleteUserBadgesApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminDeleteUserBadgesApiResponse(ILogger<AdminApi.AdminDeleteUserBadgesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 204 NoContent
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }

            #endregion Properties

            #region Status
            /// <summary>
            /// This type only checks status, so nothing shown calls this handler.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(
                Exception exception,
                System.Net.HttpStatusCode httpStatusCode
            )
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
            #endregion Status
        }

        /// <summary>
        /// Contains the methods required to deserialize the response content from AdminDeleteUserPublicKey
        /// </summary>
        public partial class AdminDeleteUserPublicKeyApiResponse : Mivaza.Net.Client.ApiResponse, IAdminDeleteUserPublicKeyApiResponse, IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<AdminApi.AdminDeleteUserPublicKeyApiResponse> Logger { get; }

            #region Constructors

            /// <summary>
            /// Constructs from <see cref="HttpRequestMessage"/>, <see cref="HttpResponseMessage"/> and the <see cref="JsonSerializerOptions"/>
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AdminDeleteUserPublicKeyApiResponse(ILogger<AdminApi.AdminDeleteUserPublicKeyApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) :
                base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This class is partial and has no deserialization handler here, so the logger has
                // no use in the part shown.
                Logger = logger;
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// Returns true if the response is 204 NoContent
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }

            /// <summary>
            /// Returns true if the response is 404 NotFound
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            #endregion Properties
        }
    }
}
