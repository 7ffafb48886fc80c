using System;
using System.Net;
using System.Net.Http;
using System.Text.Json;

using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    public sealed partial class AdminApi : IAdminApi
    {
        /// <summary>
        /// These four hooks are partial methods without bodies here, so any call to them is dropped
        /// unless another part of AdminApi supplies an implementation; that is why they can only
        /// return void.
        /// </summary>
        partial void FormatAdminDeleteUserPublicKey(ILogger<AdminApi.AdminDeleteUserPublicKeyApiResponse> logger);
        partial void HttpRequestAdminDeleteUserPublicKey(ILogger<AdminApi.AdminDeleteUserPublicKeyApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminDeleteUserPublicKey(ILogger<AdminApi.AdminDeleteUserPublicKeyApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminDeleteUserPublicKey(ILogger<AdminApi.AdminDeleteUserPublicKeyApiResponse> logger);

        public partial class AdminDeleteUserPublicKeyApiResponse : ApiResponse, Mivaza.Net.Api.IAdminDeleteUserPublicKeyApiResponse
        {
            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The status is passed as a structured value, so log sinks record it under the
                // "code" field and not only in the rendered text.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Same four-hook pattern as the other endpoints; each logger type is tied to its own
        /// response class so log categories stay separate per endpoint.
        /// </summary>
        partial void FormatAdminEditHook(ILogger<AdminApi.AdminEditHookApiResponse> logger);
        partial void HttpRequestAdminEditHook(ILogger<AdminApi.AdminEditHookApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminEditHook(ILogger<AdminApi.AdminEditHookApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminEditHook(ILogger<AdminApi.AdminEditHookApiResponse> logger);

        /// <summary>
        /// Wraps the response of an admin hook edit; only a 200 body is read as a Hook, and any
        /// other status leaves the typed result null.
        /// </summary>
        public class AdminEditHookApiResponse : ApiResponse, Mivaza.Net.Api.IAdminEditHookApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Hook?>
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminEditHookApiResponse> Logger { get; }

            /// <summary>
            /// All request, response and timing data goes to ApiResponse; this class only adds the
            /// logger that reports deserialization failures.
            /// </summary>
            public AdminEditHookApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminEditHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 OK
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the json response to the corresponding model.
            /// </summary>
            /// <returns><see cref="Mivaza.Net.Model.Hook"/></returns>
            ///<exception cref="JsonException">
            /// <see cref="IApiResponse.StatusCode"/> is not 200,
            /// <see cref="IApiResponse.RawContent"/> is not valid json or the properties on the model are not valid.
            /// For more information on Json Exceptions read the Microsoft Documentation 
            /// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/exception-handling
            /// </exception>
            public Mivaza.Net.Model.Hook? Ok()
            {
                // A non-200 status returns null without reading RawContent, so error bodies such
                // as a 403 message are never parsed as a Hook.
                if (!(IsOk))
                {
                    return null;
                }

                // The JSON literal null in a 200 body yields a null Hook here without throwing, so
                // callers cannot tell it apart from a non-200 status by the return value alone.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Hook>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Mivaza.Net.Model.Hook? result)
            {
                // The out value starts as null so it has a defined value when Ok throws before
                // assigning.
                result = null;

                // Catching every exception means a malformed 200 body never escapes to the caller;
                // it is logged and the out value stays null.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The status passed here is always OK, because Ok only deserializes a 200
                    // body, so any exception caught here came from a 200 response.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // Returns false both when the status is not 200 and when the body is the JSON
                // literal null; neither case logs, so false alone does not mean deserialization
                // threw.
                return result is not null;
            }

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminEditUser(ILogger<AdminApi.AdminEditUserApiResponse> logger);
        partial void HttpRequestAdminEditUser(ILogger<AdminApi.AdminEditUserApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminEditUser(ILogger<AdminApi.AdminEditUserApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminEditUser(ILogger<AdminApi.AdminEditUserApiResponse> logger);

        /// <summary>
        /// Wraps the response of an admin user edit; a 200 body is read as a User, and the other
        /// listed statuses carry no typed body.
        /// </summary>
        public class AdminEditUserApiResponse : ApiResponse, Mivaza.Net.Api.IAdminEditUserApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.User?>
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminEditUserApiResponse> Logger { get; }

            /// <summary>
            /// The logger is kept here because the base class takes no logger and deserialization
            /// failures are reported per response type.
            /// </summary>
            public AdminEditUserApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminEditUserApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 User edited
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the json response to the corresponding model.
            /// </summary>
            /// <returns><see cref="Mivaza.Net.Model.User"/></returns>
            ///<exception cref="JsonException">
            /// <see cref="IApiResponse.StatusCode"/> is not 200,
            /// <see cref="IApiResponse.RawContent"/> is not valid json or the properties on the model are not valid.
            /// For more information on Json Exceptions read the Microsoft Documentation 
            /// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/exception-handling
            /// </exception>
            public Mivaza.Net.Model.User? Ok()
            {
                // Statuses 400, 403 and 422 fall through here to null; callers check IsBadRequest,
                // IsForbidden or IsUnprocessableContent to learn which.
                if (!(IsOk))
                {
                    return null;
                }

                // The serializer options come from the base class so naming and converter rules
                // match every other response type.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.User>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Mivaza.Net.Model.User? result)
            {
                // Set before the try so the out value is null, and not stale, when Ok throws.
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The catch can only follow a 200, since Ok returns early on every other
                    // status, so OK is the right code to log.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False means a non-200 status, a JSON null body, or a body that failed to parse;
                // only the last of these is logged.
                return result is not null;
            }

            /// <summary>
            /// Status code 400 Invalid request body - Invalid option provided
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

            /// <summary>
            /// Status code 403 Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Status code 422 Unprocessable Entity
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminGetAllEmails(ILogger<AdminApi.AdminGetAllEmailsApiResponse> logger);
        partial void HttpRequestAdminGetAllEmails(ILogger<AdminApi.AdminGetAllEmailsApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminGetAllEmails(ILogger<AdminApi.AdminGetAllEmailsApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminGetAllEmails(ILogger<AdminApi.AdminGetAllEmailsApiResponse> logger);

        /// <summary>
        /// Wraps the list of all emails; a 200 body is read as a list of Email, and a 403 has no
        /// typed body.
        /// </summary>
        public class AdminGetAllEmailsApiResponse : ApiResponse, Mivaza.Net.Api.IAdminGetAllEmailsApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Email>?>
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminGetAllEmailsApiResponse> Logger { get; }

            public AdminGetAllEmailsApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminGetAllEmailsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 success
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the json response to the corresponding model.
            /// </summary>
            /// <returns><see cref="System.Collections.Generic.List&lt;Email&gt;"/></returns>
            ///<exception cref="JsonException">
            /// <see cref="IApiResponse.StatusCode"/> is not 200,
            /// <see cref="IApiResponse.RawContent"/> is not valid json or the properties on the model are not valid.
            /// For more information on Json Exceptions read the Microsoft Documentation 
            /// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/exception-handling
            /// </exception>
            public System.Collections.Generic.List<Mivaza.Net.Model.Email>? Ok()
            {
                // A 403 returns null here, so a forbidden call never tries to read its body as a
                // list of emails.
                if (!(IsOk))
                {
                    return null;
                }

                // Returns a new list per call, so calling Ok twice parses RawContent twice and
                // gives two separate lists.
                return JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Email>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Email>? result)
            {
                // Initialized first so a parse failure leaves the out value null.
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Any exception from Ok is logged with OK, since only a 200 body is ever
                    // parsed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // An empty JSON array still yields a non-null list, so an empty result returns
                // true; only a missing or failed body returns false.
                return result is not null;
            }

            /// <summary>
            /// Status code 403 Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminGetAllOrgs(ILogger<AdminApi.AdminGetAllOrgsApiResponse> logger);
        partial void HttpRequestAdminGetAllOrgs(ILogger<AdminApi.AdminGetAllOrgsApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminGetAllOrgs(ILogger<AdminApi.AdminGetAllOrgsApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminGetAllOrgs(ILogger<AdminApi.AdminGetAllOrgsApiResponse> logger);

        /// <summary>
        /// Wraps the list of all organizations; a 200 body is read as a list of Organization.
        /// </summary>
        public class AdminGetAllOrgsApiResponse : ApiResponse, Mivaza.Net.Api.IAdminGetAllOrgsApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Organization>?>
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminGetAllOrgsApiResponse> Logger { get; }

            public AdminGetAllOrgsApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminGetAllOrgsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 success
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the json response to the corresponding model.
            /// </summary>
            /// <returns><see cref="System.Collections.Generic.List&lt;Organization&gt;"/></returns>
            ///<exception cref="JsonException">
            /// <see cref="IApiResponse.StatusCode"/> is not 200,
            /// <see cref="IApiResponse.RawContent"/> is not valid json or the properties on the model are not valid.
            /// For more information on Json Exceptions read the Microsoft Documentation 
            /// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/exception-handling
            /// </exception>
            public System.Collections.Generic.List<Mivaza.Net.Model.Organization>? Ok()
            {
                // Only 200 is parsed; 403 and any status not listed also return null.
                if (!(IsOk))
                {
                    return null;
                }

                // Each call parses RawContent again, so callers who need the list more than once
                // should keep the first result.
                return JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Organization>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Organization>? result)
            {
                // Null before the try so a thrown exception leaves no partial result.
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is logged because the early return in Ok keeps every other status from
                    // reaching the parser.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // An empty organization array counts as success; false means a non-200 status, a
                // JSON null, or a logged parse failure.
                return result is not null;
            }

            /// <summary>
            /// Status code 403 Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminGetHook(ILogger<AdminApi.AdminGetHookApiResponse> logger);
        partial void HttpRequestAdminGetHook(ILogger<AdminApi.AdminGetHookApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminGetHook(ILogger<AdminApi.AdminGetHookApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminGetHook(ILogger<AdminApi.AdminGetHookApiResponse> logger);

        /// <summary>
        /// Wraps the response of fetching one admin hook; only a 200 body is read as a Hook.
        /// </summary>
        public class AdminGetHookApiResponse : ApiResponse, Mivaza.Net.Api.IAdminGetHookApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Hook?>
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminGetHookApiResponse> Logger { get; }

            public AdminGetHookApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminGetHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 success
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the json response to the corresponding model.
            /// </summary>
            /// <returns><see cref="Mivaza.Net.Model.Hook"/></returns>
            ///<exception cref="JsonException">
            /// <see cref="IApiResponse.StatusCode"/> is not 200,
            /// <see cref="IApiResponse.RawContent"/> is not valid json or the properties on the model are not valid.
            /// For more information on Json Exceptions read the Microsoft Documentation 
            /// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/exception-handling
            /// </exception>
            public Mivaza.Net.Model.Hook? Ok()
            {
                // Any status other than 200 returns null, since this endpoint lists no other typed
                // outcome.
                if (!(IsOk))
                {
                    return null;
                }

                // Uses the shared serializer options so field naming matches the Hook model.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Hook>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Mivaza.Net.Model.Hook? result)
            {
                // Ensures the out value is null when Ok throws.
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The status is always OK here because Ok never parses anything else.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False covers a non-200 status, a JSON null body and a logged parse failure
                // alike.
                return result is not null;
            }

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminGetRunnerRegistrationToken(ILogger<AdminApi.AdminGetRunnerRegistrationTokenApiResponse> logger);
        partial void HttpRequestAdminGetRunnerRegistrationToken(ILogger<AdminApi.AdminGetRunnerRegistrationTokenApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminGetRunnerRegistrationToken(ILogger<AdminApi.AdminGetRunnerRegistrationTokenApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminGetRunnerRegistrationToken(ILogger<AdminApi.AdminGetRunnerRegistrationTokenApiResponse> logger);

        /// <summary>
        /// This response exposes only the status; the 200 body is not parsed into a model here, so
        /// callers read RawContent for the token.
        /// </summary>
        public class AdminGetRunnerRegistrationTokenApiResponse : ApiResponse, Mivaza.Net.Api.IAdminGetRunnerRegistrationTokenApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminGetRunnerRegistrationTokenApiResponse> Logger { get; }

            /// <summary>
            /// The logger is kept even though no parse method is shown in this class, so all
            /// response types share one constructor shape.
            /// </summary>
            public AdminGetRunnerRegistrationTokenApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminGetRunnerRegistrationTokenApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 RegistrationToken is a secret, which can be used to configure a new global runner, the requester must have admin permission to use this endpoint.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminListHooks(ILogger<AdminApi.AdminListHooksApiResponse> logger);
        partial void HttpRequestAdminListHooks(ILogger<AdminApi.AdminListHooksApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminListHooks(ILogger<AdminApi.AdminListHooksApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminListHooks(ILogger<AdminApi.AdminListHooksApiResponse> logger);

        /// <summary>
        /// Wraps the list of all admin hooks; only a 200 body is typed.
        /// </summary>
        public class AdminListHooksApiResponse : ApiResponse, Mivaza.Net.Api.IAdminListHooksApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Hook>?>
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminListHooksApiResponse> Logger { get; }

            public AdminListHooksApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminListHooksApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 success
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the json response to the corresponding model.
            /// </summary>
            /// <returns><see cref="System.Collections.Generic.List&lt;Hook&gt;"/></returns>
            ///<exception cref="JsonException">
            /// <see cref="IApiResponse.StatusCode"/> is not 200,
            /// <see cref="IApiResponse.RawContent"/> is not valid json or the properties on the model are not valid.
            /// For more information on Json Exceptions read the Microsoft Documentation 
            /// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/exception-handling
            /// </exception>
            public System.Collections.Generic.List<Mivaza.Net.Model.Hook>? Ok()
            {
                // Any status other than 200 returns null without reading the body.
                if (!(IsOk))
                {
                    return null;
                }

                // Each call parses RawContent again and returns a new list.
                return JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Hook>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Hook>? result)
            {
                // Set to null first so the out value is defined when parsing throws.
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged as OK because only a 200 body reaches the parser.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // An empty hook array returns true; false means non-200, JSON null, or a logged
                // failure.
                return result is not null;
            }

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminListUserBadges(ILogger<AdminApi.AdminListUserBadgesApiResponse> logger);
        partial void HttpRequestAdminListUserBadges(ILogger<AdminApi.AdminListUserBadgesApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminListUserBadges(ILogger<AdminApi.AdminListUserBadgesApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminListUserBadges(ILogger<AdminApi.AdminListUserBadgesApiResponse> logger);

        /// <summary>
        /// Wraps the list of a user's badges; a 200 body is read as a list of Badge.
        /// </summary>
        public class AdminListUserBadgesApiResponse : ApiResponse, Mivaza.Net.Api.IAdminListUserBadgesApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Badge>?>
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminListUserBadgesApiResponse> Logger { get; }

            public AdminListUserBadgesApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminListUserBadgesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 success
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the json response to the corresponding model.
            /// </summary>
            /// <returns><see cref="System.Collections.Generic.List&lt;Badge&gt;"/></returns>
            ///<exception cref="JsonException">
            /// <see cref="IApiResponse.StatusCode"/> is not 200,
            /// <see cref="IApiResponse.RawContent"/> is not valid json or the properties on the model are not valid.
            /// For more information on Json Exceptions read the Microsoft Documentation 
            /// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/exception-handling
            /// </exception>
            public System.Collections.Generic.List<Mivaza.Net.Model.Badge>? Ok()
            {
                // A 404 for a missing user or badge returns null here; check IsNotFound to tell it
                // apart.
                if (!(IsOk))
                {
                    return null;
                }

                // Parses the whole body as a list of Badge with the shared options.
                return JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Badge>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Badge>? result)
            {
                // Null before the try so a failure leaves no stale value.
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Only a 200 body is parsed, so OK is the code logged for any failure.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // An empty badge array still counts as success; false means a non-200 status, a
                // JSON null, or a logged failure.
                return result is not null;
            }

            /// <summary>
            /// Status code 404 the badge or user could not be found
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminRenameUser(ILogger<AdminApi.AdminRenameUserApiResponse> logger);
        partial void HttpRequestAdminRenameUser(ILogger<AdminApi.AdminRenameUserApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminRenameUser(ILogger<AdminApi.AdminRenameUserApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminRenameUser(ILogger<AdminApi.AdminRenameUserApiResponse> logger);

        /// <summary>
        /// Rename success is a 204 with no body, so this type has no Ok method and callers check
        /// IsNoContent.
        /// </summary>
        public class AdminRenameUserApiResponse : ApiResponse, Mivaza.Net.Api.IAdminRenameUserApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminRenameUserApiResponse> Logger { get; }

            /// <summary>
            /// The logger is kept for a uniform constructor even though no body is parsed.
            /// </summary>
            public AdminRenameUserApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminRenameUserApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 204 User renamed
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// Status code 403 Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Status code 422 Unprocessable Entity
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminSearchEmails(ILogger<AdminApi.AdminSearchEmailsApiResponse> logger);
        partial void HttpRequestAdminSearchEmails(ILogger<AdminApi.AdminSearchEmailsApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminSearchEmails(ILogger<AdminApi.AdminSearchEmailsApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminSearchEmails(ILogger<AdminApi.AdminSearchEmailsApiResponse> logger);

        /// <summary>
        /// Wraps email search results; a 200 body is read as a list of Email, and a 403 has no
        /// typed body.
        /// </summary>
        public class AdminSearchEmailsApiResponse : ApiResponse, Mivaza.Net.Api.IAdminSearchEmailsApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Email>?>
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminSearchEmailsApiResponse> Logger { get; }

            public AdminSearchEmailsApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminSearchEmailsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 success
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the json response to the corresponding model.
            /// </summary>
            /// <returns><see cref="System.Collections.Generic.List&lt;Email&gt;"/></returns>
            ///<exception cref="JsonException">
            /// <see cref="IApiResponse.StatusCode"/> is not 200,
            /// <see cref="IApiResponse.RawContent"/> is not valid json or the properties on the model are not valid.
            /// For more information on Json Exceptions read the Microsoft Documentation 
            /// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/exception-handling
            /// </exception>
            public System.Collections.Generic.List<Mivaza.Net.Model.Email>? Ok()
            {
                // A 403 returns null without reading the body.
                if (!(IsOk))
                {
                    return null;
                }

                // Each call parses RawContent again.
                return JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Email>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Email>? result)
            {
                // Null first so the out value is defined when Ok throws.
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is logged because the early return in Ok stops every other status before
                    // parsing.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // Empty search results give an empty list and return true; false means non-200,
                // JSON null, or a logged failure.
                return result is not null;
            }

            /// <summary>
            /// Status code 403 Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminSearchUsers(ILogger<AdminApi.AdminSearchUsersApiResponse> logger);
        partial void HttpRequestAdminSearchUsers(ILogger<AdminApi.AdminSearchUsersApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminSearchUsers(ILogger<AdminApi.AdminSearchUsersApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminSearchUsers(ILogger<AdminApi.AdminSearchUsersApiResponse> logger);

        /// <summary>
        /// Wraps user search results; a 200 body is read as a list of User.
        /// </summary>
        public class AdminSearchUsersApiResponse : ApiResponse, Mivaza.Net.Api.IAdminSearchUsersApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.User>?>
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminSearchUsersApiResponse> Logger { get; }

            public AdminSearchUsersApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminSearchUsersApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 success
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the json response to the corresponding model.
            /// </summary>
            /// <returns><see cref="System.Collections.Generic.List&lt;User&gt;"/></returns>
            ///<exception cref="JsonException">
            /// <see cref="IApiResponse.StatusCode"/> is not 200,
            /// <see cref="IApiResponse.RawContent"/> is not valid json or the properties on the model are not valid.
            /// For more information on Json Exceptions read the Microsoft Documentation 
            /// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/exception-handling
            /// </exception>
            public System.Collections.Generic.List<Mivaza.Net.Model.User>? Ok()
            {
                // A 403 returns null without reading the body.
                if (!(IsOk))
                {
                    return null;
                }

                // Shared serializer options keep User field naming consistent with the single-user
                // edit response.
                return JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.User>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.User>? result)
            {
                // Null before the try so a failure leaves no partial result.
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Only a 200 body is parsed, so the logged code is always OK.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // An empty user array returns true; false means non-200, JSON null, or a logged
                // failure.
                return result is not null;
            }

            /// <summary>
            /// Status code 403 Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatAdminUnadoptedList(ILogger<AdminApi.AdminUnadoptedListApiResponse> logger);
        partial void HttpRequestAdminUnadoptedList(ILogger<AdminApi.AdminUnadoptedListApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseAdminUnadoptedList(ILogger<AdminApi.AdminUnadoptedListApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugAdminUnadoptedList(ILogger<AdminApi.AdminUnadoptedListApiResponse> logger);

        /// <summary>
        /// Wraps the list of unadopted repositories as plain strings; a 200 body must be a JSON
        /// array of strings.
        /// </summary>
        public class AdminUnadoptedListApiResponse : ApiResponse, Mivaza.Net.Api.IAdminUnadoptedListApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<string>?>
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.AdminUnadoptedListApiResponse> Logger { get; }

            public AdminUnadoptedListApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.AdminUnadoptedListApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 success
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the json response to the corresponding model.
            /// </summary>
            /// <returns><see cref="System.Collections.Generic.List&lt;string&gt;"/></returns>
            ///<exception cref="JsonException">
            /// <see cref="IApiResponse.StatusCode"/> is not 200,
            /// <see cref="IApiResponse.RawContent"/> is not valid json or the properties on the model are not valid.
            /// For more information on Json Exceptions read the Microsoft Documentation 
            /// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/exception-handling
            /// </exception>
            public System.Collections.Generic.List<string>? Ok()
            {
                // A 403 returns null without reading the body.
                if (!(IsOk))
                {
                    return null;
                }

                // Each element must be a JSON string or null; numbers or objects make the
                // serializer throw.
                return JsonSerializer.Deserialize<System.Collections.Generic.List<string>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out System.Collections.Generic.List<string>? result)
            {
                // Null first so the out value is defined when parsing throws.
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // A non-string element in the array throws during parsing and is logged here
                    // with OK.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // An empty array returns true; false means non-200, JSON null, or a logged
                // failure.
                return result is not null;
            }

            /// <summary>
            /// Status code 403 Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatDeleteAdminRunner(ILogger<AdminApi.DeleteAdminRunnerApiResponse> logger);
        partial void HttpRequestDeleteAdminRunner(ILogger<AdminApi.DeleteAdminRunnerApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseDeleteAdminRunner(ILogger<AdminApi.DeleteAdminRunnerApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugDeleteAdminRunner(ILogger<AdminApi.DeleteAdminRunnerApiResponse> logger);

        /// <summary>
        /// Runner deletion reports only its status: 204 on success, 400 or 404 otherwise, with no
        /// typed body.
        /// </summary>
        public class DeleteAdminRunnerApiResponse : ApiResponse, Mivaza.Net.Api.IDeleteAdminRunnerApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.DeleteAdminRunnerApiResponse> Logger { get; }

            /// <summary>
            /// The logger is kept so every response type shares one constructor shape.
            /// </summary>
            public DeleteAdminRunnerApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.DeleteAdminRunnerApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 204 runner has been deleted
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// Status code 400 invalid request
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

            /// <summary>
            /// Status code 404 runner not found
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatGetAdminRunner(ILogger<AdminApi.GetAdminRunnerApiResponse> logger);
        partial void HttpRequestGetAdminRunner(ILogger<AdminApi.GetAdminRunnerApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseGetAdminRunner(ILogger<AdminApi.GetAdminRunnerApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugGetAdminRunner(ILogger<AdminApi.GetAdminRunnerApiResponse> logger);

        /// <summary>
        /// Exposes the status of fetching one runner; the 200 body is not parsed into a model here,
        /// so callers read RawContent.
        /// </summary>
        public class GetAdminRunnerApiResponse : ApiResponse, Mivaza.Net.Api.IGetAdminRunnerApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.GetAdminRunnerApiResponse> Logger { get; }

            public GetAdminRunnerApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.GetAdminRunnerApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 success
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Status code 400 invalid request
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

            /// <summary>
            /// Status code 404 runner not found
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        partial void FormatGetAdminRunners(ILogger<AdminApi.GetAdminRunnersApiResponse> logger);
        partial void HttpRequestGetAdminRunners(ILogger<AdminApi.GetAdminRunnersApiResponse> logger, HttpRequestMessage httpRequestMessage);
        partial void HttpResponseGetAdminRunners(ILogger<AdminApi.GetAdminRunnersApiResponse> logger, HttpResponseMessage httpResponseMessage);
        partial void DebugGetAdminRunners(ILogger<AdminApi.GetAdminRunnersApiResponse> logger);

        /// <summary>
        /// Exposes the status of listing runners; the 200 body is not parsed here, and 400 or 404
        /// are checked through their flags.
        /// </summary>
        public class GetAdminRunnersApiResponse : ApiResponse, Mivaza.Net.Api.IGetAdminRunnersApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<AdminApi.GetAdminRunnersApiResponse> Logger { get; }

            /// <summary>
            /// The logger is kept for a uniform constructor even though no parse method is shown.
            /// </summary>
            public GetAdminRunnersApiResponse(Microsoft.Extensions.Logging.ILogger<AdminApi.GetAdminRunnersApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Status code 200 success
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Status code 400 invalid request
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

            /// <summary>
            /// Status code 404 resource not found
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Logs exceptions that occur while retrieving the text for the response.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
    }
}
