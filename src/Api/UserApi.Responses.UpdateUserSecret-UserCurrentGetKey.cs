using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Channels;
using Microsoft.Extensions.Logging;
using Polly;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi
    {
        /// <summary>
        /// This is the response for updating a user secret. It exposes only status checks for 201,
        /// 204, 400 and 404, and no body accessor. Any other status makes every check false, so
        /// callers need the base StatusCode.
        /// </summary>
        public class UpdateUserSecretApiResponse : Mivaza.Net.Client.ApiResponse, IUpdateUserSecretApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UpdateUserSecretApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UpdateUserSecretApiResponse(ILogger<UserApi.UpdateUserSecretApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 400 BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The status is logged as a structured value under the name code, so log sinks can
                // filter deserialization failures by status.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for updating user settings. Only a 200 response has a body that is
        /// parsed, as a list of UserSettings.
        /// </summary>
        public class UpdateUserSettingsApiResponse : Mivaza.Net.Client.ApiResponse, IUpdateUserSettingsApiResponse, Mivaza.Net.Client.IOk<List<UserSettings>>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UpdateUserSettingsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UpdateUserSettingsApiResponse(ILogger<UserApi.UpdateUserSettingsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;

            /// <summary>
            /// Returns the value of the result if the response is 200 OK; otherwise null.
            /// </summary>
            public List<UserSettings> Ok()
            {
                // A status other than 200 returns null before any parsing. So a 4xx error body is
                // never read as a settings list, even when it happens to be valid JSON.
                if (!IsOk)
                {
                    return null;
                }

                // A status check is not done again here. The raw body is parsed with the client's
                // shared serializer options. Any JsonException, or an ArgumentNullException when
                // RawContent is null, goes up to the caller of Ok. Only TryOk turns these into a
                // logged false.
                return System.Text.Json.JsonSerializer.Deserialize<List<UserSettings>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the value of the result if the response is 200 OK; otherwise false.
            /// </summary>
            public bool TryOk(out List<UserSettings> result)
            {
                // The out value starts as null so that every path that ends in false leaves it
                // null. This holds even when Ok throws partway through.
                result = null;

                // Deserialization runs inside the try block so that malformed JSON, or JSON that
                // does not fit List of UserSettings, is caught and logged here instead of reaching
                // the caller. The caller sees a plain false in that case.
                try
                {
                    result = Ok();
                }
                catch(Exception e)
                {
                    // The status passed to the log is always 200, because the only way Ok can
                    // throw is after IsOk has already passed.
                    OnDeserializationErrorDefaultImplementation(e, (System.Net.HttpStatusCode)200);
                }

                // This returns false in three cases. The status was not 200, so Ok returned null
                // and nothing was logged. The body failed to parse, which was logged. Or the body
                // was the JSON literal null, which parses to null without an exception and is not
                // logged. A true result always comes with a non-null list.
                return result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for updating a user variable. It has the same status set as the
        /// secret update and no parsed body.
        /// </summary>
        public class UpdateUserVariableApiResponse : Mivaza.Net.Client.ApiResponse, IUpdateUserVariableApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UpdateUserVariableApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UpdateUserVariableApiResponse(ILogger<UserApi.UpdateUserVariableApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 400 BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for adding e-mail addresses. A 201 body is parsed as a list of
        /// Email. A 422 is exposed only as a status check.
        /// </summary>
        public class UserAddEmailApiResponse : Mivaza.Net.Client.ApiResponse, IUserAddEmailApiResponse, Mivaza.Net.Client.ICreated<List<Email>>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserAddEmailApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserAddEmailApiResponse(ILogger<UserApi.UserAddEmailApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int) StatusCode;

            /// <summary>
            /// Returns the value of the result if the response is 201 Created; otherwise null.
            /// </summary>
            public List<Email> Created()
            {
                // Any status other than 201 yields null. A 422 response that carries a validation
                // body is therefore never parsed here. Callers should check IsUnprocessableContent
                // and read RawContent from the base class.
                if (!IsCreated)
                {
                    return null;
                }

                // The body is read as a list of Email objects. Only the 201 status is checked
                // before this point, so the content type is not checked. A body that is not JSON
                // makes this throw.
                return System.Text.Json.JsonSerializer.Deserialize<List<Email>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the value of the result if the response is 201 Created; otherwise false.
            /// </summary>
            public bool TryCreated(out List<Email> result)
            {
                result = null;

                try
                {
                    // Created throws for an unparsable 201 body. The catch turns that into a
                    // logged false, so callers of TryCreated never see a serialization exception.
                    result = Created();
                }
                catch(Exception e)
                {
                    // The logged status is fixed at 201, because reaching the parse means
                    // IsCreated was true.
                    OnDeserializationErrorDefaultImplementation(e, (System.Net.HttpStatusCode)201);
                }

                // False means one of three things. The status was not 201, which is not logged.
                // The body failed to parse, which is logged. Or the body was the JSON literal
                // null, which is not logged. An empty JSON array still counts as success, because
                // only a null list fails the check.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for blocking a user. It has status checks for 204, 404 and 422 and
        /// does not parse a body.
        /// </summary>
        public class UserBlockUserApiResponse : Mivaza.Net.Client.ApiResponse, IUserBlockUserApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserBlockUserApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserBlockUserApiResponse(ILogger<UserApi.UserBlockUserApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for checking whether one user follows another. The answer is
        /// carried by the status alone: 204 or 404.
        /// </summary>
        public class UserCheckFollowingApiResponse : Mivaza.Net.Client.ApiResponse, IUserCheckFollowingApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCheckFollowingApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCheckFollowingApiResponse(ILogger<UserApi.UserCheckFollowingApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for checking a user block. As with the follow check, 204 or 404 is
        /// the whole result.
        /// </summary>
        public class UserCheckUserBlockApiResponse : Mivaza.Net.Client.ApiResponse, IUserCheckUserBlockApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCheckUserBlockApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCheckUserBlockApiResponse(ILogger<UserApi.UserCheckUserBlockApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for creating a user hook. A 201 body is parsed as a Hook.
        /// </summary>
        public class UserCreateHookApiResponse : Mivaza.Net.Client.ApiResponse, IUserCreateHookApiResponse, Mivaza.Net.Client.ICreated<Hook>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCreateHookApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCreateHookApiResponse(ILogger<UserApi.UserCreateHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int) StatusCode;

            /// <summary>
            /// Returns the value of the result if the response is 201 Created; otherwise null.
            /// </summary>
            public Hook Created()
            {
                // A non-201 status, such as an error response, returns null without reading the
                // body.
                if (!IsCreated)
                {
                    return null;
                }

                // This throws when RawContent is null or is not valid JSON for a Hook. TryCreated
                // is the method that does not throw.
                return System.Text.Json.JsonSerializer.Deserialize<Hook>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the value of the result if the response is 201 Created; otherwise false.
            /// </summary>
            public bool TryCreated(out Hook result)
            {
                result = null;

                try
                {
                    // Only exceptions from parsing the hook body can arrive in the catch below. A
                    // status mismatch returns null without throwing.
                    result = Created();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, (System.Net.HttpStatusCode)201);
                }

                // A true result means the status was 201 and the body parsed to a non-null Hook.
                // Every other outcome leaves the out value null.
                return result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for creating an OAuth2 application. A 201 body is parsed as an
        /// OAuth2Application. A 400 is a status check only.
        /// </summary>
        public class UserCreateOAuth2ApplicationApiResponse : Mivaza.Net.Client.ApiResponse, IUserCreateOAuth2ApplicationApiResponse, Mivaza.Net.Client.ICreated<OAuth2Application>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCreateOAuth2ApplicationApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCreateOAuth2ApplicationApiResponse(ILogger<UserApi.UserCreateOAuth2ApplicationApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int) StatusCode;

            /// <summary>
            /// Returns the value of the result if the response is 201 Created; otherwise null.
            /// </summary>
            public OAuth2Application Created()
            {
                if (!IsCreated)
                {
                    return null;
                }

                // The created application is parsed from the raw body with the shared options.
                // Exceptions from parsing reach callers of Created directly.
                return System.Text.Json.JsonSerializer.Deserialize<OAuth2Application>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the value of the result if the response is 201 Created; otherwise false.
            /// </summary>
            public bool TryCreated(out OAuth2Application result)
            {
                result = null;

                try
                {
                    // Parsing the created OAuth2 application happens inside the try block. A
                    // failure is logged at error level and reported as false.
                    result = Created();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, (System.Net.HttpStatusCode)201);
                }

                // A 400 response gives false here without any log entry, because Created returns
                // null before it parses anything.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 400 BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for creating a runner registration token. It has a 200 check but no
        /// accessor for the body, so the token can be read only from the base class's raw content.
        /// </summary>
        public class UserCreateRunnerRegistrationTokenApiResponse : Mivaza.Net.Client.ApiResponse, IUserCreateRunnerRegistrationTokenApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCreateRunnerRegistrationTokenApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCreateRunnerRegistrationTokenApiResponse(ILogger<UserApi.UserCreateRunnerRegistrationTokenApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for creating an access token. A 201 body is parsed as an
        /// AccessToken. 400 and 403 are status checks only.
        /// </summary>
        public class UserCreateTokenApiResponse : Mivaza.Net.Client.ApiResponse, IUserCreateTokenApiResponse, Mivaza.Net.Client.ICreated<AccessToken>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCreateTokenApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCreateTokenApiResponse(ILogger<UserApi.UserCreateTokenApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int) StatusCode;

            /// <summary>
            /// Returns the value of the result if the response is 201 Created; otherwise null.
            /// </summary>
            public AccessToken Created()
            {
                if (!IsCreated)
                {
                    return null;
                }

                // The token body is parsed only after the 201 check. Other statuses never reach
                // the serializer.
                return System.Text.Json.JsonSerializer.Deserialize<AccessToken>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the value of the result if the response is 201 Created; otherwise false.
            /// </summary>
            public bool TryCreated(out AccessToken result)
            {
                result = null;

                try
                {
                    // A parse failure of the access token body is logged with the 201 status and
                    // turned into a false result.
                    result = Created();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, (System.Net.HttpStatusCode)201);
                }

                // A false result covers a 400 or 403 status, which is not logged, an unparsable
                // body, which is logged, and a JSON null body, which is not logged.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 400 BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for checking whether the current user follows someone. 204 or 404
        /// carries the answer.
        /// </summary>
        public class UserCurrentCheckFollowingApiResponse : Mivaza.Net.Client.ApiResponse, IUserCurrentCheckFollowingApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCurrentCheckFollowingApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCurrentCheckFollowingApiResponse(ILogger<UserApi.UserCurrentCheckFollowingApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for checking whether the current user has starred something. It has
        /// status checks for 204, 403 and 404.
        /// </summary>
        public class UserCurrentCheckStarringApiResponse : Mivaza.Net.Client.ApiResponse, IUserCurrentCheckStarringApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCurrentCheckStarringApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCurrentCheckStarringApiResponse(ILogger<UserApi.UserCurrentCheckStarringApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for unfollowing. It has status checks for 204 and 404 and no body.
        /// </summary>
        public class UserCurrentDeleteFollowApiResponse : Mivaza.Net.Client.ApiResponse, IUserCurrentDeleteFollowApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCurrentDeleteFollowApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCurrentDeleteFollowApiResponse(ILogger<UserApi.UserCurrentDeleteFollowApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for deleting a GPG key. It has status checks for 204, 403 and 404
        /// and no body.
        /// </summary>
        public class UserCurrentDeleteGPGKeyApiResponse : Mivaza.Net.Client.ApiResponse, IUserCurrentDeleteGPGKeyApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCurrentDeleteGPGKeyApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCurrentDeleteGPGKeyApiResponse(ILogger<UserApi.UserCurrentDeleteGPGKeyApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for deleting a key. It has status checks for 204, 403 and 404 and
        /// no body.
        /// </summary>
        public class UserCurrentDeleteKeyApiResponse : Mivaza.Net.Client.ApiResponse, IUserCurrentDeleteKeyApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCurrentDeleteKeyApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCurrentDeleteKeyApiResponse(ILogger<UserApi.UserCurrentDeleteKeyApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for removing a star. It has status checks for 204, 403 and 404 and
        /// no body.
        /// </summary>
        public class UserCurrentDeleteStarApiResponse : Mivaza.Net.Client.ApiResponse, IUserCurrentDeleteStarApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCurrentDeleteStarApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCurrentDeleteStarApiResponse(ILogger<UserApi.UserCurrentDeleteStarApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for fetching one GPG key. A 200 body is parsed as a GPGKey. A 404
        /// is a status check only.
        /// </summary>
        public class UserCurrentGetGPGKeyApiResponse : Mivaza.Net.Client.ApiResponse, IUserCurrentGetGPGKeyApiResponse, Mivaza.Net.Client.IOk<GPGKey>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCurrentGetGPGKeyApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCurrentGetGPGKeyApiResponse(ILogger<UserApi.UserCurrentGetGPGKeyApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;

            /// <summary>
            /// Returns the value of the result if the response is 200 OK; otherwise null.
            /// </summary>
            public GPGKey Ok()
            {
                if (!IsOk)
                {
                    return null;
                }

                // The body is parsed as one GPGKey object. A JSON array or malformed text throws
                // here, and TryOk catches it.
                return System.Text.Json.JsonSerializer.Deserialize<GPGKey>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the value of the result if the response is 200 OK; otherwise false.
            /// </summary>
            public bool TryOk(out GPGKey result)
            {
                result = null;

                try
                {
                    // Only a 200 response can reach the serializer. The catch therefore logs 200
                    // as the status whatever the key body contained.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, (System.Net.HttpStatusCode)200);
                }

                // A 404 gives false here without a log entry. Callers can tell a missing key from
                // a failed parse only by checking IsNotFound.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// This is the response for fetching one public key. A 200 body is parsed as a PublicKey. A
        /// 404 is a status check only.
        /// </summary>
        public class UserCurrentGetKeyApiResponse : Mivaza.Net.Client.ApiResponse, IUserCurrentGetKeyApiResponse, Mivaza.Net.Client.IOk<PublicKey>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<UserApi.UserCurrentGetKeyApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ApiResponse" /> class
            /// </summary>
            public UserCurrentGetKeyApiResponse(ILogger<UserApi.UserCurrentGetKeyApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;

            /// <summary>
            /// Returns the value of the result if the response is 200 OK; otherwise null.
            /// </summary>
            public PublicKey Ok()
            {
                if (!IsOk)
                {
                    return null;
                }

                // The single public key is read from the raw body with the shared serializer
                // options. A parse failure throws to callers of Ok.
                return System.Text.Json.JsonSerializer.Deserialize<PublicKey>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the value of the result if the response is 200 OK; otherwise false.
            /// </summary>
            public bool TryOk(out PublicKey result)
            {
                result = null;

                try
                {
                    // Parsing the public key body is wrapped here so that a failure becomes a
                    // logged false instead of an exception.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, (System.Net.HttpStatusCode)200);
                }

                // A true result guarantees a non-null PublicKey from a 200 response. A 404 and a
                // JSON null body both give false without a log entry.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
    }
}
