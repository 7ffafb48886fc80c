#nullable enable
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Channels;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <inheritdoc cref="IUserApi" />
    public sealed partial class UserApi : IUserApi
    {
        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentListFollowersApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentListFollowersApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListFollowersApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentListFollowersApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentListFollowersApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListFollowersApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept for the deserialization error log; the base class keeps the request,
                // response, raw body, path, request time and serializer options.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => (int) StatusCode == 200;

            /// <summary>
            /// List the followers of a user
            /// </summary>
            /// <returns>A successful response.</returns>
            public List<User> Ok()
            {
                // Any status but 200 returns null without reading the body, so a 403 or 404 never
                // reaches the deserializer.
                if (!IsOk)
                    return null;
                // Throws on a null, empty or malformed body; use TryOk to get false and a log
                // entry instead. The JSON literal null comes back as null.
                return JsonSerializer.Deserialize<List<User>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to deserialize the response as <see cref="List<User>"/>
            /// </summary>
            /// <returns>True when the response is 200 OK and the response can be deserialized.</returns>
            public bool TryOk(out List<User> result)
            {
                // Preset to null so the out parameter is assigned even when Ok throws; a failure
                // then always reports false.
                result = null;
                // Every exception from Ok is caught here, including the ArgumentNullException that
                // JsonSerializer.Deserialize raises for a null body and the JsonException it
                // raises for an empty or malformed one.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The status passed to the log is the fixed 200 this method expects, not the
                    // status the server sent.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False for a non-200 status, for a body that failed to parse, and for a body that
                // is the JSON literal null; an empty array "[]" gives an empty list and true.
                return result != null;
            }

            /// <summary>
            /// Writes an error-level entry with the exception and the status as the structured
            /// "code" value; it neither rethrows nor changes the result.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The message template keeps the "{code}" placeholder so log sinks can group
                // entries by status.
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentListFollowingApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentListFollowingApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListFollowingApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentListFollowingApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentListFollowingApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListFollowingApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for the deserialization error log of this response type.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => (int) StatusCode == 200;

            /// <summary>
            /// List the users that the authenticated user is following
            /// </summary>
            /// <returns>A successful response.</returns>
            public List<User> Ok()
            {
                // Any status but 200 returns null before the body is read.
                if (!IsOk)
                    return null;
                // Throws on a null, empty or malformed body; TryOk turns that into false plus a
                // log entry.
                return JsonSerializer.Deserialize<List<User>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to deserialize the response as <see cref="List<User>"/>
            /// </summary>
            /// <returns>True when the response is 200 OK and the response can be deserialized.</returns>
            public bool TryOk(out List<User> result)
            {
                // Preset to null so the out parameter is assigned even when Ok throws; a failure
                // then always reports false.
                result = null;
                // Catches every exception from Ok, whether from a null body
                // (ArgumentNullException) or from an empty or malformed one (JsonException).
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logs the expected 200, not the status the server actually sent.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False for a non-200 status, a parse failure or a JSON null body; "[]" gives an
                // empty list and true.
                return result != null;
            }

            /// <summary>
            /// Logs at error level with the status as the structured "code" value and swallows
            /// nothing further; the caller decides what to do next.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentListGPGKeysApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentListGPGKeysApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListGPGKeysApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentListGPGKeysApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentListGPGKeysApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListGPGKeysApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for the deserialization error log of this response type.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => (int) StatusCode == 200;

            /// <summary>
            /// List the authenticated user&#39;s GPG keys
            /// </summary>
            /// <returns>A successful response.</returns>
            public List<GPGKey> Ok()
            {
                // Any status but 200 returns null before the body is read.
                if (!IsOk)
                    return null;
                // Throws on a null, empty or malformed body; TryOk is the non-throwing path.
                return JsonSerializer.Deserialize<List<GPGKey>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to deserialize the response as <see cref="List<GPGKey>"/>
            /// </summary>
            /// <returns>True when the response is 200 OK and the response can be deserialized.</returns>
            public bool TryOk(out List<GPGKey> result)
            {
                // Preset to null so the out parameter is assigned even when Ok throws.
                result = null;
                // Catches every exception from Ok, including those for a null, empty or malformed
                // body.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logs the expected 200, not the status actually received.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False for a non-200 status, a parse failure or a JSON null body; an empty key
                // list still yields true.
                return result != null;
            }

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentListKeysApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentListKeysApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListKeysApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentListKeysApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentListKeysApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListKeysApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for the deserialization error log of this response type.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => (int) StatusCode == 200;

            /// <summary>
            /// Lists the authenticated user&#39;s public keys
            /// </summary>
            /// <returns>A successful response.</returns>
            public List<PublicKey> Ok()
            {
                // Any status but 200 returns null before the body is read.
                if (!IsOk)
                    return null;
                // Throws on a null, empty or malformed body; TryOk is the non-throwing path.
                return JsonSerializer.Deserialize<List<PublicKey>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to deserialize the response as <see cref="List<PublicKey>"/>
            /// </summary>
            /// <returns>True when the response is 200 OK and the response can be deserialized.</returns>
            public bool TryOk(out List<PublicKey> result)
            {
                // Preset to null so the out parameter is assigned even when Ok throws.
                result = null;
                // Catches every exception from Ok, including those for a null, empty or malformed
                // body.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logs the expected 200, not the status actually received.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False for a non-200 status, a parse failure or a JSON null body; an empty key
                // list still yields true.
                return result != null;
            }

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentListReposApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentListReposApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListReposApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentListReposApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentListReposApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListReposApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for the deserialization error log of this response type.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => (int) StatusCode == 200;

            /// <summary>
            /// List the repos that the authenticated user owns
            /// </summary>
            /// <returns>A successful response.</returns>
            public List<Repository> Ok()
            {
                // Any status but 200 returns null before the body is read.
                if (!IsOk)
                    return null;
                // Throws on a null, empty or malformed body; TryOk is the non-throwing path.
                return JsonSerializer.Deserialize<List<Repository>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to deserialize the response as <see cref="List<Repository>"/>
            /// </summary>
            /// <returns>True when the response is 200 OK and the response can be deserialized.</returns>
            public bool TryOk(out List<Repository> result)
            {
                // Preset to null so the out parameter is assigned even when Ok throws.
                result = null;
                // Catches every exception from Ok, including those for a null, empty or malformed
                // body.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logs the expected 200, not the status actually received.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False for a non-200 status, a parse failure or a JSON null body; a user with no
                // repositories gives an empty list and true.
                return result != null;
            }

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentListStarredApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentListStarredApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListStarredApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentListStarredApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentListStarredApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListStarredApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for the deserialization error log of this response type.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => (int) StatusCode == 200;

            /// <summary>
            /// The repos that the authenticated user has starred
            /// </summary>
            /// <returns>A successful response.</returns>
            public List<Repository> Ok()
            {
                // A 403 or any other non-200 status returns null; check IsForbidden to tell the
                // cases apart.
                if (!IsOk)
                    return null;
                // Throws on a null, empty or malformed body; TryOk is the non-throwing path.
                return JsonSerializer.Deserialize<List<Repository>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to deserialize the response as <see cref="List<Repository>"/>
            /// </summary>
            /// <returns>True when the response is 200 OK and the response can be deserialized.</returns>
            public bool TryOk(out List<Repository> result)
            {
                // Preset to null so the out parameter is assigned even when Ok throws.
                result = null;
                // Catches every exception from Ok, including those for a null, empty or malformed
                // body.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logs the expected 200 even when the server sent something else.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False for a non-200 status (a 403 included), a parse failure or a JSON null
                // body; "[]" gives true.
                return result != null;
            }

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => (int) StatusCode == 403;
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentListSubscriptionsApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentListSubscriptionsApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListSubscriptionsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentListSubscriptionsApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentListSubscriptionsApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentListSubscriptionsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for the deserialization error log of this response type.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => (int) StatusCode == 200;

            /// <summary>
            /// Get repositories currently being watched by the authenticated user
            /// </summary>
            /// <returns>A successful response.</returns>
            public List<Repository> Ok()
            {
                // Any status but 200 returns null before the body is read.
                if (!IsOk)
                    return null;
                // Throws on a null, empty or malformed body; TryOk is the non-throwing path.
                return JsonSerializer.Deserialize<List<Repository>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to deserialize the response as <see cref="List<Repository>"/>
            /// </summary>
            /// <returns>True when the response is 200 OK and the response can be deserialized.</returns>
            public bool TryOk(out List<Repository> result)
            {
                // Preset to null so the out parameter is assigned even when Ok throws.
                result = null;
                // Catches every exception from Ok, including those for a null, empty or malformed
                // body.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logs the expected 200, not the status actually received.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False for a non-200 status, a parse failure or a JSON null body; watching
                // nothing gives an empty list and true.
                return result != null;
            }

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentPostGPGKeyApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentPostGPGKeyApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentPostGPGKeyApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentPostGPGKeyApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentPostGPGKeyApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentPostGPGKeyApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for the deserialization error log of this response type.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => (int) StatusCode == 201;

            /// <summary>
            /// Add a GPG key to the current authenticated user.
            /// </summary>
            /// <returns>Successfully added a GPG key.</returns>
            public GPGKey Created()
            {
                // Only 201 carries a key; a 404 or 422 returns null here, so use IsNotFound or
                // IsUnprocessableContent to tell the cases apart.
                if (!IsCreated)
                    return null;
                // Throws on a null, empty or malformed body; TryCreated is the non-throwing path.
                return JsonSerializer.Deserialize<GPGKey>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to deserialize the response as <see cref="GPGKey"/>
            /// </summary>
            /// <returns>True when the response is 201 Created and the response can be deserialized.</returns>
            public bool TryCreated(out GPGKey result)
            {
                // Preset to null so the out parameter is assigned even when Created throws.
                result = null;
                // Catches every exception from Created, including those for a null, empty or
                // malformed body.
                try
                {
                    result = Created();
                }
                catch (Exception e)
                {
                    // Logs the expected 201, not the status actually received.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }

                // False for a non-201 status (404 and 422 included), a parse failure or a JSON
                // null body.
                return result != null;
            }

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }

            /// <summary>
            /// Returns true if the response is 404 Not Found.
            /// </summary>
            public bool IsNotFound => (int) StatusCode == 404;

            /// <summary>
            /// Returns true if the response is 422 Unprocessable Content.
            /// </summary>
            public bool IsUnprocessableContent => (int) StatusCode == 422;
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentPostKeyApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentPostKeyApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentPostKeyApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentPostKeyApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentPostKeyApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentPostKeyApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for the deserialization error log of this response type.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => (int) StatusCode == 201;

            /// <summary>
            /// Create a public key
            /// </summary>
            /// <returns>The created public key.</returns>
            public PublicKey Created()
            {
                // Only 201 carries the key; a 422 returns null here.
                if (!IsCreated)
                    return null;
                // Throws on a null, empty or malformed body; TryCreated is the non-throwing path.
                return JsonSerializer.Deserialize<PublicKey>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to deserialize the response as <see cref="PublicKey"/>
            /// </summary>
            /// <returns>True when the response is 201 Created and the response can be deserialized.</returns>
            public bool TryCreated(out PublicKey result)
            {
                // Preset to null so the out parameter is assigned even when Created throws.
                result = null;
                // Catches every exception from Created, including those for a null, empty or
                // malformed body.
                try
                {
                    result = Created();
                }
                catch (Exception e)
                {
                    // Logs the expected 201, not the status actually received.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }

                // False for a non-201 status (422 included), a parse failure or a JSON null body.
                return result != null;
            }

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }

            /// <summary>
            /// Returns true if the response is 422 Unprocessable Content.
            /// </summary>
            public bool IsUnprocessableContent => (int) StatusCode == 422;
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentPutFollowApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentPutFollowApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentPutFollowApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentPutFollowApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentPutFollowApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentPutFollowApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This response has no body to parse; callers only test the status flags.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 No Content.
            /// </summary>
            public bool IsNoContent => (int) StatusCode == 204;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => (int) StatusCode == 403;

            /// <summary>
            /// Returns true if the response is 404 Not Found.
            /// </summary>
            public bool IsNotFound => (int) StatusCode == 404;

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentPutStarApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentPutStarApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentPutStarApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentPutStarApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentPutStarApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentPutStarApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This response has no body to parse; callers only test the status flags.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 No Content.
            /// </summary>
            public bool IsNoContent => (int) StatusCode == 204;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => (int) StatusCode == 403;

            /// <summary>
            /// Returns true if the response is 404 Not Found.
            /// </summary>
            public bool IsNotFound => (int) StatusCode == 404;

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserCurrentTrackedTimesApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserCurrentTrackedTimesApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentTrackedTimesApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserCurrentTrackedTimesApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserCurrentTrackedTimesApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserCurrentTrackedTimesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for the deserialization error log of this response type.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => (int) StatusCode == 200;

            /// <summary>
            /// Track time of the authenticated user
            /// </summary>
            /// <returns>A successful response.</returns>
            public List<TrackedTime> Ok()
            {
                // Any status but 200 returns null before the body is read.
                if (!IsOk)
                    return null;
                // Throws on a null, empty or malformed body; TryOk is the non-throwing path.
                return JsonSerializer.Deserialize<List<TrackedTime>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to deserialize the response as <see cref="List<TrackedTime>"/>
            /// </summary>
            /// <returns>True when the response is 200 OK and the response can be deserialized.</returns>
            public bool TryOk(out List<TrackedTime> result)
            {
                // Preset to null so the out parameter is assigned even when Ok throws.
                result = null;
                // Catches every exception from Ok, including those for a null, empty or malformed
                // body.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logs the expected 200, not the status actually received.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False for a non-200 status, a parse failure or a JSON null body; no tracked time
                // gives an empty list and true.
                return result != null;
            }

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserDeleteAccessTokenApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserDeleteAccessTokenApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserDeleteAccessTokenApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserDeleteAccessTokenApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserDeleteAccessTokenApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserDeleteAccessTokenApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This response has no body to parse; success is 204 and the other flags cover
                // 403, 404 and 422.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 No Content.
            /// </summary>
            public bool IsNoContent => (int) StatusCode == 204;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => (int) StatusCode == 403;

            /// <summary>
            /// Returns true if the response is 404 Not Found.
            /// </summary>
            public bool IsNotFound => (int) StatusCode == 404;

            /// <summary>
            /// Returns true if the response is 422 Unprocessable Content.
            /// </summary>
            public bool IsUnprocessableContent => (int) StatusCode == 422;

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserDeleteAvatarApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserDeleteAvatarApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserDeleteAvatarApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserDeleteAvatarApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserDeleteAvatarApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserDeleteAvatarApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This response has no body to parse; only 204 has a flag, so any other status
                // shows as all flags false.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 No Content.
            /// </summary>
            public bool IsNoContent => (int) StatusCode == 204;

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserDeleteEmailApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserDeleteEmailApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserDeleteEmailApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserDeleteEmailApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserDeleteEmailApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserDeleteEmailApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This response has no body to parse; success is 204 and 404 has its own flag.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 No Content.
            /// </summary>
            public bool IsNoContent => (int) StatusCode == 204;

            /// <summary>
            /// Returns true if the response is 404 Not Found.
            /// </summary>
            public bool IsNotFound => (int) StatusCode == 404;

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserDeleteHookApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserDeleteHookApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserDeleteHookApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserDeleteHookApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserDeleteHookApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserDeleteHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This response has no body to parse; only 204 has a flag.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 No Content.
            /// </summary>
            public bool IsNoContent => (int) StatusCode == 204;

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserDeleteOAuth2ApplicationApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserDeleteOAuth2ApplicationApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserDeleteOAuth2ApplicationApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserDeleteOAuth2ApplicationApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserDeleteOAuth2ApplicationApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserDeleteOAuth2ApplicationApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This response has no body to parse; success is 204 and 404 has its own flag.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 No Content.
            /// </summary>
            public bool IsNoContent => (int) StatusCode == 204;

            /// <summary>
            /// Returns true if the response is 404 Not Found.
            /// </summary>
            public bool IsNotFound => (int) StatusCode == 404;

            /// <summary>
            /// Error-level log entry carrying the exception and the status as the structured "code"
            /// value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogError(
                    Logger,
                    exception,
                    "An error occurred while deserializing the {code} response.",
                    httpStatusCode
                );
            }
        }

        /// <summary>
        /// A successful response.
        /// </summary>
        public partial class UserEditHookApiResponse : global::Mivaza.Net.Client.ApiResponse, IUserEditHookApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UserApi.UserEditHookApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="UserEditHookApiResponse"/> class
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UserEditHookApiResponse(Microsoft.Extensions.Logging.ILogger<UserApi.UserEditHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for deserialization error logging; this class has no TryOk, so Ok's
                // exceptions reach the caller.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => (int) StatusCode == 200;

            /// <summary>
            /// Edit a hook in a user&#39;s settings
            /// </summary>
            /// <returns>A successful response.</returns>
            public Hook Ok()
            {
                // Any status but 200 returns null before the body is read.
                if (!IsOk)
                    return null;
                // Throws on a null, empty or malformed body, and nothing here catches it; a JSON
                // null body gives null.
                return JsonSerializer.Deserialize<Hook>(RawContent, _jsonSerializerOptions);
            }
        }
    }
}
