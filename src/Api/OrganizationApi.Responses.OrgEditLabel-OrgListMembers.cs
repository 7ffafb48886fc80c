using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;

using Microsoft.Extensions.Http;
using Microsoft.Extensions.Logging;
using Polly;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi
    {
        /// <summary>
        /// edit a label to an organization
        /// </summary>
        public partial class OrgEditLabelApiResponse : Mivaza.Net.Client.ApiResponse, IOrgEditLabelApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Label>
        {
            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out Mivaza.Net.Model.Label result)
            {
                // An out parameter must be assigned before the try block, so a status other than
                // OK, or a failed read, leaves the caller with null.
                result = null;

                // Any exception from reading the body is caught here. TryOk therefore never throws
                // for a malformed payload; it logs the error and returns false.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Only the OK path reads the body, so OK is the only status that can be
                    // reported for a read failure.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False covers three cases: a non-OK status, a failed read, and a body that is the
                // JSON literal null. Only a failed read is logged.
                return result != null;
            }

            /// <summary>
            /// Organization not edited
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;
            /// <summary>
            /// Label validation failed
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// The {code} placeholder is a structured logging field, so the status is stored as a
            /// named property of the log entry rather than only as text.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// edit a team of an organization
        /// </summary>
        public class OrgEditTeamApiResponse : Mivaza.Net.Client.ApiResponse, IOrgEditTeamApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Team>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgEditTeamApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgEditTeamApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgEditTeamApiResponse(Microsoft.Extensions.Logging.ILogger<OrgEditTeamApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger comes from the caller and is used only when a read fails.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public Mivaza.Net.Model.Team? Ok()
            {
                // The body is not read for any status other than 200. Error payloads are never
                // parsed as a Team, and callers get null instead of an exception.
                if (!IsOk)
                {
                    return null;
                }
                // The serializer throws on malformed JSON and returns null for a literal null
                // body. Use TryOk to get a boolean result with the failure logged.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Team>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out Mivaza.Net.Model.Team? result)
            {
                // Cleared first so the out value is defined on every path, including when Ok
                // throws.
                result = null;

                // Any read exception is logged here, so callers never see an exception from this
                // method.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Ok only reads the body on a 200 response, so OK is the status that was being
                    // read.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // True only when the status is 200 and the body read to a non-null Team.
                return result != null;
            }

            /// <summary>
            /// Team not edited
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs with the exception attached, so the serializer's message and stack trace are
            /// kept.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// get an organization
        /// </summary>
        public class OrgGetApiResponse : Mivaza.Net.Client.ApiResponse, IOrgGetApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Organization>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgGetApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgGetApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgGetApiResponse(Microsoft.Extensions.Logging.ILogger<OrgGetApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept so TryOk can report read failures.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public Mivaza.Net.Model.Organization? Ok()
            {
                // A non-200 response returns null without touching RawContent.
                if (!IsOk)
                {
                    return null;
                }
                // The same options the response was built with are used, so property naming and
                // converters match the rest of the client.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Organization>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out Mivaza.Net.Model.Organization? result)
            {
                // Defined before the try so the out value is null on every failure path.
                result = null;

                // A read failure becomes a logged error and a false return instead of an
                // exception.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is passed because a read is only attempted on a 200 response.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // A 404 gives false here with nothing logged; check IsNotFound to tell it apart
                // from a failed read.
                return result != null;
            }

            /// <summary>
            /// Organization not edited
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Writes the read failure at error level with its exception.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Get a list of organizations
        /// </summary>
        public class OrgGetAllApiResponse : Mivaza.Net.Client.ApiResponse, IOrgGetAllApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Organization> >
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgGetAllApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgGetAllApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgGetAllApiResponse(Microsoft.Extensions.Logging.ILogger<OrgGetAllApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for logging read failures in TryOk.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.Organization>? Ok()
            {
                // Not-OK statuses give null rather than an empty list, so null and an empty array
                // mean different things.
                if (!IsOk)
                {
                    return null;
                }
                // A body of [] reads to an empty list, which is non-null, so TryOk returns true
                // for an empty page.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Organization>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Organization>? result)
            {
                // Null until a read succeeds.
                result = null;

                // Read exceptions stop here and are logged instead of being raised to the caller.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Reads only happen on 200, so OK is reported.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty list still counts as a valid result; only null gives false.
                return result != null;
            }

            /// <summary>
            /// Error-level log with the exception attached.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Get a hook
        /// </summary>
        public class OrgGetHookApiResponse : Mivaza.Net.Client.ApiResponse, IOrgGetHookApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Hook>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgGetHookApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgGetHookApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgGetHookApiResponse(Microsoft.Extensions.Logging.ILogger<OrgGetHookApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only by the read-failure log.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public Mivaza.Net.Model.Hook? Ok()
            {
                // Any other status skips the read and gives null.
                if (!IsOk)
                {
                    return null;
                }
                // Throws on malformed JSON; TryOk catches that.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Hook>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out Mivaza.Net.Model.Hook? result)
            {
                // Null until the read succeeds.
                result = null;

                // A read failure is logged and turned into a false return.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is the only status under which a read is attempted.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False for 404 as well as for read failures; only the latter is logged.
                return result != null;
            }

            /// <summary>
            /// status "not found"
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs read failures with the exception.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Get a label to an organization
        /// </summary>
        public class OrgGetLabelApiResponse : Mivaza.Net.Client.ApiResponse, IOrgGetLabelApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Label>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgGetLabelApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgGetLabelApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgGetLabelApiResponse(Microsoft.Extensions.Logging.ILogger<OrgGetLabelApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only to log read failures.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public Mivaza.Net.Model.Label? Ok()
            {
                // Only a 200 body is read as a Label.
                if (!IsOk)
                {
                    return null;
                }
                // Uses the response's serializer options so field mapping matches the rest of the
                // client.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Label>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out Mivaza.Net.Model.Label? result)
            {
                // Defined first so every return path has a value.
                result = null;

                // Read exceptions are caught and logged, never raised.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Reported as OK because only 200 bodies are read.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // True only for a 200 response whose body reads to a non-null Label.
                return result != null;
            }

            /// <summary>
            /// Organization not edited
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Error-level log including the exception.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Fetch the registration token for an organization
        /// </summary>
        public class OrgGetRunnerRegistrationTokenApiResponse : Mivaza.Net.Client.ApiResponse, IOrgGetRunnerRegistrationTokenApiResponse
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgGetRunnerRegistrationTokenApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgGetRunnerRegistrationTokenApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgGetRunnerRegistrationTokenApiResponse(Microsoft.Extensions.Logging.ILogger<OrgGetRunnerRegistrationTokenApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This response type has no typed result, so nothing here reads the body.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;


            /// <summary>
            /// No method shown on this type reads the body, so this logger path is not reached from
            /// it.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// check if team exists
        /// </summary>
        public class OrgGetTeamApiResponse : Mivaza.Net.Client.ApiResponse, IOrgGetTeamApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Team>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgGetTeamApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgGetTeamApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgGetTeamApiResponse(Microsoft.Extensions.Logging.ILogger<OrgGetTeamApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only by TryOk for read failures.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public Mivaza.Net.Model.Team? Ok()
            {
                // A 404 answers the existence check without any body read; null is returned.
                if (!IsOk)
                {
                    return null;
                }
                // Reached only on 200; throws on malformed JSON.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Team>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out Mivaza.Net.Model.Team? result)
            {
                // Null until the read succeeds.
                result = null;

                // Converts read exceptions into a logged error and a false return.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is reported because reads only happen on 200.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // Use IsNotFound to tell a missing team apart from a failed read, since both give
                // false.
                return result != null;
            }

            /// <summary>
            /// team not found
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs the read failure with its exception.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// get authenticated user's the specified organization permissions
        /// </summary>
        public class OrgGetUserPermissionsApiResponse : Mivaza.Net.Client.ApiResponse, IOrgGetUserPermissionsApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.OrganizationPermissions>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgGetUserPermissionsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgGetUserPermissionsApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgGetUserPermissionsApiResponse(Microsoft.Extensions.Logging.ILogger<OrgGetUserPermissionsApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for logging read failures.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public Mivaza.Net.Model.OrganizationPermissions? Ok()
            {
                // A 403 or 404 returns null without reading the body.
                if (!IsOk)
                {
                    return null;
                }
                // Reads the permissions object with the client's shared serializer options.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.OrganizationPermissions>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out Mivaza.Net.Model.OrganizationPermissions? result)
            {
                // Null until the read succeeds.
                result = null;

                // Read exceptions are logged here and never raised.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Only 200 bodies are read, so OK is reported.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False for 403, 404 and read failures alike; check IsForbidden and IsNotFound to
                // tell them apart.
                return result != null;
            }

            /// <summary>
            /// Organization not accessible to user
            /// </summary>
            public bool IsForbidden => HttpStatusCode.Forbidden == StatusCode;
            /// <summary>
            /// Organization not found
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Error-level log with the exception attached.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Check if a user is a member of an organization
        /// </summary>
        public class OrgIsMemberApiResponse : Mivaza.Net.Client.ApiResponse, IOrgIsMemberApiResponse
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgIsMemberApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgIsMemberApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgIsMemberApiResponse(Microsoft.Extensions.Logging.ILogger<OrgIsMemberApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Membership is read from the status code alone: 204, 303 and 404 each carry the
                // answer, and no body is read.
                Logger = logger;
            }
            /// <summary>
            /// user is a member
            /// </summary>
            public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;
            /// <summary>
            /// user is not a member
            /// </summary>
            public bool IsSeeOther => HttpStatusCode.SeeOther == StatusCode;
            /// <summary>
            /// user not a member of the organization
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// No member shown on this type reads the body, so nothing here calls this method.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Check if a user is a public member of an organization
        /// </summary>
        public class OrgIsPublicMemberApiResponse : Mivaza.Net.Client.ApiResponse, IOrgIsPublicMemberApiResponse
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgIsPublicMemberApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgIsPublicMemberApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgIsPublicMemberApiResponse(Microsoft.Extensions.Logging.ILogger<OrgIsPublicMemberApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Public membership is read only from 204 versus 404; there is no payload.
                Logger = logger;
            }
            /// <summary>
            /// user is a public member
            /// </summary>
            public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;
            /// <summary>
            /// user is not a public member
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// No body is read by this type, so nothing shown here calls this method.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// List an organization&#x27;s actions secrets
        /// </summary>
        public class OrgListActionsSecretsApiResponse : Mivaza.Net.Client.ApiResponse, IOrgListActionsSecretsApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Secret>>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgListActionsSecretsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgListActionsSecretsApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgListActionsSecretsApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListActionsSecretsApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only to log read failures.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.Secret>? Ok()
            {
                // Non-200 gives null, which is distinct from an empty secret list.
                if (!IsOk)
                {
                    return null;
                }
                // An empty JSON array gives an empty, non-null list.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Secret>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Secret>? result)
            {
                // Null until the read succeeds.
                result = null;

                // Read exceptions are caught, logged and turned into false.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is reported because only 200 bodies are read.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty list counts as success; only null gives false.
                return result != null;
            }

            /// <summary>
            /// Organization not edited
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Error-level log with the exception.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Get an organization&#x27;s activity feeds
        /// </summary>
        public class OrgListActivityFeedsApiResponse : Mivaza.Net.Client.ApiResponse, IOrgListActivityFeedsApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Activity>>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgListActivityFeedsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgListActivityFeedsApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgListActivityFeedsApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListActivityFeedsApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for read-failure logging.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.Activity>? Ok()
            {
                // A 404, which also covers an invalid date, returns null with no read.
                if (!IsOk)
                {
                    return null;
                }
                // Each feed entry is read as an Activity; an empty array gives an empty list.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Activity>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Activity>? result)
            {
                // Null until the read succeeds.
                result = null;

                // Read failures are logged instead of thrown.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Reads only happen on 200, so OK is reported.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty feed still returns true.
                return result != null;
            }

            /// <summary>
            /// Not found, if organization does not exist, date is invalid
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs the read failure with its exception.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// List the current user&#x27;s organizations
        /// </summary>
        public class OrgListCurrentUserOrgsApiResponse : Mivaza.Net.Client.ApiResponse, IOrgListCurrentUserOrgsApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Organization>>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgListCurrentUserOrgsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgListCurrentUserOrgsApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgListCurrentUserOrgsApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListCurrentUserOrgsApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only to log read failures.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.Organization>? Ok()
            {
                // Non-200 returns null rather than an empty list.
                if (!IsOk)
                {
                    return null;
                }
                // Uses the shared serializer options so organization fields map consistently.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Organization>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Organization>? result)
            {
                // Null until the read succeeds.
                result = null;

                // Read exceptions become a logged error and a false return.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is reported because only 200 bodies are read.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty organization list is still a success.
                return result != null;
            }

            /// <summary>
            /// organization not found
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Error-level log with the exception attached.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// List an organization&#x27;s webhooks
        /// </summary>
        public class OrgListHooksApiResponse : Mivaza.Net.Client.ApiResponse, IOrgListHooksApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Hook>>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgListHooksApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgListHooksApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgListHooksApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListHooksApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only for read-failure logging.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.Hook>? Ok()
            {
                // Any status other than 200 returns null without reading the body.
                if (!IsOk)
                {
                    return null;
                }
                // An empty array gives an empty, non-null hook list.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Hook>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Hook>? result)
            {
                // Null until the read succeeds.
                result = null;

                // Read failures are caught and logged here.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is reported because only 200 bodies are read.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False means a non-200 status, a failed read, or a null body.
                return result != null;
            }

            /// <summary>
            /// organization not found
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs the read failure with its exception.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Get an organization&#x27;s labels
        /// </summary>
        public class OrgListLabelsApiResponse : Mivaza.Net.Client.ApiResponse, IOrgListLabelsApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Label>>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgListLabelsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgListLabelsApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgListLabelsApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListLabelsApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only by TryOk to log read failures.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.Label>? Ok()
            {
                // Non-200 returns null, which is distinct from an empty label list.
                if (!IsOk)
                {
                    return null;
                }
                // Reads the array of labels with the shared serializer options.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Label>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Label>? result)
            {
                // Null until the read succeeds.
                result = null;

                // Read exceptions are logged rather than raised.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Only 200 bodies are read, so OK is reported.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty label list counts as a valid result.
                return result != null;
            }

            /// <summary>
            /// Organization not edited
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Error-level log including the exception.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// List an organization&#x27;s members
        /// </summary>
        public partial class OrgListMembersApiResponse : Mivaza.Net.Client.ApiResponse, IOrgListMembersApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.User>>
        {
            /// <summary>
            /// A Logger instance.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<OrgListMembersApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="OrgListMembersApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public OrgListMembersApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListMembersApiResponse> logger, HttpRequestMessage httpRequestMessage,  HttpResponseMessage httpResponseMessage,  string rawContent,  string path,  DateTime requestedAt,  JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Used only to log read failures.
                Logger = logger;
            }
            /// <summary>
            /// Returns true if the response has its expected content.
            /// </summary>
            public bool IsOk =>  HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the response result.
            /// </summary>
            /// <returns></returns>
            public System.Collections.Generic.List<Mivaza.Net.Model.User>? Ok()
            {
                // Non-200 returns null without reading the body.
                if (!IsOk)
                {
                    return null;
                }
                // Each member is read as a User; an empty array gives an empty list.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.User>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns true if the response contains a valid result.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.User>? result)
            {
                // Null until the read succeeds.
                result = null;

                // Read exceptions are caught and logged instead of being thrown.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is reported because only 200 bodies are read.
                    this.OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty member list still returns true; only null gives false.
                return result != null;
            }

            /// <summary>
            /// organization not found
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;
        }
    }
}
