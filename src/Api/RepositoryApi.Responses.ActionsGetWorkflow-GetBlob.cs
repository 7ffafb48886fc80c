using System;
using System.Collections.Generic;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Value returned by ActionsGetWorkflow
        /// </summary>
        public partial class ActionsGetWorkflowApiResponse : Mivaza.Net.Client.ApiResponse, IActionsGetWorkflowApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.ActionWorkflow>
        {
            /// <summary>
            /// Shared by the Try method of this partial class to log a body that could not be
            /// turned into a model.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // The status code goes in as a structured log property named code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by ActionsListRepositoryWorkflows
        /// </summary>
        public class ActionsListRepositoryWorkflowsApiResponse : Mivaza.Net.Client.ApiResponse, IActionsListRepositoryWorkflowsApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.ActionWorkflow>>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<ActionsListRepositoryWorkflowsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ActionsListRepositoryWorkflowsApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public ActionsListRepositoryWorkflowsApiResponse(Microsoft.Extensions.Logging.ILogger<ActionsListRepositoryWorkflowsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for the deserialization error logging, which is the only use of the
                // logger in this class.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 200 - OK
            /// </summary>
            public bool IsOk { get => 200 == (int)StatusCode; }
            /// <summary>
            /// Returns the data when the response is 200 - OK
            /// </summary>
            public List<Mivaza.Net.Model.ActionWorkflow> Ok()
            {
                // Any status other than exactly 200, including other 2xx codes, yields null
                // instead of parsing, so an error body is never read as workflow data.
                if (!IsOk)
                {
                    // For this reference type, default is null.
                    return default;
                }

                // Throws when RawContent is null or is not valid JSON for a list; the Try method
                // turns that into a logged false. An empty JSON array gives an empty list, which
                // TryOk reports as success.
                return JsonSerializer.Deserialize<List<Mivaza.Net.Model.ActionWorkflow>>(RawContent, _jsonSerializerOptions);
            }
            /// <summary>
            /// Tries to return the data when the response is 200 - OK
            /// </summary>
            /// <param name="result">Out parameter</param>
            /// <returns>True when the response is 200 - OK and deserialization was successful.</returns>
            public bool TryOk(out List<Mivaza.Net.Model.ActionWorkflow> result)
            {
                // Set before the try so the out parameter is assigned even when Ok() throws part
                // way through.
                result = default;

                // Only exceptions from parsing the body reach the catch; a wrong status code is
                // reported only through the false return value.
                try
                {
                    // Ok() returns null on a non-200 status without throwing, so that case skips
                    // the catch and is not logged.
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // The exception is logged and swallowed, so callers of TryOk never see it;
                    // result stays null from the assignment above.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // A false result covers three cases: the status was not 200, the body failed to
                // parse (logged), or the body parsed to null, which System.Text.Json does for a
                // literal JSON null.
                return result != null;
            }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 403 - Forbidden
            /// </summary>
            public bool IsForbidden { get => 403 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 422 - UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent { get => 422 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 500 - InternalServerError
            /// </summary>
            public bool IsInternalServerError { get => 500 == (int)StatusCode; }
            /// <summary>
            /// Receives the status the caller expected, not the actual one; the callers only reach
            /// here after the status check has passed, so the two match.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by CreateCurrentUserRepo
        /// </summary>
        public class CreateCurrentUserRepoApiResponse : Mivaza.Net.Client.ApiResponse, ICreateCurrentUserRepoApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Repository>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<CreateCurrentUserRepoApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="CreateCurrentUserRepoApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public CreateCurrentUserRepoApiResponse(Microsoft.Extensions.Logging.ILogger<CreateCurrentUserRepoApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept only for logging deserialization errors.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 201 - Created
            /// </summary>
            public bool IsCreated { get => 201 == (int)StatusCode; }
            /// <summary>
            /// Returns the data when the response is 201 - Created
            /// </summary>
            public Mivaza.Net.Model.Repository Created()
            {
                // Only an exact 201 is parsed; any other status returns null without reading the
                // body.
                if (!IsCreated)
                {
                    return default;
                }

                // Throws on a null or malformed body; TryCreated catches that and logs it with
                // status 201.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Repository>(RawContent, _jsonSerializerOptions);
            }
            /// <summary>
            /// Tries to return the data when the response is 201 - Created
            /// </summary>
            /// <param name="result">Out parameter</param>
            /// <returns>True when the response is 201 - Created and deserialization was successful.</returns>
            public bool TryCreated(out Mivaza.Net.Model.Repository result)
            {
                // Assigned first so the out value is null if Created() throws.
                result = default;

                try
                {
                    // A non-201 status returns null here without throwing and is not logged.
                    result = Created();
                }
                catch (System.Exception e)
                {
                    // Logged and swallowed, so the caller only sees a false return.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }

                // False when the status was not 201, when parsing threw, or when the body was a
                // JSON null.
                return result != null;
            }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 409 - Conflict
            /// </summary>
            public bool IsConflict { get => 409 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 422 - UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent { get => 422 == (int)StatusCode; }
            /// <summary>
            /// Logs a failed parse of the 201 body; no other status is ever parsed in this class.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by CreateFork
        /// </summary>
        public class CreateForkApiResponse : Mivaza.Net.Client.ApiResponse, ICreateForkApiResponse, Mivaza.Net.Client.IAccepted<Mivaza.Net.Model.Repository>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<CreateForkApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="CreateForkApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public CreateForkApiResponse(Microsoft.Extensions.Logging.ILogger<CreateForkApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept only for logging deserialization errors.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 202 - Accepted
            /// </summary>
            public bool IsAccepted { get => 202 == (int)StatusCode; }
            /// <summary>
            /// Returns the data when the response is 202 - Accepted
            /// </summary>
            public Mivaza.Net.Model.Repository Accepted()
            {
                // Only an exact 202 is parsed; 201 or 200 from the server would give null here.
                if (!IsAccepted)
                {
                    return default;
                }

                // Throws on a null or malformed body; TryAccepted catches and logs that as a 202
                // failure.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Repository>(RawContent, _jsonSerializerOptions);
            }
            /// <summary>
            /// Tries to return the data when the response is 202 - Accepted
            /// </summary>
            /// <param name="result">Out parameter</param>
            /// <returns>True when the response is 202 - Accepted and deserialization was successful.</returns>
            public bool TryAccepted(out Mivaza.Net.Model.Repository result)
            {
                // Assigned first so the out value is null if Accepted() throws.
                result = default;

                try
                {
                    // A non-202 status gives null without an exception, so nothing is logged for
                    // it.
                    result = Accepted();
                }
                catch (System.Exception e)
                {
                    // The exception is logged and not rethrown.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Accepted);
                }

                // False when the status was not 202, when parsing threw, or when the body was a
                // JSON null.
                return result != null;
            }
            /// <summary>
            /// Returns true when the response is 403 - Forbidden
            /// </summary>
            public bool IsForbidden { get => 403 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 409 - Conflict
            /// </summary>
            public bool IsConflict { get => 409 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 422 - UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent { get => 422 == (int)StatusCode; }
            /// <summary>
            /// Logs a failed parse of the 202 body.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by CreateRepoVariable
        /// </summary>
        public class CreateRepoVariableApiResponse : Mivaza.Net.Client.ApiResponse, ICreateRepoVariableApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<CreateRepoVariableApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="CreateRepoVariableApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public CreateRepoVariableApiResponse(Microsoft.Extensions.Logging.ILogger<CreateRepoVariableApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for logging; this class has no accessor that parses a body, so the body
                // is only reachable through RawContent.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 201 - Created
            /// </summary>
            public bool IsCreated { get => 201 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 204 - NoContent
            /// </summary>
            public bool IsNoContent { get => 204 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// No method in this class calls this, as no body is parsed here.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by DeleteArtifact
        /// </summary>
        public class DeleteArtifactApiResponse : Mivaza.Net.Client.ApiResponse, IDeleteArtifactApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<DeleteArtifactApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="DeleteArtifactApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public DeleteArtifactApiResponse(Microsoft.Extensions.Logging.ILogger<DeleteArtifactApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for logging; success is reported only through the status properties, with
                // no parsed body.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 204 - NoContent
            /// </summary>
            public bool IsNoContent { get => 204 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// No method in this class calls this, as no body is parsed here.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by DeleteRepoRunner
        /// </summary>
        public class DeleteRepoRunnerApiResponse : Mivaza.Net.Client.ApiResponse, IDeleteRepoRunnerApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<DeleteRepoRunnerApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="DeleteRepoRunnerApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public DeleteRepoRunnerApiResponse(Microsoft.Extensions.Logging.ILogger<DeleteRepoRunnerApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for logging; success is reported only through the status properties, with
                // no parsed body.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 204 - NoContent
            /// </summary>
            public bool IsNoContent { get => 204 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// No method in this class calls this, as no body is parsed here.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by DeleteRepoSecret
        /// </summary>
        public class DeleteRepoSecretApiResponse : Mivaza.Net.Client.ApiResponse, IDeleteRepoSecretApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<DeleteRepoSecretApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="DeleteRepoSecretApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public DeleteRepoSecretApiResponse(Microsoft.Extensions.Logging.ILogger<DeleteRepoSecretApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for logging; success is reported only through the status properties, with
                // no parsed body.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 204 - NoContent
            /// </summary>
            public bool IsNoContent { get => 204 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// No method in this class calls this, as no body is parsed here.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by DeleteRepoVariable
        /// </summary>
        public class DeleteRepoVariableApiResponse : Mivaza.Net.Client.ApiResponse, IDeleteRepoVariableApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.ActionVariable>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<DeleteRepoVariableApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="DeleteRepoVariableApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public DeleteRepoVariableApiResponse(Microsoft.Extensions.Logging.ILogger<DeleteRepoVariableApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept only for logging deserialization errors.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 200 - OK
            /// </summary>
            public bool IsOk { get => 200 == (int)StatusCode; }
            /// <summary>
            /// Returns the data when the response is 200 - OK
            /// </summary>
            public Mivaza.Net.Model.ActionVariable Ok()
            {
                // A 201 or 204 also counts as not OK here and returns null.
                if (!IsOk)
                {
                    return default;
                }

                // Only a 200 body is parsed as a variable; 201 and 204 are reported by their
                // status properties without a parsed body.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.ActionVariable>(RawContent, _jsonSerializerOptions);
            }
            /// <summary>
            /// Tries to return the data when the response is 200 - OK
            /// </summary>
            /// <param name="result">Out parameter</param>
            /// <returns>True when the response is 200 - OK and deserialization was successful.</returns>
            public bool TryOk(out Mivaza.Net.Model.ActionVariable result)
            {
                // Assigned first so the out value is null if Ok() throws.
                result = default;

                try
                {
                    // A non-200 status returns null without throwing and is not logged.
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Logged and swallowed; the caller only sees a false return.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False when the status was not 200, when parsing threw, or when the body was a
                // JSON null; a 204 success therefore still gives false.
                return result != null;
            }
            /// <summary>
            /// Returns true when the response is 201 - Created
            /// </summary>
            public bool IsCreated { get => 201 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 204 - NoContent
            /// </summary>
            public bool IsNoContent { get => 204 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// Logs a failed parse of the 200 body.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by DownloadActionsRunJobLogs
        /// </summary>
        public class DownloadActionsRunJobLogsApiResponse : Mivaza.Net.Client.ApiResponse, IDownloadActionsRunJobLogsApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<DownloadActionsRunJobLogsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="DownloadActionsRunJobLogsApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public DownloadActionsRunJobLogsApiResponse(Microsoft.Extensions.Logging.ILogger<DownloadActionsRunJobLogsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for logging; the 200 body is not parsed by this class and stays available
                // as RawContent.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 200 - OK
            /// </summary>
            public bool IsOk { get => 200 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// No method in this class calls this, as no body is parsed here.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by DownloadArtifact
        /// </summary>
        public class DownloadArtifactApiResponse : Mivaza.Net.Client.ApiResponse, IDownloadArtifactApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<DownloadArtifactApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="DownloadArtifactApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public DownloadArtifactApiResponse(Microsoft.Extensions.Logging.ILogger<DownloadArtifactApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored for logging; success is a 302 status, and no body is parsed.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 302 - Found
            /// </summary>
            public bool IsFound { get => 302 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// No method in this class calls this, as no body is parsed here.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by GenerateRepo
        /// </summary>
        public class GenerateRepoApiResponse : Mivaza.Net.Client.ApiResponse, IGenerateRepoApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Repository>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<GenerateRepoApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="GenerateRepoApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GenerateRepoApiResponse(Microsoft.Extensions.Logging.ILogger<GenerateRepoApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept only for logging deserialization errors.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 201 - Created
            /// </summary>
            public bool IsCreated { get => 201 == (int)StatusCode; }
            /// <summary>
            /// Returns the data when the response is 201 - Created
            /// </summary>
            public Mivaza.Net.Model.Repository Created()
            {
                // Only an exact 201 is parsed; any other status returns null without reading the
                // body.
                if (!IsCreated)
                {
                    return default;
                }

                // Throws on a null or malformed body; TryCreated catches that and logs it with
                // status 201.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Repository>(RawContent, _jsonSerializerOptions);
            }
            /// <summary>
            /// Tries to return the data when the response is 201 - Created
            /// </summary>
            /// <param name="result">Out parameter</param>
            /// <returns>True when the response is 201 - Created and deserialization was successful.</returns>
            public bool TryCreated(out Mivaza.Net.Model.Repository result)
            {
                // Assigned first so the out value is null if Created() throws.
                result = default;

                try
                {
                    // A non-201 status returns null here without throwing and is not logged.
                    result = Created();
                }
                catch (System.Exception e)
                {
                    // Logged and swallowed, so the caller only sees a false return.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }

                // False when the status was not 201, when parsing threw, or when the body was a
                // JSON null.
                return result != null;
            }
            /// <summary>
            /// Returns true when the response is 403 - Forbidden
            /// </summary>
            public bool IsForbidden { get => 403 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 409 - Conflict
            /// </summary>
            public bool IsConflict { get => 409 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 422 - UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent { get => 422 == (int)StatusCode; }
            /// <summary>
            /// Logs a failed parse of the 201 body.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by GetAnnotatedTag
        /// </summary>
        public class GetAnnotatedTagApiResponse : Mivaza.Net.Client.ApiResponse, IGetAnnotatedTagApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.AnnotatedTag>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<GetAnnotatedTagApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="GetAnnotatedTagApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GetAnnotatedTagApiResponse(Microsoft.Extensions.Logging.ILogger<GetAnnotatedTagApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept only for logging deserialization errors.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 200 - OK
            /// </summary>
            public bool IsOk { get => 200 == (int)StatusCode; }
            /// <summary>
            /// Returns the data when the response is 200 - OK
            /// </summary>
            public Mivaza.Net.Model.AnnotatedTag Ok()
            {
                // Only an exact 200 is parsed; a 400 or 404 error body is never read as a tag.
                if (!IsOk)
                {
                    return default;
                }

                // Throws on a null or malformed body; TryOk catches that and logs it with status
                // 200.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.AnnotatedTag>(RawContent, _jsonSerializerOptions);
            }
            /// <summary>
            /// Tries to return the data when the response is 200 - OK
            /// </summary>
            /// <param name="result">Out parameter</param>
            /// <returns>True when the response is 200 - OK and deserialization was successful.</returns>
            public bool TryOk(out Mivaza.Net.Model.AnnotatedTag result)
            {
                // Assigned first so the out value is null if Ok() throws.
                result = default;

                try
                {
                    // A non-200 status returns null without throwing and is not logged.
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Logged and swallowed; the caller only sees a false return.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False when the status was not 200, when parsing threw, or when the body was a
                // JSON null.
                return result != null;
            }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// Logs a failed parse of the 200 body.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by GetArtifact
        /// </summary>
        public class GetArtifactApiResponse : Mivaza.Net.Client.ApiResponse, IGetArtifactApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.ActionArtifact>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<GetArtifactApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="GetArtifactApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GetArtifactApiResponse(Microsoft.Extensions.Logging.ILogger<GetArtifactApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept only for logging deserialization errors.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 200 - OK
            /// </summary>
            public bool IsOk { get => 200 == (int)StatusCode; }
            /// <summary>
            /// Returns the data when the response is 200 - OK
            /// </summary>
            public Mivaza.Net.Model.ActionArtifact Ok()
            {
                // Only an exact 200 is parsed; a 400 or 404 error body is never read as an
                // artifact.
                if (!IsOk)
                {
                    return default;
                }

                // Throws on a null or malformed body; TryOk catches that and logs it with status
                // 200.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.ActionArtifact>(RawContent, _jsonSerializerOptions);
            }
            /// <summary>
            /// Tries to return the data when the response is 200 - OK
            /// </summary>
            /// <param name="result">Out parameter</param>
            /// <returns>True when the response is 200 - OK and deserialization was successful.</returns>
            public bool TryOk(out Mivaza.Net.Model.ActionArtifact result)
            {
                // Assigned first so the out value is null if Ok() throws.
                result = default;

                try
                {
                    // A non-200 status returns null without throwing and is not logged.
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Logged and swallowed; the caller only sees a false return.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False when the status was not 200, when parsing threw, or when the body was a
                // JSON null.
                return result != null;
            }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// Logs a failed parse of the 200 body.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by GetArtifacts
        /// </summary>
        public class GetArtifactsApiResponse : Mivaza.Net.Client.ApiResponse, IGetArtifactsApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.ActionArtifactsResponse>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<GetArtifactsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="GetArtifactsApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GetArtifactsApiResponse(Microsoft.Extensions.Logging.ILogger<GetArtifactsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept only for logging deserialization errors.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 200 - OK
            /// </summary>
            public bool IsOk { get => 200 == (int)StatusCode; }
            /// <summary>
            /// Returns the data when the response is 200 - OK
            /// </summary>
            public Mivaza.Net.Model.ActionArtifactsResponse Ok()
            {
                // Only an exact 200 is parsed; any other status returns null.
                if (!IsOk)
                {
                    return default;
                }

                // Parsed into the wrapper model rather than a bare list; throws on a null or
                // malformed body, which TryOk catches and logs.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.ActionArtifactsResponse>(RawContent, _jsonSerializerOptions);
            }
            /// <summary>
            /// Tries to return the data when the response is 200 - OK
            /// </summary>
            /// <param name="result">Out parameter</param>
            /// <returns>True when the response is 200 - OK and deserialization was successful.</returns>
            public bool TryOk(out Mivaza.Net.Model.ActionArtifactsResponse result)
            {
                // Assigned first so the out value is null if Ok() throws.
                result = default;

                try
                {
                    // A non-200 status returns null without throwing and is not logged.
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Logged and swallowed; the caller only sees a false return.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False when the status was not 200, when parsing threw, or when the body was a
                // JSON null.
                return result != null;
            }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// Logs a failed parse of the 200 body.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by GetArtifactsOfRun
        /// </summary>
        public class GetArtifactsOfRunApiResponse : Mivaza.Net.Client.ApiResponse, IGetArtifactsOfRunApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.ActionArtifactsResponse>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<GetArtifactsOfRunApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="GetArtifactsOfRunApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GetArtifactsOfRunApiResponse(Microsoft.Extensions.Logging.ILogger<GetArtifactsOfRunApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept only for logging deserialization errors.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 200 - OK
            /// </summary>
            public bool IsOk { get => 200 == (int)StatusCode; }
            /// <summary>
            /// Returns the data when the response is 200 - OK
            /// </summary>
            public Mivaza.Net.Model.ActionArtifactsResponse Ok()
            {
                // Only an exact 200 is parsed; any other status returns null.
                if (!IsOk)
                {
                    return default;
                }

                // Same wrapper model as the repository-wide artifact list; throws on a null or
                // malformed body, which TryOk catches and logs.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.ActionArtifactsResponse>(RawContent, _jsonSerializerOptions);
            }
            /// <summary>
            /// Tries to return the data when the response is 200 - OK
            /// </summary>
            /// <param name="result">Out parameter</param>
            /// <returns>True when the response is 200 - OK and deserialization was successful.</returns>
            public bool TryOk(out Mivaza.Net.Model.ActionArtifactsResponse result)
            {
                // Assigned first so the out value is null if Ok() throws.
                result = default;

                try
                {
                    // A non-200 status returns null without throwing and is not logged.
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Logged and swallowed; the caller only sees a false return.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False when the status was not 200, when parsing threw, or when the body was a
                // JSON null.
                return result != null;
            }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
            /// <summary>
            /// Logs a failed parse of the 200 body.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Value returned by GetBlob
        /// </summary>
        public partial class GetBlobApiResponse : Mivaza.Net.Client.ApiResponse, IGetBlobApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.GitBlobResponse>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<GetBlobApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="GetBlobApiResponse"/> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GetBlobApiResponse(Microsoft.Extensions.Logging.ILogger<GetBlobApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string? rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept only for logging deserialization errors.
                Logger = logger;
            }
            /// <summary>
            /// Returns true when the response is 200 - OK
            /// </summary>
            public bool IsOk { get => 200 == (int)StatusCode; }
            /// <summary>
            /// Returns the data when the response is 200 - OK
            /// </summary>
            public Mivaza.Net.Model.GitBlobResponse Ok()
            {
                // Only an exact 200 is parsed; any other status returns null.
                if (!IsOk)
                {
                    return default;
                }

                // Throws on a null or malformed body; TryOk catches that and logs it with status
                // 200.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.GitBlobResponse>(RawContent, _jsonSerializerOptions);
            }
            /// <summary>
            /// Tries to return the data when the response is 200 - OK
            /// </summary>
            /// <param name="result">Out parameter</param>
            /// <returns>True when the response is 200 - OK and deserialization was successful.</returns>
            public bool TryOk(out Mivaza.Net.Model.GitBlobResponse result)
            {
                // Assigned first so the out value is null if Ok() throws.
                result = default;

                try
                {
                    // A non-200 status returns null without throwing and is not logged.
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // This class is partial and calls the logging helper without defining it here,
                    // so that helper has to exist in another part of GetBlobApiResponse for this
                    // to compile.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // False when the status was not 200, when parsing threw, or when the body was a
                // JSON null.
                return result != null;
            }
            /// <summary>
            /// Returns true when the response is 400 - BadRequest
            /// </summary>
            public bool IsBadRequest { get => 400 == (int)StatusCode; }
            /// <summary>
            /// Returns true when the response is 404 - NotFound
            /// </summary>
            public bool IsNotFound { get => 404 == (int)StatusCode; }
        }
    }
}
