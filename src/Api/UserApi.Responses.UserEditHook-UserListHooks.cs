using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi
    {
        public partial class UserEditHookApiResponse : Mivaza.Net.Client.ApiResponse, IUserEditHookApiResponse
        {
            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.Hook"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.Hook"/> is returned.</returns>
            public bool TryOk(out Mivaza.Net.Model.Hook? result)
            {
                // Assigned before the try so the out parameter has a value on the catch path as
                // well. If Ok throws, the result stays null.
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Every exception type is caught and handed to the logger with the constant OK
                    // status. A failure inside Ok never reaches the caller of TryOk as an
                    // exception.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // False covers both a null returned by Ok and an exception it threw. Only the
                // exception leaves a log entry, so callers who need the reason should check the
                // status separately.
                return result != null;
            }

            /// <summary>
            /// Called from the catch in TryOk. The status parameter feeds only the log message and
            /// does not change how the error is handled.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The exception is passed as the first argument so the logger keeps its type,
                // message and stack trace with the entry. The status goes into the structured code
                // property.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserGetApiResponse : Mivaza.Net.Client.ApiResponse, IUserGetApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserGetApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserGetApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserGetApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserGetApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserGetApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for the error helper. As an ILogger of this response type, its entries
                // carry a category taken from the type's name, so they can be filtered per
                // response.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public Mivaza.Net.Model.User? Ok()
            {
                // A reply that is not exactly 200 returns null before RawContent is read, so no
                // parse error can arise or be logged for it. This covers 201, 204 and the 404 that
                // IsNotFound detects.
                if (!IsOk) return null;
                // The ! operator only silences the nullable warning and checks nothing at run
                // time. A body holding the JSON literal null still deserializes to null, so Ok can
                // return null even when IsOk is true.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.User>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.User"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.User"/> is returned.</returns>
            public bool TryOk(out Mivaza.Net.Model.User? result)
            {
                // The out parameter must be assigned on every path, including the catch. It starts
                // as null so that a throw inside Ok leaves it null and the return below yields
                // false.
                result = null;
                try
                {
                    // Throws for an empty, malformed or mismatched body. Returns null without
                    // throwing for a non-200 status.
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Any exception from Ok is caught here, not just JsonException, and it is only
                    // logged. An empty body, a malformed body, or a reply whose shape does not fit
                    // User all end up as a logged error and a false return. The caller sees no
                    // exception.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // Returns false in three cases. The status was not 200, the body was the JSON
                // literal null, or deserialization threw. Only the last one writes a log entry, so
                // check IsOk to tell a non-200 reply from an unreadable one.
                return result != null;
            }


            /// <summary>
            /// Returns true if the response's status code is <see cref="System.Net.HttpStatusCode.NotFound"/>.
            /// </summary>
            public bool IsNotFound => System.Net.HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // {code} is a message-template placeholder, not string interpolation. The status
                // is stored as a structured property named code and is rendered by its enum name,
                // so the text reads "An error occurred while deserializing the OK response."
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserGetCurrentApiResponse : Mivaza.Net.Client.ApiResponse, IUserGetCurrentApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserGetCurrentApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetCurrentApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserGetCurrentApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserGetCurrentApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetCurrentApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetCurrentApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserGetCurrentApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserGetCurrentApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetCurrentApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept for logging parse failures in TryOk, under a category named after this
                // response type.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public Mivaza.Net.Model.User? Ok()
            {
                // Anything but exactly 200 returns null without parsing the body.
                if (!IsOk) return null;
                // The ! only affects compiler warnings. A JSON null body still produces a null
                // User here even though the status was 200.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.User>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.User"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.User"/> is returned.</returns>
            public bool TryOk(out Mivaza.Net.Model.User? result)
            {
                // Starts null so the out parameter is assigned even when Ok throws.
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Catches every exception from Ok, logs it under the OK status, and leaves
                    // result null.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // False for a non-200 status, the literal null body, or a parse failure. Only the
                // parse failure is logged.
                return result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserGetHeatmapDataApiResponse : Mivaza.Net.Client.ApiResponse, IUserGetHeatmapDataApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserGetHeatmapDataApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetHeatmapDataApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserGetHeatmapDataApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserGetHeatmapDataApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetHeatmapDataApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetHeatmapDataApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserGetHeatmapDataApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserGetHeatmapDataApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetHeatmapDataApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored as given. The remaining arguments, including the serializer
                // options, go to the base constructor.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.UserHeatmapData>? Ok()
            {
                // A non-200 reply, including the 404 that IsNotFound flags, returns null before
                // RawContent is read.
                if (!IsOk) return null;
                // An empty JSON array deserializes to an empty list, not null, so TryOk reports
                // success for "[]". A single JSON object where an array is expected throws
                // instead.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<UserHeatmapData>>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.UserHeatmapData"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.UserHeatmapData"/> is returned.</returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.UserHeatmapData>? result)
            {
                // Set before the try so the catch path leaves a null result and TryOk returns
                // false.
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Every exception type from Ok is logged here with the fixed OK status and
                    // then dropped.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // True for any non-null list, including an empty one, so a user with no heatmap
                // entries still counts as success. False means the status was not 200, the body
                // was the JSON literal null, or parsing failed and was logged.
                return  result != null;
            }


            /// <summary>
            /// Returns true if the response's status code is <see cref="System.Net.HttpStatusCode.NotFound"/>.
            /// </summary>
            public bool IsNotFound => System.Net.HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserGetHookApiResponse : Mivaza.Net.Client.ApiResponse, IUserGetHookApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserGetHookApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetHookApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserGetHookApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserGetHookApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetHookApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetHookApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserGetHookApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserGetHookApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept so parse failures from TryOk are logged under this response type's
                // category.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public Mivaza.Net.Model.Hook? Ok()
            {
                // Statuses other than 200 short-circuit to null, so their bodies are never read.
                if (!IsOk) return null;
                // Like the other single-object replies, a body of the JSON literal null returns
                // null despite the ! and despite IsOk being true.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Hook>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.Hook"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.Hook"/> is returned.</returns>
            public bool TryOk(out Mivaza.Net.Model.Hook? result)
            {
                result = null;
                try
                {
                    // May throw for an empty or malformed body. The catch below turns that into a
                    // logged false return.
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Any exception type is logged with the constant OK status and swallowed.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // False for a non-200 status, the literal null body, or a logged parse failure.
                // Check IsOk to tell these apart.
                return result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserGetOAuth2ApplicationApiResponse : Mivaza.Net.Client.ApiResponse, IUserGetOAuth2ApplicationApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserGetOAuth2ApplicationApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetOAuth2ApplicationApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserGetOAuth2ApplicationApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserGetOAuth2ApplicationApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetOAuth2ApplicationApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetOAuth2ApplicationApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserGetOAuth2ApplicationApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserGetOAuth2ApplicationApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetOAuth2ApplicationApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for the error helper. The request, response, body and serializer options
                // are passed on to the base.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public Mivaza.Net.Model.OAuth2Application? Ok()
            {
                // Any other status, including the 404 that IsNotFound reports, returns null
                // without parsing the body.
                if (!IsOk) return null;
                // The ! does not guard at run time. A body of the JSON literal null returns null
                // while IsOk is true, and TryOk then returns false without logging.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.OAuth2Application>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.OAuth2Application"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.OAuth2Application"/> is returned.</returns>
            public bool TryOk(out Mivaza.Net.Model.OAuth2Application? result)
            {
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // The OK status passed here is a constant. This catch can only run after Ok
                    // has passed its 200 check and reached Deserialize.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // False when the status was not 200, when the body was the JSON literal null, or
                // when parsing threw. Only the throw is logged.
                return result != null;
            }


            /// <summary>
            /// Returns true if the response's status code is <see cref="System.Net.HttpStatusCode.NotFound"/>.
            /// </summary>
            public bool IsNotFound => System.Net.HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserGetOauth2ApplicationApiResponse : Mivaza.Net.Client.ApiResponse, IUserGetOauth2ApplicationApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserGetOauth2ApplicationApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetOauth2ApplicationApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserGetOauth2ApplicationApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserGetOauth2ApplicationApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetOauth2ApplicationApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetOauth2ApplicationApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserGetOauth2ApplicationApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserGetOauth2ApplicationApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetOauth2ApplicationApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept so TryOk can log parse failures under this response type's category.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.OAuth2Application>? Ok()
            {
                if (!IsOk) return null;
                // An empty JSON array yields an empty list, which TryOk treats as success. A
                // top-level object or the literal null gives an exception or a null, and neither
                // counts as success.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<OAuth2Application>>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.OAuth2Application"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.OAuth2Application"/> is returned.</returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.OAuth2Application>? result)
            {
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Anything thrown by Ok lands here, including a body that is an object instead
                    // of an array. It is logged and swallowed, and result stays null.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // An empty list returns true here, the same as a populated one. Callers that need
                // at least one application must check Count themselves.
                return  result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserGetRunnerRegistrationTokenApiResponse : Mivaza.Net.Client.ApiResponse, IUserGetRunnerRegistrationTokenApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserGetRunnerRegistrationTokenApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetRunnerRegistrationTokenApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserGetRunnerRegistrationTokenApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserGetRunnerRegistrationTokenApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetRunnerRegistrationTokenApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetRunnerRegistrationTokenApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserGetRunnerRegistrationTokenApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserGetRunnerRegistrationTokenApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetRunnerRegistrationTokenApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stores the logger under this response type's category. The body, path and
                // options go to the base.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserGetStopWatchesApiResponse : Mivaza.Net.Client.ApiResponse, IUserGetStopWatchesApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserGetStopWatchesApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetStopWatchesApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserGetStopWatchesApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserGetStopWatchesApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetStopWatchesApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetStopWatchesApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserGetStopWatchesApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserGetStopWatchesApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetStopWatchesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept so parse failures in TryOk are logged with this response type as the
                // category.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.StopWatch>? Ok()
            {
                if (!IsOk) return null;
                // "[]" gives an empty list, not null, so a user with no running stopwatches still
                // makes TryOk return true.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<StopWatch>>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.StopWatch"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.StopWatch"/> is returned.</returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.StopWatch>? result)
            {
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // All exception types are swallowed after logging, so a malformed or empty
                    // body shows up only as a false return and an error entry.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // False only for a non-200 status, a body of the JSON literal null, or a parse
                // failure. The failure case alone writes a log entry.
                return  result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserGetTokensApiResponse : Mivaza.Net.Client.ApiResponse, IUserGetTokensApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserGetTokensApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetTokensApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserGetTokensApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserGetTokensApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetTokensApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserGetTokensApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserGetTokensApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserGetTokensApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserGetTokensApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for logging parse failures. The request, response and body go to the base
                // constructor.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.AccessToken>? Ok()
            {
                // Exactly 200 is required. A 403 or any other code returns null before RawContent
                // is read.
                if (!IsOk) return null;
                // An empty token array deserializes to an empty list and counts as success in
                // TryOk. A 403 body is never parsed, because Ok stops at the 200 check.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<AccessToken>>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.AccessToken"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.AccessToken"/> is returned.</returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.AccessToken>? result)
            {
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Logged with the constant OK because parsing only happens for a 200 reply.
                    // Exceptions of every type stop here.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // A Forbidden reply returns false here without logging, the same as any other
                // non-200 status. Use IsForbidden to tell it apart from a parse failure.
                return  result != null;
            }


            /// <summary>
            /// Returns true if the response's status code is <see cref="System.Net.HttpStatusCode.Forbidden"/>.
            /// </summary>
            public bool IsForbidden => System.Net.HttpStatusCode.Forbidden == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserListActivityFeedsApiResponse : Mivaza.Net.Client.ApiResponse, IUserListActivityFeedsApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserListActivityFeedsApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListActivityFeedsApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserListActivityFeedsApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserListActivityFeedsApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListActivityFeedsApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListActivityFeedsApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserListActivityFeedsApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserListActivityFeedsApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListActivityFeedsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept so TryOk can log a feed that fails to parse.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.Activity>? Ok()
            {
                if (!IsOk) return null;
                // An empty feed arrives as "[]" and becomes an empty list, which TryOk reports as
                // success. A single object instead of an array throws.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Activity>>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.Activity"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.Activity"/> is returned.</returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Activity>? result)
            {
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Swallows every exception from Ok after logging it with the fixed OK status.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // True for any non-null list, including an empty feed. False does not say whether
                // the status or the body was at fault.
                return  result != null;
            }


            /// <summary>
            /// Returns true if the response's status code is <see cref="System.Net.HttpStatusCode.NotFound"/>.
            /// </summary>
            public bool IsNotFound => System.Net.HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserListBlocksApiResponse : Mivaza.Net.Client.ApiResponse, IUserListBlocksApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserListBlocksApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListBlocksApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserListBlocksApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserListBlocksApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListBlocksApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListBlocksApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserListBlocksApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserListBlocksApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListBlocksApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for the error helper that TryOk calls on a parse failure.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.User>? Ok()
            {
                if (!IsOk) return null;
                // "[]" gives an empty list, which TryOk counts as success when the user has
                // blocked nobody.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<User>>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.User"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.User"/> is returned.</returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.User>? result)
            {
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Any exception type is logged and dropped here, so TryOk reports a parse
                    // failure only through its false return.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // False for a non-200 status, a body of the JSON literal null, or a logged parse
                // failure. An empty list returns true.
                return  result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserListEmailsApiResponse : Mivaza.Net.Client.ApiResponse, IUserListEmailsApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserListEmailsApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListEmailsApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserListEmailsApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserListEmailsApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListEmailsApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListEmailsApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserListEmailsApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserListEmailsApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListEmailsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept so parse failures in TryOk are logged under this response type's category.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.Email>? Ok()
            {
                if (!IsOk) return null;
                // An empty JSON array becomes an empty list and still counts as success in TryOk.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Email>>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.Email"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.Email"/> is returned.</returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Email>? result)
            {
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // The exception is logged with the constant OK status and not rethrown.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // An empty email list returns true. False means no list could be produced, and
                // only a thrown parse error explains why in the log.
                return  result != null;
            }

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserListFollowersApiResponse : Mivaza.Net.Client.ApiResponse, IUserListFollowersApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserListFollowersApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListFollowersApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserListFollowersApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserListFollowersApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListFollowersApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListFollowersApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserListFollowersApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserListFollowersApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListFollowersApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for logging parse failures. The rest of the arguments go to the base.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.User>? Ok()
            {
                if (!IsOk) return null;
                // No followers arrives as "[]" and becomes an empty list, which is a success for
                // TryOk. A 404 body is never parsed.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<User>>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.User"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.User"/> is returned.</returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.User>? result)
            {
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Catches every exception type from Ok, logs it under OK, and leaves result
                    // null.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // A NotFound reply returns false here without a log entry. IsNotFound
                // distinguishes it from a parse failure.
                return  result != null;
            }


            /// <summary>
            /// Returns true if the response's status code is <see cref="System.Net.HttpStatusCode.NotFound"/>.
            /// </summary>
            public bool IsNotFound => System.Net.HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserListFollowingApiResponse : Mivaza.Net.Client.ApiResponse, IUserListFollowingApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserListFollowingApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListFollowingApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserListFollowingApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserListFollowingApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListFollowingApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListFollowingApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserListFollowingApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserListFollowingApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListFollowingApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept so TryOk can log a following list that fails to parse.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.User>? Ok()
            {
                if (!IsOk) return null;
                // An empty following list deserializes to an empty list, not null, so TryOk still
                // returns true.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<User>>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.User"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.User"/> is returned.</returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.User>? result)
            {
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Logged with the fixed OK status because parsing only runs after the 200
                    // check. The exception is not rethrown.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // False for 404 or any other non-200 status, for the literal null body, or for a
                // logged parse failure.
                return  result != null;
            }


            /// <summary>
            /// Returns true if the response's status code is <see cref="System.Net.HttpStatusCode.NotFound"/>.
            /// </summary>
            public bool IsNotFound => System.Net.HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public class UserListGPGKeysApiResponse : Mivaza.Net.Client.ApiResponse, IUserListGPGKeysApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserListGPGKeysApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListGPGKeysApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserListGPGKeysApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserListGPGKeysApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListGPGKeysApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListGPGKeysApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserListGPGKeysApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserListGPGKeysApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListGPGKeysApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for the error helper that logs key lists which fail to parse.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.GPGKey>? Ok()
            {
                if (!IsOk) return null;
                // "[]" yields an empty list of keys, which TryOk reports as success.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<GPGKey>>(RawContent, _jsonSerializerOptions)!;
            }

            /// <summary>
            /// Returns true if <see cref="Mivaza.Net.Model.GPGKey"/> is returned.
            /// </summary>
            /// <returns>True if <see cref="Mivaza.Net.Model.GPGKey"/> is returned.</returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.GPGKey>? result)
            {
                result = null;
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Every exception from Ok is logged here under the OK status and then dropped.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // An empty key list returns true. A 404 returns false with no log entry, and a
                // parse failure returns false with one.
                return  result != null;
            }


            /// <summary>
            /// Returns true if the response's status code is <see cref="System.Net.HttpStatusCode.NotFound"/>.
            /// </summary>
            public bool IsNotFound => System.Net.HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The response of an operation of <see cref="UserApi"/>.
        /// </summary>
        public partial class UserListHooksApiResponse : Mivaza.Net.Client.ApiResponse, IUserListHooksApiResponse
        {
            /// <summary>
            /// The logger for an instance of <see cref="UserListHooksApiResponse"/>
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListHooksApiResponse> Logger { get; }

            /// <summary>
            /// Constructs an instance of <see cref="UserListHooksApiResponse"/>.
            /// </summary>
            /// <param name="logger"> A logger for <see cref="Mivaza.Net.Api.UserApi.UserListHooksApiResponse"/>.</param>
            /// <param name="httpRequestMessage"> A <see cref="System.Net.Http.HttpRequestMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListHooksApiResponse"/>.</param>
            /// <param name="httpResponseMessage"> A <see cref="System.Net.Http.HttpResponseMessage"/> for <see cref="Mivaza.Net.Api.UserApi.UserListHooksApiResponse"/></param>
            /// <param name="rawContent"> The raw content of this <see cref="Mivaza.Net.Api.UserApi.UserListHooksApiResponse"/>.</param>
            /// <param name="path">The path of the operation</param>
            /// <param name="requestedAt">When the operation was requested</param>
            /// <param name="jsonSerializerOptions">The <see cref="JsonSerializerOptions"/> used when deserializing.</param>
            public UserListHooksApiResponse(Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.UserApi.UserListHooksApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stores the logger under this response type's category. The body and options go
                // to the base.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is <see cref="System.Net.HttpStatusCode.OK"/>.
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public bool IsOk => System.Net.HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Deserializes the content if the response is <see cref="System.Net.HttpStatusCode.OK"/>
            /// </summary>
            /// <returns><see cref="System.Net.HttpStatusCode.OK"/> is the request succeeded</returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.Hook>? Ok()
            {
                // Only exactly 200 reaches the parser. Every other status returns null without
                // reading the body.
                if (!IsOk) return null;
                // An empty JSON array gives an empty hook list, not null. The body is parsed again
                // on every call.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Hook>>(RawContent, _jsonSerializerOptions)!;
            }
        }
    }
}
