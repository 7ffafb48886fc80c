using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Web;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using Polly;
using APIModels = Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        #region - RepoSigningKey -

        /// <summary>
        /// The response of the RepoSigningKey endpoint
        /// </summary>
        public partial class RepoSigningKeyApiResponse : Net.Client.ApiResponse, IRepoSigningKeyApiResponse
        {
            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoSigningKeyApiResponse(ILogger<RepoSigningKeyApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is kept for the deserialization-error path. TryOk writes through it
                // when a 200 body cannot be parsed.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is ok
            /// </summary>
            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the content if the response is 200 Ok
            /// </summary>
            public string? Ok()
            {
                // Any status other than 200 returns null here without parsing, so a string body on
                // an error reply is never read.
                if (!IsOk)
                    return default;

                // The body must be a quoted JSON string, not bare text. Unquoted text such as abc
                // makes Deserialize throw a JsonException, and only TryOk catches that. A body of
                // null returns null without throwing.
                return JsonSerializer.Deserialize<string>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a object if the response is 200 Ok
            /// </summary>
            public bool TryOk(out string? result)
            {
                // This must be assigned before the try so that the out parameter is definitely set
                // when Ok throws. The caller then sees null alongside a false return.
                result = default;
                try
                {
                    // Ok itself throws on a malformed or empty body. Wrapping it here is what lets
                    // TryOk report failure through its return value instead of an exception.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The code passed here is always OK, the only status that reaches
                    // deserialization. Non-200 replies return default from Ok before any parse, so
                    // they are never logged.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // False covers three cases that the caller cannot tell apart: the status was not
                // 200, the body failed to parse (already logged), or the body was the JSON literal
                // null. A reply of "" (an empty JSON string) is not null, so it still yields true.
                return result != default;
            }

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // The exception is logged and not rethrown, so the caller learns of the failure
                // only through the false return. The status goes in as a structured log value
                // named code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoSubmitPullReview -

        /// <summary>
        /// The response of the RepoSubmitPullReview endpoint
        /// </summary>
        public class RepoSubmitPullReviewApiResponse : Net.Client.ApiResponse, IRepoSubmitPullReviewApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoSubmitPullReviewApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoSubmitPullReviewApiResponse(ILogger<RepoSubmitPullReviewApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored for TryOk, which reports parse failures through it instead
                // of throwing.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is ok
            /// </summary>
            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the content if the response is 200 Ok
            /// </summary>
            public PullReview? Ok()
            {
                // Non-200 replies short-circuit here without touching RawContent, so no exception
                // and no log entry arise for them.
                if (!IsOk)
                    return default;

                // Only a 200 reply is parsed. An empty RawContent is not valid JSON and throws
                // here, so a 200 with no body surfaces through TryOk as a logged error and false.
                return JsonSerializer.Deserialize<PullReview>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a object if the response is 200 Ok
            /// </summary>
            public bool TryOk(out PullReview? result)
            {
                // This is set before the try so the out value is null when Ok throws.
                result = default;
                try
                {
                    // Exceptions from Ok are caught here so the Try method never throws on a bad
                    // body.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged with OK, the only status this wrapper parses.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The result is null when the status was not 200, when the body was the literal
                // null, or when parsing failed and was logged. Any parsed PullReview object counts
                // as success, even one whose fields are all unset.
                return result != default;
            }

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // This logs without rethrowing. The status code is recorded as the structured
                // value code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoTestHook -

        /// <summary>
        /// The response of the RepoTestHook endpoint
        /// </summary>
        public class RepoTestHookApiResponse : Net.Client.ApiResponse, IRepoTestHookApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoTestHookApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoTestHookApiResponse(ILogger<RepoTestHookApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This reply type has no body accessor. The logger is stored for the shared
                // error-logging method, which nothing in this class calls.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is no content
            /// </summary>
            public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // No method in this class calls this. It is kept with the same signature as the
                // other wrappers.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoTrackedTimes -

        /// <summary>
        /// The response of the RepoTrackedTimes endpoint
        /// </summary>
        public class RepoTrackedTimesApiResponse : Net.Client.ApiResponse, IRepoTrackedTimesApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoTrackedTimesApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoTrackedTimesApiResponse(ILogger<RepoTrackedTimesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored for TryOk's parse-failure path.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is ok
            /// </summary>
            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the content if the response is 200 Ok
            /// </summary>
            public List<TrackedTime>? Ok()
            {
                // A non-200 reply returns null rather than an empty list, which keeps a missing
                // result distinct from an empty one.
                if (!IsOk)
                    return default;

                // A body that is a JSON object rather than an array throws a JsonException here.
                // Entries are read in the order the array gives them.
                return JsonSerializer.Deserialize<List<TrackedTime>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a object if the response is 200 Ok
            /// </summary>
            public bool TryOk(out List<TrackedTime>? result)
            {
                // This is set before the try so the out value is null if Ok throws partway.
                result = default;
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged with OK because 200 is the only status for which deserialization is
                    // attempted.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // An empty JSON array [] deserializes to a non-null, empty list, so it still
                // returns true. Callers must check Count to tell "no entries" from a failed read.
                return result != default;
            }

            /// <summary>
            /// A value indicating whether is the response is 400 BadRequest
            /// </summary>
            public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden => HttpStatusCode.Forbidden == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // This logs without rethrowing. The status is recorded as the structured value
                // code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoTransfer -

        /// <summary>
        /// The response of the RepoTransfer endpoint
        /// </summary>
        public class RepoTransferApiResponse : Net.Client.ApiResponse, IRepoTransferApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoTransferApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoTransferApiResponse(ILogger<RepoTransferApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored for TryAccepted, which logs a bad 202 body instead of
                // throwing.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is accepted
            /// </summary>
            public bool IsAccepted => HttpStatusCode.Accepted == StatusCode;

            /// <summary>
            /// Returns the content if the response is 202 Accepted
            /// </summary>
            public Repository? Accepted()
            {
                // This check guards the parse, so a body sent with any status other than 202 is
                // left unread.
                if (!IsAccepted)
                    return default;

                // Only a 202 reply carries a Repository body here. Any other status, including a
                // 200, returns default without parsing.
                return JsonSerializer.Deserialize<Repository>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a object if the response is 202 Accepted
            /// </summary>
            public bool TryAccepted(out Repository? result)
            {
                // This is set before the try so the out value is null when parsing throws.
                result = default;
                try
                {
                    // Exceptions from Accepted, such as a JsonException on a malformed body, are
                    // caught and logged instead of reaching the caller.
                    result = Accepted();
                }
                catch (Exception e)
                {
                    // The code passed here is Accepted rather than OK, because 202 is the one
                    // status this wrapper deserializes. The log therefore names the status that
                    // was actually parsed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Accepted);
                }
                // The result is null when the status was not 202, when the body was the literal
                // null, or when parsing failed and was logged.
                return result != default;
            }

            /// <summary>
            /// A value indicating whether is the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden => HttpStatusCode.Forbidden == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // This logs without rethrowing. It records the status passed in, which is Accepted
                // here.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoUnDismissPullReview -

        /// <summary>
        /// The response of the RepoUnDismissPullReview endpoint
        /// </summary>
        public class RepoUnDismissPullReviewApiResponse : Net.Client.ApiResponse, IRepoUnDismissPullReviewApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoUnDismissPullReviewApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoUnDismissPullReviewApiResponse(ILogger<RepoUnDismissPullReviewApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored for TryOk's parse-failure path.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is ok
            /// </summary>
            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the content if the response is 200 Ok
            /// </summary>
            public PullReview? Ok()
            {
                // A non-200 status returns null before parsing, so an error body never throws from
                // here.
                if (!IsOk)
                    return default;

                // The parsing is identical to the submit-review wrapper. Only a 200 body is read,
                // and an empty or malformed body throws here for TryOk to catch.
                return JsonSerializer.Deserialize<PullReview>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a object if the response is 200 Ok
            /// </summary>
            public bool TryOk(out PullReview? result)
            {
                // This is assigned before the try so that a thrown parse leaves the out value
                // null.
                result = default;
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged with OK, the only status that reaches the parse.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // A null result means a non-200 status, a JSON null body, or a parse failure that
                // has already been logged.
                return result != default;
            }

            /// <summary>
            /// A value indicating whether is the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden => HttpStatusCode.Forbidden == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // This logs without rethrowing. The status is recorded as the structured value
                // code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoUpdateAvatar -

        /// <summary>
        /// The response of the RepoUpdateAvatar endpoint
        /// </summary>
        public class RepoUpdateAvatarApiResponse : Net.Client.ApiResponse, IRepoUpdateAvatarApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoUpdateAvatarApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoUpdateAvatarApiResponse(ILogger<RepoUpdateAvatarApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // No status here has a typed body. The logger only backs the shared error method,
                // which is not called within this class.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is no content
            /// </summary>
            public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // No method in this class calls this, because this reply type has no body
                // accessor.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoUpdateBranch -

        /// <summary>
        /// The response of the RepoUpdateBranch endpoint
        /// </summary>
        public class RepoUpdateBranchApiResponse : Net.Client.ApiResponse, IRepoUpdateBranchApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoUpdateBranchApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoUpdateBranchApiResponse(ILogger<RepoUpdateBranchApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // No body is deserialized for any status in this wrapper, so the logger is never
                // written from within this class.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is no content
            /// </summary>
            public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden => HttpStatusCode.Forbidden == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // No method in this class calls this, because no status here is deserialized.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoUpdateBranchProtectionPriories -

        /// <summary>
        /// The response of the RepoUpdateBranchProtectionPriories endpoint
        /// </summary>
        public class RepoUpdateBranchProtectionPrioriesApiResponse : Net.Client.ApiResponse, IRepoUpdateBranchProtectionPrioriesApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoUpdateBranchProtectionPrioriesApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoUpdateBranchProtectionPrioriesApiResponse(ILogger<RepoUpdateBranchProtectionPrioriesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Only status flags are exposed, including 423, so the logger is not used by the
                // code in this class.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is no content
            /// </summary>
            public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 423 Locked
            /// </summary>
            public bool IsLocked => 423 == (int)StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // No method in this class calls this, because only status flags are exposed.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoUpdateFile -

        /// <summary>
        /// The response of the RepoUpdateFile endpoint
        /// </summary>
        public class RepoUpdateFileApiResponse : Net.Client.ApiResponse, IRepoUpdateFileApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoUpdateFileApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoUpdateFileApiResponse(ILogger<RepoUpdateFileApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored for TryOk, which logs when a 200 FileResponse body cannot
                // be parsed.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is ok
            /// </summary>
            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the content if the response is 200 Ok
            /// </summary>
            public FileResponse? Ok()
            {
                // A non-200 status returns null without parsing, so error bodies on 403, 404, 422
                // or 423 replies are never read.
                if (!IsOk)
                    return default;

                // Only a 200 is parsed. The 423 and 422 replies are exposed as flags only, and
                // their bodies are never read by this wrapper.
                return JsonSerializer.Deserialize<FileResponse>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a object if the response is 200 Ok
            /// </summary>
            public bool TryOk(out FileResponse? result)
            {
                // This is set before the try so the out value is null if Ok throws.
                result = default;
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged with OK, the only status that reaches deserialization.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The return is false for any non-200 status without a log entry. It is also false
                // after a logged parse failure, or when the body was the JSON literal null.
                return result != default;
            }

            /// <summary>
            /// A value indicating whether is the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden => HttpStatusCode.Forbidden == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 423 Locked
            /// </summary>
            public bool IsLocked => 423 == (int)StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // This logs without rethrowing. The status is recorded as the structured value
                // code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoUpdatePullRequest -

        /// <summary>
        /// The response of the RepoUpdatePullRequest endpoint
        /// </summary>
        public class RepoUpdatePullRequestApiResponse : Net.Client.ApiResponse, IRepoUpdatePullRequestApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoUpdatePullRequestApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoUpdatePullRequestApiResponse(ILogger<RepoUpdatePullRequestApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Even the 200 reply has no typed accessor here, so its body stays in RawContent,
                // and the logger is not used within this class.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is ok
            /// </summary>
            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden => HttpStatusCode.Forbidden == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 409 Conflict
            /// </summary>
            public bool IsConflict => HttpStatusCode.Conflict == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // No method in this class calls this, because the 200 body is never parsed here.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoUpdateTopics -

        /// <summary>
        /// The response of the RepoUpdateTopics endpoint
        /// </summary>
        public class RepoUpdateTopicsApiResponse : Net.Client.ApiResponse, IRepoUpdateTopicsApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoUpdateTopicsApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoUpdateTopicsApiResponse(ILogger<RepoUpdateTopicsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Only status flags are offered here, so the logger is not called within this
                // class.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is no content
            /// </summary>
            public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 422 UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // No method in this class calls this, because only status flags are exposed.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - RepoValidateIssueConfig -

        /// <summary>
        /// The response of the RepoValidateIssueConfig endpoint
        /// </summary>
        public class RepoValidateIssueConfigApiResponse : Net.Client.ApiResponse, IRepoValidateIssueConfigApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<RepoValidateIssueConfigApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public RepoValidateIssueConfigApiResponse(ILogger<RepoValidateIssueConfigApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored for TryOk's parse-failure path.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is ok
            /// </summary>
            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the content if the response is 200 Ok
            /// </summary>
            public IssueConfigValidation? Ok()
            {
                // A non-200 status returns null without reading the body.
                if (!IsOk)
                    return default;

                // The validation result is read only from a 200 reply. The 404 flag has no body
                // accessor, so that reply's content stays in RawContent only.
                return JsonSerializer.Deserialize<IssueConfigValidation>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a object if the response is 200 Ok
            /// </summary>
            public bool TryOk(out IssueConfigValidation? result)
            {
                // This is set before the try so that the out value is null when parsing throws.
                result = default;
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged with OK because no other status is deserialized here.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The return is false for a non-200 status, for a null body, or after a logged
                // parse failure. Any parsed object counts as true, whatever its contents say about
                // validity.
                return result != default;
            }

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // This logs without rethrowing. The status is recorded as the structured value
                // code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - TopicSearch -

        /// <summary>
        /// The response of the TopicSearch endpoint
        /// </summary>
        public class TopicSearchApiResponse : Net.Client.ApiResponse, ITopicSearchApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<TopicSearchApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public TopicSearchApiResponse(ILogger<TopicSearchApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored for TryOk's parse-failure path.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is ok
            /// </summary>
            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the content if the response is 200 Ok
            /// </summary>
            public List<TopicResponse>? Ok()
            {
                // A non-200 status returns null, not an empty list, so a failed request is
                // distinguishable from a search with no matches.
                if (!IsOk)
                    return default;

                // The body must be a JSON array. An object or an empty string throws here and is
                // caught by TryOk.
                return JsonSerializer.Deserialize<List<TopicResponse>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a object if the response is 200 Ok
            /// </summary>
            public bool TryOk(out List<TopicResponse>? result)
            {
                // This is set before the try so the out value is null when Ok throws.
                result = default;
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged with OK, the only status parsed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // As with the other list replies, [] gives an empty but non-null list, so this
                // returns true with no entries.
                return result != default;
            }

            /// <summary>
            /// A value indicating whether is the response is 403 Forbidden
            /// </summary>
            public bool IsForbidden => HttpStatusCode.Forbidden == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // This logs without rethrowing. The status is recorded as the structured value
                // code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - UpdateRepoSecret -

        /// <summary>
        /// The response of the UpdateRepoSecret endpoint
        /// </summary>
        public class UpdateRepoSecretApiResponse : Net.Client.ApiResponse, IUpdateRepoSecretApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<UpdateRepoSecretApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public UpdateRepoSecretApiResponse(ILogger<UpdateRepoSecretApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Both 201 and 204 count as success and neither body is parsed, so the logger is
                // not used within this class.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is created
            /// </summary>
            public bool IsCreated => HttpStatusCode.Created == StatusCode;

            /// <summary>
            /// A value indicating whether is no content
            /// </summary>
            public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 400 BadRequest
            /// </summary>
            public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // No method in this class calls this, because neither success status has a typed
                // body.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - UpdateRepoVariable -

        /// <summary>
        /// The response of the UpdateRepoVariable endpoint
        /// </summary>
        public class UpdateRepoVariableApiResponse : Net.Client.ApiResponse, IUpdateRepoVariableApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<UpdateRepoVariableApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public UpdateRepoVariableApiResponse(ILogger<UpdateRepoVariableApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Both 201 and 204 are exposed as flags only, with no typed body, so the logger is
                // not used within this class.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is created
            /// </summary>
            public bool IsCreated => HttpStatusCode.Created == StatusCode;

            /// <summary>
            /// A value indicating whether is no content
            /// </summary>
            public bool IsNoContent => HttpStatusCode.NoContent == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 400 BadRequest
            /// </summary>
            public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // No method in this class calls this, because neither success status has a typed
                // body.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion

        #region - UserCurrentCheckSubscription -

        /// <summary>
        /// The response of the UserCurrentCheckSubscription endpoint
        /// </summary>
        public class UserCurrentCheckSubscriptionApiResponse : Net.Client.ApiResponse, IUserCurrentCheckSubscriptionApiResponse
        {
            /// <summary>
            /// Gets the Logger
            /// </summary>
            public ILogger<UserCurrentCheckSubscriptionApiResponse> Logger { get; }

            /// <summary>
            /// Initializes a new instance of the response
            /// </summary>
            public UserCurrentCheckSubscriptionApiResponse(ILogger<UserCurrentCheckSubscriptionApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored for TryOk's parse-failure path.
                Logger = logger;
            }


            /// <summary>
            /// A value indicating whether is ok
            /// </summary>
            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns the content if the response is 200 Ok
            /// </summary>
            public WatchInfo? Ok()
            {
                // A non-200 status returns null without parsing, including the 404 reply.
                if (!IsOk)
                    return default;

                // Only a 200 reply is parsed into WatchInfo. The 404 reply is reported by
                // IsNotFound alone and is never deserialized.
                return JsonSerializer.Deserialize<WatchInfo>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a object if the response is 200 Ok
            /// </summary>
            public bool TryOk(out WatchInfo? result)
            {
                // This is set before the try so the out value is null if parsing throws.
                result = default;
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged with OK because that is the only status for which Ok attempts a
                    // parse.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // A false return does not by itself distinguish a 404 from a failed parse. Check
                // IsOk or IsNotFound to tell which occurred.
                return result != default;
            }

            /// <summary>
            /// A value indicating whether is the response is 404 NotFound
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Logs an exception thrown while deserializing the response.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // This logs without rethrowing. The status is recorded as the structured value
                // code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
        #endregion
    }
}
