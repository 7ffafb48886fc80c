/*
 * Wraps each organization endpoint's HTTP reply in a typed result object that lets callers test
 * the status code and, for replies that carry a body, turn the raw JSON into a model. Every class
 * passes the request, response, raw body text, path, request time and serializer options straight
 * to the ApiResponse base and keeps only a logger of its own. Each status test compares the
 * integer value of the base StatusCode with one fixed code, so tests can be asked in any order and
 * any number of times without side effects. Body accessors parse RawContent only when their
 * matching status test holds, and the Try forms catch any failure, log it with the expected status
 * and report success through a non-null result.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    public sealed partial class OrganizationApi : IOrganizationApi, IApi
    {
        public partial class GetOrgVariableApiResponse : Mivaza.Net.Client.ApiResponse, IGetOrgVariableApiResponse, IApiResponse, IOk<ActionVariable>
        {
            /// <summary>
            /// The base constructor stores all of the response data; this constructor only adds the
            /// logger, which the catch block in TryOk depends on, so a null logger would make that
            /// catch block itself throw.
            /// </summary>
            public GetOrgVariableApiResponse(ILogger<GetOrgVariableApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// The enum is cast to int so this is a plain numeric comparison: a 200 reply gives
            /// true, and any other code, including other 2xx codes such as 204, gives false.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns null without touching the body when the status is not 200, so a null result
            /// means either a different status or a body that is the JSON literal null; parse
            /// errors are not caught here and reach the caller.
            /// </summary>
            public ActionVariable Ok()
            {
                if (!IsOk)
                    return null;

                // Parses RawContent afresh on every call and returns a new object, so nothing is
                // cached and repeated calls repeat the parsing work.
                return JsonSerializer.Deserialize<ActionVariable>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Non-throwing form of Ok. For a 404 reply the result stays null and false is returned
            /// with nothing logged; for a 200 reply whose body is broken JSON such as "{", the
            /// exception is logged with status OK and false is returned.
            /// </summary>
            public bool TryOk(out ActionVariable result)
            {
                // Assigned before the try because an out parameter must be set on every path,
                // including the one where Ok throws before returning.
                result = null;

                // The catch takes every exception type, not only JsonException, so a null
                // RawContent (ArgumentNullException from the serializer) also ends as a logged
                // false rather than an escaping exception.
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The status passed is the one Ok requires before it parses; since parsing
                    // only starts after that check passes, it is also the status actually
                    // received.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // Success is judged by the value and not by the absence of an exception, so a 200
                // reply whose body is the literal null yields false with no log entry.
                return result != null;
            }

            /// <summary>
            /// 400 and 404 have only predicates here; no accessor parses a body for either code, so
            /// any error payload stays as text in RawContent.
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Passes the exception object so its type and stack trace reach the log, and fills the
            /// {code} placeholder of the structured message with the given status value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Logged at error level; the exception is swallowed after this, so the caller
                // learns of the failure only through the false return of the Try method.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Same pattern as the single-variable reply, except that a 200 body is read as a JSON
        /// array of ActionVariable.
        /// </summary>
        public class GetOrgVariablesListApiResponse : Mivaza.Net.Client.ApiResponse, IGetOrgVariablesListApiResponse, IApiResponse, IOk<List<ActionVariable>>
        {
            /// <summary>
            /// A generic logger typed by its owning class, so entries are categorized under that
            /// type's name.
            /// </summary>
            public ILogger<GetOrgVariablesListApiResponse> Logger { get; }

            /// <summary>
            /// Only the logger is kept locally; status, body and serializer options are all read
            /// back from the base.
            /// </summary>
            public GetOrgVariablesListApiResponse(ILogger<GetOrgVariablesListApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// True only for 200; an empty list is still reported through this code, not through
            /// 204.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns null for any non-200 reply; deserialization exceptions propagate to the
            /// caller.
            /// </summary>
            public List<ActionVariable> Ok()
            {
                if (!IsOk)
                    return null;

                // An empty JSON array gives an empty, non-null list, so for a 200 reply with no
                // variables TryOk reports success; only a literal null body produces null.
                return JsonSerializer.Deserialize<List<ActionVariable>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Follows the same flow as the single-variable TryOk: preset to null, call Ok, log and
            /// swallow any exception.
            /// </summary>
            public bool TryOk(out List<ActionVariable> result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // A list with zero items counts as success here, because the test is for null, not
                // for content.
                return result != null;
            }

            public bool IsBadRequest => 400 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Status-only reply: no model is parsed, so callers branch on IsNoContent, IsForbidden and
        /// IsNotFound, and a code outside those three makes all of them false.
        /// </summary>
        public class OrgAddTeamMemberApiResponse : Mivaza.Net.Client.ApiResponse, IOrgAddTeamMemberApiResponse, IApiResponse
        {
            public ILogger<OrgAddTeamMemberApiResponse> Logger { get; }

            public OrgAddTeamMemberApiResponse(ILogger<OrgAddTeamMemberApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// 204 is the only success code this class checks; a 200 reply would make every
            /// predicate false.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// 403 and 404 are the two failure codes that have predicates; any other failure code
            /// is visible only through the base StatusCode.
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Same three status predicates as the team-member reply, with no body accessor.
        /// </summary>
        public class OrgAddTeamRepositoryApiResponse : Mivaza.Net.Client.ApiResponse, IOrgAddTeamRepositoryApiResponse, IApiResponse
        {
            public ILogger<OrgAddTeamRepositoryApiResponse> Logger { get; }

            public OrgAddTeamRepositoryApiResponse(ILogger<OrgAddTeamRepositoryApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Success is signalled solely by 204, with no body to parse.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsForbidden => 403 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Status-only reply like the other member operations; the caller reads the outcome from
        /// the three predicates.
        /// </summary>
        public class OrgConcealMemberApiResponse : Mivaza.Net.Client.ApiResponse, IOrgConcealMemberApiResponse, IApiResponse
        {
            public ILogger<OrgConcealMemberApiResponse> Logger { get; }

            public OrgConcealMemberApiResponse(ILogger<OrgConcealMemberApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsForbidden => 403 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Creation reply: success is 201 and its body is read as Organization only through Created
        /// or TryCreated, so a 200 reply makes IsCreated false and Created return null.
        /// </summary>
        public class OrgCreateApiResponse : Mivaza.Net.Client.ApiResponse, IOrgCreateApiResponse, IApiResponse, ICreated<Organization>
        {
            public ILogger<OrgCreateApiResponse> Logger { get; }

            public OrgCreateApiResponse(ILogger<OrgCreateApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Exactly 201; other 2xx codes do not count as created.
            /// </summary>
            public bool IsCreated => 201 == (int)StatusCode;

            /// <summary>
            /// Gated on IsCreated rather than IsOk; parse errors propagate from here.
            /// </summary>
            public Organization Created()
            {
                if (!IsCreated)
                    return null;

                // Parsed with the base serializer options on every call, with no caching.
                return JsonSerializer.Deserialize<Organization>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// For a 201 reply with valid JSON this returns true with the parsed model; for a 403
            /// or 422 reply it returns false without logging.
            /// </summary>
            public bool TryCreated(out Organization result)
            {
                result = null;

                try
                {
                    result = Created();
                }
                catch (Exception e)
                {
                    // Logged with Created, matching the only status under which Created attempts
                    // to parse.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }

                // A literal null body with status 201 yields false without a log entry.
                return result != null;
            }

            /// <summary>
            /// 403 and 422 have predicates only; their bodies are not parsed.
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// 422 is checked by number; its error body stays unparsed in RawContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Creation reply for a hook: a 201 body is parsed as Hook, and 404 is the only failure
        /// code with a predicate.
        /// </summary>
        public class OrgCreateHookApiResponse : Mivaza.Net.Client.ApiResponse, IOrgCreateHookApiResponse, IApiResponse, ICreated<Hook>
        {
            public ILogger<OrgCreateHookApiResponse> Logger { get; }

            public OrgCreateHookApiResponse(ILogger<OrgCreateHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Only 201 counts as created for this class.
            /// </summary>
            public bool IsCreated => 201 == (int)StatusCode;

            public Hook Created()
            {
                if (!IsCreated)
                    return null;

                // Parses RawContent as Hook using the base options, once per call.
                return JsonSerializer.Deserialize<Hook>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Same catch-log-and-null-check flow as the other Try methods, keyed to 201.
            /// </summary>
            public bool TryCreated(out Hook result)
            {
                result = null;

                try
                {
                    result = Created();
                }
                catch (Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }

                // False either when the status was not 201, when parsing threw, or when the body
                // was null.
                return result != null;
            }

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Creation reply for a label: a 201 body is parsed as Label, with predicates for 404 and
        /// 422.
        /// </summary>
        public class OrgCreateLabelApiResponse : Mivaza.Net.Client.ApiResponse, IOrgCreateLabelApiResponse, IApiResponse, ICreated<Label>
        {
            public ILogger<OrgCreateLabelApiResponse> Logger { get; }

            public OrgCreateLabelApiResponse(ILogger<OrgCreateLabelApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Only 201 counts as created here.
            /// </summary>
            public bool IsCreated => 201 == (int)StatusCode;

            public Label Created()
            {
                if (!IsCreated)
                    return null;

                // Parsing happens only after the 201 check in the line above has passed.
                return JsonSerializer.Deserialize<Label>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Returns false and logs only when parsing throws; a wrong status returns false
            /// silently.
            /// </summary>
            public bool TryCreated(out Label result)
            {
                result = null;

                try
                {
                    result = Created();
                }
                catch (Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }

                // Success means a non-null Label, not merely a 201 status.
                return result != null;
            }

            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// 422 has a predicate but no body accessor.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Offers only a 200 predicate and no body accessor, so any token returned stays as text in
        /// RawContent for the caller to read.
        /// </summary>
        public class OrgCreateRunnerRegistrationTokenApiResponse : Mivaza.Net.Client.ApiResponse, IOrgCreateRunnerRegistrationTokenApiResponse, IApiResponse
        {
            public ILogger<OrgCreateRunnerRegistrationTokenApiResponse> Logger { get; }

            public OrgCreateRunnerRegistrationTokenApiResponse(ILogger<OrgCreateRunnerRegistrationTokenApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Compares the numeric status with 200; this is the only predicate this class exposes.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Creation reply for a team: a 201 body is parsed as Team, with predicates for 404 and
        /// 422.
        /// </summary>
        public class OrgCreateTeamApiResponse : Mivaza.Net.Client.ApiResponse, IOrgCreateTeamApiResponse, IApiResponse, ICreated<Team>
        {
            public ILogger<OrgCreateTeamApiResponse> Logger { get; }

            public OrgCreateTeamApiResponse(ILogger<OrgCreateTeamApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Only 201 counts as created here.
            /// </summary>
            public bool IsCreated => 201 == (int)StatusCode;

            public Team Created()
            {
                if (!IsCreated)
                    return null;

                // Each call builds a new Team from RawContent with the base options.
                return JsonSerializer.Deserialize<Team>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Presets the result to null, calls Created, and on any exception logs it with status
            /// Created.
            /// </summary>
            public bool TryCreated(out Team result)
            {
                result = null;

                try
                {
                    result = Created();
                }
                catch (Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }

                // A 201 reply whose body is the JSON literal null gives false with no log entry.
                return result != null;
            }

            public bool IsNotFound => 404 == (int)StatusCode;

            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Deletion reply with no model: 204 signals success and 404 is the other checked outcome.
        /// </summary>
        public class OrgDeleteApiResponse : Mivaza.Net.Client.ApiResponse, IOrgDeleteApiResponse, IApiResponse
        {
            public ILogger<OrgDeleteApiResponse> Logger { get; }

            public OrgDeleteApiResponse(ILogger<OrgDeleteApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// True only for 204; a 200 reply after a delete would leave both predicates false.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Avatar deletion reply, checked only against 204 and 404.
        /// </summary>
        public class OrgDeleteAvatarApiResponse : Mivaza.Net.Client.ApiResponse, IOrgDeleteAvatarApiResponse, IApiResponse
        {
            public ILogger<OrgDeleteAvatarApiResponse> Logger { get; }

            public OrgDeleteAvatarApiResponse(ILogger<OrgDeleteAvatarApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Success is signalled solely by 204, with no body to parse.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Hook deletion reply, status-only, with 204 and 404 predicates.
        /// </summary>
        public class OrgDeleteHookApiResponse : Mivaza.Net.Client.ApiResponse, IOrgDeleteHookApiResponse, IApiResponse
        {
            public ILogger<OrgDeleteHookApiResponse> Logger { get; }

            public OrgDeleteHookApiResponse(ILogger<OrgDeleteHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Label deletion reply, status-only, with 204 and 404 predicates.
        /// </summary>
        public class OrgDeleteLabelApiResponse : Mivaza.Net.Client.ApiResponse, IOrgDeleteLabelApiResponse, IApiResponse
        {
            public ILogger<OrgDeleteLabelApiResponse> Logger { get; }

            public OrgDeleteLabelApiResponse(ILogger<OrgDeleteLabelApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Member removal reply, status-only, with 204 and 404 predicates.
        /// </summary>
        public class OrgDeleteMemberApiResponse : Mivaza.Net.Client.ApiResponse, IOrgDeleteMemberApiResponse, IApiResponse
        {
            public ILogger<OrgDeleteMemberApiResponse> Logger { get; }

            public OrgDeleteMemberApiResponse(ILogger<OrgDeleteMemberApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Team deletion reply, status-only, with 204 and 404 predicates.
        /// </summary>
        public class OrgDeleteTeamApiResponse : Mivaza.Net.Client.ApiResponse, IOrgDeleteTeamApiResponse, IApiResponse
        {
            public ILogger<OrgDeleteTeamApiResponse> Logger { get; }

            public OrgDeleteTeamApiResponse(ILogger<OrgDeleteTeamApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Edit reply: on 200 the body is parsed as the updated Organization, and 404 is the only
        /// failure code with a predicate.
        /// </summary>
        public class OrgEditApiResponse : Mivaza.Net.Client.ApiResponse, IOrgEditApiResponse, IApiResponse, IOk<Organization>
        {
            public ILogger<OrgEditApiResponse> Logger { get; }

            public OrgEditApiResponse(ILogger<OrgEditApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Only 200 counts as success for an edit.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns null for non-200 replies and lets parse errors escape.
            /// </summary>
            public Organization Ok()
            {
                if (!IsOk)
                    return null;

                // Parsed again on each call; callers that need the model twice should keep the
                // returned object.
                return JsonSerializer.Deserialize<Organization>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Same flow as the other Try methods, keyed to status OK.
            /// </summary>
            public bool TryOk(out Organization result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False covers a wrong status, a caught parse failure, or a null body alike.
                return result != null;
            }

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Hook edit reply: a 200 body is parsed as Hook, with a 404 predicate.
        /// </summary>
        public class OrgEditHookApiResponse : Mivaza.Net.Client.ApiResponse, IOrgEditHookApiResponse, IApiResponse, IOk<Hook>
        {
            public ILogger<OrgEditHookApiResponse> Logger { get; }

            public OrgEditHookApiResponse(ILogger<OrgEditHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Only 200 counts as success here.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            public Hook Ok()
            {
                if (!IsOk)
                    return null;

                // Uses the serializer options held by the base.
                return JsonSerializer.Deserialize<Hook>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// For a 404 reply returns false without logging; for a broken 200 body logs the
            /// exception and returns false.
            /// </summary>
            public bool TryOk(out Hook result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // The null check, not the catch, decides the return value.
                return result != null;
            }

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        public partial class OrgEditLabelApiResponse : Mivaza.Net.Client.ApiResponse, IOrgEditLabelApiResponse, IApiResponse, IOk<Label>
        {
            /// <summary>
            /// A generic logger typed by its owning class, so log entries carry that type's
            /// category.
            /// </summary>
            public ILogger<OrgEditLabelApiResponse> Logger { get; }

            /// <summary>
            /// Passes every response detail to the base and keeps only the logger.
            /// </summary>
            public OrgEditLabelApiResponse(ILogger<OrgEditLabelApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// A numeric comparison with 200, so any other code, including 204, gives false.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Gated like the other Ok accessors: null for any non-200 code, and deserialization
            /// exceptions propagate to the caller.
            /// </summary>
            public Label Ok()
            {
                if (!IsOk)
                    return null;

                // Parses RawContent as Label with the base options, producing a new object on
                // every call.
                return JsonSerializer.Deserialize<Label>(RawContent, _jsonSerializerOptions);
            }
        }
    }
}
