using System;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net;
using System.Net.Http.Headers;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        public partial class RepoCreateTagApiResponse : Mivaza.Net.Client.ApiResponse, IRepoCreateTagApiResponse
        {
            /// <summary>
            /// Writes the failure at error level, with the status code as the structured "code"
            /// value, so a log search can pick out which reply failed to parse. The exception is
            /// attached, not rethrown.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a tag protection create request. Only a 201 reply is ever parsed. The
        /// 403, 404, 422 and 423 replies are exposed as flags only, and any other status leaves
        /// every flag false.
        /// </summary>
        public class RepoCreateTagProtectionApiResponse : Mivaza.Net.Client.ApiResponse, IRepoCreateTagProtectionApiResponse
        {
            /// <summary>
            /// Receives deserialization failures caught in TryCreated. Created itself never logs.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoCreateTagProtectionApiResponse> Logger { get; }

            public RepoCreateTagProtectionApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoCreateTagProtectionApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored as given. It is read only when a parse failure is logged.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated { get { return 201 == (int)StatusCode; } }

            /// <summary>
            /// Returns the data if IsCreated is true
            /// </summary>
            /// <remarks>
            /// Check first before calling to ensure a success response code was received.
            /// Will return null if <see cref="IsCreated"/> is not <code>true</code>.
            /// </remarks>
            public Mivaza.Net.Model.TagProtection Created()
            {
                // Any other status, including other 2xx codes such as 200, returns null without
                // reading RawContent. The return value alone cannot tell a wrong status from a
                // body that parsed to null.
                if (!IsCreated)
                    return null;
                // This throws rather than returning null when the body does not fit the model. An
                // empty body raises JsonException and a null RawContent raises
                // ArgumentNullException. Only a body of literal null returns null.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.TagProtection>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the data if IsCreated is true
            /// </summary>
            public bool TryCreated(out Mivaza.Net.Model.TagProtection result)
            {
                // The out parameter is assigned before the try because Created may throw before it
                // returns. This keeps result null on every failure path, so the final null check
                // is the only success test.
                result = null;
                try
                {
                    result = Created();
                }
                catch (Exception e)
                {
                    // The status is fixed at 201 because Created only deserializes under that
                    // status. Any exception caught here therefore came from reading a 201 body.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }

                // False covers three cases. The status was not 201, and nothing is logged. The
                // body failed to parse, and that is logged. Or the body parsed to null, as a
                // literal JSON null does, and nothing is logged.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 423 Locked.
            /// </summary>
            public bool IsLocked { get { return 423 == (int)StatusCode; } }

            /// <summary>
            /// Called only from the catch in TryCreated. Logging here and returning lets the Try
            /// method report failure through its return value instead of an exception.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a wiki page create request. Only a 201 reply is parsed into a
        /// WikiPage. The 400, 403, 404 and 423 replies are flags only, and an unlisted status sets
        /// none of them.
        /// </summary>
        public class RepoCreateWikiPageApiResponse : Mivaza.Net.Client.ApiResponse, IRepoCreateWikiPageApiResponse
        {
            /// <summary>
            /// Used only to record exceptions caught in TryCreated.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoCreateWikiPageApiResponse> Logger { get; }

            public RepoCreateWikiPageApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoCreateWikiPageApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated { get { return 201 == (int)StatusCode; } }

            /// <summary>
            /// Returns the data if IsCreated is true
            /// </summary>
            /// <remarks>
            /// Check first before calling to ensure a success response code was received.
            /// Will return null if <see cref="IsCreated"/> is not <code>true</code>.
            /// </remarks>
            public Mivaza.Net.Model.WikiPage Created()
            {
                // Any status but 201 yields null here, without touching RawContent and without
                // logging.
                if (!IsCreated)
                    return null;
                // Throws JsonException on a body that does not fit WikiPage, and
                // ArgumentNullException on a null RawContent. Only TryCreated turns these into a
                // false return.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.WikiPage>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the data if IsCreated is true
            /// </summary>
            public bool TryCreated(out Mivaza.Net.Model.WikiPage result)
            {
                // Must be set before the try so that result is still null when Created throws.
                result = null;
                try
                {
                    result = Created();
                }
                catch (Exception e)
                {
                    // Fixed at 201 for the same reason as the tag protection response: Created
                    // parses only under that status.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }

                // A false result does not say why. Check IsCreated to tell a non-201 reply from a
                // 201 body that failed to parse or parsed to null.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 400 BadRequest.
            /// </summary>
            public bool IsBadRequest { get { return 400 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 423 Locked.
            /// </summary>
            public bool IsLocked { get { return 423 == (int)StatusCode; } }

            /// <summary>
            /// Error level, with the status as the "code" template value. The exception is logged
            /// and not rethrown.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a repository delete. No body is parsed. Success is read only from
        /// IsNoContent, so a 200 reply sets none of the flags.
        /// </summary>
        public class RepoDeleteApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteApiResponse> Logger { get; }

            public RepoDeleteApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            /// <summary>
            /// Same logging contract as the create responses: error level, exception attached,
            /// status code as the "code" value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to an avatar delete. Only 204 and 404 are recognized. Each flag compares
        /// against one exact code, so an unlisted status such as 500 leaves both false.
        /// </summary>
        public class RepoDeleteAvatarApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteAvatarApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteAvatarApiResponse> Logger { get; }

            public RepoDeleteAvatarApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteAvatarApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a branch delete. The 403 and 423 replies are recognized here besides
        /// 204 and 404. At most one flag can be true, since each tests a single code.
        /// </summary>
        public class RepoDeleteBranchApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteBranchApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteBranchApiResponse> Logger { get; }

            public RepoDeleteBranchApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteBranchApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 423 Locked.
            /// </summary>
            public bool IsLocked { get { return 423 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a branch protection delete. Only 204 and 404 are recognized, and no
        /// body is read.
        /// </summary>
        public class RepoDeleteBranchProtectionApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteBranchProtectionApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteBranchProtectionApiResponse> Logger { get; }

            public RepoDeleteBranchProtectionApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteBranchProtectionApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a collaborator delete. A 422 reply is recognized here but 403 is not,
        /// so a forbidden reply leaves every flag false.
        /// </summary>
        public class RepoDeleteCollaboratorApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteCollaboratorApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteCollaboratorApiResponse> Logger { get; }

            public RepoDeleteCollaboratorApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteCollaboratorApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a file delete. Unlike every other delete response here, success is
        /// 200 with a FileDeleteResponse body. The 400, 403, 404 and 423 replies are exposed as
        /// flags only.
        /// </summary>
        public class RepoDeleteFileApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteFileApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteFileApiResponse> Logger { get; }

            public RepoDeleteFileApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteFileApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk { get { return 200 == (int)StatusCode; } }

            /// <summary>
            /// Returns the data if IsOk is true
            /// </summary>
            /// <remarks>
            /// Check first before calling to ensure a success response code was received.
            /// Will return null if <see cref="IsOk"/> is not <code>true</code>.
            /// </remarks>
            public Mivaza.Net.Model.FileDeleteResponse Ok()
            {
                // A 204 or any other non-200 reply returns null. For this delete, success is read
                // from a 200 reply carrying a body, not from 204.
                if (!IsOk)
                    return null;
                // Throws on a body that does not fit FileDeleteResponse. Call TryOk instead to get
                // a false return and a log entry.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.FileDeleteResponse>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the data if IsOk is true
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.FileDeleteResponse result)
            {
                // Assigned first so that result stays null if Ok throws before returning.
                result = null;
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Fixed at 200 because Ok only deserializes under that status.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // As with the create responses, false means a non-200 status, a body that failed
                // to parse (logged), or a body that parsed to null (not logged).
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 400 BadRequest.
            /// </summary>
            public bool IsBadRequest { get { return 400 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 423 Locked.
            /// </summary>
            public bool IsLocked { get { return 423 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a git hook delete. Only 204 and 404 are recognized. Other statuses
        /// leave both flags false.
        /// </summary>
        public class RepoDeleteGitHookApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteGitHookApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteGitHookApiResponse> Logger { get; }

            public RepoDeleteGitHookApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteGitHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a hook delete. Only 204 and 404 are recognized, and the body is never
        /// parsed.
        /// </summary>
        public class RepoDeleteHookApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteHookApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteHookApiResponse> Logger { get; }

            public RepoDeleteHookApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a key delete. The 204, 403 and 404 replies are recognized, each by an
        /// exact match on the numeric status.
        /// </summary>
        public class RepoDeleteKeyApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteKeyApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteKeyApiResponse> Logger { get; }

            public RepoDeleteKeyApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteKeyApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a review delete. Success is 204. The 403 and 404 replies are flags,
        /// and the body is not parsed.
        /// </summary>
        public class RepoDeletePullReviewApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeletePullReviewApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeletePullReviewApiResponse> Logger { get; }

            public RepoDeletePullReviewApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeletePullReviewApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a review request delete. This matches the review delete plus a 422
        /// flag.
        /// </summary>
        public class RepoDeletePullReviewRequestsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeletePullReviewRequestsApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeletePullReviewRequestsApiResponse> Logger { get; }

            public RepoDeletePullReviewRequestsApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeletePullReviewRequestsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden { get { return 403 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a push mirror delete. A 400 reply is recognized here instead of 403.
        /// </summary>
        public class RepoDeletePushMirrorApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeletePushMirrorApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeletePushMirrorApiResponse> Logger { get; }

            public RepoDeletePushMirrorApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeletePushMirrorApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 400 BadRequest.
            /// </summary>
            public bool IsBadRequest { get { return 400 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a release delete. The 204, 404 and 422 replies are recognized, and no
        /// body is parsed.
        /// </summary>
        public class RepoDeleteReleaseApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteReleaseApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteReleaseApiResponse> Logger { get; }

            public RepoDeleteReleaseApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteReleaseApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a release attachment delete. Only 204 and 404 are recognized.
        /// </summary>
        public class RepoDeleteReleaseAttachmentApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteReleaseAttachmentApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteReleaseAttachmentApiResponse> Logger { get; }

            public RepoDeleteReleaseAttachmentApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteReleaseAttachmentApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a release delete addressed by tag. It recognizes the same codes as
        /// the release delete: 204, 404 and 422.
        /// </summary>
        public class RepoDeleteReleaseByTagApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteReleaseByTagApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteReleaseByTagApiResponse> Logger { get; }

            public RepoDeleteReleaseByTagApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteReleaseByTagApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a tag delete, which has the widest set of outcomes here: 204, 404,
        /// 405, 409, 422 and 423. Each flag tests one exact code, so at most one is true, and a
        /// status outside this list leaves all of them false.
        /// </summary>
        public class RepoDeleteTagApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteTagApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteTagApiResponse> Logger { get; }

            public RepoDeleteTagApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteTagApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 405 MethodNotAllowed.
            /// </summary>
            public bool IsMethodNotAllowed { get { return 405 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 409 Conflict.
            /// </summary>
            public bool IsConflict { get { return 409 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent { get { return 422 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 423 Locked.
            /// </summary>
            public bool IsLocked { get { return 423 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        /// <summary>
        /// Wraps the reply to a tag protection delete. Only 204 and 404 are recognized, and no body
        /// is read.
        /// </summary>
        public class RepoDeleteTagProtectionApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteTagProtectionApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteTagProtectionApiResponse> Logger { get; }

            public RepoDeleteTagProtectionApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoDeleteTagProtectionApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent { get { return 204 == (int)StatusCode; } }
            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound { get { return 404 == (int)StatusCode; } }

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
    }
}
