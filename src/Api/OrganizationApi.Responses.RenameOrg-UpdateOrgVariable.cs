using System;
using System.Net.Http;
using Mivaza.Net.Model;
using Mivaza.Net.Client;
using System.Text.Json;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi
    {
        /// <summary>
        /// Used to create API responses in a typesafe way.  See [Liskov Substitution Principle](https://stackoverflow.com/a/1008289/677735) for more information. 
        /// </summary>
        public class RenameOrgApiResponse : Mivaza.Net.Client.ApiResponse, IRenameOrgApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RenameOrgApiResponse> Logger { get; }

            /// <summary>
            /// Builds a typed view over one finished exchange; the raw body, path, request time and
            /// serializer options are handed to the base class, and the logger is kept here only
            /// for reporting deserialization failures.
            /// </summary>
            public RenameOrgApiResponse(Microsoft.Extensions.Logging.ILogger<RenameOrgApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored as given, with no null check, so a null logger only
                // surfaces when a deserialization error is logged.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 204.
            /// </summary>
            public bool IsNoContent => 204 == (int)this.StatusCode;

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 403.
            /// </summary>
            public bool IsForbidden => 403 == (int)this.StatusCode;

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 422.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)this.StatusCode;

            /// <summary>
            /// Logs an error that occurred while deserializing a RenameOrg response
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The status code is passed as a structured "code" value rather than formatted
                // into the text, so log sinks can filter on it.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }

        }


        /// <summary>
        /// Used to create API responses in a typesafe way.  See [Liskov Substitution Principle](https://stackoverflow.com/a/1008289/677735) for more information. 
        /// </summary>
        public class TeamSearchApiResponse : Mivaza.Net.Client.ApiResponse, ITeamSearchApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<TeamSearchApiResponse> Logger { get; }

            /// <summary>
            /// Same construction as the other response types; the serializer options passed to the
            /// base are the ones Ok() later uses, so they must match the shape the service sends.
            /// </summary>
            public TeamSearchApiResponse(Microsoft.Extensions.Logging.ILogger<TeamSearchApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Required by TryOk, which logs through this logger whenever parsing the 200 body
                // throws.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 200.
            /// </summary>
            public bool IsOk => 200 == (int)this.StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsOk" /> is true, or null otherwise.
            /// </summary>
            /// <returns><see cref="TeamSearch200Response"/></returns>
            public TeamSearch200Response? Ok()
            {
                // A non-200 body is never parsed as TeamSearch200Response, so a 404 or any other
                // status yields null without touching the raw content.
                if (!this.IsOk)
                {
                    // Null here means "not a 200", which callers cannot tell apart from a 200
                    // whose body is the JSON literal null.
                    return null;
                }

                // The body is parsed again on every call, with no caching, so repeated calls
                // repeat the work and may throw JsonException on a malformed body.
                return System.Text.Json.JsonSerializer.Deserialize<TeamSearch200Response>(this.RawContent, this._jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the data if <see cref="IsOk" /> is true, or null otherwise.
            /// Returns true if the response can be parsed as <see cref="TeamSearch200Response"/>, false otherwise.
            /// </summary>
            public bool TryOk(out TeamSearch200Response? result)
            {
                // Reset first so the out value is null on every failure path, including when Ok()
                // throws partway through.
                result = null;

                // Exceptions are caught here so a malformed 200 body turns into a false result
                // plus a logged error instead of a thrown exception.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The status passed is always OK, because Ok() only parses when the status is
                    // 200.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False covers three cases: a status other than 200, a body that failed to parse,
                // and a body that parsed to null.
                return result is not null;
            }

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 404.
            /// </summary>
            public bool IsNotFound => 404 == (int)this.StatusCode;

            /// <summary>
            /// Logs an error that occurred while deserializing a TeamSearch response
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Logged at error level with the exception attached; the original exception is not
                // rethrown by TryOk.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }

        }


        /// <summary>
        /// Used to create API responses in a typesafe way.  See [Liskov Substitution Principle](https://stackoverflow.com/a/1008289/677735) for more information. 
        /// </summary>
        public class UpdateOrgSecretApiResponse : Mivaza.Net.Client.ApiResponse, IUpdateOrgSecretApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UpdateOrgSecretApiResponse> Logger { get; }

            /// <summary>
            /// Exposes status checks only, with no body accessor, because none of the listed
            /// outcomes are parsed into a model.
            /// </summary>
            public UpdateOrgSecretApiResponse(Microsoft.Extensions.Logging.ILogger<UpdateOrgSecretApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept for the private error logger, which nothing in this type calls.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 201.
            /// </summary>
            public bool IsCreated => 201 == (int)this.StatusCode;

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 204.
            /// </summary>
            public bool IsNoContent => 204 == (int)this.StatusCode;

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 400.
            /// </summary>
            public bool IsBadRequest => 400 == (int)this.StatusCode;

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 404.
            /// </summary>
            public bool IsNotFound => 404 == (int)this.StatusCode;

            /// <summary>
            /// Logs an error that occurred while deserializing an UpdateOrgSecret response
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Uses the same message template as the other response types, so their log entries
                // group together.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }

        }


        /// <summary>
        /// Used to create API responses in a typesafe way.  See [Liskov Substitution Principle](https://stackoverflow.com/a/1008289/677735) for more information. 
        /// </summary>
        public class UpdateOrgVariableApiResponse : Mivaza.Net.Client.ApiResponse, IUpdateOrgVariableApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<UpdateOrgVariableApiResponse> Logger { get; }

            /// <summary>
            /// Mirrors UpdateOrgSecretApiResponse, with the same status checks and no parsed body.
            /// </summary>
            public UpdateOrgVariableApiResponse(Microsoft.Extensions.Logging.ILogger<UpdateOrgVariableApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept for the private error logger, which nothing in this type calls.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 201.
            /// </summary>
            public bool IsCreated => 201 == (int)this.StatusCode;

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 204.
            /// </summary>
            public bool IsNoContent => 204 == (int)this.StatusCode;

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 400.
            /// </summary>
            public bool IsBadRequest => 400 == (int)this.StatusCode;

            /// <summary>
            /// Returns true if <see cref="StatusCode"/> is 404.
            /// </summary>
            public bool IsNotFound => 404 == (int)this.StatusCode;

            /// <summary>
            /// Logs an error that occurred while deserializing an UpdateOrgVariable response
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Uses the same message template as the other response types, so their log entries
                // group together.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }

        }

    }
}
