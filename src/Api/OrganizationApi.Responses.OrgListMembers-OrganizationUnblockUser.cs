using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class OrganizationApi : IOrganizationApi
{
    /// <summary>
    /// Returns the response from the list org members operation.
    /// </summary>
    public partial class OrgListMembersApiResponse : ApiResponse, IOrgListMembersApiResponse, Client.IOk<List<Model.User>>
    {
        /// <summary>
        /// Logs a failure to read a response body at error level, with the status as the structured
        /// code property.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            // Logger is the typed logger of this response, so the log category names this response
            // class.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the list public members operation.
    /// </summary>
    public class OrgListPublicMembersApiResponse : ApiResponse, IOrgListPublicMembersApiResponse, Client.IOk<List<Model.User>>
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgListPublicMembersApiResponse> Logger { get; }

        /// <summary>
        /// The OrgListPublicMembersApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgListPublicMembersApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListPublicMembersApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for the error path only. Status checks and successful parsing
            // do not use it.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// <para><b>200</b> - PublicOrgMembersList</para>
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - PublicOrgMembersList</para>
        /// </summary>
        public List<Model.User>? Ok()
        {
            // The status is checked before parsing, so bodies of 404 or any other status are never
            // read as a user list and null comes back instead.
            if(!IsOk)
                return null;

            // Deserialize throws JsonException when RawContent is not valid JSON or does not match
            // a list of users. A body holding the JSON literal null yields null with no exception,
            // so callers see the same result as for a non-200 status.
            return JsonSerializer.Deserialize<List<Model.User>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - PublicOrgMembersList</para>
        /// </summary>
        public bool TryOk(out List<Model.User>? result)
            {
            // The out value is set to null before the call, so every path, including a caught
            // exception, leaves it assigned.
            result = null;
            try
            {
                // Ok can throw while parsing a 200 body. The catch turns that into a logged error
                // and a false return, so TryOk never throws for bad JSON.
                result = Ok();
                }
            catch (Exception e)
            {
                // HttpStatusCode.OK is passed as a fixed value because only a 200 body is ever
                // parsed. No other status can reach this catch.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
        
            // False covers three cases: the status was not 200, the body parsed to null, or
            // parsing threw. Callers that need to tell these apart must check IsOk and the log.
            return result != null;
        }

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs the failure at error level with the exception attached. The {code} placeholder
        /// becomes a structured property named code, holding the status, rather than plain text.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            // The CA1848 suppression keeps the analyzer from asking for a LoggerMessage delegate.
            // Rewriting this call with a delegate would keep the message the same but change how
            // it is cached.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the list repos operation.
    /// </summary>
    public class OrgListReposApiResponse : ApiResponse, IOrgListReposApiResponse, Client.IOk<List<Model.Repository>>
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgListReposApiResponse> Logger { get; }

        /// <summary>
        /// The OrgListReposApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgListReposApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListReposApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Kept only for logging read failures.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// <para><b>200</b> - RepositoryList</para>
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - RepositoryList</para>
        /// </summary>
        public List<Model.Repository>? Ok()
        {
            // Any status other than 200, including 404, gives null here and no attempt is made to
            // parse the body.
            if(!IsOk)
                return null;

            // Throws JsonException on malformed or mismatched JSON. A JSON null body returns null
            // without throwing.
            return JsonSerializer.Deserialize<List<Model.Repository>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - RepositoryList</para>
        /// </summary>
        public bool TryOk(out List<Model.Repository>? result)
        {
            // Pre-setting null guarantees the out value is assigned even when Ok throws.
            result = null;
            try
            {
                // Exceptions from parsing are caught below, so a bad body never escapes TryOk.
                result = Ok();
            }
            catch (Exception e)
            {
                // The status is always OK here, since Ok only parses when IsOk is true.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
        
            // False means not 200, a null body, or a parse failure, and the log holds the
            // exception only for the last case.
            return result != null;
        }

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Shared error sink for this response. It writes the exception and the status code at
        /// error level.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the list team activity feeds operation.
    /// </summary>
    public class OrgListTeamActivityFeedsApiResponse : ApiResponse, IOrgListTeamActivityFeedsApiResponse, Client.IOk<List<Model.Activity>>
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgListTeamActivityFeedsApiResponse> Logger { get; }

        /// <summary>
        /// The OrgListTeamActivityFeedsApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgListTeamActivityFeedsApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListTeamActivityFeedsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Used only by the read failure path.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// <para><b>200</b> - ActivityFeedsList</para>
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - ActivityFeedsList</para>
        /// </summary>
        public List<Model.Activity>? Ok()
        {
            // Non-200 responses return null before any parsing takes place.
            if(!IsOk)
                return null;

            // A malformed or mismatched activity list throws JsonException. A JSON null body gives
            // null.
            return JsonSerializer.Deserialize<List<Model.Activity>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - ActivityFeedsList</para>
        /// </summary>
        public bool TryOk(out List<Model.Activity>? result)
        {
            // Assigned first so the out parameter is definite on every path.
            result = null;
            try
            {
                // Parsing errors are caught and logged rather than rethrown.
                result = Ok();
            }
            catch (Exception e)
            {
                // Only 200 bodies are parsed, so OK is the only status this log can report.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
        
            // A false result does not by itself say whether the status was wrong or the body
            // failed to parse.
            return result != null;
        }

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Error-level log carrying the exception and the status as the code property.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the list team member operation.
    /// </summary>
    public class OrgListTeamMemberApiResponse : ApiResponse, IOrgListTeamMemberApiResponse, Client.IOk<Model.User>
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgListTeamMemberApiResponse> Logger { get; }

        /// <summary>
        /// The OrgListTeamMemberApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgListTeamMemberApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListTeamMemberApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Stored for the read failure log only.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// <para><b>200</b> - UserDate</para>
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - UserDate</para>
        /// </summary>
        public Model.User? Ok()
        {
            // Returns null for every status but 200.
            if(!IsOk)
                return null;

            // This operation yields one user object, not a list. A body that is a JSON array
            // throws JsonException here.
            return JsonSerializer.Deserialize<Model.User>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - UserDate</para>
        /// </summary>
        public bool TryOk(out Model.User? result)
        {
            // Out value starts as null so a thrown parse leaves it defined.
            result = null;
            try
            {
                // Any exception from Ok is logged and swallowed below.
                result = Ok();
            }
            catch (Exception e)
            {
                // Fixed to OK because no other status gets parsed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
        
            // True only when the status was 200 and the body gave a non-null user.
            return result != null;
        }

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs a read failure with the exception and the status.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the list team members operation.
    /// </summary>
    public class OrgListTeamMembersApiResponse : ApiResponse, IOrgListTeamMembersApiResponse, Client.IOk<List<Model.User>>
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgListTeamMembersApiResponse> Logger { get; }

        /// <summary>
        /// The OrgListTeamMembersApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgListTeamMembersApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListTeamMembersApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Used only when reading the body fails.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// <para><b>200</b> - UserList</para>
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - UserList</para>
        /// </summary>
        public List<Model.User>? Ok()
        {
            // No parsing is attempted unless the status is 200.
            if(!IsOk)
                return null;

            // Throws JsonException for malformed or mismatched bodies. A JSON null body returns
            // null.
            return JsonSerializer.Deserialize<List<Model.User>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - UserList</para>
        /// </summary>
        public bool TryOk(out List<Model.User>? result)
        {
            // Ensures the out value is assigned on the exception path too.
            result = null;
            try
            {
                // Failures here are logged below instead of propagating.
                result = Ok();
            }
            catch (Exception e)
            {
                // The status is always OK, since only 200 bodies are read.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
        
            // False for a non-200 status, a null body or a parse failure.
            return result != null;
        }

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Writes the exception and status at error level.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the list team repo operation.
    /// </summary>
    public class OrgListTeamRepoApiResponse : ApiResponse, IOrgListTeamRepoApiResponse, Client.IOk<Model.Repository>
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgListTeamRepoApiResponse> Logger { get; }

        /// <summary>
        /// The OrgListTeamRepoApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgListTeamRepoApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListTeamRepoApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Kept for the read failure log.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// <para><b>200</b> - Repository</para>
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - Repository</para>
        /// </summary>
        public Model.Repository? Ok()
        {
            // Any status other than 200 returns null without reading the body.
            if(!IsOk)
                return null;

            // This operation reads a single repository object. A list body throws JsonException.
            return JsonSerializer.Deserialize<Model.Repository>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - Repository</para>
        /// </summary>
        public bool TryOk(out Model.Repository? result)
        {
            // Out value preset so it is defined if Ok throws.
            result = null;
            try
            {
                // Parse errors are caught and logged, not rethrown.
                result = Ok();
            }
            catch (Exception e)
            {
                // Only a 200 body is parsed, so OK is the status logged.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
        
            // True only for a 200 status with a non-null repository.
            return result != null;
        }

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs the read failure with its exception and status.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the list team repos operation.
    /// </summary>
    public class OrgListTeamReposApiResponse : ApiResponse, IOrgListTeamReposApiResponse, Client.IOk<List<Model.Repository>>
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgListTeamReposApiResponse> Logger { get; }

        /// <summary>
        /// The OrgListTeamReposApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgListTeamReposApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListTeamReposApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Used only by the error path.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// <para><b>200</b> - RepositoryList</para>
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - RepositoryList</para>
        /// </summary>
        public List<Model.Repository>? Ok()
        {
            // Only a 200 status leads to parsing.
            if(!IsOk)
                return null;

            // Malformed or mismatched JSON throws JsonException. A JSON null body gives null.
            return JsonSerializer.Deserialize<List<Model.Repository>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - RepositoryList</para>
        /// </summary>
        public bool TryOk(out List<Model.Repository>? result)
        {
            // Preset so the out parameter is assigned on all paths.
            result = null;
            try
            {
                // Exceptions here are handled by the catch below.
                result = Ok();
            }
            catch (Exception e)
            {
                // Always OK, because no other status reaches Ok's parse.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
        
            // False for a wrong status, a null body or a failed parse.
            return result != null;
        }

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Error-level log of the exception with the status as code.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the list teams operation.
    /// </summary>
    public class OrgListTeamsApiResponse : ApiResponse, IOrgListTeamsApiResponse, Client.IOk<List<Model.Team>>
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgListTeamsApiResponse> Logger { get; }

        /// <summary>
        /// The OrgListTeamsApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgListTeamsApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListTeamsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Stored for the read failure log only.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// <para><b>200</b> - TeamList</para>
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - TeamList</para>
        /// </summary>
        public List<Model.Team>? Ok()
        {
            // Non-200 statuses give null and the body is left unread.
            if(!IsOk)
                return null;

            // Throws JsonException when the body is not a valid team list. A JSON null body gives
            // null.
            return JsonSerializer.Deserialize<List<Model.Team>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - TeamList</para>
        /// </summary>
        public bool TryOk(out List<Model.Team>? result)
        {
            // Initialised so the out value is defined after a throw.
            result = null;
            try
            {
                // A parse failure is logged and turned into a false return.
                result = Ok();
            }
            catch (Exception e)
            {
                // Logged as OK since only 200 bodies are parsed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
        
            // True only when a 200 body produced a non-null list.
            return result != null;
        }

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs the exception and status at error level.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the list user orgs operation.
    /// </summary>
    public class OrgListUserOrgsApiResponse : ApiResponse, IOrgListUserOrgsApiResponse, Client.IOk<List<Model.Organization>>
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgListUserOrgsApiResponse> Logger { get; }

        /// <summary>
        /// The OrgListUserOrgsApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgListUserOrgsApiResponse(Microsoft.Extensions.Logging.ILogger<OrgListUserOrgsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Used only for logging read failures.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// <para><b>200</b> - OrganizationList</para>
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - OrganizationList</para>
        /// </summary>
        public List<Model.Organization>? Ok()
        {
            // Returns null without parsing for any status but 200.
            if(!IsOk)
                return null;

            // A malformed or mismatched organization list throws JsonException. A JSON null body
            // gives null.
            return JsonSerializer.Deserialize<List<Model.Organization>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - OrganizationList</para>
        /// </summary>
        public bool TryOk(out List<Model.Organization>? result)
            {
            // Set first so the out value is assigned on every path.
            result = null;
            try
            {
                // Failures from Ok are caught and logged below.
                result = Ok();
                }
            catch (Exception e)
            {
                // OK is the only status for which a body is parsed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
        
            // False also when the body is the JSON literal null, not only on errors.
            return result != null;
        }

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Writes the read failure with exception and status.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the org publicize member operation.
    /// </summary>
    public class OrgPublicizeMemberApiResponse : ApiResponse, IOrgPublicizeMemberApiResponse
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgPublicizeMemberApiResponse> Logger { get; }

        /// <summary>
        /// The OrgPublicizeMemberApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgPublicizeMemberApiResponse(Microsoft.Extensions.Logging.ILogger<OrgPublicizeMemberApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Stored for error logging. This response has no body to parse, and its status checks
            // do not log.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 NoContent.
        /// <para><b>204</b> - APIEmpty</para>
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 403 Forbidden.
        /// <para><b>403</b> - APIForbidden</para>
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs a read failure with its exception and status at error level.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the org remove team member operation.
    /// </summary>
    public class OrgRemoveTeamMemberApiResponse : ApiResponse, IOrgRemoveTeamMemberApiResponse
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgRemoveTeamMemberApiResponse> Logger { get; }

        /// <summary>
        /// The OrgRemoveTeamMemberApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgRemoveTeamMemberApiResponse(Microsoft.Extensions.Logging.ILogger<OrgRemoveTeamMemberApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Stored for error logging. Status checks here do not use it.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 NoContent.
        /// <para><b>204</b> - APIEmpty</para>
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Error-level log with the exception and status as the code property.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the org remove team repository operation.
    /// </summary>
    public class OrgRemoveTeamRepositoryApiResponse : ApiResponse, IOrgRemoveTeamRepositoryApiResponse
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgRemoveTeamRepositoryApiResponse> Logger { get; }

        /// <summary>
        /// The OrgRemoveTeamRepositoryApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgRemoveTeamRepositoryApiResponse(Microsoft.Extensions.Logging.ILogger<OrgRemoveTeamRepositoryApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Kept for the error log only.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 NoContent.
        /// <para><b>204</b> - APIEmpty</para>
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 403 Forbidden.
        /// <para><b>403</b> - APIForbidden</para>
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Writes the exception and status at error level.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the org update avatar operation.
    /// </summary>
    public class OrgUpdateAvatarApiResponse : ApiResponse, IOrgUpdateAvatarApiResponse
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrgUpdateAvatarApiResponse> Logger { get; }

        /// <summary>
        /// The OrgUpdateAvatarApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrgUpdateAvatarApiResponse(Microsoft.Extensions.Logging.ILogger<OrgUpdateAvatarApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Stored for error logging only.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 NoContent.
        /// <para><b>204</b> - APIEmpty</para>
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs a read failure with its exception and status.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the organization block user operation.
    /// </summary>
    public class OrganizationBlockUserApiResponse : ApiResponse, IOrganizationBlockUserApiResponse
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrganizationBlockUserApiResponse> Logger { get; }

        /// <summary>
        /// The OrganizationBlockUserApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrganizationBlockUserApiResponse(Microsoft.Extensions.Logging.ILogger<OrganizationBlockUserApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Kept for the error log. The 204, 404 and 422 checks compare the status only.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 NoContent.
        /// <para><b>204</b> - APIEmpty</para>
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 422 UnprocessableContent.
        /// <para><b>422</b> - APIUnprocessableEntity</para>
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// Error-level log of the exception and status.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the organization check user block operation.
    /// </summary>
    public class OrganizationCheckUserBlockApiResponse : ApiResponse, IOrganizationCheckUserBlockApiResponse
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrganizationCheckUserBlockApiResponse> Logger { get; }

        /// <summary>
        /// The OrganizationCheckUserBlockApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrganizationCheckUserBlockApiResponse(Microsoft.Extensions.Logging.ILogger<OrganizationCheckUserBlockApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Stored for error logging only.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 NoContent.
        /// <para><b>204</b> - APIEmpty</para>
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Writes the exception with the status as the code property.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the list blocked users operation.
    /// </summary>
    public class OrganizationListBlocksApiResponse : ApiResponse, IOrganizationListBlocksApiResponse, Client.IOk<List<Model.User>>
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrganizationListBlocksApiResponse> Logger { get; }

        /// <summary>
        /// The OrganizationListBlocksApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrganizationListBlocksApiResponse(Microsoft.Extensions.Logging.ILogger<OrganizationListBlocksApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Used only by the read failure path.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// <para><b>200</b> - UserList</para>
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - UserList</para>
        /// </summary>
        public List<Model.User>? Ok()
        {
            // No parsing happens unless the status is 200.
            if(!IsOk)
                return null;

            // Throws JsonException for a malformed or mismatched body. A JSON null body gives
            // null.
            return JsonSerializer.Deserialize<List<Model.User>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to returns 200 OK if the response is 200 OK.
        /// <para><b>200</b> - UserList</para>
        /// </summary>
        public bool TryOk(out List<Model.User>? result)
        {
            // Preset so the out parameter is assigned even when parsing throws.
            result = null;
            try
            {
                // Exceptions from Ok are logged below instead of rethrown.
                result = Ok();
            }
            catch (Exception e)
            {
                // Always OK, since only 200 bodies are parsed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
        
            // False for a non-200 status, a null body or a parse failure.
            return result != null;
        }

            /// <summary>
            /// Logs the read failure with its exception and status.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }

    /// <summary>
    /// Returns the response from the organization unblock user operation.
    /// </summary>
    public class OrganizationUnblockUserApiResponse : ApiResponse, IOrganizationUnblockUserApiResponse
    {
        /// <summary>
        /// A logger for the response.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<OrganizationUnblockUserApiResponse> Logger { get; }

        /// <summary>
        /// The OrganizationUnblockUserApiResponse class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public OrganizationUnblockUserApiResponse(Microsoft.Extensions.Logging.ILogger<OrganizationUnblockUserApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Stored for error logging. A status outside 204, 404 and 422 leaves all three checks
            // false.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 NoContent.
        /// <para><b>204</b> - APIEmpty</para>
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// <para><b>404</b> - APINotFound</para>
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 422 UnprocessableContent.
        /// <para><b>422</b> - APIUnprocessableEntity</para>
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// Error-level log with the exception and status.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
#pragma warning disable CA1848 // Use the LoggerMessage delegates
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
#pragma warning restore CA1848 // Use the LoggerMessage delegates
        }
    }
}
